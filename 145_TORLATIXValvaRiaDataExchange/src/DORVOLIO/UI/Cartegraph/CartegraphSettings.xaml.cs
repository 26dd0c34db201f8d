/*
 * Settings page that edits the server URL, user, password and web link, saves them through
 * CartegraphService, and checks them while the user types. Credential checks run from key and
 * focus handlers. Web link checks run 500 ms after the last key, using a timer that is restarted
 * on each key. Both checks run their work on a thread-pool task and read and write controls
 * through Dispatcher.Invoke. A version counter makes a credential check skip its later UI updates
 * once a newer check has started. The first time the control becomes visible, it validates both
 * fields and then initializes the GIS panel.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Model;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Services;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Interfaces;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Services;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Common;
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Cartegraph
{
    /// <summary>
    /// Interaction logic for CartegraphSettings.xaml
    /// </summary>
    public partial class CartegraphSettings : UserControl, TORLATIX.Core.UI.Interfaces.ISettingsControl
    {
        /// <summary>
        /// Scope key passed to every Translation.Txt lookup in this class.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Cartegraph.CartegraphSettings";

        #region Public properties

        public string Caption { get; private set; }
        public string Name { get; private set; }

        #endregion

        /// <summary>
        /// Limits the validation and GIS initialization in the visibility handler to the first time
        /// the control is shown.
        /// </summary>
        private bool _firstShow = true;
        private readonly CartegraphService _cartegraphService;
        private DispatcherTimer _webLinkDebounceTimer;
        /// <summary>
        /// Incremented by each ValidateCredentials call. If run 1 is still waiting on
        /// CheckConnection when run 2 starts, run 1 then sees 1 != 2 and returns without touching
        /// the UI.
        /// </summary>
        private int _credentialCheckVersion;

        /// <summary>
        /// These two images are shared by the connection, login and web link indicators. Null
        /// clears an indicator.
        /// </summary>
        private BitmapImage _validationFailImg = new BitmapImage(new Uri("pack://application:,,,/TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI;component/Resources/bullet_ball_red.png"));
        private BitmapImage _validationSuccessImg = new BitmapImage(new Uri("pack://application:,,,/TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI;component/Resources/bullet_ball_green.png"));

        public CartegraphSettings()
        {
            InitializeComponent();
            _cartegraphService = new CartegraphService();

            // Initialize the debounce timer for WebLink validation
            _webLinkDebounceTimer = new DispatcherTimer();
            _webLinkDebounceTimer.Interval = TimeSpan.FromMilliseconds(500);
            // The handler stops the timer before validating, so it fires once per pause in typing
            // rather than every 500 ms.
            _webLinkDebounceTimer.Tick += async (s, e) =>
            {
                _webLinkDebounceTimer.Stop();
                await ValidateWebLink();
            };

            // Initialize GIS panel
            gisAndMappingPanel.Service = new GISService((IGISCredentials)_cartegraphService.Credentials);
            gisAndMappingPanel.ServiceType = "CARTEGRAPH";
            gisAndMappingPanel.RefreshCredentials = RefreshGisCredentials;

            // The boxes are filled with the stored values before the first-show handler is
            // attached, so its first validation checks the saved settings.
            LoadSettings();
            LoadTranslations();

            this.IsVisibleChanged += CartegraphSettings_IsVisibleChanged;
        }

        private async void CartegraphSettings_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.IsVisible && _firstShow == true)
            {
                // Credentials are checked first, then the web link, and only then is the GIS panel
                // initialized.
                await ValidateCredentials();
                await ValidateWebLink();
                gisAndMappingPanel.InitializeGIS();
                _firstShow = false;
            }
        }

        private void LoadTranslations()
        {
            lblServerUrl.Content = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ServerUrl", "Server URL:");
            lblServerUser.Content = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ServerUser", "User:");
            lblServerPassword.Content = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ServerPassword", "Password:");
            // Caption and Name are fixed strings, not translated.
            Caption = "Cartegraph";
            Name = "CartegraphSettings";
        }

        /// <summary>
        /// Copies the stored credentials into the boxes and has the GIS panel load its own fields.
        /// No validation runs here.
        /// </summary>
        public void LoadSettings()
        {
            tbServerUrl.Text = _cartegraphService.Credentials.ServerUrl;
            tbServerUser.Text = _cartegraphService.Credentials.Login;
            tbServerPassword.Password = _cartegraphService.Credentials.Password;
            tbWebLink.Text = _cartegraphService.Credentials.WebLink;

            gisAndMappingPanel.LoadSettings();
        }

        /// <summary>
        /// Saves the current box values together with the GIS values held by the panel.
        /// </summary>
        public void SaveSettings()
        {
            _cartegraphService.SaveCredentialConfig(new CartegraphCredentialConfig
            {
                ServerUrl = tbServerUrl.Text,
                Login = tbServerUser.Text,
                Password = tbServerPassword.Password,
                WebLink = tbWebLink.Text,
                GISServerUrl = gisAndMappingPanel.GISServerUrl,
                GISPortalUrl = gisAndMappingPanel.GISPortalUrl,
                GISToken = gisAndMappingPanel.GISToken,
            });

            // The panel's service is rebuilt from Credentials as read after saving, then the panel
            // is reinitialized so it uses the new values.
            gisAndMappingPanel.Service = new GISService((IGISCredentials)_cartegraphService.Credentials);
            gisAndMappingPanel.InitializeGIS();
        }

        /// <summary>
        /// Gives the panel a service built only from the GIS values on screen, without saving.
        /// Server URL, login and password stay unset in this config.
        /// </summary>
        private void RefreshGisCredentials()
        {
            // Create a temporary instance with current UI values for testing
            var tempConfig = new CartegraphCredentialConfig
            {
                GISServerUrl = gisAndMappingPanel.GISServerUrl,
                GISPortalUrl = gisAndMappingPanel.GISPortalUrl,
                GISToken = gisAndMappingPanel.GISToken,
            };
            gisAndMappingPanel.Service = new GISService((IGISCredentials)tempConfig);
        }

        #region Validation

        private async void EditBox_LostFocus(object sender, RoutedEventArgs e)
        {
            await ValidateCredentials();
        }

        private async void EditBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Only Enter starts a check from this handler. Other keys are ignored.
            if (e.Key == Key.Return)
            {
                await ValidateCredentials();
            }
        }

        private async void TbServerUrl_KeyUp(object sender, KeyEventArgs e)
        {
            // Every key starts a full check with no delay. The version counter keeps later UI
            // updates to the newest run.
            await ValidateCredentials();
        }

        /// <summary>
        /// Restarting on each key delays validation until 500 ms after the last key. Keys at 0, 200
        /// and 400 ms give one check at about 900 ms.
        /// </summary>
        private void WebLink_KeyUp(object sender, KeyEventArgs e)
        {
            // Debounce WebLink validation while typing
            _webLinkDebounceTimer.Stop();
            _webLinkDebounceTimer.Start();

        }

        private async void WebLink_LostFocus(object sender, RoutedEventArgs e)
        {
            // The debounce timer is not stopped here, so a pending tick still runs a second check
            // after this one.
            await ValidateWebLink();
        }

        private async Task ValidateCredentials()
        {
            var version = ++_credentialCheckVersion;
            // The async lambda is wrapped in a Task<Task> that is unwrapped below, so awaiting it
            // waits for the checks to finish.
            var t = new Task<Task>(async () =>
            {
                string serverURL = string.Empty;
                string userName = string.Empty;
                string password = string.Empty;
                // The controls belong to the UI thread, so their values are read through the
                // dispatcher into locals.
                this.Dispatcher.Invoke(() =>
                {
                    // Remove the / from the end of the URL
                    serverURL = tbServerUrl.Text;
                    if (serverURL.EndsWith("/"))
                        serverURL = serverURL.TrimEnd('/');

                    userName = tbServerUser.Text;
                    password = tbServerPassword.Password;
                });

                // With no URL, it shows the missing message, clears the connection status and
                // disables the user and password boxes. This branch runs before any version check.
                if (string.IsNullOrWhiteSpace(serverURL))
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        lblValidationResult.Content = TORLATIX.Core.Translation.Txt(CLASS_NAME, "CartegraphConnectionMissingServerULR", "Server URL Missing");
                        imgValidationResult.Source = _validationFailImg;
                        imgConnectionStatus.Source = null;
                        lblConnectionStatus.Content = string.Empty;
                        tbServerUser.IsEnabled = false;
                        tbServerPassword.IsEnabled = false;
                    });
                    return;
                }

                var cartegraphAPIOnline = await _cartegraphService.CheckConnection(serverURL);
                // Skips the UI update and the login check if a newer ValidateCredentials call
                // started during the await.
                if (version != _credentialCheckVersion) return;
                this.Dispatcher.Invoke(() =>
                {
                    if (cartegraphAPIOnline == true)
                    {
                        // The bool is the format argument, so the default text reads "Cartegraph
                        // API: True".
                        lblConnectionStatus.Content = TORLATIX.Core.Translation.Txt(CLASS_NAME, "CartegraphAPI", "Cartegraph API: {0}", cartegraphAPIOnline);
                        imgConnectionStatus.Source = _validationSuccessImg;
                        tbServerUser.IsEnabled = true;
                        tbServerPassword.IsEnabled = true;
                    }
                    else
                    {
                        lblConnectionStatus.Content = TORLATIX.Core.Translation.Txt(CLASS_NAME, "CartegraphAPINotFound", "Cartegraph API: not found");
                        imgConnectionStatus.Source = _validationFailImg;
                        tbServerUser.IsEnabled = false;
                        tbServerPassword.IsEnabled = false;
                    }
                });

                // If the API is unreachable or either field is blank, the login result is cleared
                // rather than marked failed.
                if (cartegraphAPIOnline == false ||
                    string.IsNullOrWhiteSpace(userName) ||
                    string.IsNullOrWhiteSpace(password))
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        lblValidationResult.Content = null;
                        imgValidationResult.Source = null;
                    });

                    return;
                }

                // Validate the credentials against the server
                var credCheckResult = await _cartegraphService.CheckCredentials(serverURL, userName, password);
                // A second version check covers a newer call that started during the login
                // request.
                if (version != _credentialCheckVersion) return;
                if (credCheckResult.isValid == true)
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        lblValidationResult.Content = TORLATIX.Core.Translation.Txt(CLASS_NAME, "CartegraphUserLoginOk", "User Login OK");
                        imgValidationResult.Source = _validationSuccessImg;
                    });
                }
                else
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        // A null reason is also not equal to string.Empty, so it takes this branch
                        // too, with the success icon.
                        if (credCheckResult.reason != string.Empty)
                        {
                            lblValidationResult.Content = TORLATIX.Core.Translation.Txt(CLASS_NAME, "CartegraphUserLoginOkWithError", "User Login OK with error\n{0}", credCheckResult.reason);
                            imgValidationResult.Source = _validationSuccessImg;
                        }
                        else
                        {
                            lblValidationResult.Content = TORLATIX.Core.Translation.Txt(CLASS_NAME, "CartegraphUserLoginFailed", "User Login Failed");
                            imgValidationResult.Source = _validationFailImg;
                        }
                    });
                }
            });

            // Start queues the outer lambda on the thread pool. Unwrap gives a task that completes
            // when the lambda's async body finishes.
            t.Start();
            try
            {
                await t.Unwrap();
            }
            catch (Exception)
            {
                // The status shown by the last completed step stays in place.
            }
        }

        /// <summary>
        /// Validates the WebLink field by checking the server status with an HTTP GET request
        /// and then checking the link itself.
        /// Updates the UI based on validation result.
        /// </summary>
        private async Task ValidateWebLink()
        {
            // The async lambda is wrapped in a Task<Task> that is unwrapped below, so awaiting it
            // waits for the checks to finish.
            var t = new Task<Task>(async () =>
            {
                string webLink = string.Empty;
                // Every path below assigns this value before it is read.
                bool isOnline = true;
                this.Dispatcher.Invoke(() =>
                {
                    webLink = tbWebLink.Text;
                });

                // Remove trailing slash if present
                if (webLink.EndsWith("/"))
                    webLink = webLink.TrimEnd('/');

                // Check if the WebLink server is online by requesting its status
                try
                {
                    // Empty or relative text makes the Uri constructor throw, and the catch below
                    // then treats the server as offline.
                    var uri = new Uri(webLink);
                    var uriWithoutPath = $"{uri.GetLeftPart(UriPartial.Authority)}";
                    using (var httpClient = new HttpClient())
                    {
                        var response = await httpClient.GetAsync($"{uriWithoutPath.Trim('/')}/api/status");

                        // Only 200 counts as online. Any other status, such as 404, is handled
                        // like a failed request.
                        isOnline = (response.StatusCode == System.Net.HttpStatusCode.OK);
                    };
                }
                catch
                {
                    isOnline = false;
                }

                // When the server is offline the status label and icon are cleared.
                if (isOnline == false)
                {
                    // When offline, the label and icon are cleared, so no message is shown either
                    // way.
                    this.Dispatcher.Invoke(() =>
                    {
                        lblWebLinkStatus.Content = string.Empty;
                        imgWebLinkValidation.Source = null;
                    });
                    return;
                }

                // An empty or null message means the link is valid. Any other text is shown as the
                // failure reason.
                var validationMessage = await _cartegraphService.CheckWebLink(webLink);

                this.Dispatcher.Invoke(() =>
                {
                    if (!string.IsNullOrEmpty(validationMessage))
                    {
                        // Validation failed - show red icon and error message
                        lblWebLinkStatus.Content = validationMessage;
                        imgWebLinkValidation.Source = _validationFailImg;
                    }
                    else
                    {
                        // Validation succeeded - show green icon
                        lblWebLinkStatus.Content = TORLATIX.Core.Translation.Txt(CLASS_NAME, "WebLinkOK", "Project on the Web");
                        imgWebLinkValidation.Source = _validationSuccessImg;
                    }
                });
            });

            t.Start();
            try
            {
                await t.Unwrap();
            }
            catch (Exception)
            {
                // The status shown by the last completed step stays in place.
            }
        }

        #endregion
    }
}
