/*
 * Provides a duplicates-finder tool to the plugin host with a fixed name, a translated title and a
 * ribbon icon. It accepts only the MiscTools execution type, and on Run it opens a modal dialog
 * built on the context's current misc-tools model.
 */
using TORLATIX.ValvaRia.Plugin;
using PluginDuplicatesFinder.Views;
using Trans = TORLATIX.Core.Translation;

namespace PluginDuplicatesFinder
{
    public class DuplicatesFinderPlugin : BasePlugin
    {
        private const string CLASS_NAME = "PluginDuplicatesFinder.DuplicatesFinderPlugin";
        private const string NAME = "DuplicatesFinderTool";
        private const string TITLE = "Duplicates finder";

        public override string Name
        {
            get { return NAME; }
        }

        public override string Title
        {
            get { return Trans.Txt(CLASS_NAME, "DuplicateFinderPluginTitle", TITLE); }
        }

        /// <summary>
        /// Returns null for every setting name.
        /// </summary>
        public override string GetStringSetting(string settingName) => null;

        public override System.Drawing.Image Icon
        {
            get { return ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("icon-tools-duplicates-finder-32x32"); }
        }

        protected override bool ShouldRun(PluginExecutionType pluginType)
        {
            return pluginType == PluginExecutionType.MiscTools;
        }

        public override void Run(PluginContext context)
        {
            PluginMiscToolsModel model = context.GetCurrentExecutionModel<PluginMiscToolsModel>();
            // With no current model of this type, Run returns without showing anything.
            if (model == null) return;

            var view = new DuplicatesFinderView(model);
            // ShowDialog blocks, so Run returns only after the dialog closes.
            view.ShowDialog();
        }
    }
}
