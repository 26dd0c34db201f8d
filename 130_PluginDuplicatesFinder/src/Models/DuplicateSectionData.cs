using TORLATIX.Core;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.Core.UI.Model;
using System;

namespace PluginDuplicatesFinder.Models
{
    /// <summary>
    /// Grid data object for Section duplicates.
    /// </summary>
    public class DuplicateSectionData : IDuplicateData, IBaseGridRowModel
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
        /// US Node id of the section.
        /// </summary>
        public Guid FromNodeId { get; set; }
        /// <summary>
        /// DS Node id of the section.
        /// </summary>
        public Guid ToNodeId { get; set; }
        /// <summary>
        /// US Node key of the section.
        /// </summary>
        public string FromNodeKey { get; set; }
        /// <summary>
        /// DS Node key of the section.
        /// </summary>
        public string ToNodeKey { get; set; }
        /// <summary>
        /// Pk of the object.
        /// </summary>
        public Guid PK { get; set; }
        /// <summary>
        /// Current sort order of the object.
        /// </summary>
        public int SortOrder { get; set; }
        /// <summary>
        /// Type of the object.
        /// </summary>
        public SewerItemType Type { get; set; }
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
        /// This property is not used.
        /// </summary>
        public object DataObject => null;
        /// <summary>
        /// Always false, because these rows are built by the duplicate search and are never copies
        /// of another grid row.
        /// </summary>
        public bool IsClone => false;

        /// <summary>
        /// Data object for duplicated sections.
        /// </summary>
        /// <param name="name">Name of the object.</param>
        /// <param name="key">Key of the object.</param>
        /// <param name="objPk">Primary key of the object.</param>
        /// <param name="type">Type of the object.</param>
        /// <param name="position">Position of the object.</param>
        /// <param name="isChecked">Checked status of the object.</param>
        public DuplicateSectionData(string name, string key, Guid objPk, Guid fromNodeId, Guid toNodeId,
            SewerItemType type, int position, int sortOrder, bool isChecked = false)
        {
            Name = name;
            Key = key;
            FromNodeId = fromNodeId;
            ToNodeId = toNodeId;
            PK = objPk;
            Type = type;
            Position = position;
            SortOrder = sortOrder;
            Checked = isChecked;
        }
        /// <summary>
        /// Returns the value for a grid column by matching BoundColumn against property names. Any
        /// column not listed here, such as Position or PK, shows as null.
        /// </summary>
        public object GetValue(GridColumnInfo column)
        {
            switch (column.BoundColumn)
            {
                case nameof(Name):
                    return Name;
                case nameof(Key):
                    return Key;
                // FromNodeKey and ToNodeKey are never set by the constructor, so they stay null
                // until the caller assigns them.
                case nameof(FromNodeKey):
                    return FromNodeKey;
                case nameof(ToNodeKey):
                    return ToNodeKey;
                case nameof(Checked):
                    return Checked;
                case nameof(SortOrder):
                    return SortOrder;
                default:
                    return null;
            }
        }
        /// <summary>
        /// Only the Keep check box can be edited. Every other column stays read-only, whatever
        /// value the grid passes in.
        /// </summary>
        public void SetValue(GridColumnInfo column, object value)
        {
            // The cast assumes the grid hands over a boxed bool. A null or any other type would
            // throw.
            if (column.BoundColumn == nameof(Checked))
                Checked = (bool)value;
        }
        /// <summary>
        /// This method is not used.
        /// </summary>
        /// <param name="dataObject"></param>
        public void Update(object dataObject)
        {
            //This method is not used.
        }

        /// <summary>
        /// This must exist to satisfy IBaseGridRowModel. The row holds no cached state, so there is
        /// nothing to invalidate.
        /// </summary>
        public void Invalidate()
        {
            //This method is not used.
        }

    }
}
