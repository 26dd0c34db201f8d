namespace TORLATIX.ValvaRia.Reporting.UI.Controls
{
    partial class LegendOfUserClassPanel
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("SelectedGradeField", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Field");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Name");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsSelected");
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.comboColorFields = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.selectedGradeFieldBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.checkTakeTheLowestValues = new System.Windows.Forms.CheckBox();
            this.reportOptionsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.panel = new System.Windows.Forms.Panel();
            this.gbGradeField = new System.Windows.Forms.GroupBox();
            this.checkUseCatalogEntry = new System.Windows.Forms.CheckBox();
            this.btnAddNewClass = new System.Windows.Forms.Button();
            this.btnRestoreDefaultClass = new System.Windows.Forms.Button();
            this.checkBoxUseDefaultTemplateEntry = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.comboColorFields)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectedGradeFieldBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reportOptionsBindingSource)).BeginInit();
            this.panel.SuspendLayout();
            this.gbGradeField.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.flowLayoutPanel.AutoScroll = true;
            this.flowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.flowLayoutPanel.Size = new System.Drawing.Size(722, 340);
            this.flowLayoutPanel.TabIndex = 1;
            // 
            // comboColorFields
            // 
            this.comboColorFields.CheckedListSettings.CheckStateMember = "IsSelected";
            this.comboColorFields.CheckedListSettings.EditorValueSource = Infragistics.Win.EditorWithComboValueSource.CheckedItems;
            this.comboColorFields.CheckedListSettings.ItemCheckArea = Infragistics.Win.ItemCheckArea.Item;
            this.comboColorFields.CheckedListSettings.ListSeparator = " / ";
            this.comboColorFields.DataSource = this.selectedGradeFieldBindingSource;
            ultraGridColumn4.Header.VisiblePosition = 0;
            ultraGridColumn5.Header.VisiblePosition = 1;
            ultraGridColumn6.Header.VisiblePosition = 2;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn6});
            this.comboColorFields.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.comboColorFields.Location = new System.Drawing.Point(6, 23);
            this.comboColorFields.Name = "comboColorFields";
            this.comboColorFields.Size = new System.Drawing.Size(313, 25);
            this.comboColorFields.TabIndex = 2;
            this.comboColorFields.ValueChanged += new System.EventHandler(this.ucColorFields_ValueChanged);
            // 
            // selectedGradeFieldBindingSource
            // 
            this.selectedGradeFieldBindingSource.DataSource = typeof(TORLATIX.ValvaRia.Reporting.Base.Models.SelectedGradeField);
            // 
            // checkTakeTheLowestValues
            // 
            this.checkTakeTheLowestValues.AutoSize = true;
            this.checkTakeTheLowestValues.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.reportOptionsBindingSource, "IsTakenTheLowestValue", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkTakeTheLowestValues.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkTakeTheLowestValues.Location = new System.Drawing.Point(6, 54);
            this.checkTakeTheLowestValues.Name = "checkTakeTheLowestValues";
            this.checkTakeTheLowestValues.Size = new System.Drawing.Size(171, 21);
            this.checkTakeTheLowestValues.TabIndex = 3;
            this.checkTakeTheLowestValues.Text = "Take the lowest values";
            this.checkTakeTheLowestValues.UseVisualStyleBackColor = true;
            // 
            // reportOptionsBindingSource
            // 
            this.reportOptionsBindingSource.DataSource = typeof(TORLATIX.ValvaRia.Reporting.Base.PrintSettings.OptionLegendOfClassification);
            // 
            // panel
            // 
            this.panel.Controls.Add(this.checkBoxUseDefaultTemplateEntry);
            this.panel.Controls.Add(this.gbGradeField);
            this.panel.Controls.Add(this.btnAddNewClass);
            this.panel.Controls.Add(this.btnRestoreDefaultClass);
            this.panel.Controls.Add(this.checkUseCatalogEntry);
            this.panel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel.Location = new System.Drawing.Point(0, 361);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(722, 149);
            this.panel.TabIndex = 20;
            // 
            // gbGradeField
            // 
            this.gbGradeField.Controls.Add(this.comboColorFields);
            this.gbGradeField.Controls.Add(this.checkTakeTheLowestValues);
            this.gbGradeField.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbGradeField.Location = new System.Drawing.Point(3, 57);
            this.gbGradeField.Name = "gbGradeField";
            this.gbGradeField.Size = new System.Drawing.Size(325, 88);
            this.gbGradeField.TabIndex = 22;
            this.gbGradeField.TabStop = false;
            this.gbGradeField.Text = "Grade field";
            // 
            // checkUseCatalogEntry
            // 
            this.checkUseCatalogEntry.AutoSize = true;
            this.checkUseCatalogEntry.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.reportOptionsBindingSource, "IsTakenCatalogEntry", true));
            this.checkUseCatalogEntry.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkUseCatalogEntry.Location = new System.Drawing.Point(3, 3);
            this.checkUseCatalogEntry.Name = "checkUseCatalogEntry";
            this.checkUseCatalogEntry.Size = new System.Drawing.Size(269, 21);
            this.checkUseCatalogEntry.TabIndex = 21;
            this.checkUseCatalogEntry.Text = "Use catalog entry instead of the range";
            this.checkUseCatalogEntry.UseVisualStyleBackColor = true;
            this.checkUseCatalogEntry.CheckedChanged += new System.EventHandler(this.checkUseCatalogEntry_CheckedChanged);
            // 
            // btnAddNewClass
            // 
            this.btnAddNewClass.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnAddNewClass.Image = global::TORLATIX.ValvaRia.Reporting.UI.Properties.Resources.icon_add_new;
            this.btnAddNewClass.Location = new System.Drawing.Point(644, 3);
            this.btnAddNewClass.Name = "btnAddNewClass";
            this.btnAddNewClass.Size = new System.Drawing.Size(75, 45);
            this.btnAddNewClass.TabIndex = 4;
            this.btnAddNewClass.UseVisualStyleBackColor = false;
            this.btnAddNewClass.Click += new System.EventHandler(this.btnAddNewClass_Click);
            // 
            // btnRestoreDefaultClass
            // 
            this.btnRestoreDefaultClass.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnRestoreDefaultClass.Image = global::TORLATIX.Core.UI.Properties.Resources.general_refresh_list_32x32;
            this.btnRestoreDefaultClass.Location = new System.Drawing.Point(644, 63);
            this.btnRestoreDefaultClass.Name = "btnRestoreDefaultClass";
            this.btnRestoreDefaultClass.Size = new System.Drawing.Size(75, 45);
            this.btnRestoreDefaultClass.TabIndex = 4;
            this.btnRestoreDefaultClass.UseVisualStyleBackColor = false;
            this.btnRestoreDefaultClass.Click += new System.EventHandler(this.btnRestoreDefaultClass_Click);
            // 
            // checkBoxUseDefaultTemplateEntry
            // 
            this.checkBoxUseDefaultTemplateEntry.AutoSize = true;
            this.checkBoxUseDefaultTemplateEntry.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.reportOptionsBindingSource, "IsTakenDefaultTemplateEntry", true));
            this.checkBoxUseDefaultTemplateEntry.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxUseDefaultTemplateEntry.Location = new System.Drawing.Point(3, 30);
            this.checkBoxUseDefaultTemplateEntry.Name = "checkBoxUseDefaultTemplateEntry";
            this.checkBoxUseDefaultTemplateEntry.Size = new System.Drawing.Size(230, 21);
            this.checkBoxUseDefaultTemplateEntry.TabIndex = 23;
            this.checkBoxUseDefaultTemplateEntry.Text = "Use default template description";
            this.checkBoxUseDefaultTemplateEntry.UseVisualStyleBackColor = true;
            this.checkBoxUseDefaultTemplateEntry.CheckedChanged += new System.EventHandler(this.checkUseDefaultTemplateEntry_CheckedChanged);
            // 
            // LegendOfUserClassPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel);
            this.Controls.Add(this.flowLayoutPanel);
            this.Name = "LegendOfUserClassPanel";
            this.Size = new System.Drawing.Size(722, 510);
            this.VisibleChanged += new System.EventHandler(this.LegendOfUserClassPanel_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.comboColorFields)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectedGradeFieldBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reportOptionsBindingSource)).EndInit();
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.gbGradeField.ResumeLayout(false);
            this.gbGradeField.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
        private System.Windows.Forms.Button btnAddNewClass;
        private System.Windows.Forms.Button btnRestoreDefaultClass;
        private Infragistics.Win.UltraWinGrid.UltraCombo comboColorFields;
        private System.Windows.Forms.BindingSource selectedGradeFieldBindingSource;
        private System.Windows.Forms.CheckBox checkTakeTheLowestValues;
        private System.Windows.Forms.BindingSource reportOptionsBindingSource;
        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.CheckBox checkUseCatalogEntry;
        private System.Windows.Forms.GroupBox gbGradeField;
        private System.Windows.Forms.CheckBox checkBoxUseDefaultTemplateEntry;
    }
}
