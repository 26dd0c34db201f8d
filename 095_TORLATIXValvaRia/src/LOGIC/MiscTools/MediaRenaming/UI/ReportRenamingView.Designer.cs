namespace TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming.UI
{
    partial class ReportRenamingView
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

        private void InitializeComponent()
        {
            this.lblPreset = new System.Windows.Forms.Label();
            this.cmbSelectPreset = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtNodeInspectionPreview = new System.Windows.Forms.TextBox();
            this.lblNodeInspectionPreview = new System.Windows.Forms.Label();
            this.txtSecInspPreview = new System.Windows.Forms.TextBox();
            this.lblSecInspPreview = new System.Windows.Forms.Label();
            this.txtNodePreview = new System.Windows.Forms.TextBox();
            this.txtSectionPreview = new System.Windows.Forms.TextBox();
            this.lblNodePreview = new System.Windows.Forms.Label();
            this.lblSectionPreview = new System.Windows.Forms.Label();
            this.txtLatInspPreview = new System.Windows.Forms.TextBox();
            this.lblLatInspPreview = new System.Windows.Forms.Label();
            this.txtLateralPreview = new System.Windows.Forms.TextBox();
            this.lblLateralPreview = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPreset
            // 
            this.lblPreset.AutoSize = true;
            this.lblPreset.Location = new System.Drawing.Point(21, 12);
            this.lblPreset.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPreset.Name = "lblPreset";
            this.lblPreset.Size = new System.Drawing.Size(93, 13);
            this.lblPreset.TabIndex = 1;
            this.lblPreset.Text = "Renaming preset: ";
            // 
            // cmbSelectPreset
            // 
            this.cmbSelectPreset.FormattingEnabled = true;
            this.cmbSelectPreset.Location = new System.Drawing.Point(170, 10);
            this.cmbSelectPreset.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cmbSelectPreset.Name = "cmbSelectPreset";
            this.cmbSelectPreset.Size = new System.Drawing.Size(164, 21);
            this.cmbSelectPreset.TabIndex = 5;
            this.cmbSelectPreset.SelectedIndexChanged += new System.EventHandler(this.cmbSelectPreset_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtLatInspPreview);
            this.groupBox1.Controls.Add(this.lblLatInspPreview);
            this.groupBox1.Controls.Add(this.txtLateralPreview);
            this.groupBox1.Controls.Add(this.lblLateralPreview);
            this.groupBox1.Controls.Add(this.txtNodeInspectionPreview);
            this.groupBox1.Controls.Add(this.lblNodeInspectionPreview);
            this.groupBox1.Controls.Add(this.txtSecInspPreview);
            this.groupBox1.Controls.Add(this.lblSecInspPreview);
            this.groupBox1.Controls.Add(this.txtNodePreview);
            this.groupBox1.Controls.Add(this.txtSectionPreview);
            this.groupBox1.Controls.Add(this.lblNodePreview);
            this.groupBox1.Controls.Add(this.lblSectionPreview);
            this.groupBox1.Location = new System.Drawing.Point(17, 39);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.groupBox1.Size = new System.Drawing.Size(316, 302);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Preview";
            // 
            // txtNodeInspectionPreview
            // 
            this.txtNodeInspectionPreview.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNodeInspectionPreview.ForeColor = System.Drawing.Color.DodgerBlue;
            this.txtNodeInspectionPreview.Location = new System.Drawing.Point(7, 268);
            this.txtNodeInspectionPreview.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txtNodeInspectionPreview.Multiline = true;
            this.txtNodeInspectionPreview.Name = "txtNodeInspectionPreview";
            this.txtNodeInspectionPreview.ReadOnly = true;
            this.txtNodeInspectionPreview.Size = new System.Drawing.Size(294, 25);
            this.txtNodeInspectionPreview.TabIndex = 7;
            // 
            // lblNodeInspectionPreview
            // 
            this.lblNodeInspectionPreview.AutoSize = true;
            this.lblNodeInspectionPreview.Location = new System.Drawing.Point(4, 253);
            this.lblNodeInspectionPreview.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblNodeInspectionPreview.Name = "lblNodeInspectionPreview";
            this.lblNodeInspectionPreview.Size = new System.Drawing.Size(109, 13);
            this.lblNodeInspectionPreview.TabIndex = 6;
            this.lblNodeInspectionPreview.Text = "Node Inspection PDF";
            // 
            // txtSecInspPreview
            // 
            this.txtSecInspPreview.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSecInspPreview.ForeColor = System.Drawing.Color.DodgerBlue;
            this.txtSecInspPreview.Location = new System.Drawing.Point(7, 80);
            this.txtSecInspPreview.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txtSecInspPreview.Multiline = true;
            this.txtSecInspPreview.Name = "txtSecInspPreview";
            this.txtSecInspPreview.ReadOnly = true;
            this.txtSecInspPreview.Size = new System.Drawing.Size(294, 25);
            this.txtSecInspPreview.TabIndex = 5;
            // 
            // lblSecInspPreview
            // 
            this.lblSecInspPreview.AutoSize = true;
            this.lblSecInspPreview.Location = new System.Drawing.Point(4, 65);
            this.lblSecInspPreview.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSecInspPreview.Name = "lblSecInspPreview";
            this.lblSecInspPreview.Size = new System.Drawing.Size(119, 13);
            this.lblSecInspPreview.TabIndex = 4;
            this.lblSecInspPreview.Text = "Section Inspection PDF";
            // 
            // txtNodePreview
            // 
            this.txtNodePreview.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNodePreview.ForeColor = System.Drawing.Color.DodgerBlue;
            this.txtNodePreview.Location = new System.Drawing.Point(7, 221);
            this.txtNodePreview.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txtNodePreview.Multiline = true;
            this.txtNodePreview.Name = "txtNodePreview";
            this.txtNodePreview.ReadOnly = true;
            this.txtNodePreview.Size = new System.Drawing.Size(294, 25);
            this.txtNodePreview.TabIndex = 3;
            // 
            // txtSectionPreview
            // 
            this.txtSectionPreview.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSectionPreview.ForeColor = System.Drawing.Color.DodgerBlue;
            this.txtSectionPreview.Location = new System.Drawing.Point(7, 33);
            this.txtSectionPreview.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txtSectionPreview.Multiline = true;
            this.txtSectionPreview.Name = "txtSectionPreview";
            this.txtSectionPreview.ReadOnly = true;
            this.txtSectionPreview.Size = new System.Drawing.Size(294, 25);
            this.txtSectionPreview.TabIndex = 2;
            // 
            // lblNodePreview
            // 
            this.lblNodePreview.AutoSize = true;
            this.lblNodePreview.Location = new System.Drawing.Point(4, 206);
            this.lblNodePreview.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblNodePreview.Name = "lblNodePreview";
            this.lblNodePreview.Size = new System.Drawing.Size(57, 13);
            this.lblNodePreview.TabIndex = 1;
            this.lblNodePreview.Text = "Node PDF";
            // 
            // lblSectionPreview
            // 
            this.lblSectionPreview.AutoSize = true;
            this.lblSectionPreview.Location = new System.Drawing.Point(4, 18);
            this.lblSectionPreview.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSectionPreview.Name = "lblSectionPreview";
            this.lblSectionPreview.Size = new System.Drawing.Size(67, 13);
            this.lblSectionPreview.TabIndex = 0;
            this.lblSectionPreview.Text = "Section PDF";
            // 
            // txtLatInspPreview
            // 
            this.txtLatInspPreview.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLatInspPreview.ForeColor = System.Drawing.Color.DodgerBlue;
            this.txtLatInspPreview.Location = new System.Drawing.Point(7, 174);
            this.txtLatInspPreview.Margin = new System.Windows.Forms.Padding(2);
            this.txtLatInspPreview.Multiline = true;
            this.txtLatInspPreview.Name = "txtLatInspPreview";
            this.txtLatInspPreview.ReadOnly = true;
            this.txtLatInspPreview.Size = new System.Drawing.Size(294, 25);
            this.txtLatInspPreview.TabIndex = 15;
            // 
            // lblLatInspPreview
            // 
            this.lblLatInspPreview.AutoSize = true;
            this.lblLatInspPreview.Location = new System.Drawing.Point(4, 159);
            this.lblLatInspPreview.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblLatInspPreview.Name = "lblLatInspPreview";
            this.lblLatInspPreview.Size = new System.Drawing.Size(115, 13);
            this.lblLatInspPreview.TabIndex = 14;
            this.lblLatInspPreview.Text = "Lateral Inspection PDF";
            // 
            // txtLateralPreview
            // 
            this.txtLateralPreview.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLateralPreview.ForeColor = System.Drawing.Color.DodgerBlue;
            this.txtLateralPreview.Location = new System.Drawing.Point(7, 127);
            this.txtLateralPreview.Margin = new System.Windows.Forms.Padding(2);
            this.txtLateralPreview.Multiline = true;
            this.txtLateralPreview.Name = "txtLateralPreview";
            this.txtLateralPreview.ReadOnly = true;
            this.txtLateralPreview.Size = new System.Drawing.Size(294, 25);
            this.txtLateralPreview.TabIndex = 13;
            // 
            // lblLateralPreview
            // 
            this.lblLateralPreview.AutoSize = true;
            this.lblLateralPreview.Location = new System.Drawing.Point(4, 112);
            this.lblLateralPreview.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblLateralPreview.Name = "lblLateralPreview";
            this.lblLateralPreview.Size = new System.Drawing.Size(63, 13);
            this.lblLateralPreview.TabIndex = 12;
            this.lblLateralPreview.Text = "Lateral PDF";
            // 
            // ReportRenamingView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cmbSelectPreset);
            this.Controls.Add(this.lblPreset);
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "ReportRenamingView";
            this.Size = new System.Drawing.Size(349, 370);
            this.Load += new System.EventHandler(this.ReportRenamingView_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblPreset;
        private System.Windows.Forms.ComboBox cmbSelectPreset;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblNodePreview;
        private System.Windows.Forms.Label lblSectionPreview;
        private System.Windows.Forms.TextBox txtSectionPreview;
        private System.Windows.Forms.TextBox txtNodePreview;
        private System.Windows.Forms.TextBox txtNodeInspectionPreview;
        private System.Windows.Forms.Label lblNodeInspectionPreview;
        private System.Windows.Forms.TextBox txtSecInspPreview;
        private System.Windows.Forms.Label lblSecInspPreview;
        private System.Windows.Forms.TextBox txtLatInspPreview;
        private System.Windows.Forms.Label lblLatInspPreview;
        private System.Windows.Forms.TextBox txtLateralPreview;
        private System.Windows.Forms.Label lblLateralPreview;
    }
}
