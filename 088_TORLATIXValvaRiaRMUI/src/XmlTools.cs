using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.RM.UI
{
    /// <summary>
    /// bundles functions to support Xml.
    /// </summary>
    public static class XmlTools
    {
        /// <summary>
        /// converts an object into a string.
        /// </summary>
        public static string ToXml<T>(this T input)
        {
            using (StringWriter writer = new StringWriter())
            {
                // The string writer reports UTF-16, so the XML declaration in the result says
                // utf-16.
                input.ToXml<T>(writer);
                return writer.ToString();
            }
        }

        /// <summary>
        /// writes an object as Xml into a stream.
        /// </summary>
        public static void ToXml<T>(this T objectToSerialize, Stream stream)
        {
            var serializer = new XmlSerializer(typeof(T));
            serializer.Serialize(stream, objectToSerialize);
        }

        /// <summary>
        /// writes an object as Xml into a string writer.
        /// </summary>
        public static void ToXml<T>(this T objectToSerialize, StringWriter writer)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            serializer.Serialize(writer, objectToSerialize);
        }

        /// <summary>
        /// Parses a string to an object.
        /// </summary>
        public static T ToObject<T>(this String xmlString)
        {
            // Returned when parsing fails or yields another type: null for reference types, zero
            // or false for value types.
            T rVal = default(T);
            // Created before the try block, so a null string throws instead of returning the
            // default.
            StringReader reader = new StringReader(xmlString);
            try
            {
                XmlSerializer deSer = new XmlSerializer(typeof(T));
                XmlReaderSettings settings = new XmlReaderSettings();
                // Any DOCTYPE makes the read fail and nothing external is loaded; the failure is
                // caught and yields the default.
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                using (XmlReader xmlReader = XmlReader.Create(reader, settings))
                {
                    Object resultObj = deSer.Deserialize(xmlReader);
                    if (resultObj != null
                        && resultObj is T)
                    {
                        rVal = (T)resultObj;
                    }
                }
            }
            catch (Exception)
            {
            }
            reader.Close();
            return rVal;
        }
    }
}
