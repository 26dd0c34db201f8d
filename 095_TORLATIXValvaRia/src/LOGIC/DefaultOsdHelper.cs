/*
 * Keeps the active OSD overlay setting pointing at a usable XML config, falling back to a
 * per-language default file. LoadDefaultOsdIfIntegrityTestFailed reads the stored setting and lets
 * SimpleXmlConfig judge it. Only when the setting is judged incorrect does it call
 * LoadDefaultConfig. LoadDefaultConfig takes its file from GetDefaultOsdFilePath. Only after that
 * file passes the same check does it run the optional handler, store the path in the setting and
 * save the configuration.
 */
using System;
using System.IO;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.Database;
using ValvaRiaCommon = TORLATIX.ValvaRia.ValvaRiaCommon;

namespace TORLATIX.ValvaRia.LOGIC
{
    public class DefaultOsdHelper
    {
        /// <summary>
        /// Key of the configuration setting that holds the active OSD config; LoadDefaultConfig
        /// writes the default file path under it.
        /// </summary>
        public const string OsdOverlaySettings = "OSDOverlaySettings_ActiveConfig";

        public static void LoadDefaultOsdIfIntegrityTestFailed()
        {
            string configXml = TORLATIXCommon.Application.Configuration.GetFirstSettingString(OsdOverlaySettings, "");

            // An empty or missing setting means no OSD config was chosen, so nothing is checked or
            // replaced.
            if (string.IsNullOrEmpty(configXml))
            {
                return;
            }

            SimpleXmlConfig valvaRiaOsdConfig = new SimpleXmlConfig(configXml);
            if (!valvaRiaOsdConfig.IsCorrect)
            {
                // The bool result is not used here; if the default file is also judged incorrect,
                // the stored setting stays as it was.
                LoadDefaultConfig();
            }
        }

        public static bool LoadDefaultConfig(Action<SimpleXmlConfig> handler = null)
        {
            string defaultOsdFilePath = GetDefaultOsdFilePath();
            SimpleXmlConfig valvaRiaOsdConfig = new SimpleXmlConfig(defaultOsdFilePath);
            if (valvaRiaOsdConfig.IsCorrect)
            {
                // The handler receives the already validated default config before the setting is
                // written.
                if (handler != null)
                {
                    handler(valvaRiaOsdConfig);
                }

                // The path is stored for the current Core.ConfigControl.Language and then
                // persisted by Save; a false return means neither step ran.
                TORLATIXCommon.Application.Configuration.SetSetting(OsdOverlaySettings, Core.ConfigControl.Language,
                    defaultOsdFilePath);
                TORLATIXCommon.Application.Configuration.Save();
                return true;
            }
            return false;
        }

        public static string GetDefaultOsdFilePath()
        {
            string language = ValvaRiaCommon.Application.PresetLanguage();
            string path = Path.Combine(TORLATIXCommon.Application.Environment.ConfigPath, "OSD");
            // Example: a preset language of "DEU" yields ConfigPath\OSD\Standard_DEUTSCH.xml.
            switch (language)
            {
                case "CES": return Path.Combine(path, "Standard_CZECH.xml");
                case "DAN": return Path.Combine(path, "Standard_DANSK.xml");
                case "DEU": return Path.Combine(path, "Standard_DEUTSCH.xml");
                case "NLD": return Path.Combine(path, "Standard_DUTCH.xml");
                case "ENG": return Path.Combine(path, "Standard_ENGLISH.xml");
                case "EST": return Path.Combine(path, "Standard_ESTONIA.xml");
                case "FIN": return Path.Combine(path, "Standard_FINNISH.xml");
                case "FRE": return Path.Combine(path, "Standard_FRENCH.xml");
                case "ELL": return Path.Combine(path, "Standard_GREEK.xml");
                case "HEB": return Path.Combine(path, "Standard_HEBREW.xml");
                case "ITA": return Path.Combine(path, "Standard_ITALIAN.xml");
                case "JPN": return Path.Combine(path, "Standard_JAPANESE.xml");
                case "LAV": return Path.Combine(path, "Standard_LATVIA.xml");
                case "NOR": return Path.Combine(path, "Standard_NORWEGIAN.xml");
                case "POL": return Path.Combine(path, "Standard_POLISH.xml");
                case "RON": return Path.Combine(path, "Standard_ROMANIA.xml");
                case "SPA": return Path.Combine(path, "Standard_SPANISH.xml");
                case "SWE": return Path.Combine(path, "Standard_SWEDISH.xml");
                case "TUR": return Path.Combine(path, "Standard_TURKISH.xml");
            }
            // Any code not listed, including null, falls back to the English file.
            return Path.Combine(path, "Standard_ENGLISH.xml");
        }
    }
}
