namespace TORLATIX.ValvaRia.DataExchange.UI.MiraculixEditor
{
    partial class AdvancedMappingSubstringParametersDialog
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
            Infragistics.Win.Appearance appearance84 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance85 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance86 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance87 = new Infragistics.Win.Appearance();
            this.lblStartCharacter = new Infragistics.Win.Misc.UltraLabel();
            this.lblLength = new Infragistics.Win.Misc.UltraLabel();
            this.numStartCharacter = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.numLength = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.btnOk = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.numStartCharacter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLength)).BeginInit();
            this.SuspendLayout();
            // 
            // lblStartCharacter
            // 
            appearance84.TextHAlignAsString = "Right";
            appearance84.TextVAlignAsString = "Middle";
            this.lblStartCharacter.Appearance = appearance84;
            this.lblStartCharacter.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.SolidAlphaBlend;
            this.lblStartCharacter.Location = new System.Drawing.Point(7, 6);
            this.lblStartCharacter.Name = "lblStartCharacter";
            this.lblStartCharacter.Size = new System.Drawing.Size(203, 23);
            this.lblStartCharacter.TabIndex = 0;
            this.lblStartCharacter.Text = "Start character:";
            // 
            // lblLength
            // 
            appearance85.TextHAlignAsString = "Right";
            appearance85.TextVAlignAsString = "Middle";
            this.lblLength.Appearance = appearance85;
            this.lblLength.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.SolidAlphaBlend;
            this.lblLength.Location = new System.Drawing.Point(7, 35);
            this.lblLength.Name = "lblLength";
            this.lblLength.Size = new System.Drawing.Size(203, 36);
            this.lblLength.TabIndex = 1;
            this.lblLength.Text = "Length (leave empty if not limit):";
            // 
            // numStartCharacter
            // 
            appearance86.TextHAlignAsString = "Left";
            this.numStartCharacter.Appearance = appearance86;
            this.numStartCharacter.Location = new System.Drawing.Point(216, 8);
            this.numStartCharacter.MaxValue = 1000;
            this.numStartCharacter.MinValue = 1;
            this.numStartCharacter.Name = "numStartCharacter";
            this.numStartCharacter.Size = new System.Drawing.Size(179, 21);
            this.numStartCharacter.TabIndex = 1;
            this.numStartCharacter.Value = 1;
            // 
            // numLength
            // 
            appearance87.TextHAlignAsString = "Left";
            this.numLength.Appearance = appearance87;
            this.numLength.Location = new System.Drawing.Point(216, 42);
            this.numLength.MaxValue = 10000;
            this.numLength.MinValue = 1;
            this.numLength.Name = "numLength";
            this.numLength.Nullable = true;
            this.numLength.Size = new System.Drawing.Size(179, 21);
            this.numLength.TabIndex = 2;
            this.numLength.Value = null;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(114, 94);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(85, 30);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(216, 94);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(81, 30);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // AdvancedMappingSubstringParametersDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(413, 136);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.numLength);
            this.Controls.Add(this.numStartCharacter);
            this.Controls.Add(this.lblLength);
            this.Controls.Add(this.lblStartCharacter);
            this.MaximumSize = new System.Drawing.Size(429, 175);
            this.MinimumSize = new System.Drawing.Size(429, 175);
            this.Name = "AdvancedMappingSubstringParametersDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AdvancedMappingSubstringParametersDialog";
            ((System.ComponentModel.ISupportInitialize)(this.numStartCharacter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLength)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Infragistics.Win.Misc.UltraLabel lblStartCharacter;
        private Infragistics.Win.Misc.UltraLabel lblLength;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor numStartCharacter;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor numLength;
        private Infragistics.Win.Misc.UltraButton btnOk;
        private Infragistics.Win.Misc.UltraButton btnCancel;
    }
}
