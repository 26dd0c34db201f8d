namespace TORLATIX.MiraRio.DevFt
{
    partial class FtDevice_WPVidisys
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            labelCounter = new System.Windows.Forms.Label();
            cbxDistanceCounterType = new System.Windows.Forms.ComboBox();
            tabOfflineSettings.SuspendLayout();
            tabControl1.SuspendLayout();
            SuspendLayout();
            // 
            // tabOfflineSettings
            // 
            tabOfflineSettings.Controls.Add(cbxDistanceCounterType);
            tabOfflineSettings.Controls.Add(labelCounter);
            tabOfflineSettings.Size = new System.Drawing.Size(428, 322);
            // 
            // tabOnlineSettings
            // 
            tabOnlineSettings.Size = new System.Drawing.Size(428, 322);
            // 
            // tabControl1
            // 
            tabControl1.Size = new System.Drawing.Size(436, 348);
            // 
            // tabOtherSettings
            // 
            tabOtherSettings.Size = new System.Drawing.Size(428, 322);
            // 
            // tabInternalSettings
            // 
            tabInternalSettings.Size = new System.Drawing.Size(428, 322);
            // 
            // labelCounter
            // 
            labelCounter.AutoSize = true;
            labelCounter.Location = new System.Drawing.Point(6, 23);
            labelCounter.Name = "labelCounter";
            labelCounter.Size = new System.Drawing.Size(119, 13);
            labelCounter.TabIndex = 0;
            labelCounter.Text = "Distance Counter Type:";
            // 
            // cbxDistanceCounterType
            // 
            cbxDistanceCounterType.FormattingEnabled = true;
            cbxDistanceCounterType.Location = new System.Drawing.Point(148, 20);
            cbxDistanceCounterType.Name = "cbxDistanceCounterType";
            cbxDistanceCounterType.Size = new System.Drawing.Size(156, 21);
            cbxDistanceCounterType.TabIndex = 1;
            // 
            // FtDevice_WPVidisys
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "FtDevice_WPVidisys";
            Size = new System.Drawing.Size(436, 348);
            Load += FtDevice_WPVidisys_Load;
            tabOfflineSettings.ResumeLayout(false);
            tabOfflineSettings.PerformLayout();
            tabControl1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ComboBox cbxDistanceCounterType;
        private System.Windows.Forms.Label labelCounter;
    }
}
