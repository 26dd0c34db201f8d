using System.ComponentModel;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.DataExchange.UI.Forms
{
    partial class GoeDatabaseConfigurationForm
    {
        private IContainer components = null;
        
        private Label	lblMappings;
        private Button	btnSaveMappings;
        private Infragistics.Win.UltraWinGrid.UltraGrid gridMappings;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor comboSelectGeometryField;
		private System.Windows.Forms.Label lblSelectGeometryField;

        private void InitializeComponent()
        {
			var appearance1 = new Infragistics.Win.Appearance();
			this.lblMappings = new System.Windows.Forms.Label();
			this.btnSaveMappings = new System.Windows.Forms.Button();
			this.gridMappings = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.comboSelectGeometryField = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.lblSelectGeometryField = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.gridMappings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboSelectGeometryField)).BeginInit();
			this.SuspendLayout();
			// 
			// lblMappings
			// 
			this.lblMappings.AutoSize = true;
			this.lblMappings.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.lblMappings.Location = new System.Drawing.Point(8, 9);
			this.lblMappings.Name = "lblMappings";
			this.lblMappings.Size = new System.Drawing.Size(346, 16);
			this.lblMappings.TabIndex = 2;
			this.lblMappings.Text = "Mappings between PACP fileds and GeoDatabase fields";
			// 
			// btnSaveMappings
			// 
			this.btnSaveMappings.Location = new System.Drawing.Point(302, 541);
			this.btnSaveMappings.Name = "btnSaveMappings";
			this.btnSaveMappings.Size = new System.Drawing.Size(86, 23);
			this.btnSaveMappings.TabIndex = 1;
			this.btnSaveMappings.Text = "save";
			this.btnSaveMappings.UseVisualStyleBackColor = true;
			this.btnSaveMappings.Click += new System.EventHandler(this.btnSaveMappings_Click);
			// 
			// gridMappings
			// 
			appearance1.FontData.BoldAsString = "True";
			appearance1.FontData.SizeInPoints = 10F;
			this.gridMappings.DisplayLayout.CaptionAppearance = appearance1;
			this.gridMappings.Location = new System.Drawing.Point(11, 34);
			this.gridMappings.Name = "gridMappings";
			this.gridMappings.Size = new System.Drawing.Size(705, 397);
			this.gridMappings.TabIndex = 0;
			this.gridMappings.Text = "Mappings";
			this.gridMappings.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.gridMappings_InitializeLayout);
			// 
			// comboSelectGeometryField
			// 
			this.comboSelectGeometryField.Location = new System.Drawing.Point(11, 463);
			this.comboSelectGeometryField.Name = "comboSelectGeometryField";
			this.comboSelectGeometryField.Size = new System.Drawing.Size(144, 21);
			this.comboSelectGeometryField.TabIndex = 3;
			// 
			// lblSelectGeometryField
			// 
			this.lblSelectGeometryField.AutoSize = true;
			this.lblSelectGeometryField.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.lblSelectGeometryField.Location = new System.Drawing.Point(12, 438);
			this.lblSelectGeometryField.Name = "lblSelectGeometryField";
			this.lblSelectGeometryField.Size = new System.Drawing.Size(123, 16);
			this.lblSelectGeometryField.TabIndex = 4;
			this.lblSelectGeometryField.Text = "GIS Geometry field:";
			// 
			// GoeDatabaseConfigurationForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(729, 608);
			this.Controls.Add(this.lblSelectGeometryField);
			this.Controls.Add(this.comboSelectGeometryField);
			this.Controls.Add(this.lblMappings);
			this.Controls.Add(this.btnSaveMappings);
			this.Controls.Add(this.gridMappings);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MinimumSize = new System.Drawing.Size(745, 647);
			this.Name = "GoeDatabaseConfigurationForm";
			this.Text = "GoeDatabaseConfigurationForm";
			this.Load += new System.EventHandler(this.GoeDatabaseConfigurationForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.gridMappings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboSelectGeometryField)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }
    }
}
