/*
 * Settings page for an outgoing proxy (a checkbox, URL, user and password), stored as one string
 * under the "ProxySettings" configuration key. The constructor applies translated captions and
 * then loads the stored values into the fields. SaveSettings reads the fields back through
 * GetCredentials, serializes them with ProxyCredentialsParser and persists the configuration. The
 * test button reports in one label a ping of the proxy host when a proxy is enabled, and an HTTP
 * GET of the licensing server's "info" endpoint routed through the configured proxy.
 */
using System.Net;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI.Interfaces;
using TORLATIX.Net.Licensing.Utils;
using TORLATIX.Net.Proxy;
using TORLATIX.Net.Proxy.Exceptions;
using TORLATIX.ValvaRia.Database;
using RestSharp;

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// Interaction logic for ProxySettings.xaml
    /// </summary>
    public partial class ProxySettings : UserControl, ISettingsControl
    {
        /// <summary>
        /// Caption and Name are set once, in LoadTranslations: Name is the class name and Caption
        /// is the translated page title.
        /// </summary>
        public string Caption { get; private set; }

        public string Name { get; private set; }

        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.ProxySettingsControl";
        private readonly ILogger _logger = Logger.Get<ProxySettings>(VXComponent.UI);

        public ProxySettings()
        {
            InitializeComponent();
            LoadTranslations();
            LoadSettings();
        }

        private void LoadTranslations()
        {
            Name = nameof(ProxySettings);
            Caption = Translation.Txt(CLASS_NAME, nameof(Caption), "Proxy");

            chbUseProxy.Content = Translation.Txt(CLASS_NAME, "UseProxy", "Use proxy");
            lblServerUrl.Content = Translation.Txt(CLASS_NAME, "ServerUrl", "Server URL:");
            lblServerUser.Content = Translation.Txt(CLASS_NAME, "ServerUser", "User:");
            lblServerPassword.Content = Translation.Txt(CLASS_NAME, "ServerPassword", "Password:");
            btnTest.Content = Translation.Txt(CLASS_NAME, "TestConnection", "Test connection");
        }

        public void SaveSettings()
        {
            var credentialsSettings = GetCredentials();
            string proxyCredentialsSettings = ProxyCredentialsParser.ToSettingsString(credentialsSettings);

            TORLATIXCommon.Application.Configuration.SetSetting("ProxySettings", ConfigControl.None, proxyCredentialsSettings);
            TORLATIXCommon.Application.Configuration.Save();
        }

        public void LoadSettings()
        {
            // An absent setting is passed as an empty string, and the parsed result fills every
            // field, including the password box.
            string proxyCredentialsSettings = TORLATIXCommon.Application.Configuration.GetFirstSettingString("ProxySettings", string.Empty);
            var settings = ProxyCredentialsParser.Parse(proxyCredentialsSettings);

            chbUseProxy.IsChecked = settings.UseProxy;
            tbServerUrl.Text = settings.Url;
            tbServerUser.Text = settings.UserName;
            tbServerPassword.Password = settings.Password;
        }

        private ProxyCredentialsSettings GetCredentials()
        {
            string proxyUrl = tbServerUrl.Text;

            if (!string.IsNullOrWhiteSpace(proxyUrl) && !tbServerUrl.Text.StartsWith("http"))
            {
                proxyUrl = "http://" + proxyUrl;
                tbServerUrl.Text = proxyUrl;
            }

            // An unchecked or indeterminate checkbox, where IsChecked is false or null, counts as
            // no proxy.
            var credentialsSettings = new ProxyCredentialsSettings
            {
                UseProxy = chbUseProxy.IsChecked.GetValueOrDefault(),
                Url = proxyUrl,
                UserName = tbServerUser.Text,
                Password = tbServerPassword.Password,
            };

            return credentialsSettings;
        }

        private async void TestConnection_Click(object sender, RoutedEventArgs e)
        {
            // async void handler: the whole body sits in this try, so any failure from DNS, ping
            // or the REST call is logged and shown as a single failure message instead of escaping
            // the event.
            try
            {
                var credentials = GetCredentials();
                lblConnectionResult.Text = Translation.Txt(CLASS_NAME, "Testing", "Testing...");
                string msg = Translation.Txt(CLASS_NAME, "Results", "Results:") + System.Environment.NewLine;

                if (credentials.UseProxy)
                {
                    if (WebProxyProvider.IsValidURL(credentials.Url))
                    {
                        // The host is resolved through DNS, so both host names and IP literals
                        // are accepted here.
                        IPAddress proxyIP = (await Dns.GetHostAddressesAsync(new System.Uri(credentials.Url).Host))[0];
                        // Only the first resolved address is pinged. Ping uses ICMP, so it checks
                        // that the host is reachable, not that the proxy port answers.
                        PingReply proxy;
                        using (var ping = new Ping())
                        {
                            proxy = await ping.SendPingAsync(proxyIP);
                        }
                        msg += "- " + Translation.Txt(CLASS_NAME, "CheckProxy", "Checking connection to proxy server") + $" ({proxyIP}): " +
                               (proxy.Status == IPStatus.Success ? Translation.Txt(CLASS_NAME, "ProxySuccess", "Ok") : Translation.Txt(CLASS_NAME, "ProxyError", "Error") + $" ({proxy.Status})");
                    }
                    else
                    {
                        msg += "- " + Translation.Txt(CLASS_NAME, "InvalidProxyURL", "Proxy Server URL has an invalid format");
                    }
                }

                // The licensing check runs whether or not the proxy is enabled. GetWebProxy
                // receives the same credentials, so the request follows whatever the user
                // configured.
                string licensingUrl = GetLicensingUrl();

                var proxyWebClient = new RestClient(licensingUrl)
                {
                    Proxy = WebProxyProvider.GetWebProxy(credentials),
                };
                // Only a 200 status counts as success; any other status appends the response's
                // ErrorMessage to the result line.
                IRestResponse licensingResponse = await proxyWebClient.ExecuteGetTaskAsync(new RestRequest($"info"));

                msg += System.Environment.NewLine + "- " + Translation.Txt(CLASS_NAME, "CheckLicensing", "Checking connection to licensing server") +
                       $" ({licensingUrl}): " + (licensingResponse.StatusCode == HttpStatusCode.OK
                           ? Translation.Txt(CLASS_NAME, "Success", "Ok")
                           : Translation.Txt(CLASS_NAME, "Error", "Error") + " (" + licensingResponse.ErrorMessage + ")");
                lblConnectionResult.Text = msg;
            }
            catch (System.Exception ex)
            {
                _logger.Exception(ex, "");
                lblConnectionResult.Text = Translation.Txt(CLASS_NAME, "Failure", "Connection failed");
            }
        }

        private void Port_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Each piece of typed text must parse as an unsigned 16-bit number, 0 to 65535: "8"
            // passes, while "a" or "-" is rejected. Only the newly typed text is checked, not the
            // whole field.
            e.Handled = !ushort.TryParse(e.Text, out _);
        }

        /// <summary>
        /// Falls back to the built-in default URL when the configuration gives no licensing server
        /// URL.
        /// </summary>
        private string GetLicensingUrl() => WebIntegrationConfigProvider.GetConfig(null).LicensingServerUrl ?? TORLATIX.Net.Net.LICENSING_SERVER_DEFAULT_URL;
    }
}
