using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Common;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Model;
using System.Windows.Media.Effects;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Cartegraph
{
    public partial class CartegraphLoginControl : UserControl, IAMEControl
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Cartegraph.CartegraphLoginControl";
        private DORVOLIOForm _parentForm;
        private CartegraphConfig _config;

        public CartegraphLoginControl(DORVOLIOForm parentForm)
        {
            _parentForm = parentForm;
            InitializeComponent();
        }

        /// <summary>
        /// Runs the login in the background and returns at once; the success callback runs only
        /// after a successful login.
        /// </summary>
        public bool Next(Action success = null)
        {
            // Set status text to indicate login attempt has started
            StatusLbl.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "CartegraphLogginIn", "Logging in ...");

            // Start a background task for the login process
            Task<Task> task = new Task<Task>(async () => 
            {
                string statusText = string.Empty;

                // Attempt to login via Cartegraph service
                CartegraphAuthenticationResponse response = await _config.CartegraphService.Login();

                // Set status based on login success or failure
                if (response.LogOnStatus == 0)
                {
                    // Mark success in config and show success status
                    ((DORVOLIOConfig)_config).Authenticated = true;
                    statusText = TORLATIX.Core.Translation.Txt(CLASS_NAME, "CartegraphLoggedIn", "Logged in");
                }
                else
                {
                    // Mark failure and show message from server
                    ((DORVOLIOConfig)_config).Authenticated = false;
                    statusText = response.Message;
                }

                // Update UI thread with status result
                Dispatcher.Invoke(() => 
                { 
                    StatusLbl.Text = statusText; 
                });

                // If authenticated, call success callback to proceed
                if (((DORVOLIOConfig)_config).Authenticated)
                {
                    // The callback runs on the worker thread, not the UI thread.
                    success?.Invoke();
                }
            });

            // Handle possible exceptions from login task
            task.Unwrap().ContinueWith(x => 
            {
                // Mark login as failed and update UI
                ((DORVOLIOConfig)_config).Authenticated = false;
                Dispatcher.Invoke(() => { StatusLbl.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "CartegraphFailedLogIn", "Failed to connect to Cartegraph server.\n Please check connection settings.\n(home -> settings -> Cityworks)"); });
            }, TaskContinuationOptions.OnlyOnFaulted);

            // Start the login task immediately
            task.Start();

            // Immediately return true to indicate "Next" is handled (async login)
            return true;
        }


        public void Load(DORVOLIOConfig config)
        {
            _config = (CartegraphConfig)config;

            _parentForm.SetVisibilityButtons(false, false, false, true);

            StatusLbl.Text = "";
            // Goes straight to the next step as soon as the page loads, so the user is never asked
            // for input here.
            this._parentForm.NextStep();

        }


    }
}
