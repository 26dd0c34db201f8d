/*
 * Relative request paths for company licenses, subscriptions, payments, orders and currencies;
 * most nest under Companies/Licenses/{companyId}, and their placeholders are named rather than
 * numbered.
 */
namespace Web.CommonModels
{
    /// <summary>
    /// Endpoints of WisService.
    /// </summary>
    public static class WisEndpoints
    {
        /// <summary>
        /// Named placeholders such as {companyId} make string.Format throw a FormatException, so
        /// callers must replace them by name; companyId 7 gives Companies/Licenses/7.
        /// </summary>
        public const string COMPANY_LICENSE = "Companies/Licenses/{companyId}";
        public const string COMPANY_LICENSE_CREATE = "Companies/Licenses/{companyId}/Create";
        public const string COMPANY_LICENSE_SUBSCRIPTIONS = "Companies/Licenses/{companyId}/Subscriptions";
        /// <summary>
        /// Needs two substitutions: companyId 7 and subscriptionId 3 give
        /// Companies/Licenses/7/Subscriptions/3.
        /// </summary>
        public const string COMPANY_LICENSE_SUBSCRIPTION = "Companies/Licenses/{companyId}/Subscriptions/{subscriptionId}";
        /// <summary>
        /// Current is a literal segment standing where a subscriptionId would go, so only companyId
        /// is filled.
        /// </summary>
        public const string COMPANY_LICENSE_SUBSCRIPTION_CURRENT_CANCEL = "Companies/Licenses/{companyId}/Subscriptions/Current/Cancel";
        
        public const string COMPANY_LICENSE_PAYMENT = "Companies/Licenses/{companyId}/Payments/{paymentId}";
        public const string COMPANY_LICENSE_PAYMENTS = "Companies/Licenses/{companyId}/Payments";
        public const string COMPANY_LICENSE_PAYMENT_CANCEL = "Companies/Licenses/{companyId}/Payments/{paymentId}/Cancel";
        public const string COMPANY_LICENSES_SUBSCRIPTION_STATUS = "Companies/Licenses/{companyId}/Subscriptions/{subscriptionId}/PaymentStatus";

        public const string COMPANY_LICENSE_SUBSCRIPTION_CURRENT_BILLING_ADDRESS = "Companies/Licenses/{companyId}/Subscriptions/Current/BillingAddress";
        public const string COMPANY_LICENSE_SUBSCRIPTION_CURRENT_ORDERS = "Companies/Licenses/{companyId}/Subscriptions/Current/Orders";

        public const string COMPANY_LICENSE_ORDER_INVOICE = "Companies/Licenses/{companyId}/Orders/{orderId}/Invoice";

        /// <summary>
        /// Both companyId and currencyCode must be filled before the path is usable.
        /// </summary>
        public const string COMPANY_LICENSES_TO_BUY = "Companies/Licenses/{companyId}/LicensesToBuy/Currency/{currencyCode}";

        /// <summary>
        /// Takes no placeholder, unlike the company-scoped paths above.
        /// </summary>
        public const string LICENSE_CURRENCIES = "LicenseCurrencies";
        public const string SHOP_CURRENCIES = "ShopCurrencies";

        public const string COMPANY_LICENSE_ORDERS = "Companies/Licenses/{companyId}/Orders";

        public const string COMPANY_ADDRESS = "Companies/Licenses/{companyId}/Address";

        public const string COMPANY_SPACE = "Companies/Licenses/{companyId}/Space";
        public const string COMPANY_DISTANCE = "Companies/Licenses/{companyId}/Distance";
        public const string COMPANY_PRODUCTS_USAGE = "Companies/Licenses/{companyId}/ProductsUsage";

        public const string COMPANY_AI_TRIAL = "Companies/Licenses/{companyId}/Ai/Trial";

        public const string COMPANY_LICENSES = "Companies/Licenses";

        /// <summary>
        /// trial and ToExpire are literal segments; no company id is filled.
        /// </summary>
        public const string COMPANY_LICENSES_TRIAL_TO_EXPIRE = "Companies/Licenses/trial/ToExpire";

        /// <summary>
        /// Lies outside Companies/Licenses and has no placeholder.
        /// </summary>
        public const string VALVARIA_LICENSE_STATUS = "Status/Get";
    }
}
