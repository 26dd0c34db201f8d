/*
 * Supplies the columns for the node rows shown under a group: sort order, name, and a Keep check
 * box bound to Checked.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI.Infrastructure;
using PluginDuplicatesFinder.Models;
using System.Collections.Generic;

namespace PluginDuplicatesFinder.Infrastructure
{
    /// <summary>
    /// List of grid data items for Node grid.
    /// </summary>
    public class NodeBindingList : GridModelBindingList<DuplicateNodeData>
    {
        #region Consts
        /// <summary>
        /// Scope passed to every Translation.Txt call below, so changing it changes the caption
        /// lookups.
        /// </summary>
        private const string CLASS_NAME = "PluginDuplicatesFinder.Models.NodeBindingList";
        #endregion
        #region Constructor
        /// <summary>
        /// <see cref="NodeBindingList"/>
        /// </summary>
        public NodeBindingList() : base(_columns) { }
        #endregion
        #region Fields
        private static List<GridColumnInfo> _columns = new List<GridColumnInfo>()
        {
            new GridColumnInfo
            {
                // Each BoundColumn must match a case in DuplicateNodeData.GetValue. SetValue
                // writes back only Checked, so Keep is the only column whose edits reach the row.
                BoundColumn = nameof(DuplicateNodeData.SortOrder),
                DBType = typeof(string),
                Caption = Translation.Txt(CLASS_NAME, "SortOrder", "Sort Order"),
            },
            new GridColumnInfo
            {
                BoundColumn = nameof(DuplicateNodeData.Name),
                DBType = typeof(string),
                Caption = Translation.Txt(CLASS_NAME, "Name", "Name"),
            },
            new GridColumnInfo {
                BoundColumn = nameof(DuplicateNodeData.Checked),
                DBType = typeof(bool),
                Caption = Translation.Txt(CLASS_NAME, "Keep", "Keep"),
            },
        };
        #endregion
    }
}
