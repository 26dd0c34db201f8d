namespace TelleLin
{
    partial class frmTools
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.btnSelectDevices = new System.Windows.Forms.Button();
            this.btnSettings = new System.Windows.Forms.Button();
            this.btnPanel = new System.Windows.Forms.Button();
            this.btnStartDebugMonitor = new System.Windows.Forms.Button();
            this.btnOpenConfigFolder = new System.Windows.Forms.Button();
            this.btnOpenAppFolder = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnSelectDevices
            // 
            this.btnSelectDevices.Location = new System.Drawing.Point(8, 8);
            this.btnSelectDevices.Name = "btnSelectDevices";
            this.btnSelectDevices.Size = new System.Drawing.Size(97, 23);
            this.btnSelectDevices.TabIndex = 2;
            this.btnSelectDevices.Text = "SelectDevices";
            this.btnSelectDevices.UseVisualStyleBackColor = true;
            this.btnSelectDevices.Click += new System.EventHandler(this.btnSelectDevices_Click);
            // 
            // btnSettings
            // 
            this.btnSettings.Location = new System.Drawing.Point(112, 8);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(97, 23);
            this.btnSettings.TabIndex = 55;
            this.btnSettings.Text = "OSD Settings";
            this.btnSettings.UseVisualStyleBackColor = true;
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // btnPanel
            // 
            this.btnPanel.Location = new System.Drawing.Point(112, 32);
            this.btnPanel.Name = "btnPanel";
            this.btnPanel.Size = new System.Drawing.Size(97, 23);
            this.btnPanel.TabIndex = 66;
            this.btnPanel.Text = "OSD Panel";
            this.btnPanel.UseVisualStyleBackColor = true;
            this.btnPanel.Click += new System.EventHandler(this.btnPanel_Click);
            // 
            // btnStartDebugMonitor
            // 
            this.btnStartDebugMonitor.Location = new System.Drawing.Point(8, 224);
            this.btnStartDebugMonitor.Name = "btnStartDebugMonitor";
            this.btnStartDebugMonitor.Size = new System.Drawing.Size(126, 23);
            this.btnStartDebugMonitor.TabIndex = 67;
            this.btnStartDebugMonitor.Text = "DebugMonitor";
            this.btnStartDebugMonitor.UseVisualStyleBackColor = true;
            this.btnStartDebugMonitor.Click += new System.EventHandler(this.btnStartDebugMonitor_Click);
            // 
            // btnOpenConfigFolder
            // 
            this.btnOpenConfigFolder.Location = new System.Drawing.Point(8, 200);
            this.btnOpenConfigFolder.Name = "btnOpenConfigFolder";
            this.btnOpenConfigFolder.Size = new System.Drawing.Size(126, 23);
            this.btnOpenConfigFolder.TabIndex = 68;
            this.btnOpenConfigFolder.Text = "Open Config Folder";
            this.btnOpenConfigFolder.UseVisualStyleBackColor = true;
            this.btnOpenConfigFolder.Click += new System.EventHandler(this.btnOpenConfigFolder_Click);
            // 
            // btnOpenAppFolder
            // 
            this.btnOpenAppFolder.Location = new System.Drawing.Point(136, 200);
            this.btnOpenAppFolder.Name = "btnOpenAppFolder";
            this.btnOpenAppFolder.Size = new System.Drawing.Size(126, 23);
            this.btnOpenAppFolder.TabIndex = 69;
            this.btnOpenAppFolder.Text = "Open App Folder";
            this.btnOpenAppFolder.UseVisualStyleBackColor = true;
            this.btnOpenAppFolder.Click += new System.EventHandler(this.btnOpenAppFolder_Click);
            // 
            // frmTools
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(393, 258);
            this.Controls.Add(this.btnOpenAppFolder);
            this.Controls.Add(this.btnOpenConfigFolder);
            this.Controls.Add(this.btnStartDebugMonitor);
            this.Controls.Add(this.btnPanel);
            this.Controls.Add(this.btnSettings);
            this.Controls.Add(this.btnSelectDevices);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTools";
            this.Text = "Tools";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnSelectDevices;
        private System.Windows.Forms.Button btnSettings;
        private System.Windows.Forms.Button btnPanel;
        private System.Windows.Forms.Button btnStartDebugMonitor;
        private System.Windows.Forms.Button btnOpenConfigFolder;
        private System.Windows.Forms.Button btnOpenAppFolder;
    }
}
