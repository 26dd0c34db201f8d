/*
 * Wraps one browser login attempt at a time. The first call creates a provider, subscribes to its
 * two events and starts its login with a token source that cancels after TIME_OUT_SECONDS. Later
 * calls made while that provider still exists only restart the timeout and reopen the browser.
 * When the provider reports success or timeout, the handler unsubscribes, disposes and forgets it
 * before raising its own matching event, so the next call starts a new listener.
 */
using System;
using System.Threading;

namespace TORLATIX.ValvaRia.WebIntegration
{
    public class WebLoginHandler
    {
        const int TIME_OUT_SECONDS = 120;

        private WebLoginProvider _webLoginProvider;

        public event EventHandler LoggedIn;
        public event EventHandler LoginTimeOut;
        
        public void ExecuteBrowserWebLogin(bool manageWebProjects = false)
        {
            if (_webLoginProvider == null)
            {
                _webLoginProvider = new WebLoginProvider(manageWebProjects);
                _webLoginProvider.LoggedIn += OnLoggedIn;
                _webLoginProvider.LoginTimeOut += OnLoginTimeOut;
                _webLoginProvider.ExecuteBrowserWebLogin(new CancellationTokenSource(TimeSpan.FromSeconds(TIME_OUT_SECONDS))).ConfigureAwait(false);
            }
            else
            {
                // Reuses the running listener and port instead of binding a second one; the
                // timeout counts again from now.
                _webLoginProvider.UpdateTimeOutAndStartClient(TIME_OUT_SECONDS);
            }
        }

        public void ExecuteBrowserWebLogout() 
        {
            // Logout works with no login in progress by building a temporary provider, which uses
            // the enterprise endpoints because manageWebProjects defaults to false.
            var webLoginProvider = _webLoginProvider ?? new WebLoginProvider();
            webLoginProvider.ExecuteBrowserWebLogout();
        }
        
        private void OnLoggedIn(object sender, EventArgs e)
        {
            ReleaseWebLoginProvider();
            LoggedIn?.Invoke(this, null);
        }

        private void OnLoginTimeOut(object sender, EventArgs e)
        {
            ReleaseWebLoginProvider();
            LoginTimeOut?.Invoke(this, null);
        }

        /// <summary>
        /// Clearing the field is what lets the next ExecuteBrowserWebLogin call create a new
        /// provider instead of only restarting the timeout.
        /// </summary>
        private void ReleaseWebLoginProvider()
        {
            _webLoginProvider.LoggedIn -= OnLoggedIn;
            _webLoginProvider.LoginTimeOut -= OnLoginTimeOut;
            _webLoginProvider.Dispose();
            _webLoginProvider = null;
        }        
    }
}
