namespace TORLATIX.App.AlnoLor.VX
{
    partial class PointCloudDialog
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
            this.drawPanel = new System.Windows.Forms.Panel();
            this.lblHAxis = new System.Windows.Forms.Label();
            this.lblHAxisMinMax = new System.Windows.Forms.Label();
            this.lblVAxis = new System.Windows.Forms.Label();
            this.lblVAxisMinMax = new System.Windows.Forms.Label();
            this.lblOnXY = new System.Windows.Forms.Label();
            this.radioBtnXY = new System.Windows.Forms.RadioButton();
            this.radioBtnXZ = new System.Windows.Forms.RadioButton();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // drawPanel
            // 
            this.drawPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.drawPanel.BackColor = System.Drawing.SystemColors.Window;
            this.drawPanel.Location = new System.Drawing.Point(15, 36);
            this.drawPanel.Name = "drawPanel";
            this.drawPanel.Size = new System.Drawing.Size(695, 586);
            this.drawPanel.TabIndex = 0;
            this.drawPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.drawPanel_Paint);
            this.drawPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.drawPanel_MouseDown);
            this.drawPanel.MouseLeave += new System.EventHandler(this.drawPanel_MouseLeave);
            this.drawPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.drawPanel_MouseMove);
            this.drawPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.drawPanel_MouseUp);
            this.drawPanel.Resize += new System.EventHandler(this.drawPanel_Resize);
            // 
            // lblHAxis
            // 
            this.lblHAxis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblHAxis.AutoSize = true;
            this.lblHAxis.Location = new System.Drawing.Point(12, 650);
            this.lblHAxis.Name = "lblHAxis";
            this.lblHAxis.Size = new System.Drawing.Size(40, 13);
            this.lblHAxis.TabIndex = 1;
            this.lblHAxis.Text = "HAxis=";
            // 
            // lblHAxisMinMax
            // 
            this.lblHAxisMinMax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblHAxisMinMax.AutoSize = true;
            this.lblHAxisMinMax.Location = new System.Drawing.Point(58, 650);
            this.lblHAxisMinMax.Name = "lblHAxisMinMax";
            this.lblHAxisMinMax.Size = new System.Drawing.Size(71, 13);
            this.lblHAxisMinMax.TabIndex = 2;
            this.lblHAxisMinMax.Text = "HAxisMinMax";
            // 
            // lblVAxis
            // 
            this.lblVAxis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblVAxis.AutoSize = true;
            this.lblVAxis.Location = new System.Drawing.Point(12, 628);
            this.lblVAxis.Name = "lblVAxis";
            this.lblVAxis.Size = new System.Drawing.Size(39, 13);
            this.lblVAxis.TabIndex = 3;
            this.lblVAxis.Text = "VAxis=";
            // 
            // lblVAxisMinMax
            // 
            this.lblVAxisMinMax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblVAxisMinMax.AutoSize = true;
            this.lblVAxisMinMax.Location = new System.Drawing.Point(57, 628);
            this.lblVAxisMinMax.Name = "lblVAxisMinMax";
            this.lblVAxisMinMax.Size = new System.Drawing.Size(70, 13);
            this.lblVAxisMinMax.TabIndex = 4;
            this.lblVAxisMinMax.Text = "VAxisMinMax";
            // 
            // lblOnXY
            // 
            this.lblOnXY.AutoSize = true;
            this.lblOnXY.Location = new System.Drawing.Point(26, 15);
            this.lblOnXY.Name = "lblOnXY";
            this.lblOnXY.Size = new System.Drawing.Size(78, 13);
            this.lblOnXY.TabIndex = 5;
            this.lblOnXY.Text = "Point Cloud On";
            // 
            // radioBtnXY
            // 
            this.radioBtnXY.AutoSize = true;
            this.radioBtnXY.Checked = true;
            this.radioBtnXY.Location = new System.Drawing.Point(128, 11);
            this.radioBtnXY.Name = "radioBtnXY";
            this.radioBtnXY.Size = new System.Drawing.Size(39, 17);
            this.radioBtnXY.TabIndex = 6;
            this.radioBtnXY.TabStop = true;
            this.radioBtnXY.Text = "XY";
            this.radioBtnXY.UseVisualStyleBackColor = true;
            this.radioBtnXY.CheckedChanged += new System.EventHandler(this.radioBtnXY_CheckedChanged);
            // 
            // radioBtnXZ
            // 
            this.radioBtnXZ.AutoSize = true;
            this.radioBtnXZ.Location = new System.Drawing.Point(192, 11);
            this.radioBtnXZ.Name = "radioBtnXZ";
            this.radioBtnXZ.Size = new System.Drawing.Size(39, 17);
            this.radioBtnXZ.TabIndex = 7;
            this.radioBtnXZ.Text = "XZ";
            this.radioBtnXZ.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = global::TORLATIX.App.AlnoLor.VX.Properties.Resources.btnCancel;
            this.btnCancel.Location = new System.Drawing.Point(633, 628);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 36);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Image = global::TORLATIX.App.AlnoLor.VX.Properties.Resources.btnOK;
            this.btnOK.Location = new System.Drawing.Point(505, 628);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 36);
            this.btnOK.TabIndex = 8;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // PointCloudDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(722, 671);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.radioBtnXZ);
            this.Controls.Add(this.radioBtnXY);
            this.Controls.Add(this.lblOnXY);
            this.Controls.Add(this.lblVAxisMinMax);
            this.Controls.Add(this.lblVAxis);
            this.Controls.Add(this.lblHAxisMinMax);
            this.Controls.Add(this.lblHAxis);
            this.Controls.Add(this.drawPanel);
            this.Name = "PointCloudDialog";
            this.Text = "Point Cloud";
            this.Load += new System.EventHandler(this.PointCloudDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel drawPanel;
        private System.Windows.Forms.Label lblHAxis;
        private System.Windows.Forms.Label lblHAxisMinMax;
        private System.Windows.Forms.Label lblVAxis;
        private System.Windows.Forms.Label lblVAxisMinMax;
        private System.Windows.Forms.Label lblOnXY;
        private System.Windows.Forms.RadioButton radioBtnXY;
        private System.Windows.Forms.RadioButton radioBtnXZ;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
    }
}
