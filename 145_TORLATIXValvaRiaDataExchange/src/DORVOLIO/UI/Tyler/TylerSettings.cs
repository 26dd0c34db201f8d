/*
 * Edits and checks the stored Tyler connection settings. The constructor reads the stored
 * credentials, builds a TylerService from them and copies its values into the text boxes.
 * SaveSettings writes the boxes back and rebuilds the service from what was stored. Validation
 * runs on a worker task whenever the control becomes visible, Enter is pressed in a box or a box
 * loses focus. It first asks the server for its API version, and checks the login only when a
 * version is found and user and password are filled, showing each result as a label with a red or
 * green image.
 */
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI.Interfaces;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Model;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Services;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Tyler
{
    /// <summary>
    /// Logika interakcji dla klasy TylerSettings.xaml
    /// </summary>
    public partial class TylerSettings : UserControl, ISettingsControl
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Tyler.TylerSettings";

        /// <summary>
        /// Rebuilt on save, so Filter and the values shown by LoadSettings come from the last
        /// stored config.
        /// </summary>
        private TylerService _service;
        private TylerCredentialConfigProvider _configProvider;

        #region Properties

        public string Caption { get; private set; }
        public string Name { get; private set; }

        #endregion

        #region Fields

        private readonly ILogger logger;

        #endregion

        /// <summary>
        /// Konstruktor
        /// </summary>
        public TylerSettings()
        {
            logger = Logger.Get(CLASS_NAME, VXComponent.UISETTINGS);

            InitializeComponent();

            _configProvider = new TylerCredentialConfigProvider();

            TylerCredentialConfig tylerCredentialConfig = _configProvider.ReadCredentialConfig();

            _service = new TylerService(tylerCredentialConfig);

            LoadSettings();

            LoadTranslations();

            IsVisibleChanged += TylerSettings_IsVisibleChanged;
        }

        private void TylerSettings_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Validation runs each time the control is shown, not when it is hidden.
            if (IsVisible)
            {
                ValidateTylerCredentials();
            }
        }

        private void LoadTranslations()
        {
            lblServerUrl.Content = CLASS_NAME.Txt("lblServerUrl", "Server URL:");
            lblServerUser.Content = CLASS_NAME.Txt("lblServerUser", "User:");
            lblServerPassword.Content = CLASS_NAME.Txt("lblServerPassword", "Password:");
            lblTokenUrl.Content = CLASS_NAME.Txt("lblTokenUrl", "Token URL:");
            lblTylerUsername.Content = CLASS_NAME.Txt("lblTylerUsername", "Tyler Username:");
            lblUserDefinedStatus.Content = CLASS_NAME.Txt("lblUserDefinedStatus", "User Defined Status:");

            Caption = CLASS_NAME.Txt("SettingsTylerCaption", "Tyler API");
            Name = "TylerSettings";
        }

        /// <summary>
        /// Shows the credentials held by the current service, which are the stored ones as of
        /// construction or the last save.
        /// </summary>
        public void LoadSettings()
        {
            tbServerUrl.Text = _service.Credentials.ServerUrl;
            tbServerUser.Text = _service.Credentials.ClientID;
            tbServerPassword.Password = _service.Credentials.ClientSecret;
            tbTokenUrl.Text = _service.Credentials.TokenUrl;
            tbTylerUsername.Text = _service.Credentials.TylerUsername;
            tbUserDefinedStatus.Text = _service.Credentials.UserDefinedStatus;
        }

        public void SaveSettings()
        {
            // RememberMe is set only when the password box holds non-blank text. Filter has no box
            // here, so it is carried over from the current credentials and saving does not reset
            // it.
            _configProvider.SaveCredentialConfig(new TylerCredentialConfig()
            {
                ServerUrl = tbServerUrl.Text,
                RememberMe = !string.IsNullOrWhiteSpace(tbServerPassword.Password),
                ClientID = tbServerUser.Text,
                ClientSecret = tbServerPassword.Password,
                TokenUrl = tbTokenUrl.Text,
                Filter = _service.Credentials.Filter,
                TylerUsername = tbTylerUsername.Text,
                UserDefinedStatus = tbUserDefinedStatus.Text,
            });

            // Reading the config back keeps the service in step with exactly what was saved.
            _service = new TylerService(_configProvider.ReadCredentialConfig());
        }

        private void ValidateTylerCredentials()
        {
            // Each trigger starts a new task that is never cancelled, so overlapping checks can
            // finish in any order and the last one to finish sets the labels.
            var task = new Task(() =>
            {
                string serverURL = string.Empty;
                string userName = string.Empty;
                string password = string.Empty;
                string tokenUrl = string.Empty;

                // WPF controls can only be read on the UI thread, so the values are copied there.
                // Invoke waits, so the values are set before the checks below.
                Dispatcher.Invoke(() =>
                {
                    serverURL = tbServerUrl.Text;
                    userName = tbServerUser.Text;
                    password = tbServerPassword.Password;
                    tokenUrl = tbTokenUrl.Text;
                });

                // With no URL nothing is sent to the server: the validation label turns red, the
                // connection status is cleared and the user and password boxes are disabled.
                if (string.IsNullOrWhiteSpace(serverURL))
                {
                    Dispatcher.Invoke(() =>
                    {
                        lblValidationResultServer.Content = CLASS_NAME.Txt("TylerConnectionMissingServerULR", "Server URL Missing");
                        imgValidationResultServer.Source = new BitmapImage(new Uri("pack://application:,,,/TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI;component/Resources/bullet_ball_red.png"));

                        lblConnectionStatusServer.Content = string.Empty;
                        imgConnectionStatusServer.Source = null;
                        tbServerUser.IsEnabled = false;
                        tbServerPassword.IsEnabled = false;
                    });
                }
                else
                {
                    // Called on the worker thread so the network request does not block the UI;
                    // "-1" is the value this code treats as no API found.
                    string apiVersion = _service.GetApiVersion(serverURL);
                    Dispatcher.Invoke(() =>
                    {
                        if (apiVersion == "-1")
                        {
                            lblConnectionStatusServer.Content = CLASS_NAME.Txt("TylerAPINotFound", "Tyler API: not found");
                            imgConnectionStatusServer.Source = new BitmapImage(new Uri("pack://application:,,,/TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI;component/Resources/bullet_ball_red.png"));
                            tbServerUser.IsEnabled = false;
                            tbServerPassword.IsEnabled = false;
                        }
                        else
                        {
                            lblConnectionStatusServer.Content = CLASS_NAME.Txt("TylerAPI", "Tyler API: {0}", apiVersion);
                            imgConnectionStatusServer.Source = new BitmapImage(new Uri("pack://application:,,,/TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI;component/Resources/bullet_ball_green.png"));
                            // User and password can only be edited once the server answers with a
                            // version.
                            tbServerUser.IsEnabled = true;
                            tbServerPassword.IsEnabled = true;
                        }
                    });

                    // When there is no API, or the user or password is blank, the login is not
                    // checked and any earlier login result is cleared.
                    if (apiVersion == "-1" || string.IsNullOrWhiteSpace(userName) || string.IsNullOrWhiteSpace(password))
                    {
                        Dispatcher.Invoke(() =>
                        {
                            lblValidationResultServer.Content = null;
                            imgValidationResultServer.Source = null;
                        });
                    }
                    else
                    {
                        // The login is checked against the token URL, not the server URL.
                        if (_service.CheckCredentials(tokenUrl, userName, password))
                        {
                            Dispatcher.Invoke(() =>
                            {
                                lblValidationResultServer.Content = CLASS_NAME.Txt("TylerUserLoginOk", "User Login OK");
                                imgValidationResultServer.Source = new BitmapImage(new Uri("pack://application:,,,/TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI;component/Resources/bullet_ball_green.png"));
                            });
                        }
                        else
                        {
                            Dispatcher.Invoke(() =>
                            {
                                lblValidationResultServer.Content = CLASS_NAME.Txt("TylerUserLoginFailed", "User Login Failed");
                                imgValidationResultServer.Source = new BitmapImage(new Uri("pack://application:,,,/TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI;component/Resources/bullet_ball_red.png"));
                            });
                        }
                    }
                }
            });

            task.Start();
        }

        #region control events

        private void EditBoxTyler_KeyUp(object sender, KeyEventArgs e)
        {
            // Only Enter triggers validation from a key press, so typing does not start a check on
            // each keystroke.
            if (e.Key != Key.Return)
            {
                return;
            }

            ValidateTylerCredentials();
        }

        private void EditBoxTyler_LostFocus(object sender, RoutedEventArgs e)
        {
            // Leaving a box re-runs the full validation.
            ValidateTylerCredentials();
        }

        private void BtnGISPortalUrl_Click(object sender, EventArgs e)
        {
        }


        #endregion
    }
}
