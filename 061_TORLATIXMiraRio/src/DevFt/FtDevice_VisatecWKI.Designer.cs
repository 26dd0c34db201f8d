namespace TORLATIX.MiraRio.DevFt
{
    using System.ComponentModel;

    partial class FtDevice_VisatecWKI
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkValvaRia7Mode = new System.Windows.Forms.CheckBox();
            this.chkHasLateralDistance = new System.Windows.Forms.CheckBox();
            this.chkHasAnalogInput2 = new System.Windows.Forms.CheckBox();
            this.chkHasAnalogInput3 = new System.Windows.Forms.CheckBox();
            this.chkHasAnalogInput4 = new System.Windows.Forms.CheckBox();
            this.chkHas2VideoInputs = new System.Windows.Forms.CheckBox();
            this.chkOneDecimalPlaceDist = new System.Windows.Forms.CheckBox();
            this.chkDecimalSeparatorIsDot = new System.Windows.Forms.CheckBox();
            this.chkChVideoInpInLatMode = new System.Windows.Forms.CheckBox();
            this.chkHas35CharsPerLine = new System.Windows.Forms.CheckBox();
            this.chkEnableLoggingBK = new System.Windows.Forms.CheckBox();
            this.chkEnableLogging = new System.Windows.Forms.CheckBox();
            this.lblCharset = new System.Windows.Forms.Label();
            this.cboCharset = new System.Windows.Forms.ComboBox();
            this.chkHasDistanceInversion = new System.Windows.Forms.CheckBox();
            this.chkCurrentDistanceCounter = new System.Windows.Forms.CheckBox();
            this.chkOverwriteObjects = new System.Windows.Forms.CheckBox();
            this.tabOfflineSettings.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabInternalSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabOfflineSettings
            // 
            this.tabOfflineSettings.Controls.Add(this.chkOverwriteObjects);
            this.tabOfflineSettings.Controls.Add(this.chkCurrentDistanceCounter);
            this.tabOfflineSettings.Controls.Add(this.chkHasDistanceInversion);
            this.tabOfflineSettings.Controls.Add(this.lblCharset);
            this.tabOfflineSettings.Controls.Add(this.cboCharset);
            this.tabOfflineSettings.Controls.Add(this.chkHas35CharsPerLine);
            this.tabOfflineSettings.Controls.Add(this.chkChVideoInpInLatMode);
            this.tabOfflineSettings.Controls.Add(this.chkDecimalSeparatorIsDot);
            this.tabOfflineSettings.Controls.Add(this.chkOneDecimalPlaceDist);
            this.tabOfflineSettings.Controls.Add(this.chkHas2VideoInputs);
            this.tabOfflineSettings.Controls.Add(this.chkHasAnalogInput4);
            this.tabOfflineSettings.Controls.Add(this.chkHasAnalogInput3);
            this.tabOfflineSettings.Controls.Add(this.chkHasAnalogInput2);
            this.tabOfflineSettings.Controls.Add(this.chkHasLateralDistance);
            this.tabOfflineSettings.Controls.Add(this.chkValvaRia7Mode);
            // 
            // tabOnlineSettings
            // 
            this.tabOnlineSettings.Size = new System.Drawing.Size(564, 303);
            // 
            // tabOtherSettings
            // 
            this.tabOtherSettings.Size = new System.Drawing.Size(564, 303);
            // 
            // tabInternalSettings
            // 
            this.tabInternalSettings.Controls.Add(this.chkEnableLogging);
            this.tabInternalSettings.Controls.Add(this.chkEnableLoggingBK);
            this.tabInternalSettings.Size = new System.Drawing.Size(564, 303);
            // 
            // chkValvaRia7Mode
            // 
            this.chkValvaRia7Mode.AutoSize = true;
            this.chkValvaRia7Mode.Location = new System.Drawing.Point(280, 8);
            this.chkValvaRia7Mode.Name = "chkValvaRia7Mode";
            this.chkValvaRia7Mode.Size = new System.Drawing.Size(99, 17);
            this.chkValvaRia7Mode.TabIndex = 1;
            this.chkValvaRia7Mode.Text = "ValvaRia7 mode";
            this.chkValvaRia7Mode.UseVisualStyleBackColor = true;
            // 
            // chkHasLateralDistance
            // 
            this.chkHasLateralDistance.AutoSize = true;
            this.chkHasLateralDistance.Location = new System.Drawing.Point(8, 8);
            this.chkHasLateralDistance.Name = "chkHasLateralDistance";
            this.chkHasLateralDistance.Size = new System.Drawing.Size(117, 17);
            this.chkHasLateralDistance.TabIndex = 2;
            this.chkHasLateralDistance.Text = "has lateral distance";
            this.chkHasLateralDistance.UseVisualStyleBackColor = true;
            // 
            // chkHasAnalogInput2
            // 
            this.chkHasAnalogInput2.AutoSize = true;
            this.chkHasAnalogInput2.Location = new System.Drawing.Point(8, 24);
            this.chkHasAnalogInput2.Name = "chkHasAnalogInput2";
            this.chkHasAnalogInput2.Size = new System.Drawing.Size(113, 17);
            this.chkHasAnalogInput2.TabIndex = 3;
            this.chkHasAnalogInput2.Text = "has analog input 2";
            this.chkHasAnalogInput2.UseVisualStyleBackColor = true;
            // 
            // chkHasAnalogInput3
            // 
            this.chkHasAnalogInput3.AutoSize = true;
            this.chkHasAnalogInput3.Location = new System.Drawing.Point(8, 40);
            this.chkHasAnalogInput3.Name = "chkHasAnalogInput3";
            this.chkHasAnalogInput3.Size = new System.Drawing.Size(113, 17);
            this.chkHasAnalogInput3.TabIndex = 4;
            this.chkHasAnalogInput3.Text = "has analog input 3";
            this.chkHasAnalogInput3.UseVisualStyleBackColor = true;
            // 
            // chkHasAnalogInput4
            // 
            this.chkHasAnalogInput4.AutoSize = true;
            this.chkHasAnalogInput4.Location = new System.Drawing.Point(8, 56);
            this.chkHasAnalogInput4.Name = "chkHasAnalogInput4";
            this.chkHasAnalogInput4.Size = new System.Drawing.Size(113, 17);
            this.chkHasAnalogInput4.TabIndex = 5;
            this.chkHasAnalogInput4.Text = "has analog input 4";
            this.chkHasAnalogInput4.UseVisualStyleBackColor = true;
            // 
            // chkHas2VideoInputs
            // 
            this.chkHas2VideoInputs.AutoSize = true;
            this.chkHas2VideoInputs.Location = new System.Drawing.Point(8, 72);
            this.chkHas2VideoInputs.Name = "chkHas2VideoInputs";
            this.chkHas2VideoInputs.Size = new System.Drawing.Size(112, 17);
            this.chkHas2VideoInputs.TabIndex = 6;
            this.chkHas2VideoInputs.Text = "has 2 video inputs";
            this.chkHas2VideoInputs.UseVisualStyleBackColor = true;
            // 
            // chkOneDecimalPlaceDist
            // 
            this.chkOneDecimalPlaceDist.AutoSize = true;
            this.chkOneDecimalPlaceDist.Location = new System.Drawing.Point(8, 104);
            this.chkOneDecimalPlaceDist.Name = "chkOneDecimalPlaceDist";
            this.chkOneDecimalPlaceDist.Size = new System.Drawing.Size(175, 17);
            this.chkOneDecimalPlaceDist.TabIndex = 7;
            this.chkOneDecimalPlaceDist.Text = "one decimal place for distances";
            this.chkOneDecimalPlaceDist.UseVisualStyleBackColor = true;
            // 
            // chkDecimalSeparatorIsDot
            // 
            this.chkDecimalSeparatorIsDot.AutoSize = true;
            this.chkDecimalSeparatorIsDot.Location = new System.Drawing.Point(8, 120);
            this.chkDecimalSeparatorIsDot.Name = "chkDecimalSeparatorIsDot";
            this.chkDecimalSeparatorIsDot.Size = new System.Drawing.Size(137, 17);
            this.chkDecimalSeparatorIsDot.TabIndex = 8;
            this.chkDecimalSeparatorIsDot.Text = "decimal separator is dot";
            this.chkDecimalSeparatorIsDot.UseVisualStyleBackColor = true;
            // 
            // chkChVideoInpInLatMode
            // 
            this.chkChVideoInpInLatMode.AutoSize = true;
            this.chkChVideoInpInLatMode.Location = new System.Drawing.Point(8, 144);
            this.chkChVideoInpInLatMode.Name = "chkChVideoInpInLatMode";
            this.chkChVideoInpInLatMode.Size = new System.Drawing.Size(206, 17);
            this.chkChVideoInpInLatMode.TabIndex = 10;
            this.chkChVideoInpInLatMode.Text = "change the video input in lateral mode";
            this.chkChVideoInpInLatMode.UseVisualStyleBackColor = true;
            // 
            // chkHas35CharsPerLine
            // 
            this.chkHas35CharsPerLine.AutoSize = true;
            this.chkHas35CharsPerLine.Location = new System.Drawing.Point(280, 24);
            this.chkHas35CharsPerLine.Name = "chkHas35CharsPerLine";
            this.chkHas35CharsPerLine.Size = new System.Drawing.Size(170, 17);
            this.chkHas35CharsPerLine.TabIndex = 11;
            this.chkHas35CharsPerLine.Text = "has only 35 characters per line";
            this.chkHas35CharsPerLine.UseVisualStyleBackColor = true;
            // 
            // chkEnableLoggingBK
            // 
            this.chkEnableLoggingBK.AutoSize = true;
            this.chkEnableLoggingBK.BackColor = System.Drawing.Color.Transparent;
            this.chkEnableLoggingBK.Location = new System.Drawing.Point(8, 24);
            this.chkEnableLoggingBK.Name = "chkEnableLoggingBK";
            this.chkEnableLoggingBK.Size = new System.Drawing.Size(155, 17);
            this.chkEnableLoggingBK.TabIndex = 5;
            this.chkEnableLoggingBK.Text = "enable background logging";
            this.chkEnableLoggingBK.UseVisualStyleBackColor = false;
            // 
            // chkEnableLogging
            // 
            this.chkEnableLogging.AutoSize = true;
            this.chkEnableLogging.BackColor = System.Drawing.Color.Transparent;
            this.chkEnableLogging.Location = new System.Drawing.Point(8, 8);
            this.chkEnableLogging.Name = "chkEnableLogging";
            this.chkEnableLogging.Size = new System.Drawing.Size(95, 17);
            this.chkEnableLogging.TabIndex = 6;
            this.chkEnableLogging.Text = "enable logging";
            this.chkEnableLogging.UseVisualStyleBackColor = false;
            // 
            // lblCharset
            // 
            this.lblCharset.AutoSize = true;
            this.lblCharset.Location = new System.Drawing.Point(64, 184);
            this.lblCharset.Name = "lblCharset";
            this.lblCharset.Size = new System.Drawing.Size(69, 13);
            this.lblCharset.TabIndex = 13;
            this.lblCharset.Text = "character set";
            // 
            // cboCharset
            // 
            this.cboCharset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCharset.FormattingEnabled = true;
            this.cboCharset.Items.AddRange(new object[] {
            "--",
            "BA",
            "DE",
            "DK",
            "DKba",
            "EN",
            "FR",
            "FRsp",
            "GR",
            "IT",
            "ITsp",
            "PL",
            "RU",
            "SK",
            "SP"});
            this.cboCharset.Location = new System.Drawing.Point(8, 176);
            this.cboCharset.Name = "cboCharset";
            this.cboCharset.Size = new System.Drawing.Size(48, 21);
            this.cboCharset.TabIndex = 12;
            // 
            // chkHasDistanceInversion
            // 
            this.chkHasDistanceInversion.AutoSize = true;
            this.chkHasDistanceInversion.Location = new System.Drawing.Point(8, 88);
            this.chkHasDistanceInversion.Name = "chkHasDistanceInversion";
            this.chkHasDistanceInversion.Size = new System.Drawing.Size(131, 17);
            this.chkHasDistanceInversion.TabIndex = 14;
            this.chkHasDistanceInversion.Text = "has distance inversion";
            this.chkHasDistanceInversion.UseVisualStyleBackColor = true;
            // 
            // chkCurrentDistanceCounter
            // 
            this.chkCurrentDistanceCounter.AutoSize = true;
            this.chkCurrentDistanceCounter.Location = new System.Drawing.Point(280, 40);
            this.chkCurrentDistanceCounter.Name = "chkCurrentDistanceCounter";
            this.chkCurrentDistanceCounter.Size = new System.Drawing.Size(138, 17);
            this.chkCurrentDistanceCounter.TabIndex = 15;
            this.chkCurrentDistanceCounter.Text = "curent distance counter";
            this.chkCurrentDistanceCounter.UseVisualStyleBackColor = true;
            // 
            // chkOverwriteObjects
            // 
            this.chkOverwriteObjects.AutoSize = true;
            this.chkOverwriteObjects.Location = new System.Drawing.Point(280, 56);
            this.chkOverwriteObjects.Name = "chkOverwriteObjects";
            this.chkOverwriteObjects.Size = new System.Drawing.Size(106, 17);
            this.chkOverwriteObjects.TabIndex = 16;
            this.chkOverwriteObjects.Text = "overwrite objects";
            this.chkOverwriteObjects.UseVisualStyleBackColor = true;
            // 
            // FtDevice_VisatecWKI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FtDevice_VisatecWKI";
            this.Load += new System.EventHandler(this.FtDevice_VisatecWKI_Load);
            this.tabOfflineSettings.ResumeLayout(false);
            this.tabOfflineSettings.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabInternalSettings.ResumeLayout(false);
            this.tabInternalSettings.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox chkValvaRia7Mode;
        private System.Windows.Forms.CheckBox chkHasLateralDistance;
        private System.Windows.Forms.CheckBox chkHasAnalogInput4;
        private System.Windows.Forms.CheckBox chkHasAnalogInput3;
        private System.Windows.Forms.CheckBox chkHasAnalogInput2;
        private System.Windows.Forms.CheckBox chkHas2VideoInputs;
        private System.Windows.Forms.CheckBox chkOneDecimalPlaceDist;
        private System.Windows.Forms.CheckBox chkDecimalSeparatorIsDot;
        private System.Windows.Forms.CheckBox chkChVideoInpInLatMode;
        private System.Windows.Forms.CheckBox chkHas35CharsPerLine;
        private System.Windows.Forms.CheckBox chkEnableLoggingBK;
        private System.Windows.Forms.CheckBox chkEnableLogging;
        private System.Windows.Forms.Label lblCharset;
        private System.Windows.Forms.ComboBox cboCharset;
        private System.Windows.Forms.CheckBox chkHasDistanceInversion;
        private System.Windows.Forms.CheckBox chkCurrentDistanceCounter;
        private System.Windows.Forms.CheckBox chkOverwriteObjects;
    }
}
