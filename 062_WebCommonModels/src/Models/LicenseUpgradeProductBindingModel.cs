/*
 * One product line in an upgrade: a feature and a count, with a derived flag marking
 * account-upgrade features.
 */
using TORLATIX.Licensing.WebModels.Enums;
using Newtonsoft.Json;
using System.Linq;

namespace Web.CommonModels.Models
{
    public class LicenseUpgradeProductBindingModel
    {
        /// <summary>
        /// A per-instance array holding the two features that count as an account upgrade.
        /// </summary>
        private readonly LicenseFeature[] AccountUpgradeFeatures = new LicenseFeature[] { LicenseFeature.Maintainer, LicenseFeature.MaintainerFlex };
        public LicenseFeature Feature { get; set; }
        public int Count { get; set; }

        /// <summary>
        /// True only for Maintainer and MaintainerFlex, and never serialized.
        /// </summary>
        [JsonIgnore]
        public bool IsFlex { get { return AccountUpgradeFeatures.Contains(Feature); } }
    }
}
