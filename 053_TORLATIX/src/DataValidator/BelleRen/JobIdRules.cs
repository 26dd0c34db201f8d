/*
 * Numeric identifiers for job ID rules, starting at 2; values 0 and 1 have no member.
 */
#region

using DataValidator.BelleRen;

#endregion

namespace DataValidator.BelleRen
{
    public enum JobIdRules
    {
        SameAsReadOnlyInspection = 2,
        SameAsOtherIspections = 3,
        AtLeastOneDoesNotMatch_UpNode = 4,
        AtLeastOneDoesNotMatch_DownNode = 5
    }
}
