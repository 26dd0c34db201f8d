namespace TORLATIX.ValvaRia.Reporting.UI
{
    partial class ReportCenter
    {
        private void InitializeComponentPart9()
        {

            System.Windows.Forms.TreeNode treeNode0 = new System.Windows.Forms.TreeNode("  Cover Page");
            System.Windows.Forms.TreeNode treeNode18 = new System.Windows.Forms.TreeNode("  Scoring Summary");
            System.Windows.Forms.TreeNode treeNode19 = new System.Windows.Forms.TreeNode("  Table of Contents");
            System.Windows.Forms.TreeNode treeNode20 = new System.Windows.Forms.TreeNode("  Project Information");
            System.Windows.Forms.TreeNode treeNode21 = new System.Windows.Forms.TreeNode("  Project Pictures");
            System.Windows.Forms.TreeNode treeNode22 = new System.Windows.Forms.TreeNode("  Legend of Classification (Section)");
            System.Windows.Forms.TreeNode treeNode23 = new System.Windows.Forms.TreeNode("  Legend of Classification (Node)");
            System.Windows.Forms.TreeNode treeNode24 = new System.Windows.Forms.TreeNode("  Legend of Classfication (Lateral)");
            System.Windows.Forms.TreeNode treeNode25 = new System.Windows.Forms.TreeNode("  Section Profile");
            System.Windows.Forms.TreeNode treeNode26 = new System.Windows.Forms.TreeNode("  Lateral Profile");
            System.Windows.Forms.TreeNode treeNode27 = new System.Windows.Forms.TreeNode("  Section Summary");
            System.Windows.Forms.TreeNode treeNode28 = new System.Windows.Forms.TreeNode("  Lateral Summary");
            System.Windows.Forms.TreeNode treeNode29 = new System.Windows.Forms.TreeNode("  Section Inspection");
            System.Windows.Forms.TreeNode treeNode30 = new System.Windows.Forms.TreeNode("  Section Picture");
            System.Windows.Forms.TreeNode treeNode31 = new System.Windows.Forms.TreeNode("  Section Inclination");
            System.Windows.Forms.TreeNode treeNode32 = new System.Windows.Forms.TreeNode("  Node Inspection");
            System.Windows.Forms.TreeNode treeNode33 = new System.Windows.Forms.TreeNode("  Node Pictures");
            System.Windows.Forms.TreeNode treeNode34 = new System.Windows.Forms.TreeNode("  Lateral Inspection");
            System.Windows.Forms.TreeNode treeNode35 = new System.Windows.Forms.TreeNode("  Lateral Pictures");
            System.Windows.Forms.TreeNode treeNode36 = new System.Windows.Forms.TreeNode("  Sonar Picture");
            System.Windows.Forms.TreeNode treeNode37ValvaRia = new System.Windows.Forms.TreeNode("  Synthesis report");
            System.Windows.Forms.TreeNode treeNode37 = new System.Windows.Forms.TreeNode("  Section Rehab");
            System.Windows.Forms.TreeNode treeNode38 = new System.Windows.Forms.TreeNode("  Lateral Rehab");
            System.Windows.Forms.TreeNode treeNode39 = new System.Windows.Forms.TreeNode("  Section Documents");

            this.newtreeValvaRia.CheckBoxes = true;
            this.newtreeValvaRia.Dock = System.Windows.Forms.DockStyle.Fill;
            this.newtreeValvaRia.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.newtreeValvaRia.FullRowSelect = true;
            this.newtreeValvaRia.HideSelection = false;
            this.newtreeValvaRia.Indent = 20;
            this.newtreeValvaRia.ItemHeight = 25;
            this.newtreeValvaRia.Location = new System.Drawing.Point(0, 0);
            this.newtreeValvaRia.Margin = new System.Windows.Forms.Padding(6);
            this.newtreeValvaRia.Name = "newtreeValvaRia";
            treeNode0.Name = "Node0";
            treeNode0.Tag = "CoverPage";
            treeNode0.Text = "  Cover Page";
            treeNode18.Name = "Node19";
            treeNode18.Tag = "ScoringSummary";
            treeNode18.Text = "  Scoring Summary";
            treeNode19.Name = "Node1";
            treeNode19.Tag = "TOC";
            treeNode19.Text = "  Table of Contents";
            treeNode20.Name = "Node2";
            treeNode20.Tag = "ProjectInformation";
            treeNode20.Text = "  Project Information";
            treeNode21.Name = "Node17";
            treeNode21.Tag = "ProjectPictures";
            treeNode21.Text = "  Project Pictures";
            treeNode22.Name = "Node3";
            treeNode22.Tag = "LegendS";
            treeNode22.Text = "  Legend of Classification (Section)";
            treeNode23.Name = "Node4";
            treeNode23.Tag = "LegendN";
            treeNode23.Text = "  Legend of Classification (Node)";
            treeNode24.Name = "Node5";
            treeNode24.Tag = "LegendL";
            treeNode24.Text = "  Legend of Classfication (Lateral)";
            treeNode25.Name = "Node6";
            treeNode25.Tag = "ProfileS";
            treeNode25.Text = "  Section Profile";
            treeNode26.Name = "Node7";
            treeNode26.Tag = "ProfileL";
            treeNode26.Text = "  Lateral Profile";
            treeNode27.Name = "Node8";
            treeNode27.Tag = "SummaryS";
            treeNode27.Text = "  Section Summary";
            treeNode28.Name = "Node9";
            treeNode28.Tag = "SummaryL";
            treeNode28.Text = "  Lateral Summary";
            treeNode29.Name = "Node10";
            treeNode29.Tag = "S";
            treeNode29.Text = "  Section Inspection";
            treeNode30.Name = "Node11";
            treeNode30.Tag = "SP";
            treeNode30.Text = "  Section Picture";
            treeNode31.Name = "Node12";
            treeNode31.Tag = "Inclination";
            treeNode31.Text = "  Section Inclination";
            treeNode32.Name = "Node13";
            treeNode32.Tag = "N";
            treeNode32.Text = "  Node Inspection";
            treeNode33.Name = "Node14";
            treeNode33.Tag = "NI";
            treeNode33.Text = "  Node Pictures";
            treeNode34.Name = "Node15";
            treeNode34.Tag = "L";
            treeNode34.Text = "  Lateral Inspection";
            treeNode35.Name = "Node16";
            treeNode35.Text = "  Lateral Pictures";
            treeNode36.Name = "Node17";
            treeNode36.Text = "  Sonar Picture";
            treeNode37ValvaRia.Name = "Node0";
            treeNode37ValvaRia.Text = "  Synthesis report";
            treeNode37.Name = "Node20";
            treeNode37.Text = "  Section Rehab";
            treeNode38.Name = "Node21";
            treeNode38.Text = "  Lateral Rehab";
            treeNode39.Name = "Node0";
            treeNode39.Text = "  Section Documents";
            this.newtreeValvaRia.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode0,
            treeNode18,
            treeNode19,
            treeNode20,
            treeNode21,
            treeNode22,
            treeNode23,
            treeNode24,
            treeNode25,
            treeNode26,
            treeNode27,
            treeNode28,
            treeNode29,
            treeNode30,
            treeNode31,
            treeNode32,
            treeNode33,
            treeNode34,
            treeNode35,
            treeNode36,
            treeNode37ValvaRia,
            treeNode37,
            treeNode38,
            treeNode39});
            this.newtreeValvaRia.ShowLines = false;
            this.newtreeValvaRia.Size = new System.Drawing.Size(504, 1275);
            this.newtreeValvaRia.TabIndex = 78;
            this.newtreeValvaRia.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.newtreeValvaRia_AfterCheck);
            this.newtreeValvaRia.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.newtreeValvaRia_AfterSelect);
            // 
            // newtreeValvaRiaAnalyst
            // 
            treeNode0 = new System.Windows.Forms.TreeNode("  Materialverteilung");
            treeNode18 = new System.Windows.Forms.TreeNode("  Inspiziert/Nicht Inspiziert");
            treeNode19 = new System.Windows.Forms.TreeNode("  Verteilung Wasserschutzzonen");
            treeNode20 = new System.Windows.Forms.TreeNode("  Statistik Profilart");
            treeNode21 = new System.Windows.Forms.TreeNode("  Statistik Schadensklassen");
            treeNode22 = new System.Windows.Forms.TreeNode("  Statistik Kanalart");
            treeNode23 = new System.Windows.Forms.TreeNode("  Statistik Abwasserart");
            treeNode24 = new System.Windows.Forms.TreeNode("  Statistik Baujahrdekaden");
            treeNode25 = new System.Windows.Forms.TreeNode("  Synthesis Report");
            this.newtreeValvaRiaAnalyst.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(223)))), ((int)(((byte)(241)))));
            this.newtreeValvaRiaAnalyst.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.newtreeValvaRiaAnalyst.CheckBoxes = true;
            this.newtreeValvaRiaAnalyst.Dock = System.Windows.Forms.DockStyle.Fill;
            this.newtreeValvaRiaAnalyst.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.newtreeValvaRiaAnalyst.FullRowSelect = true;
            this.newtreeValvaRiaAnalyst.HideSelection = false;
            this.newtreeValvaRiaAnalyst.Indent = 20;
            this.newtreeValvaRiaAnalyst.ItemHeight = 25;
            this.newtreeValvaRiaAnalyst.Location = new System.Drawing.Point(0, 0);
            this.newtreeValvaRiaAnalyst.Margin = new System.Windows.Forms.Padding(6);
            this.newtreeValvaRiaAnalyst.Name = "newtreeValvaRiaAnalyst";
            treeNode0.Name = "Node0";
            treeNode0.Text = "  Materialverteilung";
            treeNode18.Name = "Node1";
            treeNode18.Text = "  Inspiziert/Nicht Inspiziert";
            treeNode19.Name = "Node2";
            treeNode19.Text = "  Verteilung Wasserschutzzonen";
            treeNode20.Name = "Node3";
            treeNode20.Text = "  Statistik Profilart";
            treeNode21.Name = "Node4";
            treeNode21.Text = "  Statistik Schadensklassen";
            treeNode22.Name = "Node5";
            treeNode22.Text = "  Statistik Kanalart";
            treeNode23.Name = "Node6";
            treeNode23.Text = "  Statistik Abwasserart";
            treeNode24.Name = "Node7";
            treeNode24.Text = "  Statistik Baujahrdekaden";
            treeNode25.Name = "Node18";
            treeNode25.Tag = "";
            treeNode25.Text = "  Synthesis Report";
            this.newtreeValvaRiaAnalyst.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode0,
            treeNode18,
            treeNode19,
            treeNode20,
            treeNode21,
            treeNode22,
            treeNode23,
            treeNode24,
            treeNode25});
            this.newtreeValvaRiaAnalyst.ShowLines = false;
            this.newtreeValvaRiaAnalyst.Size = new System.Drawing.Size(502, 1191);
            this.newtreeValvaRiaAnalyst.TabIndex = 2;
            this.newtreeValvaRiaAnalyst.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.newtreeValvaRiaAnalyst_AfterSelect);
            // 
            // newtreeValvaRiaRehabReports
            // 
            this.newtreeValvaRiaRehabReports.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(223)))), ((int)(((byte)(241)))));
            this.newtreeValvaRiaRehabReports.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.newtreeValvaRiaRehabReports.CausesValidation = false;
            this.newtreeValvaRiaRehabReports.CheckBoxes = true;
            this.newtreeValvaRiaRehabReports.Dock = System.Windows.Forms.DockStyle.Fill;
            this.newtreeValvaRiaRehabReports.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.newtreeValvaRiaRehabReports.FullRowSelect = true;
            this.newtreeValvaRiaRehabReports.HideSelection = false;
            this.newtreeValvaRiaRehabReports.Indent = 20;
            this.newtreeValvaRiaRehabReports.ItemHeight = 25;
            this.newtreeValvaRiaRehabReports.Location = new System.Drawing.Point(0, 0);
            this.newtreeValvaRiaRehabReports.Margin = new System.Windows.Forms.Padding(6);
            this.newtreeValvaRiaRehabReports.Name = "newtreeValvaRiaRehabReports";
            this.newtreeValvaRiaRehabReports.ShowLines = false;
            this.newtreeValvaRiaRehabReports.Size = new System.Drawing.Size(502, 1191);
            this.newtreeValvaRiaRehabReports.TabIndex = 7;
            this.newtreeValvaRiaRehabReports.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.newtreeValvaRiaRehabReports_AfterSelect);
            // 
            // newtreeValvaRiaReportSettings
            // 
            this.newtreeValvaRiaReportSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(223)))), ((int)(((byte)(241)))));
            this.newtreeValvaRiaReportSettings.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.newtreeValvaRiaReportSettings.CausesValidation = false;
            this.newtreeValvaRiaReportSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.newtreeValvaRiaReportSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.newtreeValvaRiaReportSettings.FullRowSelect = true;
            this.newtreeValvaRiaReportSettings.HideSelection = false;
            this.newtreeValvaRiaReportSettings.Indent = 20;
            this.newtreeValvaRiaReportSettings.ItemHeight = 25;
            this.newtreeValvaRiaReportSettings.Location = new System.Drawing.Point(0, 0);
            this.newtreeValvaRiaReportSettings.Margin = new System.Windows.Forms.Padding(6);
            this.newtreeValvaRiaReportSettings.Name = "newtreeValvaRiaReportSettings";
            this.newtreeValvaRiaReportSettings.ShowLines = false;
            this.newtreeValvaRiaReportSettings.Size = new System.Drawing.Size(502, 1191);
            this.newtreeValvaRiaReportSettings.TabIndex = 7;
            this.newtreeValvaRiaReportSettings.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.newtreeValvaRiaReportSettings_AfterSelect);
            // 
            // grpBoxDetailsNodeDocuments
            // 
            this.grpBoxDetailsNodeDocuments.BackColor = System.Drawing.Color.Transparent;
            this.grpBoxDetailsNodeDocuments.Controls.Add(this.chkNodDocInsp);
            this.grpBoxDetailsNodeDocuments.Controls.Add(this.chkNodDocJobPos);
            this.grpBoxDetailsNodeDocuments.Controls.Add(this.chkNodDocMain);
            this.grpBoxDetailsNodeDocuments.Controls.Add(this.chkNodDocJob);
            this.grpBoxDetailsNodeDocuments.Controls.Add(this.chkNodDocObs);
            this.grpBoxDetailsNodeDocuments.Location = new System.Drawing.Point(236, 74);
            this.grpBoxDetailsNodeDocuments.Name = "grpBoxDetailsNodeDocuments";
            this.grpBoxDetailsNodeDocuments.Size = new System.Drawing.Size(802, 214);
            this.grpBoxDetailsNodeDocuments.TabIndex = 10;
            this.grpBoxDetailsNodeDocuments.TabStop = false;
            this.grpBoxDetailsNodeDocuments.Text = "Details:";
            // 
            // chkNodDocInsp
            // 
            this.chkNodDocInsp.AutoSize = true;
            this.chkNodDocInsp.Location = new System.Drawing.Point(18, 66);
            this.chkNodDocInsp.Name = "chkNodDocInsp";
            this.chkNodDocInsp.Size = new System.Drawing.Size(231, 29);
            this.chkNodDocInsp.TabIndex = 2;
            this.chkNodDocInsp.Text = "Inspection Documents";
            this.chkNodDocInsp.UseVisualStyleBackColor = true;
            // 
            // chkNodDocJobPos
            // 
            this.chkNodDocJobPos.AutoSize = true;
            this.chkNodDocJobPos.Location = new System.Drawing.Point(18, 171);
            this.chkNodDocJobPos.Name = "chkNodDocJobPos";
            this.chkNodDocJobPos.Size = new System.Drawing.Size(249, 29);
            this.chkNodDocJobPos.TabIndex = 5;
            this.chkNodDocJobPos.Text = "Job Position Documents";
            this.chkNodDocJobPos.UseVisualStyleBackColor = true;
            // 
            // chkNodDocMain
            // 
            this.chkNodDocMain.AutoSize = true;
            this.chkNodDocMain.Location = new System.Drawing.Point(18, 31);
            this.chkNodDocMain.Name = "chkNodDocMain";
            this.chkNodDocMain.Size = new System.Drawing.Size(189, 29);
            this.chkNodDocMain.TabIndex = 1;
            this.chkNodDocMain.Text = "Node Documents";
            this.chkNodDocMain.UseVisualStyleBackColor = true;
            // 
            // chkNodDocJob
            // 
            this.chkNodDocJob.AutoSize = true;
            this.chkNodDocJob.Location = new System.Drawing.Point(18, 136);
            this.chkNodDocJob.Name = "chkNodDocJob";
            this.chkNodDocJob.Size = new System.Drawing.Size(175, 29);
            this.chkNodDocJob.TabIndex = 4;
            this.chkNodDocJob.Text = "Job Documents";
            this.chkNodDocJob.UseVisualStyleBackColor = true;
            // 
            // chkNodDocObs
            // 
            this.chkNodDocObs.AutoSize = true;
            this.chkNodDocObs.Location = new System.Drawing.Point(18, 101);
            this.chkNodDocObs.Name = "chkNodDocObs";
            this.chkNodDocObs.Size = new System.Drawing.Size(248, 29);
            this.chkNodDocObs.TabIndex = 3;
            this.chkNodDocObs.Text = "Observation Documents";
            this.chkNodDocObs.UseVisualStyleBackColor = true;
            // 
            // lblNodeDocuments
            // 
            this.lblNodeDocuments.AutoSize = true;
            this.lblNodeDocuments.Location = new System.Drawing.Point(1047, 44);
            this.lblNodeDocuments.Name = "lblNodeDocuments";
            this.lblNodeDocuments.Size = new System.Drawing.Size(285, 44);
            this.lblNodeDocuments.TabIndex = 9;
            this.lblNodeDocuments.Text = "Node Documents";
            this.lblNodeDocuments.Visible = false;
            // 
            // ReportCenter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1863, 1458);
            this.Controls.Add(this.grpBoxOut);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.uTabValvaRia);
            this.Controls.Add(this.uTabReportSettings);
            this.Controls.Add(this.uTabValvaRiaAnalyst);
            this.Controls.Add(this.uTabRehabReport);
            this.Controls.Add(this.explorerbarReport);
            this.Margin = new System.Windows.Forms.Padding(6);
            this.MinimumSize = new System.Drawing.Size(1854, 1127);
            this.Name = "ReportCenter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ValvaRia VX - Printing panel";
            this.Load += new System.EventHandler(this.ReportCenter_Load);
            this.ultraExplorerBarContainerControl1.ResumeLayout(false);
            this.ultraExplorerBarContainerControl2.ResumeLayout(false);
            this.ultraExplorerBarContainerControl3.ResumeLayout(false);
            this.ultraExplorerBarContainerControl4.ResumeLayout(false);
            this.uTabPageStatisticsMaterial.ResumeLayout(false);
            this.uTabPageStatisticsMaterial.PerformLayout();
            this.uTabPageStatisticsInspected.ResumeLayout(false);
            this.uTabPageStatisticsInspected.PerformLayout();
            this.uTabPageStatisticsWaterProtectionZone.ResumeLayout(false);
            this.uTabPageStatisticsWaterProtectionZone.PerformLayout();
            this.uTabPageStatisticsProfile.ResumeLayout(false);
            this.uTabPageStatisticsProfile.PerformLayout();
            this.uTabPageStatisticsClassification.ResumeLayout(false);
            this.uTabPageStatisticsClassification.PerformLayout();
            this.grpBoxDetails_StatClassification.ResumeLayout(false);
            this.grpBoxDetails_StatClassification.PerformLayout();
            this.uTabPageStatisticsSectionType.ResumeLayout(false);
            this.uTabPageStatisticsSectionType.PerformLayout();
            this.grpBoxDetails_StatDrainage.ResumeLayout(false);
            this.grpBoxDetails_StatDrainage.PerformLayout();
            this.uTabPageStatisticsWasteWaterType.ResumeLayout(false);
            this.uTabPageStatisticsWasteWaterType.PerformLayout();
            this.grpBoxDetails_StatPollution.ResumeLayout(false);
            this.grpBoxDetails_StatPollution.PerformLayout();
            this.uTabPageStatisticsConstructionYear.ResumeLayout(false);
            this.uTabPageStatisticsConstructionYear.PerformLayout();
            this.uTabPageStatisticsInfiltration.ResumeLayout(false);
            this.uTabPageStatisticsInfiltration.PerformLayout();
            this.uTabPageCover.ResumeLayout(false);
            this.uTabPageCover.PerformLayout();
            this.grpBoxDisclaimerCover.ResumeLayout(false);
            this.grpBoxDisclaimerCover.PerformLayout();
            this.uTabPageScoringSummary.ResumeLayout(false);
            this.uTabPageScoringSummary.PerformLayout();
            this.grpBoxDetailsScoringSummary.ResumeLayout(false);
            this.grpBoxDetailsScoringSummary.PerformLayout();
            this.uTabPageTOC.ResumeLayout(false);
            this.uTabPageTOC.PerformLayout();
            this.uTabPageProjectInformation.ResumeLayout(false);
            this.uTabPageProjectInformation.PerformLayout();
            this.grpBoxDetailsProjectInformation.ResumeLayout(false);
            this.grpBoxDetailsProjectInformation.PerformLayout();
            this.uTabPageProjectPictures.ResumeLayout(false);
            this.uTabPageProjectPictures.PerformLayout();
            this.grpBoxLayoutProjectPictures.ResumeLayout(false);
            this.grpBoxLayoutProjectPictures.PerformLayout();
            this.uTabPageLegendSection.ResumeLayout(false);
            this.uTabPageLegendSection.PerformLayout();
            this.uTabPageLegendNode.ResumeLayout(false);
            this.uTabPageLegendNode.PerformLayout();
            this.uTabPageLegendLateral.ResumeLayout(false);
            this.uTabPageLegendLateral.PerformLayout();
            this.uTabPageProfileReportSection.ResumeLayout(false);
            this.uTabPageProfileReportSection.PerformLayout();
            this.grpBoxDetailsProfileSection.ResumeLayout(false);
            this.grpBoxDetailsProfileSection.PerformLayout();
            this.uTabPageProfileReportLateral.ResumeLayout(false);
            this.uTabPageProfileReportLateral.PerformLayout();
            this.grpBoxDetailsProfileLateral.ResumeLayout(false);
            this.grpBoxDetailsProfileLateral.PerformLayout();
            this.uTabPageProfileReportNode.ResumeLayout(false);
            this.uTabPageProfileReportNode.PerformLayout();
            this.grpBoxDetailsProfileNode.ResumeLayout(false);
            this.grpBoxDetailsProfileNode.PerformLayout();
            this.uTabPageSectionSummary.ResumeLayout(false);
            this.uTabPageSectionSummary.PerformLayout();
            this.grpBoxDetailsSummarySection.ResumeLayout(false);
            this.grpBoxDetailsSummarySection.PerformLayout();
            this.uTabPageLateralSummary.ResumeLayout(false);
            this.uTabPageLateralSummary.PerformLayout();
            this.grpBoxDetailsSummaryLateral.ResumeLayout(false);
            this.grpBoxDetailsSummaryLateral.PerformLayout();
            this.uTabPageProjectSummary.ResumeLayout(false);
            this.uTabPageProjectSummary.PerformLayout();
            this.grpBoxDetailsProjectSummary.ResumeLayout(false);
            this.grpBoxDetailsProjectSummary.PerformLayout();
            this.uTabPageCleaningSummary.ResumeLayout(false);
            this.uTabPageCleaningSummary.PerformLayout();
            this.grpBoxDetailsCleaningSummary.ResumeLayout(false);
            this.grpBoxDetailsCleaningSummary.PerformLayout();
            this.uTabPageSectionInspection.ResumeLayout(false);
            this.uTabPageSectionInspection.PerformLayout();
            this.grpBoxWorkordersSectionInspection.ResumeLayout(false);
            this.grpBoxWorkordersSectionInspection.PerformLayout();
            this.grpBoxWOVariantOnGraphSectionInspection.ResumeLayout(false);
            this.grpBoxObservationColorsSectionInspection.ResumeLayout(false);
            this.grpBoxObservationColorsSectionInspection.PerformLayout();
            this.grpBoxPictureSectionInspection.ResumeLayout(false);
            this.grpBoxPictureSectionInspection.PerformLayout();
            this.grpBoxTimeCodeSectionInspection.ResumeLayout(false);
            this.grpBoxTimeCodeSectionInspection.PerformLayout();
            this.grpBoxShowSectionInspection.ResumeLayout(false);
            this.grpBoxShowSectionInspection.PerformLayout();
            this.grpBoxShowContinuousDefectsSectionInspection.ResumeLayout(false);
            this.grpBoxShowContinuousDefectsSectionInspection.PerformLayout();
            this.grpBoxSpecialsSectionInspection.ResumeLayout(false);
            this.grpBoxSpecialsSectionInspection.PerformLayout();
            this.grpBoxDetailsSectionInspection.ResumeLayout(false);
            this.grpBoxDetailsSectionInspection.PerformLayout();
            this.grpBoxLayoutSectionInspection.ResumeLayout(false);
            this.grpBoxLayoutSectionInspection.PerformLayout();
            this.grpBoxPipeStartSectionInspection.ResumeLayout(false);
            this.grpBoxPipeStartSectionInspection.PerformLayout();
            this.grpBoxScaleSectionInspection.ResumeLayout(false);
            this.grpBoxScaleSectionInspection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericScaleSectionInspection)).EndInit();
            this.uTabPageSectionPictures.ResumeLayout(false);
            this.uTabPageSectionPictures.PerformLayout();
            this.grpBoxDetailsSectionPictures.ResumeLayout(false);
            this.grpBoxDetailsSectionPictures.PerformLayout();
            this.grpBoxLayoutSectionPictures.ResumeLayout(false);
            this.grpBoxLayoutSectionPictures.PerformLayout();
            this.uTabPageSectionDrawings.ResumeLayout(false);
            this.uTabPageSectionDrawings.PerformLayout();
            this.uTabPageSectionInclination.ResumeLayout(false);
            this.uTabPageSectionInclination.PerformLayout();
            this.grpBoxDetailsSectionInclination.ResumeLayout(false);
            this.grpBoxDetailsSectionInclination.PerformLayout();
            this.uTabPageSectionZProfile.ResumeLayout(false);
            this.uTabPageSectionZProfile.PerformLayout();
            this.uTabPageSectionDeformation.ResumeLayout(false);
            this.uTabPageSectionDeformation.PerformLayout();
            this.uTabPageSectionTemperature.ResumeLayout(false);
            this.uTabPageSectionTemperature.PerformLayout();
            this.grpBoxDetailsSectionTemperature.ResumeLayout(false);
            this.grpBoxDetailsSectionTemperature.PerformLayout();
            this.uTabPageSectionScanEx.ResumeLayout(false);
            this.uTabPageSectionScanEx.PerformLayout();
            this.grpBoxDetailsSectionScanEx.ResumeLayout(false);
            this.grpBoxDetailsSectionScanEx.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericGridOpacitySectionScanEx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericGridSizeSectionScanEx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericRulerHeightSectionScanEx)).EndInit();
            this.uTabPage3DReport.ResumeLayout(false);
            this.uTabPage3DReport.PerformLayout();
            this.uTabPageSectionSonarPictures.ResumeLayout(false);
            this.uTabPageSectionSonarPictures.PerformLayout();
            this.grpBoxLayoutSectionSonarPictures.ResumeLayout(false);
            this.grpBoxLayoutSectionSonarPictures.PerformLayout();
            this.grpBoxDetailsSectionSonarPictures.ResumeLayout(false);
            this.grpBoxDetailsSectionSonarPictures.PerformLayout();
            this.uTabPageNodeInspection.ResumeLayout(false);
            this.uTabPageNodeInspection.PerformLayout();
            this.groupBoxWorkordersNodIns.ResumeLayout(false);
            this.groupBoxWorkordersNodIns.PerformLayout();
            this.grpBoxSpecialsNodeInspection.ResumeLayout(false);
            this.grpBoxSpecialsNodeInspection.PerformLayout();
            this.grpBoxLayoutNodeInspection.ResumeLayout(false);
            this.grpBoxLayoutNodeInspection.PerformLayout();
            this.grpBoxObservationColorsNodeInspection.ResumeLayout(false);
            this.grpBoxObservationColorsNodeInspection.PerformLayout();
            this.uTabPageNode2DSketch.ResumeLayout(false);
            this.uTabPageNode2DSketch.PerformLayout();
            this.grpBoxDetailsNode2DSketch.ResumeLayout(false);
            this.grpBoxDetailsNode2DSketch.PerformLayout();
            this.uTabPageNodePictures.ResumeLayout(false);
            this.uTabPageNodePictures.PerformLayout();
            this.grpBoxDetailsNodePictures.ResumeLayout(false);
            this.grpBoxDetailsNodePictures.PerformLayout();
            this.grpBoxLayoutNodePictures.ResumeLayout(false);
            this.grpBoxLayoutNodePictures.PerformLayout();
            this.uTabPageNodeDrawings.ResumeLayout(false);
            this.uTabPageNodeDrawings.PerformLayout();
            this.uTabPageLateralInspection.ResumeLayout(false);
            this.uTabPageLateralInspection.PerformLayout();
            this.grpBoxWorkordersLateralInspection.ResumeLayout(false);
            this.grpBoxWorkordersLateralInspection.PerformLayout();
            this.grpBoxWOVariantOnGraphLateralInspection.ResumeLayout(false);
            this.grpBoxObservationColorsLateralInspection.ResumeLayout(false);
            this.grpBoxObservationColorsLateralInspection.PerformLayout();
            this.grpBoxPictureLateralInspection.ResumeLayout(false);
            this.grpBoxPictureLateralInspection.PerformLayout();
            this.grpBoxLayoutLateralInspection.ResumeLayout(false);
            this.grpBoxLayoutLateralInspection.PerformLayout();
            this.grpBoxTimeCodeLateralInspection.ResumeLayout(false);
            this.grpBoxTimeCodeLateralInspection.PerformLayout();
            this.grpBoxShowLateralInspection.ResumeLayout(false);
            this.grpBoxShowLateralInspection.PerformLayout();
            this.grpBoxShowContinuousDefectsLateralInspection.ResumeLayout(false);
            this.grpBoxShowContinuousDefectsLateralInspection.PerformLayout();
            this.gpBoxSpecialsLateralInspection.ResumeLayout(false);
            this.gpBoxSpecialsLateralInspection.PerformLayout();
            this.grpBoxDetailsLateralInspection.ResumeLayout(false);
            this.grpBoxDetailsLateralInspection.PerformLayout();
            this.grpBoxPipeStartLateralInspection.ResumeLayout(false);
            this.grpBoxPipeStartLateralInspection.PerformLayout();
            this.grpBoxScaleLateralInspection.ResumeLayout(false);
            this.grpBoxScaleLateralInspection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericScaleLateralInspection)).EndInit();
            this.uTabPageLateralPictures.ResumeLayout(false);
            this.uTabPageLateralPictures.PerformLayout();
            this.grpBoxDetailsLateralPictures.ResumeLayout(false);
            this.grpBoxDetailsLateralPictures.PerformLayout();
            this.grpBoxLayoutLateralPictures.ResumeLayout(false);
            this.grpBoxLayoutLateralPictures.PerformLayout();
            this.uTabPageLateralDrawings.ResumeLayout(false);
            this.uTabPageLateralDrawings.PerformLayout();
            this.uTabPageCleverScan.ResumeLayout(false);
            this.uTabPageCleverScan.PerformLayout();
            this.uTabPageSectionRehab.ResumeLayout(false);
            this.uTabPageSectionRehab.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.grpBoxWOVariantOnGraphSectionRehab.ResumeLayout(false);
            this.uTabPageLateralRehab.ResumeLayout(false);
            this.uTabPageLateralRehab.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.grpBoxWOVariantOnGraphLateralRehab.ResumeLayout(false);
            this.uTabPageLateralInclination.ResumeLayout(false);
            this.uTabPageLateralInclination.PerformLayout();
            this.grpBoxDetailsLateralInclination.ResumeLayout(false);
            this.grpBoxDetailsLateralInclination.PerformLayout();
            this.uTabPageLateralPictures.ResumeLayout(false);
            this.uTabPageLateralPictures.PerformLayout();
            this.uTabPageSectionDocuments.ResumeLayout(false);
            this.uTabPageSectionDocuments.PerformLayout();
            this.grpBoxDetailsSectionDocuments.ResumeLayout(false);
            this.grpBoxDetailsSectionDocuments.PerformLayout();
            this.uTabPageLateralDocuments.ResumeLayout(false);
            this.uTabPageLateralDocuments.PerformLayout();
            this.grpBoxDetailsLateralDocuments.ResumeLayout(false);
            this.grpBoxDetailsLateralDocuments.PerformLayout();
            this.uTabPageNodeDocuments.ResumeLayout(false);
            this.uTabPageNodeDocuments.PerformLayout();
            this.uTabPageOverviewWorkOrder.ResumeLayout(false);
            this.uTabPageOverviewWorkOrder.PerformLayout();
            this.uTabPageSummaryPerMethodWorkOrder.ResumeLayout(false);
            this.uTabPageSummaryPerMethodWorkOrder.PerformLayout();
            this.uTabPageScheduleOfServicesWorkOrder.ResumeLayout(false);
            this.uTabPageScheduleOfServicesWorkOrder.PerformLayout();
            this.uTabPageGroupsPerObjectWorkOrder.ResumeLayout(false);
            this.uTabPageGroupsPerObjectWorkOrder.PerformLayout();
            this.uTabPageProcessesPerObjectWorkOrder.ResumeLayout(false);
            this.uTabPageProcessesPerObjectWorkOrder.PerformLayout();
            this.uTabPageVariantComparisonWorkOrder.ResumeLayout(false);
            this.uTabPageVariantComparisonWorkOrder.PerformLayout();
            this.uTabPageVerfahrenWorkOrder.ResumeLayout(false);
            this.uTabPageVerfahrenWorkOrder.PerformLayout();
            this.uTabPageGlobalSettings.ResumeLayout(false);
            this.uTabPageGlobalSettings.PerformLayout();
            this.grpBoxLocation.ResumeLayout(false);
            this.grpBoxLocation.PerformLayout();
            this.grpBoxSize.ResumeLayout(false);
            this.grpBoxSize.PerformLayout();
            this.grpBoxReport.ResumeLayout(false);
            this.grpBoxReport.PerformLayout();
            this.grpPrintHeader.ResumeLayout(false);
            this.grpPrintHeader.PerformLayout();
            this.grpBoxPageNumber.ResumeLayout(false);
            this.grpBoxPageNumber.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericPage)).EndInit();
            this.uTabPageSettingsDocRenaming.ResumeLayout(false);
            this.uTabPageSettingsDocRenaming.PerformLayout();
            this.uTabPageSettingsCatColors.ResumeLayout(false);
            this.uTabPageSettingsCatColors.PerformLayout();
            this.uTabPageSettingsWatermark.ResumeLayout(false);
            this.uTabPageSettingsWatermark.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpBoxOut)).EndInit();
            this.grpBoxOut.ResumeLayout(false);
            this.grpBoxOut.PerformLayout();
            this.grpDateFilter.ResumeLayout(false);
            this.grpDateFilter.PerformLayout();
            this.grpBoxSelection.ResumeLayout(false);
            this.grpBoxSelection.PerformLayout();
            this.grpBoxOutput.ResumeLayout(false);
            this.grpBoxOutput.PerformLayout();
            this.pnlFileType.ResumeLayout(false);
            this.pnlFileType.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.explorerbarReport)).EndInit();
            this.explorerbarReport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uTabValvaRiaAnalyst)).EndInit();
            this.uTabValvaRiaAnalyst.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uTabValvaRia)).EndInit();
            this.uTabValvaRia.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uTabRehabReport)).EndInit();
            this.uTabRehabReport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uTabReportSettings)).EndInit();
            this.uTabReportSettings.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
