// The ValvaRia Web page of VX's settings dialog: the web server the program uses, who is signed in,
// and the browser sign-in and sign-out. Written from its caller in 113 (SettingsDialog).
using System;
using System.Windows.Forms;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.WebIntegration.UI
{
    public class WebIntegrationControl : SplitContainer
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.WebIntegration.UI.WebIntegrationControl";
        private readonly Label serverLabel = new Label { Dock = DockStyle.Top, AutoSize = true };
        private readonly Label userLabel = new Label { Dock = DockStyle.Top, AutoSize = true };
        private readonly Button signInButton = new Button { Dock = DockStyle.Top };
        private WebLoginHandler _loginHandler;

        /// <summary>Handler the settings dialog may hand in for a list selection on this page.</summary>
        public EventHandler AdvancedList_SelectedIndexChanged { get; set; }

        /// <summary>Run after a sign-in from this page.</summary>
        public EventHandler AfterLogin { get; set; }

        public WebIntegrationControl()
        {
            Panel1.Controls.Add(signInButton);
            Panel1.Controls.Add(userLabel);
            Panel1.Controls.Add(serverLabel);
            signInButton.Click += (s, e) => SignInOrOut();
            HandleCreated += (s, e) => ShowState();
        }

        private void ShowState()
        {
            var connector = WebConnector.Instance;
            serverLabel.Text = Translation.Txt(CLASS_NAME, "Server", "Server: {0}", connector.WebBaseUrl);
            bool signedIn = connector.IsLogged;
            userLabel.Text = signedIn ? Translation.Txt(CLASS_NAME, "SignedIn", "Signed in as {0}", connector.LastUsedLogin) : Translation.Txt(CLASS_NAME, "SignedOut", "Not signed in");
            signInButton.Text = signedIn ? Translation.Txt(CLASS_NAME, "SignOut", "Sign out") : Translation.Txt(CLASS_NAME, "SignIn", "Sign in");
        }

        private void SignInOrOut()
        {
            _loginHandler = _loginHandler ?? new WebLoginHandler();
            if (WebConnector.Instance.IsLogged)
            {
                _loginHandler.ExecuteBrowserWebLogout();
                ShowState();
                return;
            }
            _loginHandler.LoggedIn += OnLoggedIn;
            _loginHandler.ExecuteBrowserWebLogin(true);
        }

        private void OnLoggedIn(object sender, EventArgs e)
        {
            _loginHandler.LoggedIn -= OnLoggedIn;
            BeginInvoke((Action)(() =>
            {
                ShowState();
                AfterLogin?.Invoke(this, EventArgs.Empty);
            }));
        }
    }
}
