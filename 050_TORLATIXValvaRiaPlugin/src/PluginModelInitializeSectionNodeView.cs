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
    /// 
    /// </summary>
    public class PluginModelInitializeSectionNodeView : BasePluginModel
    {
        /// <summary>
        /// Defines a delegate for setting the title of the given dock window.
        /// </summary>
        public Action<Control, string> SetDockWindowTitle
        {
            // Host callbacks that let plugins act on docking windows without a host form
            // reference. Each is null unless the host assigns it.
            get;
            set;
        }

        /// <summary>
        /// Defines a delegate for retreiving the dock manager.
        /// </summary>
        public Func<UltraDockManager> GetDockManager
        {
            // A Func is evaluated on every call, so it returns whatever dock manager the host
            // provides at that moment.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the set job documents title.
        /// </summary>
        /// <value>The set job documents title.</value>
        public Action<string> SetJobDocumentsTitle
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the add job document.
        /// </summary>
        /// <value>The add job document.</value>
        public Action<Guid, string, string> AddJobDocument
        {
            // The meaning of the two strings is defined by the host's implementation.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the dock on observarion dock pane.
        /// </summary>
        /// <value>The dock on observarion dock pane.</value>
        public Action<Control> DockOnObservarionDockingPane
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the object grid.
        /// </summary>
        public IGridContainer MainObjectGrid
        {
            // Grids are passed as interfaces, and this model only holds the references.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the inspection grid.
        /// </summary>
        public IGridContainer InspectionGrid
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the form code of the current inspection
        /// </summary>
        public String FormCode
        {
            // The setter is public, so a plugin can overwrite this for later readers of the same
            // model.
            get;
            set;
        }
    }
}
