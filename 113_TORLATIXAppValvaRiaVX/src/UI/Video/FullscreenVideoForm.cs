/*
 * Moves a video picture box into a borderless form and layers a separate WPF controls window over
 * it. The constructor creates that controls window at zero opacity and ties its location to this
 * form through the synchronizer. OnShown makes this form the controls window's owner and shows it.
 * TransferVideoPlayback shows the form, hands the player to the controls and docks the picture box
 * inside. On closing, the picture box is removed and OnTransferRequestedBack is raised so the
 * caller can put it back. Closing the controls window closes this form too, and OnClosed closes
 * and disposes the controls window and the synchronizer.
 */
using TORLATIX.App.ValvaRia.VX.UI.Video.Player;
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Forms.Integration;
using System.Windows.Input;
using Window = System.Windows.Window;


namespace TORLATIX.App.ValvaRia.VX.UI.Video
{
    public class FullscreenVideoForm : System.Windows.Forms.Form
    {
        // Video player control that is being used
        private System.Windows.Forms.PictureBox _playerPictureBox;
        // Video player that is being used
        private IVideoPlayer _player;
        /// <summary>
        /// Created once in the constructor from this form and the controls window, and disposed in
        /// OnClosed.
        /// </summary>
        private ChildWindowLocationSynchronizer _windowPositionSynchronizer;
        private FullscreenVideoControls _fullscreenVideoControls;

        /// <summary>
        /// Raised from OnClosing only when a picture box was transferred in, after it has already
        /// been removed from this form's controls, so a handler can add it to another parent.
        /// </summary>
        public event EventHandler OnTransferRequestedBack;

        public FullscreenVideoForm()
        {
            InitializeComponent();

            // Must run before the synchronizer is built, because the synchronizer receives the
            // controls window created here.
            CreateFullscreenControls();
            
            BackColor = System.Drawing.Color.Black;

            ShowInTaskbar = false;

            _windowPositionSynchronizer = new ChildWindowLocationSynchronizer(this, _fullscreenVideoControls);
        }

        /// <summary>
        /// Takes effect when WindowState is Maximized: the maximized form then fills this rectangle
        /// instead of the default area.
        /// </summary>
        public void SetMaximizedBounds(Rectangle value)
        {
            MaximizedBounds = value;
        }

        public void TransferVideoPlayback(IVideoPlayer player, System.Windows.Forms.PictureBox playerPictureBox)
        {
            _playerPictureBox = playerPictureBox;
            _player = player;

            // The form is shown before the controls get the player and before the picture box is
            // moved in.
            Show();

            _fullscreenVideoControls.UpdatePlayer(_player);

            // A WinForms control has a single parent, so adding it here takes it into this form;
            // filling the client area and then calling UpdateVideoSizeToControlSize makes the
            // player rescale to the new size.
            this.Controls.Add(playerPictureBox);
            playerPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            _player.UpdateVideoSizeToControlSize();
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Null means playback was never transferred in, so nothing is removed and no event is
            // raised.
            if (_playerPictureBox != null)
            {
                this.Controls.Remove(_playerPictureBox);
                OnTransferRequestedBack?.Invoke(this, EventArgs.Empty);
            }
            
            base.OnClosing(e);
        }

        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            // WinForms key codes are Win32 virtual-key values; KeyInterop turns them into the WPF
            // Key values the controls window expects, for example Keys.Space (32) becomes
            // Key.Space.
            var translatedKeyCode = KeyInterop.KeyFromVirtualKey((int)e.KeyCode);
            _fullscreenVideoControls.RaiseKeyDown(translatedKeyCode);
            base.OnKeyDown(e);
        }

        protected override void OnShown(EventArgs e)
        {
            // The owner assignment needs this form's window handle, so the controls window is
            // shown from here rather than from the constructor.
            ShowFullscreenControls();
            
            base.OnShown(e);
        }

        private void CreateFullscreenControls()
        {
            // Any earlier controls window is closed and disposed before a new one replaces it.
            EnsureFullscreenVideoControlsClosed();

            _fullscreenVideoControls = new FullscreenVideoControls();
            // Lets the WPF window receive keyboard input while it runs on the WinForms message
            // loop.
            ElementHost.EnableModelessKeyboardInterop(_fullscreenVideoControls);
            _fullscreenVideoControls.ShowInTaskbar = false;
            _fullscreenVideoControls.Opacity = 0;
            // Closing the controls window closes this form; EnsureFullscreenVideoControlsClosed
            // detaches this handler before closing the window from this side, so the two closes do
            // not call each other.
            _fullscreenVideoControls.Closed += FullscreenVideoControlsClosed;
        }

        private void FullscreenVideoControlsClosed(object sender, EventArgs e)
        {
            Close();
        }

        private void ShowFullscreenControls()
        {
            var helper = new System.Windows.Interop.WindowInteropHelper(_fullscreenVideoControls);
            // This form is not a WPF Window, so ownership is set through its raw handle; an owned
            // WPF window stays above its owner.
            helper.Owner = this.Handle;
            _fullscreenVideoControls.Show();
        }

        protected override void OnClosed(EventArgs e)
        {
            EnsureFullscreenVideoControlsClosed();
            _windowPositionSynchronizer.Dispose();
            base.OnClosed(e);
        }

        private void EnsureFullscreenVideoControlsClosed()
        {
            var fullscreenVideoControls = _fullscreenVideoControls;
            if (fullscreenVideoControls != null)
            {
                // The field is cleared first, so a second call finds null and does nothing.
                _fullscreenVideoControls = null;
                fullscreenVideoControls.Closed -= FullscreenVideoControlsClosed;
                fullscreenVideoControls.Close();
                fullscreenVideoControls.Dispose();
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // _player is null until playback is transferred in, so resizes before that are
            // ignored.
            _player?.UpdateVideoSizeToControlSize();
        }

        public void UpdatePlayer(IVideoPlayer player)
        {
            _player = player;
            // The controls window may already be closed and its field null, in which case only the
            // stored player changes.
            _fullscreenVideoControls?.UpdatePlayer(_player);
        }

        /// <summary>
        /// Only designer components are released here; the controls window and the synchronizer are
        /// released in OnClosed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FullscreenVideoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Name = "FullscreenVideoForm";
            this.Text = "FullscreenVideoForm";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
