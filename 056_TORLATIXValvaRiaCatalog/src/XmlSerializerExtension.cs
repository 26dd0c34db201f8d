/*
 * Adds encrypting variants of XmlSerializer's Serialize and Deserialize that convert string
 * properties in place through reflection, before writing and after reading.
 * ConvertObjectProperties walks an object's public properties, recursing into the items of each
 * non-string enumerable, and applies the converter to non-empty string properties marked with
 * ShouldBeEncryptedAttribute. A marked property of a class type is walked with forced conversion,
 * so non-empty string properties below it are converted whether marked or not.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Catalog
{
    internal static class XmlSerializerExtension
    {
        public static void SerializeWithEncryption(this XmlSerializer serializer, XmlWriter writer, object o)
        {
            // The object passed in is changed before it is written, so it holds converted values
            // afterwards.
            ConvertObjectProperties(o, false, CatalogCrypto.EnCrypt);
            serializer.Serialize(writer, o);
        }

        public static T DeserializeWithEncryption<T>(this XmlSerializer serializer, XmlReader reader)
        {
            T res = (T)serializer.Deserialize(reader);
            ConvertObjectProperties(res, false, CatalogCrypto.DeCrypt);
            return res;
        }

        private static void ConvertObjectProperties(object o, bool forceEncryption, Func<string,string> convertValue)
        {
            if (o == null)
                return;

            PropertyInfo[] pi = o.GetType().GetProperties();
            if (pi.Length > 0) {

                foreach (var p in pi) {
                    if (p.PropertyType != typeof(string) 
                        && typeof(IEnumerable).IsAssignableFrom(p.PropertyType) 
                       ) {
                        // Items are visited with the current forceEncryption value, so a
                        // collection under a forced object is converted in full.
                        if (p.GetValue(o) is IEnumerable enumerable) {
                            foreach (var item in enumerable) {
                                ConvertObjectProperties(item, forceEncryption, convertValue);
                            }
                        }
                    }

                    // Exactly one attribute instance must be found, including inherited ones;
                    // forceEncryption also converts unmarked properties.
                    if (p.GetCustomAttributes(typeof(ShouldBeEncryptedAttribute), true).Length == 1 || forceEncryption) {

                        if (p.PropertyType == typeof(string)) {
                            string sText = (string)p.GetValue(o, null);
                            // Null and empty strings are left as they are, so they round-trip
                            // unchanged.
                            if (!string.IsNullOrEmpty(sText)) {
                                string sEnc = convertValue.Invoke(sText);
                                p.SetValue(o, sEnc, null);
                            }
                        } else if (p.PropertyType.IsPrimitive == false && p.PropertyType.IsValueType == false && !typeof(IEnumerable).IsAssignableFrom(p.PropertyType)) {
                            ConvertObjectProperties(p.GetValue(o), true, convertValue);
                        }
                    }
                }
            }
        }
    }
}
