/*
 * Provides a WPF settings panel where the user enters a GIS server URL, a portal URL and a token,
 * checks that the server is reachable, chooses an authentication mode, and enables the
 * fields-mapping dialog only after a validation succeeds. Service must be assigned before
 * LoadSettings or any validation runs, because both read and write Service.Credentials.
 * InitializeGIS and the radio-button clicks go through ValidationOptionChanged to
 * ValidateGISCredentials_Selected. That method probes the URL with ValidateAndGetGISUrl, tests for
 * unsecured access, and then runs the no-auth or token check on a background task, or asks for a
 * named-user login. Every outcome is shown through SetValidationResult, which marshals to the UI
 * thread with Dispatcher.Invoke so it can be called from either thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Interfaces;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Models;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.Models;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Cityworks;
using TORLATIX.ValvaRia.Template;
using Microsoft.Web.WebView2.Wpf;
using static TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.Models.CommonEnums;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Common;

/// <summary>
/// Interaction logic for GISAndMappingSettings.xaml
/// </summary>
public partial class GISAndMappingSettings
{
    #region Fields

    /// <summary>
    /// Translated tooltip text, filled in Translations_Authentication and put on the mapping button
    /// while a no-authentication check is running.
    /// </summary>
    private string _btnFieldsMappingToolTip;
    /// <summary>
    /// Scope passed to every Translation.Txt lookup in this class; the third argument of each
    /// lookup is the fallback text.
    /// </summary>
    private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Cityworks.GISAndMappingSettings";
    private string _platformGISFK;

    #endregion

    #region Properties

    public IGISService Service { get; set; }
    public string ServiceType { get; set; }

    /// <summary>
    /// Not called here; it is handed unchanged to the mapping form in OpenMappingForm.
    /// </summary>
    public Func<System.Threading.Tasks.Task<string>> GetGISForeignKeyDelegateAsync { get; set; }

    /// <summary>
    /// Invoked just before the mapping form opens, so the caller can pick up the credentials
    /// entered in this panel.
    /// </summary>
    public Action RefreshCredentials { get; set; }

    /// <summary>
    /// These three properties read the text boxes directly, so they must be read on the UI thread.
    /// </summary>
    public string GISPortalUrl => this.tbGISPortalUrl.Text;
    public string GISServerUrl => this.tbGISUrl.Text;
    public string GISToken => this.tbToken.Text;

    /// <summary>
    /// Foreign key used by the platform
    /// </summary>
    public string PlatformGISFK
    {
        get { return this._platformGISFK; }

        set { this._platformGISFK = value; }
    }

    #endregion

    /// <summary>
    /// Translations are applied after InitializeComponent because the labels and buttons they set
    /// only exist once the XAML is loaded.
    /// </summary>
    public GISAndMappingSettings()
    {
        this.InitializeComponent();

        this.LoadTranslations();
    }

    public void LoadSettings()
    {
        // Copies the stored credentials into the text boxes; the server URL is not validated until
        // a focus change, an Enter key or InitializeGIS.
        tbGISUrl.Text = Service.Credentials.GISServerUrl;
        tbGISPortalUrl.Text = Service.Credentials.GISPortalUrl;
        tbToken.Text = Service.Credentials.GISToken;

        // The mode comes only from whether a token is present: an empty or blank token checks
        // None, any other token checks Token. Named user is never preselected here.
        this.rbNone.IsChecked = string.IsNullOrWhiteSpace(this.GISToken);
        this.rbToken.IsChecked = !string.IsNullOrWhiteSpace(this.GISToken);
    }

    #region Private members

    private void LoadTranslations()
    {
        this.lblGISUrl.Content =
            TORLATIX.Core.Translation.Txt(CLASS_NAME, "lblServerUrl", "GIS API URL");

        this.lblGISUser.Content =
            TORLATIX.Core.Translation.Txt(CLASS_NAME, "lblPortalUrl", "Portal URL:");

        this.btnFieldsMapping.Content =
            TORLATIX.Core.Translation.Txt(CLASS_NAME,nameof(this.btnFieldsMapping), "Fields Mapping");

        Translations_Authentication();
    }

    #endregion

    #region Events GIS

    /// <summary>
    /// When the edit box containing the URL GIS loses the focus -> validate the URL
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void EditBoxUrlGIS_LostFocus(object sender, RoutedEventArgs e)
    {
        // Leaving the server URL box re-runs the full check for the selected authentication mode.
        this.ValidateGISCredentials_Selected();
    }

    /// <summary>
    /// When the edit box containing the URL GIS gets the focus and enter key is pressed-> validate the URL
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void EditBoxUrlGIS_KeyUp(object sender, KeyEventArgs e)
    {
        // Only Enter triggers validation, so typing in the box does not start a connection attempt
        // on every key.
        if (e.Key != Key.Return)
            return;

        this.ValidateGISCredentials_Selected();
    }

    private void EditBoxLoginGIS_KeyUp(object sender, KeyEventArgs e)
    {
        if (e.Key != Key.Return)
            return;

        // Enter in the login box, like the portal button below, opens the interactive login dialog
        // rather than validating the URL alone.
        this.ValidateGISCredentials_Login();
    }

    private void BtnGISPortalUrl_Click(object sender, RoutedEventArgs e)
    {
        this.ValidateGISCredentials_Login();
    }

    private void EditBoxTokenGIS_KeyUp(object sender, KeyEventArgs e)
    {
        if (e.Key != Key.Return)
            return;

        this.ValidateGISCredentials_Token();
    }

    private void EditBoxTokenGIS_LostFocus(object sender, RoutedEventArgs e)
    {
        // Leaving the token box revalidates only the token, not the authentication mode.
        this.ValidateGISCredentials_Token();
    }

    private void rbNone_Click(object sender, RoutedEventArgs e)
    {
        // All three radio buttons share one handler, which shows the matching panel and
        // revalidates.
        this.ValidationOptionChanged();
    }

    private void rbLogin_Click(object sender, RoutedEventArgs e)
    {
        this.ValidationOptionChanged();
    }

    private void rbToken_Click(object sender, RoutedEventArgs e)
    {
        this.ValidationOptionChanged();
    }


    private void OpenMappingForm(object sender, RoutedEventArgs e)
    {
        // Credentials are refreshed before the form is built, so the form's delegates see the
        // current values.
        RefreshCredentials?.Invoke();

        var amemappingForm = new DORVOLIOMappingForm
        {
            MappingFilePath = DORVOLIOMappingFileProvider.GetMappingFilePath(this.ServiceType),
            VxColumns = GetVXColumnsForPACP7(),
            GetFieldsForMappingDelegateAsync = async () => await this.Service.GetGISFieldsAsync(30000),
            GetGISForeignKeyDelegateAsync = this.GetGISForeignKeyDelegateAsync,
        };

        amemappingForm.ShowDialog();
    }

    private List<TORLATIX.Core.UI.Infrastructure.GridColumnInfo> GetVXColumnsForPACP7()
    {
        List<TORLATIX.Core.UI.Infrastructure.GridColumnInfo> vxColumns =
            new List<TORLATIX.Core.UI.Infrastructure.GridColumnInfo>();

        // A template with key "PACP-7" must exist; otherwise FirstOrDefault yields null and
        // reading TemplateId throws.
        TORLATIX.ValvaRia.Template.WCTemplate crittemplate =
            TORLATIX.ValvaRia.Template.TemplateCatalogProvider.GetWCTemplate(TemplateCatalogProvider.Instance.TemplateFiles.FirstOrDefault(tpl => tpl.TemplateKey == "PACP-7")!.TemplateId);

        // First throws if the template has no view with this exact name; only visible columns are
        // kept.
        var visibleDetailsColumns =
           crittemplate.Views.First(view => view.Name == "detail_s").ToColumnInfo(crittemplate)
               .Where(col => col.Visible);

        var visibleInspectionColumns =
           crittemplate.Views.First(view => view.Name == "detail_s_inspection").ToColumnInfo(crittemplate)
               .Where(col => col.Visible && col.BoundColumn.StartsWith("INS_") && !col.BoundColumn.Contains("|")); // remove the composite columns

        // Detail columns come first, followed by the inspection columns, in the order of their
        // views.
        vxColumns.AddRange(visibleDetailsColumns.Concat(visibleInspectionColumns));

        return vxColumns;
    }

    public void InitializeGIS()
    {
        // When the control is hosted without a WPF Application, one is created with explicit
        // shutdown, so closing the login or mapping windows does not end it.
        if (Application.Current == null)
        {
            Application app = new Application();
            app.ShutdownMode = ShutdownMode.OnExplicitShutdown;
        }
        // Validation runs before the inputs are disabled, so the disable call applies to the
        // synchronous part; a background check started from here can later re-enable them.
        ValidationOptionChanged();
        ValidationOpitonEnable(false);
    }

    #endregion

    #region Translations

    private void Translations_Authentication()
    {
        this.rbNone.Content =
            TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(this.rbNone), "None");

        this.rbLogin.Content =
            TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(this.rbLogin), "Named user");

        this.rbToken.Content =
            TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(this.rbToken), "Token");

        this.lblToken.Content =
          TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(this.lblToken), "Token:");

        this._btnFieldsMappingToolTip =
          TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(this._btnFieldsMappingToolTip), "A project must be opened to allow the application to have mappings");

    }

    #endregion

    #region Helper Methods


    /// <summary>
    /// Gets the URL in the textbox and validates it
    /// </summary>
    /// <param name="url">The validated URL, ending with a slash</param>
    private bool ValidateAndGetGISUrl(out string url)
    {
        // Can run on the UI thread or on a background task, so every control read and write below
        // goes through Dispatcher.Invoke.
        url = string.Empty;
        var gisApiUrl = string.Empty;

        this.Dispatcher.Invoke(() =>
        {
            gisApiUrl = this.tbGISUrl.Text;
        });

        // An empty URL clears the connection status, disables the mapping button and the
        // credential inputs, and reports failure without calling the service.
        if (string.IsNullOrWhiteSpace(gisApiUrl))
        {
            this.Dispatcher.Invoke(() =>
            {
                this.tblckValidationResultGIS.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "GISMissingServerURL", "Server URL Missing");
                this.imgValidationResultGIS.Source = new BitmapImage(new Uri("pack://application:,,,/TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI;component/Resources/bullet_ball_red.png"));
                this.lblConnectionStatusGIS.Content = string.Empty;
                this.imgConnectionStatusGIS.Source = null;
                this.btnFieldsMapping.IsEnabled = false;
                btnFieldsMapping.ToolTip = null;
                ValidationOpitonEnable(false);
            });
            return false;
        }


        // Normalizes the URL so it always ends in a slash, e.g. "host/api" becomes "host/api/".
        if (!gisApiUrl.EndsWith("/"))
        {
            gisApiUrl = $"{gisApiUrl}/";
        }

        // Try to connect to the GIS API
        var apiVersion = this.Service.CheckGISConnection(gisApiUrl, 30000);

        this.Dispatcher.Invoke(() =>
        {
            // The service returns "-1" when the API cannot be reached; the inputs are then locked
            // and the method returns false below.
            if (apiVersion == "-1")
            {
                lblConnectionStatusGIS.Content = TORLATIX.Core.Translation.Txt(CLASS_NAME, "GISAPINotFound", "GIS API: not found");
                imgConnectionStatusGIS.Source = new BitmapImage(new Uri("pack://application:,,,/TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI;component/Resources/bullet_ball_red.png"));
                this.btnFieldsMapping.IsEnabled = false;
                btnFieldsMapping.ToolTip = null;
                ValidationOpitonEnable(false);
                return;
            }

            // On success the returned version fills the {0} placeholder, and the normalized URL is
            // saved back into the service credentials.
            lblConnectionStatusGIS.Content = TORLATIX.Core.Translation.Txt(CLASS_NAME, "GISAPI", "GIS API: {0}", apiVersion);
            imgConnectionStatusGIS.Source = new BitmapImage(new Uri("pack://application:,,,/TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI;component/Resources/bullet_ball_green.png"));

            this.Service.Credentials.GISServerUrl = gisApiUrl;

            ValidationOpitonEnable(true);
        });

        if (apiVersion == "-1")
        {
            this.Dispatcher.Invoke(() =>
            {
                // Clears any earlier validation message so an older green result is not left next
                // to a red connection status.
                this.tblckValidationResultGIS.Text = null;
                this.imgValidationResultGIS.Source = null;
            });

            return false;
        }

        url = gisApiUrl;
        return true;
    }

    private StatusCodes ValidateCredentials(string apiUrl, string user, string password, out string[] messages)
    {
        // Messages start as an empty array, so callers can safely use FirstOrDefault, which yields
        // null when nothing was returned.
        messages = Array.Empty<string>();
        var resultStatuscode = StatusCodes.ErrorInternalError;

        // try to connect without credentials
        if (string.IsNullOrEmpty(user) && string.IsNullOrEmpty(password))
        {
            if (this.Service.CheckUnsecuredService(apiUrl, 30000))
            {
                resultStatuscode = StatusCodes.OK;
            }
        }

        // if it failed authenticate
        if (resultStatuscode != StatusCodes.OK)
        {
            // Authenticate on the GIS platform
            GenerateTokenResponse generateTokenResponse = this.Service.GetGisToken(apiUrl, user, password, 30000);
            // The status from token generation replaces the internal-error default, and its
            // messages are used only when they are not null.
            resultStatuscode = generateTokenResponse.StatusCodes;
            if (generateTokenResponse.Messages != null)
            {
                messages = generateTokenResponse.Messages;
            }
        }

        return resultStatuscode;
    }


    #endregion

    #region Validation

    /// <summary>
    /// Verifies if the platform url is reachable or not. -> No Authentication
    /// If it is not reachable, shows an error message.
    /// </summary>
    private void ValidateGISCredentials_None()
    {
        // Runs off the UI thread so the connection checks do not freeze the window; Start queues
        // it right away.
        var task = new System.Threading.Tasks.Task(() =>
        {
            if (!this.ValidateAndGetGISUrl(out var apiUrl))
                return;

            string user = string.Empty;
            string password = string.Empty;

            this.Dispatcher.Invoke(() =>
            {
                // The tooltip set here stays only if validation fails, because a successful
                // SetValidationResult clears it.
                this.btnFieldsMapping.ToolTip = _btnFieldsMappingToolTip;
            });

            // User and password are always empty here, so ValidateCredentials first tries
            // unsecured access and falls back to GetGisToken only if that fails.
            var successfullyAuthenticated = this.ValidateCredentials(apiUrl, user, password, out var messages) == StatusCodes.OK;

            this.SetValidationResult(successfullyAuthenticated, messages.FirstOrDefault(),
                TORLATIX.Core.Translation.Txt(CLASS_NAME, "GisValidNone", "No authorization is required"));
        });
        task.Start();
    }

    /// <summary>
    /// Verifies if the platformurl is reachable or not. -> Login
    /// </summary>
    private void ValidateGISCredentials_Login()
    {
        // Runs on the UI thread because it shows a modal window; a bad server URL or an empty
        // portal URL ends it without any message.
        var gisPortalUrl = this.tbGISPortalUrl.Text;

        if (!this.ValidateAndGetGISUrl(out var serverUrl) || string.IsNullOrEmpty(gisPortalUrl))
            return;

        var content = new CityworksNamedUserLoginControl();

        // When the authentication finished, retrieve the authentication result.
        var token = string.Empty;
        var errorMessage = string.Empty;

        var authenticationDialogFinished = false;
        // The dialog opens at least once and opens again only when the portal URL is rewritten
        // below.
        while (!authenticationDialogFinished)
        {
            authenticationDialogFinished = true;
            errorMessage = string.Empty;
            var window = new Window
            {
                Title = "My User Control Dialog",
                Content = content,
                Height = 600,
                Width = 600
            };

            // A handler is added each time the dialog is shown; it loads the portal page and
            // watches the page title, which carries the outcome.
            content.Loaded += async (sender, e) =>
            {
                await content.Initialize(gisPortalUrl).ConfigureAwait(true);

                content.webView.CoreWebView2.DocumentTitleChanged += (object? sender, object e) =>
                {
                    if (content.webView.CoreWebView2.DocumentTitle.StartsWith("token="))
                    {
                        // "token=" and "error=" are both six characters, so Substring(6) keeps
                        // only the value; a title of "token=abc" gives the token "abc".
                        token = content.webView.CoreWebView2.DocumentTitle.Substring(6);
                        window.Close();
                    }
                    else if (content.webView.CoreWebView2.DocumentTitle.StartsWith("error="))
                    {
                        errorMessage = TORLATIX.Core.Translation.Txt(CLASS_NAME, "PortalLoginError", "Error: ") + content.webView.CoreWebView2.DocumentTitle.Substring(6);
                        window.Close();
                    }
                };
            };

            window.ShowDialog();
            // Detaches the login control from the closed window so the same control can be hosted
            // by the next window in the loop.
            window.Content = null;
            // cityworks returns this error if the Portal Url is not correct -> In such case, append /sharing to open a login page.
            if (errorMessage.ToLower().Contains("unknown resource") && !gisPortalUrl.Contains("sharing"))
            {
                authenticationDialogFinished = false;
                // A URL without a trailing slash gets "/sharing" appended, while one ending in "/"
                // gets only "sharing"; the "sharing" check prevents a second retry.
                var separationCharactert = gisPortalUrl.EndsWith("/") ? string.Empty : "/";
                gisPortalUrl = $"{gisPortalUrl}{separationCharactert}sharing";
            }
        }

        // reset name of the host
        content.ClearPath();

        // A token from the dialog is checked against the server URL and copied into the token box
        // only when the server accepts it.
        if (!string.IsNullOrEmpty(token))
        {
            var respsoneOk =
                this.Service.CheckGisToken(serverUrl, token, out var validationMessage, 30000);
            if (respsoneOk)
            {
                tbToken.Text = token;
            }
            this.SetValidationResult(respsoneOk, validationMessage, TORLATIX.Core.Translation.Txt(CLASS_NAME, "GisValidToken", "Token is valid"));
            return;
        }

        // If the window was closed with neither a token nor an error, the previous validation
        // result stays as it was.
        if (!string.IsNullOrEmpty(errorMessage))
        {
            this.SetValidationResult(false, errorMessage, TORLATIX.Core.Translation.Txt(CLASS_NAME, "GisAuthenticationFromFail", "Authentication form returned error"));
        }
    }

    /// <summary>
    /// Verifies the entered token against the GIS server
    /// </summary>
    private void ValidateGISCredentials_Token()
    {
        // Runs on a background task; the token text is read through the dispatcher because it
        // cannot be read from this thread directly.
        var task = new System.Threading.Tasks.Task(() =>
        {
            if (!this.ValidateAndGetGISUrl(out var apiUrl))
                return;

            var gisToken = String.Empty;
            this.Dispatcher.Invoke(() =>
            {
                gisToken = this.tbToken.Text;
            });

            // Validate the entered token
            var respsoneOk =
                this.Service.CheckGisToken(apiUrl, gisToken, out var validationMessage, 30000);

            this.SetValidationResult(respsoneOk, validationMessage, TORLATIX.Core.Translation.Txt(CLASS_NAME, "GisValidToken", "Token is valid"));
        });
        task.Start();
    }

    private void SetValidationResult(bool isValid, string? error, string validInfo)
    {
        // Success shows validInfo with a green image, enables mapping and clears the tooltip.
        // Failure shows the error, which may be null, with a red image and leaves the tooltip as
        // it is.
        if (isValid)
        {
            this.Dispatcher.Invoke(() =>
            {
                this.tblckValidationResultGIS.Text = validInfo;
                this.imgValidationResultGIS.Source = new BitmapImage(new Uri("pack://application:,,,/TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI;component/Resources/bullet_ball_green.png"));
                this.btnFieldsMapping.IsEnabled = true;
                btnFieldsMapping.ToolTip = null;
            });
        }
        else
        {
            this.Dispatcher.Invoke(() =>
            {
                this.tblckValidationResultGIS.Text = error;
                this.imgValidationResultGIS.Source = new BitmapImage(new Uri("pack://application:,,,/TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI;component/Resources/bullet_ball_red.png"));
                this.btnFieldsMapping.IsEnabled = false;
            });
        }
    }

    private void ValidationOptionChanged()
    {
        // All three panels are collapsed first so only the checked mode's panel remains visible;
        // if no radio is checked, nothing is validated.
        this.wpNone.Visibility = Visibility.Collapsed;
        this.wpLogin.Visibility = Visibility.Collapsed;
        this.wpToken.Visibility = Visibility.Collapsed;

        if (this.rbNone.IsChecked == true)
        {
            this.wpNone.Visibility = Visibility.Visible;

            this.ValidateGISCredentials_Selected();
        }
        else if (this.rbLogin.IsChecked == true)
        {
            this.wpLogin.Visibility = Visibility.Visible;

            this.ValidateGISCredentials_Selected();
        }
        else if (this.rbToken.IsChecked == true)
        {
            this.wpToken.Visibility = Visibility.Visible;

            this.ValidateGISCredentials_Selected();
        }
    }

    /// <summary>
    /// Locks or unlocks the portal URL and token boxes together, depending on whether the server
    /// URL was reached.
    /// </summary>
    private void ValidationOpitonEnable(bool enable)
    {
        this.tbGISPortalUrl.IsEnabled = enable;
        this.tbToken.IsEnabled = enable;
    }

    private void ValidateGISCredentials_Selected()
    {
        if (!this.ValidateAndGetGISUrl(out var apiUrl))
            return;

        // If the server needs no authentication, the login options are hidden and None is forced.
        // Setting IsChecked in code does not raise Click, so this does not re-enter
        // ValidationOptionChanged.
        if (this.Service.CheckUnsecuredService(apiUrl, 30000))
        {
            this.SetValidationResult(true, null, TORLATIX.Core.Translation.Txt(CLASS_NAME, "GisValidNone", "No authorization is required"));

            this.wpGisLoginOptions.Visibility = Visibility.Hidden;
            this.grdLoginAll.Visibility = Visibility.Hidden;

            if (this.rbNone.IsChecked != true)
            {
                this.rbNone.IsChecked = true;
            }
        }
        else
        {
            this.wpGisLoginOptions.Visibility = Visibility.Visible;
            this.grdLoginAll.Visibility = Visibility.Visible;
        }

        // After the branch above, the mode that is now checked decides the next step; a forced
        // None therefore runs the no-auth check on a background task.
        if (this.rbNone.IsChecked == true)
        {
            this.ValidateGISCredentials_None();
        }
        else if (this.rbLogin.IsChecked == true)
        {
            // Named-user mode cannot be checked without the interactive dialog, so it is shown as
            // failed and mapping stays disabled until the user logs in again.
            this.SetValidationResult(false, TORLATIX.Core.Translation.Txt(CLASS_NAME, "CredentialsRefresh", "Credentials need to be refreshed"), null);
        }
        else if (this.rbToken.IsChecked == true)
        {
            this.ValidateGISCredentials_Token();
        }
    }


    #endregion

}
