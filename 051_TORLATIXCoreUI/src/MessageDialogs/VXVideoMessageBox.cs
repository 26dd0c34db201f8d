/*
 * Shows a modal yes/no dialog that accepts itself with Yes after a countdown of whole seconds.
 * Show sets the title, text and time, starts the countdown and then blocks in ShowDialog. A
 * background loop reports a tick count once per second through a Progress<int> built on the
 * calling thread, and its callback updates the bar and label or closes the dialog. The shared
 * CancellationTokenSource is cancelled in Dispose and in the finalizer, which stops the loop.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using TORLATIX.Core.UI.Properties;
using TORLATIX.UIExtensions;
using ButtonBase = TORLATIX.UIExtensions.ButtonBase;
// ReSharper disable LocalizableElement

namespace TORLATIX.Core.UI.MessageDialogs
{
    public class VXVideoMessageBox : Form
    {
        /// <summary>
        /// Key prefix passed to the Translation lookups.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.Core.UI.MessageDialogs.VXMessageBox";

        private readonly CancellationTokenSource cancelationToken = new CancellationTokenSource();
        private string textAutoOk;
        /// <summary>
        /// Countdown length in seconds; Show sets it before StartProgressBar reads it.
        /// </summary>
        private int videoFollowTime;

        private System.ComponentModel.IContainer components;
        private ButtonBase buttonYes;
        private PictureBox iconInfo;
        private Label labelInfo;
        private ButtonBase buttonNo;
        private ProgressBar progressBarAutoOk;
        private Label labelAutoOk;
        private Panel panelAutoOk;
        private Panel panelInfo;
        private Panel panelButtons;

        //--------------------------------------------------------------------------------
        public VXVideoMessageBox()
        {
            this.InitializeComponent();
            this.InitializeTranslation();
        }

        //--------------------------------------------------------------------------------
        ~VXVideoMessageBox()
        {
            cancelationToken.Cancel();
        }

        //--------------------------------------------------------------------------------
        private void InitializeTranslation()
        {
            // The "#" in this text is replaced with the remaining seconds each time the label is
            // updated.
            this.textAutoOk = Translation.Txt(CLASS_NAME, "labelAutoOk", "Auto accept in # seconds:");
            this.labelInfo.Text = string.Empty;
            this.labelAutoOk.Text = this.textAutoOk;
            this.buttonYes.SetTooltip(Translation.Tip(CLASS_NAME, "buttonYes", "Yes"));
            this.buttonNo.SetTooltip(Translation.Tip(CLASS_NAME, "buttonNo", "No"));
        }

        //--------------------------------------------------------------------------------
        private async void ProgressBar(IProgress<int> progress)
        {
            var i = 1;
            progress?.Report(i);
            // Runs videoFollowTime times, so the reports go up to videoFollowTime + 1 and the last
            // one makes the counter reach zero.
            for (var c = 0; c < this.videoFollowTime; c++)
            {
                i++;
                await Task.Delay(1000);
                // Checked after each delay, so nothing more is reported once the dialog has been
                // disposed.
                if (this.cancelationToken.IsCancellationRequested)
                {
                    return;
                }

                progress?.Report(i);
            }
        }

        private void StartProgressBar()
        {
            // Initialize the progress callback
            var progress = new Progress<int>(x =>
                                             {
                                                 // Example with time 3: Maximum is 4, reports 1, 2, 3
                                                 // and 4 give counters 3, 2, 1 and 0, and the last
                                                 // one closes the dialog.
                                                 var counter = this.progressBarAutoOk.Maximum - x;
                                                 var text = this.textAutoOk.Replace("#", $"{counter}");
                                                 if (counter == 0)
                                                 {
                                                     // Setting DialogResult on a modal form closes it, so
                                                     // ShowDialog returns Yes.
                                                     this.DialogResult = DialogResult.Yes;
                                                 }
                                                 else
                                                 {
                                                     // Leaves Value at x. The backward step is drawn at
                                                     // once, not filled in slowly.
                                                     this.progressBarAutoOk.Value = x + 1;
                                                     this.progressBarAutoOk.Increment(-1);
                                                     this.labelAutoOk.Text = text;
                                                     this.progressBarAutoOk.Refresh();
                                                     this.labelAutoOk.Refresh();
                                                 }
                                             });

            // Execute progress callback
            this.progressBarAutoOk.Maximum = this.videoFollowTime + 1;
            // Show these values before the first report arrives.
            this.progressBarAutoOk.Value = 1;
            this.labelAutoOk.Text = this.textAutoOk.Replace("#", $"{this.videoFollowTime}");
            // ProgressBar returns at its first await, so this task ends almost at once while the
            // loop goes on in its own awaits.
            Task.Run(() =>
                     {
                         ProgressBar(progress);
                     }, cancelationToken.Token);
        }


        //--------------------------------------------------------------------------------
        public static DialogResult Show(string title, string text, int time)
        {
            DialogResult dr;
            using (var mb = new VXVideoMessageBox())
            {
                // With a time below 1 the form is created and disposed but never shown, and the
                // result is Yes.
                if (time < 1)
                {
                    dr = mb.DialogResult = DialogResult.Yes;
                }
                else
                {
                    mb.Text = title;
                    mb.labelInfo.Text = text;
                    mb.videoFollowTime = time;
                    // Must come after videoFollowTime is set, because the bar maximum and label
                    // are built from it.
                    mb.StartProgressBar();
                    dr = mb.ShowDialog();
                }
            }

            return dr;
        }

        private void buttonYes_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Yes;
        }

        private void buttonNo_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Cancelling here stops the countdown from updating the controls that are disposed
                // below.
                this.cancelationToken.Cancel();
            }

            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var appearance3 = new Infragistics.Win.Appearance();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(VXVideoMessageBox));
            var appearance4 = new Infragistics.Win.Appearance();
            this.buttonNo = new ButtonBase();
            this.buttonYes = new ButtonBase();
            this.labelInfo = new Label();
            this.iconInfo = new PictureBox();
            this.progressBarAutoOk = new System.Windows.Forms.ProgressBar();
            this.labelAutoOk = new Label();
            this.panelAutoOk = new Panel();
            this.panelInfo = new Panel();
            this.panelButtons = new Panel();
            ((System.ComponentModel.ISupportInitialize)this.iconInfo).BeginInit();
            this.panelAutoOk.SuspendLayout();
            this.panelInfo.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            //
            // buttonNo
            //
            this.buttonNo.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            appearance3.Image = resources.GetObject("appearance3.Image");
            appearance3.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.buttonNo.Appearance = appearance3;
            this.buttonNo.Function = ButtonBase.FunctionType.NoButton;
            this.buttonNo.ImageSize = new System.Drawing.Size(32, 32);
            this.buttonNo.Location = new System.Drawing.Point(230, 8);
            this.buttonNo.Name = "buttonNo";
            this.buttonNo.Size = new System.Drawing.Size(82, 44);
            this.buttonNo.TabIndex = 3;
            this.buttonNo.TooltipText = "";
            this.buttonNo.TooltipTitle = null;
            this.buttonNo.Click += new EventHandler(this.buttonNo_Click);
            //
            // buttonYes
            //
            this.buttonYes.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            appearance4.Image = resources.GetObject("appearance4.Image");
            appearance4.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.buttonYes.Appearance = appearance4;
            this.buttonYes.Function = ButtonBase.FunctionType.OkButton;
            this.buttonYes.ImageSize = new System.Drawing.Size(32, 32);
            this.buttonYes.Location = new System.Drawing.Point(142, 8);
            this.buttonYes.Name = "buttonYes";
            this.buttonYes.Size = new System.Drawing.Size(82, 44);
            this.buttonYes.TabIndex = 1;
            this.buttonYes.TooltipText = "";
            this.buttonYes.TooltipTitle = null;
            this.buttonYes.Click += new EventHandler(this.buttonYes_Click);
            //
            // labelInfo
            //
            this.labelInfo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.labelInfo.AutoSize = true;
            this.labelInfo.Location = new System.Drawing.Point(44, 17);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(245, 13);
            this.labelInfo.TabIndex = 1;
            this.labelInfo.Text = "Would you like to start/stop video recording now ?";
            //
            // iconInfo
            //
            this.iconInfo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.iconInfo.Image = Resources.ButtonIcons_32x32_About;
            this.iconInfo.Location = new System.Drawing.Point(6, 6);
            this.iconInfo.Name = "iconInfo";
            this.iconInfo.Size = new System.Drawing.Size(32, 32);
            this.iconInfo.SizeMode = PictureBoxSizeMode.AutoSize;
            this.iconInfo.TabIndex = 0;
            this.iconInfo.TabStop = false;
            //
            // progressBarAutoOk
            //
            this.progressBarAutoOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.progressBarAutoOk.Location = new System.Drawing.Point(7, 30);
            this.progressBarAutoOk.MarqueeAnimationSpeed = 0;
            this.progressBarAutoOk.Maximum = 3;
            this.progressBarAutoOk.Name = "progressBarAutoOk";
            this.progressBarAutoOk.Size = new System.Drawing.Size(309, 23);
            this.progressBarAutoOk.Step = 1;
            this.progressBarAutoOk.TabIndex = 0;
            this.progressBarAutoOk.Value = 1;
            //
            // labelAutoOk
            //
            this.labelAutoOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.labelAutoOk.AutoSize = true;
            this.labelAutoOk.Location = new System.Drawing.Point(3, 10);
            this.labelAutoOk.Name = "labelAutoOk";
            this.labelAutoOk.Size = new System.Drawing.Size(132, 13);
            this.labelAutoOk.TabIndex = 1;
            this.labelAutoOk.Text = "Auto accept in # seconds:";
            //
            // panelAutoOk
            //
            this.panelAutoOk.Controls.Add(this.labelAutoOk);
            this.panelAutoOk.Controls.Add(this.progressBarAutoOk);
            this.panelAutoOk.Dock = DockStyle.Bottom;
            this.panelAutoOk.Location = new System.Drawing.Point(0, 42);
            this.panelAutoOk.Name = "panelAutoOk";
            this.panelAutoOk.Padding = new Padding(0, 0, 5, 0);
            this.panelAutoOk.Size = new System.Drawing.Size(324, 59);
            this.panelAutoOk.TabIndex = 4;
            //
            // panelInfo
            //
            this.panelInfo.Controls.Add(this.iconInfo);
            this.panelInfo.Controls.Add(this.labelInfo);
            this.panelInfo.Dock = DockStyle.Bottom;
            this.panelInfo.Location = new System.Drawing.Point(0, -2);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Padding = new Padding(0, 0, 5, 0);
            this.panelInfo.Size = new System.Drawing.Size(324, 44);
            this.panelInfo.TabIndex = 5;
            //
            // panelButtons
            //
            this.panelButtons.Controls.Add(this.buttonNo);
            this.panelButtons.Controls.Add(this.buttonYes);
            this.panelButtons.Dock = DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 101);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Padding = new Padding(0, 0, 5, 0);
            this.panelButtons.Size = new System.Drawing.Size(324, 55);
            this.panelButtons.TabIndex = 5;
            //
            // VXVideoMessageBox
            //
            this.AcceptButton = this.buttonYes;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 156);
            this.Controls.Add(this.panelInfo);
            this.Controls.Add(this.panelAutoOk);
            this.Controls.Add(this.panelButtons);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(340, 195);
            this.Name = "VXVideoMessageBox";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Title";
            ((System.ComponentModel.ISupportInitialize)this.iconInfo).EndInit();
            this.panelAutoOk.ResumeLayout(false);
            this.panelAutoOk.PerformLayout();
            this.panelInfo.ResumeLayout(false);
            this.panelInfo.PerformLayout();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
