/*
 * Two modal dialogs. ObservationPhotoTakingDialog takes up to two stills from the main live video,
 * by clicking a preview box or pressing 1 or 2. It keeps each photo's string in Photo1 or Photo2
 * and shows a scaled preview of it. When AutoPicture is called before the dialog is shown, it
 * takes photo #1 by itself after a delay and confirms with OK. CountdownDialog shows a message
 * with a seconds countdown, closes with OK when the time runs out, or with Cancel earlier.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.TallaDor.Observations;
using TORLATIX.ValvaRia.Monitoring;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using Infragistics.Win.Misc;

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// Callers read Photo1, Photo2 and Observation after the dialog closes; SetObservation and
    /// AutoPicture are meant to be called before it is shown.
    /// </summary>
    public class ObservationPhotoTakingDialog : Form
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.ObservationPhotoTakingDialog";

        private SECOBS m_secObs;
        private NODOBS m_nodObs;

        /// <summary>
        /// Stays null unless AutoPicture was called; it is a one-shot timer that is disposed and
        /// set back to null on its first tick or on closing.
        /// </summary>
        Timer m_timerAutoPicture=null;

        private System.ComponentModel.IContainer components = null;
        private ButtonCancel buttonCancel1;
        private ButtonOK buttonOK1;
        private UltraGroupBox grpPhoto1;
        private PictureBox picPhoto1;
        private UltraGroupBox grpPhoto2;
        private PictureBox picPhoto2;
        private ToolTip m_toolTip = new ToolTip();

        public ObservationPhotoTakingDialog()
        {
            Initialize();
        }

        private void Initialize()
        {
            InitializeComponent();
            if (!DesignMode)
            {
                InitializeLanguage();
                InitializeEventHandlers();
                // Lets the form see key presses before the focused control does, which the 1 and 2
                // shortcuts in the KeyDown handler rely on.
                KeyPreview = true;
                buttonOK1.Text = "";
                buttonCancel1.Text = "";

                // The designer creates OK disabled; enabling it here lets the dialog be confirmed
                // even with no photo taken, and lets PerformClick work on the auto-picture tick.
                buttonOK1.Enabled = true;

                // Enter confirms and Escape cancels, through the buttons' DialogResult values.
                this.AcceptButton = buttonOK1;
                this.CancelButton = buttonCancel1;
            }
        }

        private void InitializeLanguage()
        {
            Text = Translation.Txt(CLASS_NAME, "Form_Caption", "Observation photo taking");
            grpPhoto1.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_GrpPhoto1", "Photo #1");
            grpPhoto2.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_GrpPhoto2", "Photo #2");
            m_toolTip.SetToolTip(picPhoto1, Translation.Tip(CLASS_NAME, "PicPhoto1",
                "Click or press key 1 to take a photo to be stored as photo #1"));
            m_toolTip.SetToolTip(picPhoto2, Translation.Tip(CLASS_NAME, "PicPhoto2",
                "Click or press key 2 to take a photo to be stored as photo #2"));
        }

        private void InitializeEventHandlers()
        {
            picPhoto1.Click += new EventHandler(picPhoto_Click);
            picPhoto2.Click += new EventHandler(picPhoto_Click);
            this.FormClosing += new FormClosingEventHandler(ObservationPhotoTakingDialog_FormClosing);
            this.KeyDown += new KeyEventHandler(ObservationPhotoTakingDialog_KeyDown);
            this.Shown+=new EventHandler(ObservationPhotoTakingDialog_Shown);
        }

        void ObservationPhotoTakingDialog_Shown(object sender, EventArgs e)
        {
            // The auto-picture delay starts only once the form is visible, so a capture never
            // happens before the dialog appears.
            if (m_timerAutoPicture != null)
            {
                m_timerAutoPicture.Start();
            }
        }

        void ObservationPhotoTakingDialog_KeyDown(object sender, KeyEventArgs e)
        {
            // Both the top-row and the numpad digit pick a slot; every other key is ignored.
            switch (e.KeyCode)
            {
                case Keys.D1:
                case Keys.NumPad1:
                    {
                        picPhoto_Click(picPhoto1, new EventArgs());
                        break;
                    }
                case Keys.D2:
                case Keys.NumPad2:
                    {
                        picPhoto_Click(picPhoto2, new EventArgs());
                        break;
                    }
            }
        }

        void ObservationPhotoTakingDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stopping a pending auto-picture timer here keeps its tick from firing after the form
            // closes; the preview bitmaps made by PreviewPhoto are freed next.
            if (m_timerAutoPicture != null)
            {
                m_timerAutoPicture.Stop();
                m_timerAutoPicture.Dispose();
                m_timerAutoPicture = null;
            }

            if (picPhoto1.BackgroundImage != null)
            {
                picPhoto1.BackgroundImage.Dispose();
                picPhoto1.BackgroundImage = null;
            }

            if (picPhoto2.BackgroundImage != null)
            {
                picPhoto2.BackgroundImage.Dispose();
                picPhoto2.BackgroundImage = null;
            }
        }

        private void picPhoto_Click(object sender, EventArgs e)
        {
            // The sender picks the slot, and each new capture overwrites that slot's earlier
            // value; PreviewPhoto then loads the returned string as an image file.
            if (sender == picPhoto1)
            {
                Photo1 = Super.MainVideoContainer.PhotoFromLiveVideo(true, null);
                this.PreviewPhoto(Photo1, picPhoto1);
            }
            else if (sender == picPhoto2)
            {
                Photo2 = Super.MainVideoContainer.PhotoFromLiveVideo(true, null);
                this.PreviewPhoto(Photo2, picPhoto2);
            }
        }

        private void PreviewPhoto(string photo, PictureBox container)
        {
            // The loaded image is only used as the resize source and is disposed once the preview is made.
            Image imageOld = CoreLib.ImageFromFileNonIndexed(photo);
            Bitmap bitmap = null;
            float scale = 0;

            // The longer side sets the scale. For a 640x480 photo in a 214x169 box, scale =
            // 214/640 ≈ 0.334, which gives 214x160. For 480x640, scale = 169/640 ≈ 0.264, which
            // gives 126x169.
            if (imageOld.Size.Width > imageOld.Size.Height)
            {
                scale = (float)container.ClientSize.Width / (float)imageOld.Size.Width;
            }
            else
            {
                scale = (float)container.ClientSize.Height / (float)imageOld.Size.Height;
            }

            bitmap = new Bitmap(imageOld,
                new System.Drawing.Size((int)(imageOld.Size.Width * scale), (int)(imageOld.Size.Height * scale)));
            imageOld.Dispose();
            // Any earlier preview in this box is disposed once replaced; the last
            // one per box is freed on closing.
            Image previous = container.BackgroundImage;
            container.BackgroundImage = bitmap;
            if (previous != null)
            {
                previous.Dispose();
            }
            // The scaled bitmap is drawn centred rather than stretched, so its aspect ratio is
            // kept.
            container.BackgroundImageLayout = ImageLayout.Center;
        }

        private void buttonOK1_Click(object sender, EventArgs e)
        {
        }

        public string Photo1 { get; set; }
        public string Photo2 { get; set; }

        /// <summary>
        /// The section observation takes precedence; this is null if SetObservation never got a
        /// matching type.
        /// </summary>
        public System.Data.Entity.Core.Objects.DataClasses.EntityObject Observation
        {
            get
            {
                if (m_secObs != null)
                {
                    return m_secObs;
                }
                else
                {
                    return m_nodObs;
                }
            }
        }
        /// <summary>
        /// Only SECOBS or NODOBS are stored; any other type is ignored and leaves earlier values in
        /// place. Because the getter checks m_secObs first, a later NODOBS does not replace an
        /// earlier SECOBS.
        /// </summary>
        public void SetObservation(IObservation obs)
        {
            SECOBS secObs = obs as SECOBS;
            if (secObs != null)
            {
                m_secObs = secObs;
            }
            else
            {
                NODOBS nodObs = obs as NODOBS;
                if (nodObs != null)
                {
                    m_nodObs = nodObs;
                }
            }
        }

        /// <summary>
        /// Only prepares the timer; Shown starts it. The interval is clamped to at least 100 ms, so
        /// a request of 50 becomes 100.
        /// </summary>
        public void AutoPicture(int interval_ms)
        {
            m_timerAutoPicture = new Timer();
            m_timerAutoPicture.Interval = Math.Max(interval_ms, 100);
            m_timerAutoPicture.Tick += new EventHandler(m_timerAutoPicture_Tick);
        }

        /// <summary>
        /// The timer is disposed first so it fires only once. A simulated key 1 then captures photo
        /// #1, and clicking OK closes the dialog with DialogResult.OK.
        /// </summary>
        protected void m_timerAutoPicture_Tick(object sender, EventArgs e)
        {
            m_timerAutoPicture.Stop();
            m_timerAutoPicture.Dispose();
            m_timerAutoPicture = null;

            this.ObservationPhotoTakingDialog_KeyDown(this, new KeyEventArgs(Keys.D1));

            this.buttonOK1.PerformClick();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObservationPhotoTakingDialog));
            this.buttonCancel1 = new ButtonCancel();
            this.buttonOK1 = new ButtonOK();
            this.grpPhoto1 = new UltraGroupBox();
            this.picPhoto1 = new PictureBox();
            this.grpPhoto2 = new UltraGroupBox();
            this.picPhoto2 = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.grpPhoto1)).BeginInit();
            this.grpPhoto1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPhoto1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpPhoto2)).BeginInit();
            this.grpPhoto2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPhoto2)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel1
            // 
            this.buttonCancel1.DialogResult = DialogResult.Cancel;
            this.buttonCancel1.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel1.Image")));
            this.buttonCancel1.Location = new System.Drawing.Point(240, 212);
            this.buttonCancel1.Margin = new Padding(2);
            this.buttonCancel1.Name = "buttonCancel1";
            this.buttonCancel1.Size = new System.Drawing.Size(78, 36);
            this.buttonCancel1.TabIndex = 2;
            this.buttonCancel1.Text = "Cancel";
            this.buttonCancel1.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonCancel1.UseVisualStyleBackColor = true;
            // 
            // buttonOK1
            // 
            this.buttonOK1.DialogResult = DialogResult.OK;
            this.buttonOK1.Enabled = false;
            this.buttonOK1.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK1.Image")));
            this.buttonOK1.Location = new System.Drawing.Point(160, 212);
            this.buttonOK1.Margin = new Padding(2);
            this.buttonOK1.Name = "buttonOK1";
            this.buttonOK1.Size = new System.Drawing.Size(75, 36);
            this.buttonOK1.TabIndex = 1;
            this.buttonOK1.Text = "OK";
            this.buttonOK1.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonOK1.UseVisualStyleBackColor = true;
            this.buttonOK1.Click += new EventHandler(this.buttonOK1_Click);
            // 
            // grpPhoto1
            // 
            this.grpPhoto1.ContentPadding.Bottom = 2;
            this.grpPhoto1.ContentPadding.Left = 2;
            this.grpPhoto1.ContentPadding.Right = 2;
            this.grpPhoto1.ContentPadding.Top = 2;
            this.grpPhoto1.Controls.Add(this.picPhoto1);
            this.grpPhoto1.Location = new System.Drawing.Point(12, 12);
            this.grpPhoto1.Name = "grpPhoto1";
            this.grpPhoto1.Size = new System.Drawing.Size(224, 192);
            this.grpPhoto1.TabIndex = 3;
            this.grpPhoto1.Text = "Photo #1";
            this.grpPhoto1.ViewStyle = GroupBoxViewStyle.Office2003;
            // 
            // picPhoto1
            // 
            this.picPhoto1.BackColor = System.Drawing.Color.White;
            this.picPhoto1.Cursor = Cursors.Hand;
            this.picPhoto1.Dock = DockStyle.Fill;
            this.picPhoto1.Location = new System.Drawing.Point(5, 18);
            this.picPhoto1.Name = "picPhoto1";
            this.picPhoto1.Size = new System.Drawing.Size(214, 169);
            this.picPhoto1.TabIndex = 0;
            this.picPhoto1.TabStop = false;
            // 
            // grpPhoto2
            // 
            this.grpPhoto2.ContentPadding.Bottom = 2;
            this.grpPhoto2.ContentPadding.Left = 2;
            this.grpPhoto2.ContentPadding.Right = 2;
            this.grpPhoto2.ContentPadding.Top = 2;
            this.grpPhoto2.Controls.Add(this.picPhoto2);
            this.grpPhoto2.Location = new System.Drawing.Point(240, 12);
            this.grpPhoto2.Name = "grpPhoto2";
            this.grpPhoto2.Size = new System.Drawing.Size(224, 192);
            this.grpPhoto2.TabIndex = 4;
            this.grpPhoto2.Text = "Photo #2";
            this.grpPhoto2.ViewStyle = GroupBoxViewStyle.Office2003;
            // 
            // picPhoto2
            // 
            this.picPhoto2.BackColor = System.Drawing.Color.White;
            this.picPhoto2.Cursor = Cursors.Hand;
            this.picPhoto2.Dock = DockStyle.Fill;
            this.picPhoto2.Location = new System.Drawing.Point(5, 18);
            this.picPhoto2.Name = "picPhoto2";
            this.picPhoto2.Size = new System.Drawing.Size(214, 169);
            this.picPhoto2.TabIndex = 0;
            this.picPhoto2.TabStop = false;
            // 
            // ObservationPhotoTakingDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(479, 256);
            this.Controls.Add(this.grpPhoto2);
            this.Controls.Add(this.grpPhoto1);
            this.Controls.Add(this.buttonCancel1);
            this.Controls.Add(this.buttonOK1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Margin = new Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ObservationPhotoTakingDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Observation photo";
            ((System.ComponentModel.ISupportInitialize)(this.grpPhoto1)).EndInit();
            this.grpPhoto1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picPhoto1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpPhoto2)).EndInit();
            this.grpPhoto2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picPhoto2)).EndInit();
            this.ResumeLayout(false);
        }

    }

    /// <summary>
    /// A modal countdown prompt; the static Show method is the usual entry point.
    /// </summary>
    public class CountdownDialog : Form
    {
        Timer m_timer;
        int m_tickCount = 0;
        DateTime m_endTime = DateTime.MinValue;

        private System.ComponentModel.IContainer components = null;
        private ButtonCancel cmdCancel;
        private Label lblMessage;
        private Label lblCountdown;

        /// <summary>
        /// Returns OK if the countdown ends and Cancel if the user cancels. Run is called before
        /// ShowDialog, so the time spent opening the form counts against the seconds.
        /// </summary>
        public static DialogResult Show(string message, int seconds)
        {
            CountdownDialog cd = new CountdownDialog();
            cd.lblMessage.Text = message;
            cd.Run(seconds);
            DialogResult dr = cd.ShowDialog(Super.TheMainForm);
            cd.Dispose();
            return dr;
        }

        public CountdownDialog()
        {
            InitializeComponent();
            if (!DesignMode)
            {
                this.m_timer = new Timer();
                this.m_timer.Tick += new EventHandler(this.TimerCheck_Tick);
                // 250 ms gives four ticks per second, which drives both the label update and the
                // every-fourth-tick colour change.
                this.m_timer.Interval = 250;

                this.Text = TORLATIXCommon.Application.Title;
                lblCountdown.ForeColor = Color.Red;
                cmdCancel.Text = "";

                this.FormClosing += new FormClosingEventHandler(this.CountdownDialog_FormClosing);
            }
        }

        private void CountdownDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.TimerCheckStop();
        }

        private void TimerCheck_Tick(object sender, EventArgs e)
        {
            // Remaining seconds are rounded by the "00" format, so 2.3 s left shows "02" and 4.6 s
            // shows "05".
            lblCountdown.Text = m_endTime.Subtract(DateTime.Now).TotalSeconds.ToString("00");
            lblCountdown.ForeColor = Color.Red;
            lblCountdown.Refresh();

            // Setting DialogResult before Close makes ShowDialog return OK; closing also stops the
            // timer through FormClosing.
            if (m_endTime <= DateTime.Now)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            m_tickCount++;
            // The label is reset to red on each tick and turns dark gray on every fourth one, so
            // it flashes once per second.
            if (m_tickCount % 4 == 0)
            {
                lblCountdown.ForeColor = Color.DarkGray;
            }
        }

        /// <summary>
        /// Called on closing so no tick runs against a closed form; the timer is disposed here, not
        /// in Dispose.
        /// </summary>
        private void TimerCheckStop()
        {
            this.m_timer.Stop();
            this.m_timer.Tick -= new EventHandler(this.TimerCheck_Tick);
            this.m_timer.Dispose();
        }

        /// <summary>
        /// The end time is absolute, so a tick that arrives late still shows the true remaining
        /// time.
        /// </summary>
        public void Run(int seconds)
        {
            this.m_endTime = DateTime.Now.AddSeconds(seconds);
            this.m_timer.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CountdownDialog));
            this.cmdCancel = new ButtonCancel();
            this.lblMessage = new Label();
            this.lblCountdown = new Label();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.Image = ((System.Drawing.Image)(resources.GetObject("cmdCancel.Image")));
            this.cmdCancel.Location = new System.Drawing.Point(272, 108);
            this.cmdCancel.Margin = new Padding(2);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(78, 36);
            this.cmdCancel.TabIndex = 5;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // lblMessage
            // 
            this.lblMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.Location = new System.Drawing.Point(16, 16);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(336, 80);
            this.lblMessage.TabIndex = 6;
            this.lblMessage.Text = "label1";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCountdown
            // 
            this.lblCountdown.AutoSize = true;
            this.lblCountdown.Font = new System.Drawing.Font("Consolas", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCountdown.Location = new System.Drawing.Point(16, 112);
            this.lblCountdown.Name = "lblCountdown";
            this.lblCountdown.Size = new System.Drawing.Size(38, 28);
            this.lblCountdown.TabIndex = 7;
            this.lblCountdown.Text = "00";
            // 
            // CountdownDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(368, 156);
            this.ControlBox = false;
            this.Controls.Add(this.lblCountdown);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CountdownDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "CountdownDialog";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
