// The ValvaRia Web entry of VX's project view (113 PROJECTGRAPH/VisualProject): a panel that shows
// whether the program is signed in to the web server; clicking anywhere on it raises its Click,
// on which the project view opens the web projects. Written from its caller in 113.
using System;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.WebIntegration.UI
{
    public class WebReadyLoginPanel : UserControl
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.WebIntegration.UI.WebReadyLoginPanel";
        private readonly Label titleLabel = new Label { Dock = DockStyle.Top, Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold), Height = 24 };
        private readonly Label stateLabel = new Label { Dock = DockStyle.Fill };

        public WebReadyLoginPanel()
        {
            Cursor = Cursors.Hand;
            Controls.Add(stateLabel);
            Controls.Add(titleLabel);
            titleLabel.Click += (s, e) => OnClick(e);
            stateLabel.Click += (s, e) => OnClick(e);
            HandleCreated += (s, e) => ShowState();
            VisibleChanged += (s, e) => ShowState();
        }

        private void ShowState()
        {
            var connector = WebConnector.Instance;
            titleLabel.Text = Translation.Txt(CLASS_NAME, "Title", "ValvaRia Web");
            stateLabel.Text = connector.IsLogged
                ? Translation.Txt(CLASS_NAME, "SignedIn", "Signed in as {0}", connector.LastUsedLogin)
                : Translation.Txt(CLASS_NAME, "SignedOut", "Not signed in");
        }
    }
}
