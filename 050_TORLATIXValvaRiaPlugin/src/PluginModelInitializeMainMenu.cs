using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Database.Filter;
using System.Data.Entity.Core.Objects.DataClasses;
using Infragistics.Win.UltraWinToolbars;
using TORLATIX.ValvaRia.Business;

namespace TORLATIX.ValvaRia.Plugin
{
    /// <summary>
    /// 
    /// </summary>
    public class PluginModelInitializeMainMenu : BasePluginModel
    {
        /// <summary>
        /// Gets or sets the application toolbar manager.
        /// </summary>
        /// <value>The application toolbar manager.</value>
        public UltraToolbarsManager ApplicationToolbarManager { get; set; }

        /// <summary>
        /// Gets or sets the parent form.
        /// </summary>
        public Form ParentForm { get; set; }

        /// <summary>
        /// Gets or sets the get system database.
        /// </summary>
        /// <value>The get system database.</value>
        public Func<SystemDatabase> GetSystemDatabase { get; set; }

        /// <summary>
        /// Gets or sets the get current user.
        /// </summary>
        /// <value>The get current user.</value>
        public Func<User> GetCurrentUser { get; set; }

        /// <summary>
        /// Gets or sets the is viewer mode.
        /// </summary>
        /// <value>The is viewer mode.</value>
        public Func<bool> IsViewerMode { get; set; }

        /// <summary>
        /// Gets or sets the get current project id.
        /// </summary>
        /// <value>The get current project id.</value>
        public Func<Guid> GetCurrentProjectId { get; set; }

        /// <summary>
        /// Gets or sets the filter.
        /// </summary>
        /// <value>The filter.</value>
        public IVxFilter Filter { get; set; }

        /// <summary>
        /// Gets or sets the get project root path.
        /// </summary>
        /// <value>The get project root path.</value>
        public Func<string> GetProjectRootPath { get; set; }

        /// <summary>
        /// Gets or sets the get active form code.
        /// </summary>
        /// <value>The get active form code.</value>
        public Func<String> GetActiveFormCode;

        /// <summary>
        /// Used to retreive users current inspection
        /// </summary>
        /// <value>The get current sec insp.</value>
        public Func<SECINSP> GetCurrentSecInsp;

        /// <summary>
        /// Gets or sets the command close project.
        /// </summary>
        /// <value>The command close project.</value>
        public Action CommandCloseProject
        {
            // Host callback. It is null unless the host assigns it, so check before invoking.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the command project refresh.
        /// </summary>
        /// <value>The command project refresh.</value>
        public Action CommandProjectRefresh
        {
            // CommandOpenProject, CloseSettings, GetActiveFormCode and GetCurrentSecInsp are
            // public fields rather than properties. Reflection or data binding that looks only for
            // properties will not see them.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the command open project.
        /// </summary>
        /// <value>The command open project.</value>
        public Action<String> CommandOpenProject;

        /// <summary>
        /// Gets or sets the close settings.
        /// </summary>
        /// <value>The close settings.</value>
        public Action CloseSettings;

        /// <summary>
        /// Gets or sets the user database context
        /// </summary>
        public Func<UserDatabase> GetUserDatabaseContext
        {
            // Held as a Func rather than a value, so each call asks the host again instead of
            // reusing one instance captured when the model was built. The other Func members
            // follow the same rule, for example GetCurrentProjectId and IsViewerMode.
            get;
            set;
        }
    }
}
