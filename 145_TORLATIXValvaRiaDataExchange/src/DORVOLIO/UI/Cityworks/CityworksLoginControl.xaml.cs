/*
 * Runs the login step of the Cityworks wizard. Load takes the shared config and rebuilds its
 * Cityworks and GIS services from credentials re-read from storage. Next then connects on a
 * background task and reports the result in the status label and in the config's Authenticated
 * flag. Load must run before Next, because Next works only through the config that Load stores.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Services;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Common;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.Models;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Services;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Cityworks
{
    public partial class CityworksLoginControl : IAMEControl
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Cityworks.UI.Cityworks.CityworksLoginControl";

        private readonly DORVOLIOForm _parentForm;
        private TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.CityworksConfig _config;
        private CityworksCredentialConfigProvider _configProvider;

        public CityworksLoginControl(DORVOLIOForm parentForm)
        {
            _parentForm = parentForm;
            _configProvider = new CityworksCredentialConfigProvider();
            InitializeComponent();
        }

        /// <summary>
        /// Returns true at once, before the connection attempt finishes. The real outcome arrives
        /// through the status label, the Authenticated flag and the success callback. The callback
        /// runs on the task's thread, not the UI thread, and only after Connect returned OK.
        /// </summary>
        public bool Next(Action success = null)
        {
            StatusLbl.Text = Translation.Txt(CLASS_NAME, "CityworksLogginIn", "Logging in ...");

            var task = new System.Threading.Tasks.Task(() =>
            {
                string statusText = string.Empty;

                var response = _config.CityworksService.Connect();
                if (response.Status == CommonEnums.StatusCodes.OK)
                {
                    _config.Authenticated = true;
                    statusText = Translation.Txt(CLASS_NAME, "LucityLoggedIn", "Logged in");
                }
                else
                {
                    _config.Authenticated = false;
                    // Unauthorized gets its own message; Error and every other non-OK status share
                    // the generic connection failure text.
                    switch (response.Status)
                    {
                        case CommonEnums.StatusCodes.Unauthorized:
                            statusText = Translation.Txt(CLASS_NAME, "CityworksInvalidLoginOrPassword", "Invalid login or password.\n Please check connection settings.\n(home -> settings -> Cityworks)");
                            break;

                        case CommonEnums.StatusCodes.Error:
                        default:
                            statusText = Translation.Txt(CLASS_NAME, "CityworksFailedLogIn", "Failed to connect to Cityworks server.\n Please check connection settings.\n(home -> settings -> Cityworks)");
                            break;
                    }

                }

                // Controls may only be touched on the UI thread, so the text is worked out on the
                // task and applied through the Dispatcher.
                Dispatcher.Invoke(() =>
                {
                    StatusLbl.Text = statusText;
                });

                if (_config.Authenticated)
                {
                    success?.Invoke();
                }

            });

            // Runs only when the task throws, for example when Connect raises instead of returning
            // a status. A success callback that throws also lands here after Authenticated was set
            // true, so the flag is reset and the label switches from the logged-in text to the
            // failure text.
            task.ContinueWith(x =>
            {
                _config.Authenticated = false;
                Dispatcher.Invoke(() =>
                {
                    StatusLbl.Text = Translation.Txt(CLASS_NAME, "CityworksFailedLogIn", "Failed to connect to Cityworks server.\n Please check connection settings.\n(home -> settings -> Cityworks)");
                });
            }, TaskContinuationOptions.OnlyOnFaulted);

            task.Start();
            return true;
        }

        /// <summary>
        /// Reloads the Cityworks credentials - which are changed in the Cityworks settings first
        /// </summary>
        public void Load(DORVOLIOConfig config)
        {
            var cityworksCredentials = _configProvider.ReadCredentialConfig();

            // The cast throws InvalidCastException for any other config type. The services are
            // replaced on the passed object itself, so everything holding that config sees the new
            // ones.
            _config = (CityworksConfig)config;
            _config.CityworksService =
                new CityworksService(cityworksCredentials);
            _config.GISService = new GISService(cityworksCredentials);

            _config.PathToMedia = cityworksCredentials.PathToMedia;

            // Only the Next button stays visible, and Load itself then calls the parent's
            // NextStep.
            _parentForm.SetVisibilityButtons(cancel: false, help: false, ok: false, next: true);
            StatusLbl.Text = "";
            _parentForm.NextStep();
        }
    }
}
