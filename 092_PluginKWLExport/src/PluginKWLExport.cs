/*
 * Adds a large "KWL Export" button to the Custom group of the host's DATAEXCHANGE ribbon tab and
 * opens a KWLExportWizard when it is clicked. Run stores the context and, only for the
 * InitializeMainMenu execution type, builds the button from that run's model. The click handler
 * reuses the stored model, so it depends on menu initialization having succeeded first. It shows a
 * message instead of the wizard when no project is open.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Plugin;
using Infragistics.Win.UltraWinToolbars;
using ValvaRia.SharedResources;

namespace PluginKWLExport
{
    public class PluginKWLExport : BasePlugin
    {
        /// <summary>
        /// Passed as the first argument of each Translation.Txt call here, together with a key and
        /// a default text.
        /// </summary>
        private const string CLASS_NAME = "PluginKWLExport.PluginKWLExport";
        private PluginContext mContext;
        /// <summary>
        /// Set in InitializeMainMenu and read later by the click handler; it stays null until then.
        /// </summary>
        private PluginModelInitializeMainMenu mModel;

        public override string Name => "PluginKWLExport";
        public override string Title => Translation.Txt(CLASS_NAME, "PluginKWLExport", "KWL Export");
        public override System.Drawing.Image Icon => Resources.VXRibbonIcon32x32("KwlExport");

        public override void Run(PluginContext context)
        {
            mContext = context;

            // Other execution types only update the stored context and add nothing.
            if (mContext.CurrentExecutionType == PluginExecutionType.InitializeMainMenu)
            {
                this.InitializeMainMenu();
            }
        }
        /// <summary>
        /// Returns null for every setting name.
        /// </summary>
        public override string GetStringSetting(string settingName) => null;

        protected override bool ShouldRun(PluginExecutionType pluginType)
        {
            return pluginType == PluginExecutionType.InitializeMainMenu;
        }

        private void InitializeMainMenu()
        {
            mModel = mContext.GetCurrentExecutionModel<PluginModelInitializeMainMenu>();
            // Without a model no button is added, so the click handler is never wired.
            if (mModel is null)
            {
                return;
            }

            // Indexing by key expects the host to have already created the DATAEXCHANGE tab.
            RibbonTab dataexchangeRibbonTab = mModel.ApplicationToolbarManager.Ribbon.Tabs["DATAEXCHANGE"];

            RibbonGroup ribbonGroupCustom;
            // Reuses an existing group so a second group with the same key is not added.
            if (dataexchangeRibbonTab.Groups.Exists("DATAEXCHANGE_CUSTOM"))
            {
                ribbonGroupCustom = dataexchangeRibbonTab.Groups["DATAEXCHANGE_CUSTOM"];
            }
            else
            {
                ribbonGroupCustom = new RibbonGroup("DATAEXCHANGE_CUSTOM", Translation.Txt(CLASS_NAME, "RibbonTabDataExchangeGroupDataExchangeCustom", "Custom"));
                dataexchangeRibbonTab.Groups.Add(ribbonGroupCustom);
            }

            ButtonTool ribbonButtonPluginKWLExport = new ButtonTool("_PLUGIN_KWL_EXPORT");
            ribbonButtonPluginKWLExport.SharedProps.Visible = true;
            ribbonButtonPluginKWLExport.SharedProps.Caption = Translation.Txt(CLASS_NAME, "PLUGIN_KWL_EXPORT", "KWL Export");
            ribbonButtonPluginKWLExport.Tag = new VxButtonTag { EnabledOnlyWithProject = true };
            ribbonButtonPluginKWLExport.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.OnProjectMediaFilesRenamingToolClick);
            ribbonButtonPluginKWLExport.CustomizedImage = Icon;

            // The tool is registered with the manager first because the group adds it only by key
            // on the next line.
            mModel.ApplicationToolbarManager.Tools.Add(ribbonButtonPluginKWLExport);
            ribbonGroupCustom.Tools.AddTool(ribbonButtonPluginKWLExport.Key);
            // The large size is set on the group's instance of the tool, not on the shared tool.
            ribbonGroupCustom.Tools[ribbonButtonPluginKWLExport.Key].InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;
        }

        private void OnProjectMediaFilesRenamingToolClick(object sender, ToolClickEventArgs e)
        {
            mModel.GetCurrentProjectId();
            // The null-conditional treats a missing database context the same as having no open
            // project.
            if (mModel.GetUserDatabaseContext()?.CurrentProject() == null)
            {
                System.Windows.Forms.MessageBox.Show("Please open project first.", "No project opened", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return;
            }
            // The using block disposes the wizard once its modal dialog closes.
            using (KWLExportWizard dialog = new KWLExportWizard(mModel))
            {
                dialog.ShowDialog();
            }
        }
    }
}
