namespace TORLATIX.ValvaRia.DataExchange.UI.MiraculixEditor
{
    partial class AdvancedMappingCatalogColumnsDialog
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.comboCatalogFileds = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.btnOk = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.comboCatalogFileds)).BeginInit();
            this.SuspendLayout();
            // 
            // comboCatalogFileds
            // 
            this.comboCatalogFileds.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            this.comboCatalogFileds.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboCatalogFileds.Location = new System.Drawing.Point(13, 13);
            this.comboCatalogFileds.Name = "comboCatalogFileds";
            this.comboCatalogFileds.Size = new System.Drawing.Size(382, 26);
            this.comboCatalogFileds.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(148, 59);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(104, 36);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // AdvancedMappingCatalogColumnsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(407, 107);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.comboCatalogFileds);
            this.MaximumSize = new System.Drawing.Size(423, 146);
            this.MinimumSize = new System.Drawing.Size(423, 146);
            this.Name = "AdvancedMappingCatalogColumnsDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AdvancedMappingCatalogDialog";
            ((System.ComponentModel.ISupportInitialize)(this.comboCatalogFileds)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Infragistics.Win.UltraWinEditors.UltraComboEditor comboCatalogFileds;
        private Infragistics.Win.Misc.UltraButton btnOk;
    }
}
