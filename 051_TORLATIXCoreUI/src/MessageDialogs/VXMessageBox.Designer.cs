namespace TORLATIX.Core.UI.MessageDialogs
{
    partial class VXMessageBox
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
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VXMessageBox));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            this.buttonsPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.m_buttonCancel = new ButtonBase();
            this.m_buttonNo = new ButtonBase();
            this.m_buttonOK = new ButtonBase();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_messageLabel = new System.Windows.Forms.Label();
            this.m_icon = new System.Windows.Forms.PictureBox();
            this.m_checkboxPanel = new System.Windows.Forms.Panel();
            this.m_checkBox = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonsPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_icon)).BeginInit();
            this.m_checkboxPanel.SuspendLayout();
            this.flowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.Controls.Add(this.m_buttonCancel);
            this.buttonsPanel.Controls.Add(this.m_buttonNo);
            this.buttonsPanel.Controls.Add(this.m_buttonOK);
            this.buttonsPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.buttonsPanel.Location = new System.Drawing.Point(0, 58);
            this.buttonsPanel.Margin = new System.Windows.Forms.Padding(0);
            this.buttonsPanel.Name = "buttonsPanel";
            this.buttonsPanel.Padding = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.buttonsPanel.Size = new System.Drawing.Size(349, 55);
            this.buttonsPanel.TabIndex = 2;
            // 
            // m_buttonCancel
            // 
            appearance1.Image = resources.GetObject("appearance1.Image");
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.m_buttonCancel.Appearance = appearance1;
            this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_buttonCancel.Function = ButtonBase.FunctionType.CancelButton;
            this.m_buttonCancel.ImageSize = new System.Drawing.Size(32, 32);
            this.m_buttonCancel.Location = new System.Drawing.Point(254, 8);
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.Size = new System.Drawing.Size(82, 44);
            this.m_buttonCancel.TabIndex = 3;
            this.m_buttonCancel.TooltipText = "Cancel";
            this.m_buttonCancel.TooltipTitle = null;
            this.m_buttonCancel.Visible = false;
            this.m_buttonCancel.Click += new System.EventHandler(this.m_buttonCancel_Click);
            // 
            // m_buttonNo
            // 
            appearance2.Image = resources.GetObject("appearance2.Image");
            appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.m_buttonNo.Appearance = appearance2;
            this.m_buttonNo.Function = ButtonBase.FunctionType.NoButton;
            this.m_buttonNo.ImageSize = new System.Drawing.Size(32, 32);
            this.m_buttonNo.Location = new System.Drawing.Point(166, 8);
            this.m_buttonNo.Name = "m_buttonNo";
            this.m_buttonNo.Size = new System.Drawing.Size(82, 44);
            this.m_buttonNo.TabIndex = 2;
            this.m_buttonNo.TooltipText = "No";
            this.m_buttonNo.TooltipTitle = null;
            this.m_buttonNo.Visible = false;
            this.m_buttonNo.Click += new System.EventHandler(this.m_buttonNo_Click);
            // 
            // m_buttonOK
            // 
            this.m_buttonOK.Anchor = System.Windows.Forms.AnchorStyles.None;
            appearance3.Image = resources.GetObject("appearance3.Image");
            appearance3.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.m_buttonOK.Appearance = appearance3;
            this.m_buttonOK.Function = ButtonBase.FunctionType.OkButton;
            this.m_buttonOK.ImageSize = new System.Drawing.Size(32, 32);
            this.m_buttonOK.Location = new System.Drawing.Point(78, 8);
            this.m_buttonOK.Name = "m_buttonOK";
            this.m_buttonOK.Size = new System.Drawing.Size(82, 44);
            this.m_buttonOK.TabIndex = 1;
            this.m_buttonOK.TooltipText = "OK/Yes";
            this.m_buttonOK.TooltipTitle = null;
            this.m_buttonOK.Click += new System.EventHandler(this.m_buttonOK_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 78F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.m_messageLabel, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_icon, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(10);
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(349, 58);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // m_messageLabel
            // 
            this.m_messageLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_messageLabel.AutoSize = true;
            this.m_messageLabel.Location = new System.Drawing.Point(91, 22);
            this.m_messageLabel.MaximumSize = new System.Drawing.Size(600, 800);
            this.m_messageLabel.Name = "m_messageLabel";
            this.m_messageLabel.Size = new System.Drawing.Size(245, 13);
            this.m_messageLabel.TabIndex = 1;
            this.m_messageLabel.Text = "Are you sure?";
            this.m_messageLabel.TextChanged += new System.EventHandler(this.m_messageLabel_TextChanged);
            // 
            // m_icon
            // 
            this.m_icon.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.m_icon.Image = global::TORLATIX.Core.UI.Properties.Resources.ButtonIcons_32x32_About;
            this.m_icon.Location = new System.Drawing.Point(33, 13);
            this.m_icon.Name = "m_icon";
            this.m_icon.Size = new System.Drawing.Size(32, 32);
            this.m_icon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_icon.TabIndex = 0;
            this.m_icon.TabStop = false;
            // 
            // m_checkboxPanel
            // 
            this.m_checkboxPanel.Controls.Add(this.m_checkBox);
            this.m_checkboxPanel.Location = new System.Drawing.Point(0, 113);
            this.m_checkboxPanel.Margin = new System.Windows.Forms.Padding(0);
            this.m_checkboxPanel.Name = "m_checkboxPanel";
            this.m_checkboxPanel.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.m_checkboxPanel.Size = new System.Drawing.Size(349, 36);
            this.m_checkboxPanel.TabIndex = 3;
            this.m_checkboxPanel.Visible = false;
            // 
            // m_checkBox
            // 
            this.m_checkBox.AutoSize = true;
            this.m_checkBox.Location = new System.Drawing.Point(16, 4);
            this.m_checkBox.Name = "m_checkBox";
            this.m_checkBox.Size = new System.Drawing.Size(115, 17);
            this.m_checkBox.TabIndex = 0;
            this.m_checkBox.Text = "Do not show again";
            this.m_checkBox.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.AutoSize = true;
            this.flowLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel.Controls.Add(this.tableLayoutPanel1);
            this.flowLayoutPanel.Controls.Add(this.buttonsPanel);
            this.flowLayoutPanel.Controls.Add(this.m_checkboxPanel);
            this.flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.flowLayoutPanel.Size = new System.Drawing.Size(324, 261);
            this.flowLayoutPanel.TabIndex = 4;
            // 
            // VXMessageBox
            // 
            this.AcceptButton = this.m_buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.m_buttonCancel;
            this.ClientSize = new System.Drawing.Size(324, 261);
            this.Controls.Add(this.flowLayoutPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VXMessageBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Title";
            this.buttonsPanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_icon)).EndInit();
            this.m_checkboxPanel.ResumeLayout(false);
            this.m_checkboxPanel.PerformLayout();
            this.flowLayoutPanel.ResumeLayout(false);
            this.flowLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ButtonBase m_buttonOK;
        private System.Windows.Forms.FlowLayoutPanel buttonsPanel;
        private ButtonBase m_buttonCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.PictureBox m_icon;
        private System.Windows.Forms.Label m_messageLabel;
        private System.Windows.Forms.Panel m_checkboxPanel;
        private System.Windows.Forms.CheckBox m_checkBox;
        private ButtonBase m_buttonNo;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
    }
}
