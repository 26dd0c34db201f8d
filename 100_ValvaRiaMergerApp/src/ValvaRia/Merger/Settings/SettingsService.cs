/*
 * Loads and saves the app's settings model as indented JSON in config.json, inside a
 * Valvaria.Merger folder under the user's local application data. Get returns a new default model
 * when the file is missing, fails to read or parse, or deserializes to null, so callers always
 * receive a non-null object. Set creates the folder if needed, overwrites the file, and logs
 * failures instead of throwing them.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using Valvaria.Merger.App;
using Valvaria.Merger.App.Settings.Model;
using Valvaria.Merger.Logging;

namespace Valvaria.Merger.Settings
{
    internal class SettingsService
    {
        private readonly string _settingsPath;

        /// <summary>
        /// Computed once per process, so every instance reads and writes the same file.
        /// </summary>
        private static readonly string _settingsFolder =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Valvaria.Merger");

        public static string SettingsFolder => _settingsFolder;

        //TypeNameHandling.Objects -> don't deserialize into wrong type
        private readonly JsonSerializerSettings _serializerSettings = new JsonSerializerSettings
        { TypeNameHandling = TypeNameHandling.Objects };
        public SettingsService()
        {
            _settingsPath = Path.Combine(_settingsFolder, "config.json");
        }
        public SettingsModel Get()
        {
            if (!File.Exists(_settingsPath))
                return new SettingsModel();
            return ReadSettingsFromFile();
        }
        public void Set(SettingsModel settings)
        {
            try
            {
                string folder = Path.GetDirectoryName(_settingsPath);
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                // FileMode.Create truncates any existing file before the new text is written.
                using (var stream = new FileStream(_settingsPath, FileMode.Create))
                {
                    using (var writer = new StreamWriter(stream))
                    {
                        // With TypeNameHandling.Objects, each JSON object carries a $type entry,
                        // which ReadSettingsFromFile uses to rebuild the same types.
                        var settingsText = JsonConvert.SerializeObject(settings, Formatting.Indented, _serializerSettings);
                        writer.Write(settingsText);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so a caller cannot tell whether the save
                // succeeded.
                Logger.Get<SettingsService>().Exception("Save settings", ex);
            }
        }
        private SettingsModel ReadSettingsFromFile()
        {
            try
            {
                using (var stream = new FileStream(_settingsPath, FileMode.Open, FileAccess.Read))
                {
                    using (var reader = new StreamReader(stream))
                    {
                        var settings =
                            JsonConvert.DeserializeObject<SettingsModel>(reader.ReadToEnd(), _serializerSettings);
                        return settings ?? new SettingsModel();
                    }
                }
            }
            catch
            {
                // Any read or parse error, including a $type that no longer resolves, yields
                // defaults instead of an exception.
                return new SettingsModel();
            }
        }
    }
}
