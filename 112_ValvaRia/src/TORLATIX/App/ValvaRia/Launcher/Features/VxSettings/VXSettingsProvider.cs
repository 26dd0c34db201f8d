using System.Collections.Generic;
using System.IO;
using System.Xml;
using TORLATIX.Core;

namespace TORLATIX.App.ValvaRia.Launcher.Features.VxSettings
{
    /// <summary>
    /// Provider of VX settings from Program.config from Document root folder
    /// </summary>
    internal class VXSettingsProvider
    {
        /// <summary>
        /// Holds every item key from Program.config; stays empty if the file is missing or
        /// unreadable.
        /// </summary>
        private Dictionary<string, string> _vxSettings = new Dictionary<string, string>();

        public VXSettingsProvider()
        {
            var programConfigPath = Path.Combine(VXRootPathsProvider.DocumentsRootPath, "ValvaRiaVX", "Config",
                "Program.config");

            //load all data
            try
            {
                using (var reader = new XmlTextReader(programConfigPath))
                {
                    // No resolver means external entities and DTD references in the config are not
                    // fetched.
                    reader.XmlResolver = null;

                    reader.Read();
                    while (!reader.EOF)
                    {
                        if (reader.LocalName != "item") // go to element item
                        {
                            reader.Read();
                            continue;
                        }

                        var key = reader.GetAttribute("key");
                        // ReadElementContentAsString moves the reader past the element, so the
                        // loop continues at the next node.
                        var value = reader.ReadElementContentAsString();

                        // A repeated key keeps the last value seen in the file.
                        _vxSettings[key] = value;
                    }
                }
            }
            catch
            {
               //ignore
            }
        }

        /// <summary>
        /// Gets value from config file or empty string if not present
        /// </summary>
        /// <param name="key">key to retrieve</param>
        public string GetValue(string key)
        {
            // Unknown keys return an empty string, never null, so callers can format the result
            // directly.
            if (_vxSettings.TryGetValue(key, out var value))
                return value;

            return string.Empty;
        }
    }
}
