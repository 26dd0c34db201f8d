using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Database.Filter;
using Infragistics.Win.UltraWinToolbars;
using TORLATIX.ValvaRia.Business;

namespace TORLATIX.ValvaRia.Plugin
{
    /// <summary>
    /// Save project data plugin model
    /// </summary>
    public class PluginModelSaveProjectData : BasePluginModel
    {
        /// <summary>
        /// Gets or sets the current user database.
        /// </summary>
        public UserDatabase CurrentUserDatabase { get; set; }

        /// <summary>
        /// Gets or sets the system database.
        /// </summary>
        public SystemDatabase SystemDatabase { get; set; }

        /// <summary>
        /// Gets or sets the current section id.
        /// </summary>
        public Guid CurrentSectionId { get; set; }

        /// <summary>
        /// Gets or sets the generated template key.
        /// </summary>
        public string CurrentTemplateKey { get; set; }

        /// <summary>
        /// Gets or sets the generated template id.
        /// </summary>
        public Guid CurrentTemplateId { get; set; }
    }
}
