/*
 * Checks the Tyler login as one wizard step. Load must run first: it builds a fresh TylerService
 * from the stored credentials on the shared config and then calls the parent form's NextStep. Next
 * connects on a worker task and records the result in the config's Authenticated flag. It then
 * shows a status text and calls the success callback only after a successful connect.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Model;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Services;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Common;
using System;
using System.Threading.Tasks;
using System.Windows.Controls;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Tyler
{
    public partial class TylerLoginControl : UserControl, IAMEControl
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Tyler.UI.Tyler.TylerLoginControl";

        private readonly DORVOLIOForm _parentForm;
        private TylerConfig _config;
        private TylerCredentialConfigProvider _configProvider;

        public TylerLoginControl(DORVOLIOForm parentForm)
        {
            _parentForm = parentForm;
            _configProvider = new TylerCredentialConfigProvider();
            InitializeComponent();
        }

        /// <summary>
        /// Returns true at once; the login result arrives later through Authenticated and the
        /// callback.
        /// </summary>
        public bool Next(Action success = null)
        {
            // Connect to Tyler server
            StatusLbl.Text = CLASS_NAME.Txt("TylerLogginIn", "Logging in ...");

            var task = new Task(() =>
            {
                string statusText = string.Empty;
                if (_config.TylerService.Connect())
                {
                    _config.Authenticated = true;
                    statusText = CLASS_NAME.Txt("TylerLoggedIn", "Logged in");
                }
                else
                {
                    _config.Authenticated = false;
                    statusText = CLASS_NAME.Txt("TylerFailedLogIn", "Failed to connect to Tyler server.\n Please check connection settings.\n(home -> settings -> Tyler)");
                    
                }

                // WPF controls may only be touched on their own thread, so the label update is
                // marshalled through the dispatcher.
                Dispatcher.Invoke(() =>
                {
                    StatusLbl.Text = statusText;
                });

                if (_config.Authenticated)
                {
                    // The callback runs on the worker thread, not the UI thread.
                    success?.Invoke();
                }
            });

            // Runs only if Connect throws, and treats the exception like a refused connection.
            task.ContinueWith(x =>
            {
                _config.Authenticated = false;

                Dispatcher.Invoke(() =>
                {
                    StatusLbl.Text = CLASS_NAME.Txt("TylerFailedLogIn", "Failed to connect to Tyler server.\n Please check connection settings.\n(home -> settings -> Tyler)");
                });
            }, TaskContinuationOptions.OnlyOnFaulted);

            task.Start();

            return true;
        }

        public void Load(DORVOLIOConfig config)
        {
            TylerCredentialConfig tylerCredentialConfig = _configProvider.ReadCredentialConfig();
            _config = (TylerConfig)config;
            // Building a new service here picks up credentials saved in settings since the form
            // opened.
            _config.TylerService = new TylerService(tylerCredentialConfig);

            _parentForm.SetVisibilityButtons(false, false, false, true);
            StatusLbl.Text = "";
            _parentForm.NextStep();
        }
    }
}
