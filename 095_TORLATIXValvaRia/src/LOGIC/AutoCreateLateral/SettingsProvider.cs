/*
 * Caches the view model from SettingsPanelService.Load in a static field on the first Settings
 * read. ResetSettings, which Save calls, clears the cache so the next read loads fresh from disk.
 */
using TORLATIX.App.ValvaRia.Logic.AutoCreateLateral.Infrastructure;

namespace TORLATIX.ValvaRia.LOGIC.AutoCreateLateral
{
    public static class SettingsProvider
    {
        private static AutoCreateConnectionsViewModel _settings = null;

        public static AutoCreateConnectionsViewModel Settings
        {
            get
            {
                if (_settings == null)
                {
                    _settings = SettingsPanelService.Load();
                }

                return _settings;
            }
        }

        public static string SettingsPath => SettingsPanelService.ConfigPath;

        public static string ReadStringSettingValue(string settingName)
        {
            return SettingsPanelService.ReadStringSettingValue(settingName);
        }

        public static void ResetSettings()
        {
            _settings = null;
        }
    }
}
