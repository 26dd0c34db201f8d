// The Lucity page of VX's settings dialog (113 SettingsDialog.cs:543), declared by no folder:
// written from that caller, the sibling pages (CityworksSettings, TylerSettings) and the Lucity
// settings helper it was made for (DORVOLIO/UI/Lucity/LucitySettingsConfiguration.Create).
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using TORLATIX.Core;
using TORLATIX.Core.UI.Interfaces;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Lucity;
using TORLATIX.ValvaRia.DataExchange.Lucity.Services;

namespace TORLATIX.ValvaRia.DataExchange.Lucity.UI
{
    /// <summary>
    /// The Lucity connection: server URL, OAuth client ID and secret, the web video link written
    /// into exported observations and the work order filter. Shown, it checks the server and the
    /// client credentials; Save writes Lucity.conf through LucityService.
    /// </summary>
    public class LucitySettings : UserControl, ISettingsControl
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Lucity.UI.LucitySettings";

        private LucityService _service = new LucityService();
        private readonly TextBox _serverUrl = new TextBox();
        private readonly TextBox _clientId = new TextBox();
        private readonly PasswordBox _clientSecret = new PasswordBox();
        private readonly TextBox _webVideoLink = new TextBox();
        private readonly TextBox _workOrderFilter = new TextBox();
        private readonly Label _status = new Label();

        public string Caption { get; private set; }
        public new string Name { get; private set; }

        public LucitySettings()
        {
            Caption = Translation.Txt(CLASS_NAME, "SettingsLucityCaption", "Lucity API");
            Name = "LucitySettings";

            var grid = new Grid { Margin = new Thickness(10) };
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            AddRow(grid, Translation.Txt(CLASS_NAME, "lblServerUrl", "Server URL:"), _serverUrl);
            AddRow(grid, Translation.Txt(CLASS_NAME, "lblClientId", "Client ID:"), _clientId);
            AddRow(grid, Translation.Txt(CLASS_NAME, "lblClientSecret", "Client secret:"), _clientSecret);
            AddRow(grid, Translation.Txt(CLASS_NAME, "lblPrimaryWebVideoLink", "Web video link:"), _webVideoLink);
            AddRow(grid, Translation.Txt(CLASS_NAME, "lblWorkOrderFilter", "Work order filter:"), _workOrderFilter);
            AddRow(grid, string.Empty, _status);
            Content = grid;

            LoadSettings();
            IsVisibleChanged += (s, e) =>
            {
                if (IsVisible)
                    ValidateCredentials();
            };
        }

        private static void AddRow(Grid grid, string caption, FrameworkElement field)
        {
            var row = grid.RowDefinitions.Count;
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            var label = new Label { Content = caption };
            Grid.SetRow(label, row);
            Grid.SetRow(field, row);
            Grid.SetColumn(field, 1);
            field.Margin = new Thickness(2);
            grid.Children.Add(label);
            grid.Children.Add(field);
        }

        public void LoadSettings()
        {
            var credentials = _service.Credentials;
            _serverUrl.Text = string.IsNullOrWhiteSpace(credentials.BaseUrl) ? credentials.ServerUrl : credentials.BaseUrl;
            _clientId.Text = credentials.ClientId;
            _clientSecret.Password = credentials.ClientSecret;
            _webVideoLink.Text = credentials.PrimaryWebVideoLink;
            _workOrderFilter.Text = credentials.WorkOrderFilter;
        }

        public void SaveSettings()
        {
            _service.SaveCredentialConfig(LucitySettingsConfiguration.Create(_service.Credentials, _serverUrl.Text, _clientId.Text, _clientSecret.Password, _webVideoLink.Text, _workOrderFilter.Text));
            // The stored values are read back, so later checks use what was saved.
            _service = new LucityService();
        }

        /// <summary>
        /// Checks in the background that the server answers and that it accepts the client
        /// credentials, and shows the outcome.
        /// </summary>
        private void ValidateCredentials()
        {
            var serverUrl = _serverUrl.Text;
            var clientId = _clientId.Text;
            var clientSecret = _clientSecret.Password;
            if (string.IsNullOrWhiteSpace(serverUrl))
            {
                _status.Content = null;
                return;
            }
            var service = _service;
            Task.Run(() =>
            {
                string text;
                if (service.CheckConnection(serverUrl) < 0)
                    text = Translation.Txt(CLASS_NAME, "LucityServerUnreachable", "Server not reachable");
                else if (string.IsNullOrWhiteSpace(clientId) || string.IsNullOrWhiteSpace(clientSecret))
                    text = Translation.Txt(CLASS_NAME, "LucityServerOk", "Server OK");
                else if (service.CheckCredentials(serverUrl, clientId, clientSecret, out var message))
                    text = Translation.Txt(CLASS_NAME, "LucityLoginOk", "Client login OK");
                else
                    text = Translation.Txt(CLASS_NAME, "LucityLoginFailed", "Client login failed\n{0}", message);
                Dispatcher.Invoke(() => _status.Content = text);
            });
        }
    }
}
