namespace TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesImport
{
    partial class GisImportSettingsControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.pnlExistingProject = new System.Windows.Forms.Panel();
            this.comboTargetImportProject = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblImportToExistingProject = new System.Windows.Forms.Label();
            this.pnlSettings = new System.Windows.Forms.Panel();
            this.pnlExistingProject.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboTargetImportProject)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlExistingProject
            // 
            this.pnlExistingProject.Controls.Add(this.comboTargetImportProject);
            this.pnlExistingProject.Controls.Add(this.lblImportToExistingProject);
            this.pnlExistingProject.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlExistingProject.Location = new System.Drawing.Point(0, 0);
            this.pnlExistingProject.Name = "pnlExistingProject";
            this.pnlExistingProject.Size = new System.Drawing.Size(567, 38);
            this.pnlExistingProject.TabIndex = 0;
            this.pnlExistingProject.Visible = false;
            // 
            // comboTargetImportProject
            // 
            this.comboTargetImportProject.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            this.comboTargetImportProject.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.comboTargetImportProject.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.comboTargetImportProject.Location = new System.Drawing.Point(212, 9);
            this.comboTargetImportProject.Name = "comboTargetImportProject";
            this.comboTargetImportProject.Size = new System.Drawing.Size(275, 21);
            this.comboTargetImportProject.TabIndex = 1;
            this.comboTargetImportProject.ValueChanged += new System.EventHandler(this.ComboTargetImportProject_ValueChanged);
            // 
            // lblImportToExistingProject
            // 
            this.lblImportToExistingProject.AutoSize = true;
            this.lblImportToExistingProject.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblImportToExistingProject.Location = new System.Drawing.Point(20, 12);
            this.lblImportToExistingProject.Name = "lblImportToExistingProject";
            this.lblImportToExistingProject.Size = new System.Drawing.Size(151, 13);
            this.lblImportToExistingProject.TabIndex = 0;
            this.lblImportToExistingProject.Text = "Import to existing project:";
            // 
            // pnlSettings
            // 
            this.pnlSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSettings.Location = new System.Drawing.Point(0, 38);
            this.pnlSettings.Name = "pnlNewProjectSettings";
            this.pnlSettings.Size = new System.Drawing.Size(567, 306);
            this.pnlSettings.TabIndex = 1;
            // 
            // GisImportSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlSettings);
            this.Controls.Add(this.pnlExistingProject);
            this.Name = "GisImportSettingsControl";
            this.Size = new System.Drawing.Size(567, 344);
            this.pnlExistingProject.ResumeLayout(false);
            this.pnlExistingProject.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboTargetImportProject)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlExistingProject;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor comboTargetImportProject;
        private System.Windows.Forms.Label lblImportToExistingProject;
        private System.Windows.Forms.Panel pnlSettings;
    }
}
