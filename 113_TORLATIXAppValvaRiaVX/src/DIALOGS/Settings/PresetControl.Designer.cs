namespace TORLATIX.App.ValvaRia.VX.DIALOGS.Settings
{
    partial class PresetControl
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
            if (disposing)
            {
                m_ToolTip.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.presetProjectGroup = new Infragistics.Win.Misc.UltraGroupBox();
            this.panel20 = new System.Windows.Forms.Panel();
            this.setPresets_AutoApplyCustomGrouping = new System.Windows.Forms.CheckBox();
            this.lblPresets_UserFilter = new System.Windows.Forms.Label();
            this.setPresets_UserFilter = new System.Windows.Forms.ComboBox();
            this.presetSystemGroup = new Infragistics.Win.Misc.UltraGroupBox();
            this.panel8 = new System.Windows.Forms.Panel();
            this.setPresets_NewProjectsPublic = new System.Windows.Forms.CheckBox();
            this.setPresets_MetaDatabase = new System.Windows.Forms.ComboBox();
            this.lblPresets_MetaDatabase = new System.Windows.Forms.Label();
            this.setPresets_ProjectsRoot = new System.Windows.Forms.TextBox();
            this.lblPresets_ProjectsRoot = new System.Windows.Forms.Label();
            this.setPresets_Database = new System.Windows.Forms.ComboBox();
            this.lblPresets_Database = new System.Windows.Forms.Label();
            this.setPresets_Standard = new System.Windows.Forms.ComboBox();
            this.lblPresets_Standard = new System.Windows.Forms.Label();
            this.setPresets_Language = new System.Windows.Forms.ComboBox();
            this.lblPresets_Language = new System.Windows.Forms.Label();
            this.setPresets_Country = new System.Windows.Forms.ComboBox();
            this.lblPresets_Country = new System.Windows.Forms.Label();
            this.setPresets_UpdateMetaDBOnProjectClose = new System.Windows.Forms.CheckBox();
            this.setPresets_PlanName = new System.Windows.Forms.TextBox();
            this.lblPresets_PlanName = new System.Windows.Forms.Label();
            this.setPresets_VxLanguage = new System.Windows.Forms.ComboBox();
            this.lblPresets_VxLanguage = new System.Windows.Forms.Label();
            this.setPresets_AssignParticipantBeforeSurvey = new System.Windows.Forms.CheckBox();
            this.setGeneralSettings_AutoCheckForDownloads = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.presetProjectGroup)).BeginInit();
            this.presetProjectGroup.SuspendLayout();
            this.panel20.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.presetSystemGroup)).BeginInit();
            this.presetSystemGroup.SuspendLayout();
            this.panel8.SuspendLayout();
            this.SuspendLayout();
            // 
            // presetProjectGroup
            // 
            this.presetProjectGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.presetProjectGroup.Controls.Add(this.panel20);
            this.presetProjectGroup.Location = new System.Drawing.Point(3, 152);
            this.presetProjectGroup.Name = "ProjectPresetsGroup";
            this.presetProjectGroup.Size = new System.Drawing.Size(643, 284);
            this.presetProjectGroup.TabIndex = 53;
            this.presetProjectGroup.Text = "Data View";
            this.presetProjectGroup.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // panel20
            // 
            this.panel20.Controls.Add(this.setPresets_Country);
            this.panel20.Controls.Add(this.lblPresets_Country);
            this.panel20.Controls.Add(this.setPresets_Language);
            this.panel20.Controls.Add(this.lblPresets_Language);
            this.panel20.Controls.Add(this.setPresets_Standard);
            this.panel20.Controls.Add(this.lblPresets_Standard);
            this.panel20.Controls.Add(this.setPresets_Database);
            this.panel20.Controls.Add(this.lblPresets_Database);
            this.panel20.Controls.Add(this.setPresets_MetaDatabase);
            this.panel20.Controls.Add(this.lblPresets_MetaDatabase);
            this.panel20.Controls.Add(this.setPresets_ProjectsRoot);
            this.panel20.Controls.Add(this.lblPresets_ProjectsRoot);
            this.panel20.Controls.Add(this.setPresets_NewProjectsPublic);
            this.panel20.Controls.Add(this.lblPresets_UserFilter);
            this.panel20.Controls.Add(this.setPresets_UserFilter);
            this.panel20.Controls.Add(this.setPresets_AutoApplyCustomGrouping);
            this.panel20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel20.Location = new System.Drawing.Point(3, 16);
            this.panel20.Name = "panel20";
            this.panel20.Size = new System.Drawing.Size(637, 265);
            this.panel20.TabIndex = 0;
            // 
            // setPresets_AutoApplyCustomGrouping
            // 
            this.setPresets_AutoApplyCustomGrouping.AutoSize = true;
            this.setPresets_AutoApplyCustomGrouping.Location = new System.Drawing.Point(15, 244);
            this.setPresets_AutoApplyCustomGrouping.Name = "setPresets_AutoApplyCustomGrouping";
            this.setPresets_AutoApplyCustomGrouping.Size = new System.Drawing.Size(197, 17);
            this.setPresets_AutoApplyCustomGrouping.TabIndex = 48;
            this.setPresets_AutoApplyCustomGrouping.Text = "Automatically apply custom grouping";
            this.setPresets_AutoApplyCustomGrouping.UseVisualStyleBackColor = true;
            // 
            // lblPresets_UserFilter
            // 
            this.lblPresets_UserFilter.AutoSize = true;
            this.lblPresets_UserFilter.Location = new System.Drawing.Point(12, 213);
            this.lblPresets_UserFilter.Name = "lblPresets_UserFilter";
            this.lblPresets_UserFilter.Size = new System.Drawing.Size(51, 13);
            this.lblPresets_UserFilter.TabIndex = 46;
            this.lblPresets_UserFilter.Text = "User filter";
            // 
            // setPresets_UserFilter
            // 
            this.setPresets_UserFilter.DisplayMember = "Display";
            this.setPresets_UserFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.setPresets_UserFilter.FormattingEnabled = true;
            this.setPresets_UserFilter.Location = new System.Drawing.Point(220, 213);
            this.setPresets_UserFilter.Name = "setPresets_UserFilter";
            this.setPresets_UserFilter.Size = new System.Drawing.Size(396, 21);
            this.setPresets_UserFilter.TabIndex = 47;
            this.setPresets_UserFilter.ValueMember = "Value";
            // 
            // presetSystemGroup
            // 
            this.presetSystemGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.presetSystemGroup.Controls.Add(this.panel8);
            this.presetSystemGroup.Location = new System.Drawing.Point(3, 3);
            this.presetSystemGroup.Name = "DataViewGroup";
            this.presetSystemGroup.Size = new System.Drawing.Size(643, 146);
            this.presetSystemGroup.TabIndex = 54;
            this.presetSystemGroup.Text = "Presets - Project";
            this.presetSystemGroup.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.setPresets_VxLanguage);
            this.panel8.Controls.Add(this.lblPresets_VxLanguage);
            this.panel8.Controls.Add(this.setPresets_AssignParticipantBeforeSurvey);
            this.panel8.Controls.Add(this.setPresets_UpdateMetaDBOnProjectClose);
            this.panel8.Controls.Add(this.setPresets_PlanName);
            this.panel8.Controls.Add(this.lblPresets_PlanName);
            this.panel8.Controls.Add(this.setGeneralSettings_AutoCheckForDownloads);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel8.Location = new System.Drawing.Point(3, 16);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(637, 117);
            this.panel8.TabIndex = 0;
            // 
            // setPresets_NewProjectsPublic
            // 
            this.setPresets_NewProjectsPublic.AutoSize = true;
            this.setPresets_NewProjectsPublic.Location = new System.Drawing.Point(15, 188);
            this.setPresets_NewProjectsPublic.Name = "setPresets_NewProjectsPublic";
            this.setPresets_NewProjectsPublic.Size = new System.Drawing.Size(136, 17);
            this.setPresets_NewProjectsPublic.TabIndex = 48;
            this.setPresets_NewProjectsPublic.Text = "Set new projects public";
            this.setPresets_NewProjectsPublic.UseVisualStyleBackColor = true;
            // 
            // setPresets_MetaDatabase
            // 
            this.setPresets_MetaDatabase.DisplayMember = "Display";
            this.setPresets_MetaDatabase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.setPresets_MetaDatabase.Enabled = false;
            this.setPresets_MetaDatabase.FormattingEnabled = true;
            this.setPresets_MetaDatabase.Location = new System.Drawing.Point(220, 130);
            this.setPresets_MetaDatabase.Name = "setPresets_MetaDatabase";
            this.setPresets_MetaDatabase.Size = new System.Drawing.Size(396, 21);
            this.setPresets_MetaDatabase.TabIndex = 47;
            this.setPresets_MetaDatabase.ValueMember = "Value";
            // 
            // lblPresets_MetaDatabase
            // 
            this.lblPresets_MetaDatabase.AutoSize = true;
            this.lblPresets_MetaDatabase.Location = new System.Drawing.Point(12, 130);
            this.lblPresets_MetaDatabase.Name = "lblPresets_MetaDatabase";
            this.lblPresets_MetaDatabase.Size = new System.Drawing.Size(78, 13);
            this.lblPresets_MetaDatabase.TabIndex = 46;
            this.lblPresets_MetaDatabase.Text = "Meta database";
            // 
            // setPresets_ProjectsRoot
            // 
            this.setPresets_ProjectsRoot.Location = new System.Drawing.Point(220, 160);
            this.setPresets_ProjectsRoot.Name = "setPresets_ProjectsRoot";
            this.setPresets_ProjectsRoot.Size = new System.Drawing.Size(396, 20);
            this.setPresets_ProjectsRoot.TabIndex = 45;
            // 
            // lblPresets_ProjectsRoot
            // 
            this.lblPresets_ProjectsRoot.AutoSize = true;
            this.lblPresets_ProjectsRoot.Location = new System.Drawing.Point(12, 160);
            this.lblPresets_ProjectsRoot.Name = "lblPresets_ProjectsRoot";
            this.lblPresets_ProjectsRoot.Size = new System.Drawing.Size(95, 13);
            this.lblPresets_ProjectsRoot.TabIndex = 44;
            this.lblPresets_ProjectsRoot.Text = "Projects root folder";
            // 
            // setPresets_Database
            // 
            this.setPresets_Database.DisplayMember = "Display";
            this.setPresets_Database.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.setPresets_Database.FormattingEnabled = true;
            this.setPresets_Database.Location = new System.Drawing.Point(220, 100);
            this.setPresets_Database.Name = "setPresets_Database";
            this.setPresets_Database.Size = new System.Drawing.Size(396, 21);
            this.setPresets_Database.TabIndex = 43;
            this.setPresets_Database.ValueMember = "Value";
            // 
            // lblPresets_Database
            // 
            this.lblPresets_Database.AutoSize = true;
            this.lblPresets_Database.Location = new System.Drawing.Point(12, 100);
            this.lblPresets_Database.Name = "lblPresets_Database";
            this.lblPresets_Database.Size = new System.Drawing.Size(110, 13);
            this.lblPresets_Database.TabIndex = 42;
            this.lblPresets_Database.Text = "Database type/server";
            // 
            // setPresets_Standard
            // 
            this.setPresets_Standard.DisplayMember = "Display";
            this.setPresets_Standard.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.setPresets_Standard.FormattingEnabled = true;
            this.setPresets_Standard.Location = new System.Drawing.Point(220, 70);
            this.setPresets_Standard.Name = "setPresets_Standard";
            this.setPresets_Standard.Size = new System.Drawing.Size(396, 21);
            this.setPresets_Standard.TabIndex = 39;
            this.setPresets_Standard.ValueMember = "Value";
            this.setPresets_Standard.TextChanged += new System.EventHandler(this.setPresets_Standard_TextChanged);
            // 
            // lblPresets_Standard
            // 
            this.lblPresets_Standard.AutoSize = true;
            this.lblPresets_Standard.Location = new System.Drawing.Point(12, 70);
            this.lblPresets_Standard.Name = "lblPresets_Standard";
            this.lblPresets_Standard.Size = new System.Drawing.Size(50, 13);
            this.lblPresets_Standard.TabIndex = 38;
            this.lblPresets_Standard.Text = "Standard";
            // 
            // setPresets_Language
            // 
            this.setPresets_Language.DisplayMember = "Display";
            this.setPresets_Language.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.setPresets_Language.FormattingEnabled = true;
            this.setPresets_Language.Location = new System.Drawing.Point(220, 39);
            this.setPresets_Language.Name = "setPresets_Language";
            this.setPresets_Language.Size = new System.Drawing.Size(396, 21);
            this.setPresets_Language.TabIndex = 37;
            this.setPresets_Language.ValueMember = "Value";
            this.setPresets_Language.SelectedIndexChanged += new System.EventHandler(this.LanguageChanged);
            // 
            // lblPresets_Language
            // 
            this.lblPresets_Language.AutoSize = true;
            this.lblPresets_Language.Location = new System.Drawing.Point(12, 39);
            this.lblPresets_Language.Name = "lblPresets_Language";
            this.lblPresets_Language.Size = new System.Drawing.Size(55, 13);
            this.lblPresets_Language.TabIndex = 36;
            this.lblPresets_Language.Text = "Language";
            // 
            // setPresets_VxLanguage
            // 
            this.setPresets_VxLanguage.DisplayMember = "Display";
            this.setPresets_VxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.setPresets_VxLanguage.FormattingEnabled = true;
            this.setPresets_VxLanguage.Location = new System.Drawing.Point(220, 11);
            this.setPresets_VxLanguage.Name = "setPresets_VxLanguage";
            this.setPresets_VxLanguage.Size = new System.Drawing.Size(396, 21);
            this.setPresets_VxLanguage.TabIndex = 37;
            this.setPresets_VxLanguage.ValueMember = "Value";
            // 
            // lblPresets_VxLanguage
            // 
            this.lblPresets_VxLanguage.AutoSize = true;
            this.lblPresets_VxLanguage.Name = "lblPresets_Language";
            this.lblPresets_VxLanguage.Size = new System.Drawing.Size(55, 13);
            this.lblPresets_VxLanguage.Location = new System.Drawing.Point(12, 15);
            this.lblPresets_VxLanguage.TabIndex = 36;
            this.lblPresets_VxLanguage.Text = "Language (Requires VX restart)";
            // 
            // setPresets_Country
            // 
            this.setPresets_Country.DisplayMember = "Display";
            this.setPresets_Country.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.setPresets_Country.FormattingEnabled = true;
            this.setPresets_Country.Location = new System.Drawing.Point(220, 8);
            this.setPresets_Country.Name = "setPresets_Country";
            this.setPresets_Country.Size = new System.Drawing.Size(396, 21);
            this.setPresets_Country.TabIndex = 35;
            this.setPresets_Country.ValueMember = "Value";
            this.setPresets_Country.SelectedIndexChanged += new System.EventHandler(this.CountryChanged);
            // 
            // lblPresets_Country
            // 
            this.lblPresets_Country.AutoSize = true;
            this.lblPresets_Country.Location = new System.Drawing.Point(12, 12);
            this.lblPresets_Country.Name = "lblPresets_Country";
            this.lblPresets_Country.Size = new System.Drawing.Size(43, 13);
            this.lblPresets_Country.TabIndex = 12;
            this.lblPresets_Country.Text = "Country";
            // 
            // setPresets_UpdateMetaDBOnProjectClose
            // 
            this.setPresets_UpdateMetaDBOnProjectClose.AutoSize = true;
            this.setPresets_UpdateMetaDBOnProjectClose.Location = new System.Drawing.Point(15, 61);
            this.setPresets_UpdateMetaDBOnProjectClose.Name = "setPresets_UpdateMetaDBOnProjectClose";
            this.setPresets_UpdateMetaDBOnProjectClose.Size = new System.Drawing.Size(220, 17);
            this.setPresets_UpdateMetaDBOnProjectClose.TabIndex = 52;
            this.setPresets_UpdateMetaDBOnProjectClose.Text = "Update MetaDB tool when project closes";
            this.setPresets_UpdateMetaDBOnProjectClose.UseVisualStyleBackColor = true;
            // 
            // setPresets_PlanName
            // 
            this.setPresets_PlanName.Location = new System.Drawing.Point(220, 83);
            this.setPresets_PlanName.Name = "setPresets_PlanName";
            this.setPresets_PlanName.Size = new System.Drawing.Size(396, 20);
            this.setPresets_PlanName.TabIndex = 51;
            // 
            // lblPresets_PlanName
            // 
            this.lblPresets_PlanName.AutoSize = true;
            this.lblPresets_PlanName.Location = new System.Drawing.Point(12, 83);
            this.lblPresets_PlanName.Name = "lblPresets_PlanName";
            this.lblPresets_PlanName.Size = new System.Drawing.Size(121, 13);
            this.lblPresets_PlanName.TabIndex = 50;
            this.lblPresets_PlanName.Text = "Service host plan name:";
            // 
            // setPresets_AssignParticipantBeforeSurvey
            // 
            this.setPresets_AssignParticipantBeforeSurvey.AutoSize = true;
            this.setPresets_AssignParticipantBeforeSurvey.Location = new System.Drawing.Point(15, 37);
            this.setPresets_AssignParticipantBeforeSurvey.Name = "setPresets_AssignParticipantBeforeSurvey";
            this.setPresets_AssignParticipantBeforeSurvey.Size = new System.Drawing.Size(260, 17);
            this.setPresets_AssignParticipantBeforeSurvey.TabIndex = 49;
            this.setPresets_AssignParticipantBeforeSurvey.Text = "Assign participants prior to starting with the survey";
            this.setPresets_AssignParticipantBeforeSurvey.UseVisualStyleBackColor = true;
            // 
            // setGeneralSettings_AutoCheckForDownloads
            // 
            this.setGeneralSettings_AutoCheckForDownloads.Location = new System.Drawing.Point(15, 102);
            this.setGeneralSettings_AutoCheckForDownloads.Name = "setGeneralSettings_AutoCheckForDownloads";
            this.setGeneralSettings_AutoCheckForDownloads.Size = new System.Drawing.Size(601, 23);
            this.setGeneralSettings_AutoCheckForDownloads.TabIndex = 53;
            this.setGeneralSettings_AutoCheckForDownloads.Text = "Auto check for Service Host downloads";
            this.setGeneralSettings_AutoCheckForDownloads.UseVisualStyleBackColor = true;
            // 
            // PresetControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.presetProjectGroup);
            this.Controls.Add(this.presetSystemGroup);
            this.Name = "PresetControl";
            this.Size = new System.Drawing.Size(652, 412);
            this.Load += new System.EventHandler(this.OnLoaded);
            this.VisibleChanged += new System.EventHandler(this.PresetControl_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.presetProjectGroup)).EndInit();
            this.presetProjectGroup.ResumeLayout(false);
            this.panel20.ResumeLayout(false);
            this.panel20.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.presetSystemGroup)).EndInit();
            this.presetSystemGroup.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.Misc.UltraGroupBox presetProjectGroup;
        private System.Windows.Forms.Panel panel20;
        private System.Windows.Forms.CheckBox setPresets_AutoApplyCustomGrouping;
        private System.Windows.Forms.Label lblPresets_UserFilter;
        private System.Windows.Forms.ComboBox setPresets_UserFilter;
        private Infragistics.Win.Misc.UltraGroupBox presetSystemGroup;
        private System.Windows.Forms.CheckBox setPresets_NewProjectsPublic;
        private System.Windows.Forms.ComboBox setPresets_MetaDatabase;
        private System.Windows.Forms.Label lblPresets_MetaDatabase;
        private System.Windows.Forms.TextBox setPresets_ProjectsRoot;
        private System.Windows.Forms.Label lblPresets_ProjectsRoot;
        private System.Windows.Forms.ComboBox setPresets_Database;
        private System.Windows.Forms.Label lblPresets_Database;
        private System.Windows.Forms.ComboBox setPresets_Standard;
        private System.Windows.Forms.Label lblPresets_Standard;
        private System.Windows.Forms.ComboBox setPresets_Language;
        private System.Windows.Forms.Label lblPresets_Language;
        private System.Windows.Forms.ComboBox setPresets_VxLanguage;
        private System.Windows.Forms.Label lblPresets_VxLanguage;
        private System.Windows.Forms.ComboBox setPresets_Country;
        private System.Windows.Forms.Label lblPresets_Country;
        private System.Windows.Forms.CheckBox setPresets_UpdateMetaDBOnProjectClose;
        private System.Windows.Forms.CheckBox setPresets_AssignParticipantBeforeSurvey;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.TextBox setPresets_PlanName;
        private System.Windows.Forms.Label lblPresets_PlanName;
        private System.Windows.Forms.CheckBox setGeneralSettings_AutoCheckForDownloads;
    }
}
