namespace TORLATIX.ValvaRia.Template.Conversion;

/// <summary>
/// Provides methods to convert between <see cref="TemplateColumnAlignment"/> and its nullable integer representation.
/// </summary>
internal static class ColumnTextAlignConversion
{
    /// <summary>
    /// Converts a <see cref="TemplateColumnAlignment"/> to its nullable integer representation.
    /// Returns null if <paramref name="align"/> is <see cref="TemplateColumnAlignment.Unknown"/>.
    /// </summary>
    /// <param name="align">The alignment to convert.</param>
    /// <returns>The numeric value of <paramref name="align"/>, or null if alignment is Default.</returns>
    public static int? Convert(TemplateColumnAlignment align)
    {
        // Default is stored as null, but null reads back as Left, so Default doesn't survive a
        // round trip.
        if (align == TemplateColumnAlignment.Unknown)
            return null;
        return (int)align;
    }

    /// <summary>
    /// Converts a nullable integer to its corresponding <see cref="TemplateColumnAlignment"/>.
    /// Returns <see cref="TemplateColumnAlignment.Left"/> if <paramref name="align"/> is null.
    /// </summary>
    /// <param name="align">The numeric value to convert.</param>
    /// <returns>The corresponding <see cref="TemplateColumnAlignment"/>.</returns>
    public static TemplateColumnAlignment Convert(int? align)
    {
        if (align == null)
            return TemplateColumnAlignment.Left;
        // The cast does no range check on the stored number.
        return (TemplateColumnAlignment)align;
    }
}
