/*
 * A borderless, topmost splash form with a background image for each product, an info label, a
 * status label, an optional progress bar and message, and an optional release badge. The
 * constructor builds the controls and picks layout and image from SplashScreenType.
 * ShowSplashScreen then runs the form's message loop on its own STA background thread and blocks
 * until the form is shown or that thread ends. After that, SetInfo, SetStatus, PerformStep and
 * CloseSplashScreen called from other threads are moved onto the splash thread with Invoke or
 * BeginInvoke. A close that comes before the handle exists sets _closedBeforeShown under _lockObj,
 * and ShowForm and Load check that flag. Image, info, status and thread fields are static, so all
 * instances share them.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using System.ComponentModel;
using System.Timers;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.SplashScreen
{
    public class SplashScreen : Form, ISplashScreen
    {
        /// <summary>
        /// Being static, the getters of SetBackgroundImage, SetInfo and SetStatus return the last
        /// value set by any instance.
        /// </summary>
        private static Image BGImage = null;
        private static String Information;
        private static String Status;
        /// <summary>
        /// Replaced by each call to ShowSplashScreen.
        /// </summary>
        private static Thread SplashScreenThread = null;
        private System.Windows.Forms.Label ProgramInfoLabel;
        private System.Windows.Forms.Label StatusLabel;
        private Infragistics.Win.UltraWinProgressBar.UltraProgressBar progressBar;
        private Infragistics.Win.Misc.UltraLabel lblMessage;
        private System.Windows.Forms.PictureBox pbReleaseVersionType;
        /// <summary>
        /// Set by CloseSplashScreen when the handle does not exist yet; ShowForm then skips
        /// Application.Run, or SplashScreen_Load dismisses the form at once.
        /// </summary>
        private bool _closedBeforeShown;

        /// <summary>
        /// Null when no progress settings were passed; FormatProgressBar then does nothing and the
        /// background setter hides lblMessage.
        /// </summary>
        private SplashScreenProgressBarSettings m_progressSetings;

        public enum SplashScreenType { VX, SCANEX, VALIDATOR, ANALYST, LASERSCAN, MAP , WEB , PROTOUCH}

        public enum ReleaseVersionType { DEV, STAGE, None }

        /// <summary>
        /// Win32 call that lets the given process set the foreground window; the constructor passes
        /// this process's own id.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "AllowSetForegroundWindow")]
        private static extern bool AllowSetForegroundWindow(uint dwProcessId);

        private delegate void RunMthod();

        private delegate void UpdateLabel();

        private delegate void CloseSplash();

        /// <summary>
        /// Guards the check and set of _closedBeforeShown in CloseSplashScreen against the check in
        /// ShowForm on the splash thread.
        /// </summary>
        private object _lockObj = new object();

        /// <summary>
        /// Set once the form is shown on its thread, or that thread has ended.
        /// </summary>
        private readonly ManualResetEvent _shown = new ManualResetEvent(false);

        public string SetInfo
        {
            get
            {
                return Information;
            }
            set
            {
                Information = value;

                // The static field is stored before the label changes, so UpdateInfo, which reads
                // it back through the getter, sees the new value on whichever thread it runs.
                // Invoke blocks until the label is updated.
                if (ProgramInfoLabel.InvokeRequired)
                {
                    UpdateLabel del = new UpdateLabel(UpdateInfo);
                    this.Invoke(del);
                }

                else
                    UpdateInfo();
            }
        }

        public string SetStatus
        {
            get
            {
                return Status;
            }
            set
            {
                Status = value;

                // Same pattern as SetInfo: store first, then update StatusLabel on its own thread.
                if (StatusLabel.InvokeRequired)
                {
                    UpdateLabel del = new UpdateLabel(UpdateStatus);
                    this.Invoke(del);
                }
                else
                    UpdateStatus();
            }
        }

        public Image SetBackgroundImage
        {
            set
            {
                BGImage = value;

                if (value != null)
                {
                    this.BackgroundImage = BGImage;

                    // Without progress settings the message label is hidden and the client area
                    // takes the image's size in place of the designer's 500×323. With settings,
                    // the designer size and the message stay.
                    if (m_progressSetings == null)
                    {
                        lblMessage.Visible = false;

                        this.ClientSize = this.BackgroundImage.Size;
                    }
                }
            }
            get
            {
                return BGImage;
            }
        }

        public void SetStatusLabel(Point StatusLabelLocation, int StatusLabelWidth, int StatusLabelHeight, Color color)
        {
            this.StatusLabel.ForeColor = color;

            // Point.Empty (0,0) means keep the current location.
            if (StatusLabelLocation != Point.Empty)
                this.StatusLabel.Location = StatusLabelLocation;
            // Both sizes 0 switch on AutoSize. Otherwise only positive values apply: (200, 0) sets
            // the width to 200 and keeps the height.
            if (StatusLabelWidth == 0 && StatusLabelHeight == 0)
                this.StatusLabel.AutoSize = true;
            else
            {
                if (StatusLabelWidth > 0)
                    this.StatusLabel.Width = StatusLabelWidth;

                if (StatusLabelHeight > 0)
                    this.StatusLabel.Height = StatusLabelHeight;
            }
        }

        public void SetInfoLabel(Point InfoLabelLocation, int InfoLabelWidth, int InfoLabelHeight, Color color)
        {
            this.ProgramInfoLabel.ForeColor = color;

            if (InfoLabelLocation != Point.Empty)
                this.ProgramInfoLabel.Location = InfoLabelLocation;

            // Same rules as SetStatusLabel: an empty point keeps the location, two zeros mean
            // AutoSize, and only positive sizes apply.
            if (InfoLabelWidth == 0 && InfoLabelHeight == 0)
                this.ProgramInfoLabel.AutoSize = true;
            else
            {
                if (InfoLabelWidth > 0)
                    this.ProgramInfoLabel.Width = InfoLabelWidth;

                if (InfoLabelHeight > 0)
                    this.ProgramInfoLabel.Height = InfoLabelHeight;
            }
        }

        /// <summary>
        /// The form the splash centers on at Load, and whose Activated handler HideSplash detaches.
        /// </summary>
        public Form CurrentForm { get; set; }

        public SplashScreen(SplashScreenType type, Form parentForm, SplashScreenProgressBarSettings progressBarSettings = null, ReleaseVersionType releaseType = ReleaseVersionType.None)
        {
            this.m_progressSetings = progressBarSettings;

            this.CurrentForm = parentForm;

            // The return value of the call is ignored.
            AllowSetForegroundWindow((uint)Process.GetCurrentProcess().Id);

            // Must come first, because InitSplashScreen configures the controls that
            // InitializeComponent creates.
            InitializeComponent();

            InitSplashScreen(type, releaseType);
        }

        public void ShowSplashScreen()
        {
            // The finally block sets _shown even when ShowForm returns early or throws, so the
            // wait below cannot hang on a form that never appears.
            SplashScreenThread = new Thread(() => { try { ShowForm(); } finally { _shown.Set(); } });
            // A background thread does not keep the process alive after the foreground threads
            // end.
            SplashScreenThread.IsBackground = true;
            SplashScreenThread.Name = "SplashScreenThread";
            // STA is required for a WinForms message loop on this thread.
            SplashScreenThread.SetApartmentState(ApartmentState.STA);

            // The caller goes on once the form is shown: before its handle exists InvokeRequired is false
            // on every thread, so the setters and PerformStep changed the controls on the caller's thread
            // while the splash thread was creating them.
            Shown += (sender, e) => _shown.Set();
            SplashScreenThread.Start();
            // Released either by Shown or by the thread's finally block, whichever comes first.
            _shown.WaitOne();
        }

        public void CloseSplashScreen()
        {
            // With no handle the form cannot be invoked on, so the close is recorded as a flag.
            // The check is repeated under the lock so that ShowForm, which checks under the same
            // lock, sees either the flag or a created handle.
            if (!this.IsHandleCreated)
            {
                lock (_lockObj)
                {
                    if (!this.IsHandleCreated)
                    {
                        _closedBeforeShown = true;
                    }
                }
                return;
            }

            // Invoke waits until HideSplash has run on the splash thread, so the form is hidden or
            // disposed when this returns.
            if (this.InvokeRequired)
            {
                CloseSplash del = new CloseSplash(HideSplash);
                this.Invoke(del);
            }
            else
            {
                HideSplash();
            }
        }

        public void ShowForm()
        {
            // This exit does not take the lock; the locked check below is the one that covers a
            // concurrent CloseSplashScreen.
            if (_closedBeforeShown)
            {
                return;
            }

            lock (_lockObj)
            {
                if (_closedBeforeShown || IsDisposed)
                {
                    return;
                }
            }

            // Runs this thread's message loop with the splash as main form, until the form closes
            // or is disposed.
            Application.Run(this);
        }

        public void PerformStep(string message, bool updateStep = true)
        {
            // Called from another thread, the call is queued with BeginInvoke and comes back on
            // the splash thread, so the caller does not wait. Queued steps run in the order they
            // were posted.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => PerformStep(message, updateStep)));
                return;
            }

            // A step queued before HideSplash disposed the form is dropped here.
            if (this.IsDisposed) return;

            // Passing false changes only the message and leaves the bar where it is.
            if (updateStep)
                IncrementProgressBar();

            lblMessage.Text = message;
        }

        private void UpdateStatus()
        {
            // Reads the static field through the getter, so the label shows the latest value set
            // by any instance.
            StatusLabel.Text = SetStatus;
        }

        private void UpdateInfo()
        {
            ProgramInfoLabel.Text = SetInfo;
        }

        private void InitSplashScreen(SplashScreenType type, ReleaseVersionType releaseType)
        {
            // Info label at y 240 and status label at y 260, both 200 wide; only x changes by
            // product: 290 for VX, 260 for SCANEX, 340 for MAP, 330 for the rest.
            switch (type)
            {
                case SplashScreenType.VX:
                    {
                        Point infoLabelLocation = new Point(290, 240);
                        Point statusLabelLocation = new Point(290, 260);

                        this.SetInfoLabel(infoLabelLocation, 200, 20, Color.Black);
                        this.SetStatusLabel(statusLabelLocation, 200, 17, Color.White);
                        break;
                    }

                case SplashScreenType.SCANEX:
                    {
                        Point infoLabelLocation = new Point(260, 240);
                        Point statusLabelLocation = new Point(260, 260);

                        this.SetInfoLabel(infoLabelLocation, 200, 20, Color.Black);
                        this.SetStatusLabel(statusLabelLocation, 200, 17, Color.White);
                        break;
                    }

                case SplashScreenType.MAP:
                    {
                        Point infoLabelLocation = new Point(340, 240);
                        Point statusLabelLocation = new Point(340, 260);

                        this.SetInfoLabel(infoLabelLocation, 200, 20, Color.Black);
                        this.SetStatusLabel(statusLabelLocation, 200, 17, Color.White);
                        break;
                    }
                default:
                    {
                        Point infoLabelLocation = new Point(330, 240);
                        Point statusLabelLocation = new Point(330, 260);

                        this.SetInfoLabel(infoLabelLocation, 200, 20, Color.Black);
                        this.SetStatusLabel(statusLabelLocation, 200, 17, Color.White);
                        break;
                    }
            }

            // None, and any other value, leave no release badge.
            switch (releaseType)
            {
                case ReleaseVersionType.DEV:
                    {
                        this.pbReleaseVersionType.Image = Properties.Resources.Dev_Release;
                        break;
                    }
                case ReleaseVersionType.STAGE:
                    {
                        this.pbReleaseVersionType.Image = Properties.Resources.Stage_Release;
                        break;
                    }
                default:
                    {
                        this.pbReleaseVersionType.Image = null;
                        break;
                    }
            }

            // Set after the labels; the setter sizes the form to the image only when no progress
            // settings were given.
            switch (type)
            {
                case SplashScreenType.VX:
                    {
                        this.SetBackgroundImage = Properties.Resources.VX_SplashScreen;
                        break;
                    }
                case SplashScreenType.ANALYST:
                    {
                        this.SetBackgroundImage = Properties.Resources.VX_Analyst;
                        break;
                    }
                case SplashScreenType.LASERSCAN:
                    {
                        this.SetBackgroundImage = Properties.Resources.VX_LaserScan;
                        break;
                    }
                case SplashScreenType.MAP:
                    {
                        this.SetBackgroundImage = Properties.Resources.VX_Map;
                        break;
                    }
                case SplashScreenType.PROTOUCH:
                    {
                        this.SetBackgroundImage = Properties.Resources.VX_Protouch;
                        break;
                    }
                case SplashScreenType.SCANEX:
                    {
                        this.SetBackgroundImage = Properties.Resources.VX_ScanExplorer;
                        break;
                    }
                case SplashScreenType.VALIDATOR:
                    {
                        this.SetBackgroundImage = Properties.Resources.VX_Validator;
                        break;
                    }
                case SplashScreenType.WEB:
                    {
                        this.SetBackgroundImage = Properties.Resources.VX_ValvaRiaWeb;
                        break;
                    }
                default:
                    this.SetBackgroundImage = Properties.Resources.VX_SplashScreen;
                    break;
            }

            FormatProgressBar();

            // With no settings the text becomes null, and the label is already hidden by the
            // background setter.
            this.lblMessage.Text = m_progressSetings?.InitialMessage;
        }

        /// <summary>
        /// Detaches from the parent's Activated event before disposing, so the parent no longer
        /// calls into a disposed form. A dialog shown modal to the splash (the licence notice) runs
        /// a message loop of its own on this thread; disposed under that loop, the splash would
        /// leave its own loop running for good (Mono ends it only when its form goes while it
        /// runs), so the splash hides and goes with the dialog, once the dialog's loop is over.
        /// </summary>
        private void HideSplash()
        {
            if (this.CurrentForm != null)
                this.CurrentForm.Activated -= OnParentFormActivated;
            // Looks among the open forms for a modal one owned by the splash. When that dialog is
            // disposed, HideSplash runs again and repeats the search, so it disposes the splash
            // once no such dialog is left.
            Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Owner == this && f.Modal);
            if (dialog != null)
            {
                this.Hide();
                dialog.Disposed += (sender, e) => HideSplash();
                return;
            }
            this.Dispose();
        }

        private void OnParentFormActivated(object sender, EventArgs e)
        {
            // The handler runs on the parent's thread, so Activate is invoked on the splash
            // thread, and the call waits for it.
            this.Invoke(new Action(() => this.Activate()));
        }

        private void InitializeComponent()
        {
            this.ProgramInfoLabel = new System.Windows.Forms.Label();
            this.StatusLabel = new System.Windows.Forms.Label();
            this.progressBar = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            this.lblMessage = new Infragistics.Win.Misc.UltraLabel();
            this.pbReleaseVersionType = new System.Windows.Forms.PictureBox();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            ((System.ComponentModel.ISupportInitialize)(this.pbReleaseVersionType)).BeginInit();
            this.SuspendLayout();
            // 
            // ProgramInfoLabel
            // 
            this.ProgramInfoLabel.BackColor = System.Drawing.Color.Transparent;
            this.ProgramInfoLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.ProgramInfoLabel.Location = new System.Drawing.Point(56, 52);
            this.ProgramInfoLabel.Name = "ProgramInfoLabel";
            this.ProgramInfoLabel.Size = new System.Drawing.Size(100, 23);
            this.ProgramInfoLabel.TabIndex = 0;
            // 
            // StatusLabel
            // 
            this.StatusLabel.BackColor = System.Drawing.Color.Transparent;
            this.StatusLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.StatusLabel.Location = new System.Drawing.Point(59, 135);
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Size = new System.Drawing.Size(100, 23);
            this.StatusLabel.TabIndex = 1;
            // 
            // progressBar
            // 
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance1.ForegroundAlpha = Infragistics.Win.Alpha.Opaque;
            this.progressBar.Appearance = appearance1;
            this.progressBar.Location = new System.Drawing.Point(1, 299);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(498, 23);
            this.progressBar.Style = Infragistics.Win.UltraWinProgressBar.ProgressBarStyle.SegmentedPartial;
            this.progressBar.TabIndex = 2;
            this.progressBar.Text = "[Formatted]";
            this.progressBar.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // lblMessage
            // 
            this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance2.BackColor = System.Drawing.Color.Transparent;
            appearance2.TextHAlignAsString = "Right";
            appearance2.TextVAlignAsString = "Bottom";
            this.lblMessage.Appearance = appearance2;
            this.lblMessage.Location = new System.Drawing.Point(1, 264);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(498, 35);
            this.lblMessage.TabIndex = 3;
            this.lblMessage.Text = "Current operation...";
            // 
            // pbReleaseVersionType
            // 
            this.pbReleaseVersionType.BackColor = System.Drawing.Color.Transparent;
            this.pbReleaseVersionType.Location = new System.Drawing.Point(4, 211);
            this.pbReleaseVersionType.Name = "pbReleaseVersionType";
            this.pbReleaseVersionType.Size = new System.Drawing.Size(64, 64);
            this.pbReleaseVersionType.TabIndex = 4;
            this.pbReleaseVersionType.TabStop = false;
            // 
            // SplashScreen
            // 
            this.ClientSize = new System.Drawing.Size(500, 323);
            this.Controls.Add(this.pbReleaseVersionType);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.StatusLabel);
            this.Controls.Add(this.ProgramInfoLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SplashScreen";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.SplashScreen_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.SplashScreen_Paint);
            this.Resize += new System.EventHandler(this.SplashScreen_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pbReleaseVersionType)).EndInit();
            this.ResumeLayout(false);

        }

        private void SplashScreen_Resize(object sender, EventArgs e)
        {
            // Repaints the whole form so the border drawn in Paint follows the new client edge.
            this.Invalidate();
        }

        private void SplashScreen_Paint(object sender, PaintEventArgs e)
        {
            // Draws a one-pixel black solid border around the client area.
            ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, Color.Black, ButtonBorderStyle.Solid);
        }

        private void SplashScreen_Load(object sender, EventArgs e)
        {
            // A close that came before the handle existed is carried out as soon as the form
            // loads.
            if (_closedBeforeShown)
            {
                HideSplash();
                return;
            }

            if (CurrentForm != null)
            {
                // Centers on the parent. A parent at 100,50 sized 1000×800 with a 500×323 splash
                // gives x = 100 + 500 − 250 = 350 and y = 50 + 400 − 161 = 289, using integer
                // division.
                this.Location = new Point(CurrentForm.DesktopBounds.Left + CurrentForm.Width / 2 - this.Width / 2,
                                     CurrentForm.DesktopBounds.Top + CurrentForm.Height / 2 - this.Height / 2);
            }
            else
            {
                // With no parent, the same arithmetic centers the splash on the primary screen's
                // bounds.
                this.Location = new Point(Screen.PrimaryScreen.Bounds.Left + Screen.PrimaryScreen.Bounds.Width / 2 - this.Width / 2,
                                          Screen.PrimaryScreen.Bounds.Top + Screen.PrimaryScreen.Bounds.Height / 2 - this.Height / 2);
            }
        }

        private void FormatProgressBar()
        {
            if (m_progressSetings == null)
                return;

            // Step, minimum and maximum come from the settings, cast to int.
            this.progressBar.Step = (int)m_progressSetings.Step;

            this.progressBar.Minimum = (int)m_progressSetings.MinValue;
            this.progressBar.Maximum = (int)m_progressSetings.MaxValue;
        }

        private void IncrementProgressBar()
        {
            // Moves the bar forward by the Step that FormatProgressBar set; it keeps the
            // designer's step when no settings were given.
            this.progressBar.PerformStep();
        }
    }
}
