namespace TORLATIX.ValvaRia.UI.NewProject
{
    partial class NewProjectWizard
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panTarget = new System.Windows.Forms.Panel();
            this.targetDatabaseSettings = new TORLATIX.ValvaRia.UI.NewProject.TargetDatabaseSettings();
            this.panProject = new System.Windows.Forms.Panel();
            this.newProjectSettingsControl = new TORLATIX.ValvaRia.UI.NewProject.NewProjectSettingsControl();
            this.panTarget.SuspendLayout();
            this.panProject.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTarget
            // 
            this.panTarget.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panTarget.Controls.Add(this.targetDatabaseSettings);
            this.panTarget.Location = new System.Drawing.Point(0, 0);
            this.panTarget.Name = "panTarget";
            this.panTarget.Size = new System.Drawing.Size(894, 550);
            this.panTarget.TabIndex = 7;
            // 
            // targetDatabaseSettings
            // 
            this.targetDatabaseSettings.AutoScroll = true;
            this.targetDatabaseSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.targetDatabaseSettings.Location = new System.Drawing.Point(0, 0);
            this.targetDatabaseSettings.Model = new TORLATIX.ValvaRia.UI.NewProject.NewProjectModelViewModel();
            this.targetDatabaseSettings.Name = "targetDatabaseSettings";
            this.targetDatabaseSettings.Size = new System.Drawing.Size(894, 550);
            this.targetDatabaseSettings.TabIndex = 0;
            // 
            // panProject
            // 
            this.panProject.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panProject.Controls.Add(this.newProjectSettingsControl);
            this.panProject.Location = new System.Drawing.Point(0, 0);
            this.panProject.Name = "panProject";
            this.panProject.Size = new System.Drawing.Size(894, 582);
            this.panProject.TabIndex = 8;
            // 
            // newProjectSettingsControl
            // 
            this.newProjectSettingsControl.AutoScroll = true;
            this.newProjectSettingsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.newProjectSettingsControl.ExpertMode = false;
            this.newProjectSettingsControl.Location = new System.Drawing.Point(0, 0);
            this.newProjectSettingsControl.Name = "newProjectSettingsControl";
            this.newProjectSettingsControl.Size = new System.Drawing.Size(894, 582);
            this.newProjectSettingsControl.TabIndex = 0;
            // 
            // NewProjectWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1094, 714);
            this.panContent.Controls.Add(this.panProject);
            this.panContent.Controls.Add(this.panTarget);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MaximumSize = new System.Drawing.Size(1110, 753);
            this.MinimumSize = new System.Drawing.Size(1050, 500);
            this.Name = "NewProjectWizard";
            this.Text = "ProjectNewWizard";
            this.panContent.Controls.SetChildIndex(this.panTarget, 0);
            this.panContent.Controls.SetChildIndex(this.panProject, 0);
            this.panTarget.ResumeLayout(false);
            this.panProject.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private System.Windows.Forms.Panel panTarget;
        private System.Windows.Forms.Panel panProject;
        private TargetDatabaseSettings targetDatabaseSettings;
        private NewProjectSettingsControl newProjectSettingsControl;
    }
}       
