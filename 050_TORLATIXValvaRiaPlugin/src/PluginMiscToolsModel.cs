using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Filter;

namespace TORLATIX.ValvaRia.Plugin
{
    /// <summary>
    /// Every member is optional: references and delegates start null, and IsDDMSStandard and
    /// ShowSortOrder start false.
    /// </summary>
    public class PluginMiscToolsModel : BasePluginModel
    {
        public UserDatabase CurrentUserDatabase { get; set; }
        public string CurrentTemplateKey { get; set; }
        public String CurrentProjectPath { get; set; }
        public Form MainForm { get; set; }
        /// <summary>
        /// The filter is passed as an interface, and the model holds only the reference.
        /// </summary>
        public IVxFilter VxFilter { get; set; }
        /// <summary>
        /// Determines the header order and other small things if project version is DDMS3-1
        /// </summary>
        public bool IsDDMSStandard { get; set; }
        /// <summary>
        /// Defaults to false when the host does not set it.
        /// </summary>
        public Boolean ShowSortOrder { get; set; }
        /// <summary>
        /// The auto naming format for the current project
        /// </summary>
        public TORLATIX.Core.AutoNaming.AutoNameFormat ProjectAutonaming { get; set; }
        /// <summary>
        /// Action to select the specific asset in the grid.
        /// </summary>
        public Action<Guid, string> SelectAsset { get; set; }
        /// <summary>
        /// Action to refresh project
        /// </summary>
        public Action RefreshProject { get; set; }
        /// <summary>
        /// Main grid reload action
        /// </summary>
        public Action<List<Guid>> RegenerateSectionKeys { get; set; }
    }
}
