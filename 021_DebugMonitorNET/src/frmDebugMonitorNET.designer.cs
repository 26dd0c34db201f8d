namespace DebugMonitorNET
{
    partial class frmDebugMonitorNET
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
            this.txtMessageProtokoll = new System.Windows.Forms.TextBox();
            this.btnResetLog = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.lblWaitingMessages = new System.Windows.Forms.Label();
            this.lblMessageCount = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnPause = new System.Windows.Forms.Button();
            this.btnCopyToClipboard = new System.Windows.Forms.Button();
            this.dlgOpenLogFile = new System.Windows.Forms.SaveFileDialog();
            this.btnOpenLogFile = new System.Windows.Forms.Button();
            this.btnCloseLogFile = new System.Windows.Forms.Button();
            this.lblLogFile = new System.Windows.Forms.Label();
            this.lblMailSlotPostfix = new System.Windows.Forms.Label();
            this.chkMonospacedFont = new System.Windows.Forms.CheckBox();
            this.chkStayOnTop = new System.Windows.Forms.CheckBox();
            this.lblRunTime = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtComment = new System.Windows.Forms.TextBox();
            this.btnInsertComment = new System.Windows.Forms.Button();
            this.chkCountText = new System.Windows.Forms.CheckBox();
            this.lblSearchForCount = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cboSearchForCount = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // txtMessageProtokoll
            // 
            this.txtMessageProtokoll.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMessageProtokoll.Location = new System.Drawing.Point(0, 104);
            this.txtMessageProtokoll.MaxLength = 0;
            this.txtMessageProtokoll.Multiline = true;
            this.txtMessageProtokoll.Name = "txtMessageProtokoll";
            this.txtMessageProtokoll.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtMessageProtokoll.Size = new System.Drawing.Size(579, 454);
            this.txtMessageProtokoll.TabIndex = 0;
            this.txtMessageProtokoll.WordWrap = false;
            // 
            // btnResetLog
            // 
            this.btnResetLog.Location = new System.Drawing.Point(118, 80);
            this.btnResetLog.Name = "btnResetLog";
            this.btnResetLog.Size = new System.Drawing.Size(75, 23);
            this.btnResetLog.TabIndex = 1;
            this.btnResetLog.Text = "Reset Log";
            this.btnResetLog.UseVisualStyleBackColor = true;
            this.btnResetLog.Click += new System.EventHandler(this.btnResetLog_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(356, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(97, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Waiting Messages:";
            // 
            // lblWaitingMessages
            // 
            this.lblWaitingMessages.AutoSize = true;
            this.lblWaitingMessages.Location = new System.Drawing.Point(459, 9);
            this.lblWaitingMessages.Name = "lblWaitingMessages";
            this.lblWaitingMessages.Size = new System.Drawing.Size(22, 13);
            this.lblWaitingMessages.TabIndex = 3;
            this.lblWaitingMessages.Text = "-----";
            // 
            // lblMessageCount
            // 
            this.lblMessageCount.AutoSize = true;
            this.lblMessageCount.Location = new System.Drawing.Point(459, 22);
            this.lblMessageCount.Name = "lblMessageCount";
            this.lblMessageCount.Size = new System.Drawing.Size(22, 13);
            this.lblMessageCount.TabIndex = 4;
            this.lblMessageCount.Text = "-----";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(369, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(84, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Message Count:";
            // 
            // btnPause
            // 
            this.btnPause.Location = new System.Drawing.Point(6, 80);
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new System.Drawing.Size(75, 23);
            this.btnPause.TabIndex = 6;
            this.btnPause.Text = "Pause";
            this.btnPause.UseVisualStyleBackColor = true;
            this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
            // 
            // btnCopyToClipboard
            // 
            this.btnCopyToClipboard.Location = new System.Drawing.Point(496, 80);
            this.btnCopyToClipboard.Name = "btnCopyToClipboard";
            this.btnCopyToClipboard.Size = new System.Drawing.Size(75, 23);
            this.btnCopyToClipboard.TabIndex = 7;
            this.btnCopyToClipboard.Text = "Copy all";
            this.btnCopyToClipboard.UseVisualStyleBackColor = true;
            this.btnCopyToClipboard.Click += new System.EventHandler(this.btnCopyToClipboard_Click);
            // 
            // btnOpenLogFile
            // 
            this.btnOpenLogFile.Location = new System.Drawing.Point(199, 80);
            this.btnOpenLogFile.Name = "btnOpenLogFile";
            this.btnOpenLogFile.Size = new System.Drawing.Size(88, 23);
            this.btnOpenLogFile.TabIndex = 8;
            this.btnOpenLogFile.Text = "Open Log file";
            this.btnOpenLogFile.UseVisualStyleBackColor = true;
            this.btnOpenLogFile.Click += new System.EventHandler(this.btnOpenLogFile_Click);
            // 
            // btnCloseLogFile
            // 
            this.btnCloseLogFile.Location = new System.Drawing.Point(293, 80);
            this.btnCloseLogFile.Name = "btnCloseLogFile";
            this.btnCloseLogFile.Size = new System.Drawing.Size(88, 23);
            this.btnCloseLogFile.TabIndex = 9;
            this.btnCloseLogFile.Text = "Close Log file";
            this.btnCloseLogFile.UseVisualStyleBackColor = true;
            this.btnCloseLogFile.Click += new System.EventHandler(this.btnCloseLogFile_Click);
            // 
            // lblLogFile
            // 
            this.lblLogFile.AutoSize = true;
            this.lblLogFile.Location = new System.Drawing.Point(8, 40);
            this.lblLogFile.Name = "lblLogFile";
            this.lblLogFile.Size = new System.Drawing.Size(31, 13);
            this.lblLogFile.TabIndex = 10;
            this.lblLogFile.Text = "--------";
            // 
            // lblMailSlotPostfix
            // 
            this.lblMailSlotPostfix.AutoSize = true;
            this.lblMailSlotPostfix.Location = new System.Drawing.Point(12, 9);
            this.lblMailSlotPostfix.Name = "lblMailSlotPostfix";
            this.lblMailSlotPostfix.Size = new System.Drawing.Size(13, 13);
            this.lblMailSlotPostfix.TabIndex = 11;
            this.lblMailSlotPostfix.Text = "--";
            // 
            // chkMonospacedFont
            // 
            this.chkMonospacedFont.AutoSize = true;
            this.chkMonospacedFont.Location = new System.Drawing.Point(208, 8);
            this.chkMonospacedFont.Name = "chkMonospacedFont";
            this.chkMonospacedFont.Size = new System.Drawing.Size(108, 17);
            this.chkMonospacedFont.TabIndex = 12;
            this.chkMonospacedFont.Text = "monospaced font";
            this.chkMonospacedFont.UseVisualStyleBackColor = true;
            this.chkMonospacedFont.CheckedChanged += new System.EventHandler(this.chkMonospacedFont_CheckedChanged);
            // 
            // chkStayOnTop
            // 
            this.chkStayOnTop.AutoSize = true;
            this.chkStayOnTop.Location = new System.Drawing.Point(208, 24);
            this.chkStayOnTop.Name = "chkStayOnTop";
            this.chkStayOnTop.Size = new System.Drawing.Size(78, 17);
            this.chkStayOnTop.TabIndex = 13;
            this.chkStayOnTop.Text = "stay on top";
            this.chkStayOnTop.UseVisualStyleBackColor = true;
            this.chkStayOnTop.CheckedChanged += new System.EventHandler(this.chkStayOnTop_CheckedChanged);
            // 
            // lblRunTime
            // 
            this.lblRunTime.AutoSize = true;
            this.lblRunTime.Location = new System.Drawing.Point(520, 9);
            this.lblRunTime.Name = "lblRunTime";
            this.lblRunTime.Size = new System.Drawing.Size(22, 13);
            this.lblRunTime.TabIndex = 14;
            this.lblRunTime.Text = "-----";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 13);
            this.label2.TabIndex = 15;
            this.label2.Text = "Comment";
            // 
            // txtComment
            // 
            this.txtComment.Location = new System.Drawing.Point(64, 56);
            this.txtComment.Name = "txtComment";
            this.txtComment.Size = new System.Drawing.Size(224, 20);
            this.txtComment.TabIndex = 16;
            // 
            // btnInsertComment
            // 
            this.btnInsertComment.Location = new System.Drawing.Point(292, 56);
            this.btnInsertComment.Name = "btnInsertComment";
            this.btnInsertComment.Size = new System.Drawing.Size(88, 23);
            this.btnInsertComment.TabIndex = 17;
            this.btnInsertComment.Text = "Insert";
            this.btnInsertComment.UseVisualStyleBackColor = true;
            this.btnInsertComment.Click += new System.EventHandler(this.btnInsertComment_Click);
            // 
            // chkCountText
            // 
            this.chkCountText.AutoSize = true;
            this.chkCountText.Location = new System.Drawing.Point(496, 56);
            this.chkCountText.Name = "chkCountText";
            this.chkCountText.Size = new System.Drawing.Size(53, 17);
            this.chkCountText.TabIndex = 19;
            this.chkCountText.Text = "count";
            this.chkCountText.UseVisualStyleBackColor = true;
            // 
            // lblSearchForCount
            // 
            this.lblSearchForCount.AutoSize = true;
            this.lblSearchForCount.Location = new System.Drawing.Point(432, 80);
            this.lblSearchForCount.Name = "lblSearchForCount";
            this.lblSearchForCount.Size = new System.Drawing.Size(13, 13);
            this.lblSearchForCount.TabIndex = 20;
            this.lblSearchForCount.Text = "--";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(392, 80);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(37, 13);
            this.label4.TabIndex = 21;
            this.label4.Text = "found:";
            // 
            // cboSearchForCount
            // 
            this.cboSearchForCount.FormattingEnabled = true;
            this.cboSearchForCount.Location = new System.Drawing.Point(392, 56);
            this.cboSearchForCount.Name = "cboSearchForCount";
            this.cboSearchForCount.Size = new System.Drawing.Size(96, 21);
            this.cboSearchForCount.TabIndex = 22;
            // 
            // frmDebugMonitorNET
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(579, 561);
            this.Controls.Add(this.cboSearchForCount);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblSearchForCount);
            this.Controls.Add(this.chkCountText);
            this.Controls.Add(this.btnInsertComment);
            this.Controls.Add(this.txtComment);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblRunTime);
            this.Controls.Add(this.chkStayOnTop);
            this.Controls.Add(this.chkMonospacedFont);
            this.Controls.Add(this.lblMailSlotPostfix);
            this.Controls.Add(this.lblLogFile);
            this.Controls.Add(this.btnCloseLogFile);
            this.Controls.Add(this.btnOpenLogFile);
            this.Controls.Add(this.btnCopyToClipboard);
            this.Controls.Add(this.btnPause);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblMessageCount);
            this.Controls.Add(this.lblWaitingMessages);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnResetLog);
            this.Controls.Add(this.txtMessageProtokoll);
            this.Name = "frmDebugMonitorNET";
            this.Text = "TORLATIX DebugMonitorNET";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDebugMonitorNET_FormClosing);
            this.Load += new System.EventHandler(this.frmDebugMonitorNET_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtMessageProtokoll;
        private System.Windows.Forms.Button btnResetLog;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblWaitingMessages;
        private System.Windows.Forms.Label lblMessageCount;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnPause;
        private System.Windows.Forms.Button btnCopyToClipboard;
        private System.Windows.Forms.SaveFileDialog dlgOpenLogFile;
        private System.Windows.Forms.Button btnOpenLogFile;
        private System.Windows.Forms.Button btnCloseLogFile;
        private System.Windows.Forms.Label lblLogFile;
        private System.Windows.Forms.Label lblMailSlotPostfix;
        private System.Windows.Forms.CheckBox chkMonospacedFont;
        private System.Windows.Forms.CheckBox chkStayOnTop;
        private System.Windows.Forms.Label lblRunTime;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtComment;
        private System.Windows.Forms.Button btnInsertComment;
        private System.Windows.Forms.CheckBox chkCountText;
        private System.Windows.Forms.Label lblSearchForCount;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cboSearchForCount;
    }
}
