using TORLATIX.ValvaRia.Template.ColumnRestrictions;

namespace TORLATIX.ValvaRia.Template.Conversion;

/// <summary>
/// Provides conversion methods for <see cref="TemplateRestrictionTextLength"/> and its database representations.
/// </summary>
internal static class ColumnTextLengthConversion
{
    /// <summary>
    /// Converts minimum and maximum length values to a <see cref="TemplateRestrictionTextLength"/> instance.
    /// </summary>
    /// <param name="maxLength">The maximum allowed length, or null for no maximum.</param>
    /// <param name="minLength">The minimum allowed length, or null for no minimum.</param>
    /// <returns>A <see cref="TemplateRestrictionTextLength"/> restrictions or null if both parameters are null.</returns>
    public static TemplateRestrictionTextLength? Convert(int? maxLength, int? minLength)
    {
        // One missing side is filled with int.MinValue or int.MaxValue, which the two methods
        // below turn back into null.
        if (maxLength == null && minLength == null)
            return null;
        return new TemplateRestrictionTextLength()
        {
            Min = minLength ?? int.MinValue,
            Max = maxLength ?? int.MaxValue
        };
    }

    /// <summary>
    /// Converts a <see cref="TemplateRestrictionTextLength"/> to a nullable maximum length value.
    /// </summary>
    /// <param name="textLength">The template restriction containing maximum length.</param>
    /// <returns>The maximum length, or null if not defined.</returns>
    public static int? ConvertMaxLength(TemplateRestrictionTextLength? textLength)
    {
        // A null restriction and an unlimited maximum both give null.
        int? ret = textLength?.Max;
        if (ret == int.MaxValue)
            ret = null;
        return ret;
    }

    /// <summary>
    /// Converts a <see cref="TemplateRestrictionTextLength"/> to a nullable minimum length value.
    /// </summary>
    /// <param name="textLength">The template restriction containing minimum length.</param>
    /// <returns>The minimum length, or null if not defined.</returns>
    public static int? ConvertMinLength(TemplateRestrictionTextLength? textLength)
    {
        // A null restriction and an unbounded minimum both give null.
        int? ret = textLength?.Min;
        if (ret == int.MinValue)
            ret = null;
        return ret;
    }
}
