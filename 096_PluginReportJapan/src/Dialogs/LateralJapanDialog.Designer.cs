using TORLATIX.Core.UI;
namespace PluginReportJapan.Dialogs
{
    partial class LateralJapanDialog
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LateralJapanDialog));
            this.ucMaterial = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.lateralJapanModelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.uneGroundDistance = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.uneDiameter = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.uteName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lbGroundPosition = new System.Windows.Forms.Label();
            this.lbDiameter = new System.Windows.Forms.Label();
            this.lbMaterial = new System.Windows.Forms.Label();
            this.lbName = new System.Windows.Forms.Label();
            this.buttonCancel1 = new ButtonCancel();
            this.buttonOK1 = new ButtonOK();
            ((System.ComponentModel.ISupportInitialize)(this.ucMaterial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lateralJapanModelBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneGroundDistance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneDiameter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uteName)).BeginInit();
            this.SuspendLayout();
            // 
            // ucMaterial
            // 
            this.ucMaterial.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.lateralJapanModelBindingSource, "Material", true));
            this.ucMaterial.Location = new System.Drawing.Point(148, 50);
            this.ucMaterial.Name = "ucMaterial";
            this.ucMaterial.Size = new System.Drawing.Size(170, 22);
            this.ucMaterial.TabIndex = 16;
            // 
            // lateralJapanModelBindingSource
            // 
            this.lateralJapanModelBindingSource.DataSource = typeof(PluginReportJapan.Models.LateralJapanModel);
            // 
            // uneGroundDistance
            // 
            this.uneGroundDistance.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.lateralJapanModelBindingSource, "GroundDistance", true));
            this.uneGroundDistance.Location = new System.Drawing.Point(148, 122);
            this.uneGroundDistance.Name = "uneGroundDistance";
            this.uneGroundDistance.Nullable = true;
            this.uneGroundDistance.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Decimal;
            this.uneGroundDistance.Size = new System.Drawing.Size(170, 21);
            this.uneGroundDistance.TabIndex = 15;
            // 
            // uneDiameter
            // 
            this.uneDiameter.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.lateralJapanModelBindingSource, "Diameter", true));
            this.uneDiameter.Location = new System.Drawing.Point(148, 88);
            this.uneDiameter.Name = "uneDiameter";
            this.uneDiameter.Nullable = true;
            this.uneDiameter.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Decimal;
            this.uneDiameter.Size = new System.Drawing.Size(170, 21);
            this.uneDiameter.TabIndex = 14;
            // 
            // uteName
            // 
            this.uteName.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.lateralJapanModelBindingSource, "Key", true));
            this.uteName.Location = new System.Drawing.Point(148, 16);
            this.uteName.Name = "uteName";
            this.uteName.Size = new System.Drawing.Size(170, 21);
            this.uteName.TabIndex = 13;
            // 
            // lbGroundPosition
            // 
            this.lbGroundPosition.Location = new System.Drawing.Point(11, 122);
            this.lbGroundPosition.Name = "lbGroundPosition";
            this.lbGroundPosition.Size = new System.Drawing.Size(160, 13);
            this.lbGroundPosition.TabIndex = 12;
            this.lbGroundPosition.Text = "Lateral ground position";
            // 
            // lbDiameter
            // 
            this.lbDiameter.Location = new System.Drawing.Point(11, 88);
            this.lbDiameter.Name = "lbDiameter";
            this.lbDiameter.Size = new System.Drawing.Size(160, 13);
            this.lbDiameter.TabIndex = 11;
            this.lbDiameter.Text = "Lateral diameter";
            // 
            // lbMaterial
            // 
            this.lbMaterial.Location = new System.Drawing.Point(11, 50);
            this.lbMaterial.Name = "lbMaterial";
            this.lbMaterial.Size = new System.Drawing.Size(160, 13);
            this.lbMaterial.TabIndex = 10;
            this.lbMaterial.Text = "Lateral material";
            // 
            // lbName
            // 
            this.lbName.Location = new System.Drawing.Point(11, 16);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(160, 13);
            this.lbName.TabIndex = 9;
            this.lbName.Text = "Lateral name";
            // 
            // buttonCancel1
            // 
            this.buttonCancel1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel1.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel1.Image")));
            this.buttonCancel1.Location = new System.Drawing.Point(222, 163);
            this.buttonCancel1.Name = "buttonCancel1";
            this.buttonCancel1.Size = new System.Drawing.Size(96, 41);
            this.buttonCancel1.TabIndex = 18;
            this.buttonCancel1.Text = "Cancel";
            this.buttonCancel1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonCancel1.UseVisualStyleBackColor = true;
            // 
            // buttonOK1
            // 
            this.buttonOK1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK1.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK1.Image")));
            this.buttonOK1.Location = new System.Drawing.Point(14, 163);
            this.buttonOK1.Name = "buttonOK1";
            this.buttonOK1.Size = new System.Drawing.Size(96, 41);
            this.buttonOK1.TabIndex = 17;
            this.buttonOK1.Text = "Save";
            this.buttonOK1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonOK1.UseVisualStyleBackColor = true;
            // 
            // LateralJapanDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(338, 216);
            this.ControlBox = false;
            this.Controls.Add(this.buttonCancel1);
            this.Controls.Add(this.buttonOK1);
            this.Controls.Add(this.ucMaterial);
            this.Controls.Add(this.uneGroundDistance);
            this.Controls.Add(this.uneDiameter);
            this.Controls.Add(this.uteName);
            this.Controls.Add(this.lbGroundPosition);
            this.Controls.Add(this.lbDiameter);
            this.Controls.Add(this.lbMaterial);
            this.Controls.Add(this.lbName);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LateralJapanDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LateralFromObsDialog";
            ((System.ComponentModel.ISupportInitialize)(this.ucMaterial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lateralJapanModelBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneGroundDistance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneDiameter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uteName)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Infragistics.Win.UltraWinGrid.UltraCombo ucMaterial;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uneGroundDistance;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uneDiameter;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor uteName;
        private System.Windows.Forms.Label lbGroundPosition;
        private System.Windows.Forms.Label lbDiameter;
        private System.Windows.Forms.Label lbMaterial;
        private System.Windows.Forms.Label lbName;
        private ButtonOK buttonOK1;
        private ButtonCancel buttonCancel1;
        private System.Windows.Forms.BindingSource lateralJapanModelBindingSource;
    }
}
