using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Database.Filter;
using System.Data.Entity.Core.Objects.DataClasses;
using Infragistics.Win.UltraWinToolbars;
using TORLATIX.ValvaRia.Business;

namespace TORLATIX.ValvaRia.Plugin
{
    /// <summary>
    /// Represents a generic plugin model.
    /// </summary>
    public class PluginModelDataEntry : BasePluginModel
    {
        /// <summary>
        /// Gets or sets the user database.
        /// </summary>
        public UserDatabase UserDatabase
        {
            // The three database handles are independent, and any of them may be null when the
            // caller did not set it. Check each one before use.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the system database.
        /// </summary>
        public SystemDatabase SystemDatabase
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the local meta database.
        /// </summary>
        public MetaDatabase LocalMetaDatabase
        {
            // Not derived from the user or system database.
            get;
            set;
        }
    }
}
