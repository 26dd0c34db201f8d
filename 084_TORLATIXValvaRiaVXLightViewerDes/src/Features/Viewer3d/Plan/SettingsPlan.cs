/*
 * Holds the plan placement settings as strings and reads them from an XML file. The root of that
 * file is either a SettingsPlan element or an Envelope and Body wrapper around one. Vectors are
 * kept as comma-separated x,y,z text such as "0,0,0", and callers parse them. A missing file,
 * missing element or any read error yields null instead of an exception.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.Viewer3d.Plan
{
    [Serializable]
    public class SettingsPlan
    {
        public string MQTranslation;
        public string UseMQTranslation;
        public string PlanTranslation;
        public string PlanScale;
        public string PlanRotation;
        public string PlanData;

        #region Constructors

        public SettingsPlan()
        {
            // required by .net XML serialization

            this.PlanTranslation = null;
            // Translation, scale and rotation default to a zero vector in the same comma-separated
            // x,y,z text that callers later split on commas.
            this.MQTranslation = this.PlanScale = this.PlanRotation = "0,0,0";
            this.PlanData = "Unknown";
        }

        #endregion

        #region Public Static Methods

        public static SettingsPlan Deserialize(string path)
        {
            if (!File.Exists(path))
            {
                return null;
            }

            try
            {
                var settingsFilePath = XDocument.Load(path);

                // Elements are matched by local name, so any XML namespace is ignored;
                // SettingsPlan is looked for at the root first, then inside Envelope and then
                // Body.
                var element = XDocument.Load(path).Elements().Where(x => x.Name.LocalName == "SettingsPlan").FirstOrDefault()
                    ?? XDocument.Load(path).Elements().Where(x => x.Name.LocalName == "Envelope").FirstOrDefault()?.Elements().Where(x => x.Name.LocalName == "Body").FirstOrDefault()?.Elements().Where(x => x.Name.LocalName == "SettingsPlan").FirstOrDefault();

                if (element == null)
                {
                    return null;
                }

                // A child element that is absent yields null, which replaces the constructor
                // default, so callers receive null for any setting the file omits.
                return new SettingsPlan
                {
                    MQTranslation = element.Elements().FirstOrDefault(x => x.Name.LocalName == "MQTranslation")?.Value,
                    UseMQTranslation = element.Elements().FirstOrDefault(x => x.Name.LocalName == "UseMQTranslation")?.Value,
                    PlanTranslation = element.Elements().FirstOrDefault(x => x.Name.LocalName == "PlanTranslation")?.Value,
                    PlanScale = element.Elements().FirstOrDefault(x => x.Name.LocalName == "PlanScale")?.Value,
                    PlanRotation = element.Elements().FirstOrDefault(x => x.Name.LocalName == "PlanRotation")?.Value,
                    PlanData = element.Elements().FirstOrDefault(x => x.Name.LocalName == "PlanData")?.Value,
                };
            }
            catch
            {
                // Malformed XML and unreadable files are reported as null, the same result as a
                // missing file.
                return null;
            }
        }
        #endregion
    }
}
