using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon
{
    /// <summary>
    /// Extension methods for isy-bau XML serialization.
    /// </summary>
    public static class IsyBauXmlExtensions
    {
        /// <summary>
        /// Returns true when any master-data or inspection-data record carries a Strang reference
        /// anywhere, directly or via an edge, node or pipe base data; otherwise false.
        /// </summary>
        public static bool IsStrangProject(this Identifikation standardModel)
        {
            var result = false;

            // Each collective may be absent, so each is checked for null before it is queried.
            if (standardModel.Datenkollektive.Stammdatenkollektiv != null)
            {
                result = standardModel.Datenkollektive.Stammdatenkollektiv
                    .Where(t => t.AbwassertechnischeAnlage != null)
                    .SelectMany(t => t.AbwassertechnischeAnlage)
                    .Any(t =>
                        t.Strang != null
                        || t.Kante?.Strang != null
                        || t.Knoten?.Strang != null
                        || t.Kante?.KnotenZulaufStrang != null
                        || t.Kante?.KnotenAblaufStrang != null
                        );
            }

            // Inspection data is only scanned when master data gave no answer, so a hit in master
            // data skips it.
            if (!result && standardModel.Datenkollektive.Zustandsdatenkollektiv != null)
            {
                result = standardModel.Datenkollektive.Zustandsdatenkollektiv
                    .Where(t => t.InspizierteAbwassertechnischeAnlage != null)
                    .SelectMany(t => t.InspizierteAbwassertechnischeAnlage)
                    .Any(t =>
                        t.Strang != null
                        || t.OptischeInspektion?.Rohrleitung?.RGrunddaten?.KnotenZulaufStrang != null
                        || t.OptischeInspektion?.Rohrleitung?.RGrunddaten?.KnotenAblaufStrang != null
                        );
            }

            return result;
        }

        #region Parser to ISY-Bau specific types

        /// <summary>
        /// Accepts partial dates: "2002-04" or "2002" are padded with "01" for the missing month
        /// and day, giving 2002-04-01 or 2002-01-01. Returns null for empty or unparseable input.
        /// </summary>
        public static DateTime? ToIsyBauDateTime(this string value)
        {
            if (String.IsNullOrEmpty(value))
                return null;

            DateTime result;
            var format = PrepareToDateStringFormat(value);
            // Parsing uses the invariant culture, so the result does not depend on the machine's
            // regional settings.
            if (DateTime.TryParseExact(format, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out result))
                return result;

            return null;
        }

        public static string ToIsyBauDateTimeString(this DateTime? value)
        {
            return value?.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// Null and false both map to "0"; only true maps to "1".
        /// </summary>
        public static string ToIsyBauBooleanString(this bool? value)
        {
            if (value.HasValue && value.Value)
                return "1";
            else
                return "0";
        }

        public static string ToIsyBauBooleanString(this string value)
        {
            return value.ToBoolean().ToIsyBauBooleanString();
        }

        /// <summary>
        /// Null maps to "N", so an unknown value is written as "No".
        /// </summary>
        public static string ToIsyBauJaNeinBooleanString(this bool? value)
        {
            if (value.HasValue && value.Value)
                return "J";
            else
                return "N";
        }

        /// <summary>
        /// Matching ignores case; null, empty or any other text gives null rather than false.
        /// </summary>
        public static bool? ToBoolFromIsyBauJaNeinString(this string value)
        {
            value = value ?? string.Empty;
            switch (value.ToUpperInvariant())
            {
                case "J": return true;
                case "N": return false;
                default: return null;
            }
        }

        public static string ToIsyBauBooleanString(this bool value)
        {
            return value ? "1" : "0";
        }

        /// <summary>
        /// A date with a time part such as "2002-04-17 16:10" yields "2002-04-17", because the
        /// split on space leaves the time as a fourth part that is dropped.
        /// </summary>
        private static string PrepareToDateStringFormat(string date)
        {
            string result;

            //split the date by "-" and " "
            string[] partsOfDate = date.Split(new char[] { '-', ' ' });

            //see if we have parts and assign the year to result if we do
            if (partsOfDate.Length > 0)
                result = partsOfDate[0];
            else
                return null;

            //Add the month, if we have it; otherwise, add "01"
            result += "-" + (partsOfDate.Length > 1 ? partsOfDate[1] : "01");

            //Add the day, if we have it; otherwise, add "01"
            result += "-" + (partsOfDate.Length > 2 ? partsOfDate[2] : "01");

            // The result is not validated here; the caller's exact parse rejects bad parts.
            return result;
        }

        #endregion Parser to ISY-Bau specific types

        public static void SerializeIsyBauXml(this XmlSerializer serializer, XmlWriter writer, object o)
        {
            // Decimal properties are rounded in place before writing, so the serialized object
            // itself is changed by this call.
            IteratePropertiesRecursively(o);
            serializer.Serialize(writer, o);
        }

        public static void SerializeIsyBauXml(this XmlSerializer serializer, XmlWriter writer, object o, XmlSerializerNamespaces ns)
        {
            IteratePropertiesRecursively(o);
            serializer.Serialize(writer, o, ns);
        }

        public static void SerializeIsyBauXml(this XmlSerializer serializer, StreamWriter writer, object o)
        {
            IteratePropertiesRecursively(o);
            serializer.Serialize(writer, o);
        }

        public static void SerializeIsyBauXml(this XmlSerializer serializer, StreamWriter writer, object o, XmlSerializerNamespaces ns)
        {
            IteratePropertiesRecursively(o);
            serializer.Serialize(writer, o, ns);
        }

        /// <summary>
        /// Traverses all properties recursively and checks in each property for
        /// the presence of a <see cref="DecimalFormatterAttribute"/>. If one is
        /// found and we are serializing a decimal property, the value will be formatted
        /// as configured.
        /// </summary>
        private static void IteratePropertiesRecursively(object o)
        {
            if (o == null)
                return;

            if (o is Array array)
            {
                foreach (var item in array)
                    IteratePropertiesRecursively(item);
                return;
            }

            // Only public instance properties are visited. There is no cycle detection, so an
            // object graph that refers back to itself would recurse without end.
            var properties = o.GetType().GetProperties();
            if (properties.Length > 0)
            {
                foreach (var argumentProperty in properties)
                {
                    var type = argumentProperty.PropertyType;
                    // Only generic List<T> properties are walked item by item here; arrays fall into
                    // the class branch and are walked item by item at the top of this method, while
                    // other collections fall into the class branch and their items are not visited.
                    if (type.Name == "List`1")
                    {
                        if (argumentProperty.GetValue(o, null) is System.Collections.IEnumerable items)
                        {
                            foreach (var item in items)
                            {
                                IteratePropertiesRecursively(item);
                            }
                        }
                    }
                    else if (type.IsClass) // Recurse all properties that are classes
                    {
                        IteratePropertiesRecursively(argumentProperty.GetValue(o, null));
                    }
                    else if (argumentProperty.PropertyType.Equals(typeof(decimal)))
                    {
                        var formatAttributes = argumentProperty.GetCustomAttributes(typeof(DecimalFormatterAttribute), false);
                        // Only a property with exactly one DecimalFormatterAttribute is rounded.
                        if (formatAttributes.Length == 1)
                        {
                            // The aim with decimals is to round them to the specified decimal format.
                            // To limit the amount of decimals independently of the current culture, we use the
                            // culture invariant information to first convert the value to a string and then
                            // set the parsed string back as decimal.
                            var format = (formatAttributes[0] as DecimalFormatterAttribute)?.Format;
                            var value = (decimal)argumentProperty.GetValue(o, null);
                            var toStringResult = value.ToString(format, System.Globalization.NumberFormatInfo.InvariantInfo);
                            // Example: 1.23456 with format "0.00" becomes the string "1.23" and is
                            // stored back as 1.23, so the serializer then writes at most two
                            // decimals.
                            argumentProperty.SetValue(o, decimal.Parse(toStringResult, System.Globalization.NumberFormatInfo.InvariantInfo), null);
                        }
                    }
                }
            }
        }
    }
}
