using TORLATIX.ValvaRia.Template.ColumnRestrictions;

namespace TORLATIX.ValvaRia.Template.Conversion;

/// <summary>
/// Provides methods to convert between <see cref="TemplateRestrictionMandatory"/> and a boolean value.
/// </summary>
internal static class ColumnMandatoryConversion
{
    /// <summary>
    /// Converts a <see cref="TemplateRestrictionMandatory"/> to a boolean.
    /// </summary>
    /// <param name="mandatoryRestriction">The mandatory restriction to convert.</param>
    /// <returns><c>true</c> if the restriction is present; otherwise, <c>false</c>.</returns>
    public static bool Convert(TemplateRestrictionMandatory? mandatoryRestriction)
    {
        // Only presence is stored; any other settings on the restriction are lost on the round
        // trip.
        if (mandatoryRestriction == null)
            return false;
        return true;
    }

    /// <summary>
    /// Converts a boolean to a <see cref="TemplateRestrictionMandatory"/> object.
    /// </summary>
    /// <param name="mandatory">The mandatory flag to convert.</param>
    /// <returns>A <see cref="TemplateRestrictionMandatory"/> with simple restriction if <paramref name="mandatory"/> is <c>true</c>; otherwise, <c>null</c>.</returns>
    public static TemplateRestrictionMandatory? Convert(bool mandatory)
    {
        if (!mandatory)
            return null;
        // Reading back always gives Simple = true, whatever the restriction held when it was
        // written.
        return new TemplateRestrictionMandatory()
        {
            Simple = true
        };
    }
}
