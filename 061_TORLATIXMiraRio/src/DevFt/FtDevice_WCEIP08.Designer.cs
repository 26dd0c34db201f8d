namespace TORLATIX.MiraRio.DevFt
{
    partial class FtDevice_WCEIP08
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

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkChangeVidInputInLatMode = new System.Windows.Forms.CheckBox();
            this.chkChangeDistCountInLatMode = new System.Windows.Forms.CheckBox();
            this.chkHasInclination = new System.Windows.Forms.CheckBox();
            this.grpCounter1 = new System.Windows.Forms.GroupBox();
            this.txtCounter1Caption = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnCounter1ChangeDirection = new System.Windows.Forms.Button();
            this.chkCounter1LastDigit = new System.Windows.Forms.CheckBox();
            this.txtCounter1PPRev = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnCounter1SetValues = new System.Windows.Forms.Button();
            this.chkCounter1CaptionVisible = new System.Windows.Forms.CheckBox();
            this.txtCounter1Circumference = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.grpDistanceUnit = new System.Windows.Forms.GroupBox();
            this.btnSetDistanceUnit = new System.Windows.Forms.Button();
            this.radFeet = new System.Windows.Forms.RadioButton();
            this.radMeter = new System.Windows.Forms.RadioButton();
            this.btnCLS = new System.Windows.Forms.Button();
            this.grpCounter2 = new System.Windows.Forms.GroupBox();
            this.txtCounter2Caption = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnCounter2ChangeDirection = new System.Windows.Forms.Button();
            this.chkCounter2LastDigit = new System.Windows.Forms.CheckBox();
            this.txtCounter2PPRev = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnCounter2SetValues = new System.Windows.Forms.Button();
            this.chkCounter2CaptionVisible = new System.Windows.Forms.CheckBox();
            this.txtCounter2Circumference = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.grpInclinationUnit = new System.Windows.Forms.GroupBox();
            this.btnSetInclinationUnit = new System.Windows.Forms.Button();
            this.radDegree = new System.Windows.Forms.RadioButton();
            this.radPercent = new System.Windows.Forms.RadioButton();
            this.tabOfflineSettings.SuspendLayout();
            this.tabOnlineSettings.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.grpCounter1.SuspendLayout();
            this.grpDistanceUnit.SuspendLayout();
            this.grpCounter2.SuspendLayout();
            this.grpInclinationUnit.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabOfflineSettings
            // 
            this.tabOfflineSettings.Controls.Add(this.chkHasInclination);
            this.tabOfflineSettings.Controls.Add(this.chkChangeDistCountInLatMode);
            this.tabOfflineSettings.Controls.Add(this.chkChangeVidInputInLatMode);
            this.tabOfflineSettings.Margin = new System.Windows.Forms.Padding(2);
            this.tabOfflineSettings.Padding = new System.Windows.Forms.Padding(2);
            // 
            // tabOnlineSettings
            // 
            this.tabOnlineSettings.Controls.Add(this.grpInclinationUnit);
            this.tabOnlineSettings.Controls.Add(this.grpCounter2);
            this.tabOnlineSettings.Controls.Add(this.btnCLS);
            this.tabOnlineSettings.Controls.Add(this.grpDistanceUnit);
            this.tabOnlineSettings.Controls.Add(this.grpCounter1);
            this.tabOnlineSettings.Margin = new System.Windows.Forms.Padding(2);
            this.tabOnlineSettings.Padding = new System.Windows.Forms.Padding(2);
            this.tabOnlineSettings.Size = new System.Drawing.Size(564, 303);
            // 
            // tabOtherSettings
            // 
            this.tabOtherSettings.Margin = new System.Windows.Forms.Padding(2);
            this.tabOtherSettings.Padding = new System.Windows.Forms.Padding(2);
            this.tabOtherSettings.Size = new System.Drawing.Size(564, 303);
            // 
            // tabInternalSettings
            // 
            this.tabInternalSettings.Margin = new System.Windows.Forms.Padding(2);
            this.tabInternalSettings.Padding = new System.Windows.Forms.Padding(2);
            this.tabInternalSettings.Size = new System.Drawing.Size(564, 303);
            // 
            // chkChangeVidInputInLatMode
            // 
            this.chkChangeVidInputInLatMode.AutoSize = true;
            this.chkChangeVidInputInLatMode.Location = new System.Drawing.Point(5, 13);
            this.chkChangeVidInputInLatMode.Margin = new System.Windows.Forms.Padding(2);
            this.chkChangeVidInputInLatMode.Name = "chkChangeVidInputInLatMode";
            this.chkChangeVidInputInLatMode.Size = new System.Drawing.Size(172, 17);
            this.chkChangeVidInputInLatMode.TabIndex = 0;
            this.chkChangeVidInputInLatMode.Text = "Change video input in lat mode";
            this.chkChangeVidInputInLatMode.UseVisualStyleBackColor = true;
            // 
            // chkChangeDistCountInLatMode
            // 
            this.chkChangeDistCountInLatMode.AutoSize = true;
            this.chkChangeDistCountInLatMode.Location = new System.Drawing.Point(5, 35);
            this.chkChangeDistCountInLatMode.Margin = new System.Windows.Forms.Padding(2);
            this.chkChangeDistCountInLatMode.Name = "chkChangeDistCountInLatMode";
            this.chkChangeDistCountInLatMode.Size = new System.Drawing.Size(199, 17);
            this.chkChangeDistCountInLatMode.TabIndex = 1;
            this.chkChangeDistCountInLatMode.Text = "Change distance counter in lat mode";
            this.chkChangeDistCountInLatMode.UseVisualStyleBackColor = true;
            // 
            // chkHasInclination
            // 
            this.chkHasInclination.AutoSize = true;
            this.chkHasInclination.Location = new System.Drawing.Point(6, 58);
            this.chkHasInclination.Margin = new System.Windows.Forms.Padding(2);
            this.chkHasInclination.Name = "chkHasInclination";
            this.chkHasInclination.Size = new System.Drawing.Size(149, 17);
            this.chkHasInclination.TabIndex = 2;
            this.chkHasInclination.Text = "has longitudinal inclination";
            this.chkHasInclination.UseVisualStyleBackColor = true;
            this.chkHasInclination.Visible = false;
            // 
            // grpCounter1
            // 
            this.grpCounter1.Controls.Add(this.txtCounter1Caption);
            this.grpCounter1.Controls.Add(this.label3);
            this.grpCounter1.Controls.Add(this.btnCounter1ChangeDirection);
            this.grpCounter1.Controls.Add(this.chkCounter1LastDigit);
            this.grpCounter1.Controls.Add(this.txtCounter1PPRev);
            this.grpCounter1.Controls.Add(this.label2);
            this.grpCounter1.Controls.Add(this.btnCounter1SetValues);
            this.grpCounter1.Controls.Add(this.chkCounter1CaptionVisible);
            this.grpCounter1.Controls.Add(this.txtCounter1Circumference);
            this.grpCounter1.Controls.Add(this.label1);
            this.grpCounter1.Location = new System.Drawing.Point(8, 8);
            this.grpCounter1.Name = "grpCounter1";
            this.grpCounter1.Size = new System.Drawing.Size(248, 168);
            this.grpCounter1.TabIndex = 4;
            this.grpCounter1.TabStop = false;
            this.grpCounter1.Text = "Counter 1";
            // 
            // txtCounter1Caption
            // 
            this.txtCounter1Caption.Location = new System.Drawing.Point(136, 72);
            this.txtCounter1Caption.Name = "txtCounter1Caption";
            this.txtCounter1Caption.Size = new System.Drawing.Size(56, 20);
            this.txtCounter1Caption.TabIndex = 11;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(46, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "Caption:";
            // 
            // btnCounter1ChangeDirection
            // 
            this.btnCounter1ChangeDirection.Location = new System.Drawing.Point(8, 136);
            this.btnCounter1ChangeDirection.Name = "btnCounter1ChangeDirection";
            this.btnCounter1ChangeDirection.Size = new System.Drawing.Size(171, 24);
            this.btnCounter1ChangeDirection.TabIndex = 9;
            this.btnCounter1ChangeDirection.Text = "change direction of counter";
            this.btnCounter1ChangeDirection.UseVisualStyleBackColor = true;
            this.btnCounter1ChangeDirection.Click += new System.EventHandler(this.btnCounter1ChangeDirection_Click);
            // 
            // chkCounter1LastDigit
            // 
            this.chkCounter1LastDigit.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkCounter1LastDigit.Location = new System.Drawing.Point(8, 112);
            this.chkCounter1LastDigit.Margin = new System.Windows.Forms.Padding(2);
            this.chkCounter1LastDigit.Name = "chkCounter1LastDigit";
            this.chkCounter1LastDigit.Size = new System.Drawing.Size(144, 17);
            this.chkCounter1LastDigit.TabIndex = 8;
            this.chkCounter1LastDigit.Text = "Last digit visible";
            this.chkCounter1LastDigit.UseVisualStyleBackColor = true;
            // 
            // txtCounter1PPRev
            // 
            this.txtCounter1PPRev.Location = new System.Drawing.Point(136, 48);
            this.txtCounter1PPRev.Name = "txtCounter1PPRev";
            this.txtCounter1PPRev.Size = new System.Drawing.Size(56, 20);
            this.txtCounter1PPRev.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(108, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Pulses per revolution:";
            // 
            // btnCounter1SetValues
            // 
            this.btnCounter1SetValues.Location = new System.Drawing.Point(200, 24);
            this.btnCounter1SetValues.Name = "btnCounter1SetValues";
            this.btnCounter1SetValues.Size = new System.Drawing.Size(35, 104);
            this.btnCounter1SetValues.TabIndex = 5;
            this.btnCounter1SetValues.Text = "Set";
            this.btnCounter1SetValues.UseVisualStyleBackColor = true;
            this.btnCounter1SetValues.Click += new System.EventHandler(this.btnCounter1SetValues_Click);
            // 
            // chkCounter1CaptionVisible
            // 
            this.chkCounter1CaptionVisible.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkCounter1CaptionVisible.Location = new System.Drawing.Point(8, 96);
            this.chkCounter1CaptionVisible.Margin = new System.Windows.Forms.Padding(2);
            this.chkCounter1CaptionVisible.Name = "chkCounter1CaptionVisible";
            this.chkCounter1CaptionVisible.Size = new System.Drawing.Size(144, 17);
            this.chkCounter1CaptionVisible.TabIndex = 4;
            this.chkCounter1CaptionVisible.Text = "Caption visible";
            this.chkCounter1CaptionVisible.UseVisualStyleBackColor = true;
            // 
            // txtCounter1Circumference
            // 
            this.txtCounter1Circumference.Location = new System.Drawing.Point(136, 24);
            this.txtCounter1Circumference.Name = "txtCounter1Circumference";
            this.txtCounter1Circumference.Size = new System.Drawing.Size(56, 20);
            this.txtCounter1Circumference.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(111, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Wheel circumference:";
            // 
            // grpDistanceUnit
            // 
            this.grpDistanceUnit.Controls.Add(this.btnSetDistanceUnit);
            this.grpDistanceUnit.Controls.Add(this.radFeet);
            this.grpDistanceUnit.Controls.Add(this.radMeter);
            this.grpDistanceUnit.Location = new System.Drawing.Point(8, 184);
            this.grpDistanceUnit.Name = "grpDistanceUnit";
            this.grpDistanceUnit.Size = new System.Drawing.Size(120, 72);
            this.grpDistanceUnit.TabIndex = 5;
            this.grpDistanceUnit.TabStop = false;
            this.grpDistanceUnit.Text = "Distance unit";
            // 
            // btnSetDistanceUnit
            // 
            this.btnSetDistanceUnit.Location = new System.Drawing.Point(8, 40);
            this.btnSetDistanceUnit.Name = "btnSetDistanceUnit";
            this.btnSetDistanceUnit.Size = new System.Drawing.Size(80, 24);
            this.btnSetDistanceUnit.TabIndex = 10;
            this.btnSetDistanceUnit.Text = "set";
            this.btnSetDistanceUnit.UseVisualStyleBackColor = true;
            this.btnSetDistanceUnit.Click += new System.EventHandler(this.btnSetDistanceUnit_Click);
            // 
            // radFeet
            // 
            this.radFeet.AutoSize = true;
            this.radFeet.Enabled = false;
            this.radFeet.Location = new System.Drawing.Point(64, 16);
            this.radFeet.Name = "radFeet";
            this.radFeet.Size = new System.Drawing.Size(46, 17);
            this.radFeet.TabIndex = 1;
            this.radFeet.TabStop = true;
            this.radFeet.Text = "Feet";
            this.radFeet.UseVisualStyleBackColor = true;
            // 
            // radMeter
            // 
            this.radMeter.AutoSize = true;
            this.radMeter.Location = new System.Drawing.Point(8, 16);
            this.radMeter.Name = "radMeter";
            this.radMeter.Size = new System.Drawing.Size(52, 17);
            this.radMeter.TabIndex = 0;
            this.radMeter.TabStop = true;
            this.radMeter.Text = "Meter";
            this.radMeter.UseVisualStyleBackColor = true;
            // 
            // btnCLS
            // 
            this.btnCLS.Location = new System.Drawing.Point(136, 192);
            this.btnCLS.Name = "btnCLS";
            this.btnCLS.Size = new System.Drawing.Size(56, 24);
            this.btnCLS.TabIndex = 10;
            this.btnCLS.Text = "CLS";
            this.btnCLS.UseVisualStyleBackColor = true;
            this.btnCLS.Click += new System.EventHandler(this.btnCLS_Click);
            // 
            // grpCounter2
            // 
            this.grpCounter2.Controls.Add(this.txtCounter2Caption);
            this.grpCounter2.Controls.Add(this.label4);
            this.grpCounter2.Controls.Add(this.btnCounter2ChangeDirection);
            this.grpCounter2.Controls.Add(this.chkCounter2LastDigit);
            this.grpCounter2.Controls.Add(this.txtCounter2PPRev);
            this.grpCounter2.Controls.Add(this.label5);
            this.grpCounter2.Controls.Add(this.btnCounter2SetValues);
            this.grpCounter2.Controls.Add(this.chkCounter2CaptionVisible);
            this.grpCounter2.Controls.Add(this.txtCounter2Circumference);
            this.grpCounter2.Controls.Add(this.label6);
            this.grpCounter2.Location = new System.Drawing.Point(264, 8);
            this.grpCounter2.Name = "grpCounter2";
            this.grpCounter2.Size = new System.Drawing.Size(248, 168);
            this.grpCounter2.TabIndex = 11;
            this.grpCounter2.TabStop = false;
            this.grpCounter2.Text = "Counter 2";
            // 
            // txtCounter2Caption
            // 
            this.txtCounter2Caption.Location = new System.Drawing.Point(136, 72);
            this.txtCounter2Caption.Name = "txtCounter2Caption";
            this.txtCounter2Caption.Size = new System.Drawing.Size(56, 20);
            this.txtCounter2Caption.TabIndex = 11;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 72);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(46, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Caption:";
            // 
            // btnCounter2ChangeDirection
            // 
            this.btnCounter2ChangeDirection.Location = new System.Drawing.Point(8, 136);
            this.btnCounter2ChangeDirection.Name = "btnCounter2ChangeDirection";
            this.btnCounter2ChangeDirection.Size = new System.Drawing.Size(171, 24);
            this.btnCounter2ChangeDirection.TabIndex = 9;
            this.btnCounter2ChangeDirection.Text = "change direction of counter";
            this.btnCounter2ChangeDirection.UseVisualStyleBackColor = true;
            this.btnCounter2ChangeDirection.Click += new System.EventHandler(this.btnCounter2ChangeDirection_Click);
            // 
            // chkCounter2LastDigit
            // 
            this.chkCounter2LastDigit.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkCounter2LastDigit.Location = new System.Drawing.Point(8, 112);
            this.chkCounter2LastDigit.Margin = new System.Windows.Forms.Padding(2);
            this.chkCounter2LastDigit.Name = "chkCounter2LastDigit";
            this.chkCounter2LastDigit.Size = new System.Drawing.Size(144, 17);
            this.chkCounter2LastDigit.TabIndex = 8;
            this.chkCounter2LastDigit.Text = "Last digit visible";
            this.chkCounter2LastDigit.UseVisualStyleBackColor = true;
            // 
            // txtCounter2PPRev
            // 
            this.txtCounter2PPRev.Location = new System.Drawing.Point(136, 48);
            this.txtCounter2PPRev.Name = "txtCounter2PPRev";
            this.txtCounter2PPRev.Size = new System.Drawing.Size(56, 20);
            this.txtCounter2PPRev.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 48);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(108, 13);
            this.label5.TabIndex = 6;
            this.label5.Text = "Pulses per revolution:";
            // 
            // btnCounter2SetValues
            // 
            this.btnCounter2SetValues.Location = new System.Drawing.Point(200, 24);
            this.btnCounter2SetValues.Name = "btnCounter2SetValues";
            this.btnCounter2SetValues.Size = new System.Drawing.Size(35, 104);
            this.btnCounter2SetValues.TabIndex = 5;
            this.btnCounter2SetValues.Text = "Set";
            this.btnCounter2SetValues.UseVisualStyleBackColor = true;
            this.btnCounter2SetValues.Click += new System.EventHandler(this.btnCounter2SetValues_Click);
            // 
            // chkCounter2CaptionVisible
            // 
            this.chkCounter2CaptionVisible.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkCounter2CaptionVisible.Location = new System.Drawing.Point(8, 96);
            this.chkCounter2CaptionVisible.Margin = new System.Windows.Forms.Padding(2);
            this.chkCounter2CaptionVisible.Name = "chkCounter2CaptionVisible";
            this.chkCounter2CaptionVisible.Size = new System.Drawing.Size(144, 17);
            this.chkCounter2CaptionVisible.TabIndex = 4;
            this.chkCounter2CaptionVisible.Text = "Caption visible";
            this.chkCounter2CaptionVisible.UseVisualStyleBackColor = true;
            // 
            // txtCounter2Circumference
            // 
            this.txtCounter2Circumference.Location = new System.Drawing.Point(136, 24);
            this.txtCounter2Circumference.Name = "txtCounter2Circumference";
            this.txtCounter2Circumference.Size = new System.Drawing.Size(56, 20);
            this.txtCounter2Circumference.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(111, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Wheel circumference:";
            // 
            // grpInclinationUnit
            // 
            this.grpInclinationUnit.Controls.Add(this.btnSetInclinationUnit);
            this.grpInclinationUnit.Controls.Add(this.radDegree);
            this.grpInclinationUnit.Controls.Add(this.radPercent);
            this.grpInclinationUnit.Location = new System.Drawing.Point(224, 184);
            this.grpInclinationUnit.Name = "grpInclinationUnit";
            this.grpInclinationUnit.Size = new System.Drawing.Size(160, 72);
            this.grpInclinationUnit.TabIndex = 12;
            this.grpInclinationUnit.TabStop = false;
            this.grpInclinationUnit.Text = "Inclination unit";
            this.grpInclinationUnit.Visible = false;
            // 
            // btnSetInclinationUnit
            // 
            this.btnSetInclinationUnit.Location = new System.Drawing.Point(8, 40);
            this.btnSetInclinationUnit.Name = "btnSetInclinationUnit";
            this.btnSetInclinationUnit.Size = new System.Drawing.Size(80, 24);
            this.btnSetInclinationUnit.TabIndex = 10;
            this.btnSetInclinationUnit.Text = "set";
            this.btnSetInclinationUnit.UseVisualStyleBackColor = true;
            this.btnSetInclinationUnit.Click += new System.EventHandler(this.btnSetInclinationUnit_Click);
            // 
            // radDegree
            // 
            this.radDegree.AutoSize = true;
            this.radDegree.Enabled = false;
            this.radDegree.Location = new System.Drawing.Point(80, 16);
            this.radDegree.Name = "radDegree";
            this.radDegree.Size = new System.Drawing.Size(60, 17);
            this.radDegree.TabIndex = 1;
            this.radDegree.TabStop = true;
            this.radDegree.Text = "Degree";
            this.radDegree.UseVisualStyleBackColor = true;
            // 
            // radPercent
            // 
            this.radPercent.AutoSize = true;
            this.radPercent.Location = new System.Drawing.Point(8, 16);
            this.radPercent.Name = "radPercent";
            this.radPercent.Size = new System.Drawing.Size(62, 17);
            this.radPercent.TabIndex = 0;
            this.radPercent.TabStop = true;
            this.radPercent.Text = "Percent";
            this.radPercent.UseVisualStyleBackColor = true;
            // 
            // FtDevice_WCEIP08
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "FtDevice_WCEIP08";
            this.Load += new System.EventHandler(this.FtDevice_WCEIP08_Load);
            this.tabOfflineSettings.ResumeLayout(false);
            this.tabOfflineSettings.PerformLayout();
            this.tabOnlineSettings.ResumeLayout(false);
            this.tabOnlineSettings.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.grpCounter1.ResumeLayout(false);
            this.grpCounter1.PerformLayout();
            this.grpDistanceUnit.ResumeLayout(false);
            this.grpDistanceUnit.PerformLayout();
            this.grpCounter2.ResumeLayout(false);
            this.grpCounter2.PerformLayout();
            this.grpInclinationUnit.ResumeLayout(false);
            this.grpInclinationUnit.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox chkChangeVidInputInLatMode;
        private System.Windows.Forms.CheckBox chkChangeDistCountInLatMode;
        private System.Windows.Forms.CheckBox chkHasInclination;
        private System.Windows.Forms.GroupBox grpCounter1;
        private System.Windows.Forms.TextBox txtCounter1Circumference;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnCounter1SetValues;
        private System.Windows.Forms.CheckBox chkCounter1CaptionVisible;
        private System.Windows.Forms.Button btnCounter1ChangeDirection;
        private System.Windows.Forms.CheckBox chkCounter1LastDigit;
        private System.Windows.Forms.TextBox txtCounter1PPRev;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox grpDistanceUnit;
        private System.Windows.Forms.Button btnSetDistanceUnit;
        private System.Windows.Forms.RadioButton radFeet;
        private System.Windows.Forms.RadioButton radMeter;
        private System.Windows.Forms.GroupBox grpCounter2;
        private System.Windows.Forms.TextBox txtCounter2Caption;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnCounter2ChangeDirection;
        private System.Windows.Forms.CheckBox chkCounter2LastDigit;
        private System.Windows.Forms.TextBox txtCounter2PPRev;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnCounter2SetValues;
        private System.Windows.Forms.CheckBox chkCounter2CaptionVisible;
        private System.Windows.Forms.TextBox txtCounter2Circumference;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnCLS;
        private System.Windows.Forms.TextBox txtCounter1Caption;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox grpInclinationUnit;
        private System.Windows.Forms.Button btnSetInclinationUnit;
        private System.Windows.Forms.RadioButton radDegree;
        private System.Windows.Forms.RadioButton radPercent;
    }
}
