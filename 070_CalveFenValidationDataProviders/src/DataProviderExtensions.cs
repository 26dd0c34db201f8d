/*
 * Extension helpers that read typed values from object arrays and find and parse elements in XML
 * nodes. Out-of-range or null input gives a default, null or an empty list instead of an
 * exception. The XmlNode overloads pass an element straight on, or pass a document's root element,
 * to the XmlElement overloads, which do the tag search.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace CalveFen.Validation.DataProviders
{
    internal static class DataProviderExtensions
    {
        /// <summary>
        /// Returns null for a null array, a bad index or a null entry; otherwise unboxes, so an
        /// entry boxed as a different type (an int asked for as long) throws InvalidCastException.
        /// </summary>
        public static T? GetNullableValue<T>(this object[] values, int index) where T : struct
        {
            if (values == null || index < 0 || index >= values.Length)
                return null;

            return values[index] != null ? (T)values[index] : (T?)null;
        }

        /// <summary>
        /// Unlike GetNullableValue, a type mismatch gives default(T) instead of throwing, so 5
        /// asked for as string yields null.
        /// </summary>
        public static T GetValue<T>(this object[] values, int index)
        {
            if (values == null || index < 0 || index >= values.Length)
                return default(T);

            return values[index] is T value ? value : default(T);
        }

        public static List<XmlElement> GetElements(this XmlNode xmlNode, string tagName)
        {
            // An element is tested first; a document with no root element yields null here, not an
            // empty list.
            if (xmlNode is XmlElement element)
            {
                return element.GetElements(tagName);
            }

            if (xmlNode is XmlDocument document)
            {
                return document.DocumentElement?.GetElements(tagName);
            }

            return new List<XmlElement>();
        }

        public static List<XmlElement> GetElements(this XmlElement xmlElement, string tagName)
        {
            // GetElementsByTagName matches all descendants at any depth in document order, not
            // only direct children.
            return xmlElement != null && !string.IsNullOrEmpty(tagName) ? xmlElement.GetElementsByTagName(tagName).Cast<XmlElement>().ToList() : new List<XmlElement>();
        }

        public static XmlElement GetFirstElement(this XmlNode xmlNode, string tagName)
        {
            if (xmlNode is XmlElement element)
            {
                return element.GetFirstElement(tagName);
            }

            if (xmlNode is XmlDocument document)
            {
                return document.DocumentElement?.GetFirstElement(tagName);
            }

            return null;
        }

        public static XmlElement GetFirstElement(this XmlElement xmlElement, string tagName)
        {
            return xmlElement != null && !string.IsNullOrEmpty(tagName) ? xmlElement.GetElementsByTagName(tagName).Cast<XmlElement>()?.FirstOrDefault() : null;
        }

        public static decimal? GetDecimalValue(this XmlNode xmlNode)
        {
            // Null node or empty text gives null, while non-numeric text gives zero: "1.5" gives
            // 1.5 and "abc" gives 0.
            return xmlNode != null && !string.IsNullOrEmpty(xmlNode.InnerText) ? (decimal.TryParse(xmlNode.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out decimal result) ? result : decimal.Zero) : (decimal?)null;
        }

        public static double? GetDoubleValue(this XmlNode xmlNode)
        {
            return xmlNode != null && !string.IsNullOrEmpty(xmlNode.InnerText) ? (double.TryParse(xmlNode.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out double result) ? result : 0.0) : (double?)null;
        }
    }
}
