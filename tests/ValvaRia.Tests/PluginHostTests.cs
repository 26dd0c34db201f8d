/*
 * Compiles two plug-ins from source into a DLL inside a subfolder of the plug-in folder, loads
 * them through the static PluginRunner and runs them for two kinds of context. One plug-in appends
 * to ran.txt under the model's DataRoot when it is asked to run on project opening; the other
 * throws whenever it runs. The file's final text shows how often the first plug-in ran, and that
 * the second one's exception did not stop it.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using Microsoft.CSharp;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Plugin;
using Xunit;

namespace ValvaRiaTests
{
    /// <summary>
    /// VX's plug-in host: the Plugin*.dll files below the plug-in folder are loaded and each
    /// plug-in runs on the hooks it asks for; one that fails does not stop the others.
    /// </summary>
    public class PluginHostTests
    {
        /// <summary>
        /// The plug-ins are compiled at test time against the assemblies the test itself has
        /// loaded.
        /// </summary>
        private const string PluginSource = @"
using System;
using System.IO;
using TORLATIX.ValvaRia.Plugin;
public class ProjectOpenedPlugin : BasePlugin
{
    public override string Name { get { return ""ProjectOpened""; } }
    public override string Title { get { return ""Project opened""; } }
    protected override bool ShouldRun(PluginExecutionType type) { return type == PluginExecutionType.OPEN_PROJECT; }
    public override void Run(PluginContext context)
    {
        File.AppendAllText(Path.Combine(context.GetCurrentExecutionModel<PluginModelOpenProject>().DataRoot, ""ran.txt""), ""opened "");
    }
    public override string GetStringSetting(string settingName) { return null; }
}
public class FailingPlugin : BasePlugin
{
    public override string Name { get { return ""Failing""; } }
    public override string Title { get { return ""Failing""; } }
    protected override bool ShouldRun(PluginExecutionType type) { return true; }
    public override void Run(PluginContext context) { throw new InvalidOperationException(""broken plug-in""); }
    public override string GetStringSetting(string settingName) { return null; }
}";

        private static void CompilePlugin(string file)
        {
            // GenerateInMemory is false, so the assembly is written to OutputAssembly, where the
            // runner's folder scan can find it.
            var options = new CompilerParameters { OutputAssembly = file, GenerateInMemory = false };
            options.ReferencedAssemblies.Add("System.dll");
            options.ReferencedAssemblies.Add("System.Drawing.dll");
            options.ReferencedAssemblies.Add("System.Windows.Forms.dll");
            // The plug-in base types and the database types are referenced from the test's own
            // loaded assemblies, so the compiled plug-ins bind to the same types the runner uses.
            options.ReferencedAssemblies.Add(typeof(PluginRunner).Assembly.Location);
            options.ReferencedAssemblies.Add(typeof(UserDatabase).Assembly.Location);
            CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(options, PluginSource);
            // Any compile error fails the test, with the compiler messages joined one per line.
            Assert.False(results.Errors.HasErrors, string.Join("\n", results.Errors.Cast<CompilerError>()));
        }

        [Fact]
        public void PluginsBelowThePluginFolderRunOnTheirHooksAndAFailingOneStopsNoOther()
        {
            string root = Path.Combine(Path.GetTempPath(), "vxplugins-" + Guid.NewGuid().ToString("N"));
            string pluginFolder = Path.Combine(root, "Plugins");
            // The DLL goes into Hooks below the plug-in folder, so loading must search subfolders
            // to find it.
            Directory.CreateDirectory(Path.Combine(pluginFolder, "Hooks"));
            CompilePlugin(Path.Combine(pluginFolder, "Hooks", "PluginHooks.dll"));

            PluginRunner.LoadPlugins(pluginFolder, Path.Combine(root, "Config"));

            Assert.Contains(PluginRunner.GetPlugins(), p => p.Key == "ProjectOpened");
            Assert.Contains(PluginRunner.GetPlugins(), p => p.Key == "Failing");
            var opened = new PluginContext(new PluginModelOpenProject { DataRoot = root }, PluginExecutionType.OnProjectOpen);
            Assert.True(PluginRunner.ShouldRunAnyPlugin(opened));

            PluginRunner.RunPlugins(opened);
            // Only the failing plug-in accepts a manual run, so this call must not append to the
            // file.
            PluginRunner.RunPlugins(new PluginContext(new PluginModelOpenProject { DataRoot = root }, PluginExecutionType.MANUAL));

            // Exactly one "opened " means the project-opened plug-in ran once over both calls,
            // even though the other plug-in throws.
            Assert.Equal("opened ", File.ReadAllText(Path.Combine(root, "ran.txt")));
        }
    }
}
