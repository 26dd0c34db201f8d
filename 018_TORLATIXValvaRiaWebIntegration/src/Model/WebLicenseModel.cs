/*
 * Describes one web license offer: its type, texts, price, period and storage space. It also
 * carries a disabled flag.
 */
using System;
using TORLATIX.Net.Attributes;
using TORLATIX.Net.Const;

namespace TORLATIX.ValvaRia.WebIntegration.Model
{
    public class WebLicenseModel
    {
        public Guid LicenseItemId { get; set; }
        public LicenseType Type { get; set; }
        public string Description { get; set; }
        public string Name { get; set; }
        public decimal Price { get; set; }

        /// <summary>
        /// This text is tagged with the Localization attribute under this class name and the
        /// "PricePerTime" key.
        /// </summary>
        [Localization("TORLATIX.ValvaRia.WebIntegration.Model.WebLicenseModel", "PricePerTime")]
        public string PricePerTimeTxt { get; set; }

        public int? PeriodInMonths { get; set; }
        public long SpaceTotalInBytes { get; set; }
        public bool IsDisabled { get; set; }
    }
}
