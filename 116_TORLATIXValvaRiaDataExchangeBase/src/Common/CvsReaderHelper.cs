/*
 * Builds typed models from comma-separated lines. The first line gives the column names, and each
 * later line with the same field count becomes a new T. Public properties that carry
 * DataExchangeName take the cell of the matching column, converted with the invariant culture.
 * DateTime properties with DisplayFormat are parsed exactly by that format.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common
{
    public static class CvsReaderHelper
    {
        public static IEnumerable<T> CreateModelFromCvs<T>(string[] lines) where T: new()
        {
            var models = new List<T>();
            // An empty array makes First() throw. Column names are matched case-sensitively after
            // trimming.
            var fileHeader = lines.First().Split(new []{','}).ToList();

            //To trim all column's name to comparison header
            for (int i = 0; i < fileHeader.Count; i++)
            {
                fileHeader[i] = fileHeader[i].Trim();
            }

            foreach (string row in lines.Skip(1))
            {
                string[] data = row.Split(new []{','});
                // Rows whose field count differs from the header are skipped without notice: with
                // three header columns, "a,b" gives no model.
                if (data.Length != fileHeader.Count) continue;

                var model = new T();
                foreach (var property in model.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
                {
                    var attribute = (DataExchangeName) property.GetCustomAttributes(typeof (DataExchangeName), false).FirstOrDefault();
                    if (attribute == null)
                        continue;

                    int index = fileHeader.IndexOf(attribute.Name);

                    //we got index check the value from array.
                    if (index == -1)
                        continue;

                    string modelData = data[index].Trim();
                    // Empty cells leave the property at its default.
                    if (string.IsNullOrEmpty(modelData)) continue;

                    Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;

                    Object modelValue = null;
                    if (type == Type.GetType("System.DateTime") && Attribute.IsDefined(property, typeof (DisplayFormatAttribute)))
                    {
                        var format = (DisplayFormatAttribute) property.GetCustomAttributes(typeof (DisplayFormatAttribute), false)[0];
                        DateTime dateResult;
                        // Dots are removed and letters uppercased first, so "10:30 p.m." becomes
                        // "10:30 PM" for the format "hh:mm tt".
                        if (DateTime.TryParseExact(modelData.Replace(".", "").ToUpperInvariant(), format.DataFormatString, CultureInfo.InvariantCulture, DateTimeStyles.None, out dateResult))
                        {
                            modelValue = dateResult;
                        }
                        else
                        {
                            throw new FormatException(string.Format("Value '{0}' for '{1}' does not match format '{2}'.", modelData, attribute.Name, format.DataFormatString));
                        }
                    }
                    else
                    {
                        // A value that cannot be converted throws, which stops the whole read.
                        modelValue = Convert.ChangeType(modelData, type, CultureInfo.InvariantCulture);
                    }

                    property.SetValue(model, modelValue);
                }

                models.Add(model);
            }

            return models;
        }
    }
}
