using System;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.Plugin;
using Xunit;

namespace Plugins.Tests
{
    /// <summary>
    /// The plug-ins as VX finds them: PluginRunner.LoadPlugins over a plug-in folder holding their Plugin*.dll files
    /// (VX's ProgramRoot\Plugins), with a config folder per plug-in (DataRoot\Plugins\Name). Loaded once: the host's
    /// registry is static and takes each name once.
    /// </summary>
    public static class PluginHost
    {
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "vxplugins-" + Guid.NewGuid().ToString("N"));

        static PluginHost()
        {
            string bin = Path.GetDirectoryName(typeof(PluginHost).Assembly.Location);
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = bin;
            string plugins = Directory.CreateDirectory(Path.Combine(Root, "Plugins")).FullName;
            foreach (string dll in Directory.GetFiles(bin, "Plugin*.dll"))
                File.Copy(dll, Path.Combine(plugins, Path.GetFileName(dll)));
            PluginRunner.LoadPlugins(plugins, Path.Combine(Root, "Config"));
        }

        public static IPlugin Get(string name)
        {
            return PluginRunner.GetPlugins().Single(p => p.Key == name).Plugin;
        }
    }
}
