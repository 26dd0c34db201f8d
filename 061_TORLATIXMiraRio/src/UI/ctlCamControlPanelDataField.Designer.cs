using System;
using System.Drawing;

namespace TORLATIX.MiraRio.UI {
    partial class ctlCamControlPanelDataField
    {
        private Boolean m_active;
        private Image m_imageIconActive;
        private Image m_imageIconInactive;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.buttonAction = new System.Windows.Forms.Button();
            this.textBoxValue = new System.Windows.Forms.TextBox();
            this.panelIcon = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // buttonAction
            // 
            this.buttonAction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAction.Location = new System.Drawing.Point(26, 24);
            this.buttonAction.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.buttonAction.Name = "buttonAction";
            this.buttonAction.Size = new System.Drawing.Size(93, 25);
            this.buttonAction.TabIndex = 0;
            this.buttonAction.Text = "buttonAction";
            this.buttonAction.UseVisualStyleBackColor = true;
            this.buttonAction.Click += new System.EventHandler(this.buttonAction_Click);
            this.buttonAction.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonAction_MouseDown);
            this.buttonAction.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonAction_MouseMove);
            this.buttonAction.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonAction_MouseUp);
            // 
            // textBoxValue
            // 
            this.textBoxValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxValue.Location = new System.Drawing.Point(26, 4);
            this.textBoxValue.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.textBoxValue.Name = "textBoxValue";
            this.textBoxValue.Size = new System.Drawing.Size(92, 20);
            this.textBoxValue.TabIndex = 1;
            // 
            // panelIcon
            // 
            this.panelIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelIcon.Location = new System.Drawing.Point(4, 15);
            this.panelIcon.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.panelIcon.Name = "panelIcon";
            this.panelIcon.Size = new System.Drawing.Size(18, 20);
            this.panelIcon.TabIndex = 3;
            // 
            // ctlCamControlPanelDataField
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelIcon);
            this.Controls.Add(this.textBoxValue);
            this.Controls.Add(this.buttonAction);
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "ctlCamControlPanelDataField";
            this.Size = new System.Drawing.Size(120, 52);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonAction;
        private System.Windows.Forms.TextBox textBoxValue;
        private System.Windows.Forms.Panel panelIcon;
    }
}
