namespace TORLATIX.ValvaRia.Reporting.UI.Controls
{
    partial class LegendOfUserClassControl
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
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance("errorApperance", 10749563);
            this.ultraColorPicker = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.legendUserColorModelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tbTextA = new System.Windows.Forms.TextBox();
            this.tbTextB = new System.Windows.Forms.TextBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.lblRange = new System.Windows.Forms.Label();
            this.lbDash = new System.Windows.Forms.Label();
            this.uneValueTo = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.uneValueFrom = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.pnlRange = new System.Windows.Forms.Panel();
            this.lblCatalogEntryName = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ultraColorPicker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.legendUserColorModelBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneValueTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneValueFrom)).BeginInit();
            this.pnlRange.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraColorPicker
            // 
            this.ultraColorPicker.AutoSize = false;
            this.ultraColorPicker.Color = System.Drawing.Color.Empty;
            this.ultraColorPicker.DataBindings.Add(new System.Windows.Forms.Binding("Color", this.legendUserColorModelBindingSource, "TextColor", true));
            this.ultraColorPicker.Location = new System.Drawing.Point(612, 3);
            this.ultraColorPicker.Name = "ultraColorPicker";
            this.ultraColorPicker.Size = new System.Drawing.Size(45, 34);
            this.ultraColorPicker.TabIndex = 5;
            // 
            // legendUserColorModelBindingSource
            // 
            this.legendUserColorModelBindingSource.DataSource = typeof(TORLATIX.ValvaRia.Reporting.Base.Models.LegendOfUserClassModel);
            // 
            // tbTextA
            // 
            this.tbTextA.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.legendUserColorModelBindingSource, "TextA", true));
            this.tbTextA.DataBindings.Add(new System.Windows.Forms.Binding("ForeColor", this.legendUserColorModelBindingSource, "TextColor", true));
            this.tbTextA.Location = new System.Drawing.Point(2, 3);
            this.tbTextA.Multiline = true;
            this.tbTextA.Name = "tbTextA";
            this.tbTextA.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbTextA.Size = new System.Drawing.Size(265, 34);
            this.tbTextA.TabIndex = 1;
            // 
            // tbTextB
            // 
            this.tbTextB.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.legendUserColorModelBindingSource, "TextB", true));
            this.tbTextB.DataBindings.Add(new System.Windows.Forms.Binding("ForeColor", this.legendUserColorModelBindingSource, "TextColor", true));
            this.tbTextB.Location = new System.Drawing.Point(268, 3);
            this.tbTextB.Multiline = true;
            this.tbTextB.Name = "tbTextB";
            this.tbTextB.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbTextB.Size = new System.Drawing.Size(265, 34);
            this.tbTextB.TabIndex = 2;
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnDelete.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.legendUserColorModelBindingSource, "IsNotCatalogEntry", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.btnDelete.Image = global::TORLATIX.ValvaRia.Reporting.UI.Properties.Resources.icon_delete_rubbish_x16;
            this.btnDelete.Location = new System.Drawing.Point(658, 2);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(30, 36);
            this.btnDelete.TabIndex = 6;
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // lblRange
            // 
            this.lblRange.AutoSize = true;
            this.lblRange.Location = new System.Drawing.Point(6, 3);
            this.lblRange.Name = "lblRange";
            this.lblRange.Size = new System.Drawing.Size(39, 13);
            this.lblRange.TabIndex = 8;
            this.lblRange.Text = "Range";
            // 
            // lbDash
            // 
            this.lbDash.AutoSize = true;
            this.lbDash.Location = new System.Drawing.Point(33, 20);
            this.lbDash.Name = "lbDash";
            this.lbDash.Size = new System.Drawing.Size(10, 13);
            this.lbDash.TabIndex = 9;
            this.lbDash.Text = "-";
            // 
            // uneValueTo
            // 
            this.uneValueTo.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.legendUserColorModelBindingSource, "RangeTo", true));
            this.uneValueTo.Location = new System.Drawing.Point(43, 16);
            this.uneValueTo.MaskInput = "nn.n";
            this.uneValueTo.MaxValue = 99D;
            this.uneValueTo.MinValue = -99D;
            this.uneValueTo.Name = "uneValueTo";
            this.uneValueTo.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.uneValueTo.Size = new System.Drawing.Size(33, 21);
            this.uneValueTo.TabIndex = 4;
            // 
            // uneValueFrom
            // 
            appearance1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uneValueFrom.Appearances.Add(appearance1);
            this.uneValueFrom.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.legendUserColorModelBindingSource, "RangeFrom", true));
            this.uneValueFrom.Location = new System.Drawing.Point(2, 16);
            this.uneValueFrom.MaskInput = "nn.n";
            this.uneValueFrom.MaxValue = 99D;
            this.uneValueFrom.MinValue = -99D;
            this.uneValueFrom.Name = "uneValueFrom";
            this.uneValueFrom.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.uneValueFrom.Size = new System.Drawing.Size(33, 21);
            this.uneValueFrom.TabIndex = 3;
            // 
            // pnlRange
            // 
            this.pnlRange.Controls.Add(this.uneValueFrom);
            this.pnlRange.Controls.Add(this.lbDash);
            this.pnlRange.Controls.Add(this.uneValueTo);
            this.pnlRange.Controls.Add(this.lblRange);
            this.pnlRange.DataBindings.Add(new System.Windows.Forms.Binding("Visible", this.legendUserColorModelBindingSource, "IsNotCatalogEntry", true));
            this.pnlRange.Location = new System.Drawing.Point(534, -1);
            this.pnlRange.Name = "pnlRange";
            this.pnlRange.Size = new System.Drawing.Size(78, 38);
            this.pnlRange.TabIndex = 10;
            // 
            // lblCatalogEntryName
            // 
            this.lblCatalogEntryName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.legendUserColorModelBindingSource, "CatalogEntryName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.lblCatalogEntryName.Location = new System.Drawing.Point(534, 2);
            this.lblCatalogEntryName.Name = "lblCatalogEntryName";
            this.lblCatalogEntryName.Size = new System.Drawing.Size(78, 35);
            this.lblCatalogEntryName.TabIndex = 11;
            this.lblCatalogEntryName.Text = "Catalog entry name";
            // 
            // LegendOfUserClassControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlRange);
            this.Controls.Add(this.lblCatalogEntryName);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.tbTextB);
            this.Controls.Add(this.tbTextA);
            this.Controls.Add(this.ultraColorPicker);
            this.Name = "LegendOfUserClassControl";
            this.Size = new System.Drawing.Size(688, 38);
            this.Load += new System.EventHandler(this.LegendOfUserClassControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraColorPicker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.legendUserColorModelBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneValueTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneValueFrom)).EndInit();
            this.pnlRange.ResumeLayout(false);
            this.pnlRange.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.BindingSource legendUserColorModelBindingSource;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker ultraColorPicker;
        private System.Windows.Forms.TextBox tbTextA;
        private System.Windows.Forms.TextBox tbTextB;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Label lblRange;
        private System.Windows.Forms.Label lbDash;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uneValueTo;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uneValueFrom;
        private System.Windows.Forms.Panel pnlRange;
        private System.Windows.Forms.Label lblCatalogEntryName;
    }
}
