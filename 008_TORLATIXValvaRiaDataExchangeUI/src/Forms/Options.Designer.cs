namespace TORLATIX.ValvaRia.DataExchange.UI.Forms
{
    partial class Options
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
            this.tabSettings = new System.Windows.Forms.TabControl();
            this.tabImport = new System.Windows.Forms.TabPage();
            this.grbValidation = new System.Windows.Forms.GroupBox();
            this.chbValidat = new System.Windows.Forms.CheckBox();
            this.tabExport = new System.Windows.Forms.TabPage();
            this.tabProject = new System.Windows.Forms.TabPage();
            this.lblPathVariable = new System.Windows.Forms.Label();
            this.txtVariableProjectPath = new System.Windows.Forms.TextBox();
            this.tabDbServer = new System.Windows.Forms.TabPage();
            this.grbSys = new System.Windows.Forms.GroupBox();
            this.grbUsr = new System.Windows.Forms.GroupBox();
            this.lblServerTypeSys = new System.Windows.Forms.Label();
            this.lblServerNameSys = new System.Windows.Forms.Label();
            this.txtServerNameSys = new System.Windows.Forms.TextBox();
            this.txtServerNameUsr = new System.Windows.Forms.TextBox();
            this.lblServerNameUsr = new System.Windows.Forms.Label();
            this.lblServerTypeUsr = new System.Windows.Forms.Label();
            this.cmbDbTypeSys = new System.Windows.Forms.ComboBox();
            this.cmbDbTypeProject = new System.Windows.Forms.ComboBox();
            this.tabSettings.SuspendLayout();
            this.tabImport.SuspendLayout();
            this.grbValidation.SuspendLayout();
            this.tabProject.SuspendLayout();
            this.tabDbServer.SuspendLayout();
            this.grbSys.SuspendLayout();
            this.grbUsr.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabSettings
            // 
            this.tabSettings.Controls.Add(this.tabImport);
            this.tabSettings.Controls.Add(this.tabExport);
            this.tabSettings.Controls.Add(this.tabProject);
            this.tabSettings.Controls.Add(this.tabDbServer);
            this.tabSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabSettings.Location = new System.Drawing.Point(0, 0);
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.SelectedIndex = 0;
            this.tabSettings.Size = new System.Drawing.Size(618, 429);
            this.tabSettings.TabIndex = 0;
            // 
            // tabImport
            // 
            this.tabImport.Controls.Add(this.grbValidation);
            this.tabImport.Location = new System.Drawing.Point(4, 22);
            this.tabImport.Name = "tabImport";
            this.tabImport.Padding = new System.Windows.Forms.Padding(3);
            this.tabImport.Size = new System.Drawing.Size(610, 403);
            this.tabImport.TabIndex = 0;
            this.tabImport.Text = "Import";
            this.tabImport.UseVisualStyleBackColor = true;
            // 
            // grbValidation
            // 
            this.grbValidation.Controls.Add(this.chbValidat);
            this.grbValidation.Location = new System.Drawing.Point(8, 6);
            this.grbValidation.Name = "grbValidation";
            this.grbValidation.Size = new System.Drawing.Size(594, 100);
            this.grbValidation.TabIndex = 1;
            this.grbValidation.TabStop = false;
            this.grbValidation.Text = "Validation";
            // 
            // chbValidat
            // 
            this.chbValidat.AutoSize = true;
            this.chbValidat.Location = new System.Drawing.Point(6, 19);
            this.chbValidat.Name = "chbValidat";
            this.chbValidat.Size = new System.Drawing.Size(15, 14);
            this.chbValidat.TabIndex = 0;
            this.chbValidat.UseVisualStyleBackColor = true;
            this.chbValidat.CheckedChanged += new System.EventHandler(this.chbValidat_CheckedChanged);
            // 
            // tabExport
            // 
            this.tabExport.Location = new System.Drawing.Point(4, 22);
            this.tabExport.Name = "tabExport";
            this.tabExport.Padding = new System.Windows.Forms.Padding(3);
            this.tabExport.Size = new System.Drawing.Size(610, 403);
            this.tabExport.TabIndex = 1;
            this.tabExport.Text = "Export";
            this.tabExport.UseVisualStyleBackColor = true;
            // 
            // tabProject
            // 
            this.tabProject.Controls.Add(this.txtVariableProjectPath);
            this.tabProject.Controls.Add(this.lblPathVariable);
            this.tabProject.Location = new System.Drawing.Point(4, 22);
            this.tabProject.Name = "tabProject";
            this.tabProject.Padding = new System.Windows.Forms.Padding(3);
            this.tabProject.Size = new System.Drawing.Size(610, 403);
            this.tabProject.TabIndex = 2;
            this.tabProject.Text = "Project";
            this.tabProject.UseVisualStyleBackColor = true;
            // 
            // lblPathVariable
            // 
            this.lblPathVariable.AutoSize = true;
            this.lblPathVariable.Location = new System.Drawing.Point(6, 50);
            this.lblPathVariable.Name = "lblPathVariable";
            this.lblPathVariable.Size = new System.Drawing.Size(106, 13);
            this.lblPathVariable.TabIndex = 0;
            this.lblPathVariable.Text = "Variable Project Path";
            // 
            // txtVariableProjectPath
            // 
            this.txtVariableProjectPath.Location = new System.Drawing.Point(122, 47);
            this.txtVariableProjectPath.Name = "txtVariableProjectPath";
            this.txtVariableProjectPath.Size = new System.Drawing.Size(480, 20);
            this.txtVariableProjectPath.TabIndex = 1;
            // 
            // tabDbServer
            // 
            this.tabDbServer.Controls.Add(this.grbUsr);
            this.tabDbServer.Controls.Add(this.grbSys);
            this.tabDbServer.Location = new System.Drawing.Point(4, 22);
            this.tabDbServer.Name = "tabDbServer";
            this.tabDbServer.Padding = new System.Windows.Forms.Padding(3);
            this.tabDbServer.Size = new System.Drawing.Size(610, 403);
            this.tabDbServer.TabIndex = 3;
            this.tabDbServer.Text = "Servers";
            this.tabDbServer.UseVisualStyleBackColor = true;
            // 
            // grbSys
            // 
            this.grbSys.Controls.Add(this.cmbDbTypeSys);
            this.grbSys.Controls.Add(this.txtServerNameSys);
            this.grbSys.Controls.Add(this.lblServerNameSys);
            this.grbSys.Controls.Add(this.lblServerTypeSys);
            this.grbSys.Location = new System.Drawing.Point(9, 7);
            this.grbSys.Name = "grbSys";
            this.grbSys.Size = new System.Drawing.Size(593, 101);
            this.grbSys.TabIndex = 0;
            this.grbSys.TabStop = false;
            this.grbSys.Text = "System";
            // 
            // grbUsr
            // 
            this.grbUsr.Controls.Add(this.cmbDbTypeProject);
            this.grbUsr.Controls.Add(this.txtServerNameUsr);
            this.grbUsr.Controls.Add(this.lblServerNameUsr);
            this.grbUsr.Controls.Add(this.lblServerTypeUsr);
            this.grbUsr.Location = new System.Drawing.Point(9, 115);
            this.grbUsr.Name = "grbUsr";
            this.grbUsr.Size = new System.Drawing.Size(593, 125);
            this.grbUsr.TabIndex = 1;
            this.grbUsr.TabStop = false;
            this.grbUsr.Text = "Project";
            // 
            // lblServerTypeSys
            // 
            this.lblServerTypeSys.AutoSize = true;
            this.lblServerTypeSys.Location = new System.Drawing.Point(6, 16);
            this.lblServerTypeSys.Name = "lblServerTypeSys";
            this.lblServerTypeSys.Size = new System.Drawing.Size(61, 13);
            this.lblServerTypeSys.TabIndex = 0;
            this.lblServerTypeSys.Text = "Server type";
            // 
            // lblServerNameSys
            // 
            this.lblServerNameSys.AutoSize = true;
            this.lblServerNameSys.Location = new System.Drawing.Point(6, 43);
            this.lblServerNameSys.Name = "lblServerNameSys";
            this.lblServerNameSys.Size = new System.Drawing.Size(67, 13);
            this.lblServerNameSys.TabIndex = 2;
            this.lblServerNameSys.Text = "Server name";
            // 
            // txtServerNameSys
            // 
            this.txtServerNameSys.Location = new System.Drawing.Point(81, 40);
            this.txtServerNameSys.Name = "txtServerNameSys";
            this.txtServerNameSys.Size = new System.Drawing.Size(506, 20);
            this.txtServerNameSys.TabIndex = 3;
            // 
            // txtServerNameUsr
            // 
            this.txtServerNameUsr.Location = new System.Drawing.Point(81, 46);
            this.txtServerNameUsr.Name = "txtServerNameUsr";
            this.txtServerNameUsr.Size = new System.Drawing.Size(506, 20);
            this.txtServerNameUsr.TabIndex = 7;
            // 
            // lblServerNameUsr
            // 
            this.lblServerNameUsr.AutoSize = true;
            this.lblServerNameUsr.Location = new System.Drawing.Point(6, 49);
            this.lblServerNameUsr.Name = "lblServerNameUsr";
            this.lblServerNameUsr.Size = new System.Drawing.Size(67, 13);
            this.lblServerNameUsr.TabIndex = 6;
            this.lblServerNameUsr.Text = "Server name";
            // 
            // lblServerTypeUsr
            // 
            this.lblServerTypeUsr.AutoSize = true;
            this.lblServerTypeUsr.Location = new System.Drawing.Point(6, 22);
            this.lblServerTypeUsr.Name = "lblServerTypeUsr";
            this.lblServerTypeUsr.Size = new System.Drawing.Size(61, 13);
            this.lblServerTypeUsr.TabIndex = 4;
            this.lblServerTypeUsr.Text = "Server type";
            // 
            // cmbDbTypeSys
            // 
            this.cmbDbTypeSys.FormattingEnabled = true;
            this.cmbDbTypeSys.Location = new System.Drawing.Point(81, 13);
            this.cmbDbTypeSys.Name = "cmbDbTypeSys";
            this.cmbDbTypeSys.Size = new System.Drawing.Size(506, 21);
            this.cmbDbTypeSys.TabIndex = 4;
            this.cmbDbTypeSys.SelectedIndexChanged += new System.EventHandler(this.cmbDbTypeSys_SelectedIndexChanged);
            // 
            // cmbDbTypeProject
            // 
            this.cmbDbTypeProject.FormattingEnabled = true;
            this.cmbDbTypeProject.Location = new System.Drawing.Point(81, 19);
            this.cmbDbTypeProject.Name = "cmbDbTypeProject";
            this.cmbDbTypeProject.Size = new System.Drawing.Size(506, 21);
            this.cmbDbTypeProject.TabIndex = 5;
            this.cmbDbTypeProject.SelectedIndexChanged += new System.EventHandler(this.cmbDbTypeProject_SelectedIndexChanged);
            // 
            // Options
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(618, 429);
            this.Controls.Add(this.tabSettings);
            this.Name = "frmOptions";
            this.ShowIcon = false;
            this.Text = "Options";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmOptions_FormClosing);
            this.tabSettings.ResumeLayout(false);
            this.tabImport.ResumeLayout(false);
            this.grbValidation.ResumeLayout(false);
            this.grbValidation.PerformLayout();
            this.tabProject.ResumeLayout(false);
            this.tabProject.PerformLayout();
            this.tabDbServer.ResumeLayout(false);
            this.grbSys.ResumeLayout(false);
            this.grbSys.PerformLayout();
            this.grbUsr.ResumeLayout(false);
            this.grbUsr.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabSettings;
        private System.Windows.Forms.TabPage tabImport;
        private System.Windows.Forms.GroupBox grbValidation;
        private System.Windows.Forms.CheckBox chbValidat;
        private System.Windows.Forms.TabPage tabExport;
        private System.Windows.Forms.TabPage tabProject;
        private System.Windows.Forms.TextBox txtVariableProjectPath;
        private System.Windows.Forms.Label lblPathVariable;
        private System.Windows.Forms.TabPage tabDbServer;
        private System.Windows.Forms.GroupBox grbUsr;
        private System.Windows.Forms.TextBox txtServerNameUsr;
        private System.Windows.Forms.Label lblServerNameUsr;
        private System.Windows.Forms.Label lblServerTypeUsr;
        private System.Windows.Forms.GroupBox grbSys;
        private System.Windows.Forms.TextBox txtServerNameSys;
        private System.Windows.Forms.Label lblServerNameSys;
        private System.Windows.Forms.Label lblServerTypeSys;
        private System.Windows.Forms.ComboBox cmbDbTypeSys;
        private System.Windows.Forms.ComboBox cmbDbTypeProject;
    }
}
