using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.SplashScreen
{
    /// <summary>
    /// An uninteractive form that displays a text and a
    /// waiting animation to inform the user about asynchronous
    /// loading processes.
    /// </summary>
    public class LoadingBox : Form
    {
        private delegate void CloseBox();
        private delegate void UpdateInfo(string txt);
        private delegate void Disable();
        private delegate void Enable();

        private const string CLASS_NAME = "TORLATIX.ValvaRia.SplashScreen.LoadingBox";

        [DllImport("user32.dll")]
        static extern bool AllowSetForegroundWindow(uint dwProcessId);
        [DllImport("user32.dll")]
        static extern IntPtr GetForegroundWindow();
        [DllImport("user32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);
        [DllImport("user32.dll")]
        static extern IntPtr GetWindowThreadProcessId(IntPtr hWnd, out uint ProcessId);

        private Point m_location;
        private Form m_parent;
        private IntPtr m_parentHandle = IntPtr.Zero;

        private Thread m_loadingBoxThread;

        private bool loaded = false;
        private bool closeAfterLoad = false;

        private IContainer components = null;
        private BindingSource bindingSource1;
        private Label lblInfo;
        private PictureBox pictureBox1;
        private Infragistics.Win.UltraWinProgressBar.UltraProgressBar progressBar;

        public LoadingBox(string infoText, Form parentForm)
        {
            // Lets this process take the foreground later, so that SetForegroundWindow on the
            // parent can succeed after the box closes.
            AllowSetForegroundWindow((uint)System.Diagnostics.Process.GetCurrentProcess().Id);
            // The info form is initialized and the text is set.
            InitializeComponent();
            this.ShowInTaskbar = false;

            // When the parent is an MDI child, the MDI container is used instead, so centring and
            // activation refer to the outer window.
            this.m_parent = parentForm?.MdiParent ?? parentForm;

            if (this.m_parent != null)
            {
                // Centres the box on the parent, e.g. a parent at left 100 with width 800 and a
                // box width of 183 gives 100 + 400 - 91 = 409.
                this.m_location = new Point(
                m_parent.DesktopBounds.Left + (m_parent.Width / 2) - (this.Width / 2),
                m_parent.DesktopBounds.Top + (m_parent.Height / 2) - (this.Height / 2));
                this.Info = infoText;
                // A close request that arrives before the form is shown is only recorded; this
                // handler then performs it once the form is on screen.
                this.Shown += (s, a) =>
                {
                    // Same lock as CloseBoxIntern, so a close cannot slip in between setting
                    // loaded and checking closeAfterLoad.
                    lock (this)
                    {
                        this.loaded = true;
                        if (this.closeAfterLoad)
                        {
                            this.CloseLoadingBox();
                        }
                    }
                };
                //----------- Parent formular in Vordergrund bringen -------------------
                this.m_parent.Activated += this.OnParentFormActivated;
                // Reading Handle may create it, and that has to happen on the parent's own UI
                // thread.
                if (this.m_parent.InvokeRequired)
                {
                    this.m_parent.Invoke(new Action(() =>
                    {
                        this.GetParentHandle();
                    }));
                }
                else
                {
                    this.GetParentHandle();
                }
            }
        }

        /// <summary>
        /// The handle is stored so CloseLoadingBox can bring the parent forward later without
        /// touching the parent form from another thread.
        /// </summary>
        private void GetParentHandle()
        {
            this.m_parentHandle = this.m_parent.Handle;
        }

        /// <summary>
        /// With no parent, no activation hook or parent handle is set up, so closing never brings
        /// another window to the foreground.
        /// </summary>
        public LoadingBox(string infoText, Point location)
        {
            // The info form is initialized and the text is set.
            InitializeComponent();
            this.ShowInTaskbar = false;

            this.m_location = location;
            this.Info = infoText;
            this.Shown += (s, a) =>
                {
                    lock (this)
                    {
                        this.loaded = true;
                        if (this.closeAfterLoad)
                        {
                            this.CloseLoadingBox();
                        }
                    }
                };
        }

        /// <summary>
        /// Sets the maximum value for the progress in the progress bar.
        /// </summary>
        /// <param name="maxProgress">Maximum value of the progress.</param>
        internal void SetMaxProgress(int maxProgress)
        {
            // Zero or negative leaves the animation visible and the progress bar hidden.
            if (maxProgress > 0)
            {
                this.progressBar.Maximum = maxProgress;
                this.progressBar.Visible = true;
                this.pictureBox1.Visible = false;
            }
        }

        /// <summary>
        /// Increases the value for the progress in the progress bar of the loading box by 1
        /// </summary>
        internal void IncrementProgress()
        {
            IncrementProgress(1);
        }

        /// <summary>
        /// Increases the value for the progress in the progress bar of the loading box by the given value
        /// </summary>
        /// <param name="count">Increase value.</param>
        internal void IncrementProgress(int count)
        {
            // Progress updates may come from the loading thread and are marshalled to the box's
            // own UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    this.IncrementProgress(count);
                }));
                return;
            }
            int newValue = this.progressBar.Value + count;
            // The value is clamped to Maximum so that extra increments do not push it past the
            // bar's range.
            if (newValue > this.progressBar.Maximum)
            {
                newValue = this.progressBar.Maximum;
            }
            this.progressBar.Value = newValue;
        }

        /// <summary>
        /// ...bringt LaodingBox in den Vordergrund, wenn Eltern-formular in den
        /// Vordergrund tritt!
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnParentFormActivated(object sender, EventArgs e)
        {
            // The parent's Activated event fires on the parent's thread, so activating the box has
            // to go through Invoke on its own thread.
            if (this.IsHandleCreated)
            {
                this.Invoke(new Action(() =>
                {
                    this.Activate();
                }));
            }
        }

        /// <summary>
        /// Contains the text shown in the info label.
        /// </summary>
        public string Info
        {
            get
            {
                return this.lblInfo.Text;
            }
            set
            {
                this.lblInfo.Text = value;
            }
        }

        /// <summary>
        /// Sets the text shown over the waiting animation.
        /// </summary>
        /// <param name="txt">The new Text shown</param>
        private void UpdateInfoLabel(string txt)
        {
            this.lblInfo.Text = txt;
        }

        /// <summary>
        /// Shows the loading box.
        /// </summary>
        public void ShowBox()
        {
            // Runs a message loop on the calling thread until the form closes. A box that is
            // already disposed is skipped so Application.Run is not given it.
            if (!this.IsDisposed)
            {
                Application.Run(this);
            }
        }

        /// <summary>
        /// Shows the loading box in a seperate thread.
        /// </summary>
        public void ShowLoadingBox()
        {
            // Mono's X11 driver reads the one X event queue on whichever thread asks for messages: a loop of the
            // box's own there handles the main thread's windows while that thread paints them (it threw "Collection
            // was modified" in Hwnd.AddInvalidArea, one project open in four). There the box shows on the caller's
            // thread.
            if (Type.GetType("Mono.Runtime") != null)
            {
                Show();
                return;
            }
            // As a background thread, the box's message loop does not keep the process alive on
            // exit.
            this.m_loadingBoxThread = new Thread(this.ShowBox) { IsBackground = true, Name = "LoadingBoxThread" };
            this.m_loadingBoxThread.Start();
        }

        /// <summary>
        /// Closes the loading box.
        /// When the Form is not realized so far, wait until it is ready.
        /// </summary>
        public void CloseLoadingBox()
        {
            // The foreground process is taken before closing, so the check below can tell whether
            // closing changed which process is in front.
            uint activeProcess = GetActiveProcess();
            if (this.m_parent != null) 
            {
                // Unhooked first so the parent's Activated event no longer reaches a box that is
                // being disposed.
                this.m_parent.Activated -= this.OnParentFormActivated;
            }
            if (this.InvokeRequired)
            {
                LoadingBox.CloseBox del = new LoadingBox.CloseBox(this.CloseBoxIntern);
                Invoke(del);
            }
            else
            {
                this.CloseBoxIntern();
            }
            // The parent is only pushed to the front when focus has moved to another process as a
            // side effect of closing.
            if (this.m_parentHandle != IntPtr.Zero && activeProcess != this.GetActiveProcess()) 
            {
                SetForegroundWindow(this.m_parentHandle);
            }
        }

        /// <summary>
        /// Closes the loading box.
        /// When the control is not realized so far, wait until it is ready.
        /// </summary>
        private void CloseBoxIntern()
        {

            // If the form has not been shown yet, disposing is deferred to the Shown handler
            // through closeAfterLoad.
            lock (this)
            {
                if (!this.loaded)
                {
                    this.closeAfterLoad = true;
                    return;
                }

                // Disposing the form closes it, which ends the Application.Run loop on the box
                // thread.
                Dispose(true);
            }
        }

        private uint GetActiveProcess()
        {

            uint activeProcess; // Da out-Parameter auch als out gekennzeichnet sein muss...
            // Returns the id of the process that owns the current foreground window.
            GetWindowThreadProcessId(GetForegroundWindow(), out activeProcess);
            return activeProcess;
        }

        /// <summary>
        /// Calculates the optimal position for the loading box. Ignores
        /// the calculated optimal position when a location was given.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LoadingBox_Load(object sender, EventArgs e)
        {
            // An explicitly given location wins. Point.Empty (0,0) counts as no location given.
            if (!this.m_location.IsEmpty)
            {
                this.Location = this.m_location;
                return;
            }
            if (this.m_parent != null)
            {
                this.Location = new Point(
                    m_parent.DesktopBounds.Left + (m_parent.Width / 2) - (this.Width / 2),
                    m_parent.DesktopBounds.Top + (m_parent.Height / 2) - (this.Height / 2));
            }
            else
            {
                // Without a parent, the top-left corner goes to the screen centre, so the box sits
                // right of and below the exact middle.
                this.Location = new Point(
                    SystemInformation.PrimaryMonitorSize.Width / 2,
                    SystemInformation.PrimaryMonitorSize.Height / 2);
            }
        }

        private void LoadingBox_Resize(object sender, EventArgs e)
        {
            // Forces a full repaint so the border drawn in Paint follows the new size.
            this.Invalidate();
        }

        private void LoadingBox_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, Color.Black, ButtonBorderStyle.Solid);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadingBox));
            Infragistics.Win.Appearance fillAppearance = new Infragistics.Win.Appearance();
            this.bindingSource1 = new BindingSource(this.components);
            this.lblInfo = new Label();
            this.pictureBox1 = new PictureBox();
            this.progressBar = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            ((ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.lblInfo.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.Location = new Point(2, 9);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new Size(179, 37);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "Loading Data";
            this.lblInfo.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new Point(82, 51);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(18, 18);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            fillAppearance.BackColor = Color.FromArgb(118, 184, 40);
            fillAppearance.BackColor2 = Color.FromArgb(0, 141, 53);
            fillAppearance.BackGradientStyle = (Infragistics.Win.GradientStyle)5;
            this.progressBar.FillAppearance = fillAppearance;
            this.progressBar.Location = new Point(13, 49);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(158, 20);
            this.progressBar.Style = (Infragistics.Win.UltraWinProgressBar.ProgressBarStyle)0;
            this.progressBar.TabIndex = 3;
            this.progressBar.Text = "[Formatted]";
            this.progressBar.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.progressBar.Visible = false;
            // 
            // LoadingBox
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.ClientSize = new Size(183, 79);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblInfo);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "LoadingBox";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "LoadingBox";
            this.Load += new EventHandler(this.LoadingBox_Load);
            this.Paint += new PaintEventHandler(this.LoadingBox_Paint);
            this.Resize += new EventHandler(this.LoadingBox_Resize);
            ((ISupportInitialize)(this.bindingSource1)).EndInit();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Provides Methods to handle a LoadingBox independently.
    /// </summary>
    public class LoadingBoxGateway
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LoadingBoxGateway";

        /// <summary>
        /// Only one shared box exists at a time; m_calls counts the outstanding Show calls that
        /// have not been closed yet.
        /// </summary>
        private static LoadingBox loadBox = null;
        private static int m_calls = 0;
        private static object m_lock = new object();

        /// <summary>
        /// Creates a loading box (do not show, use LoadingBox.ShowBox)
        /// </summary>
        /// <param name="message">The info text.</param>
        /// <returns>The new loading box</returns>
        public static LoadingBox NewLoadingBox(string message, Form parentForm = null)
        {
            return new LoadingBox(message, parentForm);
        }

        /// <summary>
        /// Creates a loading box (do not show, use LoadingBox.ShowBox)
        /// </summary>
        /// <param name="message">The info text.</param>
        /// <param name="location"></param>
        /// <returns>The new loading box</returns>
        public static LoadingBox NewLoadingBox(string message, Point location)
        {
            return new LoadingBox(message, location);
        }
        /// <summary>
        /// This method provides an access point for LoadingBoxs that can always be accessed.
        /// Three cases could occur:
        /// <list type="">
        /// <item>A LoadingBox is already initialized but not yet displayed => count only.</item>
        /// <item>A LoadingBox is initialized and displayed.
        /// One above.</item>
        /// <item>No LoadingBox is displayed and initialized => create a new one.
        /// The given parameter will be used to create a new LoadingBox.
        /// <remarks>Use <see cref="Close">Close</see> for closing the LoadingBox.</remarks> </item>
        /// </list>
        /// </summary>
        /// <param name="loadingBoxFactory">
        /// The LoadingBox is created using this lamba delegate. This allows to create the LoadingBox in a seperated and later called method.
        /// </param>
        private static void ShowInternal(Func<LoadingBox> loadingBoxFactory, int maxProgress = 0)
        {
            // Only the first caller goes on to create a box; later callers just raise the count,
            // and their message and maxProgress are ignored.
            lock (m_lock)
            {
                m_calls++;
                if (m_calls > 1)
                {
                    return;
                }
            }

            // The box is created outside the lock so other callers are not held up while it is
            // built.
            LoadingBox newLoadingBox = loadingBoxFactory?.Invoke();
            lock (m_lock)
            {
                // If a Close call reset things while the box was being built, the box is only kept
                // while a Show call is still outstanding, and a second box never replaces the first;
                // a box that is not kept is disposed.
                if (loadBox == null && m_calls > 0)
                {
                    loadBox = newLoadingBox;
                    loadBox.SetMaxProgress(maxProgress);
                    loadBox.ShowLoadingBox();
                }
                else
                {
                    newLoadingBox?.Dispose();
                }
            }
        }

        /// <summary>
        /// This method provides an access point for LoadingBoxs that can always be accessed.
        /// Three cases could occur:
        /// <list type="">
        /// <item>A LoadingBox is already initialized but not yet displayed => count only.</item>
        /// <item>A LoadingBox is initialized and displayed.
        /// One above.</item>
        /// <item>No LoadingBox is displayed and initialized => create a new one.
        /// The given parameters will be used to create a new LoadingBox.
        /// <remarks>Use <see cref="Close">Close</see> for closing the LoadingBox.</remarks> </item>
        /// </list>
        /// </summary>
        /// <param name="message">The Text to be displayed as a message.</param>
        public static void Show(Form parentForm, string message = null, int maxProgress = 0)
        {
            // The translated default text is used only when no message is passed.
            string translation = TORLATIX.Core.Translation.Txt(CLASS_NAME, "LoadingBoxInfo", "Loading data");
            
            ShowInternal(() =>
            {
                return NewLoadingBox(message ?? translation, parentForm);
            }, maxProgress);
        }

        /// <summary>
        /// This method provides an access point for LoadingBoxs that can always be accessed.
        /// Three cases could occur:
        /// <list type="">
        /// <item>A LoadingBox is already initialized but not yet displayed => count only.</item>
        /// <item>A LoadingBox is initialized and displayed.
        /// One above.</item>
        /// <item>No LoadingBox is displayed and initialized => create a new one.
        /// The given parameters will be used to create a new LoadingBox.
        /// <remarks>Use <see cref="Close">Close</see> for closing the LoadingBox.</remarks> </item>
        /// </list>
        /// </summary>
        /// <param name="message">The Text to be displayed as a message.</param>
        public static void Show(Point location, string message = null, int maxProgress = 0)
        {
            string translation = TORLATIX.Core.Translation.Txt(CLASS_NAME, "LoadingBoxInfo", "Loading data");
            
            ShowInternal(() =>
            {
                return NewLoadingBox(message ?? translation, location);
            }, maxProgress);
        }
        /// <summary>
        /// Use this method for closing a LoadingBox.
        /// <para>There are three cases:</para>
        /// <list type="">
        /// <item>No LoadingBox for closing, because it has not been used.</item>
        /// <item>Closing LoadingBox once.</item>
        /// <item>All displayed LoadingBoxs should be closed. (See <paramref name="force"/> parameter)</item>
        /// </list>
        /// If there are n LoadingBoxs displayed then Close(true) closes all and 
        /// makes n free LoadingBoxs new available.
        /// </summary>
        /// <param name="force">
        /// This parameter decides wether all displayed LoadingBoxs should be
        /// closed or just one.
        /// <para> Default value is 'false'</para></param>
        /// <returns>True</returns>
        public static bool Close(bool force = false)
        {
            LoadingBox closing = null;
            lock (m_lock)
            {
                // Each Close call matches one Show call. The box closes when the count reaches
                // zero, or right away when force is set, and the count is then reset.
                if (m_calls > 0)
                {
                    m_calls--;
                }
                // The non-short-circuit | evaluates both sides; on booleans the result equals ||.
                if (loadBox != null && (m_calls <= 0 |force))
                {
                    closing = loadBox;
                    loadBox = null;
                    m_calls = 0;
                }
            }
            // Closed outside the lock: closing invokes onto the box's thread, which under Mono is the main thread (see
            // ShowLoadingBox); a Close from another thread held the lock while the main thread waited for it in
            // ShowInternal, and VX hung.
            closing?.CloseLoadingBox();
            return true;
        }

        /// <summary>
        /// Increments the value for the progress in the loading box's progress bar.
        /// </summary>
        public static void IncrementProgress()
        {
            // Does nothing when no box is stored; loadBox is null before the first Show and after it
            // is closed. It is read once and called outside m_lock, as in Close, since the call
            // invokes onto the box's thread.
            loadBox?.IncrementProgress();
        }

        /// <summary>
        /// Increments the value for the progress in the loading box's progress bar.
        /// </summary>
        public static void IncrementProgress(int count)
        {
            loadBox?.IncrementProgress(count);
        }
    }
}
