using TORLATIX.ValvaRia.Template.ColumnRestrictions;

namespace TORLATIX.ValvaRia.Template.Conversion;

/// <summary>
/// Provides conversion methods for <see cref="TemplateRestrictionReadOnly"/> and its boolean representation.
/// </summary>
internal static class ColumnReadOnlyConversion
{
    /// <summary>
    /// Converts a <see cref="TemplateRestrictionReadOnly"/> instance to a boolean value.
    /// </summary>
    /// <param name="readOnlyRestriction">The read-only restriction to convert.</param>
    /// <returns><c>true</c> if the column is read-only; otherwise, <c>false</c>.</returns>
    public static bool Convert(TemplateRestrictionReadOnly? readOnlyRestriction)
    {
        // Only presence is stored, so any other setting on the restriction is not kept.
        if (readOnlyRestriction == null)
            return false;
        return true;
    }

    /// <summary>
    /// Converts a boolean value to a <see cref="TemplateRestrictionReadOnly"/> instance.
    /// </summary>
    /// <param name="readOnly">Indicates whether the column is read-only.</param>
    /// <returns>A <see cref="TemplateRestrictionReadOnly"/> with simple restriction applied if <paramref name="readOnly"/> is <c>true</c>; otherwise, <c>null</c>.</returns>
    public static TemplateRestrictionReadOnly? Convert(bool readOnly)
    {
        if (!readOnly)
            return null;
        // Reading back always gives Simple = true.
        return new TemplateRestrictionReadOnly()
        {
            Simple = true
        };
    }
}
