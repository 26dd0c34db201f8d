namespace TORLATIX.ValvaRia.Template.Conversion;

/// <summary>
/// Provides methods to convert between <see cref="TemplateColumnDataType"/> and its string representation.
/// </summary>
internal static class ColumnDataTypeConversion
{
    /// <summary>
    /// Converts a <see cref="TemplateColumnDataType"/> to its corresponding string code.
    /// </summary>
    /// <param name="dataType">The data type to convert.</param>
    /// <returns>The string code representing the data type.</returns>
    public static string Convert(TemplateColumnDataType dataType)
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
        }
        // Any data type without a code, including future enum members, is written as "TXT".
        return "TXT";
    }

    /// <summary>
    /// Converts a string code to its corresponding <see cref="TemplateColumnDataType"/>.
    /// </summary>
    /// <param name="dataType">The string code representing the data type.</param>
    /// <returns>The corresponding <see cref="TemplateColumnDataType"/>.</returns>
    public static TemplateColumnDataType Convert(string dataType)
    {
        // Matching is exact and case-sensitive, so "txt" or a null code reads back as Text.
        switch (dataType)
        {
            case "TXT":
                return TemplateColumnDataType.Text;
            case "INT":
                return TemplateColumnDataType.Integer;
            case "BOL":
                return TemplateColumnDataType.Boolean;
            case "DEC":
                return TemplateColumnDataType.Decimal;
            case "DAT":
                return TemplateColumnDataType.Date;
            case "TIM":
                return TemplateColumnDataType.Time;
            case "GUI":
                return TemplateColumnDataType.Guid;
        }
        return TemplateColumnDataType.Text;
    }
}
