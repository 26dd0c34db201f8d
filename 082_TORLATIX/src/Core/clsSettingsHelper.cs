/*
 * Generic XML persistence helpers: SaveSettings serializes any object to a file, RestoreSettings
 * reads one back or returns null, and a clamp keeps a comparable value within bounds.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace TORLATIX.Core
{
    public class clsSettingsHelper
    {
        /// <summary>
        /// Serializes into memory first so a serialization failure leaves the existing file
        /// untouched; all errors are logged, not passed on.
        /// </summary>
        public static void SaveSettings<T>(T settings, string fileName)
        {
            XmlDocument doc = new XmlDocument();
            // Uses the runtime type of settings; a null settings throws here, before the try.
            XmlSerializer serializer = new XmlSerializer(settings.GetType());

            MemoryStream mem = new MemoryStream();
            try
            {
                serializer.Serialize(mem, settings);
                // Rewinds so the document loads from the start of the serialized bytes.
                mem.Position = 0;
                doc.Load(mem);
                doc.Save(fileName);
            }
            catch (Exception ex) { clsLogging.WriteException(clsCore.enmClassTypes.System, "clsSettingsHelper", "SaveSettings", fileName, ex); }
            mem.Close();
        }

        /// <summary>
        /// Returns null for a blank name, a missing file, any load or deserialization error, or a
        /// root that is not a T.
        /// </summary>
        public static T RestoreSettings<T>(string fileName) where T : class
        {
            if (clsStr.IsNullOrWhiteSpace(fileName) || !File.Exists(fileName))
            {
                return null;
            }

            T settings = null;

            try
            {
                XmlDocument doc = new XmlDocument();
                // Null resolvers keep both parsers from fetching external DTDs or entities.
                doc.XmlResolver = null;
                doc.Load(fileName);

                StringReader mem = new StringReader(doc.OuterXml);

                XmlSerializer serializer = new XmlSerializer(typeof(T));

                using (XmlReader reader = new XmlTextReader(mem) { XmlResolver = null })
                {
                    settings = serializer.Deserialize(reader) as T;
                    reader.Close();
                }
                mem.Close();
            }
            catch { }

            return settings;
        }

        public static T GetSettingBetweenMaxMinValue<T>(T value, T max, T min)
            where T : System.IComparable<T>
        {
            // Min is tested first, e.g. value 15 with max 10 and min 0 returns 10, and value -3
            // returns 0.
            if (value.CompareTo(min) < 0)
            {
                return min;
            }
            else if (value.CompareTo(max) > 0)
            {
                return max;
            }
            else
            {
                return value;
            }
        }
    }
}
