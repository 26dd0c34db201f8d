/*
 * Checks that a plug-in accepting only RunAfterSectionDataSaved is expected to run for a context
 * raised as SaveSection or UserAfterSaving, and not for OnProjectOpen or a null context.
 */
using TORLATIX.ValvaRia.Plugin;
using Xunit;

namespace VX.Tests
{
    public class PluginHookTests
    {
        // A plug-in as 096 writes it: it answers the hook under its own name.
        private class AfterSectionSavedPlugin : BasePlugin
        {
            public override string Name => "AfterSectionSaved";
            public override string Title => "After section saved";
            /// <summary>
            /// This is the only type the plug-in accepts, so the two other types in the test pass
            /// only if the base class's public ShouldRun leads them here.
            /// </summary>
            protected override bool ShouldRun(PluginExecutionType pluginType) => pluginType == PluginExecutionType.RunAfterSectionDataSaved;
            public override void Run(PluginContext context) { }
            public override string GetStringSetting(string settingName) => null;
        }

        [Fact]
        public void A_plugin_runs_on_the_hook_the_program_raises_under_another_name()
        {
            var plugin = new AfterSectionSavedPlugin();
            Assert.True(plugin.ShouldRun(new PluginContext(null, PluginExecutionType.SaveSection)));
            Assert.True(plugin.ShouldRun(new PluginContext(null, PluginExecutionType.UserAfterSaving)));
            Assert.False(plugin.ShouldRun(new PluginContext(null, PluginExecutionType.OnProjectOpen)));
            // A missing context is expected to be refused, not to run the plug-in.
            Assert.False(plugin.ShouldRun(null));
        }
    }
}
