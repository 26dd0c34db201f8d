namespace DeviceEnumerator
{
    partial class frmEnumerateDevices: global::System.Windows.Forms.Form
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;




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

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            btnEnumerateDevices = new System.Windows.Forms.Button();
            chkOnlyDevicesWithProblems = new System.Windows.Forms.CheckBox();
            txtHardwareId1 = new System.Windows.Forms.TextBox();
            chkFilterHardwareId1 = new System.Windows.Forms.CheckBox();
            chkFilterHardwareId2 = new System.Windows.Forms.CheckBox();
            txtHardwareId2 = new System.Windows.Forms.TextBox();
            btnOpenAppFolder = new System.Windows.Forms.Button();
            btnOpenConfigFolder = new System.Windows.Forms.Button();
            btnSearchVTG2 = new System.Windows.Forms.Button();
            txtLog = new System.Windows.Forms.TextBox();
            lblVTGCommLink = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            lblCVTG2 = new System.Windows.Forms.Label();
            lblCVTG2Issues = new System.Windows.Forms.Label();
            lblVTGCommLinkIssues = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            lblVTG3056COL1Issues = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            lblVTG3056COL1 = new System.Windows.Forms.Label();
            lblCVTG2ComPortIssues = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            lblCVTG2ComPort = new System.Windows.Forms.Label();
            lblVTG3056COL1ComPortIssues = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            lblVTG3056COL1ComPort = new System.Windows.Forms.Label();
            btnCopyLog = new System.Windows.Forms.Button();
            label3 = new System.Windows.Forms.Label();
            chkVerboseLog = new System.Windows.Forms.CheckBox();
            lblResult = new System.Windows.Forms.Label();
            tabControl1 = new System.Windows.Forms.TabControl();
            tabPage1 = new System.Windows.Forms.TabPage();
            tabPage2 = new System.Windows.Forms.TabPage();
            tabPage3 = new System.Windows.Forms.TabPage();
            tabControl1.SuspendLayout();
            tabPage1.SuspendLayout();
            tabPage2.SuspendLayout();
            tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnEnumerateDevices
            // 
            btnEnumerateDevices.Location = new System.Drawing.Point(12, 10);
            btnEnumerateDevices.Name = "btnEnumerateDevices";
            btnEnumerateDevices.Size = new System.Drawing.Size(75, 40);
            btnEnumerateDevices.TabIndex = 0;
            btnEnumerateDevices.Text = "enumerate devices";
            btnEnumerateDevices.UseVisualStyleBackColor = true;
            btnEnumerateDevices.Click += new System.EventHandler(btnEnumerateDevices_Click);
            // 
            // chkOnlyDevicesWithProblems
            // 
            chkOnlyDevicesWithProblems.AutoSize = true;
            chkOnlyDevicesWithProblems.Location = new System.Drawing.Point(124, 18);
            chkOnlyDevicesWithProblems.Name = "chkOnlyDevicesWithProblems";
            chkOnlyDevicesWithProblems.Size = new System.Drawing.Size(152, 17);
            chkOnlyDevicesWithProblems.TabIndex = 1;
            chkOnlyDevicesWithProblems.Text = "only devices with problems";
            chkOnlyDevicesWithProblems.UseVisualStyleBackColor = true;
            // 
            // txtHardwareId1
            // 
            txtHardwareId1.Location = new System.Drawing.Point(124, 58);
            txtHardwareId1.Name = "txtHardwareId1";
            txtHardwareId1.Size = new System.Drawing.Size(100, 20);
            txtHardwareId1.TabIndex = 2;
            txtHardwareId1.Text = "VID_";
            // 
            // chkFilterHardwareId1
            // 
            chkFilterHardwareId1.AutoSize = true;
            chkFilterHardwareId1.Location = new System.Drawing.Point(228, 58);
            chkFilterHardwareId1.Name = "chkFilterHardwareId1";
            chkFilterHardwareId1.Size = new System.Drawing.Size(45, 17);
            chkFilterHardwareId1.TabIndex = 3;
            chkFilterHardwareId1.Text = "filter";
            chkFilterHardwareId1.UseVisualStyleBackColor = true;
            // 
            // chkFilterHardwareId2
            // 
            chkFilterHardwareId2.AutoSize = true;
            chkFilterHardwareId2.Location = new System.Drawing.Point(228, 82);
            chkFilterHardwareId2.Name = "chkFilterHardwareId2";
            chkFilterHardwareId2.Size = new System.Drawing.Size(45, 17);
            chkFilterHardwareId2.TabIndex = 5;
            chkFilterHardwareId2.Text = "filter";
            chkFilterHardwareId2.UseVisualStyleBackColor = true;
            // 
            // txtHardwareId2
            // 
            txtHardwareId2.Location = new System.Drawing.Point(124, 82);
            txtHardwareId2.Name = "txtHardwareId2";
            txtHardwareId2.Size = new System.Drawing.Size(100, 20);
            txtHardwareId2.TabIndex = 4;
            txtHardwareId2.Text = "PID_";
            // 
            // btnOpenAppFolder
            // 
            btnOpenAppFolder.Location = new System.Drawing.Point(12, 42);
            btnOpenAppFolder.Name = "btnOpenAppFolder";
            btnOpenAppFolder.Size = new System.Drawing.Size(112, 23);
            btnOpenAppFolder.TabIndex = 33;
            btnOpenAppFolder.Text = "Open App Folder";
            btnOpenAppFolder.UseVisualStyleBackColor = true;
            btnOpenAppFolder.Click += new System.EventHandler(btnOpenAppFolder_Click);
            // 
            // btnOpenConfigFolder
            // 
            btnOpenConfigFolder.Location = new System.Drawing.Point(12, 10);
            btnOpenConfigFolder.Name = "btnOpenConfigFolder";
            btnOpenConfigFolder.Size = new System.Drawing.Size(112, 23);
            btnOpenConfigFolder.TabIndex = 34;
            btnOpenConfigFolder.Text = "Open Config Folder";
            btnOpenConfigFolder.UseVisualStyleBackColor = true;
            btnOpenConfigFolder.Click += new System.EventHandler(btnOpenConfigFolder_Click);
            // 
            // btnSearchVTG2
            // 
            btnSearchVTG2.Location = new System.Drawing.Point(12, 10);
            btnSearchVTG2.Name = "btnSearchVTG2";
            btnSearchVTG2.Size = new System.Drawing.Size(75, 40);
            btnSearchVTG2.TabIndex = 35;
            btnSearchVTG2.Text = "search VTG2";
            btnSearchVTG2.UseVisualStyleBackColor = true;
            btnSearchVTG2.Click += new System.EventHandler(btnSearchVTG2_Click);
            // 
            // txtLog
            // 
            txtLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            txtLog.Location = new System.Drawing.Point(344, 8);
            txtLog.Multiline = true;
            txtLog.Name = "txtLog";
            txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            txtLog.Size = new System.Drawing.Size(590, 400);
            txtLog.TabIndex = 36;
            txtLog.WordWrap = false;
            // 
            // lblVTGCommLink
            // 
            lblVTGCommLink.AutoSize = true;
            lblVTGCommLink.Location = new System.Drawing.Point(196, 66);
            lblVTGCommLink.Name = "lblVTGCommLink";
            lblVTGCommLink.Size = new System.Drawing.Size(22, 13);
            lblVTGCommLink.TabIndex = 37;
            lblVTGCommLink.Text = "-----";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(12, 66);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(151, 13);
            label2.TabIndex = 38;
            label2.Text = "VCP-VTG-Communication Link";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 90);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(73, 13);
            label1.TabIndex = 40;
            label1.Text = "CVTG-2 (b/w)";
            // 
            // lblCVTG2
            // 
            lblCVTG2.AutoSize = true;
            lblCVTG2.Location = new System.Drawing.Point(196, 90);
            lblCVTG2.Name = "lblCVTG2";
            lblCVTG2.Size = new System.Drawing.Size(22, 13);
            lblCVTG2.TabIndex = 39;
            lblCVTG2.Text = "-----";
            // 
            // lblCVTG2Issues
            // 
            lblCVTG2Issues.AutoSize = true;
            lblCVTG2Issues.Location = new System.Drawing.Point(276, 90);
            lblCVTG2Issues.Name = "lblCVTG2Issues";
            lblCVTG2Issues.Size = new System.Drawing.Size(22, 13);
            lblCVTG2Issues.TabIndex = 41;
            lblCVTG2Issues.Text = "-----";
            // 
            // lblVTGCommLinkIssues
            // 
            lblVTGCommLinkIssues.AutoSize = true;
            lblVTGCommLinkIssues.Location = new System.Drawing.Point(276, 66);
            lblVTGCommLinkIssues.Name = "lblVTGCommLinkIssues";
            lblVTGCommLinkIssues.Size = new System.Drawing.Size(22, 13);
            lblVTGCommLinkIssues.TabIndex = 42;
            lblVTGCommLinkIssues.Text = "-----";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(196, 50);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(34, 13);
            label5.TabIndex = 43;
            label5.Text = "found";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(276, 50);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(36, 13);
            label6.TabIndex = 44;
            label6.Text = "issues";
            // 
            // lblVTG3056COL1Issues
            // 
            lblVTG3056COL1Issues.AutoSize = true;
            lblVTG3056COL1Issues.Location = new System.Drawing.Point(276, 138);
            lblVTG3056COL1Issues.Name = "lblVTG3056COL1Issues";
            lblVTG3056COL1Issues.Size = new System.Drawing.Size(22, 13);
            lblVTG3056COL1Issues.TabIndex = 47;
            lblVTG3056COL1Issues.Text = "-----";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(12, 138);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(83, 13);
            label4.TabIndex = 46;
            label4.Text = "VTG3056COL-1";
            // 
            // lblVTG3056COL1
            // 
            lblVTG3056COL1.AutoSize = true;
            lblVTG3056COL1.Location = new System.Drawing.Point(196, 138);
            lblVTG3056COL1.Name = "lblVTG3056COL1";
            lblVTG3056COL1.Size = new System.Drawing.Size(22, 13);
            lblVTG3056COL1.TabIndex = 45;
            lblVTG3056COL1.Text = "-----";
            // 
            // lblCVTG2ComPortIssues
            // 
            lblCVTG2ComPortIssues.AutoSize = true;
            lblCVTG2ComPortIssues.Location = new System.Drawing.Point(276, 106);
            lblCVTG2ComPortIssues.Name = "lblCVTG2ComPortIssues";
            lblCVTG2ComPortIssues.Size = new System.Drawing.Size(22, 13);
            lblCVTG2ComPortIssues.TabIndex = 50;
            lblCVTG2ComPortIssues.Text = "-----";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(12, 106);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(121, 13);
            label7.TabIndex = 49;
            label7.Text = "CVTG-2 (b/w) COM port";
            // 
            // lblCVTG2ComPort
            // 
            lblCVTG2ComPort.AutoSize = true;
            lblCVTG2ComPort.Location = new System.Drawing.Point(196, 106);
            lblCVTG2ComPort.Name = "lblCVTG2ComPort";
            lblCVTG2ComPort.Size = new System.Drawing.Size(22, 13);
            lblCVTG2ComPort.TabIndex = 48;
            lblCVTG2ComPort.Text = "-----";
            // 
            // lblVTG3056COL1ComPortIssues
            // 
            lblVTG3056COL1ComPortIssues.AutoSize = true;
            lblVTG3056COL1ComPortIssues.Location = new System.Drawing.Point(276, 154);
            lblVTG3056COL1ComPortIssues.Name = "lblVTG3056COL1ComPortIssues";
            lblVTG3056COL1ComPortIssues.Size = new System.Drawing.Size(22, 13);
            lblVTG3056COL1ComPortIssues.TabIndex = 53;
            lblVTG3056COL1ComPortIssues.Text = "-----";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(12, 154);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(131, 13);
            label8.TabIndex = 52;
            label8.Text = "VTG3056COL-1 COM port";
            // 
            // lblVTG3056COL1ComPort
            // 
            lblVTG3056COL1ComPort.AutoSize = true;
            lblVTG3056COL1ComPort.Location = new System.Drawing.Point(196, 154);
            lblVTG3056COL1ComPort.Name = "lblVTG3056COL1ComPort";
            lblVTG3056COL1ComPort.Size = new System.Drawing.Size(22, 13);
            lblVTG3056COL1ComPort.TabIndex = 51;
            lblVTG3056COL1ComPort.Text = "-----";
            // 
            // btnCopyLog
            // 
            btnCopyLog.Location = new System.Drawing.Point(272, 384);
            btnCopyLog.Name = "btnCopyLog";
            btnCopyLog.Size = new System.Drawing.Size(56, 23);
            btnCopyLog.TabIndex = 54;
            btnCopyLog.Text = "Copy";
            btnCopyLog.UseVisualStyleBackColor = true;
            btnCopyLog.Click += new System.EventHandler(btnCopyLog_Click);
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(124, 42);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(92, 13);
            label3.TabIndex = 55;
            label3.Text = "Hardware Id filters";
            // 
            // chkVerboseLog
            // 
            chkVerboseLog.AutoSize = true;
            chkVerboseLog.Location = new System.Drawing.Point(12, 58);
            chkVerboseLog.Name = "chkVerboseLog";
            chkVerboseLog.Size = new System.Drawing.Size(81, 17);
            chkVerboseLog.TabIndex = 56;
            chkVerboseLog.Text = "verbose log";
            chkVerboseLog.UseVisualStyleBackColor = true;
            // 
            // lblResult
            // 
            lblResult.Location = new System.Drawing.Point(16, 176);
            lblResult.Name = "lblResult";
            lblResult.Size = new System.Drawing.Size(304, 32);
            lblResult.TabIndex = 57;
            lblResult.Text = "-----";
            lblResult.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(tabPage1);
            tabControl1.Controls.Add(tabPage2);
            tabControl1.Controls.Add(tabPage3);
            tabControl1.Location = new System.Drawing.Point(0, 0);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new System.Drawing.Size(336, 376);
            tabControl1.TabIndex = 58;
            // 
            // tabPage1
            // 
            tabPage1.Controls.Add(btnSearchVTG2);
            tabPage1.Controls.Add(lblResult);
            tabPage1.Controls.Add(lblVTGCommLink);
            tabPage1.Controls.Add(label2);
            tabPage1.Controls.Add(lblCVTG2);
            tabPage1.Controls.Add(label1);
            tabPage1.Controls.Add(lblVTG3056COL1ComPortIssues);
            tabPage1.Controls.Add(lblCVTG2Issues);
            tabPage1.Controls.Add(label8);
            tabPage1.Controls.Add(lblVTGCommLinkIssues);
            tabPage1.Controls.Add(lblVTG3056COL1ComPort);
            tabPage1.Controls.Add(label5);
            tabPage1.Controls.Add(lblCVTG2ComPortIssues);
            tabPage1.Controls.Add(label6);
            tabPage1.Controls.Add(label7);
            tabPage1.Controls.Add(lblVTG3056COL1);
            tabPage1.Controls.Add(lblCVTG2ComPort);
            tabPage1.Controls.Add(label4);
            tabPage1.Controls.Add(lblVTG3056COL1Issues);
            tabPage1.Location = new System.Drawing.Point(4, 22);
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new System.Windows.Forms.Padding(3);
            tabPage1.Size = new System.Drawing.Size(328, 350);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "VTG2";
            tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            tabPage2.Controls.Add(btnEnumerateDevices);
            tabPage2.Controls.Add(chkVerboseLog);
            tabPage2.Controls.Add(chkOnlyDevicesWithProblems);
            tabPage2.Controls.Add(label3);
            tabPage2.Controls.Add(txtHardwareId1);
            tabPage2.Controls.Add(chkFilterHardwareId1);
            tabPage2.Controls.Add(txtHardwareId2);
            tabPage2.Controls.Add(chkFilterHardwareId2);
            tabPage2.Location = new System.Drawing.Point(4, 22);
            tabPage2.Name = "tabPage2";
            tabPage2.Padding = new System.Windows.Forms.Padding(3);
            tabPage2.Size = new System.Drawing.Size(360, 278);
            tabPage2.TabIndex = 1;
            tabPage2.Text = "all devices";
            tabPage2.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            tabPage3.Controls.Add(btnOpenConfigFolder);
            tabPage3.Controls.Add(btnOpenAppFolder);
            tabPage3.Location = new System.Drawing.Point(4, 22);
            tabPage3.Name = "tabPage3";
            tabPage3.Size = new System.Drawing.Size(360, 350);
            tabPage3.TabIndex = 2;
            tabPage3.Text = "other";
            tabPage3.UseVisualStyleBackColor = true;
            // 
            // frmEnumerateDevices
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(945, 423);
            this.Controls.Add(tabControl1);
            this.Controls.Add(btnCopyLog);
            this.Controls.Add(txtLog);
            this.Name = "frmEnumerateDevices";
            this.Text = "Device Enumerator";
            this.Load += new System.EventHandler(this.frmEnumerateDevices_Load);
            tabControl1.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            tabPage1.PerformLayout();
            tabPage2.ResumeLayout(false);
            tabPage2.PerformLayout();
            tabPage3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnEnumerateDevices;
        private System.Windows.Forms.CheckBox chkOnlyDevicesWithProblems;
        private System.Windows.Forms.TextBox txtHardwareId1;
        private System.Windows.Forms.CheckBox chkFilterHardwareId1;
        private System.Windows.Forms.CheckBox chkFilterHardwareId2;
        private System.Windows.Forms.TextBox txtHardwareId2;
        private System.Windows.Forms.Button btnOpenAppFolder;
        private System.Windows.Forms.Button btnOpenConfigFolder;
        private System.Windows.Forms.Button btnSearchVTG2;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.Label lblVTGCommLink;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblCVTG2;
        private System.Windows.Forms.Label lblCVTG2Issues;
        private System.Windows.Forms.Label lblVTGCommLinkIssues;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblVTG3056COL1Issues;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblVTG3056COL1;
        private System.Windows.Forms.Label lblCVTG2ComPortIssues;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblCVTG2ComPort;
        private System.Windows.Forms.Label lblVTG3056COL1ComPortIssues;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblVTG3056COL1ComPort;
        private System.Windows.Forms.Button btnCopyLog;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkVerboseLog;
        private System.Windows.Forms.Label lblResult;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
    }
}
