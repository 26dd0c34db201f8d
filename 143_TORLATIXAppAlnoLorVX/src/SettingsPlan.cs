/*
 * Loads plan placement settings (translations, scale, rotation and plan data, all kept as strings)
 * from an XML file into a plain serializable object. Deserialize accepts either a bare
 * SettingsPlan root or one wrapped in an Envelope and Body pair. Elements are matched by local
 * name, so XML namespaces are ignored. A missing file or a missing root gives null, and any load
 * or parse failure is logged and also gives null, so callers must handle null.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using TORLATIX.Core;
using TORLATIX.Core.Logs;

namespace TORLATIX.App.AlnoLor.VX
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

        /// <summary>
        /// Defaults for a new plan: MQTranslation, PlanScale and PlanRotation are "0,0,0",
        /// UseMQTranslation and PlanTranslation stay null, and PlanData is "Unknown".
        /// </summary>
        public SettingsPlan()
        {
            this.PlanTranslation = null;
            this.MQTranslation = (this.PlanScale = (this.PlanRotation = "0,0,0")); //三个赋值等于同一值
            this.PlanData = "Unknown";
        }

        public static SettingsPlan Deserialize(string path)
        {
            if (!System.IO.File.Exists(path)) return null;

            try
            {
                System.Xml.Linq.XDocument xDocument = System.Xml.Linq.XDocument.Load(path);
                // The bare layout is tried first, with SettingsPlan as the document root; only the
                // first match is used.
                var xElement = (from x in xDocument.Elements() where ((x.Name ?? "").LocalName == "SettingsPlan") select x).FirstOrDefault<System.Xml.Linq.XElement>();
                bool rootMissing = xElement == null;
                if (rootMissing)
                {
                    // Fallback path Envelope, then Body, then SettingsPlan: each step descends
                    // only if the one before found an element, and a failed step leaves xElement
                    // null.
                    xElement = (from x in xDocument.Elements() where ((x.Name ?? "").LocalName == "Envelope") select x).FirstOrDefault<System.Xml.Linq.XElement>();
                    bool envelopeFound = xElement != null;
                    if (envelopeFound)
                    {
                        xElement = (from x in xElement.Elements() where ((x.Name ?? "").LocalName == "Body") select x).FirstOrDefault<System.Xml.Linq.XElement>();
                        bool bodyFound = xElement != null;
                        if (bodyFound)
                        {
                            xElement = (from x in xElement.Elements() where ((x.Name ?? "").LocalName == "SettingsPlan") select x).FirstOrDefault<System.Xml.Linq.XElement>();
                        }
                    }
                }

                // Neither layout matched, so there are no settings to read.
                if (xElement == null) return null;

                // Child elements are matched by local name, like the root, and missing ones become
                // null, which overrides the constructor defaults.
                SettingsPlan result = new SettingsPlan
                {
                    MQTranslation = xElement.Elements().FirstOrDefault(x => x.Name.LocalName == "MQTranslation")?.Value,
                    UseMQTranslation = xElement.Elements().FirstOrDefault(x => x.Name.LocalName == "UseMQTranslation")?.Value,
                    PlanTranslation = xElement.Elements().FirstOrDefault(x => x.Name.LocalName == "PlanTranslation")?.Value,
                    PlanScale = xElement.Elements().FirstOrDefault(x => x.Name.LocalName == "PlanScale")?.Value,
                    PlanRotation = xElement.Elements().FirstOrDefault(x => x.Name.LocalName == "PlanRotation")?.Value,
                    PlanData = xElement.Elements().FirstOrDefault(x => x.Name.LocalName == "PlanData")?.Value
                };
                return result;
            }
            catch (System.Exception ex)
            {
                // Fehler beim deserialisieren der Einstellungen
                Logger.Get<SettingsPlan>(VXComponent.AlnoLor).Exception(ex, "");
            }
            // Reached only after an exception has been logged.
            return null;
        }
    }
}
