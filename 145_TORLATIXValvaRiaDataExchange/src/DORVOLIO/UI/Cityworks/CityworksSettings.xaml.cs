/*
 * Provides the Cityworks settings page, which edits server, login, media path, asset type and work
 * order template. The GIS part goes to the embedded panel, which gets a GISService built from the
 * same credentials. Each time the page becomes visible it checks the server and login in the
 * background and, while the template list is still empty, loads the templates for the asset type.
 * UseCurrentCredentials rebuilds the services from unsaved UI values for these checks.
 * SaveSettings persists the UI values and rebuilds from what storage returns.
 */
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI.Interfaces;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Interfaces;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Services;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Services;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Cityworks
{
    public partial class CityworksSettings : UserControl, ISettingsControl
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Cityworks.CityworksSettings";

        public string Caption { get; private set; }
        public string Name { get; private set; }

        private CityworksService _service;
        public ObservableCollection<WOTemplateName> WorkOrderTemplates { get; private set; }  = new ObservableCollection<WOTemplateName>();
        /// <summary>
        /// Default text for the None entry, replaced by the translated text in LoadTranslations;
        /// SetWorkOrderTemplates reads it on every rebuild.
        /// </summary>
        private string _workOrderTemplateNoneText = "(None)";
        private CityworksCredentialConfigProvider _configProvider;
        /// <summary>
        /// Null until the list is first rebuilt; after that it always refers to the None instance
        /// now in WorkOrderTemplates, because each rebuild makes a new one.
        /// </summary>
        private WOTemplateName _noneWorkOrderTemplate;

        private readonly ILogger _logger;

        public CityworksSettings()
        {
            _logger = Logger.Get(CLASS_NAME, VXComponent.DataExchange);
            InitializeComponent();
            _configProvider = new CityworksCredentialConfigProvider();
            // Starts from saved credentials. UseCurrentCredentials and SaveSettings later replace
            // it, and each time they also give the GIS panel a new GISService.
            _service = new CityworksService(_configProvider.ReadCredentialConfig());

            // Initialize GISAndMappingPanel with service and GIS foreign key delegate
            gisAndMappingPanel.Service = new GISService(_service.Credentials);
            gisAndMappingPanel.ServiceType = "CITYWORKS";
            // The lambda reads the _service field when it is called, not when it is assigned, so
            // it follows later service replacements.
            gisAndMappingPanel.GetGISForeignKeyDelegateAsync = async () => await _service.GetCityworksToGISForeignKeyAsync();
            // Lets the panel have both services rebuilt from the current, unsaved UI values.
            gisAndMappingPanel.RefreshCredentials = UseCurrentCredentials;

            LoadSettings();
            LoadTranslations();
            // Validation and GIS initialization run each time the page becomes visible, not once
            // at construction.
            IsVisibleChanged += (sender, e) =>
            {
                if (IsVisible)
                {
                    ValidateCityworksCredentials();
                    gisAndMappingPanel.InitializeGIS();
                }
            };
        }

        private void LoadTranslations()
        {

            lblServerUrl.Content = Translation.Txt(CLASS_NAME, "lblServerUrl", "Server URL:");
            lblServerUser.Content = Translation.Txt(CLASS_NAME, "lblServerUser", "User:");
            lblServerPassword.Content = Translation.Txt(CLASS_NAME, "lblServerPassword", "Password:");
            lblMediaPath.Content = Translation.Txt(CLASS_NAME, "lblMediaPath", "Export media path:");
            lblAssetType.Content = Translation.Txt(CLASS_NAME, "lblAssetType", "Asset Type Code:");
            lblWorkOrderTemplate.Content = Translation.Txt(CLASS_NAME, "lblWorkOrderTemplate", "WorkOrder Template:");
            _workOrderTemplateNoneText = Translation.Txt(CLASS_NAME, "lblWorkOrderTemplateNone", "(None)");

            Caption = Translation.Txt(CLASS_NAME, "SettingsCitiworksCaption", "Cityworks API");
            // Name is a fixed identifier and, unlike Caption, is not translated.
            Name = "CityworksSettings";
        }

        /// <summary>
        /// The media path is read only when the credentials are a CityworksCredentialConfig;
        /// otherwise the box gets null. The template selection is not set here but after templates
        /// are fetched.
        /// </summary>
        public void LoadSettings()
        {
            tbServerUrl.Text = _service.Credentials.ServerUrl;
            tbServerUser.Text = _service.Credentials.Login;
            tbServerPassword.Password = _service.Credentials.Password;
            tbMediaPath.Text = (_service.Credentials as CityworksCredentialConfig)?.PathToMedia;
            tbAssetType.Text = _service.Credentials.GISAssetType;
            // Delegate loading the GIS and Mapping settings to the control.
            gisAndMappingPanel.LoadSettings();
        }

        /// <summary>
        /// Builds a config from the UI but does not save it. RememberMe is true only when a
        /// non-blank password was typed. Filter has no field on the page, so it is copied from the
        /// current credentials.
        /// </summary>
        private CityworksCredentialConfig GenerateCurrentCredentialConfig()
        {
            var selectedTemplate = cbWorkOrderTemplateList.SelectedItem as WOTemplateName;
            // The resolver gets the combo selection, the stored id and the None entry, which is
            // still null until the list is first rebuilt.
            var wOTemplateId = WorkOrderTemplateSelectionResolver.ResolveTemplateIdForSave(
                selectedTemplate,
                _service.Credentials.WOTemplateId,
                _noneWorkOrderTemplate);

            var newConfig = new CityworksCredentialConfig
            {
                // Always update the server URL and login credentials from the UI.
                ServerUrl = tbServerUrl.Text,
                RememberMe = !string.IsNullOrWhiteSpace(tbServerPassword.Password),
                Login = tbServerUser.Text,
                Password = tbServerPassword.Password,
                PathToMedia = tbMediaPath.Text,
                GISServerUrl = gisAndMappingPanel.GISServerUrl,
                GISToken = gisAndMappingPanel.GISToken,
                GISPortalUrl = gisAndMappingPanel.GISPortalUrl,
                GISAssetType = tbAssetType.Text,
                WOTemplateId = wOTemplateId,
                Filter = _service.Credentials.Filter
            };

            return newConfig;
        }

        /// <summary>
        /// Used before fetching templates and by the GIS panel; it replaces the live services only
        /// and writes nothing to storage.
        /// </summary>
        public void UseCurrentCredentials()
        {
            // Generate a new configuration record from the current UI values.
            var newConfig = GenerateCurrentCredentialConfig();

            // Create the service based on the new credentials.
            _service = new CityworksService(newConfig);
            gisAndMappingPanel.Service = new GISService(_service.Credentials);
        }

        /// <summary>
        /// Re-reading after the save makes the service use exactly what the provider returns, not
        /// the in-memory config.
        /// </summary>
        public void SaveSettings()
        {
            // Write the newly composed configuration to persistent storage.
            _configProvider.SaveCredentialConfig(GenerateCurrentCredentialConfig());

            // Refresh currently used credentials so the service always matches the latest settings.
            _service = new CityworksService(_configProvider.ReadCredentialConfig());
            gisAndMappingPanel.Service = new GISService(_service.Credentials);
        }

        private void ValidateCityworksCredentials()
        {
            // The async lambda is taken as an Action, so the Task counts as finished at the first
            // await, and the credential check after it runs on without being tracked by this Task.
            var task = new System.Threading.Tasks.Task(async () =>
            {
                string serverURL = string.Empty;
                string userName = string.Empty;
                string password = string.Empty;

                // Controls belong to the UI thread, so their values are copied out through the
                // Dispatcher before any network call.
                Dispatcher.Invoke(() =>
                {
                    serverURL = tbServerUrl.Text;
                    userName = tbServerUser.Text;
                    password = tbServerPassword.Password;
                });

                // A blank URL stops here: the server is marked missing, the connection status is
                // cleared, and the user, password, asset type and template fields are disabled.
                if (string.IsNullOrWhiteSpace(serverURL))
                {
                    Dispatcher.Invoke(() =>
                    {
                        lblValidationResultServer.Content = Translation.Txt(CLASS_NAME, "CityworksConnectionMissingServerULR", "Server URL Missing");
                        imgValidationResultServer.Source = new BitmapImage(new Uri("pack://application:,,,/TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI;component/Resources/bullet_ball_red.png"));
                        lblConnectionStatusServer.Content = string.Empty;
                        imgConnectionStatusServer.Source = null;
                        tbServerUser.IsEnabled = false;
                        tbServerPassword.IsEnabled = false;
                        tbAssetType.IsEnabled = false;
                        cbWorkOrderTemplateList.IsEnabled = false;
                    });
                    return;
                }

                // CheckConnection reports an unreachable API as the string -1; any other string is
                // shown as the API version and re-enables the fields.
                var apiVersion = _service.CheckConnection(serverURL);
                Dispatcher.Invoke(() =>
                {
                    if (apiVersion == "-1")
                    {
                        lblConnectionStatusServer.Content =
                            Translation.Txt(CLASS_NAME, "CityworksAPINotFound", "Cityworks API: not found");
                        imgConnectionStatusServer.Source =
                            new BitmapImage(new Uri(
                                "pack://application:,,,/TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI;component/Resources/bullet_ball_red.png"));
                        
                        tbServerUser.IsEnabled = false;
                        tbServerPassword.IsEnabled = false;
                        tbAssetType.IsEnabled = false;
                        cbWorkOrderTemplateList.IsEnabled = false;
                    }
                    else
                    {
                        lblConnectionStatusServer.Content = Translation.Txt(CLASS_NAME, "CityworksAPI", "Cityworks API: {0}", apiVersion);
                        imgConnectionStatusServer.Source =
                            new BitmapImage(new Uri(
                                "pack://application:,,,/TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI;component/Resources/bullet_ball_green.png"));
                        tbServerUser.IsEnabled = true;
                        tbServerPassword.IsEnabled = true;
                        tbAssetType.IsEnabled = true;
                        cbWorkOrderTemplateList.IsEnabled = true;
                    }
                });

                // When the API is unreachable, or the user or password is blank, the login result
                // is cleared rather than marked failed, and no credential request is sent.
                if ((apiVersion == "-1") || (string.IsNullOrWhiteSpace(userName) || (string.IsNullOrWhiteSpace(password))))
                {
                    Dispatcher.Invoke(() =>
                    {
                        lblValidationResultServer.Content = null;
                        imgValidationResultServer.Source = null;
                    });
                    return;
                }

                var checkResult = await _service.CheckCredentialsAsync(serverURL, userName, password);
                // A null Value and an empty collection both count as a failed login, since the
                // lifted comparison null > 0 is false.
                if (checkResult.Value?.Count > 0)
                {
                    Dispatcher.Invoke(() =>
                    {
                        lblValidationResultServer.Content = Translation.Txt(CLASS_NAME, "CityworksUserLoginOk", "User Login OK");
                        imgValidationResultServer.Source = new BitmapImage(new Uri("pack://application:,,,/TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI;component/Resources/bullet_ball_green.png"));

                        // Templates are fetched here only while the list is empty; later refreshes
                        // come from leaving the asset type box. The fetch sits inside the
                        // Dispatcher call because it reads the asset type box and changes
                        // WorkOrderTemplates and the combo selection; its errors are logged, not
                        // shown.
                        if (WorkOrderTemplates.Count == 0)
                        {
                            try {
                                FetchTemplates();
                            } catch(Exception ex) {
                                _logger.Exception(ex, "FetchTemplates while ValidateCityworksCredentials in CityworksSettings failed");
                            }
                        }
                    });
                }
                else
                {
                    Dispatcher.Invoke(() =>
                    {
                        lblValidationResultServer.Content = Translation.Txt(CLASS_NAME, "CityworksUserLoginFailed", "User Login Failed");
                        imgValidationResultServer.Source = new BitmapImage(new Uri("pack://application:,,,/TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI;component/Resources/bullet_ball_red.png"));
                    });
                }
            });

            task.Start();
        }

        private void GISAssetType_LostFocus(object sender, RoutedEventArgs e)
        {
            try {
                // Refetches on every focus loss, even when the text is unchanged; errors are only
                // logged.
                FetchTemplates(); //Refetch templates when assetType changes
            } catch(Exception ex) {
                _logger.Exception(ex, "Cannot fetch templates!");
            }
        }

        private void FetchTemplates()
        {
            // An empty asset type leaves only the None entry and skips the server call, and the
            // selection is restored from the stored id.
            if (string.IsNullOrEmpty(tbAssetType.Text))
            {
                SetWorkOrderTemplates(null);
                RestoreWorkOrderTemplateSelection();
                return;
            }

            // Refresh credentials before fetching
            UseCurrentCredentials();

            // Runs synchronously on the calling thread. Because UseCurrentCredentials ran before
            // the list is cleared, the id resolved from the current combo selection becomes the
            // service's WOTemplateId, and RestoreWorkOrderTemplateSelection then uses that id to
            // reselect it.
            var templates = _service.GetWorkOrderTemplates(tbAssetType.Text);
            SetWorkOrderTemplates(templates);
            RestoreWorkOrderTemplateSelection();
        }

        private void SetWorkOrderTemplates(IEnumerable<WOTemplateName> templates)
        {
            WorkOrderTemplates.Clear();
            // A new None entry is made on each rebuild and placed first, so after this method the
            // list holds at least that entry, even for null templates.
            _noneWorkOrderTemplate = WorkOrderTemplateSelectionResolver.CreateNoneTemplate(_workOrderTemplateNoneText);

            WorkOrderTemplates.Add(_noneWorkOrderTemplate);

            if (templates == null)
            {
                return;
            }

            foreach (var template in templates)
            {
                WorkOrderTemplates.Add(template);
            }
        }

        private void RestoreWorkOrderTemplateSelection()
        {
            var selectedTemplate = WorkOrderTemplateSelectionResolver.ResolveSelectedTemplate(
                WorkOrderTemplates,
                _service.Credentials.WOTemplateId,
                _noneWorkOrderTemplate);

            // A null result from the resolver falls back to the None entry.
            cbWorkOrderTemplateList.SelectedItem = selectedTemplate ?? _noneWorkOrderTemplate;
        }

        private void EditBoxCityworks_KeyUp(object sender, KeyEventArgs e)
        {
            // Only Return triggers validation from the keyboard; leaving the box triggers it
            // through the LostFocus handler.
            if (e.Key != Key.Return)
            {
                return;
            }
            ValidateCityworksCredentials();
        }

        private void EditBoxCityworks_LostFocus(object sender, RoutedEventArgs e)
        {
            ValidateCityworksCredentials();
        }
    }
}
