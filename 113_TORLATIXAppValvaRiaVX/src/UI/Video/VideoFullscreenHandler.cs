/*
 * Toggles fullscreen playback from a button by moving the picture box between the panel and a
 * FullscreenVideoForm. Opening happens only when a player is set and the container is in
 * PlaybackVideo mode: the picture box leaves the panel, is turned black, and is handed to a new
 * form, and a placeholder label fills the panel. The form's OnTransferRequestedBack event drives
 * the return path whether the button or the form closes it; its handler restores the color and
 * parent, removes the label, and resizes and redraws the video. _isFullscreenMode and
 * _fullscreenVideoForm hold the state, and UpdatePlayer forwards a new player to an open form.
 */
using TORLATIX.App.ValvaRia.VX.UI.Video.Player;
using TORLATIX.Core;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolTip;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Input;

namespace TORLATIX.App.ValvaRia.VX.UI.Video
{
    public class VideoFullscreenHandler : IDisposable
    {
        private readonly UltraButton _fullscreenButton;
        /// <summary>
        /// Read at each open attempt, so the container mode at click time decides.
        /// </summary>
        private readonly Func<VideoContainer.ContainerMode> _getVideoContainerMode;
        private readonly System.Windows.Forms.Panel _videoContainerPanel;
        private readonly System.Windows.Forms.PictureBox _videoPlaybackControl;
        private readonly UltraToolTipManager _ultraToolTipManager;
        /// <summary>
        /// True from a completed open until the form hands the picture box back or
        /// EnsureFullscreenClosed runs.
        /// </summary>
        private bool _isFullscreenMode = false;
        private IVideoPlayer _player;
        private FullscreenVideoForm _fullscreenVideoForm;
        private System.Windows.Forms.Label _fullscreenLabel;
        /// <summary>
        /// Holds the picture box color from before fullscreen, which the transfer-back handler
        /// restores.
        /// </summary>
        private System.Drawing.Color _previousPlaybakcBackColor;
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.UI.Video.VideoFullscreenHandler";

        private bool _isDisposed = false;

        public VideoFullscreenHandler(UltraButton fullscreenButton, 
            Func<VideoContainer.ContainerMode> getVideoContainerMode,
            IVideoPlayer player,
            System.Windows.Forms.Panel videoContainerPanel,
            System.Windows.Forms.PictureBox videoPlaybackControl,
            UltraToolTipManager ultraToolTipManager)
        {
            _fullscreenButton = fullscreenButton;
            _getVideoContainerMode = getVideoContainerMode;
            _player = player;
            _videoContainerPanel = videoContainerPanel;
            _videoPlaybackControl = videoPlaybackControl;
            _ultraToolTipManager = ultraToolTipManager;

            Init();
        }

        private void Init()
        {
            _fullscreenButton.Appearance.Image = global::ValvaRia.SharedResources.Resources.
                ButtonIcon16x16("VideoFullscreen");

            // The button starts in non-fullscreen mode, so it starts with the open tooltip.
            UpdateButtonTooltip(false);
            RegisterForEvents();
        }

        private void RegisterForEvents()
        {
            _fullscreenButton.MouseClick += FullscreenButtonClick;
        }

        private void UnregisterFromEvents()
        {
            _fullscreenButton.MouseClick -= FullscreenButtonClick;
            if (_fullscreenVideoForm != null)
            {
                UnregisterFromForm();
            }
        }

        // The form's members are reached only in methods of their own, called once the form exists: its type (with
        // its WPF controls) cannot be loaded where there is no WPF, which would stop every caller compiled with it.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UnregisterFromForm()
        {
            _fullscreenVideoForm.OnTransferRequestedBack -= FullscreenVideoForm_OnTransferRequestedBack;
        }

        private void UpdateButtonTooltip(bool isFullscreen)
        {
            if (isFullscreen)
            {
                // The English text is the default passed to Translation.Tip under the button's
                // name.
                SetButtonTooltip("Close fullscreen mode");
            }
            else
            {
                SetButtonTooltip("Switch to fullscreen mode");
            }
        }

        private void FullscreenButtonClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Each click flips between opening and closing, based on _isFullscreenMode.
            if (_isFullscreenMode)
                EnsureFullscreenClosed();
            else
                OpenFullscreenMode();
        }

        public void EnsureFullscreenClosed()
        {
            if (!_isFullscreenMode) return;

            // Closing the form raises OnTransferRequestedBack, whose handler restores the panel
            // and resets the fields; the flag is still cleared here so it ends false when the form
            // is already null.
            _fullscreenVideoForm?.Close();
            _isFullscreenMode = false;
        }

        private void OpenFullscreenMode()
        {
            if (_isFullscreenMode)
                return;

            if (_player == null)
                return;

            var playbackMode = VideoContainer.ContainerMode.PlaybackVideo;
            var videoContainerMode = _getVideoContainerMode();

            // In any other mode the click does nothing.
            if(videoContainerMode != playbackMode)
                return;

            _fullscreenVideoForm = new FullscreenVideoForm();
            
            if (TORLATIX.ValvaRia.UISettings.Current.LiveVideo_UseDevice == "Ibak SoftControl")
            {
                // For this device setting, the maximized form covers only the primary screen's
                // working area, which leaves out the taskbar.
                _fullscreenVideoForm.SetMaximizedBounds(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea);
            }

            _fullscreenVideoForm.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            _fullscreenVideoForm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;

            // The control is removed before the transfer, since a WinForms control has one parent.
            _videoContainerPanel.Controls.Remove(_videoPlaybackControl);

            _previousPlaybakcBackColor = _videoPlaybackControl.BackColor;
            _videoPlaybackControl.BackColor = Color.Black;
            
            // Subscribed before the transfer so that every later close of the form is caught.
            _fullscreenVideoForm.OnTransferRequestedBack += FullscreenVideoForm_OnTransferRequestedBack;
            _fullscreenVideoForm.TransferVideoPlayback(_player, _videoPlaybackControl);

            _isFullscreenMode = true;
            UpdateButtonTooltip(_isFullscreenMode);
            ShowFullscreenLabel();

            // Redraws so that a paused frame appears at the new size.
            _player?.RedrawCurrentFrame();
        }

        private void FullscreenVideoForm_OnTransferRequestedBack(object sender, System.EventArgs e)
        {
            // Detached at once, so each form hands back only once.
            _fullscreenVideoForm.OnTransferRequestedBack -= FullscreenVideoForm_OnTransferRequestedBack;

            _videoPlaybackControl.BackColor = _previousPlaybakcBackColor;

            // The picture box goes back into the panel before the label is removed.
            _videoContainerPanel.Controls.Add(_videoPlaybackControl);
            _fullscreenVideoForm = null;
            _isFullscreenMode = false;
            UpdateButtonTooltip(_isFullscreenMode);
            HideFullscreenLabel();

            // The size is updated first, so the redraw uses the panel's dimensions.
            _player?.UpdateVideoSizeToControlSize();
            _player?.RedrawCurrentFrame();
        }

        private void ShowFullscreenLabel()
        {
            // A new label is made on each open; HideFullscreenLabel removes and disposes it.
            _fullscreenLabel = new System.Windows.Forms.Label();
            _fullscreenLabel.Text = Translation.Txt(CLASS_NAME, "fullscreenLabel", 
                "Video is currently displaying in fullscreen mode");
            _fullscreenLabel.TextAlign = ContentAlignment.MiddleCenter;
            _fullscreenLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            _videoContainerPanel.Controls.Add(_fullscreenLabel);
        }

        private void HideFullscreenLabel()
        {
            if(_fullscreenLabel != null)
            {
                _videoContainerPanel.Controls.Remove(_fullscreenLabel);
                _fullscreenLabel.Dispose();
                _fullscreenLabel = null;
            }
        }

        private void SetButtonTooltip(string text)
        {
            var ultraToolTipInfo = new UltraToolTipInfo(
                Translation.Tip(CLASS_NAME, _fullscreenButton.Name, text),
                Infragistics.Win.ToolTipImage.Default, string.Empty, Infragistics.Win.DefaultableBoolean.True);

            _ultraToolTipManager.SetUltraToolTip(_fullscreenButton, ultraToolTipInfo);
        }

        internal void UpdatePlayer(IVideoPlayer player)
        {
            // Forwarded only while a form exists; the handler's own field is always replaced.
            if (_fullscreenVideoForm != null)
                UpdateFormPlayer(player);
            _player = player;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateFormPlayer(IVideoPlayer player)
        {
            _fullscreenVideoForm.UpdatePlayer(player);
        }

        /// <summary>
        /// Detaches the button handler and any form subscription but leaves an open form open; a
        /// second call throws ObjectDisposedException.
        /// </summary>
        public void Dispose()
        {
            if (_isDisposed)
            {
                throw new ObjectDisposedException(nameof(FullscreenVideoControlsViewModel));
            }
            _isDisposed = true;

            UnregisterFromEvents();
        }
    }
}
