using System;
using System.Drawing;
using System.Windows.Forms;


namespace TORLATIX.MiraRio.UI {
    partial class ctlCamControlPanelButton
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.buttonAction = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonAction
            // 
            this.buttonAction.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            |  System.Windows.Forms.AnchorStyles.Left) 
            |  System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAction.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonAction.Location = new System.Drawing.Point(0, 0);
            this.buttonAction.Margin = new System.Windows.Forms.Padding(0);
            this.buttonAction.Name = "buttonAction";
            this.buttonAction.Size = new System.Drawing.Size(160, 36);
            this.buttonAction.TabIndex = 0;
            this.buttonAction.Text = "Name";
            this.buttonAction.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonAction.UseVisualStyleBackColor = true;
            this.buttonAction.Click += new System.EventHandler(this.buttonAction_Click);
            // 
            // ctrlButtonToggle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonAction);
            this.Name = "ctrlButtonToggle";
            this.Size = new System.Drawing.Size(160, 36);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button buttonAction;
    }
}
