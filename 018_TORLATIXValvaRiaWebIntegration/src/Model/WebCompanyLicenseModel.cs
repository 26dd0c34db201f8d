/*
 * Describes one company license: its type, storage used and total in bytes, an optional expiry
 * date with display text, and status flags for disabled, subscription, expiry warning and trial.
 */
using System;
using TORLATIX.Net.Const;

namespace TORLATIX.ValvaRia.WebIntegration.Model
{
    public class WebCompanyLicenseModel
    {
        public Guid LicenseItemId { get; set; }
        public LicenseType LicenseType { get; set; }
        public long SpaceUsedInBytes { get; set; }
        public long SpaceTotalInBytes { get; set; }
        public DateTime? ExpireDate { get; set; }
        public string ExpireDateText { get; set; }
        public bool IsDisabled { get; set; }
        public bool IsSubscription { get; set; }
        public bool IsWarningAboutExpiration { get; set; }
        public string LicenseDescription { get; set; }
        public string LicenseName { get; set; }
        public Guid CompanyId { get; set; }
        public bool IsTrailInVxActive { get; set; }
    }
}
