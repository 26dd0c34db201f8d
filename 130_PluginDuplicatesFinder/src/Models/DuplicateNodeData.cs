using TORLATIX.Core;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.Core.UI.Model;
using System;

namespace PluginDuplicatesFinder.Models
{
    /// <summary>
    /// Grid data object for Node duplicates.
    /// </summary>
    public class DuplicateNodeData : IDuplicateData, IBaseGridRowModel
    {
        /// <summary>
        /// Name of the object.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Key of the object.
        /// </summary>
        public string Key { get; set; }
        /// <summary>
        /// Pk of the object.
        /// </summary>
        public Guid PK { get; set; }
        /// <summary>
        /// Type of the object.
        /// </summary>
        public SewerItemType Type { get; set; }
        /// <summary>
        /// Current sort order of the object.
        /// </summary>
        public int SortOrder { get; set; }
        /// <summary>
        /// Position in the group.
        /// </summary>
        public int Position { get; set; }

        /// <summary>
        /// Is the object selected.
        /// </summary>
        public bool Checked { get; set; }
        /// <summary>
        /// <see cref="PK"/>
        /// </summary>
        public Guid Id => PK;
        /// <summary>
        /// This property is not used since we already have the PK.
        /// </summary>
        public object DataObject => null;
        /// <summary>
        /// Always false, because node rows come straight from the duplicate search.
        /// </summary>
        public bool IsClone => false;

        /// <summary>
        /// Data object for duplicated nodes.
        /// </summary>
        /// <param name="name">Name of the object.</param>
        /// <param name="key">Key of the object.</param>
        /// <param name="objPk">Primary key of the object.</param>
        /// <param name="type">Type of the object.</param>
        /// <param name="position">Position of the object.</param>
        /// <param name="isChecked">Checked status of the object.</param>
        public DuplicateNodeData(string name, string key, Guid objPk, SewerItemType type, int position, int sortOrder, bool isChecked = false)
        {
            Name = name;
            Key = key;
            PK = objPk;
            Type = type;
            Position = position;
            SortOrder = sortOrder;
            Checked = isChecked;
        }
        /// <summary>
        /// The key column is matched on the literal "OBJ_Key", not on nameof(Key). A column bound
        /// to "Key" would therefore show null here.
        /// </summary>
        public object GetValue(GridColumnInfo column)
        {
            switch (column.BoundColumn)
            {
                case nameof(Name):
                    return Name;
                case "OBJ_Key":
                    return Key;
                case nameof(Checked):
                    return Checked;
                case nameof(SortOrder):
                    return SortOrder;
                default:
                    return null;
            }
        }
        /// <summary>
        /// Only Checked is writable. Any other column edit is ignored.
        /// </summary>
        public void SetValue(GridColumnInfo column, object value)
        {
            // The value must be a boxed bool, otherwise the cast throws.
            if (column.BoundColumn == nameof(Checked))
                Checked = (bool)value;
        }
        /// <summary>
        /// This method is not used since we already have the PK.
        /// </summary>
        /// <param name="dataObject"></param>
        public void Update(object dataObject)
        {
            //This method is not used.
        }

        public void Invalidate()
        {
            //This method is not used.
        }

    }
}
