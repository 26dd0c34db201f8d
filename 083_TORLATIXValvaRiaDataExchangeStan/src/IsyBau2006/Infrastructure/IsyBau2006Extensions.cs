/*
 * Converts between .NET values and the text forms used in ISYBAU files, and rounds decimal
 * properties before XML serialization. Dates are read as yyyy-MM-dd, with a missing month or day
 * padded to 01, and are written in the same form. Booleans are written as 1/0 or J/N, and J/N is
 * read back without regard to case. Each SerializeIsyBauXml overload first walks the object graph
 * by reflection and rewrites attributed decimal properties in place, then hands the object to
 * XmlSerializer, so the caller's object keeps the rounded values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.Infrastructure
{
    internal static class IsyBau2006Extensions
    {
        public static DateTime? ToIsyBauDateTime(this string value)
        {
            if (String.IsNullOrEmpty(value))
            {
                return null;
            }

            DateTime result;
            // Normalizes the text first: "2006-05" becomes "2006-05-01" and "2006-05-17 10:30"
            // becomes "2006-05-17". Anything that still does not match exactly, such as
            // "2006-5-17" or "17.05.2006", yields null instead of throwing.
            return DateTime.TryParseExact(PrepareToDateStringFormat(value),
                                          "yyyy-MM-dd",
                                          CultureInfo.InvariantCulture,
                                          DateTimeStyles.None,
                                          out result)
                       ? result
                       : new DateTime?();
        }

        public static string ToIsyBauDateTimeString(this DateTime? value)
        {
            return value == null ? null : value.Value.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// Null and false both give "0", so the text cannot tell them apart.
        /// </summary>
        public static string ToIsyBauBooleanString(this bool? value)
        {
            return value != null && value.Value ? "1" : "0";
        }

        /// <summary>
        /// Null maps to "N", just like false.
        /// </summary>
        public static string ToIsyBauJaNeinBooleanString(this bool? value)
        {
            return value != null && value.Value ? "J" : "N";
        }

        public static bool? ToBoolFromIsyBauJaNeinString(this string value)
        {
            // Null input becomes empty, so it falls to the default case. The match ignores case
            // ("j" gives true) but not surrounding spaces, so " J" gives null.
            value = value ?? string.Empty;

            switch (value.ToUpperInvariant())
            {
                case "J":
                    return true;

                case "N":
                    return false;

                default:
                    return null;
            }
        }

        public static string ToIsyBauBooleanString(this bool value)
        {
            return value ? "1" : "0";
        }

        private static string PrepareToDateStringFormat(string date)
        {
            string result;

            // Splitting on hyphen and space keeps only the first three parts, which drops any time
            // of day. Missing parts are filled with "01", so "2006" becomes "2006-01-01".
            var dates = date.Split(new [] { '-', ' ' });

            if (dates.Length != 0)
            {
                result = dates[0];
            }
            else
            {
                return null;
            }

            result = result + "-" + (dates.Length > 1 ? dates[1] : "01");
            result = result + "-" + (dates.Length > 2 ? dates[2] : "01");

            return result;
        }

        public static void SerializeIsyBauXml(this XmlSerializer serializer,
                                              XmlWriter writer,
                                              object o)
        {
            IteratePropertiesRecursively(o);

            serializer.Serialize(writer,
                                 o);
        }

        public static void SerializeIsyBauXml(this XmlSerializer serializer,
                                              XmlWriter writer,
                                              object o,
                                              XmlSerializerNamespaces ns)
        {
            IteratePropertiesRecursively(o);

            serializer.Serialize(writer,
                                 o,
                                 ns);
        }

        public static void SerializeIsyBauXml(this XmlSerializer serializer,
                                              StreamWriter writer,
                                              object o)
        {
            IteratePropertiesRecursively(o);

            serializer.Serialize(writer,
                                 o);
        }

        public static void SerializeIsyBauXml(this XmlSerializer serializer,
                                              StreamWriter writer,
                                              object o,
                                              XmlSerializerNamespaces ns)
        {
            IteratePropertiesRecursively(o);

            serializer.Serialize(writer,
                                 o,
                                 ns);
        }

        /// <summary>
        /// Visits the public properties of o and recurses into class-typed values and into the
        /// elements of List`1-typed ones. Null values stop the recursion at the first check.
        /// </summary>
        private static void IteratePropertiesRecursively(object o)
        {
            if (o == null)
            {
                return;
            }

            var properties = o.GetType().GetProperties();

            if (!properties.Any())
            {
                return;
            }

            foreach (PropertyInfo propertyInfo in properties)
            {
                var propertyType = propertyInfo.PropertyType;

                // Matching on the type name catches List<T> only. Arrays and other collections go
                // to the class branch below instead of being visited element by element.
                if (propertyType.Name == "List`1")
                {
                    var list = propertyInfo.GetValue(o,
                                                     null) as IEnumerable;
                    if (list == null)
                    {
                        continue;
                    }

                    foreach (var val in list)
                    {
                        IteratePropertiesRecursively(val);
                    }

                    continue;
                }

                if (propertyType.IsClass)
                {
                    IteratePropertiesRecursively(propertyInfo.GetValue(o,
                                                                       null));
                }
                else if (propertyInfo.PropertyType.Equals(typeof(decimal)))
                {
                    // Only properties of exactly decimal type reach this point, so decimal? values
                    // are left unchanged. Exactly one matching attribute must be found.
                    var attribs = propertyInfo.GetCustomAttributes(typeof(Base.Common.DecimalFormatterAttribute),
                                                                   false);

                    if (attribs.Length == 1)
                    {
                        var format = ((Base.Common.DecimalFormatterAttribute)attribs[0]).Format;

                        var value = (decimal)propertyInfo.GetValue(o,
                                                                  null);

                        // The round trip through text rounds the stored value: format "0.00" turns
                        // 1.23456 into "1.23" and back into 1.23. Both steps use the current
                        // culture, so the decimal separator matches.
                        var stringValue = value.ToString(format,
                                                         NumberFormatInfo.CurrentInfo);

                        propertyInfo.SetValue(o,
                                              decimal.Parse(stringValue),
                                              null);
                    }
                }
            }
        }
    }
}
