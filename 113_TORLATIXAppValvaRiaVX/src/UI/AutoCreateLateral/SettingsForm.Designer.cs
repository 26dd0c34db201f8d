namespace TORLATIX.App.ValvaRia.VX.UI.AutoCreateLateral
{
    partial class SettingsForm
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
            this.buttonOK = new TORLATIX.Core.UI.ButtonBase();
            this.SettingsPanel = new SettingsPanelView();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.Image = ((object)(resources.GetObject("appearance1.Image")));
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.buttonOK.Appearance = appearance1;
            this.buttonOK.Function = TORLATIX.Core.UI.ButtonBase.FunctionType.Yes;
            this.buttonOK.ImageSize = new System.Drawing.Size(32, 32);
            this.buttonOK.Location = new System.Drawing.Point(394, 411);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(100, 44);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.TooltipText = "OK/Yes";
            this.buttonOK.TooltipTitle = null;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // SettingsPanel
            // 
            this.SettingsPanel.AutoSize = true;
            this.SettingsPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.SettingsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SettingsPanel.Location = new System.Drawing.Point(12, 12);
            this.SettingsPanel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 64);
            this.SettingsPanel.Name = "settingsPanel";
            this.SettingsPanel.Size = new System.Drawing.Size(482, 190);
            this.SettingsPanel.TabIndex = 1;
            // 
            // SettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(506, 461);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.SettingsPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.Padding = new System.Windows.Forms.Padding(12, 12, 12, 48);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Auto create connections settings";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Core.UI.ButtonBase buttonOK;
        public SettingsPanelView SettingsPanel;
    }
}
