/*
 * License upgrade request: the company, chosen products with counts, subscription, currency,
 * payment type, billing data and return and cancel URLs.
 */
using TORLATIX.Licensing.WebModels.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Web.CommonModels.Models
{
    public class LicenseUpgradeBindingModel
    {
        public Guid CompanyId { get; set; }
        public List<LicenseUpgradeProductBindingModel> Products { get; set; }
        public bool IsSubscription { get; set; }
        public string Currency { get; set; }
        public bool DailyFrequency { get; set; }
        public WebPaymentType PaymentType { get; set; }
        public LicenseUpgradeBillingDataBindingModel BillingData { get; set; }
        public string ReturnUrl { get; set; }
        public string CancelUrl { get; set; }

        /// <summary>
        /// A computed value kept out of JSON. It is true if any product's IsFlex is true. Products
        /// must not be null when this is read, because Any on null throws ArgumentNullException.
        /// </summary>
        [JsonIgnore]
        public bool IsAccountUpgrade { get { return Products.Any(p => p.IsFlex); } }
    }
}
