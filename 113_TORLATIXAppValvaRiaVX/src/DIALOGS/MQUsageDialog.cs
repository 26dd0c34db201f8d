/*
 * Shows a progress form while messages are exchanged with cooperating applications, and can be
 * driven from any thread. Show opens the form modally on its own background thread. Close, Dispose
 * and the text updates use BeginInvoke to reach that thread when they are called from elsewhere.
 * lockObject guards m_dialogShouldBeCreated, which says a show has begun. If the form is not
 * created yet while a show is pending, Close and Dispose defer their work to the Load event so the
 * form is not left open. FormClosing refuses any close that did not come through Close.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using TORLATIX.Core;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    public class MQUsageDialog : Form
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.DIALOGS.MQUsageDialog";

        
        /// <summary>
        /// Makes the show flag and the close or dispose decision atomic across the showing thread
        /// and the caller.
        /// </summary>
        private object lockObject = new object();
        /// <summary>
        /// Starts true to match the sending text that the constructor shows, so setting true first
        /// changes nothing.
        /// </summary>
        private bool m_initDataMessage = true;
        private long m_totalMessages;
        /// <summary>
        /// Becomes true once the background thread has committed to showing the form.
        /// </summary>
        private bool m_dialogShouldBeCreated;
        /// <summary>
        /// Set only by CloseDialog, and lets FormClosing accept the close.
        /// </summary>
        private bool m_closeRequested;

        /// <summary>
        /// Switches the caption and message between sending and receiving, and ignores a value
        /// equal to the current one.
        /// </summary>
        public bool InitDataMessage
        {
            set
            {
                if (m_initDataMessage == value) { return; }

                m_initDataMessage = value;

                if (m_initDataMessage)
                {
                    ShowSendingInitDataText();
                    return;
                }
                ShowReceivingMessagesText();
            }
        }
        public MQUsageDialog(Form applicationForm = null)
        {
            this.InitializeComponent();
            if (this.DesignMode) { return; }

            if (applicationForm != null)
            {
                this.StartPosition = FormStartPosition.Manual;

                // Centres the dialog on the given form, e.g. Left 100 and Width 800 give a centre
                // of 500, so a 416-wide dialog gets Left 292.
                int applicationCenterX = applicationForm.Left + applicationForm.Width / 2;
                int applicationCenterY = applicationForm.Top + applicationForm.Height / 2;

                this.Left = applicationCenterX - this.Width / 2;
                this.Top = applicationCenterY - this.Height / 2;
            }

            this.ShowSendingInitDataText();
        }

        internal void UpdateLastSecoundCounter(int messagesCount)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() =>
                {
                    this.UpdateLastSecoundCounter(messagesCount);
                }));

                return;
            }
            
            // Runs only on the UI thread, so the running total has one writer; counts 3 then 5
            // display 8.
            this.m_totalMessages += messagesCount;
            this.lblHandledMessages.Text = Translation.Txt(CLASS_NAME, "HandledMessagesCount", "Handled messages {0}", m_totalMessages);
        }

        private void MQUsageDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel the Closing event from closing the form.
            if (!this.m_closeRequested && this.WindowState == FormWindowState.Normal)
            {
                e.Cancel = true;
            }
        }
        
        public new void Show()
        {
            if (this.m_dialogShouldBeCreated)
            {
                return;
            }

            // The background thread does not keep the process alive, and ShowDialog runs its own
            // message loop on it.
            Thread showDialogThread = new Thread(new ThreadStart(ShowDialogForm));
            showDialogThread.IsBackground = true;
            showDialogThread.Name = "MQUsageDialog";
            showDialogThread.Start();
        }

        private void ShowSendingInitDataText()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() =>
                {
                    this.ShowSendingInitDataText();
                }));

                return;
            }

            this.Text = Translation.Txt(CLASS_NAME, "SendingInitDataTitle", "Sending messages");
            this.lblMessage.Text = Translation.Txt(CLASS_NAME, "SendingInitDataMassage", "Please allow this to complete before proceeding \n\nValvaRia VX is sending data to cooperating applications");
        }
        private void ShowReceivingMessagesText()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() =>
                {
                    this.ShowReceivingMessagesText();
                }));

                return;
            }

            this.Text = Translation.Txt(CLASS_NAME, "ReceivingMessagesTitle", "Receiving messages");
            this.lblMessage.Text = Translation.Txt(CLASS_NAME, "ReceivingMessagesMessage", "Please allow this to complete before proceeding \n\nValvaRia VX is receiving messages from cooperating applications");
        }

        private void ShowDialogForm()
        {
            if (!this.IsDisposed)
            {
                lock (this.lockObject)
                {
                    // Checks again under the lock so a concurrent DisposeDialog cannot dispose the
                    // form between the check and setting the flag.
                    if (!this.IsDisposed)
                    {
                        this.m_dialogShouldBeCreated = true;
                    }
                }

                if (m_dialogShouldBeCreated)
                {
                    // Blocks this thread until the form closes.
                    base.ShowDialog();
                }
            }
        }
        
        public new void Close()
        {
            // InvokeRequired is false while no handle exists yet, so early calls run directly on
            // the caller's thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() =>
                {
                    this.CloseDialog();
                }));

                return;
            }


            this.CloseDialog();
        }

        private void CloseDialog()
        {
            lock (this.lockObject)
            {
                // Set before the close so that FormClosing lets it through.
                this.m_closeRequested = true;
                // Closes at once when no show was started or the form already exists.
                if (!this.m_dialogShouldBeCreated || this.Created)
                {
                    base.Close();
                    return;
                }

                // A show is pending but the form is not created yet, so it closes as soon as it
                // loads.
                this.Load += (sender, args) =>
                {
                    base.Close();
                };
            }
        }
        
        public new void Dispose()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() =>
                {
                    this.DisposeDialog();
                }));

                return;
            }

            this.DisposeDialog();
        }

        private void DisposeDialog()
        {
            lock (this.lockObject)
            {
                // Uses the same rule as CloseDialog, disposing either at once or on Load.
                if (!this.m_dialogShouldBeCreated || this.Created)
                {
                    base.Dispose();
                    return;
                }

                this.Load += (sender, args) =>
                {
                    base.Dispose();
                };
            }
        }

        /// <summary>
        /// Hides the inherited ShowDialog so callers must go through Show; ShowDialogForm calls
        /// base.ShowDialog directly.
        /// </summary>
        private new void ShowDialog() { }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Label lblHandledMessages;
        /// <summary>
        /// Runs as a marquee, so it animates without reflecting any count.
        /// </summary>
        private System.Windows.Forms.ProgressBar progressBar;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.lblHandledMessages = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblMessage.Location = new System.Drawing.Point(13, 13);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(375, 77);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "ValvaRia VX is recalculating the project co-ordinate data and this may take some ti" +
    "me depending on your system and network configuration. \nPlease allow this to co" +
    "mplete before proceeding";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblHandledMessages
            // 
            this.lblHandledMessages.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblHandledMessages.Location = new System.Drawing.Point(16, 118);
            this.lblHandledMessages.Name = "lblHandledMessages";
            this.lblHandledMessages.Size = new System.Drawing.Size(372, 23);
            this.lblHandledMessages.TabIndex = 2;
            this.lblHandledMessages.Text = "Handled messages";
            this.lblHandledMessages.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(16, 94);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(372, 23);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar.TabIndex = 3;
            // 
            // MQUsageDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 151);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.lblHandledMessages);
            this.Controls.Add(this.lblMessage);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(416, 190);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(416, 190);
            this.Name = "MQUsageDialog";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MQUsageDialog";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MQUsageDialog_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
