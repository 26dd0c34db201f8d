namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    partial class VXFilterDialogNewFilterName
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
            this.txName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblName = new Infragistics.Win.Misc.UltraLabel();
            this.lblError = new Infragistics.Win.Misc.UltraLabel();
            this.panelBottom.SuspendLayout();
            this.panelContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txName)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(292, 4);
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Location = new System.Drawing.Point(206, 3);
            this.cmdDelete.Visible = false;
            // 
            // cmdSave
            // 
            this.cmdSave.Visible = false;
            // 
            // cmdHelp
            // 
            this.cmdHelp.Location = new System.Drawing.Point(88, 4);
            this.cmdHelp.Visible = false;
            // 
            // cmdOk
            // 
            this.cmdOk.Location = new System.Drawing.Point(190, 4);
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdOpenFile
            // 
            this.cmdOpenFile.Location = new System.Drawing.Point(2, 4);
            this.cmdOpenFile.Visible = false;
            // 
            // panelBottom
            // 
            this.panelBottom.Location = new System.Drawing.Point(0, 125);
            this.panelBottom.Size = new System.Drawing.Size(396, 50);
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.lblError);
            this.panelContent.Controls.Add(this.lblName);
            this.panelContent.Controls.Add(this.txName);
            this.panelContent.Size = new System.Drawing.Size(396, 89);
            // 
            // txName
            // 
            this.txName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txName.Location = new System.Drawing.Point(11, 32);
            this.txName.MaxLength = 100;
            this.txName.Name = "txName";
            this.txName.Size = new System.Drawing.Size(373, 28);
            this.txName.TabIndex = 0;
            this.txName.ValueChanged += new System.EventHandler(this.txName_ValueChanged);
            // 
            // lblName
            // 
            this.lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblName.Location = new System.Drawing.Point(11, 3);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(373, 23);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "New filter name";
            // 
            // lblError
            // 
            appearance1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblError.Appearance = appearance1;
            this.lblError.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblError.Location = new System.Drawing.Point(13, 66);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(371, 17);
            this.lblError.TabIndex = 2;
            this.lblError.Text = "errors";
            // 
            // VXFilterDialogNewFilterName
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(396, 175);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(402, 204);
            this.MinimumSize = new System.Drawing.Size(402, 204);
            this.Name = "VXFilterDialogNewFilterName";
            this.Text = "VXFilterDialogNewFilterName";
            this.panelBottom.ResumeLayout(false);
            this.panelContent.ResumeLayout(false);
            this.panelContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txName)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txName;
        private Infragistics.Win.Misc.UltraLabel lblName;
        private Infragistics.Win.Misc.UltraLabel lblError;
    }
}
