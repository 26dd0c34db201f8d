// The proxy settings of the program's web connections (namespace TORLATIX.Net.Proxy, declared by no
// folder): read from and written to the "ProxySettings" setting, and turned into the proxy that a
// web client uses. The web connector (018) reads them; the VX proxy settings page writes them; the tile
// cache (019) and the map providers (091) use the proxy.
using System;
using System.Net;

namespace TORLATIX.Net.Proxy
{
    public class ProxyCredentialsSettings
    {
        public bool UseProxy { get; set; }
        public string Url { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }

    /// <summary>The setting holds "use|url|user|password"; the password comes last and may hold the separator.</summary>
    public static class ProxyCredentialsParser
    {
        private const char SEPARATOR = '|';

        public static ProxyCredentialsSettings Parse(string settings)
        {
            var parts = (settings ?? string.Empty).Split(new[] { SEPARATOR }, 4);
            bool.TryParse(parts[0], out bool useProxy);
            return new ProxyCredentialsSettings
            {
                UseProxy = useProxy,
                Url = parts.Length > 1 ? parts[1] : string.Empty,
                UserName = parts.Length > 2 ? parts[2] : string.Empty,
                Password = parts.Length > 3 ? parts[3] : string.Empty,
            };
        }

        public static string ToSettingsString(ProxyCredentialsSettings settings)
        {
            return string.Join(SEPARATOR.ToString(), settings.UseProxy, settings.Url, settings.UserName, settings.Password);
        }
    }

    public static class WebProxyProvider
    {
        public static bool IsValidURL(string url)
        {
            return Uri.TryCreate(url, UriKind.Absolute, out Uri uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>The proxy the settings name, or null (the system's default) when none is to be used.</summary>
        public static IWebProxy GetWebProxy(ProxyCredentialsSettings settings = null)
        {
            if (settings == null || !settings.UseProxy || !IsValidURL(settings.Url))
                return null;

            var proxy = new WebProxy(settings.Url);
            if (!string.IsNullOrEmpty(settings.UserName))
                proxy.Credentials = new NetworkCredential(settings.UserName, settings.Password);
            return proxy;
        }
    }
}
