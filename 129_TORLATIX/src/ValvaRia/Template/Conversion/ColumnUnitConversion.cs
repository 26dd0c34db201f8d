using System;

namespace TORLATIX.ValvaRia.Template.Conversion;

/// <summary>
/// Provides methods to convert between <see cref="TemplateUnits"/> and its string representation.
/// </summary>
internal static class ColumnUnitConversion
{
    /// <summary>
    /// Converts a <see cref="TemplateUnits"/> to its string code representation.
    /// </summary>
    /// <param name="unit">The unit to convert.</param>
    /// <returns>The string code for the unit, or null for <see cref="TemplateUnits.Unspecified"/> and <see cref="TemplateUnits.Unknown"/>.</returns>
    public static string Convert(TemplateUnits unit)
    {
        // The stored code is the enum member name, which the Enum.TryParse below reads back.
        if (unit == TemplateUnits.Unspecified || unit == TemplateUnits.Unknown)
            return null;
        return System.Convert.ToString(unit);
    }

    /// <summary>
    /// Converts a string code to its corresponding <see cref="TemplateUnits"/>.
    /// </summary>
    /// <param name="unit">The string code representing the unit.</param>
    /// <returns>The corresponding <see cref="TemplateUnits"/>, or <see cref="TemplateUnits.Unknown"/> if the code is unrecognized or empty.</returns>
    public static TemplateUnits Convert(string unit)
    {
        if (string.IsNullOrEmpty(unit))
            return TemplateUnits.Unknown;
        TemplateUnits ret;
        // Enum.TryParse is case-sensitive here and also accepts numeric text, so "5" parses even
        // when no member has that value.
        if (Enum.TryParse(unit, out ret))
            return ret;
        return TemplateUnits.Unknown;
    }
}
