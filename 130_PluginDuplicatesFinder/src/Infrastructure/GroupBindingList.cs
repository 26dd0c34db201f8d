/*
 * Holds the top-level GroupData rows of the duplicates grid and describes their nested lists. The
 * static column list given to the base constructor shows Name and Count, and carries the section
 * and node lists as hidden columns. For a child band, GetItemProperties borrows the descriptors of
 * the first group that owns a list of that kind.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI.Infrastructure;
using PluginDuplicatesFinder.Models;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace PluginDuplicatesFinder.Infrastructure
{
    /// <summary>
    /// List of grid data items for Duplicates grid.
    /// </summary>
    public class GroupBindingList : GridModelBindingList<GroupData>
    {
        #region Consts
        private const string CLASS_NAME = "PluginDuplicatesFinder.Models.GroupBindingList";
        #endregion
        #region Constructor
        /// <summary>
        /// <see cref="GroupBindingList"/>
        /// </summary>
        public GroupBindingList() : base(_columns) { }
        #endregion
        #region Overridden methods
        /// <summary>
        /// This method is important for UltraGrid updating its columns when child rows are expanded.
        /// </summary>
        /// <param name="listAccessors"></param>
        /// <returns></returns>
        public override PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            // A null accessor list means the grid is asking about the group rows themselves, so
            // the base layout applies.
            if (listAccessors == null)
                return base.GetItemProperties(listAccessors);

            PropertyDescriptorCollection subDescriptors = null;

            // The last accessor names the child property being expanded, for example
            // DuplicatedSections for a group's section band.
            switch (listAccessors.Last().Name)
            {
                case nameof(GroupData.DuplicatedSections):
                    // Every SectionBindingList is built from the same static column list, so any
                    // non-null one can describe the band for all groups.
                    subDescriptors = this.FirstOrDefault(x => x.DuplicatedSections != null)?.DuplicatedSections.GetItemProperties(null);
                    break;
                case nameof(GroupData.DuplicatedNodes):
                    subDescriptors = this.FirstOrDefault(x => x.DuplicatedNodes != null)?.DuplicatedNodes.GetItemProperties(null);
                    break;
            }
            // If no group has a list of that kind, or the name matches neither case, an empty
            // collection gives the band no columns instead of null.
            return subDescriptors ?? new PropertyDescriptorCollection(new PropertyDescriptor[] { });
        }
        #endregion
        #region Fields
        /// <summary>
        /// Shared by all instances. The bound names must match GroupData.GetValue, which returns
        /// Count as a formatted message, hence the string type.
        /// </summary>
        private static List<GridColumnInfo> _columns = new List<GridColumnInfo>()
        {
            new GridColumnInfo
            {
                BoundColumn = nameof(GroupData.Name),
                DBType = typeof(string),
                Caption = Translation.Txt(CLASS_NAME, "Name", "Name"),
            },
            new GridColumnInfo {
                BoundColumn = nameof(GroupData.Count),
                DBType = typeof(string),
                Caption = Translation.Txt(CLASS_NAME, "Count", "Count"),
            },
            new GridColumnInfo {
                BoundColumn = nameof(GroupData.DuplicatedSections),
                DBType = typeof(SectionBindingList),
                //Captions for the children will be provided in the 'SectionBindingList'/'NodeBindingList'
                Caption = "",
                Visible = false
            },
            new GridColumnInfo {
                BoundColumn = nameof(GroupData.DuplicatedNodes),
                DBType = typeof(NodeBindingList),
                Caption = "",
                Visible = false
            },

        };
        #endregion
    }
}
