using TORLATIX.ValvaRia.Plugin;
using Xunit;
using static TORLATIX.ValvaRia.Plugin.PluginModelNewProjectWizard;

namespace VXForms.Tests
{
    public class JalbelorPluginTests
    {
        // The new project wizard's model as the plug-in host hands it over at project initialisation.
        private static PluginModelNewProjectWizard RunOnNewProject()
        {
            var model = new PluginModelNewProjectWizard();
            new PluginJalbelor.PluginJalbelor().Run(new PluginContext(model, PluginExecutionType.NewProjectInitialization));
            return model;
        }

        [Fact]
        public void A_jalbelor_template_gets_the_long_project_name_rules()
        {
            var model = RunOnNewProject();
            var data = new NewProjectData { CurrentTemplateKey = "jalbelor_2", CurrentProjectName = "P1" };

            Assert.Equal("Feld1_Jalbelor_Projektname", model.GenerateNewProjectName(data));
            Assert.False(model.IsValidNewProjectName(data));
            data.CurrentProjectName = "Feld1_Block_P7";
            Assert.True(model.IsValidNewProjectName(data));
            Assert.Equal(70, model.GetProjectNameMaxLength(data, 20));
        }

        [Fact]
        public void Another_template_keeps_the_wizards_defaults()
        {
            var model = RunOnNewProject();
            var data = new NewProjectData { CurrentTemplateKey = "DWA_M150", CurrentProjectName = "P1" };

            Assert.Equal("P1", model.GenerateNewProjectName(data));
            Assert.True(model.IsValidNewProjectName(data));
            Assert.Equal(20, model.GetProjectNameMaxLength(data, 20));
        }

        [Fact]
        public void The_plugin_does_not_run_on_other_hooks()
        {
            var model = new PluginModelNewProjectWizard();
            new PluginJalbelor.PluginJalbelor().Run(new PluginContext(model, PluginExecutionType.OnProjectOpen));
            Assert.Null(model.GenerateNewProjectNameFunc);
        }
    }
}
