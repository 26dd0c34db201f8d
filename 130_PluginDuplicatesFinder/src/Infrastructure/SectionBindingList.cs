/*
 * Supplies the columns for the section rows shown under a group: sort order, name, the upstream
 * and downstream node keys, and a Keep check box bound to Checked. The node-key columns show the
 * same FromNodeKey and ToNodeKey values that PlrSuffixUpdater groups sections by.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI.Infrastructure;
using PluginDuplicatesFinder.Models;
using System.Collections.Generic;

namespace PluginDuplicatesFinder.Infrastructure
{
    /// <summary>
    /// List of grid data items for Section grid.
    /// </summary>
    public class SectionBindingList : GridModelBindingList<DuplicateSectionData>
    {
        #region Consts
        /// <summary>
        /// Scope for the Translation.Txt captions below, where the FromNode and ToNode keys carry
        /// the texts US Node and DS Node.
        /// </summary>
        private const string CLASS_NAME = "PluginDuplicatesFinder.Models.SectionBindingList";
        #endregion
        #region Constructor
        /// <summary>
        /// <see cref="SectionBindingList"/>
        /// </summary>
        public SectionBindingList() : base(_columns) { }
        #endregion
        #region Fields
        private static List<GridColumnInfo> _columns = new List<GridColumnInfo>()
        {
            new GridColumnInfo
            {
                // Bound names must match the cases in DuplicateSectionData.GetValue, and a name
                // missing there shows null. SetValue writes back only Checked.
                BoundColumn = nameof(DuplicateSectionData.SortOrder),
                DBType = typeof(string),
                Caption = Translation.Txt(CLASS_NAME, "SortOrder", "Sort Order"),
            },
            new GridColumnInfo
            {
                BoundColumn = nameof(DuplicateSectionData.Name),
                DBType = typeof(string),
                Caption = Translation.Txt(CLASS_NAME, "Name", "Name"),
            },
            new GridColumnInfo
            {
                BoundColumn = nameof(DuplicateSectionData.FromNodeKey),
                DBType = typeof(string),
                Caption = Translation.Txt(CLASS_NAME, "FromNode", "US Node"),
            },
            new GridColumnInfo
            {
                BoundColumn = nameof(DuplicateSectionData.ToNodeKey),
                DBType = typeof(string),
                Caption = Translation.Txt(CLASS_NAME, "ToNode", "DS Node"),
            },
            new GridColumnInfo {
                BoundColumn = nameof(DuplicateSectionData.Checked),
                DBType = typeof(bool),
                Caption = Translation.Txt(CLASS_NAME, "Keep", "Keep"),
            },
        };
        #endregion
    }
}
