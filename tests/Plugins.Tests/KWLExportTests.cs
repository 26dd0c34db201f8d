using System.Linq;
using Infragistics.Win.UltraWinToolbars;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Plugin;
using Xunit;

namespace Plugins.Tests
{
    /// <summary>
    /// 092's plug-in as VX runs it while building its ribbon: the "KWL Export" button goes into the data exchange
    /// tab's custom group, which other plug-ins share.
    /// </summary>
    public class KWLExportTests
    {
        [Fact]
        public void The_ribbon_gets_a_large_KWL_Export_button_in_the_shared_custom_group_of_the_data_exchange_tab()
        {
            var manager = new UltraToolbarsManager();
            RibbonTab tab = manager.Ribbon.Tabs.Add("DATAEXCHANGE");
            tab.Groups.Add("DATAEXCHANGE_CUSTOM", "Custom");

            IPlugin plugin = PluginHost.Get("PluginKWLExport");   // the host loads the plug-ins first, whichever test runs first
            var menu = new PluginContext(new PluginModelInitializeMainMenu { ApplicationToolbarManager = manager }, PluginExecutionType.InitializeMainMenu);
            Assert.True(PluginRunner.ShouldRunAnyPlugin(menu));
            plugin.Run(menu);

            RibbonGroup group = Assert.Single(tab.Groups.Cast<RibbonGroup>());
            ToolBase button = group.Tools["_PLUGIN_KWL_EXPORT"];
            Assert.Equal("KWL Export", button.SharedProps.Caption);
            Assert.Equal(RibbonToolSize.Large, button.InstanceProps.PreferredSizeOnRibbon);
            Assert.True(((VxButtonTag)manager.Tools["_PLUGIN_KWL_EXPORT"].Tag).EnabledOnlyWithProject);
        }
    }
}
