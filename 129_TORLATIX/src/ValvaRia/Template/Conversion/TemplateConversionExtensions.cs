using System;
using System.Data.Common;

using TORLATIX.ValvaRia.Template;

namespace TORLATIX.ValvaRia.Template.Conversion;

/// <summary>
/// Extension methods for string and <see cref="TemplateColumn"/> conversions in the context of Template conversion.
/// </summary>
internal static class TemplateConversionExtensions
{
    /// <summary>
    /// Determines whether two strings are equal, ignoring case.
    /// </summary>
    /// <param name="thisString">The current string instance.</param>
    /// <param name="compareString">The string to compare.</param>
    /// <returns>True if the strings are equal ignoring case; otherwise, false.</returns>
    public static bool EqualsCaseLess(this string thisString, string compareString)
    {
        // Ordinal comparison avoids culture-specific case rules, and two nulls compare equal.
        return String.Equals(thisString, compareString, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Gets the bound column string for a <see cref="TemplateColumn"/>, including reference property if present.
    /// </summary>
    /// <param name="col">The <see cref="TemplateColumn"/> instance.</param>
    /// <returns>The bound column string, including reference property if present.</returns>
    public static string GetBoundColumn(this TemplateColumn col)
    {
        if (col.BoundProperty.RefersTo != null)
        {
            // Unlike ColumnBoundPropertyConversion.Convert, only the first RefersTo link is used,
            // with no walk down the chain.
            return $"{col.BoundProperty.PropertyName}.{col.BoundProperty.RefersTo.DisplayPropertyName}";
        }
        return col.BoundProperty.PropertyName;
    }
}
