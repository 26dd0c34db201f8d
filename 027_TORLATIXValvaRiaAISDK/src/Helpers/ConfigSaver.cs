using TORLATIX.ValvaRia.AI.SDK.Context;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.AI.SDK.Helpers
{
    /// <summary>
    /// Class to save and load the AI parameters from the context to a configuration file.
    /// </summary>
    public static class ConfigSaver
    {
        /// <summary>
        /// The directory containing the configuration presets.
        /// </summary>
        public static string ConfigPath { get; set; }

        /// <summary>
        /// Loads the configuration presets.
        /// </summary>
        /// <param name="context">The <see cref="AIContext"/> to load the settings into.</param>
        public static void Load(AIContext context)
        {
            // to revert all changes done by user during streaming

                var configFile = Path.Combine(ConfigPath, "settings_" + context.Preset + ".dat");
                if (File.Exists(configFile))
                {
                    var json = File.ReadAllText(configFile);
                    context.UpdateConfig(JsonConvert.DeserializeObject<ConfigurationContext>(json));
                    context.CurrentConfig.Mode = MODE.LIVE;
                }
                else
                {
                    context.UpdateConfig(new ConfigurationContext());
                }
        }

        /// <summary>
        /// Saves the configuration presets.
        /// </summary>
        /// <param name="context">The <see cref="AIContext"/> to save the settings from.</param>
        public static void Save(AIContext context)
        {
            // to revert all changes done by user during streaming
            context.CurrentConfig.Mode = MODE.LIVE;

            string json = JsonConvert.SerializeObject(context.CurrentConfig);
            File.WriteAllText(Path.Combine(ConfigPath, "settings_" + context.Preset + ".dat"), json);
        }

        /// <summary>
        /// Gets a list of presets.
        /// </summary>
        public static List<string> GetPresets()
        {
            var presets = new List<string>();
            var files = Directory.GetFiles(ConfigPath);
            foreach (var file in files)
            {
                FileInfo fileInfo = new FileInfo(file);
                presets.Add(fileInfo.Name.Replace("settings_", "").Replace(".dat", ""));
            }
            return presets;
        }
    }
}
