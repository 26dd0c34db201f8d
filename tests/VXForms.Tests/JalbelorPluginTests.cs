/*
 * Checks that the Jalbelor plug-in, loaded once from a temporary Plugins folder by the static
 * constructor, changes the new project wizard's model only for its own template and only on the
 * initialization hook. Each test gets a fresh model from RunOn, which passes it with a hook
 * through PluginRunner, and then asks the model's name functions about a NewProjectData. Because
 * the static constructor runs before the first test of the class, all three tests share one
 * plug-in load.
 */
using System;
using System.IO;
using TORLATIX.ValvaRia.Plugin;
using Xunit;
using static TORLATIX.ValvaRia.Plugin.PluginModelNewProjectWizard;

namespace VXForms.Tests
{
    public class JalbelorPluginTests
    {
        // The plug-in is found as VX finds it: its dll in a Plugins folder the host scans (MainForm.Initialization).
        static JalbelorPluginTests()
        {
            // A Guid in the folder name, formatted "N" as 32 hex digits, keeps each run's folder
            // apart from any earlier one.
            var folder = Path.Combine(Path.GetTempPath(), "VXPlugins" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The assembly holding the plug-in type is copied under the file name
            // PluginJalbelor.dll.
            File.Copy(typeof(PluginJalbelor.PluginJalbelor).Assembly.Location, Path.Combine(folder, "PluginJalbelor.dll"));
            PluginRunner.LoadPlugins(folder, folder);
        }

        // The new project wizard's model as the host hands it to the plug-ins on a hook.
        private static PluginModelNewProjectWizard RunOn(PluginExecutionType hook)
        {
            // A new model on every call, so what one test's hook sets is never seen by another
            // test.
            var model = new PluginModelNewProjectWizard();
            PluginRunner.RunPlugins(new PluginContext(model, hook));
            return model;
        }

        [Fact]
        public void A_jalbelor_template_gets_the_long_project_name_rules()
        {
            var model = RunOn(PluginExecutionType.NewProjectInitialization);
            var data = new NewProjectData { CurrentTemplateKey = "jalbelor_2", CurrentProjectName = "P1" };

            // For the key "jalbelor_2" the generated name is a fixed pattern instead of the typed
            // "P1", and "P1" itself fails the check.
            Assert.Equal("Feld1_Jalbelor_Projektname", model.GenerateNewProjectName(data));
            Assert.False(model.IsValidNewProjectName(data));
            data.CurrentProjectName = "Feld1_Block_P7";
            Assert.True(model.IsValidNewProjectName(data));
            // The limit passed in as 20 comes back as 70 for this template.
            Assert.Equal(70, model.GetProjectNameMaxLength(data, 20));
        }

        [Fact]
        public void Another_template_keeps_the_wizards_defaults()
        {
            var model = RunOn(PluginExecutionType.NewProjectInitialization);
            var data = new NewProjectData { CurrentTemplateKey = "DWA_M150", CurrentProjectName = "P1" };

            // For "DWA_M150" the typed name is kept, counts as valid, and the limit stays the 20
            // passed in.
            Assert.Equal("P1", model.GenerateNewProjectName(data));
            Assert.True(model.IsValidNewProjectName(data));
            Assert.Equal(20, model.GetProjectNameMaxLength(data, 20));
        }

        [Fact]
        public void Other_hooks_leave_the_wizard_alone()
        {
            // On OnProjectOpen no name generator is set, so the function stays null.
            Assert.Null(RunOn(PluginExecutionType.OnProjectOpen).GenerateNewProjectNameFunc);
        }
    }
}
