/*
 * Turns template column definitions into CLR types, display format strings and key/value lists,
 * and uses them to render a value as text. GetTextForValue first maps a value through the column's
 * value list, then applies the format from PrepareDisplayFormat. That format comes from an
 * explicit format item if present, otherwise from the type GetType derives; GetType treats a fixed
 * set of bound columns as images regardless of their data type.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Template;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ValvaRia.Core.Models.Conditions;

namespace TORLATIX.ValvaRia.Template {
    public static class BaseTemplateExtensions {
        /// <summary>
        /// Passes an empty bound column, so the image override never applies and only the data type
        /// decides.
        /// </summary>
        public static Type ToSystemType(this TemplateColumnDataType templateType) {
            return GetType(templateType, "");
        }

        /// <summary>
        /// The bound column is upper-cased before matching, so the image names match in any case.
        /// Data types not listed fall through to string, as do columns with no special name and no
        /// mapped type.
        /// </summary>
        public static Type GetType(TemplateColumnDataType typeString, string boundColumn) {
            switch (boundColumn.ToUpper()) {
                case "OBS_LATERALSECTION_REF":
                case "V_OBS_PICTURE1":
                case "V_POS_PICTURE1":
                case "V_OBS_PICTURE2":
                case "V_POS_PICTURE2":
                case "V_OBS_PICTURE3":
                case "V_POS_PICTURE3":
                case "V_OBS_PICTURE4":
                case "V_OBS_PICTURE5":
                case "V_OBS_PICTURE6":
                case "V_OBS_CLIP":
                case "V_OBS_SCAN":
                case "V_POS_CLIP":
                case "OBJ_FLOWDIR":
                case "V_OBS_LASERSCAN":
                case "V_OBS_TALLADOR":
                case "V_OBS_CLEVERSCAN":
                    return typeof(Image);
                default:
                    switch (typeString) {
                        case TemplateColumnDataType.Text:
                            return typeof(string);
                        case TemplateColumnDataType.Integer:
                            return typeof(int);
                        case TemplateColumnDataType.Decimal:
                            return typeof(decimal);
                        case TemplateColumnDataType.Date:
                            return typeof(DateTime);
                        case TemplateColumnDataType.Boolean:
                            return typeof(bool);
                        case TemplateColumnDataType.Guid:
                            return typeof(Guid);
                        case TemplateColumnDataType.Time:
                            return typeof(TimeSpan);
                    }
                    break;
            }
            return typeof(string);
        }

        /// <summary>
        /// Without a column there is no list, and the format is null. A list key matches when it
        /// equals the value or has the same string form, so an int 3 matches key "3"; the value is
        /// then replaced by the display text.
        /// </summary>
        public static string GetTextForValue(WCTemplate template, TemplateColumn col, Object value) {
            var format = col != null ? col.PrepareDisplayFormat() : null;
            var list = (col != null) ? col.GetListFromTemplate(template) : null;
            if (list != null) {
                foreach (var item in list)
                    if (item.Key.Equals(value) || (item.Key?.ToString() == value?.ToString())) {
                        value = item.Value;
                        break;
                    }
            }

            // An empty format or a null value falls back to Convert.ToString, which gives an empty
            // string for null. Example: format "#,##0.00" and 1234.5 give "1,234.50" under a
            // culture that uses comma grouping.
            if ((format != "") && (value != null)) {
                return String.Format("{0:" + format + "}", value);
            } else {
                return Convert.ToString(value);
            }
        }

        #region Traditional editors (predefined data types) 

        /// <summary>
        /// An explicit format wins and only its first item counts: "0.000" becomes "#,##0.000",
        /// "0,00" becomes "#,##0.00", and "YYYY" or "JJJJ" in any case, trimmed, becomes "yyyy".
        /// Otherwise the format follows the CLR type: int "0", DateTime "d", TimeSpan "t", decimal
        /// by precision, and null for all other types, including images.
        /// </summary>
        public static string PrepareDisplayFormat(this TemplateColumn column) {
            string format = null;
            if ((column.DisplayFormat != null) && column.DisplayFormat.Items.Count > 0) {
                format = column.DisplayFormat.Items.First().Format;
                if (format.StartsWith("0.00")) {
                    return "#,##" + format;
                } else if (format.StartsWith("0,00")) {
                    return "#,##" + format.Replace(",", ".");
                } else {
                    var formatTrimmed = format.Trim().ToUpperInvariant();
                    if (formatTrimmed == "YYYY" || (formatTrimmed == "JJJJ")) {
                        return "yyyy";
                    }
                    return format;
                }
            }

            // The bound property name is passed, so image columns get no format.
            var systemDatatype = GetType(column.DataType, column.BoundProperty.PropertyName);
            if (systemDatatype == typeof(int)) {
                format = "0";
            } else if (systemDatatype == typeof(DateTime)) {
                format = "d";
            } else if (systemDatatype == typeof(TimeSpan)) {
                format = "t";
            } else if (systemDatatype == typeof(decimal)) {
                format = "0";
                // Precision 2 gives "0.00"; a missing restriction or a precision of 0 gives the
                // grouped "#,##0.00".
                var numDecimalPlaces = column.NumericRangeRestriction?.Precision ?? 0;
                if (numDecimalPlaces > 0) {
                    format += "." + new string('0', numDecimalPlaces);
                } else {
                    format = "#,##0.00";
                }
            }

            return format;
        }

        /// <summary>
        /// Returns null when the column names no value list or the template has none of that name.
        /// Keys are the internal key, the key, or the display text itself, depending on ListType;
        /// each value is the first text of the item. Duplicate keys make ToDictionary throw
        /// ArgumentException.
        /// </summary>
        public static Dictionary<string, string> GetListFromTemplate(this TemplateColumn col, WCTemplate template) {
            if (string.IsNullOrEmpty(col.ValueListName)) {
                return null;
            }
            var values = template.ValueLists.FirstOrDefault(x => x.Name == col.ValueListName);
            if (values == null) {
                return null;
            }
            Dictionary<string, string> list = null;

            // dictionary of Key/Value...
            if (values.ListType == TemplateValueListType.UseInternal) {
                list = values.Items.ToDictionary(item => item.InternalKey, item => item.Value.Items.FirstOrDefault().Value);

            } else if (values.ListType == TemplateValueListType.UseKey) {
                list = values.Items.ToDictionary(item => item.Key, item => item.Value.Items.FirstOrDefault().Value);
            } else {
                list = values.Items.ToDictionary(item => item.Value.Items.FirstOrDefault().Value, item => item.Value.Items.FirstOrDefault().Value);
            }

            // Empty texts become null so they show as blank. This loop writes to the dictionary
            // after copying the matching entries.
            foreach (var checkEmptyText in list.Where(t => Convert.ToString(t.Value ?? string.Empty) == string.Empty).ToList()) {
                // Reassigning an existing key leaves the key set unchanged; the ToList copy is
                // needed because changing a dictionary while enumerating it throws
                // InvalidOperationException.
                list[checkEmptyText.Key] = null;
            }
            return list;
        }

        #endregion
    }
}
