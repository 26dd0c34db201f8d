/*
 * Adds two bottom strips to the splash, a row of service pack items and a licence expiry warning,
 * both hidden at first. Each public method hands its work to OnSplashThread, so the controls are
 * changed only on the thread that owns the window. After each change FitHeight sets the window
 * height from whichever strips are showing.
 */
using System;
using System.Windows.Forms;
using TORLATIX.ValvaRia.SplashScreen.NewVXSplashScreen;

namespace TORLATIX.ValvaRia.SplashScreen
{
    /// <summary>
    /// The VX splash: the VX splash screen with a row of service packs and the licence expiry
    /// warning below the picture. It runs on the splash thread of its base, so the members the
    /// program calls from its own thread are marshalled there.
    /// </summary>
    public partial class VXSplashScreen : SplashScreen
    {
        /// <summary>
        /// Stays hidden until it holds an item, and its height of 25 is added to the window only
        /// while it has items.
        /// </summary>
        private readonly FlowLayoutPanel _servicePacks = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 25, BackColor = System.Drawing.Color.White, Visible = false };

        private readonly LicenceExpiryWarningControl _expiryWarning = new LicenceExpiryWarningControl { Dock = DockStyle.Bottom, Visible = false };

        public VXSplashScreen(Form parentForm, SplashScreenProgressBarSettings progressBarSettings, ReleaseVersionType releaseType)
            : base(SplashScreenType.VX, parentForm, progressBarSettings, releaseType)
        {
            // Both strips dock Bottom, and the control added last is laid out first, against the
            // edge. The service pack row therefore sits at the very bottom with the warning above
            // it; swapping these two lines swaps the strips.
            Controls.Add(_expiryWarning);
            Controls.Add(_servicePacks);
        }

        /// <summary>
        /// Read directly, without being marshalled to the splash thread.
        /// </summary>
        public Form CurrentParentForm => CurrentForm;

        public void UpdateParent(Form parentForm)
        {
            OnSplashThread(() => CurrentForm = parentForm);
        }

        public void AddServicePack(string name, bool available)
        {
            OnSplashThread(() =>
            {
                _servicePacks.Controls.Add(new ServicePackItem { ServicePackName = name, ServicePackAvailable = available });
                FitHeight();
            });
        }

        public void ClearServicePackList()
        {
            OnSplashThread(() =>
            {
                // Clear only removes the items from the panel, so each one is disposed first to
                // release its handle.
                foreach (Control item in _servicePacks.Controls)
                    item.Dispose();
                _servicePacks.Controls.Clear();
                FitHeight();
            });
        }

        public void ShowExpiryWarning(int daysLeft, bool highlighted)
        {
            OnSplashThread(() =>
            {
                _expiryWarning.DaysLeft = daysLeft;
                _expiryWarning.Highlighted = highlighted;
                _expiryWarning.Visible = true;
                FitHeight();
            });
        }

        private void FitHeight()
        {
            // With one service pack and the warning hidden, extra is 25 and the client height
            // becomes 348. Showing the warning as well adds the warning control's height on top.
            int extra = (_servicePacks.Controls.Count > 0 ? _servicePacks.Height : 0) + (_expiryWarning.Visible ? _expiryWarning.Height : 0);
            _servicePacks.Visible = _servicePacks.Controls.Count > 0;
            ClientSize = new System.Drawing.Size(ClientSize.Width, 323 + extra);
        }

        private void OnSplashThread(Action action)
        {
            // A closed splash is skipped, because BeginInvoke on a disposed control would throw.
            if (IsDisposed)
                return;
            // BeginInvoke queues the action and returns without waiting, so the caller is not
            // blocked. Queued actions run in the order they were posted.
            if (InvokeRequired)
                BeginInvoke(action);
            else
                action();
        }
    }
}
