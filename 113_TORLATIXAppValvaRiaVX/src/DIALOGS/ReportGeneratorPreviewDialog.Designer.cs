namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    partial class ReportGeneratorPreviewDialog
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl previewTabControl;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.previewTabControl = new System.Windows.Forms.TabControl();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.panelContent.SuspendLayout();
            this.previewTabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(754, 4);
            this.cmdCancel.Click += new System.EventHandler(this.CmdCancel_Click);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Location = new System.Drawing.Point(206, 4);
            this.cmdDelete.Visible = false;
            // 
            // cmdSave
            // 
            this.cmdSave.Visible = false;
            // 
            // cmdHelp
            // 
            this.cmdHelp.Location = new System.Drawing.Point(550, 4);
            this.cmdHelp.Visible = false;
            // 
            // cmdOk
            // 
            this.cmdOk.Location = new System.Drawing.Point(652, 4);
            this.cmdOk.Visible = false;
            // 
            // cmdOpenFile
            // 
            this.cmdOpenFile.Location = new System.Drawing.Point(2, 4);
            this.cmdOpenFile.Visible = false;
            // 
            // panelBottom
            // 
            this.panelBottom.Location = new System.Drawing.Point(0, 466);
            this.panelBottom.Size = new System.Drawing.Size(858, 50);
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.previewTabControl);
            this.panelContent.Size = new System.Drawing.Size(858, 430);
            // 
            // previewTabControl
            // 
            this.previewTabControl.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.previewTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.previewTabControl.Location = new System.Drawing.Point(0, 0);
            this.previewTabControl.Name = "previewTabControl";
            this.previewTabControl.SelectedIndex = 0;
            this.previewTabControl.Size = new System.Drawing.Size(858, 430);
            this.previewTabControl.TabIndex = 0;
            // 
            // ReportGeneratorPreviewDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(858, 516);
            this.Name = "ReportGeneratorPreviewDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.panelContent.ResumeLayout(false);
            this.previewTabControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
