using System.Windows.Forms;
namespace TORLATIX.App.ValvaRia.VX
{
    partial class SettingsDialog
    {
        #region Vom Windows Form-Designer generierter Code

        private void InitializeComponentPart2()
        {
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab tab_general = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab tab_colors = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab tab_themes = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab tab_autoNaming = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab tab_dataExchange = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab tab_autoBackup = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab37 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab38 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab39 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.setGeneralColors_NotInspectedSections.Text = "Control";
            this.lblGeneralColors_NotInspectedSections.AutoSize = true;
            this.lblGeneralColors_NotInspectedSections.Location = new System.Drawing.Point(12, 262);
            this.lblGeneralColors_NotInspectedSections.Name = "lblGeneralColors_NotInspectedSections";
            this.lblGeneralColors_NotInspectedSections.Size = new System.Drawing.Size(115, 13);
            this.lblGeneralColors_NotInspectedSections.TabIndex = 18;
            this.lblGeneralColors_NotInspectedSections.Text = "Not inspected sections";
            // 
            // setGeneralColors_InspectedManholes
            // 
            this.setGeneralColors_InspectedManholes.Location = new System.Drawing.Point(220, 231);
            this.setGeneralColors_InspectedManholes.Name = "setGeneralColors_InspectedManholes";
            this.setGeneralColors_InspectedManholes.Size = new System.Drawing.Size(200, 21);
            this.setGeneralColors_InspectedManholes.TabIndex = 17;
            this.setGeneralColors_InspectedManholes.Text = "Control";
            // 
            // lblGeneralColors_InspectedManholes
            // 
            this.lblGeneralColors_InspectedManholes.AutoSize = true;
            this.lblGeneralColors_InspectedManholes.Location = new System.Drawing.Point(12, 235);
            this.lblGeneralColors_InspectedManholes.Name = "lblGeneralColors_InspectedManholes";
            this.lblGeneralColors_InspectedManholes.Size = new System.Drawing.Size(102, 13);
            this.lblGeneralColors_InspectedManholes.TabIndex = 16;
            this.lblGeneralColors_InspectedManholes.Text = "Inspected manholes";
            // 
            // setGeneralColors_DefaultRecord
            // 
            this.setGeneralColors_DefaultRecord.Location = new System.Drawing.Point(220, 204);
            this.setGeneralColors_DefaultRecord.Name = "setGeneralColors_DefaultRecord";
            this.setGeneralColors_DefaultRecord.Size = new System.Drawing.Size(200, 21);
            this.setGeneralColors_DefaultRecord.TabIndex = 15;
            this.setGeneralColors_DefaultRecord.Text = "Control";
            // 
            // lblGeneralColors_DefaultRecord
            // 
            this.lblGeneralColors_DefaultRecord.AutoSize = true;
            this.lblGeneralColors_DefaultRecord.Location = new System.Drawing.Point(12, 208);
            this.lblGeneralColors_DefaultRecord.Name = "lblGeneralColors_DefaultRecord";
            this.lblGeneralColors_DefaultRecord.Size = new System.Drawing.Size(78, 13);
            this.lblGeneralColors_DefaultRecord.TabIndex = 14;
            this.lblGeneralColors_DefaultRecord.Text = "Default list item";
            // 
            // setGeneralColors_SelectedRecord
            // 
            this.setGeneralColors_SelectedRecord.Location = new System.Drawing.Point(220, 176);
            this.setGeneralColors_SelectedRecord.Name = "setGeneralColors_SelectedRecord";
            this.setGeneralColors_SelectedRecord.Size = new System.Drawing.Size(200, 21);
            this.setGeneralColors_SelectedRecord.TabIndex = 13;
            this.setGeneralColors_SelectedRecord.Text = "Control";
            // 
            // lblGeneralColors_SelectedRecord
            // 
            this.lblGeneralColors_SelectedRecord.AutoSize = true;
            this.lblGeneralColors_SelectedRecord.Location = new System.Drawing.Point(12, 180);
            this.lblGeneralColors_SelectedRecord.Name = "lblGeneralColors_SelectedRecord";
            this.lblGeneralColors_SelectedRecord.Size = new System.Drawing.Size(86, 13);
            this.lblGeneralColors_SelectedRecord.TabIndex = 12;
            this.lblGeneralColors_SelectedRecord.Text = "Selected list item";
            // 
            // setGeneralColors_OpenContDefect
            // 
            this.setGeneralColors_OpenContDefect.Location = new System.Drawing.Point(220, 148);
            this.setGeneralColors_OpenContDefect.Name = "setGeneralColors_OpenContDefect";
            this.setGeneralColors_OpenContDefect.Size = new System.Drawing.Size(200, 21);
            this.setGeneralColors_OpenContDefect.TabIndex = 11;
            this.setGeneralColors_OpenContDefect.Text = "Control";
            // 
            // lblGeneralColors_OpenContDefect
            // 
            this.lblGeneralColors_OpenContDefect.AutoSize = true;
            this.lblGeneralColors_OpenContDefect.Location = new System.Drawing.Point(12, 152);
            this.lblGeneralColors_OpenContDefect.Name = "lblGeneralColors_OpenContDefect";
            this.lblGeneralColors_OpenContDefect.Size = new System.Drawing.Size(93, 13);
            this.lblGeneralColors_OpenContDefect.TabIndex = 10;
            this.lblGeneralColors_OpenContDefect.Text = "Open cont. defect";
            // 
            // setGeneralColors_Observations
            // 
            this.setGeneralColors_Observations.Location = new System.Drawing.Point(220, 120);
            this.setGeneralColors_Observations.Name = "setGeneralColors_Observations";
            this.setGeneralColors_Observations.Size = new System.Drawing.Size(200, 21);
            this.setGeneralColors_Observations.TabIndex = 9;
            this.setGeneralColors_Observations.Text = "Control";
            // 
            // lblGeneralColors_Observations
            // 
            this.lblGeneralColors_Observations.AutoSize = true;
            this.lblGeneralColors_Observations.Location = new System.Drawing.Point(12, 124);
            this.lblGeneralColors_Observations.Name = "lblGeneralColors_Observations";
            this.lblGeneralColors_Observations.Size = new System.Drawing.Size(69, 13);
            this.lblGeneralColors_Observations.TabIndex = 8;
            this.lblGeneralColors_Observations.Text = "Observations";
            // 
            // setGeneralColors_Nodes
            // 
            this.setGeneralColors_Nodes.Location = new System.Drawing.Point(220, 92);
            this.setGeneralColors_Nodes.Name = "setGeneralColors_Nodes";
            this.setGeneralColors_Nodes.Size = new System.Drawing.Size(200, 21);
            this.setGeneralColors_Nodes.TabIndex = 7;
            this.setGeneralColors_Nodes.Text = "Control";
            // 
            // lblGeneralColors_Nodes
            // 
            this.lblGeneralColors_Nodes.AutoSize = true;
            this.lblGeneralColors_Nodes.Location = new System.Drawing.Point(12, 96);
            this.lblGeneralColors_Nodes.Name = "lblGeneralColors_Nodes";
            this.lblGeneralColors_Nodes.Size = new System.Drawing.Size(53, 13);
            this.lblGeneralColors_Nodes.TabIndex = 6;
            this.lblGeneralColors_Nodes.Text = "Manholes";
            // 
            // setGeneralColors_Laterals
            // 
            this.setGeneralColors_Laterals.Location = new System.Drawing.Point(220, 64);
            this.setGeneralColors_Laterals.Name = "setGeneralColors_Laterals";
            this.setGeneralColors_Laterals.Size = new System.Drawing.Size(200, 21);
            this.setGeneralColors_Laterals.TabIndex = 5;
            this.setGeneralColors_Laterals.Text = "Control";
            // 
            // lblGeneralColors_Laterals
            // 
            this.lblGeneralColors_Laterals.AutoSize = true;
            this.lblGeneralColors_Laterals.Location = new System.Drawing.Point(12, 68);
            this.lblGeneralColors_Laterals.Name = "lblGeneralColors_Laterals";
            this.lblGeneralColors_Laterals.Size = new System.Drawing.Size(44, 13);
            this.lblGeneralColors_Laterals.TabIndex = 4;
            this.lblGeneralColors_Laterals.Text = "Laterals";
            // 
            // setGeneralColors_Sections
            // 
            this.setGeneralColors_Sections.Location = new System.Drawing.Point(220, 36);
            this.setGeneralColors_Sections.Name = "setGeneralColors_Sections";
            this.setGeneralColors_Sections.Size = new System.Drawing.Size(200, 21);
            this.setGeneralColors_Sections.TabIndex = 3;
            this.setGeneralColors_Sections.Text = "Control";
            // 
            // lblGeneralColors_Sections
            // 
            this.lblGeneralColors_Sections.AutoSize = true;
            this.lblGeneralColors_Sections.Location = new System.Drawing.Point(12, 40);
            this.lblGeneralColors_Sections.Name = "lblGeneralColors_Sections";
            this.lblGeneralColors_Sections.Size = new System.Drawing.Size(48, 13);
            this.lblGeneralColors_Sections.TabIndex = 2;
            this.lblGeneralColors_Sections.Text = "Sections";
            // 
            // setGeneralColors_RequiredFields
            // 
            this.setGeneralColors_RequiredFields.Location = new System.Drawing.Point(220, 8);
            this.setGeneralColors_RequiredFields.Name = "setGeneralColors_RequiredFields";
            this.setGeneralColors_RequiredFields.Size = new System.Drawing.Size(200, 21);
            this.setGeneralColors_RequiredFields.TabIndex = 1;
            this.setGeneralColors_RequiredFields.Text = "Control";
            // 
            // lblGeneralColors_RequiredFields
            // 
            this.lblGeneralColors_RequiredFields.AutoSize = true;
            this.lblGeneralColors_RequiredFields.Location = new System.Drawing.Point(12, 12);
            this.lblGeneralColors_RequiredFields.Name = "lblGeneralColors_RequiredFields";
            this.lblGeneralColors_RequiredFields.Size = new System.Drawing.Size(77, 13);
            this.lblGeneralColors_RequiredFields.TabIndex = 0;
            this.lblGeneralColors_RequiredFields.Text = "Required fields";
            //
            // themesTabPageControl
            //
            this.themesTabPageControl.Controls.Add(this.themeControlPanel);
            this.themesTabPageControl.Location = new System.Drawing.Point(-10000, -10000);
            this.themesTabPageControl.Name = "themesTabPageControl";
            this.themesTabPageControl.Size = new System.Drawing.Size(641, 610);
            //
            // autoNamingTabPageControl
            //
            this.autoNamingTabPageControl.Controls.Add(this.autoNamingFormatPanel);
            this.autoNamingTabPageControl.Location = new System.Drawing.Point(-10000, -10000);
            this.autoNamingTabPageControl.Name = "autoNamingTabPageControl";
            this.autoNamingTabPageControl.Size = new System.Drawing.Size(641, 610);
            //
            // autoNamingFormatPanel
            //
            this.autoNamingFormatPanel.AutoScroll = true;
            this.autoNamingFormatPanel.Location = new System.Drawing.Point(4, 4);
            this.autoNamingFormatPanel.Margin = new System.Windows.Forms.Padding(4);
            this.autoNamingFormatPanel.Name = "autoNamingFormatPanel";
            this.autoNamingFormatPanel.Size = new System.Drawing.Size(630, 160);
            this.autoNamingFormatPanel.TabIndex = 0;
            //
            // dataExchangeTabPageControl
            //
            this.dataExchangeTabPageControl.Controls.Add(this.setGeneralSettings_IgnoreReadOnlyAssets);
            this.dataExchangeTabPageControl.Controls.Add(this.setGeneralSettings_AttachPrintedPdf);
            this.dataExchangeTabPageControl.Controls.Add(this.cmdGeneralSettings_ReportGeneratorDataPath);
            this.dataExchangeTabPageControl.Controls.Add(this.setGeneralSettings_ReportGeneratorDataPath);
            this.dataExchangeTabPageControl.Controls.Add(this.lblReportGeneratorDataPath);
            this.dataExchangeTabPageControl.Controls.Add(this.setGeneralSettings_ImportIncompliteProjects);
            this.dataExchangeTabPageControl.Controls.Add(this.groupBoxDisclaimer);
            this.dataExchangeTabPageControl.Location = new System.Drawing.Point(-10000, -10000);
            this.dataExchangeTabPageControl.Name = "dataExchangeTabPageControl";
            this.dataExchangeTabPageControl.Size = new System.Drawing.Size(641, 610);
            //
            // setGeneralSettings_IgnoreReadOnlyAssets
            //
            this.setGeneralSettings_IgnoreReadOnlyAssets.AutoSize = true;
            this.setGeneralSettings_IgnoreReadOnlyAssets.Checked = true;
            this.setGeneralSettings_IgnoreReadOnlyAssets.CheckState = System.Windows.Forms.CheckState.Checked;
            this.setGeneralSettings_IgnoreReadOnlyAssets.Location = new System.Drawing.Point(3, 188);
            this.setGeneralSettings_IgnoreReadOnlyAssets.Name = "setGeneralSettings_IgnoreReadOnlyAssets";
            this.setGeneralSettings_IgnoreReadOnlyAssets.Size = new System.Drawing.Size(135, 17);
            this.setGeneralSettings_IgnoreReadOnlyAssets.TabIndex = 29;
            this.setGeneralSettings_IgnoreReadOnlyAssets.Text = "Ignore read only assets";
            this.setGeneralSettings_IgnoreReadOnlyAssets.UseVisualStyleBackColor = true;
            this.setGeneralSettings_IgnoreReadOnlyAssets.Visible = false;
            //
            // setGeneralSettings_AttachPrintedPdf
            //
            this.setGeneralSettings_AttachPrintedPdf.AutoSize = true;
            this.setGeneralSettings_AttachPrintedPdf.Location = new System.Drawing.Point(3, 132);
            this.setGeneralSettings_AttachPrintedPdf.Name = "setGeneralSettings_AttachPrintedPdf";
            this.setGeneralSettings_AttachPrintedPdf.Size = new System.Drawing.Size(362, 17);
            this.setGeneralSettings_AttachPrintedPdf.TabIndex = 28;
            this.setGeneralSettings_AttachPrintedPdf.Text = "Auto attach printed PDF inspection reports as pressure typed document";
            this.setGeneralSettings_AttachPrintedPdf.UseVisualStyleBackColor = true;
            //
            // cmdGeneralSettings_ReportGeneratorDataPath
            //
            this.cmdGeneralSettings_ReportGeneratorDataPath.Location = new System.Drawing.Point(162, 159);
            this.cmdGeneralSettings_ReportGeneratorDataPath.Name = "cmdGeneralSettings_ReportGeneratorDataPath";
            this.cmdGeneralSettings_ReportGeneratorDataPath.Size = new System.Drawing.Size(30, 23);
            this.cmdGeneralSettings_ReportGeneratorDataPath.TabIndex = 27;
            this.cmdGeneralSettings_ReportGeneratorDataPath.Text = "...";
            this.cmdGeneralSettings_ReportGeneratorDataPath.UseVisualStyleBackColor = true;
            //
            // setGeneralSettings_ReportGeneratorDataPath
            //
            this.setGeneralSettings_ReportGeneratorDataPath.Location = new System.Drawing.Point(198, 161);
            this.setGeneralSettings_ReportGeneratorDataPath.Name = "setGeneralSettings_ReportGeneratorDataPath";
            this.setGeneralSettings_ReportGeneratorDataPath.Size = new System.Drawing.Size(341, 20);
            this.setGeneralSettings_ReportGeneratorDataPath.TabIndex = 26;
            //
            // lblReportGeneratorDataPath
            //
            this.lblReportGeneratorDataPath.AutoSize = true;
            this.lblReportGeneratorDataPath.Location = new System.Drawing.Point(0, 164);
            this.lblReportGeneratorDataPath.Name = "lblReportGeneratorDataPath";
            this.lblReportGeneratorDataPath.Size = new System.Drawing.Size(154, 13);
            this.lblReportGeneratorDataPath.TabIndex = 25;
            this.lblReportGeneratorDataPath.Text = "Data path for Report Generator";
            //
            // setGeneralSettings_ImportIncompliteProjects
            //
            this.setGeneralSettings_ImportIncompliteProjects.AutoSize = true;
            this.setGeneralSettings_ImportIncompliteProjects.Location = new System.Drawing.Point(3, 109);
            this.setGeneralSettings_ImportIncompliteProjects.Name = "setGeneralSettings_ImportIncompliteProjects";
            this.setGeneralSettings_ImportIncompliteProjects.Size = new System.Drawing.Size(171, 17);
            this.setGeneralSettings_ImportIncompliteProjects.TabIndex = 24;
            this.setGeneralSettings_ImportIncompliteProjects.Text = "Allow incomplete project import";
            this.setGeneralSettings_ImportIncompliteProjects.UseVisualStyleBackColor = true;
            //
            // groupBoxDisclaimer
            //
            this.groupBoxDisclaimer.Controls.Add(this.btnRemoveDisclaimer);
            this.groupBoxDisclaimer.Controls.Add(this.btnEditDisclaimer);
            this.groupBoxDisclaimer.Controls.Add(this.cbxDisclaimerFile);
            this.groupBoxDisclaimer.Controls.Add(this.lblBackPageTemplate);
            this.groupBoxDisclaimer.Location = new System.Drawing.Point(3, 9);
            this.groupBoxDisclaimer.Name = "groupBoxDisclaimer";
            this.groupBoxDisclaimer.Size = new System.Drawing.Size(630, 71);
            this.groupBoxDisclaimer.TabIndex = 23;
            this.groupBoxDisclaimer.TabStop = false;
            this.groupBoxDisclaimer.Text = "Back Page";
            //
            // btnRemoveDisclaimer
            //
            this.btnRemoveDisclaimer.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.icon_1_Papierkorb;
            this.btnRemoveDisclaimer.Location = new System.Drawing.Point(584, 19);
            this.btnRemoveDisclaimer.Name = "btnRemoveDisclaimer";
            this.btnRemoveDisclaimer.Size = new System.Drawing.Size(40, 40);
            this.btnRemoveDisclaimer.TabIndex = 4;
            this.btnRemoveDisclaimer.UseVisualStyleBackColor = true;
            this.btnRemoveDisclaimer.Click += new System.EventHandler(this.btnRemoveDisclaimer_Click);
            //
            // btnEditDisclaimer
            //
            this.btnEditDisclaimer.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.icon_create_label;
            this.btnEditDisclaimer.Location = new System.Drawing.Point(538, 19);
            this.btnEditDisclaimer.Name = "btnEditDisclaimer";
            this.btnEditDisclaimer.Size = new System.Drawing.Size(40, 40);
            this.btnEditDisclaimer.TabIndex = 2;
            this.btnEditDisclaimer.UseVisualStyleBackColor = true;
            this.btnEditDisclaimer.Click += new System.EventHandler(this.btnEditDisclaimer_Click);
            //
            // cbxDisclaimerFile
            //
            this.cbxDisclaimerFile.FormattingEnabled = true;
            this.cbxDisclaimerFile.Location = new System.Drawing.Point(158, 30);
            this.cbxDisclaimerFile.Name = "cbxDisclaimerFile";
            this.cbxDisclaimerFile.Size = new System.Drawing.Size(374, 21);
            this.cbxDisclaimerFile.TabIndex = 1;
            this.cbxDisclaimerFile.SelectedIndexChanged += new System.EventHandler(this.cbxDisclaimerFile_SelectedIndexChanged);
            //
            // lblBackPageTemplate
            //
            this.lblBackPageTemplate.AutoSize = true;
            this.lblBackPageTemplate.Location = new System.Drawing.Point(6, 33);
            this.lblBackPageTemplate.Name = "lblBackPageTemplate";
            this.lblBackPageTemplate.Size = new System.Drawing.Size(113, 13);
            this.lblBackPageTemplate.TabIndex = 0;
            this.lblBackPageTemplate.Text = "Back Page Template: ";
            //
            // autoBackupTabPageControl
            //
            this.autoBackupTabPageControl.Controls.Add(this.setGeneralSettings_AutoBackup);
            this.autoBackupTabPageControl.Controls.Add(this.groupBoxAutoBackup);
            this.autoBackupTabPageControl.Location = new System.Drawing.Point(-10000, -10000);
            this.autoBackupTabPageControl.Name = "autoBackupTabPageControl";
            this.autoBackupTabPageControl.Size = new System.Drawing.Size(641, 610);
            //
            // setGeneralSettings_AutoBackup
            //
            this.setGeneralSettings_AutoBackup.AutoSize = true;
            this.setGeneralSettings_AutoBackup.Location = new System.Drawing.Point(20, 7);
            this.setGeneralSettings_AutoBackup.Name = "setGeneralSettings_AutoBackup";
            this.setGeneralSettings_AutoBackup.Size = new System.Drawing.Size(122, 17);
            this.setGeneralSettings_AutoBackup.TabIndex = 3;
            this.setGeneralSettings_AutoBackup.Text = "Enable auto backup";
            this.setGeneralSettings_AutoBackup.UseVisualStyleBackColor = true;
            //
            // groupBoxAutoBackup
            //
            this.groupBoxAutoBackup.Controls.Add(this.cmdGeneralSettings_AutoBackupDataPath);
            this.groupBoxAutoBackup.Controls.Add(this.setGeneralSettings_AutoBackupFolderPath);
            this.groupBoxAutoBackup.Controls.Add(this.lblGeneralSettings_AutoBackupDataPath);
            this.groupBoxAutoBackup.Controls.Add(this.lblGeneralBackup_Interval);
            this.groupBoxAutoBackup.Controls.Add(this.setGeneralSettings_AutoBackupIntervalType);
            this.groupBoxAutoBackup.Controls.Add(this.lblGeneralSettings_AutoBackupFilesCount);
            this.groupBoxAutoBackup.Controls.Add(this.lblGeneralSettings_AutoBackupFiles);
            this.groupBoxAutoBackup.Controls.Add(this.setGeneralSettings_AutoBackupFilesCount);
            this.groupBoxAutoBackup.Location = new System.Drawing.Point(12, 7);
            this.groupBoxAutoBackup.Name = "groupBoxAutoBackup";
            this.groupBoxAutoBackup.Size = new System.Drawing.Size(621, 203);
            this.groupBoxAutoBackup.TabIndex = 16;
            this.groupBoxAutoBackup.TabStop = false;
            //
            // cmdGeneralSettings_AutoBackupDataPath
            //
            this.cmdGeneralSettings_AutoBackupDataPath.Location = new System.Drawing.Point(564, 86);
            this.cmdGeneralSettings_AutoBackupDataPath.Name = "cmdGeneralSettings_AutoBackupDataPath";
            this.cmdGeneralSettings_AutoBackupDataPath.Size = new System.Drawing.Size(30, 22);
            this.cmdGeneralSettings_AutoBackupDataPath.TabIndex = 28;
            this.cmdGeneralSettings_AutoBackupDataPath.Text = "...";
            this.cmdGeneralSettings_AutoBackupDataPath.UseVisualStyleBackColor = true;
            //
            // setGeneralSettings_AutoBackupFolderPath
            //
            this.setGeneralSettings_AutoBackupFolderPath.Location = new System.Drawing.Point(193, 87);
            this.setGeneralSettings_AutoBackupFolderPath.Name = "setGeneralSettings_AutoBackupFolderPath";
            this.setGeneralSettings_AutoBackupFolderPath.Size = new System.Drawing.Size(364, 20);
            this.setGeneralSettings_AutoBackupFolderPath.TabIndex = 18;
            //
            // lblGeneralSettings_AutoBackupDataPath
            //
            this.lblGeneralSettings_AutoBackupDataPath.AutoSize = true;
            this.lblGeneralSettings_AutoBackupDataPath.Location = new System.Drawing.Point(24, 90);
            this.lblGeneralSettings_AutoBackupDataPath.Name = "lblGeneralSettings_AutoBackupDataPath";
            this.lblGeneralSettings_AutoBackupDataPath.Size = new System.Drawing.Size(84, 13);
            this.lblGeneralSettings_AutoBackupDataPath.TabIndex = 15;
            this.lblGeneralSettings_AutoBackupDataPath.Text = "Backup location";
            //
            // lblGeneralBackup_Interval
            //
            this.lblGeneralBackup_Interval.AutoSize = true;
            this.lblGeneralBackup_Interval.Location = new System.Drawing.Point(24, 24);
            this.lblGeneralBackup_Interval.MaximumSize = new System.Drawing.Size(150, 30);
            this.lblGeneralBackup_Interval.Name = "lblGeneralBackup_Interval";
            this.lblGeneralBackup_Interval.Size = new System.Drawing.Size(117, 13);
            this.lblGeneralBackup_Interval.TabIndex = 15;
            this.lblGeneralBackup_Interval.Text = "Interval of auto backup";
            //
            // setGeneralSettings_AutoBackupIntervalType
            //
            this.setGeneralSettings_AutoBackupIntervalType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.setGeneralSettings_AutoBackupIntervalType.Location = new System.Drawing.Point(193, 21);
            this.setGeneralSettings_AutoBackupIntervalType.Name = "setGeneralSettings_AutoBackupIntervalType";
            this.setGeneralSettings_AutoBackupIntervalType.Size = new System.Drawing.Size(364, 21);
            this.setGeneralSettings_AutoBackupIntervalType.TabIndex = 29;
            //
            // lblGeneralSettings_AutoBackupFilesCount
            //
            this.lblGeneralSettings_AutoBackupFilesCount.Location = new System.Drawing.Point(24, 58);
            this.lblGeneralSettings_AutoBackupFilesCount.Name = "lblGeneralSettings_AutoBackupFilesCount";
            this.lblGeneralSettings_AutoBackupFilesCount.Size = new System.Drawing.Size(100, 23);
            this.lblGeneralSettings_AutoBackupFilesCount.TabIndex = 30;
            this.lblGeneralSettings_AutoBackupFilesCount.Text = "Amount of backups";
            //
            // lblGeneralSettings_AutoBackupFiles
            //
            this.lblGeneralSettings_AutoBackupFiles.Location = new System.Drawing.Point(262, 56);
            this.lblGeneralSettings_AutoBackupFiles.Name = "lblGeneralSettings_AutoBackupFiles";
            this.lblGeneralSettings_AutoBackupFiles.Size = new System.Drawing.Size(100, 23);
            this.lblGeneralSettings_AutoBackupFiles.TabIndex = 31;
            this.lblGeneralSettings_AutoBackupFiles.Text = "backup files";
            //
            // setGeneralSettings_AutoBackupFilesCount
            //
            this.setGeneralSettings_AutoBackupFilesCount.Location = new System.Drawing.Point(193, 54);
            this.setGeneralSettings_AutoBackupFilesCount.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.setGeneralSettings_AutoBackupFilesCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.setGeneralSettings_AutoBackupFilesCount.Name = "setGeneralSettings_AutoBackupFilesCount";
            this.setGeneralSettings_AutoBackupFilesCount.Size = new System.Drawing.Size(68, 20);
            this.setGeneralSettings_AutoBackupFilesCount.TabIndex = 31;
            this.setGeneralSettings_AutoBackupFilesCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            //
            // ultraTabPageControl8
            // 
            this.ultraTabPageControl8.AutoScroll = true;
            this.ultraTabPageControl8.Controls.Add(this.panelOSDOverlaySettingsSaveCancel);
            this.ultraTabPageControl8.Controls.Add(this.setOSDOverlaySettings_ActiveConfig);
            this.ultraTabPageControl8.Controls.Add(this.lblOSDOverlaySettings_ActiveConfig);
            this.ultraTabPageControl8.Controls.Add(this.cmdOSDOverlaySettingsDelete);
            this.ultraTabPageControl8.Controls.Add(this.cmdOSDOverlaySettingsImport);
            this.ultraTabPageControl8.Controls.Add(this.cmdOSDOverlaySettingsCopy);
            this.ultraTabPageControl8.Controls.Add(this.cmdOSDOverlaySettingsNew);
            this.ultraTabPageControl8.Controls.Add(this.lstOSDOverlaySettingFiles);
            this.ultraTabPageControl8.Location = new System.Drawing.Point(1, 22);
            this.ultraTabPageControl8.Name = "ultraTabPageControl8";
            this.ultraTabPageControl8.Padding = new System.Windows.Forms.Padding(5);
            this.ultraTabPageControl8.Size = new System.Drawing.Size(625, 509);
            //
            // panelOSDOverlaySettingsSaveCancel
            //
            this.panelOSDOverlaySettingsSaveCancel.BackColor = System.Drawing.Color.Transparent;
            this.panelOSDOverlaySettingsSaveCancel.Controls.Add(this.cmdOSDOverlaySettingsCancel);
            this.panelOSDOverlaySettingsSaveCancel.Controls.Add(this.cmdOSDOverlaySettingsSave);
            this.panelOSDOverlaySettingsSaveCancel.Location = new System.Drawing.Point(208, 188);
            this.panelOSDOverlaySettingsSaveCancel.Name = "panelOSDOverlaySettingsSaveCancel";
            this.panelOSDOverlaySettingsSaveCancel.Size = new System.Drawing.Size(208, 264);
            this.panelOSDOverlaySettingsSaveCancel.TabIndex = 40;
            this.panelOSDOverlaySettingsSaveCancel.Visible = false;
            //
            // cmdOSDOverlaySettingsCancel
            //
            this.cmdOSDOverlaySettingsCancel.Location = new System.Drawing.Point(0, 36);
            this.cmdOSDOverlaySettingsCancel.Name = "cmdOSDOverlaySettingsCancel";
            this.cmdOSDOverlaySettingsCancel.Size = new System.Drawing.Size(152, 36);
            this.cmdOSDOverlaySettingsCancel.TabIndex = 41;
            this.cmdOSDOverlaySettingsCancel.Text = "Cancel";
            this.cmdOSDOverlaySettingsCancel.UseVisualStyleBackColor = true;
            this.cmdOSDOverlaySettingsCancel.Click += new System.EventHandler(this.cmdOSDOverlaySettingsCancel_Click);
            //
            // cmdOSDOverlaySettingsSave
            //
            this.cmdOSDOverlaySettingsSave.Location = new System.Drawing.Point(0, 0);
            this.cmdOSDOverlaySettingsSave.Name = "cmdOSDOverlaySettingsSave";
            this.cmdOSDOverlaySettingsSave.Size = new System.Drawing.Size(152, 36);
            this.cmdOSDOverlaySettingsSave.TabIndex = 40;
            this.cmdOSDOverlaySettingsSave.Text = "Save";
            this.cmdOSDOverlaySettingsSave.UseVisualStyleBackColor = true;
            this.cmdOSDOverlaySettingsSave.Click += new System.EventHandler(this.cmdOSDOverlaySettingsSave_Click);
            //
            // setOSDOverlaySettings_ActiveConfig
            //
            this.setOSDOverlaySettings_ActiveConfig.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.setOSDOverlaySettings_ActiveConfig.FormattingEnabled = true;
            this.setOSDOverlaySettings_ActiveConfig.Location = new System.Drawing.Point(208, 8);
            this.setOSDOverlaySettings_ActiveConfig.Name = "setOSDOverlaySettings_ActiveConfig";
            this.setOSDOverlaySettings_ActiveConfig.Size = new System.Drawing.Size(396, 21);
            this.setOSDOverlaySettings_ActiveConfig.TabIndex = 37;
            //
            // lblOSDOverlaySettings_ActiveConfig
            //
            this.lblOSDOverlaySettings_ActiveConfig.AutoSize = true;
            this.lblOSDOverlaySettings_ActiveConfig.Location = new System.Drawing.Point(12, 12);
            this.lblOSDOverlaySettings_ActiveConfig.Name = "lblOSDOverlaySettings_ActiveConfig";
            this.lblOSDOverlaySettings_ActiveConfig.Size = new System.Drawing.Size(137, 13);
            this.lblOSDOverlaySettings_ActiveConfig.TabIndex = 36;
            this.lblOSDOverlaySettings_ActiveConfig.Text = "Current active configuration";
            //
            // cmdOSDOverlaySettingsDelete
            //
            this.cmdOSDOverlaySettingsDelete.Location = new System.Drawing.Point(208, 144);
            this.cmdOSDOverlaySettingsDelete.Name = "cmdOSDOverlaySettingsDelete";
            this.cmdOSDOverlaySettingsDelete.Size = new System.Drawing.Size(152, 36);
            this.cmdOSDOverlaySettingsDelete.TabIndex = 7;
            this.cmdOSDOverlaySettingsDelete.Text = "Delete";
            this.cmdOSDOverlaySettingsDelete.UseVisualStyleBackColor = true;
            this.cmdOSDOverlaySettingsDelete.Click += new System.EventHandler(this.cmdOSDOverlaySettingsDelete_Click);
            //
            // cmdOSDOverlaySettingsImport
            //
            this.cmdOSDOverlaySettingsImport.Location = new System.Drawing.Point(208, 108);
            this.cmdOSDOverlaySettingsImport.Name = "cmdOSDOverlaySettingsImport";
            this.cmdOSDOverlaySettingsImport.Size = new System.Drawing.Size(152, 36);
            this.cmdOSDOverlaySettingsImport.TabIndex = 6;
            this.cmdOSDOverlaySettingsImport.Text = "Import";
            this.cmdOSDOverlaySettingsImport.UseVisualStyleBackColor = true;
            this.cmdOSDOverlaySettingsImport.Click += new System.EventHandler(this.cmdOSDOverlaySettingsImport_Click);
            //
            // cmdOSDOverlaySettingsCopy
            //
            this.cmdOSDOverlaySettingsCopy.Location = new System.Drawing.Point(208, 72);
            this.cmdOSDOverlaySettingsCopy.Name = "cmdOSDOverlaySettingsCopy";
            this.cmdOSDOverlaySettingsCopy.Size = new System.Drawing.Size(152, 36);
            this.cmdOSDOverlaySettingsCopy.TabIndex = 5;
            this.cmdOSDOverlaySettingsCopy.Text = "Copy";
            this.cmdOSDOverlaySettingsCopy.UseVisualStyleBackColor = true;
            this.cmdOSDOverlaySettingsCopy.Click += new System.EventHandler(this.cmdOSDOverlaySettingsCopy_Click);
            //
            // cmdOSDOverlaySettingsNew
            //
            this.cmdOSDOverlaySettingsNew.Location = new System.Drawing.Point(208, 36);
            this.cmdOSDOverlaySettingsNew.Name = "cmdOSDOverlaySettingsNew";
            this.cmdOSDOverlaySettingsNew.Size = new System.Drawing.Size(152, 36);
            this.cmdOSDOverlaySettingsNew.TabIndex = 4;
            this.cmdOSDOverlaySettingsNew.Text = "New";
            this.cmdOSDOverlaySettingsNew.UseVisualStyleBackColor = true;
            this.cmdOSDOverlaySettingsNew.Click += new System.EventHandler(this.cmdOSDOverlaySettingsNew_Click);
            //
            // lstOSDOverlaySettingFiles
            //
            this.lstOSDOverlaySettingFiles.FormattingEnabled = true;
            this.lstOSDOverlaySettingFiles.Location = new System.Drawing.Point(484, 40);
            this.lstOSDOverlaySettingFiles.Name = "lstOSDOverlaySettingFiles";
            this.lstOSDOverlaySettingFiles.Size = new System.Drawing.Size(300, 290);
            this.lstOSDOverlaySettingFiles.TabIndex = 0;
            this.lstOSDOverlaySettingFiles.Visible = false;
            // 
            // ultraTabPageControl9
            // 
            this.ultraTabPageControl9.AutoScroll = true;
            this.ultraTabPageControl9.Controls.Add(this.tabOSDOverlayProjectbar);
            this.ultraTabPageControl9.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl9.Name = "ultraTabPageControl9";
            this.ultraTabPageControl9.Padding = new System.Windows.Forms.Padding(5);
            this.ultraTabPageControl9.Size = new System.Drawing.Size(625, 509);
            // 
            // tabOSDOverlayProjectbar
            // 
            this.tabOSDOverlayProjectbar.Controls.Add(this.ultraTabSharedControlsPage3);
            this.tabOSDOverlayProjectbar.Controls.Add(this.ultraTabPageControl12);
            this.tabOSDOverlayProjectbar.Controls.Add(this.ultraTabPageControl13);
            this.tabOSDOverlayProjectbar.Controls.Add(this.ultraTabPageControl14);
            this.tabOSDOverlayProjectbar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabOSDOverlayProjectbar.Location = new System.Drawing.Point(5, 5);
            this.tabOSDOverlayProjectbar.Name = "tabOSDOverlayProjectbar";
            this.tabOSDOverlayProjectbar.SharedControlsPage = this.ultraTabSharedControlsPage3;
            this.tabOSDOverlayProjectbar.Size = new System.Drawing.Size(615, 499);
            this.tabOSDOverlayProjectbar.TabIndex = 0;
            ultraTab1.Key = "SEC";
            ultraTab1.TabPage = this.ultraTabPageControl12;
            ultraTab1.Text = "Section";
            ultraTab2.Key = "LAT";
            ultraTab2.TabPage = this.ultraTabPageControl13;
            ultraTab2.Text = "Lateral";
            ultraTab3.Key = "NOD";
            ultraTab3.TabPage = this.ultraTabPageControl14;
            ultraTab3.Text = "Manhole";
            this.tabOSDOverlayProjectbar.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3});
            this.tabOSDOverlayProjectbar.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.VisualStudio2005;
            // 
            // ultraTabSharedControlsPage3
            // 
            this.ultraTabSharedControlsPage3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage3.Name = "ultraTabSharedControlsPage3";
            this.ultraTabSharedControlsPage3.Size = new System.Drawing.Size(613, 476);
            // 
            // ultraTabPageControl10
            // 
            this.ultraTabPageControl10.AutoScroll = true;
            this.ultraTabPageControl10.Controls.Add(this.tabOSDOverlayObjectdata);
            this.ultraTabPageControl10.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl10.Name = "ultraTabPageControl10";
            this.ultraTabPageControl10.Padding = new System.Windows.Forms.Padding(5);
            this.ultraTabPageControl10.Size = new System.Drawing.Size(625, 509);
            // 
            // tabOSDOverlayObjectdata
            // 
            this.tabOSDOverlayObjectdata.Controls.Add(this.ultraTabSharedControlsPage4);
            this.tabOSDOverlayObjectdata.Controls.Add(this.ultraTabPageControl15);
            this.tabOSDOverlayObjectdata.Controls.Add(this.ultraTabPageControl16);
            this.tabOSDOverlayObjectdata.Controls.Add(this.ultraTabPageControl17);
            this.tabOSDOverlayObjectdata.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabOSDOverlayObjectdata.Location = new System.Drawing.Point(5, 5);
            this.tabOSDOverlayObjectdata.Name = "tabOSDOverlayObjectdata";
            this.tabOSDOverlayObjectdata.SharedControlsPage = this.ultraTabSharedControlsPage4;
            this.tabOSDOverlayObjectdata.Size = new System.Drawing.Size(615, 499);
            this.tabOSDOverlayObjectdata.TabIndex = 1;
            ultraTab4.Key = "SEC";
            ultraTab4.TabPage = this.ultraTabPageControl15;
            ultraTab4.Text = "Section";
            ultraTab5.Key = "LAT";
            ultraTab5.TabPage = this.ultraTabPageControl16;
            ultraTab5.Text = "Lateral";
            ultraTab6.Key = "NOD";
            ultraTab6.TabPage = this.ultraTabPageControl17;
            ultraTab6.Text = "Manhole";
            this.tabOSDOverlayObjectdata.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab4,
            ultraTab5,
            ultraTab6});
            this.tabOSDOverlayObjectdata.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.VisualStudio2005;
            // 
            // ultraTabSharedControlsPage4
            // 
            this.ultraTabSharedControlsPage4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage4.Name = "ultraTabSharedControlsPage4";
            this.ultraTabSharedControlsPage4.Size = new System.Drawing.Size(613, 476);
            // 
            // ultraTabPageControl1
            //
            this.ultraTabPageControl1.AutoScroll = true;
            this.ultraTabPageControl1.Controls.Add(this.generalSettingsTabControl);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(643, 633);
            //
            // generalSettingsTabControl
            //
            this.generalSettingsTabControl.Controls.Add(this.ultraTabSharedControlsPage5);
            this.generalSettingsTabControl.Controls.Add(this.generalTabPageControl);
            this.generalSettingsTabControl.Controls.Add(this.colorsTabPageControl);
            this.generalSettingsTabControl.Controls.Add(this.themesTabPageControl);
            this.generalSettingsTabControl.Controls.Add(this.autoNamingTabPageControl);
            this.generalSettingsTabControl.Controls.Add(this.dataExchangeTabPageControl);
            this.generalSettingsTabControl.Controls.Add(this.autoBackupTabPageControl);
            this.generalSettingsTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.generalSettingsTabControl.Location = new System.Drawing.Point(0, 0);
            this.generalSettingsTabControl.Name = "generalSettingsTabControl";
            this.generalSettingsTabControl.SharedControlsPage = this.ultraTabSharedControlsPage5;
            this.generalSettingsTabControl.Size = new System.Drawing.Size(643, 633);
            this.generalSettingsTabControl.TabIndex = 5;
            this.generalSettingsTabControl.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.TopLeft;
            tab_general.TabPage = this.generalTabPageControl;
            tab_general.Text = "General settings";
            tab_colors.TabPage = this.colorsTabPageControl;
            tab_colors.Text = "Colors";
            tab_themes.TabPage = this.themesTabPageControl;
            tab_themes.Text = "Themes";
            tab_autoNaming.TabPage = this.autoNamingTabPageControl;
            tab_autoNaming.Text = "Auto-naming (Section\\Lateral)";
            tab_dataExchange.TabPage = this.dataExchangeTabPageControl;
            tab_dataExchange.Text = "Data Exchange";
            tab_autoBackup.TabPage = this.autoBackupTabPageControl;
            tab_autoBackup.Text = "Backup";
            this.generalSettingsTabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            tab_general,
            tab_colors,
            tab_themes,
            tab_autoNaming,
            tab_dataExchange,
            tab_autoBackup});
            this.generalSettingsTabControl.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.VisualStudio2005;
            // 
            // ultraTabSharedControlsPage5
            // 
            this.ultraTabSharedControlsPage5.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage5.Name = "ultraTabSharedControlsPage5";
            this.ultraTabSharedControlsPage5.Size = new System.Drawing.Size(641, 610);
            //
            // ultraTabPageControl2
            //
            this.ultraTabPageControl2.AutoScroll = true;
            this.ultraTabPageControl2.Controls.Add(this.group0201);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(643, 633);
            this.group0201.Controls.Add(this.panel3);
            this.group0201.Dock = DockStyle.Top;
            this.group0201.Location = new System.Drawing.Point(0, 0);
            this.group0201.Name = "group0201";
            this.group0201.Size = new System.Drawing.Size(643, 467);
            this.group0201.TabIndex = 2;
            this.group0201.Text = "Live Video - Device";
            this.group0201.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.VisualStudio;

            this.panel3.Controls.Add(this.setGeneralSettings_VideoFollowTime);
            this.panel3.Controls.Add(this.lblVideoFollowTime);
            this.panel3.Controls.Add(this.setLiveVideo_ShowVideoPrompts);
            this.panel3.Controls.Add(this.setLiveVideo_LiveAudioMeter);
            this.panel3.Controls.Add(this.setGeneralSettings_PauseRec2PointLaser);
            this.panel3.Controls.Add(this.setGeneralSettings_DontAskToRestorePausedRecordingOnCameraMove);
            this.panel3.Controls.Add(this.setGeneralSettings_AutoAddCsPhotosForStartEndObservations);
            this.panel3.Controls.Add(this.setGeneralSettings_ObsSaveOSDFirst);
            this.panel3.Controls.Add(this.setGeneralSettings_PauseRecObsEntry);
            this.panel3.Controls.Add(this.setGeneralSettings_DontAskToStartRecordingOnInspectionStart);
            this.panel3.Controls.Add(this.setGeneralSettings_DontAskToEndRecordingOnInspectionEnd);
            this.panel3.Controls.Add(this.cmdLiveVideo_ResetSettings);
            this.panel3.Controls.Add(this.setLiveVideo_ActivateOCR);
            this.panel3.Controls.Add(this.configureOCRBtn);
            this.panel3.Controls.Add(this.cmdLiveVideo_SelectVideoPlayer);
            this.panel3.Controls.Add(this.setLiveVideo_Autostart);
            this.panel3.Controls.Add(this.cmdLiveVideo_ConfigDevice);
            this.panel3.Controls.Add(this.setLiveVideo_UseDevice);
            this.panel3.Controls.Add(this.lblLiveVideo_UseDevice);
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(3, 16);
            this.panel3.Name = "panel3";
            this.panel3.AutoSize = true;
            this.panel3.TabIndex = 0;
            this.setGeneralSettings_VideoFollowTime.Location = new System.Drawing.Point(150, 424);
            this.setGeneralSettings_VideoFollowTime.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.setGeneralSettings_VideoFollowTime.Name = "setGeneralSettings_VideoFollowTime";
            this.setGeneralSettings_VideoFollowTime.Size = new System.Drawing.Size(66, 20);
            this.setGeneralSettings_VideoFollowTime.TabIndex = 15;
            this.setGeneralSettings_VideoFollowTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.setGeneralSettings_VideoFollowTime.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.lblVideoFollowTime.AutoSize = true;
            this.lblVideoFollowTime.Location = new System.Drawing.Point(5, 426);
            this.lblVideoFollowTime.Name = "lblVideoFollowTime";
            this.lblVideoFollowTime.Size = new System.Drawing.Size(139, 13);
            this.lblVideoFollowTime.TabIndex = 14;
            this.lblVideoFollowTime.Text = "Video follow-up time (0-60s):";
            this.setLiveVideo_ShowVideoPrompts.AutoSize = true;
            this.setLiveVideo_ShowVideoPrompts.Location = new System.Drawing.Point(8, 381);
            this.setLiveVideo_ShowVideoPrompts.Name = "setLiveVideo_ShowVideoPrompts";
            this.setLiveVideo_ShowVideoPrompts.Size = new System.Drawing.Size(122, 17);
            this.setLiveVideo_ShowVideoPrompts.TabIndex = 13;
            this.setLiveVideo_ShowVideoPrompts.Text = "Show video prompts";
            this.setLiveVideo_ShowVideoPrompts.UseVisualStyleBackColor = true;
            this.setGeneralSettings_PauseRec2PointLaser.AutoSize = true;
            this.setGeneralSettings_PauseRec2PointLaser.Location = new System.Drawing.Point(8, 249);
            this.setGeneralSettings_PauseRec2PointLaser.Name = "setGeneralSettings_PauseRec2PointLaser";
            this.setGeneralSettings_PauseRec2PointLaser.Size = new System.Drawing.Size(299, 17);
            this.setGeneralSettings_PauseRec2PointLaser.TabIndex = 12;
            this.setGeneralSettings_PauseRec2PointLaser.Text = "Pause video recording when starting 2 point measurement";
            this.setGeneralSettings_PauseRec2PointLaser.UseVisualStyleBackColor = true;
            this.setGeneralSettings_DontAskToRestorePausedRecordingOnCameraMove.AutoSize = true;
            this.setGeneralSettings_DontAskToRestorePausedRecordingOnCameraMove.Location = new System.Drawing.Point(8, 293);
            this.setGeneralSettings_DontAskToRestorePausedRecordingOnCameraMove.Name = "setGeneralSettings_DontAskToRestorePausedRecordingOnCameraMove";
            this.setGeneralSettings_DontAskToRestorePausedRecordingOnCameraMove.Size = new System.Drawing.Size(285, 17);
            this.setGeneralSettings_DontAskToRestorePausedRecordingOnCameraMove.TabIndex = 11;
            this.setGeneralSettings_DontAskToRestorePausedRecordingOnCameraMove.Text = "Don't ask to restore paused recording on camera move";
            this.setGeneralSettings_DontAskToRestorePausedRecordingOnCameraMove.UseVisualStyleBackColor = true;
            this.setGeneralSettings_AutoAddCsPhotosForStartEndObservations.AutoSize = true;
            this.setGeneralSettings_AutoAddCsPhotosForStartEndObservations.Location = new System.Drawing.Point(8, 403);
            this.setGeneralSettings_AutoAddCsPhotosForStartEndObservations.Name = "setGeneralSettings_AutoAddCsPhotosForStartEndObservations";
            this.setGeneralSettings_AutoAddCsPhotosForStartEndObservations.Size = new System.Drawing.Size(305, 17);
            this.setGeneralSettings_AutoAddCsPhotosForStartEndObservations.TabIndex = 10;
            this.setGeneralSettings_AutoAddCsPhotosForStartEndObservations.Text = "Auto add CleverScan photos for start and end observations";
            this.setGeneralSettings_AutoAddCsPhotosForStartEndObservations.UseVisualStyleBackColor = true;
            this.setGeneralSettings_ObsSaveOSDFirst.AutoSize = true;
            this.setGeneralSettings_ObsSaveOSDFirst.Location = new System.Drawing.Point(8, 359);
            this.setGeneralSettings_ObsSaveOSDFirst.Name = "setGeneralSettings_ObsSaveOSDFirst";
            this.setGeneralSettings_ObsSaveOSDFirst.Size = new System.Drawing.Size(110, 17);
            this.setGeneralSettings_ObsSaveOSDFirst.TabIndex = 9;
            this.setGeneralSettings_ObsSaveOSDFirst.Text = "Preview OSD text";
            this.setGeneralSettings_ObsSaveOSDFirst.UseVisualStyleBackColor = true;
            this.setLiveVideo_LiveAudioMeter.AutoSize = true;
            this.setLiveVideo_LiveAudioMeter.Location = new System.Drawing.Point(8, 227);
            this.setLiveVideo_LiveAudioMeter.Name = "setLiveVideo_LiveAudioMeter";
            this.setLiveVideo_LiveAudioMeter.Size = new System.Drawing.Size(260, 17);
            this.setLiveVideo_LiveAudioMeter.TabIndex = 8;
            this.setLiveVideo_LiveAudioMeter.Text = "Show microphone volume level meter";
            this.setLiveVideo_LiveAudioMeter.UseVisualStyleBackColor = true;
            this.setGeneralSettings_PauseRecObsEntry.AutoSize = true;
            this.setGeneralSettings_PauseRecObsEntry.Location = new System.Drawing.Point(8, 271);
            this.setGeneralSettings_PauseRecObsEntry.Name = "setGeneralSettings_PauseRecObsEntry";
            this.setGeneralSettings_PauseRecObsEntry.Size = new System.Drawing.Size(260, 17);
            this.setGeneralSettings_PauseRecObsEntry.TabIndex = 8;
            this.setGeneralSettings_PauseRecObsEntry.Text = "Pause video recording when entering observation";
            this.setGeneralSettings_PauseRecObsEntry.UseVisualStyleBackColor = true;
            this.setGeneralSettings_PauseRecObsEntry.CheckedChanged += new System.EventHandler(this.setGeneralSettings_PauseRecObsEntry_CheckedChanged);
            this.setGeneralSettings_DontAskToStartRecordingOnInspectionStart.AutoSize = true;
            this.setGeneralSettings_DontAskToStartRecordingOnInspectionStart.Location = new System.Drawing.Point(8, 315);
            this.setGeneralSettings_DontAskToStartRecordingOnInspectionStart.Name = "setGeneralSettings_DontAskToStartRecordingOnInspectionStart";
            this.setGeneralSettings_DontAskToStartRecordingOnInspectionStart.Size = new System.Drawing.Size(242, 17);
            this.setGeneralSettings_DontAskToStartRecordingOnInspectionStart.TabIndex = 11;
            this.setGeneralSettings_DontAskToStartRecordingOnInspectionStart.Text = "Don't ask to start recording on inspection start";
            this.setGeneralSettings_DontAskToStartRecordingOnInspectionStart.UseVisualStyleBackColor = true;
            this.setGeneralSettings_DontAskToEndRecordingOnInspectionEnd.AutoSize = true;
            this.setGeneralSettings_DontAskToEndRecordingOnInspectionEnd.Location = new System.Drawing.Point(8, 337);
            this.setGeneralSettings_DontAskToEndRecordingOnInspectionEnd.Name = "setGeneralSettings_DontAskToEndRecordingOnInspectionEnd";
            this.setGeneralSettings_DontAskToEndRecordingOnInspectionEnd.Size = new System.Drawing.Size(238, 17);
            this.setGeneralSettings_DontAskToEndRecordingOnInspectionEnd.TabIndex = 11;
            this.setGeneralSettings_DontAskToEndRecordingOnInspectionEnd.Text = "Don't ask to end recording on inspection end";
            this.setGeneralSettings_DontAskToEndRecordingOnInspectionEnd.UseVisualStyleBackColor = true;
            this.cmdLiveVideo_ResetSettings.Location = new System.Drawing.Point(8, 88);
            this.cmdLiveVideo_ResetSettings.Name = "cmdLiveVideo_ResetSettings";
            this.cmdLiveVideo_ResetSettings.Size = new System.Drawing.Size(208, 36);
            this.cmdLiveVideo_ResetSettings.TabIndex = 7;
            this.cmdLiveVideo_ResetSettings.Text = "Reset Settings";
            this.cmdLiveVideo_ResetSettings.UseVisualStyleBackColor = true;
            this.cmdLiveVideo_ResetSettings.Click += new System.EventHandler(this.cmdLiveVideo_ResetSettings_Click);
            this.setLiveVideo_ActivateOCR.AutoSize = true;
            this.setLiveVideo_ActivateOCR.Location = new System.Drawing.Point(220, 180);
            this.setLiveVideo_ActivateOCR.Name = "setLiveVideo_ActivateOCR";
            this.setLiveVideo_ActivateOCR.Size = new System.Drawing.Size(91, 17);
            this.setLiveVideo_ActivateOCR.TabIndex = 6;
            this.setLiveVideo_ActivateOCR.Text = "Activate OCR";
            this.setLiveVideo_ActivateOCR.UseVisualStyleBackColor = true;
            this.setLiveVideo_ActivateOCR.CheckedChanged += new System.EventHandler(this.setLiveVideo_ActivateOCR_CheckedChanged);
            this.configureOCRBtn.Location = new System.Drawing.Point(8, 174);
            this.configureOCRBtn.Name = "configureOCRBtn";
            this.configureOCRBtn.Size = new System.Drawing.Size(208, 36);
            this.configureOCRBtn.TabIndex = 5;
            this.configureOCRBtn.Text = "Configure OCR";
            this.configureOCRBtn.UseVisualStyleBackColor = true;
            this.configureOCRBtn.Click += new System.EventHandler(this.configureOCRBtn_Click);
            this.cmdLiveVideo_SelectVideoPlayer.Location = new System.Drawing.Point(8, 131);
            this.cmdLiveVideo_SelectVideoPlayer.Name = "cmdLiveVideo_SelectVideoPlayer";
            this.cmdLiveVideo_SelectVideoPlayer.Size = new System.Drawing.Size(208, 39);
            this.cmdLiveVideo_SelectVideoPlayer.TabIndex = 4;
            this.cmdLiveVideo_SelectVideoPlayer.Text = "Select default video player";
            this.cmdLiveVideo_SelectVideoPlayer.UseVisualStyleBackColor = true;
            this.cmdLiveVideo_SelectVideoPlayer.Click += new System.EventHandler(this.cmdLiveVideo_SelectVideoPlayer_Click);
            this.setLiveVideo_Autostart.AutoSize = true;
            this.setLiveVideo_Autostart.Location = new System.Drawing.Point(220, 132);
            this.setLiveVideo_Autostart.Name = "setLiveVideo_Autostart";
            this.setLiveVideo_Autostart.Size = new System.Drawing.Size(121, 17);
            this.setLiveVideo_Autostart.TabIndex = 3;
            this.setLiveVideo_Autostart.Text = "Autostart Live Video";
            this.setLiveVideo_Autostart.UseVisualStyleBackColor = true;
            this.cmdLiveVideo_ConfigDevice.Enabled = false;
            this.cmdLiveVideo_ConfigDevice.Location = new System.Drawing.Point(8, 48);
            this.cmdLiveVideo_ConfigDevice.Name = "cmdLiveVideo_ConfigDevice";
            this.cmdLiveVideo_ConfigDevice.Size = new System.Drawing.Size(208, 36);
            this.cmdLiveVideo_ConfigDevice.TabIndex = 2;
            this.cmdLiveVideo_ConfigDevice.Text = "Configure Device";
            this.cmdLiveVideo_ConfigDevice.UseVisualStyleBackColor = true;
            this.cmdLiveVideo_ConfigDevice.Click += new System.EventHandler(this.cmdLiveVideo_ConfigDevice_Click);
            this.setLiveVideo_UseDevice.FormattingEnabled = true;
            this.setLiveVideo_UseDevice.Location = new System.Drawing.Point(220, 8);
            this.setLiveVideo_UseDevice.Name = "setLiveVideo_UseDevice";
            this.setLiveVideo_UseDevice.Size = new System.Drawing.Size(232, 56);
            this.setLiveVideo_UseDevice.TabIndex = 1;
            this.lblLiveVideo_UseDevice.AutoSize = true;
            this.lblLiveVideo_UseDevice.Location = new System.Drawing.Point(12, 12);
            this.lblLiveVideo_UseDevice.Name = "lblLiveVideo_UseDevice";
            this.lblLiveVideo_UseDevice.Size = new System.Drawing.Size(61, 13);
            this.lblLiveVideo_UseDevice.TabIndex = 0;
            this.lblLiveVideo_UseDevice.Text = "Use device";
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.AutoScroll = true;
            this.ultraTabPageControl3.Controls.Add(this.group0302);
            this.ultraTabPageControl3.Controls.Add(this.group0301);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(643, 633);
            // 
            // group0302
            // 
            this.group0302.Controls.Add(this.panel9);
            this.group0302.Dock = DockStyle.Fill;
            this.group0302.Location = new System.Drawing.Point(0, 72);
            this.group0302.Name = "group0302";
            this.group0302.Size = new System.Drawing.Size(643, 561);
            this.group0302.TabIndex = 2;
            this.group0302.Text = "OSD - Overlay settings";
            this.group0302.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.VisualStudio;
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.tabOSDOverlaySettings);
            this.panel9.Dock = DockStyle.Fill;
            this.panel9.Location = new System.Drawing.Point(3, 16);
            this.panel9.Name = "panel9";
            this.panel9.Padding = new System.Windows.Forms.Padding(5);
            this.panel9.Size = new System.Drawing.Size(637, 542);
            this.panel9.TabIndex = 0;
            // 
            // tabOSDOverlaySettings
            // 
            this.tabOSDOverlaySettings.Controls.Add(this.ultraTabSharedControlsPage2);
            this.tabOSDOverlaySettings.Controls.Add(this.ultraTabPageControl8);
            this.tabOSDOverlaySettings.Controls.Add(this.ultraTabPageControl9);
            this.tabOSDOverlaySettings.Controls.Add(this.ultraTabPageControl10);
            this.tabOSDOverlaySettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabOSDOverlaySettings.Location = new System.Drawing.Point(5, 5);
            this.tabOSDOverlaySettings.Name = "tabOSDOverlaySettings";
            this.tabOSDOverlaySettings.SharedControlsPage = this.ultraTabSharedControlsPage2;
            this.tabOSDOverlaySettings.Size = new System.Drawing.Size(627, 532);
            this.tabOSDOverlaySettings.TabIndex = 0;
            ultraTab37.Key = "CONFIGURATIONS";
            ultraTab37.TabPage = this.ultraTabPageControl8;
            ultraTab37.Text = "Configurations";
            ultraTab38.Key = "PROJECTBAR";
            ultraTab38.TabPage = this.ultraTabPageControl9;
            ultraTab38.Text = "Project bar";
            ultraTab39.Key = "OBJECTDATA";
            ultraTab39.TabPage = this.ultraTabPageControl10;
            ultraTab39.Text = "Object data";
            this.tabOSDOverlaySettings.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab37,
            ultraTab38,
            ultraTab39});
            this.tabOSDOverlaySettings.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.VisualStudio2005;
            // 
            // ultraTabSharedControlsPage2
            //
            this.ultraTabSharedControlsPage2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage2.Name = "ultraTabSharedControlsPage2";
            this.ultraTabSharedControlsPage2.Size = new System.Drawing.Size(625, 509);
            //
            // group0301
            //
            this.group0301.Controls.Add(this.panel6);
            this.group0301.Dock = DockStyle.Top;
            this.group0301.Location = new System.Drawing.Point(0, 0);
        }
        #endregion
    }
}
