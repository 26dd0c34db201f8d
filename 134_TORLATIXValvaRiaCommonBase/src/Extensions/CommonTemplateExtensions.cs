/*
 * Extension methods that turn a template column into a USRCOL row, plus the smaller lookups the
 * conversion uses. ToUserColumn reads captions, tooltips, formats, restrictions and colours from
 * the column, and value-list types from the template, mapping absent or unbounded values to null.
 * The view overload calls it and then sets the view id. The template-level helpers read only the
 * template's first supported identifier.
 */
using System;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.Template.ColumnRestrictions;

namespace TORLATIX.ValvaRia.CommonBase.Extensions
{
    public static class CommonTemplateExtensions
    {
        #region WCTemplate

        /// <summary>
        /// Any system of units other than Metric gives "ft".
        /// </summary>
        public static string Unit(this WCTemplate template)
        {
            return template.SupportedIdentifiers[0].SystemOfUnits != TemplateSystemOfUnits.Metric ? "ft" : "m";
        }

        public static Guid Id(this WCTemplate template)
        {
            return template.SupportedIdentifiers[0].Id;
        }

        #endregion

        #region TemplateColumn

        public static USRCOL ToUserColumn(this TemplateColumn col, WCTemplate template)
        {
            // The numeric limits are unpacked first so that all four can be assigned in the
            // initializer below.
            ConvertNumericRestirctions(col.NumericRangeRestriction, out decimal? rangeFrom, out decimal? rangeTo
                , out decimal? steps, out int? precision);

            var userColumn = new USRCOL
            {
                COL_Bound_TableDir_REF = ReverseCompatibilityHelper.GetTableId(col.BoundProperty.RefersTo != null &&
                                                                               !(col.BoundProperty.RefersTo
                                                                                   .DisplayPropertyName?.EndsWith("_Key") ?? false)
                    ? col.BoundProperty.RefersTo.ObjectName
                    : col.BoundProperty.ObjectName),
                COL_Template_FK = template.Id(),
                COL_Bound_Column = col.BoundProperty.RefersTo?.DisplayPropertyName?.EndsWith("_Key") == true
                    ? col.BoundProperty.PropertyName
                    : col.GetBoundColumn(),
                COL_Caption = col.GetCaption(),
                COL_DataSource = col.ValueListName,
                COL_DataSourceType = template.ValueLists.FirstOrDefault(list => list.Name == col.ValueListName)
                    ?.CompatibleListClassType,
                COL_DataType = ToUserColumnDataType(col.DataType),
                COL_DisplayFmt = (string) (col.DisplayFormat != null && col.DisplayFormat.Items.Count > 0
                    ? col.DisplayFormat.Items.First()
                    : null),
                COL_InputFmt = (string) (col.InputFormat != null && col.InputFormat.Items.Count > 0
                    ? col.InputFormat.Items.First()
                    : null),
                COL_Export_ID = col.ExportID,
                COL_SortOrder = col.Ordinal,
                COL_ToolTip = col.GetToolTip(),
                COL_TransferTo = col.TransferTo,
                COL_Unit = col.Unit != TemplateUnits.Unspecified && col.Unit != TemplateUnits.Unknown
                    ? col.Unit.ToString()
                    : null,
                COL_ValueTransfer = col.ValueTransfer,
                COL_Width = col.Width,
                COL_ControlType = (int) col.ControlType,
                COL_TextAlign = (int?) col.Align,
                COL_Length = ConvertMaxLength(col.TextLengthRestriction),
                COL_MinLength = ConvertMinLength(col.TextLengthRestriction),
                COL_RangeFrom = rangeFrom,
                COL_RangeTo = rangeTo,
                COL_Steps = steps,
                COL_Precision = precision,
                COL_Mandatory = col.IsMandatory(),
                COL_ReadOnly = col.IsReadonly(),
                COL_Visible = col.IsVisible(),
                COL_GroupLevel = col.GetGroupLevel(),
                COL_ForeColor = col.ForeColor?.Color.ToArgb(),
                COL_BackColor = col.BackColor?.Color.ToArgb()
            };

            return userColumn;
        }

        /// <summary>
        /// Runs the same conversion and also links the row to the given view through its id.
        /// </summary>
        public static USRCOL ToUserColumn(this TemplateColumn col, WCTemplate template, TemplateView view)
        {
            var userColumn = col.ToUserColumn(template);
            userColumn.COL_ProgView_FK = view.Id;
            return userColumn;
        }

        /// <summary>
        /// A property that refers to another object yields "Property.DisplayProperty", for example
        /// "Customer.Name"; otherwise it yields just the property name.
        /// </summary>
        public static string GetBoundColumn(this TemplateColumn col)
        {
            return col.BoundProperty.RefersTo != null
                ? col.BoundProperty.PropertyName + "." + col.BoundProperty.RefersTo.DisplayPropertyName
                : col.BoundProperty.PropertyName;
        }

        /// <summary>
        /// Uses the first caption item and falls back to the bound property name when there is
        /// none.
        /// </summary>
        public static string GetCaption(this TemplateColumn col)
        {
            return col.Caption.Items.Count > 0
                ? col.Caption.Items[0].Value
                : col.BoundProperty.PropertyName;
        }

        /// <summary>
        /// Returns 0 when there is no numeric restriction, whereas ToUserColumn stores null in that
        /// case.
        /// </summary>
        public static int GetPrecision(this TemplateColumn col)
        {
            return col.NumericRangeRestriction?.Precision ?? 0;
        }

        public static string GetToolTip(this TemplateColumn col)
        {
            return col.ToolTip.Items.Count > 0
                ? col.ToolTip.Items[0].Value
                : string.Empty;
        }

        public static int? GetGroupLevel(this TemplateColumn col)
        {
            return GetGroupLevel(col.VisibilityRestriction?.GroupLevel);
        }

        /// <summary>
        /// Packs the eleven level flags into a bitmask, from Level1 as bit 0 (1) up to Level11 as
        /// bit 10 (1024). For example, Level1 and Level3 set give 1 | 4 = 5. No restriction gives
        /// null, and a restriction with every flag off gives 0.
        /// </summary>
        public static int? GetGroupLevel(TemplateRestrictionVisibility.GroupLevelRestriction groupLevelRestr)
        {
            if (groupLevelRestr == null)
                return null;

            return
                ((groupLevelRestr.Level1 ? (int) Math.Pow(2, 0) : 0) |
                (groupLevelRestr.Level2 ? (int) Math.Pow(2, 1) : 0) |
                (groupLevelRestr.Level3 ? (int) Math.Pow(2, 2) : 0) |
                (groupLevelRestr.Level4 ? (int) Math.Pow(2, 3) : 0) |
                (groupLevelRestr.Level5 ? (int) Math.Pow(2, 4) : 0) |
                (groupLevelRestr.Level6 ? (int) Math.Pow(2, 5) : 0) |
                (groupLevelRestr.Level7 ? (int) Math.Pow(2, 6) : 0) |
                (groupLevelRestr.Level8 ? (int) Math.Pow(2, 7) : 0) |
                (groupLevelRestr.Level9 ? (int) Math.Pow(2, 8) : 0) |
                (groupLevelRestr.Level10 ? (int) Math.Pow(2, 9) : 0) |
                (groupLevelRestr.Level11 ? (int) Math.Pow(2, 10) : 0));
        }

        /// <summary>
        /// Maps the data type to a three-letter code, and any type not listed here is stored as
        /// "TXT".
        /// </summary>
        public static string ToUserColumnDataType(TemplateColumnDataType dataType)
        {
            switch (dataType)
            {
                case TemplateColumnDataType.Text:
                    return "TXT";
                case TemplateColumnDataType.Integer:
                    return "INT";
                case TemplateColumnDataType.Boolean:
                    return "BOL";
                case TemplateColumnDataType.Decimal:
                    return "DEC";
                case TemplateColumnDataType.Date:
                    return "DAT";
                case TemplateColumnDataType.Time:
                    return "TIM";
                case TemplateColumnDataType.Guid:
                    return "GUI";
                default:
                    return "TXT";
            }
        }

        /// <summary>
        /// An absent restriction counts as not mandatory.
        /// </summary>
        public static bool IsMandatory(this TemplateColumn col)
        {
            return col.MandatoryRestriction?.Simple ?? false;
        }

        public static bool IsReadonly(this TemplateColumn col)
        {
            return col.ReadOnlyRestriction?.Simple ?? false;
        }

        /// <summary>
        /// Any visibility restriction object counts as visible, whatever it contains; only its
        /// absence hides the column.
        /// </summary>
        public static bool IsVisible(this TemplateColumn col)
        {
            return col.VisibilityRestriction != null;
        }

        /// <summary>
        /// int.MaxValue means no limit and is stored as null, and so is a missing restriction.
        /// </summary>
        private static int? ConvertMaxLength(TemplateRestrictionTextLength textLength)
        {
            var maxLength = textLength?.Max;
            if (maxLength == int.MaxValue)
                maxLength = null;
            return maxLength;
        }

        /// <summary>
        /// Applies the same mapping to the lower bound: int.MaxValue or no restriction gives null.
        /// </summary>
        private static int? ConvertMinLength(TemplateRestrictionTextLength textLength)
        {
            var minLength = textLength?.Min;
            if (minLength == int.MaxValue)
                minLength = null;
            return minLength;
        }

        /// <summary>
        /// With no restriction all four outputs are null. Otherwise double.MinValue for From and
        /// double.MaxValue for To mean open ends and become null. Other values go through
        /// Convert.ToDecimal, which throws OverflowException for doubles outside decimal's range.
        /// </summary>
        private static void ConvertNumericRestirctions(TemplateRestrictionNumericRange rangeRestriction,
            out decimal? rangeFrom, out decimal? rangeTo, out decimal? steps, out int? precision)
        {
            if (rangeRestriction == null)
            {
                rangeFrom = null;
                rangeTo = null;
                steps = null;
                precision = null;
                return;
            }

            steps = Convert.ToDecimal(rangeRestriction.Step);
            precision = rangeRestriction.Precision;

            if (rangeRestriction.From == double.MinValue)
                rangeFrom = null;
            else
                rangeFrom = Convert.ToDecimal(rangeRestriction.From);

            if (rangeRestriction.To == double.MaxValue)
                rangeTo = null;
            else
                rangeTo = Convert.ToDecimal(rangeRestriction.To);
        }

        #endregion
    }
}
