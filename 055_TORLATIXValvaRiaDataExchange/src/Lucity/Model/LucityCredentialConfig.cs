using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Lucity.Model
{
    /// <summary>
    /// Connection settings; every endpoint getter passes its result through RequireHttps, so a bad
    /// URL throws InvalidOperationException instead of being used.
    /// </summary>
    public class LucityCredentialConfig
    {
        public string ServerUrl { get; set; }
        /// <summary>Lucity REST base URL. Empty falls back to the configured ServerUrl.</summary>
        public string BaseUrl { get; set; }
        /// <summary>OAuth client-credentials application ID; sent as Form client_id.</summary>
        public string ClientId { get; set; }
        /// <summary>OAuth client-credentials secret. Sent only in the token Form; not written to XML settings.</summary>
        [XmlIgnore] public string ClientSecret { get; set; }
        /// <summary>
        /// Serialized in place of ClientSecret, which is excluded from XML.
        /// </summary>
        public string ProtectedClientSecret { get; set; }
        /// <summary>OAuth 2.0 access_token endpoint. Empty derives BaseUrl or the configured ServerUrl host/path.</summary>
        public string TokenEndpoint { get; set; }
        /// <summary>Lucity REST data endpoint. Empty derives BaseUrl + "/LUCITYRESTAPI/" or legacy ServerUrl.</summary>
        public string ApiEndpoint { get; set; }
        /// <summary>
        /// Default scope, sent unless overwritten with blank.
        /// </summary>
        public string Scope { get; set; } = "rw:wo rw:assets";
        public bool RememberMe { get; set; } = false;
        public string WorkOrderFilter { get; set; } = string.Empty;
        public string PrimaryWebVideoLink { get; set; }

        /// <summary>Effective REST endpoint: explicit API endpoint, otherwise derived from BaseUrl, otherwise legacy ServerUrl.</summary>
        public Uri GetApiEndpoint() { return RequireHttps(!string.IsNullOrWhiteSpace(ApiEndpoint) ? ApiEndpoint : (!string.IsNullOrWhiteSpace(BaseUrl) ? GetBaseUrl() + "/LUCITYRESTAPI/" : ServerUrl)); }
        /// <summary>Effective token endpoint: explicit endpoint, otherwise derived from BaseUrl, otherwise from ServerUrl.</summary>
        public Uri GetTokenEndpoint() { if (!string.IsNullOrWhiteSpace(TokenEndpoint)) return RequireHttps(TokenEndpoint); var baseUrl = NormalizeBaseUrl(!string.IsNullOrWhiteSpace(BaseUrl) ? BaseUrl : ServerUrl); return RequireHttps(baseUrl + "/LucityIdentityServer/connect/token"); }
        private string GetBaseUrl() { return NormalizeBaseUrl(BaseUrl); }
        private static string NormalizeBaseUrl(string value) { var uri = RequireHttps(value).AbsoluteUri.TrimEnd('/'); return uri.EndsWith("/LUCITYRESTAPI", StringComparison.OrdinalIgnoreCase) ? uri.Substring(0, uri.Length - "/LUCITYRESTAPI".Length) : uri; }
        /// <summary>
        /// Rejects relative, non-HTTPS, user-info, query or fragment URLs; null or empty input
        /// throws too.
        /// </summary>
        internal static Uri RequireHttps(string value) { Uri uri; if (!Uri.TryCreate(value, UriKind.Absolute, out uri) || uri.Scheme != Uri.UriSchemeHttps || !string.IsNullOrEmpty(uri.UserInfo) || !string.IsNullOrEmpty(uri.Fragment) || !string.IsNullOrEmpty(uri.Query)) throw new InvalidOperationException("Lucity endpoints must be absolute HTTPS URLs without credentials, queries, or fragments."); return uri; }
    }
}
