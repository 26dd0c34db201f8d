using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.Plugin
{
    /// <summary>
    /// PluginModelDataEntryExtender
    /// </summary>
    public class PluginModelDataEntryExtender : BasePluginModel
    {
        /// <summary>
        /// ID of currently displayed template in current project
        /// </summary>
        public string TemplateKey { get; set; }

        /// <summary>
        /// ID of currently displayed view
        /// </summary>
        public string ViewName { get; set; }

        /// <summary>
        /// Grid's instance
        /// </summary>
        public object GridInstance
        {
            // Typed as object so the model does not tie plugins to one grid type. Plugins cast it.
            get;
            set;
        }

        /// <summary>
        /// Template's grid columns
        /// </summary>
        public List<object> GridTemplateColumns
        {
            // No constructor creates this list, so it is null until assigned.
            get;
            set;
        }
    }
}
