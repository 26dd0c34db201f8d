/*
 * Stores the auto-naming settings as an indented XML file, AutoNamingSettings.xml, in the
 * application's config directory, and turns them into renaming patterns. Load writes a one-preset
 * default file when none exists, and returns null when an existing file cannot be deserialized.
 * CreatePatternsViewModel and GetRenamingPattern each call Load, so each call rereads the file and
 * sees the latest Save.
 */
using System.IO;
using System.Collections.Generic;
using System.Linq;

using TORLATIX.ValvaRia.CommonBase.Helpers;
using static TORLATIX.ValvaRia.Database.TORLATIXCommon;
using TORLATIX.ValvaRia.MediaRenaming;

namespace TORLATIX.ValvaRia.CommonBase.AutoNamingSetup
{
    public class AutoNamingConfig
    {
        private static string _configFileName = "AutoNamingSettings.xml";
        /// <summary>
        /// The path is computed once, when the class is first used, so later changes to the config
        /// path are not picked up.
        /// </summary>
        public static string FilePath { get; private set; } = Path.Combine(Application.Environment.ConfigPath, _configFileName);

        /// <summary>
        /// The name goes to SelectedPresetName, but after a reload SelectedPreset is chosen by the
        /// presets' IsSelected flags, so those must already be set in CustomPresets.
        /// </summary>
        public static void Save(AutoNamingPatternViewModel data)
        {
            EnsureConfigDirectoryExists();

            var settingsModel = new AutoNamingSettingsModel
            {
                SelectedPresetName = data.SelectedPattern.Name,
                AutoNamingPresets = data.CustomPresets
            };

            var serializer = new XmlSerializationProvider<AutoNamingSettingsModel>();
            serializer.SerializeModelToFile(settingsModel, FilePath, true);
        }

        public static void Save(AutoNamingSettingsModel settingsModel)
        {
            EnsureConfigDirectoryExists();

            if (File.Exists(FilePath))
                File.Delete(FilePath);

            var serializer = new XmlSerializationProvider<AutoNamingSettingsModel>();
            serializer.SerializeModelToFile(settingsModel, FilePath, true);
        }

        public static AutoNamingSettingsModel Load()
        {
            // A missing file yields one Default preset flagged IsSelected. It is saved at once, so
            // the next Load reads it back from disk.
            if (!File.Exists(FilePath))
            {
                var settings = new AutoNamingSettingsModel
                {
                    SelectedPresetName = "Default",
                    AutoNamingPresets = new List<AutoNamingModel>()
                };
                settings.AutoNamingPresets.Add(new()
                {
                    Name = "Default",
                    IsSelected = true,
                    CustomTypePatterns = new List<CustomTypePattern>()
                });

                Save(settings);
                return settings;
            }

            var serializer = new XmlSerializationProvider<AutoNamingSettingsModel>();
            return serializer.DeserializeFromFile(FilePath);
        }

        public static AutoNamingPatternViewModel CreatePatternsViewModel()
        {
            var loadedSettings = Load();
            // Null here means the file existed but could not be deserialized, and the caller gets
            // an empty view model.
            if (loadedSettings == null)
            {
                return new AutoNamingPatternViewModel();
            }

            // The view model always starts from a pattern named Custom, which gets the type
            // patterns of the preset flagged IsSelected when there is one.
            var selectedPattern = new Pattern() { Name = "Custom" };
            var result = new AutoNamingPatternViewModel
            {
                SelectedPattern = selectedPattern,
                CustomPresets = loadedSettings.AutoNamingPresets
            };

            if (result.SelectedPattern.Name == "Custom" && loadedSettings.SelectedPreset != null)
            {
                result.SelectedPattern.CustomTypePatterns = loadedSettings.SelectedPreset.CustomTypePatterns;
            }

            return result;
        }

        public static Pattern GetRenamingPattern(string patternName = null)
        {
            var config = Load();
            if (config == null) return null;

            Pattern namingPattern;

            // Lookup order for an explicit name is custom presets first, then the built-in
            // patterns. A name found in neither falls through to the selected preset instead of
            // returning null.
            if (!string.IsNullOrEmpty(patternName))
            {
                namingPattern = config.AutoNamingPresets
                    .FirstOrDefault(customPattern => customPattern.Name == patternName)?.ToRenamingPattern();

                namingPattern ??= MediaNameProvider.AvailablePatterns.FirstOrDefault(f => f.Name == patternName);

                if (namingPattern != null)
                {
                    return namingPattern;
                }
            }

            if (config.SelectedPreset?.Name == null)
            {
                return null;
            }

            namingPattern = MediaNameProvider.AvailablePatterns?.FirstOrDefault(x => x.Name == config.SelectedPreset.Name);

            // A selected preset that matches no built-in pattern, or matches the built-in Custom
            // one, becomes a Pattern carrying the preset's own name and type patterns.
            if (namingPattern == null || (namingPattern.Name == "Custom" && config.SelectedPreset != null))
            {
                namingPattern = new Pattern()
                {
                    Name = config.SelectedPreset.Name,
                    CustomTypePatterns = config.SelectedPreset.CustomTypePatterns,
                };
            }
            
            return namingPattern;
        }

        /// <summary>
        /// SerializeModelToFile opens the file directly, which fails when the directory is missing,
        /// so both Save overloads call this first.
        /// </summary>
        private static void EnsureConfigDirectoryExists()
        {
            var configDirectoryPath = Path.GetDirectoryName(FilePath);
            if (!Directory.Exists(configDirectoryPath))
            {
                Directory.CreateDirectory(configDirectoryPath);
            }
        }
    }
}
