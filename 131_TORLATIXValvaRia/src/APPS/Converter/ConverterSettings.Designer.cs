namespace TORLATIX.ValvaRia.APPS.Converter
{
  partial class ConverterSettings
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private TORLATIX.Core.UI.WizardSettingsGridPage tabPage1;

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
      this.tabPage1 = new TORLATIX.Core.UI.WizardSettingsGridPage();
      this.settingsTab.SuspendLayout();
      this.SuspendLayout();
      // 
      // settingsTab
      // 
      this.settingsTab.Controls.Add(this.tabPage1);
      // 
      // tabPage1
      // 
      this.tabPage1.Location = new System.Drawing.Point(4, 25);
      this.tabPage1.Name = "tabPage1";
      this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage1.Size = new System.Drawing.Size(976, 580);
      this.tabPage1.TabIndex = 0;
      this.tabPage1.Text = "tabPage1";
      this.tabPage1.UseVisualStyleBackColor = true;
      // 
      // ConverterSettings
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(984, 661);
      this.Name = "ConverterSettings";
      this.Text = "ConverterSettings";
      this.settingsTab.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion
  }
}
