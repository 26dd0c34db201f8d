using TORLATIX.Core.UI;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    // <summary>
    // Dialog for Excel Generator to setup configuration.
    // </summary>
    partial class ReportGeneratorConfigDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportGeneratorConfigDialog));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.groupGeneral = new System.Windows.Forms.GroupBox();
            this.cbTakeValuesFromTemplate = new System.Windows.Forms.CheckBox();
            this.groupExcel = new System.Windows.Forms.GroupBox();
            this.groupCellFormatting = new System.Windows.Forms.GroupBox();
            this.cbCenterVertical = new System.Windows.Forms.CheckBox();
            this.cbCenterHorizontal = new System.Windows.Forms.CheckBox();
            this.cmdOk = new ButtonBase();
            this.cmdCancel = new ButtonBase();
            this.groupPdf = new System.Windows.Forms.GroupBox();
            this.tbxNumberOfColumnsInPdf = new System.Windows.Forms.TextBox();
            this.lblNumberOfColumnsInPdf = new System.Windows.Forms.Label();
            this.groupAdditionalReports = new System.Windows.Forms.GroupBox();
            this.cbIncludeJob = new System.Windows.Forms.CheckBox();
            this.cbIncludeProject = new System.Windows.Forms.CheckBox();
            this.groupGeneral.SuspendLayout();
            this.groupExcel.SuspendLayout();
            this.groupCellFormatting.SuspendLayout();
            this.groupPdf.SuspendLayout();
            this.groupAdditionalReports.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupGeneral
            // 
            this.groupGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupGeneral.Controls.Add(this.cbTakeValuesFromTemplate);
            this.groupGeneral.Location = new System.Drawing.Point(17, 12);
            this.groupGeneral.Name = "groupGeneral";
            this.groupGeneral.Size = new System.Drawing.Size(318, 56);
            this.groupGeneral.TabIndex = 0;
            this.groupGeneral.TabStop = false;
            this.groupGeneral.Text = "General";
            // 
            // cbTakeValuesFromTemplate
            // 
            this.cbTakeValuesFromTemplate.AutoSize = true;
            this.cbTakeValuesFromTemplate.Location = new System.Drawing.Point(20, 22);
            this.cbTakeValuesFromTemplate.Name = "cbTakeValuesFromTemplate";
            this.cbTakeValuesFromTemplate.Size = new System.Drawing.Size(151, 17);
            this.cbTakeValuesFromTemplate.TabIndex = 20;
            this.cbTakeValuesFromTemplate.Text = "Take values from template";
            this.cbTakeValuesFromTemplate.UseVisualStyleBackColor = true;
            // 
            // groupExcel
            // 
            this.groupExcel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupExcel.Controls.Add(this.groupCellFormatting);
            this.groupExcel.Location = new System.Drawing.Point(17, 132);
            this.groupExcel.Name = "groupExcel";
            this.groupExcel.Size = new System.Drawing.Size(318, 114);
            this.groupExcel.TabIndex = 1;
            this.groupExcel.TabStop = false;
            this.groupExcel.Text = "Excel";
            // 
            // groupCellFormatting
            // 
            this.groupCellFormatting.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupCellFormatting.Controls.Add(this.cbCenterVertical);
            this.groupCellFormatting.Controls.Add(this.cbCenterHorizontal);
            this.groupCellFormatting.Location = new System.Drawing.Point(10, 23);
            this.groupCellFormatting.Name = "groupCellFormatting";
            this.groupCellFormatting.Size = new System.Drawing.Size(297, 77);
            this.groupCellFormatting.TabIndex = 2;
            this.groupCellFormatting.TabStop = false;
            this.groupCellFormatting.Text = "Cell Formatting";
            // 
            // cbCenterVertical
            // 
            this.cbCenterVertical.AutoSize = true;
            this.cbCenterVertical.Location = new System.Drawing.Point(20, 44);
            this.cbCenterVertical.Name = "cbCenterVertical";
            this.cbCenterVertical.Size = new System.Drawing.Size(153, 17);
            this.cbCenterVertical.TabIndex = 1;
            this.cbCenterVertical.Text = "Center alignment in vertical";
            this.cbCenterVertical.UseVisualStyleBackColor = true;
            // 
            // cbCenterHorizontal
            // 
            this.cbCenterHorizontal.AutoSize = true;
            this.cbCenterHorizontal.Location = new System.Drawing.Point(20, 21);
            this.cbCenterHorizontal.Name = "cbCenterHorizontal";
            this.cbCenterHorizontal.Size = new System.Drawing.Size(164, 17);
            this.cbCenterHorizontal.TabIndex = 0;
            this.cbCenterHorizontal.Text = "Center alignment in horizontal";
            this.cbCenterHorizontal.UseVisualStyleBackColor = true;
            // 
            // cmdOk
            // 
            appearance1.Image = ((object)(resources.GetObject("appearance1.Image")));
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance1.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.cmdOk.Appearance = appearance1;
            this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOk.Function = ButtonBase.FunctionType.ok;
            this.cmdOk.ImageSize = new System.Drawing.Size(32, 32);
            this.cmdOk.Location = new System.Drawing.Point(133, 335);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(100, 44);
            this.cmdOk.TabIndex = 3;
            this.cmdOk.TooltipText = "";
            this.cmdOk.TooltipTitle = "";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdCancel
            // 
            appearance2.Image = ((object)(resources.GetObject("appearance2.Image")));
            appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance2.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.cmdCancel.Appearance = appearance2;
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Function = ButtonBase.FunctionType.close;
            this.cmdCancel.ImageSize = new System.Drawing.Size(32, 32);
            this.cmdCancel.Location = new System.Drawing.Point(239, 335);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(100, 44);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.TooltipText = "";
            this.cmdCancel.TooltipTitle = "";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // groupPdf
            // 
            this.groupPdf.Controls.Add(this.tbxNumberOfColumnsInPdf);
            this.groupPdf.Controls.Add(this.lblNumberOfColumnsInPdf);
            this.groupPdf.Location = new System.Drawing.Point(17, 74);
            this.groupPdf.Name = "groupPdf";
            this.groupPdf.Size = new System.Drawing.Size(318, 52);
            this.groupPdf.TabIndex = 4;
            this.groupPdf.TabStop = false;
            this.groupPdf.Text = "PDF";
            // 
            // tbxNumberOfColumnsInPdf
            // 
            this.tbxNumberOfColumnsInPdf.Location = new System.Drawing.Point(212, 19);
            this.tbxNumberOfColumnsInPdf.Name = "tbxNumberOfColumnsInPdf";
            this.tbxNumberOfColumnsInPdf.Size = new System.Drawing.Size(100, 20);
            this.tbxNumberOfColumnsInPdf.TabIndex = 1;
            // 
            // lblNumberOfColumnsInPdf
            // 
            this.lblNumberOfColumnsInPdf.AutoSize = true;
            this.lblNumberOfColumnsInPdf.Location = new System.Drawing.Point(7, 22);
            this.lblNumberOfColumnsInPdf.Name = "lblNumberOfColumnsInPdf";
            this.lblNumberOfColumnsInPdf.Size = new System.Drawing.Size(142, 13);
            this.lblNumberOfColumnsInPdf.TabIndex = 0;
            this.lblNumberOfColumnsInPdf.Text = "Number of columns in report:";
            // 
            // groupAdditionalReports
            // 
            this.groupAdditionalReports.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupAdditionalReports.Controls.Add(this.cbIncludeJob);
            this.groupAdditionalReports.Controls.Add(this.cbIncludeProject);
            this.groupAdditionalReports.Location = new System.Drawing.Point(17, 252);
            this.groupAdditionalReports.Name = "groupAdditionalReports";
            this.groupAdditionalReports.Size = new System.Drawing.Size(318, 72);
            this.groupAdditionalReports.TabIndex = 5;
            this.groupAdditionalReports.TabStop = false;
            this.groupAdditionalReports.Text = "Additional Reports";
            // 
            // cbIncludeJob
            // 
            this.cbIncludeJob.AutoSize = true;
            this.cbIncludeJob.Location = new System.Drawing.Point(16, 42);
            this.cbIncludeJob.Name = "cbIncludeJob";
            this.cbIncludeJob.Size = new System.Drawing.Size(136, 17);
            this.cbIncludeJob.TabIndex = 21;
            this.cbIncludeJob.Text = "Include Job Information";
            this.cbIncludeJob.UseVisualStyleBackColor = true;
            // 
            // cbIncludeProject
            // 
            this.cbIncludeProject.AutoSize = true;
            this.cbIncludeProject.Location = new System.Drawing.Point(16, 19);
            this.cbIncludeProject.Name = "cbIncludeProject";
            this.cbIncludeProject.Size = new System.Drawing.Size(123, 17);
            this.cbIncludeProject.TabIndex = 20;
            this.cbIncludeProject.Text = "Include Project Data";
            this.cbIncludeProject.UseVisualStyleBackColor = true;
            // 
            // ReportGeneratorConfigDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(351, 387);
            this.Controls.Add(this.groupAdditionalReports);
            this.Controls.Add(this.groupPdf);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.groupExcel);
            this.Controls.Add(this.groupGeneral);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReportGeneratorConfigDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ReportGeneratorConfigDialog_FormClosing);
            this.Load += new System.EventHandler(this.ReportGeneratorConfigDialog_Load);
            this.groupGeneral.ResumeLayout(false);
            this.groupGeneral.PerformLayout();
            this.groupExcel.ResumeLayout(false);
            this.groupCellFormatting.ResumeLayout(false);
            this.groupCellFormatting.PerformLayout();
            this.groupPdf.ResumeLayout(false);
            this.groupPdf.PerformLayout();
            this.groupAdditionalReports.ResumeLayout(false);
            this.groupAdditionalReports.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.GroupBox groupGeneral;
        private System.Windows.Forms.GroupBox groupExcel;
        private System.Windows.Forms.GroupBox groupCellFormatting;
        private System.Windows.Forms.CheckBox cbCenterVertical;
        private System.Windows.Forms.CheckBox cbCenterHorizontal;
        private System.Windows.Forms.CheckBox cbTakeValuesFromTemplate;
        public ButtonBase cmdOk;
        public ButtonBase cmdCancel;
        private System.Windows.Forms.GroupBox groupPdf;
        private System.Windows.Forms.TextBox tbxNumberOfColumnsInPdf;
        private System.Windows.Forms.Label lblNumberOfColumnsInPdf;
        private System.Windows.Forms.GroupBox groupAdditionalReports;
        private System.Windows.Forms.CheckBox cbIncludeJob;
        private System.Windows.Forms.CheckBox cbIncludeProject;
    }
}
