/*
 * Finds plugin assemblies under a folder tree, creates each concrete IPlugin type they contain,
 * and keeps one PluginModel per plugin Name in a static registry that every caller shares.
 * LoadPlugins fills the registry, ReloadPlugin replaces a single entry, and GetPlugins returns a
 * copy of the entries. ShouldRunAnyPlugin and RunPlugins walk that copy with one PluginContext.
 * Before each plugin is asked whether it should run, they write that plugin's assembly folder and
 * config folder into the context's model, so the plugin reads its own paths. An exception from one
 * plugin is logged and the walk moves on to the next plugin; until LoadPlugins has run, the
 * registry is empty and both walks do nothing.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Plugin.UI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace TORLATIX.ValvaRia.Plugin
{
    /// <summary>
    /// Used to load and execute plugins.
    /// </summary>
    public static class PluginRunner
    {
        /// <summary>
        /// Source name written into every log entry from this class.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Plugin.PluginRunner";

        /// <summary>
        /// The loaded plugins.
        /// </summary>
        private static readonly Dictionary<string, PluginModel> m_activePlugins = new Dictionary<string, PluginModel>();

        /// <summary>
        /// These file names are skipped during discovery. The match is an exact, case-sensitive
        /// comparison of the bare file name, so a file with this name is skipped in every subfolder
        /// too.
        /// </summary>
        private static readonly string[] obsolutePluginFileNames = 
        {
            "PluginProjectMediaFilesRenaming.dll"
        };
        
        /// <summary>
        /// Loads the plugins.
        /// </summary>
        /// <param name="pluginFolder">The plugin folder.</param>
        /// <param name="configFolder">The config folder.</param>
        public static void LoadPlugins(String pluginFolder, String configFolder)
        {
            // A missing plugin folder leaves the registry unchanged and raises no error.
            if (Directory.Exists(pluginFolder))
            {
                // Every subfolder at any depth is scanned, with the root added last. Each folder
                // is searched only at its top level below, so no file is visited twice.
                var dirList = Directory.GetDirectories(pluginFolder, "*", SearchOption.AllDirectories).ToList();
                dirList.Add(pluginFolder);

                foreach (var path in dirList)
                {
                    var dlls = Directory.GetFiles(path, "Plugin*.dll").Where(i => obsolutePluginFileNames.Contains(Path.GetFileName(i)) == false).ToArray();
                    ICollection<Assembly> assemblies = new List<Assembly>(dlls.Length);

                    foreach (var dllFile in dlls)
                    {
                        var name = AssemblyName.GetAssemblyName(dllFile);
                        var assembly = Assembly.Load(name);
                        assemblies.Add(assembly);
                    }

                    Type pluginType = typeof(IPlugin);
                    ICollection<Type> plugins = new List<Type>();

                    foreach (Assembly assembly in assemblies)
                    {
                        if (assembly != null)
                        {
                            // GetTypes throws before returning anything when some types can't be
                            // loaded. In that case no type from this assembly is registered, while
                            // the other assemblies are still processed.
                            try
                            {
                                foreach (Type type in assembly.GetTypes())
                                {
                                    // Only concrete classes that implement IPlugin qualify,
                                    // matched by the interface's full name.
                                    // Activator.CreateInstance below also needs a public
                                    // parameterless constructor.
                                    if (!type.IsInterface && !type.IsAbstract && type.GetInterface(pluginType.FullName) != null)
                                    {
                                        plugins.Add(type);
                                    }
                                }
                            }
                            catch (ReflectionTypeLoadException ex)
                            {
                                Logging.WriteMsg(Logging.enmMsgTypes.Error, TORLATIX.Core.CoreLib.enmClassTypes.Undefined, PluginRunner.CLASS_NAME, "PluginRunner", string.Format("Exception during loading plugin. Probably plugin should be rebuilt with newer VX sources. '{0}': {1}.", pluginType.FullName, ex));
                            }
                        }
                    }

                    foreach (Type type in plugins)
                    {
                        IPlugin instance = (IPlugin)Activator.CreateInstance(type);

                        // The registry is keyed by the Name the plugin reports. Add throws
                        // ArgumentException for a Name that is already registered, and this method
                        // does not catch it. The config folder is configFolder joined with Name,
                        // so "C:\Cfg" and "Foo" give "C:\Cfg\Foo".
                        m_activePlugins.Add(instance.Name, new PluginModel
                        {
                            IsActive = true,
                            Key = instance.Name,
                            Plugin = instance,
                            Location = Path.GetDirectoryName(type.Assembly.Location),
                            ConfigLocation = Path.Combine(configFolder, instance.Name)
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Reload a plugin when it's DLL upated
        /// </summary>
        /// <param name="type"></param>
        public static void ReloadPlugin(Type type)
        {
            IPlugin instance = (IPlugin)Activator.CreateInstance(type);
            // The indexer replaces the entry with the same Name or adds a new one, so a repeated
            // Name does not throw here. The config folder comes from the application DataRoot
            // under "Plugins", not from the folder passed to LoadPlugins.
            m_activePlugins[instance.Name] = new PluginModel
            {
                IsActive = true,
                Key = instance.Name,
                Plugin = instance,
                Location = Path.GetDirectoryName(type.Assembly.Location),
                ConfigLocation = Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.DataRoot, @"Plugins", instance.Name)
            };
        }

        /// <summary>
        /// Gets the plugins.
        /// </summary>
        /// <returns></returns>
        public static List<PluginModel> GetPlugins()
        {
            // Returns a new list, so callers can keep iterating while ReloadPlugin changes the
            // registry.
            return m_activePlugins.Values.ToList();
        }

        /// <summary>
        /// Gets the source setting.
        /// </summary>
        /// <param name="pluginName">Name of the plugin.</param>
        /// <param name="settingName">Name of the setting.</param>
        /// <returns></returns>
        public static string GetStringPluginSetting(string pluginName, string settingName)
        {
            // The key must equal the registered Name exactly. An unknown plugin gives null;
            // otherwise the plugin's own answer is returned.
            if (m_activePlugins.ContainsKey(pluginName))
            {
                return m_activePlugins[pluginName].Plugin.GetStringSetting(settingName);
            }

            return null;
        }

        /// <summary>
        /// Determines whether [should run any plugin] [the specified type].
        /// </summary>
        /// <param name="context">The plugin context.</param>
        /// <returns></returns>
        public static Boolean ShouldRunAnyPlugin(PluginContext context)
        {
            // Stops at the first plugin whose ShouldRun returns true. A plugin that throws is
            // treated as not wanting to run.
            foreach (PluginModel plugin in PluginRunner.GetPlugins())
            {
                try
                {
                    FillPluginModelWithNecessaryData(context, plugin);

                    if (plugin.Plugin.ShouldRun(context))
                    {
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    Logging.WriteMsg(Logging.enmMsgTypes.Error, TORLATIX.Core.CoreLib.enmClassTypes.Undefined, PluginRunner.CLASS_NAME, "PluginRunner", string.Format("Exception during call to plugin.ShouldRun '{0}': {1}.", plugin.Plugin.Name, ex));
                }
            }

            return false;
        }

        /// <summary>
        /// Executes plugin logic.
        /// </summary>
        /// <param name="context">Plugin context containing plugin execution state.</param>
        /// <param name="beforeEach">Optional action invoked before each plugin executed.</param>
        /// <param name="afterEach">Optional action invoked after each plugin executed.</param>
        public static void RunPlugins(PluginContext context, Action beforeEach = null, Action afterEach = null)
        {
            // All plugins share one context and model. The folders are rewritten before each
            // check, so ShouldRun and Run see the paths of the current plugin. After the loop, the
            // model holds the folders of the last plugin.
            foreach (PluginModel plugin in PluginRunner.GetPlugins())
            {
                try
                {
                    FillPluginModelWithNecessaryData(context, plugin);

                    if (plugin.Plugin.ShouldRun(context))
                    {
                        // beforeEach and afterEach wrap only the plugins that run. If beforeEach
                        // or Run throws, afterEach is skipped for that plugin, the error is
                        // logged, and the next plugin proceeds.
                        if(beforeEach != null)
                        {
                            beforeEach();
                        }

                        plugin.Plugin.Run(context);

                        if (afterEach != null)
                        {
                            afterEach();
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logging.WriteMsg(Logging.enmMsgTypes.Error, TORLATIX.Core.CoreLib.enmClassTypes.Undefined, PluginRunner.CLASS_NAME, "PluginRunner", string.Format("Exception during running plugin '{0}': {1}.", plugin.Plugin.Name, ex));
                }
            }
        }

        private static void FillPluginModelWithNecessaryData(
            
            PluginContext context, 
            PluginModel pluginModel)
        {
            // A context built with a null model has nothing to fill, so it is returned unchanged.
            var pluginInterface = context.GetCurrentExecutionModel<BasePluginModel>();

            if (pluginInterface == null)
            {
                return;
            }

            pluginInterface.PluginFolder = pluginModel.Location;
            pluginInterface.ConfigFolder = pluginModel.ConfigLocation;
        }
    }
}
