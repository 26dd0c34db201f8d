using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelleLin
{
    partial class frmTelleLin
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTelleLin));
            this.lblReceivedMessages = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.txtLog = new System.Windows.Forms.TextBox();
            this.btnPauseLog = new System.Windows.Forms.Button();
            this.btnClearLog = new System.Windows.Forms.Button();
            this.chkLogJSONreceived = new System.Windows.Forms.CheckBox();
            this.btnSpeedTestGetValueNative = new System.Windows.Forms.Button();
            this.btnFillScreenNative = new System.Windows.Forms.Button();
            this.btnCopyLog = new System.Windows.Forms.Button();
            this.NotifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.grpButtons = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.grpLogging = new System.Windows.Forms.GroupBox();
            this.chkLogJSONsent = new System.Windows.Forms.CheckBox();
            this.btnTools = new System.Windows.Forms.Button();
            this.grpButtons.SuspendLayout();
            this.grpLogging.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblReceivedMessages
            // 
            this.lblReceivedMessages.Location = new System.Drawing.Point(240, 32);
            this.lblReceivedMessages.Name = "lblReceivedMessages";
            this.lblReceivedMessages.Size = new System.Drawing.Size(56, 16);
            this.lblReceivedMessages.TabIndex = 66;
            this.lblReceivedMessages.Text = "-----------";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // txtLog
            // 
            this.txtLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLog.Location = new System.Drawing.Point(0, 8);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtLog.Size = new System.Drawing.Size(984, 304);
            this.txtLog.TabIndex = 67;
            // 
            // btnPauseLog
            // 
            this.btnPauseLog.Location = new System.Drawing.Point(80, 8);
            this.btnPauseLog.Name = "btnPauseLog";
            this.btnPauseLog.Size = new System.Drawing.Size(75, 23);
            this.btnPauseLog.TabIndex = 69;
            this.btnPauseLog.Text = "Pause";
            this.btnPauseLog.UseVisualStyleBackColor = true;
            this.btnPauseLog.Click += new System.EventHandler(this.btnPauseLog_Click);
            // 
            // btnClearLog
            // 
            this.btnClearLog.Location = new System.Drawing.Point(160, 8);
            this.btnClearLog.Name = "btnClearLog";
            this.btnClearLog.Size = new System.Drawing.Size(75, 23);
            this.btnClearLog.TabIndex = 68;
            this.btnClearLog.Text = "CLS";
            this.btnClearLog.UseVisualStyleBackColor = true;
            this.btnClearLog.Click += new System.EventHandler(this.btnClearLog_Click);
            // 
            // chkLogJSONreceived
            // 
            this.chkLogJSONreceived.AutoSize = true;
            this.chkLogJSONreceived.Checked = true;
            this.chkLogJSONreceived.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLogJSONreceived.Location = new System.Drawing.Point(0, 32);
            this.chkLogJSONreceived.Name = "chkLogJSONreceived";
            this.chkLogJSONreceived.Size = new System.Drawing.Size(142, 17);
            this.chkLogJSONreceived.TabIndex = 72;
            this.chkLogJSONreceived.Text = "Log received commands";
            this.chkLogJSONreceived.UseVisualStyleBackColor = true;
            // 
            // btnSpeedTestGetValueNative
            // 
            this.btnSpeedTestGetValueNative.Location = new System.Drawing.Point(336, 32);
            this.btnSpeedTestGetValueNative.Name = "btnSpeedTestGetValueNative";
            this.btnSpeedTestGetValueNative.Size = new System.Drawing.Size(80, 23);
            this.btnSpeedTestGetValueNative.TabIndex = 73;
            this.btnSpeedTestGetValueNative.Text = "Get Value Speed native";
            this.btnSpeedTestGetValueNative.UseVisualStyleBackColor = true;
            this.btnSpeedTestGetValueNative.Visible = false;
            this.btnSpeedTestGetValueNative.Click += new System.EventHandler(this.btnSpeedTestGetValueNative_Click);
            // 
            // btnFillScreenNative
            // 
            this.btnFillScreenNative.Location = new System.Drawing.Point(392, 32);
            this.btnFillScreenNative.Name = "btnFillScreenNative";
            this.btnFillScreenNative.Size = new System.Drawing.Size(64, 23);
            this.btnFillScreenNative.TabIndex = 74;
            this.btnFillScreenNative.Text = "Fill screen native";
            this.btnFillScreenNative.UseVisualStyleBackColor = true;
            this.btnFillScreenNative.Visible = false;
            this.btnFillScreenNative.Click += new System.EventHandler(this.btnFillScreenNative_Click);
            // 
            // btnCopyLog
            // 
            this.btnCopyLog.Location = new System.Drawing.Point(0, 8);
            this.btnCopyLog.Name = "btnCopyLog";
            this.btnCopyLog.Size = new System.Drawing.Size(75, 23);
            this.btnCopyLog.TabIndex = 75;
            this.btnCopyLog.Text = "Copy";
            this.btnCopyLog.UseVisualStyleBackColor = true;
            this.btnCopyLog.Click += new System.EventHandler(this.btnCopyLog_Click);
            // 
            // NotifyIcon1
            // 
            this.NotifyIcon1.BalloonTipText = "Hello";
            this.NotifyIcon1.BalloonTipTitle = "Robin";
            this.NotifyIcon1.Text = CLASS_NAME;
            this.NotifyIcon1.DoubleClick += new System.EventHandler(this.NotifyIcon1_DoubleClick);
            // 
            // grpButtons
            // 
            this.grpButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.grpButtons.Controls.Add(this.btnTools);
            this.grpButtons.Controls.Add(this.label1);
            this.grpButtons.Controls.Add(this.btnSpeedTestGetValueNative);
            this.grpButtons.Controls.Add(this.lblReceivedMessages);
            this.grpButtons.Controls.Add(this.btnFillScreenNative);
            this.grpButtons.Location = new System.Drawing.Point(352, 320);
            this.grpButtons.Name = "grpButtons";
            this.grpButtons.Size = new System.Drawing.Size(632, 56);
            this.grpButtons.TabIndex = 76;
            this.grpButtons.TabStop = false;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(128, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 16);
            this.label1.TabIndex = 75;
            this.label1.Text = "received messages:";
            // 
            // grpLogging
            // 
            this.grpLogging.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.grpLogging.Controls.Add(this.chkLogJSONsent);
            this.grpLogging.Controls.Add(this.btnCopyLog);
            this.grpLogging.Controls.Add(this.btnPauseLog);
            this.grpLogging.Controls.Add(this.btnClearLog);
            this.grpLogging.Controls.Add(this.chkLogJSONreceived);
            this.grpLogging.Location = new System.Drawing.Point(8, 320);
            this.grpLogging.Name = "grpLogging";
            this.grpLogging.Size = new System.Drawing.Size(336, 56);
            this.grpLogging.TabIndex = 77;
            this.grpLogging.TabStop = false;
            // 
            // chkLogJSONsent
            // 
            this.chkLogJSONsent.AutoSize = true;
            this.chkLogJSONsent.Checked = true;
            this.chkLogJSONsent.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLogJSONsent.Location = new System.Drawing.Point(160, 32);
            this.chkLogJSONsent.Name = "chkLogJSONsent";
            this.chkLogJSONsent.Size = new System.Drawing.Size(121, 17);
            this.chkLogJSONsent.TabIndex = 76;
            this.chkLogJSONsent.Text = "Log sent commands";
            this.chkLogJSONsent.UseVisualStyleBackColor = true;
            // 
            // btnTools
            // 
            this.btnTools.Location = new System.Drawing.Point(552, 16);
            this.btnTools.Name = "btnTools";
            this.btnTools.Size = new System.Drawing.Size(72, 23);
            this.btnTools.TabIndex = 76;
            this.btnTools.Text = "Tools";
            this.btnTools.UseVisualStyleBackColor = true;
            this.btnTools.Click += new System.EventHandler(this.btnTools_Click);
            // 
            // frmTelleLin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(991, 377);
            this.Controls.Add(this.grpLogging);
            this.Controls.Add(this.grpButtons);
            this.Controls.Add(this.txtLog);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmTelleLin";
            this.Text = "TelleLin";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Activated += new System.EventHandler(this.frmTelleLin_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTelleLin_FormClosing);
            this.Load += new System.EventHandler(this.frmTelleLin_Load);
            this.Resize += new System.EventHandler(this.frmTelleLin_Resize);
            this.grpButtons.ResumeLayout(false);
            this.grpLogging.ResumeLayout(false);
            this.grpLogging.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
