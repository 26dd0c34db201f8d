/*
 * First Lucity wizard step: it loads the stored credential configuration and checks it by running
 * a small test query against Lucity. Load casts and resets the shared config, reads the
 * credentials and asks the form to move on. Next starts an authentication attempt in the
 * background. _authenticationCancellation is non-null only while an attempt is running, which
 * blocks a second attempt. Unloading the control cancels the attempt so it cannot update the
 * status afterwards.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Common;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Lucity;
using TORLATIX.ValvaRia.DataExchange.Lucity;

namespace TORLATIX.ValvaRia.DataExchange.Lucity.UI
{
    /// <summary>
    /// Interaction logic for LucityLoginControl.xaml
    /// </summary>
    public partial class LucityLoginControl: UserControl, IAMEControl
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Lucity.UI.LucityLoginControl";
        private static readonly ILogger _logger = Logger.Get("LucityLoginControl", VXComponent.DataExchange);
        private readonly LucityForm _parentForm;
        private LucityConfig _config;
        private CancellationTokenSource _authenticationCancellation;

        public LucityLoginControl(LucityForm parentForm)
        {
            _parentForm = parentForm;
            InitializeComponent();
            Unloaded += (sender, args) => _authenticationCancellation?.Cancel();
        }

        /// <summary>
        /// Returns true once authentication has started, not once it has succeeded. The success
        /// callback runs later, and only if the test query succeeds.
        /// </summary>
        public bool Next(Action success = null)
        {
            // A running attempt also produces the ConfigurationRequired message, the same one
            // shown when credentials are missing.
            if (_authenticationCancellation != null
                || !LucitySettingsConfiguration.HasCredentials(_config.LucityService.Credentials))
            {
                StatusLbl.Text = LucityConnectionMessages.ConfigurationRequired;
                return false;
            }

            AuthenticateAsync(success);
            return true;
        }

        private async Task AuthenticateAsync(Action success)
        {
            CancellationTokenSource cancellation = new CancellationTokenSource();
            _authenticationCancellation = cancellation;
            // Reset first, so a failed or canceled attempt always leaves the config
            // unauthenticated.
            _config.Authenticated = false;
            StatusLbl.Text = Translation.Txt(CLASS_NAME, "TxtAuthenticating", "Authenticating with Lucity ...");

            try
            {
                // Requests a single work order (offset 0, count 1) with a status filter; a
                // successful response counts as authentication. ConfigureAwait(true) keeps the
                // continuation on the UI thread so StatusLbl can be set.
                var authenticationResult = await _config.LucityService
                    .GetWorkOrdersAsync(0, 1, "WorkOrderNumber", "DESC", cancellation.Token, "WKORDER WHERE WO_STAT_CD<950")
                    .ConfigureAwait(true);
                // Catches a cancel that arrived while the request was finishing, so an unloaded
                // control is not updated.
                cancellation.Token.ThrowIfCancellationRequested();

                _config.Authenticated = authenticationResult.IsSuccess;
                if (authenticationResult.IsSuccess)
                {
                    StatusLbl.Text = Translation.Txt(CLASS_NAME, "TxtAuthenticated", "Authenticated with Lucity");
                    success?.Invoke();
                }
                else
                {
                    StatusLbl.Text = LucityConnectionMessages.GetFailureMessage(authenticationResult.Error, authenticationResult.ResponseCode);
                }
            }
            catch (OperationCanceledException) when (cancellation.IsCancellationRequested)
            {
                _logger.Warning("Lucity authentication was canceled.");
            }
            catch (Exception ex)
            {
                _config.Authenticated = false;
                _logger.Exception(ex, "Cannot authenticate with Lucity.");
                // After a cancel the status text is left alone.
                if (!cancellation.IsCancellationRequested)
                {
                    StatusLbl.Text = LucityConnectionMessages.GetFailureMessage(null, null);
                }
            }
            finally
            {
                // Clearing the field allows Next to start a new attempt.
                _authenticationCancellation = null;
                cancellation.Dispose();
            }
        }

        /// <summary>
        /// Must run before Next, which reads _config. Read errors keep the wizard on this step and
        /// show a message.
        /// </summary>
        public void Load(DORVOLIOConfig config)
        {
            _config = (LucityConfig)config;
            _config.Authenticated = false;
            // All button flags except the last are turned off while this step is active.
            _parentForm.SetVisibilityButtons(false, false, false, true);

            try
            {
                _config.LucityService.ReadCredentialConfig();
                _parentForm.NextStep();
            }
            catch (Exception ex)
            {
                _logger.Exception(ex, "Cannot read Lucity OAuth configuration for data exchange.");
                StatusLbl.Text = LucityConnectionMessages.ConfigurationLoadFailed;
            }
        }
    }
}
