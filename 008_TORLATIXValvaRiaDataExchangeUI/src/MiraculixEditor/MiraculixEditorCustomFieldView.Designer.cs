namespace TORLATIX.ValvaRia.DataExchange.UI.MiraculixEditor
{
    partial class MiraculixEditorCustomFieldView
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("MiraculixEditorCustomFieldModel", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TargetColumnDisplay");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ReferenceColumnDisplay");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsValid");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TargetTable");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TargetColumn");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ReferenceTable");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ReferenceColumn");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Caption");
            this.gridCustomFields = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.btnSave = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.miraculixEditorCustomFieldModelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.customFieldBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridCustomFields)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.miraculixEditorCustomFieldModelBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customFieldBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // gridCustomFields
            // 
            this.gridCustomFields.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridCustomFields.DataSource = this.miraculixEditorCustomFieldModelBindingSource;
            ultraGridColumn1.Header.VisiblePosition = 2;
            ultraGridColumn2.Header.VisiblePosition = 5;
            ultraGridColumn3.Header.VisiblePosition = 3;
            ultraGridColumn3.Hidden = true;
            ultraGridColumn4.Header.VisiblePosition = 1;
            ultraGridColumn5.Header.VisiblePosition = 4;
            ultraGridColumn5.Hidden = true;
            ultraGridColumn6.Header.VisiblePosition = 0;
            ultraGridColumn7.Header.VisiblePosition = 6;
            ultraGridColumn7.Hidden = true;
            ultraGridColumn8.Header.VisiblePosition = 7;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn6,
            ultraGridColumn7,
            ultraGridColumn8});
            this.gridCustomFields.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.gridCustomFields.Location = new System.Drawing.Point(12, 20);
            this.gridCustomFields.Name = "gridCustomFields";
            this.gridCustomFields.Size = new System.Drawing.Size(718, 429);
            this.gridCustomFields.TabIndex = 0;
            this.gridCustomFields.AfterExitEditMode += new System.EventHandler(this.gridCustomFields_AfterExitEditMode);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSave.Location = new System.Drawing.Point(120, 455);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(135, 33);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.Location = new System.Drawing.Point(291, 455);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(147, 33);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // miraculixEditorCustomFieldModelBindingSource
            // 
            this.miraculixEditorCustomFieldModelBindingSource.DataSource = typeof(TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities.MiraculixEditorCustomFieldModel);
            // 
            // customFieldBindingSource
            // 
            this.customFieldBindingSource.DataSource = typeof(TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities.CustomField);
            // 
            // MiraculixEditorCustomFieldView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(742, 504);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.gridCustomFields);
            this.Name = "MiraculixEditorCustomFieldView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MiraculixEditorNewFields";
            ((System.ComponentModel.ISupportInitialize)(this.gridCustomFields)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.miraculixEditorCustomFieldModelBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customFieldBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.UltraWinEditors.UltraComboEditor comboTarget;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor comboTargetColumnEditor;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor comboReferenceTableEditor;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor comboReferenceColumnEditor;
        private Infragistics.Win.UltraWinGrid.UltraGrid gridCustomFields;
        private Infragistics.Win.Misc.UltraButton btnSave;
        private Infragistics.Win.Misc.UltraButton btnCancel;
        private System.Windows.Forms.BindingSource customFieldBindingSource;
        private System.Windows.Forms.BindingSource miraculixEditorCustomFieldModelBindingSource;
    }
}
