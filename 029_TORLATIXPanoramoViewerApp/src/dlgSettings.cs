/*
 * Shows the application's logging switches as checkboxes and writes them back to clsLogging when
 * Save is pressed. On load it copies two global flags and three per-category values, stored under
 * the TORLATIX.PanoramoViewerApp key, into the boxes. Save writes them back in the same shape and
 * then closes the dialog with an OK result. The Cancel button closes through its designer
 * DialogResult without calling SaveSettings, so any changes are discarded.
 */
using TORLATIX.Core;

using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TORLATIX.PanoramoViewerApp
{
    public class dlgSettings : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox grpLogSettings;
        private System.Windows.Forms.CheckBox chkDontResetLogSettings;
        private System.Windows.Forms.CheckBox chkWriteRelativeTime;
        private System.Windows.Forms.CheckBox chkLogGetSetPosition;
        private System.Windows.Forms.CheckBox chkLogProgFlow;
        private System.Windows.Forms.CheckBox chkLogAppMessages;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSaveConfig;

        public dlgSettings()
        {
            InitializeComponent();
        }

        private void dlgSettings_Load(object sender, EventArgs e)
        {
            LoadSettings();
        }

        private void LoadSettings()
        {
            chkWriteRelativeTime.Checked = clsLogging.WriteRelativeTime;
            chkDontResetLogSettings.Checked = clsLogging.DontResetLogSettings;
            // A category counts as enabled when its stored value is above zero, so a stored 2 also
            // shows as checked.
            chkLogGetSetPosition.Checked = clsLogging.GetPrivateLogSetting("TORLATIX.PanoramoViewerApp", "GetSetPosition") > 0;
            chkLogProgFlow.Checked = clsLogging.GetPrivateLogSetting("TORLATIX.PanoramoViewerApp", "ProgFlow") > 0;
            chkLogAppMessages.Checked = clsLogging.GetPrivateLogSetting("TORLATIX.PanoramoViewerApp", "Messages") > 0;
        }

        private void SaveSettings()
        {
            clsLogging.WriteRelativeTime = chkWriteRelativeTime.Checked;
            clsLogging.DontResetLogSettings = chkDontResetLogSettings.Checked;

            // Only 1 or 0 is written, so a category stored at 3 comes back as 1 after saving, even
            // though it stays checked.
            clsLogging.SetPrivateLogSetting("TORLATIX.PanoramoViewerApp", "GetSetPosition", (chkLogGetSetPosition.Checked ? 1 : 0));
            clsLogging.SetPrivateLogSetting("TORLATIX.PanoramoViewerApp", "ProgFlow", (chkLogProgFlow.Checked ? 1 : 0));
            clsLogging.SetPrivateLogSetting("TORLATIX.PanoramoViewerApp", "Messages", (chkLogAppMessages.Checked ? 1 : 0));
        }

        private void btnSaveConfig_Click(object sender, EventArgs e)
        {
            SaveSettings();
            // Close is called explicitly after DialogResult is set, so the form also ends when it
            // is shown modelessly.
            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Required method for Designer support - do not modify
        //the contents of this method with the code editor.
        private void InitializeComponent()
        {
            this.grpLogSettings = new System.Windows.Forms.GroupBox();
            this.chkDontResetLogSettings = new System.Windows.Forms.CheckBox();
            this.chkWriteRelativeTime = new System.Windows.Forms.CheckBox();
            this.chkLogAppMessages = new System.Windows.Forms.CheckBox();
            this.chkLogProgFlow = new System.Windows.Forms.CheckBox();
            this.chkLogGetSetPosition = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSaveConfig = new System.Windows.Forms.Button();
            this.grpLogSettings.SuspendLayout();
            this.SuspendLayout();
            //
            //grpLogSettings
            //
            this.grpLogSettings.Controls.Add(this.chkLogGetSetPosition);
            this.grpLogSettings.Controls.Add(this.chkLogProgFlow);
            this.grpLogSettings.Controls.Add(this.chkLogAppMessages);
            this.grpLogSettings.Controls.Add(this.chkDontResetLogSettings);
            this.grpLogSettings.Controls.Add(this.chkWriteRelativeTime);
            this.grpLogSettings.Location = new System.Drawing.Point(16, 16);
            this.grpLogSettings.Name = "grpLogSettings";
            this.grpLogSettings.Size = new System.Drawing.Size(184, 144);
            this.grpLogSettings.TabIndex = 4;
            this.grpLogSettings.TabStop = false;
            this.grpLogSettings.Text = "Log settings";
            //
            //chkDontResetLogSettings
            //
            this.chkDontResetLogSettings.AutoSize = true;
            this.chkDontResetLogSettings.Location = new System.Drawing.Point(8, 112);
            this.chkDontResetLogSettings.Name = "chkDontResetLogSettings";
            this.chkDontResetLogSettings.Size = new System.Drawing.Size(157, 17);
            this.chkDontResetLogSettings.TabIndex = 31;
            this.chkDontResetLogSettings.Text = "Don\'t reset log settings daily";
            this.chkDontResetLogSettings.UseVisualStyleBackColor = true;
            //
            //chkWriteRelativeTime
            //
            this.chkWriteRelativeTime.AutoSize = true;
            this.chkWriteRelativeTime.Location = new System.Drawing.Point(8, 96);
            this.chkWriteRelativeTime.Name = "chkWriteRelativeTime";
            this.chkWriteRelativeTime.Size = new System.Drawing.Size(119, 17);
            this.chkWriteRelativeTime.TabIndex = 28;
            this.chkWriteRelativeTime.Text = "Write Relative Time";
            this.chkWriteRelativeTime.UseVisualStyleBackColor = true;
            //
            //chkLogAppMessages
            //
            this.chkLogAppMessages.AutoSize = true;
            this.chkLogAppMessages.Location = new System.Drawing.Point(8, 24);
            this.chkLogAppMessages.Name = "chkLogAppMessages";
            this.chkLogAppMessages.Size = new System.Drawing.Size(95, 17);
            this.chkLogAppMessages.TabIndex = 32;
            this.chkLogAppMessages.Text = "App messages";
            this.chkLogAppMessages.UseVisualStyleBackColor = true;
            //
            //chkLogProgFlow
            //
            this.chkLogProgFlow.AutoSize = true;
            this.chkLogProgFlow.Location = new System.Drawing.Point(8, 40);
            this.chkLogProgFlow.Name = "chkLogProgFlow";
            this.chkLogProgFlow.Size = new System.Drawing.Size(70, 17);
            this.chkLogProgFlow.TabIndex = 33;
            this.chkLogProgFlow.Text = "Prog flow";
            this.chkLogProgFlow.UseVisualStyleBackColor = true;
            //
            //chkLogGetSetPosition
            //
            this.chkLogGetSetPosition.AutoSize = true;
            this.chkLogGetSetPosition.Location = new System.Drawing.Point(8, 56);
            this.chkLogGetSetPosition.Name = "chkLogGetSetPosition";
            this.chkLogGetSetPosition.Size = new System.Drawing.Size(103, 17);
            this.chkLogGetSetPosition.TabIndex = 34;
            this.chkLogGetSetPosition.Text = "Get/Set position";
            this.chkLogGetSetPosition.UseVisualStyleBackColor = true;
            //
            //btnCancel
            //
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(104, 184);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(50, 50);
            this.btnCancel.TabIndex = 39;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            //
            //btnSaveConfig
            //
            this.btnSaveConfig.Location = new System.Drawing.Point(48, 184);
            this.btnSaveConfig.Name = "btnSaveConfig";
            this.btnSaveConfig.Size = new System.Drawing.Size(50, 50);
            this.btnSaveConfig.TabIndex = 38;
            this.btnSaveConfig.Text = "Save";
            this.btnSaveConfig.UseVisualStyleBackColor = true;
            this.btnSaveConfig.Click += new System.EventHandler(this.btnSaveConfig_Click);
            //
            //dlgSettings
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(211, 241);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSaveConfig);
            this.Controls.Add(this.grpLogSettings);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "dlgSettings";
            this.Text = "Settings";
            this.Load += new System.EventHandler(this.dlgSettings_Load);
            this.grpLogSettings.ResumeLayout(false);
            this.grpLogSettings.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
