using TORLATIX.Core;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.Core.UI.Model;
using PluginDuplicatesFinder.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PluginDuplicatesFinder.Models
{
    /// <summary>
    /// Represents a group of duplicates.
    /// </summary>
    public class GroupData : IBaseGridRowModel
    {
        #region Consts
        private const string CLASS_NAME = "PluginDuplicatesFinder.Models.GroupData";
        #endregion
        #region IBaseGridRowModel
        public string Name { get; set; }
        public NodeBindingList DuplicatedNodes { get; set; }
        public SectionBindingList DuplicatedSections { get; set; }
        /// <summary>
        /// Exactly one of the two lists is expected to be set. When DuplicatedNodes is null, the
        /// group counts sections, and it throws if both lists are null.
        /// </summary>
        public int Count { get { return DuplicatedNodes == null ? DuplicatedSections.Count : DuplicatedNodes.Count; } }
        /// <see cref="TORLATIX.Core.UI.Model.IBaseGridRowModel.Id"/>
        public Guid Id => Guid.Empty;
        public SewerItemType Type { get; set; }
        /// <summary>
        /// This property is not used.
        /// </summary>
        public object DataObject => null;
        /// <summary>
        /// Always false, since groups are built here and are not copies of other rows.
        /// </summary>
        public bool IsClone => false;
        #endregion
        public GroupData(string name, SewerItemType type)
        {
            Name = name;
            Type = type;
        }

        /// <summary>
        /// All the duplicates that belong to this group.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<IDuplicateData> GetDuplicates()
        {
            // As with Count, a null node list means this is a section group.
            return DuplicatedNodes == null ?
                DuplicatedSections.Select(x => (IDuplicateData)x) :
                DuplicatedNodes.Select(x => (IDuplicateData)x);
        }
        /// <summary>
        /// Method used for filling the starting grid
        /// </summary>        
        public object GetValue(GridColumnInfo column)
        {
            switch (column.BoundColumn)
            {
                case nameof(Name):
                    return Name;
                case nameof(Count):
                    // The count is shown as translated text, which is why its column type is
                    // string.
                    return Translation.Msg(CLASS_NAME, "DuplicatesCount", "{0} duplicates", Count);
                // The child lists are returned as values so the grid can show them as expandable
                // bands.
                case nameof(DuplicatedSections):
                    return DuplicatedSections;
                case nameof(DuplicatedNodes):
                    return DuplicatedNodes;
                default:
                    return null;
            }
        }
        /// <summary>
        /// Necessary to implement IBaseGridRowModel. This method is not used.
        /// </summary>
        public void SetValue(GridColumnInfo column, object value)
        {

        }
        /// <summary>
        /// Necessary to implement IBaseGridRowModel. This method is not used.
        /// </summary>
        /// <param name="dataObject"></param>
        public void Update(object dataObject)
        {

        }
        /// <summary>
        /// This must exist for IBaseGridRowModel. A group keeps no cached values to invalidate.
        /// </summary>
        public void Invalidate()
        {
            //This method is not used.
        }
    }
}
