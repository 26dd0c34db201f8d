/*
 * Keeps the auto-create-connection settings in an XML file under the data root's Common/Config
 * folder. It maps between the SettingsModel stored there and the AutoCreateConnectionsViewModel
 * used by the UI. Naming patterns live in the shared static
 * NamingPatternsProvider.AvailablePatterns list: Load replaces that list from the file and Save
 * writes it back. Save also clears the SettingsProvider cache, so the next Settings read reloads
 * from disk.
 */
using System.IO;
using System.Linq;
using System.Xml;
using TORLATIX.App.ValvaRia.Logic.AutoCreateLateral.Infrastructure;
using static TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.ValvaRia.LOGIC.AutoCreateLateral
{
    internal class SettingsPanelService
    {
        private static readonly string _configFolder = Path.Combine(Application.Environment.DataRoot, "Common", "Config");
        public static string ConfigPath => Path.Combine(_configFolder, "AutoCreateConnections.conf");

        public static string OldConfigPath => Path.Combine(Application.Environment.DataRoot, "Plugins", "AutoCreateConnections", "settings.xml");

        /// <summary>
        /// Reads one element's text by name, preferring ConfigPath and falling back to the older
        /// plugin file. It returns null when neither file exists. Load, by contrast, reads only
        /// ConfigPath.
        /// </summary>
        public static string ReadStringSettingValue(string settingName)
        {
            string path = ConfigPath;
            if (!File.Exists(ConfigPath))
            {
                if(!File.Exists(OldConfigPath)) return null;
                path = OldConfigPath;
            }


            using (var reader = XmlReader.Create(path))
            {
                // If the element is absent the reader ends up past the document, and
                // null is returned.
                if (!reader.ReadToFollowing(settingName)) return null;
                // ReadToFollowing searches in document order, so the first element with that name
                // anywhere in the file supplies the value.
                return reader.ReadElementContentAsString();
            }
        }

        public static AutoCreateConnectionsViewModel Load()
        {
            // A null result is treated as having no saved settings.
            SettingsModel model = new XmlSerializationProvider<SettingsModel>().DeserializeFromFile(ConfigPath);
            if (model == null)
            {
                // These defaults match those SettingsModel.ReadXml applies. Save reads
                // SelectedPattern.Name, so this path needs at least one available pattern.
                var viewModel = new AutoCreateConnectionsViewModel
                {
                    SelectedPattern = NamingPatternsProvider.AvailablePatterns.FirstOrDefault(),
                    TriggerAfterLateralAutocreation = false,
                    Length2D = true,
                    Downstream = true
                };
                Save(viewModel);
                return viewModel;
            }

            // Patterns from the file replace the shared list only when present; otherwise the
            // existing list stays.
            if(model.AvailablePatterns != null) NamingPatternsProvider.AvailablePatterns = model.AvailablePatterns.ToList();
            // If the saved name matches no pattern, the first pattern is used; First throws on an
            // empty list.
            var namingPattern = NamingPatternsProvider.AvailablePatterns.FirstOrDefault(x => x.Name == model.SelectedPatternName);

            return new AutoCreateConnectionsViewModel
            {
                TriggerAfterLateralAutocreation = model.TriggerAfterLateralAutocreation,
                UseConnectionType = model.UseConnectionType,
                Length2D = model.Length2D,
                Length3D = model.Length3D,
                Downstream = model.Downstream,
                Upstream = model.Upstream,
                SelectedPattern = namingPattern ?? NamingPatternsProvider.AvailablePatterns.First()
            };
        }

        public static void Save(AutoCreateConnectionsViewModel data)
        {
            // The folder must exist before the file is written.
            EnsureConfigDirectoryExists();
            SettingsModel model = new SettingsModel
            {
                TriggerAfterLateralAutocreation = data.TriggerAfterLateralAutocreation,
                UseConnectionType = data.UseConnectionType,
                SelectedPatternName = data.SelectedPattern.Name,
                Length2D = data.Length2D,
                Length3D = data.Length3D,
                Downstream = data.Downstream,
                Upstream = data.Upstream,
                AvailablePatterns = NamingPatternsProvider.AvailablePatterns.ToArray()
            };
            new XmlSerializationProvider<SettingsModel>().SerializeModelToFile(model, ConfigPath, true);
            // Clearing the cache after writing makes SettingsProvider.Settings return the new
            // values.
            SettingsProvider.ResetSettings();
        }

        /// <summary>
        /// Adds to the in-memory list only; the pattern reaches the file on the next Save.
        /// </summary>
        public static void AddCustomNamingPattern(NamingPatternModel pattern)
        {
            NamingPatternsProvider.AvailablePatterns.Add(pattern);
        }

        private static void EnsureConfigDirectoryExists()
        {
            if (!Directory.Exists(_configFolder))
            {
                Directory.CreateDirectory(_configFolder);
            }
        }
    }
}
