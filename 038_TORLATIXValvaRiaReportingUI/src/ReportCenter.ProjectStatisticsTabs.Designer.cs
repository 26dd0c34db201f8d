namespace TORLATIX.ValvaRia.Reporting.UI
{
    public partial class ReportCenter : System.Windows.Forms.Form
    {
        private void InitializeComponentPart2()
        {
            this.uTabPageStatisticsMaterial.Size = new System.Drawing.Size(1348, 1039);
            // 
            // cmbReportFile_StatMaterial
            // 
            this.cmbReportFile_StatMaterial.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReportFile_StatMaterial.FormattingEnabled = true;
            this.cmbReportFile_StatMaterial.Location = new System.Drawing.Point(236, 30);
            this.cmbReportFile_StatMaterial.Margin = new System.Windows.Forms.Padding(6);
            this.cmbReportFile_StatMaterial.Name = "cmbReportFile_StatMaterial";
            this.cmbReportFile_StatMaterial.Size = new System.Drawing.Size(798, 32);
            this.cmbReportFile_StatMaterial.Sorted = true;
            this.cmbReportFile_StatMaterial.TabIndex = 27;
            // 
            // lblReportFile_StatMaterial
            // 
            this.lblReportFile_StatMaterial.AutoSize = true;
            this.lblReportFile_StatMaterial.Location = new System.Drawing.Point(70, 35);
            this.lblReportFile_StatMaterial.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblReportFile_StatMaterial.Name = "lblReportFile_StatMaterial";
            this.lblReportFile_StatMaterial.Size = new System.Drawing.Size(104, 25);
            this.lblReportFile_StatMaterial.TabIndex = 26;
            this.lblReportFile_StatMaterial.Text = "Report file:";
            // 
            // uTabPageStatisticsInspected
            // 
            this.uTabPageStatisticsInspected.Controls.Add(this.cmbReportFile_StatInspected);
            this.uTabPageStatisticsInspected.Controls.Add(this.lblReportFile_StatInspected);
            this.uTabPageStatisticsInspected.Location = new System.Drawing.Point(-10000, -10000);
            this.uTabPageStatisticsInspected.Margin = new System.Windows.Forms.Padding(6);
            this.uTabPageStatisticsInspected.Name = "uTabPageStatisticsInspected";
            this.uTabPageStatisticsInspected.Size = new System.Drawing.Size(1348, 1039);
            // 
            // cmbReportFile_StatInspected
            // 
            this.cmbReportFile_StatInspected.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReportFile_StatInspected.FormattingEnabled = true;
            this.cmbReportFile_StatInspected.Location = new System.Drawing.Point(236, 30);
            this.cmbReportFile_StatInspected.Margin = new System.Windows.Forms.Padding(6);
            this.cmbReportFile_StatInspected.Name = "cmbReportFile_StatInspected";
            this.cmbReportFile_StatInspected.Size = new System.Drawing.Size(798, 32);
            this.cmbReportFile_StatInspected.Sorted = true;
            this.cmbReportFile_StatInspected.TabIndex = 29;
            // 
            // lblReportFile_StatInspected
            // 
            this.lblReportFile_StatInspected.AutoSize = true;
            this.lblReportFile_StatInspected.Location = new System.Drawing.Point(70, 35);
            this.lblReportFile_StatInspected.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblReportFile_StatInspected.Name = "lblReportFile_StatInspected";
            this.lblReportFile_StatInspected.Size = new System.Drawing.Size(104, 25);
            this.lblReportFile_StatInspected.TabIndex = 28;
            this.lblReportFile_StatInspected.Text = "Report file:";
            // 
            // uTabPageStatisticsWaterProtectionZone
            // 
            this.uTabPageStatisticsWaterProtectionZone.Controls.Add(this.cmbReportFile_StatWaterProtectionZone);
            this.uTabPageStatisticsWaterProtectionZone.Controls.Add(this.lblReportFile_StatWaterProtectionZone);
            this.uTabPageStatisticsWaterProtectionZone.Location = new System.Drawing.Point(-10000, -10000);
            this.uTabPageStatisticsWaterProtectionZone.Margin = new System.Windows.Forms.Padding(6);
            this.uTabPageStatisticsWaterProtectionZone.Name = "uTabPageStatisticsWaterProtectionZone";
            this.uTabPageStatisticsWaterProtectionZone.Size = new System.Drawing.Size(1348, 1039);
            // 
            // cmbReportFile_StatWaterProtectionZone
            // 
            this.cmbReportFile_StatWaterProtectionZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReportFile_StatWaterProtectionZone.FormattingEnabled = true;
            this.cmbReportFile_StatWaterProtectionZone.Location = new System.Drawing.Point(236, 30);
            this.cmbReportFile_StatWaterProtectionZone.Margin = new System.Windows.Forms.Padding(6);
            this.cmbReportFile_StatWaterProtectionZone.Name = "cmbReportFile_StatWaterProtectionZone";
            this.cmbReportFile_StatWaterProtectionZone.Size = new System.Drawing.Size(798, 32);
            this.cmbReportFile_StatWaterProtectionZone.Sorted = true;
            this.cmbReportFile_StatWaterProtectionZone.TabIndex = 33;
            // 
            // lblReportFile_StatWaterProtectionZone
            // 
            this.lblReportFile_StatWaterProtectionZone.AutoSize = true;
            this.lblReportFile_StatWaterProtectionZone.Location = new System.Drawing.Point(70, 35);
            this.lblReportFile_StatWaterProtectionZone.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblReportFile_StatWaterProtectionZone.Name = "lblReportFile_StatWaterProtectionZone";
            this.lblReportFile_StatWaterProtectionZone.Size = new System.Drawing.Size(104, 25);
            this.lblReportFile_StatWaterProtectionZone.TabIndex = 32;
            this.lblReportFile_StatWaterProtectionZone.Text = "Report file:";
            // 
            // uTabPageStatisticsProfile
            // 
            this.uTabPageStatisticsProfile.Controls.Add(this.cmbReportFile_StatProfile);
            this.uTabPageStatisticsProfile.Controls.Add(this.lblReportFile_StatProfile);
            this.uTabPageStatisticsProfile.Location = new System.Drawing.Point(-10000, -10000);
            this.uTabPageStatisticsProfile.Margin = new System.Windows.Forms.Padding(6);
            this.uTabPageStatisticsProfile.Name = "uTabPageStatisticsProfile";
            this.uTabPageStatisticsProfile.Size = new System.Drawing.Size(1348, 1039);
            // 
            // cmbReportFile_StatProfile
            // 
            this.cmbReportFile_StatProfile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReportFile_StatProfile.FormattingEnabled = true;
            this.cmbReportFile_StatProfile.Location = new System.Drawing.Point(236, 30);
            this.cmbReportFile_StatProfile.Margin = new System.Windows.Forms.Padding(6);
            this.cmbReportFile_StatProfile.Name = "cmbReportFile_StatProfile";
            this.cmbReportFile_StatProfile.Size = new System.Drawing.Size(798, 32);
            this.cmbReportFile_StatProfile.Sorted = true;
            this.cmbReportFile_StatProfile.TabIndex = 37;
            // 
            // lblReportFile_StatProfile
            // 
            this.lblReportFile_StatProfile.AutoSize = true;
            this.lblReportFile_StatProfile.Location = new System.Drawing.Point(70, 35);
            this.lblReportFile_StatProfile.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblReportFile_StatProfile.Name = "lblReportFile_StatProfile";
            this.lblReportFile_StatProfile.Size = new System.Drawing.Size(104, 25);
            this.lblReportFile_StatProfile.TabIndex = 36;
            this.lblReportFile_StatProfile.Text = "Report file:";
            // 
            // uTabPageStatisticsClassification
            // 
            this.uTabPageStatisticsClassification.Controls.Add(this.grpBoxDetails_StatClassification);
            this.uTabPageStatisticsClassification.Controls.Add(this.lblDetails_StatClassification);
            this.uTabPageStatisticsClassification.Controls.Add(this.cmbReportFile_StatClassification);
            this.uTabPageStatisticsClassification.Controls.Add(this.lblReportFile_StatClassification);
            this.uTabPageStatisticsClassification.Location = new System.Drawing.Point(-10000, -10000);
            this.uTabPageStatisticsClassification.Margin = new System.Windows.Forms.Padding(6);
            this.uTabPageStatisticsClassification.Name = "uTabPageStatisticsClassification";
            this.uTabPageStatisticsClassification.Size = new System.Drawing.Size(1348, 1039);
            // 
            // grpBoxDetails_StatClassification
            // 
            this.grpBoxDetails_StatClassification.BackColor = System.Drawing.Color.Transparent;
            this.grpBoxDetails_StatClassification.Controls.Add(this.rbHighestGradeStatClassification);
            this.grpBoxDetails_StatClassification.Controls.Add(this.rbFinalScoreAutoStatClassification);
            this.grpBoxDetails_StatClassification.Controls.Add(this.rbFinalGradeAutoStatClassification);
            this.grpBoxDetails_StatClassification.Location = new System.Drawing.Point(236, 74);
            this.grpBoxDetails_StatClassification.Margin = new System.Windows.Forms.Padding(6);
            this.grpBoxDetails_StatClassification.Name = "grpBoxDetails_StatClassification";
            this.grpBoxDetails_StatClassification.Padding = new System.Windows.Forms.Padding(6);
            this.grpBoxDetails_StatClassification.Size = new System.Drawing.Size(610, 172);
            this.grpBoxDetails_StatClassification.TabIndex = 43;
            this.grpBoxDetails_StatClassification.TabStop = false;
            // 
            // rbHighestGradeStatClassification
            // 
            this.rbHighestGradeStatClassification.AutoSize = true;
            this.rbHighestGradeStatClassification.Location = new System.Drawing.Point(11, 120);
            this.rbHighestGradeStatClassification.Margin = new System.Windows.Forms.Padding(6);
            this.rbHighestGradeStatClassification.Name = "rbHighestGradeStatClassification";
            this.rbHighestGradeStatClassification.Size = new System.Drawing.Size(157, 29);
            this.rbHighestGradeStatClassification.TabIndex = 2;
            this.rbHighestGradeStatClassification.TabStop = true;
            this.rbHighestGradeStatClassification.Text = "HighestGrade";
            this.rbHighestGradeStatClassification.UseVisualStyleBackColor = true;
            // 
            // rbFinalScoreAutoStatClassification
            // 
            this.rbFinalScoreAutoStatClassification.AutoSize = true;
            this.rbFinalScoreAutoStatClassification.Location = new System.Drawing.Point(11, 78);
            this.rbFinalScoreAutoStatClassification.Margin = new System.Windows.Forms.Padding(6);
            this.rbFinalScoreAutoStatClassification.Name = "rbFinalScoreAutoStatClassification";
            this.rbFinalScoreAutoStatClassification.Size = new System.Drawing.Size(172, 29);
            this.rbFinalScoreAutoStatClassification.TabIndex = 1;
            this.rbFinalScoreAutoStatClassification.TabStop = true;
            this.rbFinalScoreAutoStatClassification.Text = "FinalScoreAuto";
            this.rbFinalScoreAutoStatClassification.UseVisualStyleBackColor = true;
            // 
            // rbFinalGradeAutoStatClassification
            // 
            this.rbFinalGradeAutoStatClassification.AutoSize = true;
            this.rbFinalGradeAutoStatClassification.Location = new System.Drawing.Point(11, 35);
            this.rbFinalGradeAutoStatClassification.Margin = new System.Windows.Forms.Padding(6);
            this.rbFinalGradeAutoStatClassification.Name = "rbFinalGradeAutoStatClassification";
            this.rbFinalGradeAutoStatClassification.Size = new System.Drawing.Size(174, 29);
            this.rbFinalGradeAutoStatClassification.TabIndex = 0;
            this.rbFinalGradeAutoStatClassification.TabStop = true;
            this.rbFinalGradeAutoStatClassification.Text = "FinalGradeAuto";
            this.rbFinalGradeAutoStatClassification.UseVisualStyleBackColor = true;
            // 
            // lblDetails_StatClassification
            // 
            this.lblDetails_StatClassification.AutoSize = true;
            this.lblDetails_StatClassification.BackColor = System.Drawing.Color.Transparent;
            this.lblDetails_StatClassification.Location = new System.Drawing.Point(70, 94);
            this.lblDetails_StatClassification.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblDetails_StatClassification.Name = "lblDetails_StatClassification";
            this.lblDetails_StatClassification.Size = new System.Drawing.Size(77, 25);
            this.lblDetails_StatClassification.TabIndex = 42;
            this.lblDetails_StatClassification.Text = "Details:";
            // 
            // cmbReportFile_StatClassification
            // 
            this.cmbReportFile_StatClassification.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReportFile_StatClassification.FormattingEnabled = true;
            this.cmbReportFile_StatClassification.Location = new System.Drawing.Point(236, 30);
            this.cmbReportFile_StatClassification.Margin = new System.Windows.Forms.Padding(6);
            this.cmbReportFile_StatClassification.Name = "cmbReportFile_StatClassification";
            this.cmbReportFile_StatClassification.Size = new System.Drawing.Size(798, 32);
            this.cmbReportFile_StatClassification.Sorted = true;
            this.cmbReportFile_StatClassification.TabIndex = 41;
            // 
            // lblReportFile_StatClassification
            // 
            this.lblReportFile_StatClassification.AutoSize = true;
            this.lblReportFile_StatClassification.Location = new System.Drawing.Point(70, 35);
            this.lblReportFile_StatClassification.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblReportFile_StatClassification.Name = "lblReportFile_StatClassification";
            this.lblReportFile_StatClassification.Size = new System.Drawing.Size(104, 25);
            this.lblReportFile_StatClassification.TabIndex = 40;
            this.lblReportFile_StatClassification.Text = "Report file:";
            // 
            // uTabPageStatisticsSectionType
            // 
            this.uTabPageStatisticsSectionType.Controls.Add(this.grpBoxDetails_StatDrainage);
            this.uTabPageStatisticsSectionType.Controls.Add(this.lblDetails_StatSectionType);
            this.uTabPageStatisticsSectionType.Controls.Add(this.cmbReportFile_StatSectionType);
            this.uTabPageStatisticsSectionType.Controls.Add(this.lblReportFile_StatDrainage);
            this.uTabPageStatisticsSectionType.Location = new System.Drawing.Point(-10000, -10000);
            this.uTabPageStatisticsSectionType.Margin = new System.Windows.Forms.Padding(6);
            this.uTabPageStatisticsSectionType.Name = "uTabPageStatisticsSectionType";
            this.uTabPageStatisticsSectionType.Size = new System.Drawing.Size(1348, 1039);
            // 
            // grpBoxDetails_StatDrainage
            // 
            this.grpBoxDetails_StatDrainage.BackColor = System.Drawing.Color.Transparent;
            this.grpBoxDetails_StatDrainage.Controls.Add(this.rbSystemStatSectionType);
            this.grpBoxDetails_StatDrainage.Controls.Add(this.rbUsageStatSectionType);
            this.grpBoxDetails_StatDrainage.Controls.Add(this.rbSectionTypeStatSectionType);
            this.grpBoxDetails_StatDrainage.Location = new System.Drawing.Point(236, 74);
            this.grpBoxDetails_StatDrainage.Margin = new System.Windows.Forms.Padding(6);
            this.grpBoxDetails_StatDrainage.Name = "grpBoxDetails_StatDrainage";
            this.grpBoxDetails_StatDrainage.Padding = new System.Windows.Forms.Padding(6);
            this.grpBoxDetails_StatDrainage.Size = new System.Drawing.Size(610, 188);
            this.grpBoxDetails_StatDrainage.TabIndex = 47;
            this.grpBoxDetails_StatDrainage.TabStop = false;
            // 
            // rbSystemStatSectionType
            // 
            this.rbSystemStatSectionType.AutoSize = true;
            this.rbSystemStatSectionType.Location = new System.Drawing.Point(11, 120);
            this.rbSystemStatSectionType.Margin = new System.Windows.Forms.Padding(6);
            this.rbSystemStatSectionType.Name = "rbSystemStatSectionType";
            this.rbSystemStatSectionType.Size = new System.Drawing.Size(103, 29);
            this.rbSystemStatSectionType.TabIndex = 2;
            this.rbSystemStatSectionType.TabStop = true;
            this.rbSystemStatSectionType.Text = "System";
            this.rbSystemStatSectionType.UseVisualStyleBackColor = true;
            // 
            // rbUsageStatSectionType
            // 
            this.rbUsageStatSectionType.AutoSize = true;
            this.rbUsageStatSectionType.Location = new System.Drawing.Point(11, 78);
            this.rbUsageStatSectionType.Margin = new System.Windows.Forms.Padding(6);
            this.rbUsageStatSectionType.Name = "rbUsageStatSectionType";
            this.rbUsageStatSectionType.Size = new System.Drawing.Size(94, 29);
            this.rbUsageStatSectionType.TabIndex = 1;
            this.rbUsageStatSectionType.TabStop = true;
            this.rbUsageStatSectionType.Text = "Usage";
            this.rbUsageStatSectionType.UseVisualStyleBackColor = true;
            // 
            // rbSectionTypeStatSectionType
            // 
            this.rbSectionTypeStatSectionType.AutoSize = true;
            this.rbSectionTypeStatSectionType.Location = new System.Drawing.Point(11, 35);
            this.rbSectionTypeStatSectionType.Margin = new System.Windows.Forms.Padding(6);
            this.rbSectionTypeStatSectionType.Name = "rbSectionTypeStatSectionType";
            this.rbSectionTypeStatSectionType.Size = new System.Drawing.Size(148, 29);
            this.rbSectionTypeStatSectionType.TabIndex = 0;
            this.rbSectionTypeStatSectionType.TabStop = true;
            this.rbSectionTypeStatSectionType.Text = "SectionType";
            this.rbSectionTypeStatSectionType.UseVisualStyleBackColor = true;
            // 
            // lblDetails_StatSectionType
            // 
            this.lblDetails_StatSectionType.AutoSize = true;
            this.lblDetails_StatSectionType.BackColor = System.Drawing.Color.Transparent;
            this.lblDetails_StatSectionType.Location = new System.Drawing.Point(70, 94);
            this.lblDetails_StatSectionType.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblDetails_StatSectionType.Name = "lblDetails_StatSectionType";
            this.lblDetails_StatSectionType.Size = new System.Drawing.Size(77, 25);
            this.lblDetails_StatSectionType.TabIndex = 46;
            this.lblDetails_StatSectionType.Text = "Details:";
            // 
            // cmbReportFile_StatSectionType
            // 
            this.cmbReportFile_StatSectionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReportFile_StatSectionType.FormattingEnabled = true;
            this.cmbReportFile_StatSectionType.Location = new System.Drawing.Point(236, 30);
            this.cmbReportFile_StatSectionType.Margin = new System.Windows.Forms.Padding(6);
            this.cmbReportFile_StatSectionType.Name = "cmbReportFile_StatSectionType";
            this.cmbReportFile_StatSectionType.Size = new System.Drawing.Size(798, 32);
            this.cmbReportFile_StatSectionType.Sorted = true;
            this.cmbReportFile_StatSectionType.TabIndex = 45;
            // 
            // lblReportFile_StatDrainage
            // 
            this.lblReportFile_StatDrainage.AutoSize = true;
            this.lblReportFile_StatDrainage.Location = new System.Drawing.Point(70, 35);
            this.lblReportFile_StatDrainage.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblReportFile_StatDrainage.Name = "lblReportFile_StatDrainage";
            this.lblReportFile_StatDrainage.Size = new System.Drawing.Size(104, 25);
            this.lblReportFile_StatDrainage.TabIndex = 44;
            this.lblReportFile_StatDrainage.Text = "Report file:";
            // 
            // uTabPageStatisticsWasteWaterType
            // 
            this.uTabPageStatisticsWasteWaterType.Controls.Add(this.grpBoxDetails_StatPollution);
            this.uTabPageStatisticsWasteWaterType.Controls.Add(this.lblDetails_StatWasteWaterType);
            this.uTabPageStatisticsWasteWaterType.Controls.Add(this.cmbReportFile_StatWasteWaterType);
            this.uTabPageStatisticsWasteWaterType.Controls.Add(this.lblReportFile_StatWasteWaterType);
            this.uTabPageStatisticsWasteWaterType.Location = new System.Drawing.Point(-10000, -10000);
            this.uTabPageStatisticsWasteWaterType.Margin = new System.Windows.Forms.Padding(6);
            this.uTabPageStatisticsWasteWaterType.Name = "uTabPageStatisticsWasteWaterType";
            this.uTabPageStatisticsWasteWaterType.Size = new System.Drawing.Size(1348, 1039);
            // 
            // grpBoxDetails_StatPollution
            // 
            this.grpBoxDetails_StatPollution.BackColor = System.Drawing.Color.Transparent;
            this.grpBoxDetails_StatPollution.Controls.Add(this.rbWasteWaterTypeStatWasteWaterType);
            this.grpBoxDetails_StatPollution.Controls.Add(this.rbUsageStatWasteWaterType);
            this.grpBoxDetails_StatPollution.Location = new System.Drawing.Point(236, 74);
            this.grpBoxDetails_StatPollution.Margin = new System.Windows.Forms.Padding(6);
            this.grpBoxDetails_StatPollution.Name = "grpBoxDetails_StatPollution";
            this.grpBoxDetails_StatPollution.Padding = new System.Windows.Forms.Padding(6);
            this.grpBoxDetails_StatPollution.Size = new System.Drawing.Size(801, 135);
            this.grpBoxDetails_StatPollution.TabIndex = 27;
            this.grpBoxDetails_StatPollution.TabStop = false;
            // 
            // rbWasteWaterTypeStatWasteWaterType
            // 
            this.rbWasteWaterTypeStatWasteWaterType.AutoSize = true;
            this.rbWasteWaterTypeStatWasteWaterType.Location = new System.Drawing.Point(11, 78);
            this.rbWasteWaterTypeStatWasteWaterType.Margin = new System.Windows.Forms.Padding(6);
            this.rbWasteWaterTypeStatWasteWaterType.Name = "rbWasteWaterTypeStatWasteWaterType";
            this.rbWasteWaterTypeStatWasteWaterType.Size = new System.Drawing.Size(192, 29);
            this.rbWasteWaterTypeStatWasteWaterType.TabIndex = 1;
            this.rbWasteWaterTypeStatWasteWaterType.TabStop = true;
            this.rbWasteWaterTypeStatWasteWaterType.Text = "WasteWaterType";
            this.rbWasteWaterTypeStatWasteWaterType.UseVisualStyleBackColor = true;
            // 
            // rbUsageStatWasteWaterType
            // 
            this.rbUsageStatWasteWaterType.AutoSize = true;
            this.rbUsageStatWasteWaterType.Location = new System.Drawing.Point(11, 35);
            this.rbUsageStatWasteWaterType.Margin = new System.Windows.Forms.Padding(6);
            this.rbUsageStatWasteWaterType.Name = "rbUsageStatWasteWaterType";
            this.rbUsageStatWasteWaterType.Size = new System.Drawing.Size(94, 29);
            this.rbUsageStatWasteWaterType.TabIndex = 0;
            this.rbUsageStatWasteWaterType.TabStop = true;
            this.rbUsageStatWasteWaterType.Text = "Usage";
            this.rbUsageStatWasteWaterType.UseVisualStyleBackColor = true;
            // 
            // lblDetails_StatWasteWaterType
            // 
            this.lblDetails_StatWasteWaterType.AutoSize = true;
            this.lblDetails_StatWasteWaterType.BackColor = System.Drawing.Color.Transparent;
            this.lblDetails_StatWasteWaterType.Location = new System.Drawing.Point(70, 94);
            this.lblDetails_StatWasteWaterType.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblDetails_StatWasteWaterType.Name = "lblDetails_StatWasteWaterType";
            this.lblDetails_StatWasteWaterType.Size = new System.Drawing.Size(77, 25);
            this.lblDetails_StatWasteWaterType.TabIndex = 26;
            this.lblDetails_StatWasteWaterType.Text = "Details:";
            // 
            // cmbReportFile_StatWasteWaterType
            // 
            this.cmbReportFile_StatWasteWaterType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReportFile_StatWasteWaterType.FormattingEnabled = true;
            this.cmbReportFile_StatWasteWaterType.Location = new System.Drawing.Point(236, 30);
            this.cmbReportFile_StatWasteWaterType.Margin = new System.Windows.Forms.Padding(6);
            this.cmbReportFile_StatWasteWaterType.Name = "cmbReportFile_StatWasteWaterType";
            this.cmbReportFile_StatWasteWaterType.Size = new System.Drawing.Size(798, 32);
            this.cmbReportFile_StatWasteWaterType.Sorted = true;
            this.cmbReportFile_StatWasteWaterType.TabIndex = 25;
            // 
            // lblReportFile_StatWasteWaterType
            // 
            this.lblReportFile_StatWasteWaterType.AutoSize = true;
            this.lblReportFile_StatWasteWaterType.Location = new System.Drawing.Point(70, 35);
            this.lblReportFile_StatWasteWaterType.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblReportFile_StatWasteWaterType.Name = "lblReportFile_StatWasteWaterType";
            this.lblReportFile_StatWasteWaterType.Size = new System.Drawing.Size(104, 25);
            this.lblReportFile_StatWasteWaterType.TabIndex = 24;
            this.lblReportFile_StatWasteWaterType.Text = "Report file:";
            // 
            // uTabPageStatisticsConstructionYear
            // 
            this.uTabPageStatisticsConstructionYear.Controls.Add(this.cmbReportFile_StatConstructionYear);
            this.uTabPageStatisticsConstructionYear.Controls.Add(this.lblReportFile_StatConstructionYear);
            this.uTabPageStatisticsConstructionYear.Location = new System.Drawing.Point(-10000, -10000);
            this.uTabPageStatisticsConstructionYear.Margin = new System.Windows.Forms.Padding(6);
            this.uTabPageStatisticsConstructionYear.Name = "uTabPageStatisticsConstructionYear";
            this.uTabPageStatisticsConstructionYear.Size = new System.Drawing.Size(1348, 1039);
            // 
            // cmbReportFile_StatConstructionYear
            // 
            this.cmbReportFile_StatConstructionYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReportFile_StatConstructionYear.FormattingEnabled = true;
            this.cmbReportFile_StatConstructionYear.Location = new System.Drawing.Point(236, 30);
            this.cmbReportFile_StatConstructionYear.Margin = new System.Windows.Forms.Padding(6);
            this.cmbReportFile_StatConstructionYear.Name = "cmbReportFile_StatConstructionYear";
            this.cmbReportFile_StatConstructionYear.Size = new System.Drawing.Size(798, 32);
            this.cmbReportFile_StatConstructionYear.Sorted = true;
            this.cmbReportFile_StatConstructionYear.TabIndex = 29;
            // 
            // lblReportFile_StatConstructionYear
            // 
            this.lblReportFile_StatConstructionYear.AutoSize = true;
            this.lblReportFile_StatConstructionYear.Location = new System.Drawing.Point(70, 35);
            this.lblReportFile_StatConstructionYear.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblReportFile_StatConstructionYear.Name = "lblReportFile_StatConstructionYear";
            this.lblReportFile_StatConstructionYear.Size = new System.Drawing.Size(104, 25);
            this.lblReportFile_StatConstructionYear.TabIndex = 28;
            this.lblReportFile_StatConstructionYear.Text = "Report file:";
            // 
            // uTabPageStatisticsInfiltration
            // 
            this.uTabPageStatisticsInfiltration.Controls.Add(this.cmbReportFile_StatInfiltration);
            this.uTabPageStatisticsInfiltration.Controls.Add(this.lblReportFile_StatInfiltration);
            this.uTabPageStatisticsInfiltration.Location = new System.Drawing.Point(-10000, -10000);
            this.uTabPageStatisticsInfiltration.Margin = new System.Windows.Forms.Padding(6);
            this.uTabPageStatisticsInfiltration.Name = "uTabPageStatisticsInfiltration";
            this.uTabPageStatisticsInfiltration.Size = new System.Drawing.Size(1348, 1039);
            // 
            // cmbReportFile_StatInfiltration
            // 
            this.cmbReportFile_StatInfiltration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReportFile_StatInfiltration.FormattingEnabled = true;
            this.cmbReportFile_StatInfiltration.Location = new System.Drawing.Point(236, 30);
            this.cmbReportFile_StatInfiltration.Margin = new System.Windows.Forms.Padding(6);
            this.cmbReportFile_StatInfiltration.Name = "cmbReportFile_StatInfiltration";
            this.cmbReportFile_StatInfiltration.Size = new System.Drawing.Size(798, 32);
            this.cmbReportFile_StatInfiltration.Sorted = true;
            this.cmbReportFile_StatInfiltration.TabIndex = 31;
            // 
            // lblReportFile_StatInfiltration
            // 
            this.lblReportFile_StatInfiltration.AutoSize = true;
            this.lblReportFile_StatInfiltration.Location = new System.Drawing.Point(70, 35);
            this.lblReportFile_StatInfiltration.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblReportFile_StatInfiltration.Name = "lblReportFile_StatInfiltration";
            this.lblReportFile_StatInfiltration.Size = new System.Drawing.Size(104, 25);
            this.lblReportFile_StatInfiltration.TabIndex = 30;
            this.lblReportFile_StatInfiltration.Text = "Report file:";
            // 
            // uTabPageCover
            // 
            this.uTabPageCover.Controls.Add(this.grpBoxDisclaimerCover);
            this.uTabPageCover.Controls.Add(this.lblCoverPage);
            this.uTabPageCover.Controls.Add(this.cmbReportFileCoverPage);
            this.uTabPageCover.Controls.Add(this.lblReportFileCover);
            this.uTabPageCover.Location = new System.Drawing.Point(-10000, -10000);
            this.uTabPageCover.Margin = new System.Windows.Forms.Padding(6);
            this.uTabPageCover.Name = "uTabPageCover";
            this.uTabPageCover.Size = new System.Drawing.Size(1357, 1458);
            // 
            // grpBoxDisclaimerCover
            // 
            this.grpBoxDisclaimerCover.Controls.Add(this.cbxBackPageList);
            this.grpBoxDisclaimerCover.Controls.Add(this.cbxPrintDisclaimer);
            this.grpBoxDisclaimerCover.Location = new System.Drawing.Point(236, 92);
            this.grpBoxDisclaimerCover.Margin = new System.Windows.Forms.Padding(6);
            this.grpBoxDisclaimerCover.Name = "grpBoxDisclaimerCover";
            this.grpBoxDisclaimerCover.Padding = new System.Windows.Forms.Padding(6);
            this.grpBoxDisclaimerCover.Size = new System.Drawing.Size(801, 79);
            this.grpBoxDisclaimerCover.TabIndex = 8;
            this.grpBoxDisclaimerCover.TabStop = false;
            this.grpBoxDisclaimerCover.Text = "Back page:";
            // 
            // cbxBackPageList
            // 
            this.cbxBackPageList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxBackPageList.FormattingEnabled = true;
            this.cbxBackPageList.Location = new System.Drawing.Point(279, 28);
            this.cbxBackPageList.Margin = new System.Windows.Forms.Padding(6);
            this.cbxBackPageList.Name = "cbxBackPageList";
            this.cbxBackPageList.Size = new System.Drawing.Size(508, 32);
            this.cbxBackPageList.TabIndex = 7;
            // 
            // cbxPrintDisclaimer
            // 
            this.cbxPrintDisclaimer.AutoSize = true;
            this.cbxPrintDisclaimer.Location = new System.Drawing.Point(11, 31);
            this.cbxPrintDisclaimer.Margin = new System.Windows.Forms.Padding(6);
            this.cbxPrintDisclaimer.Name = "cbxPrintDisclaimer";
            this.cbxPrintDisclaimer.Size = new System.Drawing.Size(197, 29);
            this.cbxPrintDisclaimer.TabIndex = 6;
            this.cbxPrintDisclaimer.Text = "Include back page";
            this.cbxPrintDisclaimer.UseVisualStyleBackColor = true;
            // 
            // lblCoverPage
            // 
            this.lblCoverPage.AutoSize = true;
            this.lblCoverPage.Location = new System.Drawing.Point(1133, 44);
            this.lblCoverPage.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblCoverPage.Name = "lblCoverPage";
            this.lblCoverPage.Size = new System.Drawing.Size(111, 25);
            this.lblCoverPage.TabIndex = 5;
            this.lblCoverPage.Text = "CoverPage";
            this.lblCoverPage.Visible = false;
            // 
            // cmbReportFileCoverPage
            // 
            this.cmbReportFileCoverPage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReportFileCoverPage.FormattingEnabled = true;
            this.cmbReportFileCoverPage.Location = new System.Drawing.Point(236, 30);
            this.cmbReportFileCoverPage.Margin = new System.Windows.Forms.Padding(6);
            this.cmbReportFileCoverPage.Name = "cmbReportFileCoverPage";
            this.cmbReportFileCoverPage.Size = new System.Drawing.Size(798, 32);
            this.cmbReportFileCoverPage.Sorted = true;
            this.cmbReportFileCoverPage.TabIndex = 4;
            // 
            // lblReportFileCover
            // 
            this.lblReportFileCover.AutoSize = true;
            this.lblReportFileCover.Location = new System.Drawing.Point(70, 35);
            this.lblReportFileCover.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblReportFileCover.Name = "lblReportFileCover";
            this.lblReportFileCover.Size = new System.Drawing.Size(104, 25);
            this.lblReportFileCover.TabIndex = 3;
            this.lblReportFileCover.Text = "Report file:";
            // 
            // uTabPageScoringSummary
            // 
            this.uTabPageScoringSummary.Controls.Add(this.grpBoxDetailsScoringSummary);
            this.uTabPageScoringSummary.Controls.Add(this.lblScoringSummary);
            this.uTabPageScoringSummary.Controls.Add(this.cmbReportFileScoringSummary);
            this.uTabPageScoringSummary.Controls.Add(this.lblReportFileScoringSummary);
            this.uTabPageScoringSummary.Location = new System.Drawing.Point(-10000, -10000);
            this.uTabPageScoringSummary.Margin = new System.Windows.Forms.Padding(6);
            this.uTabPageScoringSummary.Name = "uTabPageScoringSummary";
            this.uTabPageScoringSummary.Size = new System.Drawing.Size(1357, 1458);
            // 
            // grpBoxDetailsScoringSummary
            // 
            this.grpBoxDetailsScoringSummary.BackColor = System.Drawing.Color.Transparent;
            this.grpBoxDetailsScoringSummary.Controls.Add(this.chkDetailsAbandonedSurveysScoringSummary);
            this.grpBoxDetailsScoringSummary.Controls.Add(this.chkDetailsServiceDefectsScoringSummary);
            this.grpBoxDetailsScoringSummary.Controls.Add(this.chkDetailsStructuralDefectsScoringSummary);
            this.grpBoxDetailsScoringSummary.Location = new System.Drawing.Point(236, 74);
            this.grpBoxDetailsScoringSummary.Margin = new System.Windows.Forms.Padding(6);
            this.grpBoxDetailsScoringSummary.Name = "grpBoxDetailsScoringSummary";
            this.grpBoxDetailsScoringSummary.Padding = new System.Windows.Forms.Padding(6);
            this.grpBoxDetailsScoringSummary.Size = new System.Drawing.Size(801, 164);
            this.grpBoxDetailsScoringSummary.TabIndex = 33;
            this.grpBoxDetailsScoringSummary.TabStop = false;
            this.grpBoxDetailsScoringSummary.Text = "Details:";
            // 
            // chkDetailsAbandonedSurveysScoringSummary
            // 
            this.chkDetailsAbandonedSurveysScoringSummary.AutoSize = true;
            this.chkDetailsAbandonedSurveysScoringSummary.Location = new System.Drawing.Point(18, 116);
            this.chkDetailsAbandonedSurveysScoringSummary.Margin = new System.Windows.Forms.Padding(6);
            this.chkDetailsAbandonedSurveysScoringSummary.Name = "chkDetailsAbandonedSurveysScoringSummary";
            this.chkDetailsAbandonedSurveysScoringSummary.Size = new System.Drawing.Size(217, 29);
            this.chkDetailsAbandonedSurveysScoringSummary.TabIndex = 17;
            this.chkDetailsAbandonedSurveysScoringSummary.Text = "Abandoned Surveys";
            this.chkDetailsAbandonedSurveysScoringSummary.UseVisualStyleBackColor = true;
            // 
            // chkDetailsServiceDefectsScoringSummary
            // 
            this.chkDetailsServiceDefectsScoringSummary.AutoSize = true;
            this.chkDetailsServiceDefectsScoringSummary.Location = new System.Drawing.Point(18, 74);
            this.chkDetailsServiceDefectsScoringSummary.Margin = new System.Windows.Forms.Padding(6);
            this.chkDetailsServiceDefectsScoringSummary.Name = "chkDetailsServiceDefectsScoringSummary";
            this.chkDetailsServiceDefectsScoringSummary.Size = new System.Drawing.Size(292, 29);
            this.chkDetailsServiceDefectsScoringSummary.TabIndex = 16;
            this.chkDetailsServiceDefectsScoringSummary.Text = "Service / Operational Defects";
            this.chkDetailsServiceDefectsScoringSummary.UseVisualStyleBackColor = true;
            // 
            // chkDetailsStructuralDefectsScoringSummary
            // 
            this.chkDetailsStructuralDefectsScoringSummary.AutoSize = true;
            this.chkDetailsStructuralDefectsScoringSummary.Location = new System.Drawing.Point(18, 31);
            this.chkDetailsStructuralDefectsScoringSummary.Margin = new System.Windows.Forms.Padding(6);
            this.chkDetailsStructuralDefectsScoringSummary.Name = "chkDetailsStructuralDefectsScoringSummary";
            this.chkDetailsStructuralDefectsScoringSummary.Size = new System.Drawing.Size(192, 29);
            this.chkDetailsStructuralDefectsScoringSummary.TabIndex = 15;
            this.chkDetailsStructuralDefectsScoringSummary.Text = "Structural Defects";
            this.chkDetailsStructuralDefectsScoringSummary.UseVisualStyleBackColor = true;
            // 
            // lblScoringSummary
            // 
            this.lblScoringSummary.AutoSize = true;
            this.lblScoringSummary.Location = new System.Drawing.Point(1133, 44);
            this.lblScoringSummary.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblScoringSummary.Name = "lblScoringSummary";
            this.lblScoringSummary.Size = new System.Drawing.Size(163, 25);
            this.lblScoringSummary.TabIndex = 8;
            this.lblScoringSummary.Text = "ScoringSummary";
            this.lblScoringSummary.Visible = false;
            // 
            // cmbReportFileScoringSummary
            // 
            this.cmbReportFileScoringSummary.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReportFileScoringSummary.FormattingEnabled = true;
            this.cmbReportFileScoringSummary.Location = new System.Drawing.Point(236, 30);
            this.cmbReportFileScoringSummary.Margin = new System.Windows.Forms.Padding(6);
            this.cmbReportFileScoringSummary.Name = "cmbReportFileScoringSummary";
            this.cmbReportFileScoringSummary.Size = new System.Drawing.Size(798, 32);
            this.cmbReportFileScoringSummary.Sorted = true;
            this.cmbReportFileScoringSummary.TabIndex = 7;
            // 
            // lblReportFileScoringSummary
            // 
            this.lblReportFileScoringSummary.AutoSize = true;
            this.lblReportFileScoringSummary.Location = new System.Drawing.Point(70, 35);
            this.lblReportFileScoringSummary.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblReportFileScoringSummary.Name = "lblReportFileScoringSummary";
            this.lblReportFileScoringSummary.Size = new System.Drawing.Size(104, 25);
            this.lblReportFileScoringSummary.TabIndex = 6;
            this.lblReportFileScoringSummary.Text = "Report file:";
            // 
            // uTabPageTOC
            // 
            this.uTabPageTOC.Controls.Add(this.lblToc);
            this.uTabPageTOC.Controls.Add(this.cmbReportFileTOC);
            this.uTabPageTOC.Controls.Add(this.lblReportFileTOC);
            this.uTabPageTOC.Location = new System.Drawing.Point(-10000, -10000);
            this.uTabPageTOC.Margin = new System.Windows.Forms.Padding(6);
            this.uTabPageTOC.Name = "uTabPageTOC";
            this.uTabPageTOC.Size = new System.Drawing.Size(1357, 1458);
            this.uTabPageTOC.Paint += new System.Windows.Forms.PaintEventHandler(this.uTabPageTOC_Paint);
            // 
            // lblToc
            // 
            this.lblToc.AutoSize = true;
            this.lblToc.Location = new System.Drawing.Point(1133, 44);
            this.lblToc.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblToc.Name = "lblToc";
            this.lblToc.Size = new System.Drawing.Size(56, 25);
            this.lblToc.TabIndex = 6;
            this.lblToc.Text = "TOC";
            this.lblToc.Visible = false;
            // 
            // cmbReportFileTOC
            // 
            this.cmbReportFileTOC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReportFileTOC.FormattingEnabled = true;
            this.cmbReportFileTOC.Location = new System.Drawing.Point(236, 30);
            this.cmbReportFileTOC.Margin = new System.Windows.Forms.Padding(6);
            this.cmbReportFileTOC.Name = "cmbReportFileTOC";
            this.cmbReportFileTOC.Size = new System.Drawing.Size(798, 32);
            this.cmbReportFileTOC.Sorted = true;
            this.cmbReportFileTOC.TabIndex = 2;
            // 
            // lblReportFileTOC
            // 
            this.lblReportFileTOC.AutoSize = true;
            this.lblReportFileTOC.Location = new System.Drawing.Point(70, 35);
            this.lblReportFileTOC.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblReportFileTOC.Name = "lblReportFileTOC";
            this.lblReportFileTOC.Size = new System.Drawing.Size(104, 25);
            this.lblReportFileTOC.TabIndex = 1;
            this.lblReportFileTOC.Text = "Report file:";
            // 
            // uTabPageProjectInformation
            // 
            this.uTabPageProjectInformation.Controls.Add(this.grpBoxDetailsProjectInformation);
            this.uTabPageProjectInformation.Controls.Add(this.lblProject);
            this.uTabPageProjectInformation.Controls.Add(this.cmbReportFileProject);
            this.uTabPageProjectInformation.Controls.Add(this.lblReportFileProject);
            this.uTabPageProjectInformation.Location = new System.Drawing.Point(-10000, -10000);
            this.uTabPageProjectInformation.Margin = new System.Windows.Forms.Padding(6);
            this.uTabPageProjectInformation.Name = "uTabPageProjectInformation";
            this.uTabPageProjectInformation.Size = new System.Drawing.Size(1357, 1458);
            // 
            // grpBoxDetailsProjectInformation
            // 
            this.grpBoxDetailsProjectInformation.BackColor = System.Drawing.Color.Transparent;
            this.grpBoxDetailsProjectInformation.Controls.Add(this.chkPrintDrawSymbolsLegend);
            this.grpBoxDetailsProjectInformation.Location = new System.Drawing.Point(236, 74);
            this.grpBoxDetailsProjectInformation.Margin = new System.Windows.Forms.Padding(6);
            this.grpBoxDetailsProjectInformation.Name = "grpBoxDetailsProjectInformation";
            this.grpBoxDetailsProjectInformation.Padding = new System.Windows.Forms.Padding(6);
            this.grpBoxDetailsProjectInformation.Size = new System.Drawing.Size(801, 81);
            this.grpBoxDetailsProjectInformation.TabIndex = 22;
            this.grpBoxDetailsProjectInformation.TabStop = false;
            this.grpBoxDetailsProjectInformation.Text = "Details:";
            // 
            // chkPrintDrawSymbolsLegend
            // 
            this.chkPrintDrawSymbolsLegend.AutoSize = true;
            this.chkPrintDrawSymbolsLegend.Checked = true;
            this.chkPrintDrawSymbolsLegend.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPrintDrawSymbolsLegend.Location = new System.Drawing.Point(18, 31);
            this.chkPrintDrawSymbolsLegend.Margin = new System.Windows.Forms.Padding(6);
            this.chkPrintDrawSymbolsLegend.MinimumSize = new System.Drawing.Size(550, 0);
            this.chkPrintDrawSymbolsLegend.Name = "chkPrintDrawSymbolsLegend";
            this.chkPrintDrawSymbolsLegend.Size = new System.Drawing.Size(550, 29);
            this.chkPrintDrawSymbolsLegend.TabIndex = 16;
            this.chkPrintDrawSymbolsLegend.Text = "Print ValvaRia Draw symbols legend";
            this.chkPrintDrawSymbolsLegend.UseVisualStyleBackColor = true;
            // 
            // lblProject
            // 
            this.lblProject.AutoSize = true;
            this.lblProject.Location = new System.Drawing.Point(1133, 44);
            this.lblProject.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblProject.Name = "lblProject";
            this.lblProject.Size = new System.Drawing.Size(168, 25);
            this.lblProject.TabIndex = 6;
            this.lblProject.Text = "ProjectInformation";
            this.lblProject.Visible = false;
            // 
            // cmbReportFileProject
            // 
            this.cmbReportFileProject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReportFileProject.FormattingEnabled = true;
            this.cmbReportFileProject.Location = new System.Drawing.Point(236, 30);
            this.cmbReportFileProject.Margin = new System.Windows.Forms.Padding(6);
            this.cmbReportFileProject.Name = "cmbReportFileProject";
            this.cmbReportFileProject.Size = new System.Drawing.Size(798, 32);
            this.cmbReportFileProject.Sorted = true;
            this.cmbReportFileProject.TabIndex = 4;
            // 
            // lblReportFileProject
            // 
            this.lblReportFileProject.AutoSize = true;
            this.lblReportFileProject.Location = new System.Drawing.Point(70, 35);
            this.lblReportFileProject.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblReportFileProject.Name = "lblReportFileProject";
            this.lblReportFileProject.Size = new System.Drawing.Size(104, 25);
            this.lblReportFileProject.TabIndex = 3;
            this.lblReportFileProject.Text = "Report file:";
            // 
            // uTabPageProjectPictures
            // 
            this.uTabPageProjectPictures.Controls.Add(this.grpBoxLayoutProjectPictures);
            this.uTabPageProjectPictures.Controls.Add(this.lblProjectPictures);
            this.uTabPageProjectPictures.Controls.Add(this.cmbReportFileProjectPictures);
            this.uTabPageProjectPictures.Controls.Add(this.lblReportFileProjectPictures);
            this.uTabPageProjectPictures.Location = new System.Drawing.Point(-10000, -10000);
            this.uTabPageProjectPictures.Margin = new System.Windows.Forms.Padding(6);
            this.uTabPageProjectPictures.Name = "uTabPageProjectPictures";
            this.uTabPageProjectPictures.Size = new System.Drawing.Size(1357, 1458);
            // 
            // grpBoxLayoutProjectPictures
            // 
            this.grpBoxLayoutProjectPictures.BackColor = System.Drawing.Color.Transparent;
            this.grpBoxLayoutProjectPictures.Controls.Add(this.optLayout6PerPageProjectPictures);
            this.grpBoxLayoutProjectPictures.Controls.Add(this.optLayout4PerPageProjectPictures);
            this.grpBoxLayoutProjectPictures.Controls.Add(this.optLayout1PerPageProjectPictures);
            this.grpBoxLayoutProjectPictures.Controls.Add(this.optLayout2PerPageProjectPictures);
            this.grpBoxLayoutProjectPictures.Location = new System.Drawing.Point(236, 74);
            this.grpBoxLayoutProjectPictures.Margin = new System.Windows.Forms.Padding(6);
            this.grpBoxLayoutProjectPictures.Name = "grpBoxLayoutProjectPictures";
            this.grpBoxLayoutProjectPictures.Padding = new System.Windows.Forms.Padding(6);
            this.grpBoxLayoutProjectPictures.Size = new System.Drawing.Size(801, 198);
            this.grpBoxLayoutProjectPictures.TabIndex = 14;
            this.grpBoxLayoutProjectPictures.TabStop = false;
            this.grpBoxLayoutProjectPictures.Text = "Layout:";
            // 
            // optLayout6PerPageProjectPictures
            // 
            this.optLayout6PerPageProjectPictures.AutoSize = true;
            this.optLayout6PerPageProjectPictures.Checked = true;
            this.optLayout6PerPageProjectPictures.Location = new System.Drawing.Point(11, 150);
            this.optLayout6PerPageProjectPictures.Margin = new System.Windows.Forms.Padding(6);
            this.optLayout6PerPageProjectPictures.Name = "optLayout6PerPageProjectPictures";
            this.optLayout6PerPageProjectPictures.Size = new System.Drawing.Size(181, 29);
            this.optLayout6PerPageProjectPictures.TabIndex = 4;
            this.optLayout6PerPageProjectPictures.TabStop = true;
            this.optLayout6PerPageProjectPictures.Text = "6 pictures / page";
            this.optLayout6PerPageProjectPictures.UseVisualStyleBackColor = true;
            // 
            // optLayout4PerPageProjectPictures
            // 
            this.optLayout4PerPageProjectPictures.AutoSize = true;
            this.optLayout4PerPageProjectPictures.Location = new System.Drawing.Point(11, 114);
            this.optLayout4PerPageProjectPictures.Margin = new System.Windows.Forms.Padding(6);
            this.optLayout4PerPageProjectPictures.Name = "optLayout4PerPageProjectPictures";
            this.optLayout4PerPageProjectPictures.Size = new System.Drawing.Size(181, 29);
            this.optLayout4PerPageProjectPictures.TabIndex = 3;
            this.optLayout4PerPageProjectPictures.Text = "4 pictures / page";
            this.optLayout4PerPageProjectPictures.UseVisualStyleBackColor = true;
            // 
            // optLayout1PerPageProjectPictures
            // 
            this.optLayout1PerPageProjectPictures.AutoSize = true;
            this.optLayout1PerPageProjectPictures.Location = new System.Drawing.Point(11, 37);
            this.optLayout1PerPageProjectPictures.Margin = new System.Windows.Forms.Padding(6);
            this.optLayout1PerPageProjectPictures.Name = "optLayout1PerPageProjectPictures";
            this.optLayout1PerPageProjectPictures.Size = new System.Drawing.Size(171, 29);
            this.optLayout1PerPageProjectPictures.TabIndex = 2;
            this.optLayout1PerPageProjectPictures.Text = "1 picture / page";
            this.optLayout1PerPageProjectPictures.UseVisualStyleBackColor = true;
            // 
            // optLayout2PerPageProjectPictures
            // 
            this.optLayout2PerPageProjectPictures.AutoSize = true;
            this.optLayout2PerPageProjectPictures.Location = new System.Drawing.Point(11, 76);
            this.optLayout2PerPageProjectPictures.Margin = new System.Windows.Forms.Padding(6);
            this.optLayout2PerPageProjectPictures.Name = "optLayout2PerPageProjectPictures";
            this.optLayout2PerPageProjectPictures.Size = new System.Drawing.Size(181, 29);
            this.optLayout2PerPageProjectPictures.TabIndex = 2;
            this.optLayout2PerPageProjectPictures.Text = "2 pictures / page";
            this.optLayout2PerPageProjectPictures.UseVisualStyleBackColor = true;
            // 
            // lblProjectPictures
            // 
            this.lblProjectPictures.AutoSize = true;
            this.lblProjectPictures.Location = new System.Drawing.Point(1133, 44);
            this.lblProjectPictures.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblProjectPictures.Name = "lblProjectPictures";
            this.lblProjectPictures.Size = new System.Drawing.Size(142, 25);
            this.lblProjectPictures.TabIndex = 7;
            this.lblProjectPictures.Text = "ProjectPictures";
            this.lblProjectPictures.Visible = false;
            // 
            // cmbReportFileProjectPictures
            // 
            this.cmbReportFileProjectPictures.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReportFileProjectPictures.FormattingEnabled = true;
            this.cmbReportFileProjectPictures.Location = new System.Drawing.Point(236, 30);
            this.cmbReportFileProjectPictures.Margin = new System.Windows.Forms.Padding(6);
            this.cmbReportFileProjectPictures.Name = "cmbReportFileProjectPictures";
            this.cmbReportFileProjectPictures.Size = new System.Drawing.Size(798, 32);
            this.cmbReportFileProjectPictures.Sorted = true;
            this.cmbReportFileProjectPictures.TabIndex = 6;
            // 
            // lblReportFileProjectPictures
            // 
            this.lblReportFileProjectPictures.AutoSize = true;
            this.lblReportFileProjectPictures.Location = new System.Drawing.Point(70, 35);
            this.lblReportFileProjectPictures.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblReportFileProjectPictures.Name = "lblReportFileProjectPictures";
            this.lblReportFileProjectPictures.Size = new System.Drawing.Size(104, 25);
            this.lblReportFileProjectPictures.TabIndex = 5;
            this.lblReportFileProjectPictures.Text = "Report file:";
            // 
            // uTabPageLegendSection
            // 
            this.uTabPageLegendSection.Controls.Add(this.lblSectionLegend);
            this.uTabPageLegendSection.Controls.Add(this.cmbReportFileLegendSection);
            this.uTabPageLegendSection.Controls.Add(this.lblReportFileLegendSection);
            this.uTabPageLegendSection.Controls.Add(this.legendUserClassSec);
            this.uTabPageLegendSection.Location = new System.Drawing.Point(-10000, -10000);
            this.uTabPageLegendSection.Margin = new System.Windows.Forms.Padding(6);
            this.uTabPageLegendSection.Name = "uTabPageLegendSection";
            this.uTabPageLegendSection.Size = new System.Drawing.Size(1357, 1458);
            // 
            // lblSectionLegend
            // 
            this.lblSectionLegend.AutoSize = true;
            this.lblSectionLegend.Location = new System.Drawing.Point(1133, 44);
            this.lblSectionLegend.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblSectionLegend.Name = "lblSectionLegend";
            this.lblSectionLegend.Size = new System.Drawing.Size(144, 25);
            this.lblSectionLegend.TabIndex = 7;
            this.lblSectionLegend.Text = "SectionLegend";
            this.lblSectionLegend.Visible = false;
            // 
            // cmbReportFileLegendSection
            // 
            this.cmbReportFileLegendSection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReportFileLegendSection.FormattingEnabled = true;
            this.cmbReportFileLegendSection.Location = new System.Drawing.Point(236, 30);
            this.cmbReportFileLegendSection.Margin = new System.Windows.Forms.Padding(6);
            this.cmbReportFileLegendSection.Name = "cmbReportFileLegendSection";
            this.cmbReportFileLegendSection.Size = new System.Drawing.Size(798, 32);
            this.cmbReportFileLegendSection.Sorted = true;
            this.cmbReportFileLegendSection.TabIndex = 6;
            // 
            // lblReportFileLegendSection
            // 
            this.lblReportFileLegendSection.AutoSize = true;
            this.lblReportFileLegendSection.Location = new System.Drawing.Point(70, 35);
            this.lblReportFileLegendSection.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblReportFileLegendSection.Name = "lblReportFileLegendSection";
            this.lblReportFileLegendSection.Size = new System.Drawing.Size(104, 25);
            this.lblReportFileLegendSection.TabIndex = 5;
            this.lblReportFileLegendSection.Text = "Report file:";
            // 
            // uTabPageLegendNode
            // 
            this.uTabPageLegendNode.Controls.Add(this.lblNodeLegend);
            this.uTabPageLegendNode.Controls.Add(this.cmbReportFileLegendNode);
            this.uTabPageLegendNode.Controls.Add(this.lblReportFileLegendNode);
            this.uTabPageLegendNode.Controls.Add(this.legendUserClassNod);
            this.uTabPageLegendNode.Location = new System.Drawing.Point(-10000, -10000);
            this.uTabPageLegendNode.Margin = new System.Windows.Forms.Padding(6);
            this.uTabPageLegendNode.Name = "uTabPageLegendNode";
            this.uTabPageLegendNode.Size = new System.Drawing.Size(1357, 1458);
            // 
            // lblNodeLegend
            // 
            this.lblNodeLegend.AutoSize = true;
            this.lblNodeLegend.Location = new System.Drawing.Point(1133, 44);
            this.lblNodeLegend.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblNodeLegend.Name = "lblNodeLegend";
            this.lblNodeLegend.Size = new System.Drawing.Size(125, 25);
            this.lblNodeLegend.TabIndex = 8;
            this.lblNodeLegend.Text = "NodeLegend";
            this.lblNodeLegend.Visible = false;
            // 
            // cmbReportFileLegendNode
            // 
            this.cmbReportFileLegendNode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReportFileLegendNode.FormattingEnabled = true;
            this.cmbReportFileLegendNode.Location = new System.Drawing.Point(236, 30);
            this.cmbReportFileLegendNode.Margin = new System.Windows.Forms.Padding(6);
            this.cmbReportFileLegendNode.Name = "cmbReportFileLegendNode";
            this.cmbReportFileLegendNode.Size = new System.Drawing.Size(798, 32);
            this.cmbReportFileLegendNode.Sorted = true;
            this.cmbReportFileLegendNode.TabIndex = 6;
            // 
            // lblReportFileLegendNode
            // 
            this.lblReportFileLegendNode.AutoSize = true;
            this.lblReportFileLegendNode.Location = new System.Drawing.Point(70, 35);
            this.lblReportFileLegendNode.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblReportFileLegendNode.Name = "lblReportFileLegendNode";
            this.lblReportFileLegendNode.Size = new System.Drawing.Size(104, 25);
            this.lblReportFileLegendNode.TabIndex = 5;
            this.lblReportFileLegendNode.Text = "Report file:";
            // 
            // uTabPageLegendLateral
            // 
            this.uTabPageLegendLateral.Controls.Add(this.lblLateral);
            this.uTabPageLegendLateral.Controls.Add(this.cmbReportFileLegendLateral);
            this.uTabPageLegendLateral.Controls.Add(this.lblReportFileLegendLateral);
            this.uTabPageLegendLateral.Controls.Add(this.legendUserClassLat);
            this.uTabPageLegendLateral.Location = new System.Drawing.Point(-10000, -10000);
            this.uTabPageLegendLateral.Margin = new System.Windows.Forms.Padding(6);
            this.uTabPageLegendLateral.Name = "uTabPageLegendLateral";
            this.uTabPageLegendLateral.Size = new System.Drawing.Size(1357, 1458);
            // 
            // lblLateral
            // 
            this.lblLateral.AutoSize = true;
            this.lblLateral.Location = new System.Drawing.Point(1133, 44);
            this.lblLateral.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblLateral.Name = "lblLateral";
            this.lblLateral.Size = new System.Drawing.Size(137, 25);
            this.lblLateral.TabIndex = 9;
            this.lblLateral.Text = "LateralLegend";
            this.lblLateral.Visible = false;
            // 
            // cmbReportFileLegendLateral
            // 
            this.cmbReportFileLegendLateral.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReportFileLegendLateral.FormattingEnabled = true;
            this.cmbReportFileLegendLateral.Location = new System.Drawing.Point(236, 30);
            this.cmbReportFileLegendLateral.Margin = new System.Windows.Forms.Padding(6);
            this.cmbReportFileLegendLateral.Name = "cmbReportFileLegendLateral";
            this.cmbReportFileLegendLateral.Size = new System.Drawing.Size(798, 32);
            this.cmbReportFileLegendLateral.Sorted = true;
            this.cmbReportFileLegendLateral.TabIndex = 8;
            // 
            // lblReportFileLegendLateral
            // 
            this.lblReportFileLegendLateral.AutoSize = true;
            this.lblReportFileLegendLateral.Location = new System.Drawing.Point(70, 35);
            this.lblReportFileLegendLateral.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblReportFileLegendLateral.Name = "lblReportFileLegendLateral";
            this.lblReportFileLegendLateral.Size = new System.Drawing.Size(104, 25);
            this.lblReportFileLegendLateral.TabIndex = 7;
            this.lblReportFileLegendLateral.Text = "Report file:";
            // 
            // uTabPageProfileReportSection
            // 
            this.uTabPageProfileReportSection.Controls.Add(this.lblSectionProfile);
            this.uTabPageProfileReportSection.Controls.Add(this.grpBoxDetailsProfileSection);
            this.uTabPageProfileReportSection.Controls.Add(this.cmbReportFileProfileSection);
            this.uTabPageProfileReportSection.Controls.Add(this.lblReportFileProfileSection);
            this.uTabPageProfileReportSection.Location = new System.Drawing.Point(-10000, -10000);
            this.uTabPageProfileReportSection.Margin = new System.Windows.Forms.Padding(6);
            this.uTabPageProfileReportSection.Name = "uTabPageProfileReportSection";
            this.uTabPageProfileReportSection.Size = new System.Drawing.Size(1357, 1458);
            // 
            // lblSectionProfile
            // 
            this.lblSectionProfile.AutoSize = true;
            this.lblSectionProfile.Location = new System.Drawing.Point(1133, 44);
            this.lblSectionProfile.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblSectionProfile.Name = "lblSectionProfile";
            this.lblSectionProfile.Size = new System.Drawing.Size(132, 25);
            this.lblSectionProfile.TabIndex = 21;
            this.lblSectionProfile.Text = "SectionProfile";
            this.lblSectionProfile.Visible = false;
            // 
            // grpBoxDetailsProfileSection
            // 
            this.grpBoxDetailsProfileSection.BackColor = System.Drawing.Color.Transparent;
            this.grpBoxDetailsProfileSection.Controls.Add(this.chkDetailsIncludeNotInspectedProfileSection);
            this.grpBoxDetailsProfileSection.Controls.Add(this.chkDetailsAbandonedProfileSection);
            this.grpBoxDetailsProfileSection.Location = new System.Drawing.Point(236, 74);
            this.grpBoxDetailsProfileSection.Margin = new System.Windows.Forms.Padding(6);
            this.grpBoxDetailsProfileSection.Name = "grpBoxDetailsProfileSection";
            this.grpBoxDetailsProfileSection.Padding = new System.Windows.Forms.Padding(6);
            this.grpBoxDetailsProfileSection.Size = new System.Drawing.Size(801, 113);
            this.grpBoxDetailsProfileSection.TabIndex = 20;
            this.grpBoxDetailsProfileSection.TabStop = false;
            this.grpBoxDetailsProfileSection.Text = "Details:";
            // 
            // chkDetailsIncludeNotInspectedProfileSection
            // 
            this.chkDetailsIncludeNotInspectedProfileSection.AutoSize = true;
            this.chkDetailsIncludeNotInspectedProfileSection.Location = new System.Drawing.Point(18, 70);
            this.chkDetailsIncludeNotInspectedProfileSection.Margin = new System.Windows.Forms.Padding(6);
            this.chkDetailsIncludeNotInspectedProfileSection.Name = "chkDetailsIncludeNotInspectedProfileSection";
            this.chkDetailsIncludeNotInspectedProfileSection.Size = new System.Drawing.Size(222, 29);
            this.chkDetailsIncludeNotInspectedProfileSection.TabIndex = 17;
            this.chkDetailsIncludeNotInspectedProfileSection.Text = "Include not inspected";
            this.chkDetailsIncludeNotInspectedProfileSection.UseVisualStyleBackColor = true;
            // 
            // chkDetailsAbandonedProfileSection
            // 
            this.chkDetailsAbandonedProfileSection.AutoSize = true;
            this.chkDetailsAbandonedProfileSection.Checked = true;
            this.chkDetailsAbandonedProfileSection.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDetailsAbandonedProfileSection.Location = new System.Drawing.Point(18, 31);
            this.chkDetailsAbandonedProfileSection.Margin = new System.Windows.Forms.Padding(6);
            this.chkDetailsAbandonedProfileSection.MinimumSize = new System.Drawing.Size(550, 0);
            this.chkDetailsAbandonedProfileSection.Name = "chkDetailsAbandonedProfileSection";
            this.chkDetailsAbandonedProfileSection.Size = new System.Drawing.Size(550, 29);
            this.chkDetailsAbandonedProfileSection.TabIndex = 16;
            this.chkDetailsAbandonedProfileSection.Text = "Abandoned inspections";
            this.chkDetailsAbandonedProfileSection.UseVisualStyleBackColor = true;
            // 
            // cmbReportFileProfileSection
            // 
            this.cmbReportFileProfileSection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReportFileProfileSection.FormattingEnabled = true;
            this.cmbReportFileProfileSection.Location = new System.Drawing.Point(236, 30);
            this.cmbReportFileProfileSection.Margin = new System.Windows.Forms.Padding(6);
            this.cmbReportFileProfileSection.Name = "cmbReportFileProfileSection";
            this.cmbReportFileProfileSection.Size = new System.Drawing.Size(798, 32);
            this.cmbReportFileProfileSection.Sorted = true;
            this.cmbReportFileProfileSection.TabIndex = 6;
            // 
            // lblReportFileProfileSection
            // 
            this.lblReportFileProfileSection.AutoSize = true;
            this.lblReportFileProfileSection.Location = new System.Drawing.Point(70, 35);
            this.lblReportFileProfileSection.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblReportFileProfileSection.Name = "lblReportFileProfileSection";
            this.lblReportFileProfileSection.Size = new System.Drawing.Size(104, 25);
            this.lblReportFileProfileSection.TabIndex = 5;
            this.lblReportFileProfileSection.Text = "Report file:";
            // 
            // uTabPageProfileReportLateral
            // 
            this.uTabPageProfileReportLateral.Controls.Add(this.lblLateralProfile);
            this.uTabPageProfileReportLateral.Controls.Add(this.grpBoxDetailsProfileLateral);
            this.uTabPageProfileReportLateral.Controls.Add(this.cmbReportFileProfileLateral);
            this.uTabPageProfileReportLateral.Controls.Add(this.lblReportFileProfileLateral);
        }
    }
}
