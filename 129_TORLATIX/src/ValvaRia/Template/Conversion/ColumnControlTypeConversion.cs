namespace TORLATIX.ValvaRia.Template.Conversion;

/// <summary>
/// Provides methods to convert between <see cref="TemplateColumnControlType"/> and its numeric representation.
/// </summary>
internal static class ColumnControlTypeConversion
{
    /// <summary>
    /// Converts a <see cref="TemplateColumnControlType"/> to its nullable integer representation.
    /// Returns null if <paramref name="controlType"/> is <see cref="TemplateColumnControlType.Unknown"/>.
    /// </summary>
    /// <param name="controlType">The control type to convert.</param>
    /// <returns>The numeric value of <paramref name="controlType"/>, or null if the control type is Default.</returns>
    public static int? Convert(TemplateColumnControlType controlType)
    {
        // Default is stored as null, so reading it back through the int? overload gives Default
        // again.
        if (controlType == TemplateColumnControlType.Unknown)
            return null;
        return (int)controlType;
    }

    /// <summary>
    /// Converts a nullable integer to its corresponding <see cref="TemplateColumnControlType"/>.
    /// Returns <see cref="TemplateColumnControlType.Unknown"/> if <paramref name="controlType"/> is null.
    /// </summary>
    /// <param name="controlType">The numeric value to convert.</param>
    /// <returns>The corresponding <see cref="TemplateColumnControlType"/>.</returns>
    public static TemplateColumnControlType Convert(int? controlType)
    {
        if (controlType == null)
            return TemplateColumnControlType.Unknown;
        // The cast does no range check; a number with no matching enum member still becomes a
        // TemplateColumnControlType.
        return (TemplateColumnControlType)controlType.Value;
    }
}
