using TORLATIX.Core.UI;

namespace ValvaRia.Measurement3D.UI
{
    partial class ValidationResultPanel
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
            openValidationResultButton = new ButtonBase();
            skipValidationWarningsButton = new ButtonBase();
            this.SuspendLayout();
            // 
            // openValidationResultButton
            // 
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            appearance1.Image = TORLATIX.Core.UI.Properties.Resources.icon_ok_32x32;
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance1.ImageVAlign = Infragistics.Win.VAlign.Middle;
            openValidationResultButton.Appearance = appearance1;
            openValidationResultButton.Click += OpenValidationResultButton_Click;
            openValidationResultButton.Location = new System.Drawing.Point(30, 10);
            openValidationResultButton.Name = "openValidationResultButton";
            openValidationResultButton.Size = new System.Drawing.Size(100, 44);
            openValidationResultButton.TabIndex = 0;
            // 
            // skipValidationWarningsButton
            // 
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            appearance2.Image = TORLATIX.Core.UI.Properties.Resources.icon_no_32x32;
            appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance2.ImageVAlign = Infragistics.Win.VAlign.Middle;
            skipValidationWarningsButton.Appearance = appearance2;
            skipValidationWarningsButton.Location = new System.Drawing.Point(164, 10);
            skipValidationWarningsButton.Name = "skipValidationWarningsButton";
            skipValidationWarningsButton.Size = new System.Drawing.Size(100, 44);
            skipValidationWarningsButton.TabIndex = 1;
            // 
            // ValidationResultPanel
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(skipValidationWarningsButton);
            Controls.Add(openValidationResultButton);
            Name = "ValidationResultPanel";
            Size = new System.Drawing.Size(306, 337);
            ResumeLayout(false);
        }

        #endregion

        private ButtonBase openValidationResultButton;
        private ButtonBase skipValidationWarningsButton;
    }
}
