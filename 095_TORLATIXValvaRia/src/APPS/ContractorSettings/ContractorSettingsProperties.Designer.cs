namespace TORLATIX.ValvaRia.APPS.ContractorSettings
{
  partial class ContractorSettingsProperties
  {
    /// <summary>
    /// Pflichtvariable für den Designer.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    
        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
    private void InitializeComponent()
    {
      this.labelSourceFolder = new System.Windows.Forms.Label();
      this.textSourceFolder = new System.Windows.Forms.TextBox();
      this.buttonSourceFolder = new System.Windows.Forms.Button();
      this.buttonTargetFolder = new System.Windows.Forms.Button();
      this.textTargetFolder = new System.Windows.Forms.TextBox();
      this.labelTargetFolder = new System.Windows.Forms.Label();
      this.midPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
      this.SuspendLayout();
      // 
      // topPanel
      // 
      this.topPanel.Size = new System.Drawing.Size(896, 80);
      // 
      // midPanel
      // 
      this.midPanel.Controls.Add(this.buttonTargetFolder);
      this.midPanel.Controls.Add(this.textTargetFolder);
      this.midPanel.Controls.Add(this.labelTargetFolder);
      this.midPanel.Controls.Add(this.buttonSourceFolder);
      this.midPanel.Controls.Add(this.textSourceFolder);
      this.midPanel.Controls.Add(this.labelSourceFolder);
      this.midPanel.Size = new System.Drawing.Size(896, 443);
      // 
      // bottomPanel
      // 
      this.bottomPanel.Location = new System.Drawing.Point(0, 523);
      this.bottomPanel.Size = new System.Drawing.Size(896, 80);
      // 
      // labelSourceFolder
      // 
      this.labelSourceFolder.AutoSize = true;
      this.labelSourceFolder.Location = new System.Drawing.Point(12, 47);
      this.labelSourceFolder.Name = "labelSourceFolder";
      this.labelSourceFolder.Size = new System.Drawing.Size(108, 13);
      this.labelSourceFolder.TabIndex = 4;
      this.labelSourceFolder.Text = "Default source folder:";
      // 
      // textSourceFolder
      // 
      this.textSourceFolder.Location = new System.Drawing.Point(169, 44);
      this.textSourceFolder.Name = "textSourceFolder";
      this.textSourceFolder.Size = new System.Drawing.Size(626, 20);
      this.textSourceFolder.TabIndex = 5;
      // 
      // buttonSourceFolder
      // 
      this.buttonSourceFolder.Image = global::TORLATIX.ValvaRia.Properties.Resources.folder32x32;
      this.buttonSourceFolder.Location = new System.Drawing.Point(817, 27);
      this.buttonSourceFolder.Name = "buttonSourceFolder";
      this.buttonSourceFolder.Size = new System.Drawing.Size(49, 52);
      this.buttonSourceFolder.TabIndex = 6;
      this.buttonSourceFolder.UseVisualStyleBackColor = true;
      this.buttonSourceFolder.Click += new System.EventHandler(this.buttonSourceFolder_Click);
      // 
      // buttonTargetFolder
      // 
      this.buttonTargetFolder.Image = global::TORLATIX.ValvaRia.Properties.Resources.folder32x32;
      this.buttonTargetFolder.Location = new System.Drawing.Point(817, 96);
      this.buttonTargetFolder.Name = "buttonTargetFolder";
      this.buttonTargetFolder.Size = new System.Drawing.Size(49, 52);
      this.buttonTargetFolder.TabIndex = 9;
      this.buttonTargetFolder.UseVisualStyleBackColor = true;
      this.buttonTargetFolder.Click += new System.EventHandler(this.buttonTargetFolder_Click);
      // 
      // textTargetFolder
      // 
      this.textTargetFolder.Location = new System.Drawing.Point(169, 113);
      this.textTargetFolder.Name = "textTargetFolder";
      this.textTargetFolder.Size = new System.Drawing.Size(626, 20);
      this.textTargetFolder.TabIndex = 8;
      this.textTargetFolder.Validated += new System.EventHandler(this.textTargetFolder_Validated);
      // 
      // labelTargetFolder
      // 
      this.labelTargetFolder.AutoSize = true;
      this.labelTargetFolder.Location = new System.Drawing.Point(12, 116);
      this.labelTargetFolder.Name = "labelTargetFolder";
      this.labelTargetFolder.Size = new System.Drawing.Size(103, 13);
      this.labelTargetFolder.TabIndex = 7;
      this.labelTargetFolder.Text = "Default target folder:";
      // 
      // ContractorSettingsProperties
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BottomPanelVisible = true;
      this.ButtonCancelVisible = true;
      this.ButtonOKVisible = true;
      this.ClientSize = new System.Drawing.Size(896, 603);
      this.MidPanelVisible = true;
      this.Name = "ContractorSettingsProperties";
      this.Text = "ContractorSettingsProperties";
      this.TopPanelVisible = true;
      this.midPanel.ResumeLayout(false);
      this.midPanel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
      this.ResumeLayout(false);
    }

        #endregion

        private System.Windows.Forms.Button buttonTargetFolder;
        private System.Windows.Forms.TextBox textTargetFolder;
        private System.Windows.Forms.Label labelTargetFolder;
        private System.Windows.Forms.Button buttonSourceFolder;
        private System.Windows.Forms.TextBox textSourceFolder;
        private System.Windows.Forms.Label labelSourceFolder;
    }
}
