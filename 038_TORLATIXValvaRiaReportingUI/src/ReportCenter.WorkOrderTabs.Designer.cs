namespace TORLATIX.ValvaRia.Reporting.UI
{
  using System;
  using System.Drawing;
  using System.Windows.Forms;
  using TORLATIX.ValvaRia.Reporting.Base;
  using TORLATIX.ValvaRia;
  using TORLATIX.ValvaRia.Data;
  using TORLATIX.ValvaRia.Database;
  using TORLATIX.ValvaRia.Business;
  using TORLATIX.ValvaRia.Template;
  using TORLATIX.ValvaRia.Database.Model;

  using System.Data.SqlClient;
  using Infragistics.Win;
  using TORLATIX.Core.UI;
  using TORLATIX.Core;
  using Infragistics.Win.Misc;
  using Infragistics.Win.UltraWinExplorerBar;
  using System.ComponentModel;
  using Infragistics.Win.UltraWinTabControl;
public partial class ReportCenter
	{
		private void InitializeComponentPart7()
		{
			optDetailsModeFixedLateralInclination.UseVisualStyleBackColor = true;
			optDetailsModeFixedLateralInclination.CheckedChanged += new System.EventHandler(optDetailsModeLateralInclination_CheckedChanged);
			// 
			// chkDetailsFitToTestLengthLateralInclination
			// 
			chkDetailsFitToTestLengthLateralInclination.AutoSize = true;
			chkDetailsFitToTestLengthLateralInclination.Location = new System.Drawing.Point(332, 113);
			chkDetailsFitToTestLengthLateralInclination.Margin = new System.Windows.Forms.Padding(4);
			chkDetailsFitToTestLengthLateralInclination.Name = "chkDetailsFitToTestLengthLateralInclination";
			chkDetailsFitToTestLengthLateralInclination.Size = new System.Drawing.Size(174, 29);
			chkDetailsFitToTestLengthLateralInclination.TabIndex = 21;
			chkDetailsFitToTestLengthLateralInclination.Text = "Fit to test length";
			chkDetailsFitToTestLengthLateralInclination.UseVisualStyleBackColor = true;
			// 
			// chkDetailsShowGridLateralInclination
			// 
			chkDetailsShowGridLateralInclination.AutoSize = true;
			chkDetailsShowGridLateralInclination.Location = new System.Drawing.Point(18, 153);
			chkDetailsShowGridLateralInclination.Margin = new System.Windows.Forms.Padding(6);
			chkDetailsShowGridLateralInclination.Name = "chkDetailsShowGridLateralInclination";
			chkDetailsShowGridLateralInclination.Size = new System.Drawing.Size(129, 29);
			chkDetailsShowGridLateralInclination.TabIndex = 20;
			chkDetailsShowGridLateralInclination.Text = "Show Grid";
			chkDetailsShowGridLateralInclination.UseVisualStyleBackColor = true;
			// 
			// chkDetailsUseNodeAltitudeLateralInclination
			// 
			chkDetailsUseNodeAltitudeLateralInclination.AutoSize = true;
			chkDetailsUseNodeAltitudeLateralInclination.Location = new System.Drawing.Point(332, 72);
			chkDetailsUseNodeAltitudeLateralInclination.Margin = new System.Windows.Forms.Padding(6);
			chkDetailsUseNodeAltitudeLateralInclination.Name = "chkDetailsUseNodeAltitudeLateralInclination";
			chkDetailsUseNodeAltitudeLateralInclination.Size = new System.Drawing.Size(157, 29);
			chkDetailsUseNodeAltitudeLateralInclination.TabIndex = 19;
			chkDetailsUseNodeAltitudeLateralInclination.Text = "Fit to altitudes";
			chkDetailsUseNodeAltitudeLateralInclination.UseVisualStyleBackColor = true;
			// 
			// chkDetailsShowIncLateralInclination
			// 
			chkDetailsShowIncLateralInclination.AutoSize = true;
			chkDetailsShowIncLateralInclination.Location = new System.Drawing.Point(18, 72);
			chkDetailsShowIncLateralInclination.Margin = new System.Windows.Forms.Padding(6);
			chkDetailsShowIncLateralInclination.Name = "chkDetailsShowIncLateralInclination";
			chkDetailsShowIncLateralInclination.Size = new System.Drawing.Size(232, 29);
			chkDetailsShowIncLateralInclination.TabIndex = 18;
			chkDetailsShowIncLateralInclination.Text = "Show inclination curve";
			chkDetailsShowIncLateralInclination.UseVisualStyleBackColor = true;
			// 
			// chkDetailsSmoothIncLateralInclination
			// 
			chkDetailsSmoothIncLateralInclination.AutoSize = true;
			chkDetailsSmoothIncLateralInclination.Location = new System.Drawing.Point(18, 113);
			chkDetailsSmoothIncLateralInclination.Margin = new System.Windows.Forms.Padding(6);
			chkDetailsSmoothIncLateralInclination.Name = "chkDetailsSmoothIncLateralInclination";
			chkDetailsSmoothIncLateralInclination.Size = new System.Drawing.Size(197, 29);
			chkDetailsSmoothIncLateralInclination.TabIndex = 17;
			chkDetailsSmoothIncLateralInclination.Text = "Smooth inclination";
			chkDetailsSmoothIncLateralInclination.UseVisualStyleBackColor = true;
			// 
			// optDetailsModeValvariaLateralInclination
			// 
			optDetailsModeValvariaLateralInclination.AutoSize = true;
			optDetailsModeValvariaLateralInclination.Checked = true;

			optDetailsModeValvariaLateralInclination.Location = new System.Drawing.Point(18, 31);
			optDetailsModeValvariaLateralInclination.Margin = new System.Windows.Forms.Padding(6);
			optDetailsModeValvariaLateralInclination.Name = "optDetailsModeValvariaLateralInclination";
			optDetailsModeValvariaLateralInclination.Size = new System.Drawing.Size(109, 29);
			optDetailsModeValvariaLateralInclination.TabIndex = 4;
			optDetailsModeValvariaLateralInclination.TabStop = true;
			optDetailsModeValvariaLateralInclination.Text = "ValvaRia";
			optDetailsModeValvariaLateralInclination.UseVisualStyleBackColor = true;
			optDetailsModeValvariaLateralInclination.CheckedChanged += new System.EventHandler(optDetailsModeLateralInclination_CheckedChanged);
			// 
			// optDetailsModeVAVLateralInclination
			// 
			optDetailsModeVAVLateralInclination.AutoSize = true;
			optDetailsModeVAVLateralInclination.Location = new System.Drawing.Point(332, 33);
			optDetailsModeVAVLateralInclination.Margin = new System.Windows.Forms.Padding(6);
			optDetailsModeVAVLateralInclination.Name = "optDetailsModeVAVLateralInclination";
			optDetailsModeVAVLateralInclination.Size = new System.Drawing.Size(121, 29);
			optDetailsModeVAVLateralInclination.TabIndex = 3;
			optDetailsModeVAVLateralInclination.Text = "VAV-P50";
			optDetailsModeVAVLateralInclination.UseVisualStyleBackColor = true;
			optDetailsModeVAVLateralInclination.CheckedChanged += new System.EventHandler(optDetailsModeLateralInclination_CheckedChanged);
			// 
			// cmbReportFileLateralInclination
			// 
			cmbReportFileLateralInclination.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cmbReportFileLateralInclination.FormattingEnabled = true;
			cmbReportFileLateralInclination.Location = new System.Drawing.Point(236, 30);
			cmbReportFileLateralInclination.Margin = new System.Windows.Forms.Padding(6);
			cmbReportFileLateralInclination.Name = "cmbReportFileLateralInclination";
			cmbReportFileLateralInclination.Size = new System.Drawing.Size(798, 32);
			cmbReportFileLateralInclination.Sorted = true;
			cmbReportFileLateralInclination.TabIndex = 94;
			// 
			// lblReportFileLateralInclination
			// 
			lblReportFileLateralInclination.AutoSize = true;
			lblReportFileLateralInclination.Location = new System.Drawing.Point(70, 35);
			lblReportFileLateralInclination.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
			lblReportFileLateralInclination.Name = "lblReportFileLateralInclination";
			lblReportFileLateralInclination.Size = new System.Drawing.Size(104, 25);
			lblReportFileLateralInclination.TabIndex = 93;
			lblReportFileLateralInclination.Text = "Report file:";
			uTabPageLateralZProfile.Controls.Add(lblLateralZProfile);
			uTabPageLateralZProfile.Controls.Add(cmbReportFileLateralZProfile);
			uTabPageLateralZProfile.Controls.Add(lblReportFileLateralZProfile);
			uTabPageLateralZProfile.Location = new System.Drawing.Point(-10000, -10000);
			uTabPageLateralZProfile.Margin = new System.Windows.Forms.Padding(6);
			uTabPageLateralZProfile.Name = "uTabPageLateralZProfile";
			uTabPageLateralZProfile.Size = new System.Drawing.Size(1357, 1458);
			// 
			// lblLateralZProfile
			// 
			lblLateralZProfile.AutoSize = true;
			lblLateralZProfile.Location = new System.Drawing.Point(1133, 44);
			lblLateralZProfile.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
			lblLateralZProfile.Name = "lblLateralZProfile";
			lblLateralZProfile.Size = new System.Drawing.Size(165, 25);
			lblLateralZProfile.TabIndex = 88;
			lblLateralZProfile.Text = "LateralZProfile";
			lblLateralZProfile.Visible = false;
			// 
			// cmbReportFileLateralZProfile
			// 
			cmbReportFileLateralZProfile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cmbReportFileLateralZProfile.FormattingEnabled = true;
			cmbReportFileLateralZProfile.Location = new System.Drawing.Point(236, 30);
			cmbReportFileLateralZProfile.Margin = new System.Windows.Forms.Padding(6);
			cmbReportFileLateralZProfile.Name = "cmbReportFileLateralZProfile";
			cmbReportFileLateralZProfile.Size = new System.Drawing.Size(798, 32);
			cmbReportFileLateralZProfile.Sorted = true;
			cmbReportFileLateralZProfile.TabIndex = 4;
			// 
			// lblReportFileLateralZProfile
			// 
			lblReportFileLateralZProfile.AutoSize = true;
			lblReportFileLateralZProfile.Location = new System.Drawing.Point(70, 35);
			lblReportFileLateralZProfile.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
			lblReportFileLateralZProfile.Name = "lblReportFileLateralZProfile";
			lblReportFileLateralZProfile.Size = new System.Drawing.Size(104, 25);
			lblReportFileLateralZProfile.TabIndex = 3;
			lblReportFileLateralZProfile.Text = "Report file:";
			uTabPageSectionDocuments.Controls.Add(grpBoxDetailsSectionDocuments);
			uTabPageSectionDocuments.Controls.Add(lblSectionDocuments);
			uTabPageSectionDocuments.Location = new System.Drawing.Point(-10000, -10000);
			uTabPageSectionDocuments.Name = "uTabPageSectionDocuments";
			uTabPageSectionDocuments.Size = new System.Drawing.Size(1357, 1458);
			// 
			// grpBoxDetailsSectionDocuments
			// 
			grpBoxDetailsSectionDocuments.BackColor = System.Drawing.Color.Transparent;
			grpBoxDetailsSectionDocuments.Controls.Add(chkSecDocInsp);
			grpBoxDetailsSectionDocuments.Controls.Add(chkSecDocJobPos);
			grpBoxDetailsSectionDocuments.Controls.Add(chkSecDocMain);
			grpBoxDetailsSectionDocuments.Controls.Add(chkSecDocJob);
			grpBoxDetailsSectionDocuments.Controls.Add(chkSecDocObs);
			grpBoxDetailsSectionDocuments.Location = new System.Drawing.Point(236, 74);
			grpBoxDetailsSectionDocuments.Name = "grpBoxDetailsSectionDocuments";
			grpBoxDetailsSectionDocuments.Size = new System.Drawing.Size(802, 214);
			grpBoxDetailsSectionDocuments.TabIndex = 6;
			grpBoxDetailsSectionDocuments.TabStop = false;
			grpBoxDetailsSectionDocuments.Text = "Details:";
			// 
			// chkSecDocInsp
			// 
			chkSecDocInsp.AutoSize = true;
			chkSecDocInsp.Location = new System.Drawing.Point(18, 66);
			chkSecDocInsp.Name = "chkSecDocInsp";
			chkSecDocInsp.Size = new System.Drawing.Size(231, 29);
			chkSecDocInsp.TabIndex = 2;
			chkSecDocInsp.Text = "Inspection Documents";
			chkSecDocInsp.UseVisualStyleBackColor = true;
			// 
			// chkSecDocJobPos
			// 
			chkSecDocJobPos.AutoSize = true;
			chkSecDocJobPos.Location = new System.Drawing.Point(18, 171);
			chkSecDocJobPos.Name = "chkSecDocJobPos";
			chkSecDocJobPos.Size = new System.Drawing.Size(249, 29);
			chkSecDocJobPos.TabIndex = 5;
			chkSecDocJobPos.Text = "Job Position Documents";
			chkSecDocJobPos.UseVisualStyleBackColor = true;
			// 
			// chkSecDocMain
			// 
			chkSecDocMain.AutoSize = true;
			chkSecDocMain.Location = new System.Drawing.Point(18, 31);
			chkSecDocMain.Name = "chkSecDocMain";
			chkSecDocMain.Size = new System.Drawing.Size(208, 29);
			chkSecDocMain.TabIndex = 1;
			chkSecDocMain.Text = "Section Documents";
			chkSecDocMain.UseVisualStyleBackColor = true;
			// 
			// chkSecDocJob
			// 
			chkSecDocJob.AutoSize = true;
			chkSecDocJob.Location = new System.Drawing.Point(18, 136);
			chkSecDocJob.Name = "chkSecDocJob";
			chkSecDocJob.Size = new System.Drawing.Size(175, 29);
			chkSecDocJob.TabIndex = 4;
			chkSecDocJob.Text = "Job Documents";
			chkSecDocJob.UseVisualStyleBackColor = true;
			// 
			// chkSecDocObs
			// 
			chkSecDocObs.AutoSize = true;
			chkSecDocObs.Location = new System.Drawing.Point(18, 101);
			chkSecDocObs.Name = "chkSecDocObs";
			chkSecDocObs.Size = new System.Drawing.Size(248, 29);
			chkSecDocObs.TabIndex = 3;
			chkSecDocObs.Text = "Observation Documents";
			chkSecDocObs.UseVisualStyleBackColor = true;
			// 
			// lblSectionDocuments
			// 
			lblSectionDocuments.AutoSize = true;
			lblSectionDocuments.Location = new System.Drawing.Point(1047, 44);
			lblSectionDocuments.Name = "lblSectionDocuments";
			lblSectionDocuments.Size = new System.Drawing.Size(182, 25);
			lblSectionDocuments.TabIndex = 0;
			lblSectionDocuments.Text = "Section Documents";
			lblSectionDocuments.Visible = false;
			uTabPageLateralDocuments.Controls.Add(grpBoxDetailsLateralDocuments);
			uTabPageLateralDocuments.Controls.Add(lblLateralDocuments);
			uTabPageLateralDocuments.Location = new System.Drawing.Point(-10000, -10000);
			uTabPageLateralDocuments.Name = "uTabPageLateralDocuments";
			uTabPageLateralDocuments.Size = new System.Drawing.Size(1357, 1458);
			// 
			// grpBoxDetailsLateralDocuments
			// 
			grpBoxDetailsLateralDocuments.BackColor = System.Drawing.Color.Transparent;
			grpBoxDetailsLateralDocuments.Controls.Add(chkLatDocInsp);
			grpBoxDetailsLateralDocuments.Controls.Add(chkLatDocJobPos);
			grpBoxDetailsLateralDocuments.Controls.Add(chkLatDocMain);
			grpBoxDetailsLateralDocuments.Controls.Add(chkLatDocJob);
			grpBoxDetailsLateralDocuments.Controls.Add(chkLatDocObs);
			grpBoxDetailsLateralDocuments.Location = new System.Drawing.Point(236, 74);
			grpBoxDetailsLateralDocuments.Name = "grpBoxDetailsLateralDocuments";
			grpBoxDetailsLateralDocuments.Size = new System.Drawing.Size(802, 214);
			grpBoxDetailsLateralDocuments.TabIndex = 8;
			grpBoxDetailsLateralDocuments.TabStop = false;
			grpBoxDetailsLateralDocuments.Text = "Details:";
			// 
			// chkLatDocInsp
			// 
			chkLatDocInsp.AutoSize = true;
			chkLatDocInsp.Location = new System.Drawing.Point(18, 66);
			chkLatDocInsp.Name = "chkLatDocInsp";
			chkLatDocInsp.Size = new System.Drawing.Size(231, 29);
			chkLatDocInsp.TabIndex = 2;
			chkLatDocInsp.Text = "Inspection Documents";
			chkLatDocInsp.UseVisualStyleBackColor = true;
			// 
			// chkLatDocJobPos
			// 
			chkLatDocJobPos.AutoSize = true;
			chkLatDocJobPos.Location = new System.Drawing.Point(18, 171);
			chkLatDocJobPos.Name = "chkLatDocJobPos";
			chkLatDocJobPos.Size = new System.Drawing.Size(249, 29);
			chkLatDocJobPos.TabIndex = 5;
			chkLatDocJobPos.Text = "Job Position Documents";
			chkLatDocJobPos.UseVisualStyleBackColor = true;
			// 
			// chkLatDocMain
			// 
			chkLatDocMain.AutoSize = true;
			chkLatDocMain.Location = new System.Drawing.Point(18, 31);
			chkLatDocMain.Name = "chkLatDocMain";
			chkLatDocMain.Size = new System.Drawing.Size(201, 29);
			chkLatDocMain.TabIndex = 1;
			chkLatDocMain.Text = "Lateral Documents";
			chkLatDocMain.UseVisualStyleBackColor = true;
			// 
			// chkLatDocJob
			// 
			chkLatDocJob.AutoSize = true;
			chkLatDocJob.Location = new System.Drawing.Point(18, 136);
			chkLatDocJob.Name = "chkLatDocJob";
			chkLatDocJob.Size = new System.Drawing.Size(175, 29);
			chkLatDocJob.TabIndex = 4;
			chkLatDocJob.Text = "Job Documents";
			chkLatDocJob.UseVisualStyleBackColor = true;
			// 
			// chkLatDocObs
			// 
			chkLatDocObs.AutoSize = true;
			chkLatDocObs.Location = new System.Drawing.Point(18, 101);
			chkLatDocObs.Name = "chkLatDocObs";
			chkLatDocObs.Size = new System.Drawing.Size(248, 29);
			chkLatDocObs.TabIndex = 3;
			chkLatDocObs.Text = "Observation Documents";
			chkLatDocObs.UseVisualStyleBackColor = true;
			// 
			// lblLateralDocuments
			// 
			lblLateralDocuments.AutoSize = true;
			lblLateralDocuments.Location = new System.Drawing.Point(1047, 44);
			lblLateralDocuments.Name = "lblLateralDocuments";
			lblLateralDocuments.Size = new System.Drawing.Size(175, 25);
			lblLateralDocuments.TabIndex = 7;
			lblLateralDocuments.Text = "Lateral Documents";
			lblLateralDocuments.Visible = false;
			uTabPageNodeDocuments.Controls.Add(grpBoxDetailsNodeDocuments);
			uTabPageNodeDocuments.Controls.Add(lblNodeDocuments);
			uTabPageNodeDocuments.Location = new System.Drawing.Point(0, 0);
			uTabPageNodeDocuments.Name = "uTabPageNodeDocuments";
			uTabPageNodeDocuments.Size = new System.Drawing.Size(1357, 1458);
			// 
			// uTabPageOverviewWorkOrder
			// 
			uTabPageOverviewWorkOrder.Controls.Add(lblOverviewWorkOrder);
			uTabPageOverviewWorkOrder.Controls.Add(lblReportFileOverviewWorkOrder);
			uTabPageOverviewWorkOrder.Controls.Add(cmbReportFileOverviewWorkOrder);
			uTabPageOverviewWorkOrder.Location = new System.Drawing.Point(0, 0);
			uTabPageOverviewWorkOrder.Margin = new System.Windows.Forms.Padding(6);
			uTabPageOverviewWorkOrder.Name = "uTabPageOverviewWorkOrder";
			uTabPageOverviewWorkOrder.Size = new System.Drawing.Size(1348, 1039);
			// 
			// lblOverviewWorkOrder
			// 
			lblOverviewWorkOrder.AutoSize = true;
			lblOverviewWorkOrder.Location = new System.Drawing.Point(1133, 44);
			lblOverviewWorkOrder.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
			lblOverviewWorkOrder.Name = "lblOverviewWorkOrder";
			lblOverviewWorkOrder.Size = new System.Drawing.Size(94, 25);
			lblOverviewWorkOrder.TabIndex = 2;
			lblOverviewWorkOrder.Text = "Overview";
			lblOverviewWorkOrder.Visible = false;
			// 
			// lblReportFileOverviewWorkOrder
			// 
			lblReportFileOverviewWorkOrder.AutoSize = true;
			lblReportFileOverviewWorkOrder.Location = new System.Drawing.Point(70, 35);
			lblReportFileOverviewWorkOrder.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
			lblReportFileOverviewWorkOrder.Name = "lblReportFileOverviewWorkOrder";
			lblReportFileOverviewWorkOrder.Size = new System.Drawing.Size(98, 25);
			lblReportFileOverviewWorkOrder.TabIndex = 1;
			lblReportFileOverviewWorkOrder.Text = "Report file";
			// 
			// cmbReportFileOverviewWorkOrder
			// 
			cmbReportFileOverviewWorkOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cmbReportFileOverviewWorkOrder.FormattingEnabled = true;
			cmbReportFileOverviewWorkOrder.Location = new System.Drawing.Point(236, 30);
			cmbReportFileOverviewWorkOrder.Margin = new System.Windows.Forms.Padding(6);
			cmbReportFileOverviewWorkOrder.Name = "cmbReportFileOverviewWorkOrder";
			cmbReportFileOverviewWorkOrder.Size = new System.Drawing.Size(798, 32);
			cmbReportFileOverviewWorkOrder.TabIndex = 0;
			// 
			// uTabPageSummaryPerMethodWorkOrder
			// 
			uTabPageSummaryPerMethodWorkOrder.Controls.Add(lblSummaryPerMethodWorkOrder);
			uTabPageSummaryPerMethodWorkOrder.Controls.Add(lblReportFileSummaryPerMethodWorkOrder);
			uTabPageSummaryPerMethodWorkOrder.Controls.Add(cmbReportFileSummaryPerMethodWorkOrder);
			uTabPageSummaryPerMethodWorkOrder.Location = new System.Drawing.Point(-10000, -10000);
			uTabPageSummaryPerMethodWorkOrder.Margin = new System.Windows.Forms.Padding(6);
			uTabPageSummaryPerMethodWorkOrder.Name = "uTabPageSummaryPerMethodWorkOrder";
			uTabPageSummaryPerMethodWorkOrder.Size = new System.Drawing.Size(1348, 1039);
			// 
			// lblSummaryPerMethodWorkOrder
			// 
			lblSummaryPerMethodWorkOrder.AutoSize = true;
			lblSummaryPerMethodWorkOrder.Location = new System.Drawing.Point(1133, 44);
			lblSummaryPerMethodWorkOrder.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
			lblSummaryPerMethodWorkOrder.Name = "lblSummaryPerMethodWorkOrder";
			lblSummaryPerMethodWorkOrder.Size = new System.Drawing.Size(202, 25);
			lblSummaryPerMethodWorkOrder.TabIndex = 2;
			lblSummaryPerMethodWorkOrder.Text = "Summary Per Method";
			lblSummaryPerMethodWorkOrder.Visible = false;
			// 
			// lblReportFileSummaryPerMethodWorkOrder
			// 
			lblReportFileSummaryPerMethodWorkOrder.AutoSize = true;
			lblReportFileSummaryPerMethodWorkOrder.Location = new System.Drawing.Point(70, 35);
			lblReportFileSummaryPerMethodWorkOrder.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
			lblReportFileSummaryPerMethodWorkOrder.Name = "lblReportFileSummaryPerMethodWorkOrder";
			lblReportFileSummaryPerMethodWorkOrder.Size = new System.Drawing.Size(98, 25);
			lblReportFileSummaryPerMethodWorkOrder.TabIndex = 1;
			lblReportFileSummaryPerMethodWorkOrder.Text = "Report file";
			// 
			// cmbReportFileSummaryPerMethodWorkOrder
			// 
			cmbReportFileSummaryPerMethodWorkOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cmbReportFileSummaryPerMethodWorkOrder.FormattingEnabled = true;
			cmbReportFileSummaryPerMethodWorkOrder.Location = new System.Drawing.Point(236, 30);
			cmbReportFileSummaryPerMethodWorkOrder.Margin = new System.Windows.Forms.Padding(6);
			cmbReportFileSummaryPerMethodWorkOrder.Name = "cmbReportFileSummaryPerMethodWorkOrder";
			cmbReportFileSummaryPerMethodWorkOrder.Size = new System.Drawing.Size(798, 32);
			cmbReportFileSummaryPerMethodWorkOrder.TabIndex = 0;
			uTabPageScheduleOfServicesWorkOrder.Controls.Add(lblScheduleOfServicesWorkOrder);
			uTabPageScheduleOfServicesWorkOrder.Controls.Add(lblReportFileScheduleOfServicesWorkOrder);
			uTabPageScheduleOfServicesWorkOrder.Controls.Add(cmbReportFileScheduleOfServicesWorkOrder);
			uTabPageScheduleOfServicesWorkOrder.Location = new System.Drawing.Point(-10000, -10000);
			uTabPageScheduleOfServicesWorkOrder.Margin = new System.Windows.Forms.Padding(6);
			uTabPageScheduleOfServicesWorkOrder.Name = "uTabPageScheduleOfServicesWorkOrder";
			uTabPageScheduleOfServicesWorkOrder.Size = new System.Drawing.Size(1348, 1039);
			// 
			// lblScheduleOfServicesWorkOrder
			// 
			lblScheduleOfServicesWorkOrder.AutoSize = true;
			lblScheduleOfServicesWorkOrder.Location = new System.Drawing.Point(1133, 44);
			lblScheduleOfServicesWorkOrder.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
			lblScheduleOfServicesWorkOrder.Name = "lblScheduleOfServicesWorkOrder";
			lblScheduleOfServicesWorkOrder.Size = new System.Drawing.Size(197, 25);
			lblScheduleOfServicesWorkOrder.TabIndex = 2;
			lblScheduleOfServicesWorkOrder.Text = "Schedule of Services";
			lblScheduleOfServicesWorkOrder.Visible = false;
			// 
			// lblReportFileScheduleOfServicesWorkOrder
			// 
			lblReportFileScheduleOfServicesWorkOrder.AutoSize = true;
			lblReportFileScheduleOfServicesWorkOrder.Location = new System.Drawing.Point(70, 35);
			lblReportFileScheduleOfServicesWorkOrder.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
			lblReportFileScheduleOfServicesWorkOrder.Name = "lblReportFileScheduleOfServicesWorkOrder";
			lblReportFileScheduleOfServicesWorkOrder.Size = new System.Drawing.Size(98, 25);
			lblReportFileScheduleOfServicesWorkOrder.TabIndex = 1;
			lblReportFileScheduleOfServicesWorkOrder.Text = "Report file";
			// 
			// cmbReportFileScheduleOfServicesWorkOrder
			// 
			cmbReportFileScheduleOfServicesWorkOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cmbReportFileScheduleOfServicesWorkOrder.FormattingEnabled = true;
			cmbReportFileScheduleOfServicesWorkOrder.Location = new System.Drawing.Point(236, 30);
			cmbReportFileScheduleOfServicesWorkOrder.Margin = new System.Windows.Forms.Padding(6);
			cmbReportFileScheduleOfServicesWorkOrder.Name = "cmbReportFileScheduleOfServicesWorkOrder";
			cmbReportFileScheduleOfServicesWorkOrder.Size = new System.Drawing.Size(798, 32);
			cmbReportFileScheduleOfServicesWorkOrder.TabIndex = 0;
			uTabPageGroupsPerObjectWorkOrder.Controls.Add(lblGroupsPerObjectWorkOrder);
			uTabPageGroupsPerObjectWorkOrder.Controls.Add(lblReportFileGroupsPerObjectWorkOrder);
			uTabPageGroupsPerObjectWorkOrder.Controls.Add(cmbReportFileGroupsPerObjectWorkOrder);
			uTabPageGroupsPerObjectWorkOrder.Location = new System.Drawing.Point(-10000, -10000);
			uTabPageGroupsPerObjectWorkOrder.Margin = new System.Windows.Forms.Padding(6);
			uTabPageGroupsPerObjectWorkOrder.Name = "uTabPageGroupsPerObjectWorkOrder";
			uTabPageGroupsPerObjectWorkOrder.Size = new System.Drawing.Size(1348, 1039);
			// 
			// lblGroupsPerObjectWorkOrder
			// 
			lblGroupsPerObjectWorkOrder.AutoSize = true;
			lblGroupsPerObjectWorkOrder.Location = new System.Drawing.Point(1133, 44);
			lblGroupsPerObjectWorkOrder.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
			lblGroupsPerObjectWorkOrder.Name = "lblGroupsPerObjectWorkOrder";
			lblGroupsPerObjectWorkOrder.Size = new System.Drawing.Size(173, 25);
			lblGroupsPerObjectWorkOrder.TabIndex = 2;
			lblGroupsPerObjectWorkOrder.Text = "Groups Per Object";
			lblGroupsPerObjectWorkOrder.Visible = false;
			// 
			// lblReportFileGroupsPerObjectWorkOrder
			// 
			lblReportFileGroupsPerObjectWorkOrder.AutoSize = true;
			lblReportFileGroupsPerObjectWorkOrder.Location = new System.Drawing.Point(70, 35);
			lblReportFileGroupsPerObjectWorkOrder.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
			lblReportFileGroupsPerObjectWorkOrder.Name = "lblReportFileGroupsPerObjectWorkOrder";
			lblReportFileGroupsPerObjectWorkOrder.Size = new System.Drawing.Size(98, 25);
			lblReportFileGroupsPerObjectWorkOrder.TabIndex = 1;
			lblReportFileGroupsPerObjectWorkOrder.Text = "Report file";
			// 
			// cmbReportFileGroupsPerObjectWorkOrder
			// 
			cmbReportFileGroupsPerObjectWorkOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cmbReportFileGroupsPerObjectWorkOrder.FormattingEnabled = true;
			cmbReportFileGroupsPerObjectWorkOrder.Location = new System.Drawing.Point(236, 30);
			cmbReportFileGroupsPerObjectWorkOrder.Margin = new System.Windows.Forms.Padding(6);
			cmbReportFileGroupsPerObjectWorkOrder.Name = "cmbReportFileGroupsPerObjectWorkOrder";
			cmbReportFileGroupsPerObjectWorkOrder.Size = new System.Drawing.Size(798, 32);
			cmbReportFileGroupsPerObjectWorkOrder.TabIndex = 0;
			uTabPageProcessesPerObjectWorkOrder.Controls.Add(lblProcessesPerObjectWorkOrder);
			uTabPageProcessesPerObjectWorkOrder.Controls.Add(lblReportFileProcessesPerObjectWorkOrder);
			uTabPageProcessesPerObjectWorkOrder.Controls.Add(cmbReportFileProcessesPerObjectWorkOrder);
			uTabPageProcessesPerObjectWorkOrder.Location = new System.Drawing.Point(-10000, -10000);
			uTabPageProcessesPerObjectWorkOrder.Margin = new System.Windows.Forms.Padding(6);
			uTabPageProcessesPerObjectWorkOrder.Name = "uTabPageProcessesPerObjectWorkOrder";
			uTabPageProcessesPerObjectWorkOrder.Size = new System.Drawing.Size(1348, 1039);
			// 
			// lblProcessesPerObjectWorkOrder
			// 
			lblProcessesPerObjectWorkOrder.AutoSize = true;
			lblProcessesPerObjectWorkOrder.Location = new System.Drawing.Point(1133, 44);
			lblProcessesPerObjectWorkOrder.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
			lblProcessesPerObjectWorkOrder.Name = "lblProcessesPerObjectWorkOrder";
			lblProcessesPerObjectWorkOrder.Size = new System.Drawing.Size(191, 25);
			lblProcessesPerObjectWorkOrder.TabIndex = 2;
			lblProcessesPerObjectWorkOrder.Text = "ProcessesPerObject";
			lblProcessesPerObjectWorkOrder.Visible = false;
			// 
			// lblReportFileProcessesPerObjectWorkOrder
			// 
			lblReportFileProcessesPerObjectWorkOrder.AutoSize = true;
			lblReportFileProcessesPerObjectWorkOrder.Location = new System.Drawing.Point(70, 35);
			lblReportFileProcessesPerObjectWorkOrder.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
			lblReportFileProcessesPerObjectWorkOrder.Name = "lblReportFileProcessesPerObjectWorkOrder";
			lblReportFileProcessesPerObjectWorkOrder.Size = new System.Drawing.Size(98, 25);
			lblReportFileProcessesPerObjectWorkOrder.TabIndex = 1;
			lblReportFileProcessesPerObjectWorkOrder.Text = "Report file";
			// 
			// cmbReportFileProcessesPerObjectWorkOrder
			// 
			cmbReportFileProcessesPerObjectWorkOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cmbReportFileProcessesPerObjectWorkOrder.FormattingEnabled = true;
			cmbReportFileProcessesPerObjectWorkOrder.Location = new System.Drawing.Point(236, 30);
			cmbReportFileProcessesPerObjectWorkOrder.Margin = new System.Windows.Forms.Padding(6);
			cmbReportFileProcessesPerObjectWorkOrder.Name = "cmbReportFileProcessesPerObjectWorkOrder";
			cmbReportFileProcessesPerObjectWorkOrder.Size = new System.Drawing.Size(798, 32);
			cmbReportFileProcessesPerObjectWorkOrder.TabIndex = 0;
			uTabPageVariantComparisonWorkOrder.Controls.Add(lblVariantComparisonWorkOrder);
			uTabPageVariantComparisonWorkOrder.Controls.Add(lblReportFileVariantComparisonWorkOrder);
			uTabPageVariantComparisonWorkOrder.Controls.Add(cmbReportFileVariantComparisonWorkOrder);
			uTabPageVariantComparisonWorkOrder.Location = new System.Drawing.Point(-10000, -10000);
			uTabPageVariantComparisonWorkOrder.Margin = new System.Windows.Forms.Padding(6);
			uTabPageVariantComparisonWorkOrder.Name = "uTabPageVariantComparisonWorkOrder";
			uTabPageVariantComparisonWorkOrder.Size = new System.Drawing.Size(1348, 1039);
			// 
			// lblVariantComparisonWorkOrder
			// 
			lblVariantComparisonWorkOrder.AutoSize = true;
			lblVariantComparisonWorkOrder.Location = new System.Drawing.Point(1133, 44);
			lblVariantComparisonWorkOrder.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
			lblVariantComparisonWorkOrder.Name = "lblVariantComparisonWorkOrder";
			lblVariantComparisonWorkOrder.Size = new System.Drawing.Size(185, 25);
			lblVariantComparisonWorkOrder.TabIndex = 2;
			lblVariantComparisonWorkOrder.Text = "Variant Comparison";
			lblVariantComparisonWorkOrder.Visible = false;
			// 
			// lblReportFileVariantComparisonWorkOrder
			// 
			lblReportFileVariantComparisonWorkOrder.AutoSize = true;
			lblReportFileVariantComparisonWorkOrder.Location = new System.Drawing.Point(70, 35);
			lblReportFileVariantComparisonWorkOrder.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
			lblReportFileVariantComparisonWorkOrder.Name = "lblReportFileVariantComparisonWorkOrder";
			lblReportFileVariantComparisonWorkOrder.Size = new System.Drawing.Size(98, 25);
			lblReportFileVariantComparisonWorkOrder.TabIndex = 1;
			lblReportFileVariantComparisonWorkOrder.Text = "Report file";
			// 
			// cmbReportFileVariantComparisonWorkOrder
			// 
			cmbReportFileVariantComparisonWorkOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cmbReportFileVariantComparisonWorkOrder.FormattingEnabled = true;
			cmbReportFileVariantComparisonWorkOrder.Location = new System.Drawing.Point(236, 30);
			cmbReportFileVariantComparisonWorkOrder.Margin = new System.Windows.Forms.Padding(6);
			cmbReportFileVariantComparisonWorkOrder.Name = "cmbReportFileVariantComparisonWorkOrder";
			cmbReportFileVariantComparisonWorkOrder.Size = new System.Drawing.Size(798, 32);
			cmbReportFileVariantComparisonWorkOrder.TabIndex = 0;
			uTabPageVerfahrenWorkOrder.Controls.Add(lblVerfahrenWorkOrder);
			uTabPageVerfahrenWorkOrder.Controls.Add(lblReportFileVerfahrenWorkOrder);
			uTabPageVerfahrenWorkOrder.Controls.Add(cmbReportFileVerfahrenWorkOrder);
			uTabPageVerfahrenWorkOrder.Location = new System.Drawing.Point(-10000, -10000);
			uTabPageVerfahrenWorkOrder.Margin = new System.Windows.Forms.Padding(6);
			uTabPageVerfahrenWorkOrder.Name = "uTabPageVerfahrenWorkOrder";
			uTabPageVerfahrenWorkOrder.Size = new System.Drawing.Size(1348, 1039);
			// 
			// lblVerfahrenWorkOrder
			// 
			lblVerfahrenWorkOrder.AutoSize = true;
			lblVerfahrenWorkOrder.Location = new System.Drawing.Point(1133, 44);
			lblVerfahrenWorkOrder.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
			lblVerfahrenWorkOrder.Name = "lblVerfahrenWorkOrder";
			lblVerfahrenWorkOrder.Size = new System.Drawing.Size(185, 25);
			lblVerfahrenWorkOrder.TabIndex = 5;
			lblVerfahrenWorkOrder.Text = "Variant Comparison";
			lblVerfahrenWorkOrder.Visible = false;
			// 
			// lblReportFileVerfahrenWorkOrder
			// 
			lblReportFileVerfahrenWorkOrder.AutoSize = true;
			lblReportFileVerfahrenWorkOrder.Location = new System.Drawing.Point(70, 35);
			lblReportFileVerfahrenWorkOrder.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
			lblReportFileVerfahrenWorkOrder.Name = "lblReportFileVerfahrenWorkOrder";
			lblReportFileVerfahrenWorkOrder.Size = new System.Drawing.Size(98, 25);
			lblReportFileVerfahrenWorkOrder.TabIndex = 4;
			lblReportFileVerfahrenWorkOrder.Text = "Report file";
			// 
			// cmbReportFileVerfahrenWorkOrder
			// 
			cmbReportFileVerfahrenWorkOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cmbReportFileVerfahrenWorkOrder.FormattingEnabled = true;
			cmbReportFileVerfahrenWorkOrder.Location = new System.Drawing.Point(236, 30);
			cmbReportFileVerfahrenWorkOrder.Margin = new System.Windows.Forms.Padding(6);
			cmbReportFileVerfahrenWorkOrder.Name = "cmbReportFileVerfahrenWorkOrder";
			cmbReportFileVerfahrenWorkOrder.Size = new System.Drawing.Size(798, 32);
			cmbReportFileVerfahrenWorkOrder.TabIndex = 3;
			uTabPageGlobalSettings.AutoScroll = true;
			uTabPageGlobalSettings.Controls.Add(grpBoxLocation);
			uTabPageGlobalSettings.Controls.Add(grpBoxSize);
			uTabPageGlobalSettings.Controls.Add(grpBoxReport);
			uTabPageGlobalSettings.Controls.Add(grpPrintHeader);
			uTabPageGlobalSettings.Controls.Add(grpBoxPageNumber);
			uTabPageGlobalSettings.Controls.Add(lblGlobalSettings);
			uTabPageGlobalSettings.Location = new System.Drawing.Point(0, 0);
			uTabPageGlobalSettings.Margin = new System.Windows.Forms.Padding(6);
			uTabPageGlobalSettings.Name = "uTabPageGlobalSettings";
			uTabPageGlobalSettings.Size = new System.Drawing.Size(1348, 1039);
			// 
			// grpBoxLocation
			// 
			grpBoxLocation.BackColor = System.Drawing.Color.Transparent;
			grpBoxLocation.Controls.Add(chkAlwaysAskForLocation);
			grpBoxLocation.Location = new System.Drawing.Point(24, 661);
			grpBoxLocation.Margin = new System.Windows.Forms.Padding(6);
			grpBoxLocation.Name = "grpBoxLocation";
			grpBoxLocation.Padding = new System.Windows.Forms.Padding(6);
			grpBoxLocation.Size = new System.Drawing.Size(598, 83);
			grpBoxLocation.TabIndex = 16;
			grpBoxLocation.TabStop = false;
			grpBoxLocation.Text = "Location";
			// 
			// chkAlwaysAskForLocation
			// 
			chkAlwaysAskForLocation.AutoSize = true;
			chkAlwaysAskForLocation.Location = new System.Drawing.Point(22, 37);
			chkAlwaysAskForLocation.Margin = new System.Windows.Forms.Padding(6);
			chkAlwaysAskForLocation.Name = "chkAlwaysAskForLocation";
			chkAlwaysAskForLocation.Size = new System.Drawing.Size(328, 29);
			chkAlwaysAskForLocation.TabIndex = 0;
			chkAlwaysAskForLocation.Text = "Always ask where to save reports";
			chkAlwaysAskForLocation.UseVisualStyleBackColor = true;
			// 
			// grpBoxSize
			// 
			grpBoxSize.BackColor = System.Drawing.Color.Transparent;
			grpBoxSize.Controls.Add(optPaperLetter);
			grpBoxSize.Controls.Add(optPaperA4);
			grpBoxSize.Location = new System.Drawing.Point(24, 535);
			grpBoxSize.Margin = new System.Windows.Forms.Padding(6);
			grpBoxSize.Name = "grpBoxSize";
			grpBoxSize.Padding = new System.Windows.Forms.Padding(6);
			grpBoxSize.Size = new System.Drawing.Size(257, 114);
			grpBoxSize.TabIndex = 13;
			grpBoxSize.TabStop = false;
			grpBoxSize.Text = "Paper size";
			// 
			// optPaperLetter
			// 
			optPaperLetter.AutoSize = true;
			optPaperLetter.Location = new System.Drawing.Point(33, 70);
			optPaperLetter.Margin = new System.Windows.Forms.Padding(6);
			optPaperLetter.Name = "optPaperLetter";
			optPaperLetter.Size = new System.Drawing.Size(131, 29);
			optPaperLetter.TabIndex = 5;
			optPaperLetter.Text = "US - Letter";
			optPaperLetter.UseVisualStyleBackColor = true;
			// 
			// optPaperA4
			// 
			optPaperA4.AutoSize = true;
			optPaperA4.Checked = true;
			optPaperA4.Location = new System.Drawing.Point(33, 33);
			optPaperA4.Margin = new System.Windows.Forms.Padding(6);
			optPaperA4.Name = "optPaperA4";
			optPaperA4.Size = new System.Drawing.Size(62, 29);
			optPaperA4.TabIndex = 4;
			optPaperA4.TabStop = true;
			optPaperA4.Text = "A4";
			optPaperA4.UseVisualStyleBackColor = true;
			// 
			// grpBoxReport
			// 
			grpBoxReport.BackColor = System.Drawing.Color.Transparent;
			grpBoxReport.Controls.Add(chkBoxShowDateAndTimeFields);
			grpBoxReport.Controls.Add(chkPrintObjectName);
			grpBoxReport.Controls.Add(chkPrintDate);
			grpBoxReport.Location = new System.Drawing.Point(24, 74);
			grpBoxReport.Margin = new System.Windows.Forms.Padding(6);
			grpBoxReport.Name = "grpBoxReport";
			grpBoxReport.Padding = new System.Windows.Forms.Padding(6);
			grpBoxReport.Size = new System.Drawing.Size(596, 167);
			grpBoxReport.TabIndex = 1;
			grpBoxReport.TabStop = false;
			grpBoxReport.Text = "Report";
			// 
			// chkPrintObjectName
			// 
			chkPrintObjectName.AutoSize = true;
			chkPrintObjectName.Location = new System.Drawing.Point(22, 116);
			chkPrintObjectName.Margin = new System.Windows.Forms.Padding(6);
			chkPrintObjectName.Name = "chkPrintObjectName";
			chkPrintObjectName.Size = new System.Drawing.Size(210, 29);
			chkPrintObjectName.TabIndex = 1;
			chkPrintObjectName.Text = "Display name in title";
			chkPrintObjectName.UseVisualStyleBackColor = true;
			// 
			// chkPrintDate
			// 
			chkPrintDate.AutoSize = true;
			chkPrintDate.Location = new System.Drawing.Point(22, 75);
			chkPrintDate.Margin = new System.Windows.Forms.Padding(6);
			chkPrintDate.Name = "chkPrintDate";
			chkPrintDate.Size = new System.Drawing.Size(199, 29);
			chkPrintDate.TabIndex = 0;
			chkPrintDate.Text = "Display date in title";
			chkPrintDate.UseVisualStyleBackColor = true;
			// 
			// grpPrintHeader
			// 
			grpPrintHeader.BackColor = System.Drawing.Color.Transparent;
			grpPrintHeader.Controls.Add(chkCustomCoverPageLogo);
			grpPrintHeader.Controls.Add(btnCustomCoverPageLogo);
			grpPrintHeader.Controls.Add(chkLogoOnTheLeft);
			grpPrintHeader.Controls.Add(chkPrintHeaderAlwaysUseDefaultJob);
			grpPrintHeader.Controls.Add(chkPrintHeaderContactData);
			grpPrintHeader.Controls.Add(chkPrintHeader);
			grpPrintHeader.Location = new System.Drawing.Point(24, 253);
			grpPrintHeader.Margin = new System.Windows.Forms.Padding(6);
			grpPrintHeader.Name = "grpPrintHeader";
			grpPrintHeader.Padding = new System.Windows.Forms.Padding(6);
			grpPrintHeader.Size = new System.Drawing.Size(596, 271);
			grpPrintHeader.TabIndex = 1;
			grpPrintHeader.TabStop = false;
			grpPrintHeader.Text = "Header";
			// 
			// chkCustomCoverPageLogo
			// 
			chkCustomCoverPageLogo.AutoSize = true;
			chkCustomCoverPageLogo.Enabled = false;
			chkCustomCoverPageLogo.Location = new System.Drawing.Point(22, 223);
			chkCustomCoverPageLogo.Margin = new System.Windows.Forms.Padding(6);
			chkCustomCoverPageLogo.Name = "chkCustomCoverPageLogo";
			chkCustomCoverPageLogo.Size = new System.Drawing.Size(22, 21);
			chkCustomCoverPageLogo.TabIndex = 4;
			chkCustomCoverPageLogo.UseVisualStyleBackColor = true;
			// 
			// btnCustomCoverPageLogo
			// 
			btnCustomCoverPageLogo.AutoSize = true;
			btnCustomCoverPageLogo.Location = new System.Drawing.Point(51, 214);
			btnCustomCoverPageLogo.Name = "btnCustomCoverPageLogo";
			btnCustomCoverPageLogo.Size = new System.Drawing.Size(132, 23);
			btnCustomCoverPageLogo.TabIndex = 3;
			btnCustomCoverPageLogo.Text = "Custom cover page logo";
			btnCustomCoverPageLogo.UseVisualStyleBackColor = true;
			btnCustomCoverPageLogo.Click += new System.EventHandler(btnCustomCoverPageLogo_Click);
			// 
			// chkLogoOnTheLeft
			// 
			chkLogoOnTheLeft.AutoSize = true;
			chkLogoOnTheLeft.Location = new System.Drawing.Point(22, 169);
			chkLogoOnTheLeft.Margin = new System.Windows.Forms.Padding(6);
			chkLogoOnTheLeft.Name = "chkLogoOnTheLeft";
			chkLogoOnTheLeft.Size = new System.Drawing.Size(171, 29);
			chkLogoOnTheLeft.TabIndex = 2;
			chkLogoOnTheLeft.Text = "Logo on the left";
			chkLogoOnTheLeft.UseVisualStyleBackColor = true;
			// 
			// chkPrintHeaderAlwaysUseDefaultJob
			// 
			chkPrintHeaderAlwaysUseDefaultJob.AutoSize = true;
			chkPrintHeaderAlwaysUseDefaultJob.Location = new System.Drawing.Point(22, 125);
			chkPrintHeaderAlwaysUseDefaultJob.Margin = new System.Windows.Forms.Padding(6);
			chkPrintHeaderAlwaysUseDefaultJob.Name = "chkPrintHeaderAlwaysUseDefaultJob";
			chkPrintHeaderAlwaysUseDefaultJob.Size = new System.Drawing.Size(410, 29);
			chkPrintHeaderAlwaysUseDefaultJob.TabIndex = 1;
			chkPrintHeaderAlwaysUseDefaultJob.Text = "Always Use Default Job Participant Header";
			chkPrintHeaderAlwaysUseDefaultJob.UseVisualStyleBackColor = true;
			// 
			// chkPrintHeaderContactData
			// 
			chkPrintHeaderContactData.AutoSize = true;
			chkPrintHeaderContactData.Location = new System.Drawing.Point(22, 81);
			chkPrintHeaderContactData.Margin = new System.Windows.Forms.Padding(6);
			chkPrintHeaderContactData.Name = "chkPrintHeaderContactData";
			chkPrintHeaderContactData.Size = new System.Drawing.Size(221, 29);
			chkPrintHeaderContactData.TabIndex = 1;
			chkPrintHeaderContactData.Text = "Display Contact Data";
			chkPrintHeaderContactData.UseVisualStyleBackColor = true;
			// 
			// chkPrintHeader
			// 
			chkPrintHeader.AutoSize = true;
			chkPrintHeader.Location = new System.Drawing.Point(22, 37);
			chkPrintHeader.Margin = new System.Windows.Forms.Padding(6);
			chkPrintHeader.Name = "chkPrintHeader";
			chkPrintHeader.Size = new System.Drawing.Size(171, 29);
			chkPrintHeader.TabIndex = 0;
			chkPrintHeader.Text = "Display Header";
			chkPrintHeader.UseVisualStyleBackColor = true;
			// 
			// grpBoxPageNumber
			// 
			grpBoxPageNumber.BackColor = System.Drawing.Color.Transparent;
			grpBoxPageNumber.Controls.Add(lblPageStartWith);
			grpBoxPageNumber.Controls.Add(numericPage);
			grpBoxPageNumber.Controls.Add(chkPrintPageNumber);
			grpBoxPageNumber.Location = new System.Drawing.Point(290, 535);
			grpBoxPageNumber.Margin = new System.Windows.Forms.Padding(6);
			grpBoxPageNumber.Name = "grpBoxPageNumber";
			grpBoxPageNumber.Padding = new System.Windows.Forms.Padding(6);
			grpBoxPageNumber.Size = new System.Drawing.Size(328, 114);
			grpBoxPageNumber.TabIndex = 14;
			grpBoxPageNumber.TabStop = false;
			grpBoxPageNumber.Text = "Page number";
			// 
			// lblPageStartWith
			// 
			lblPageStartWith.AutoSize = true;
			lblPageStartWith.Location = new System.Drawing.Point(20, 70);
			lblPageStartWith.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
			lblPageStartWith.Name = "lblPageStartWith";
			lblPageStartWith.Size = new System.Drawing.Size(98, 25);
			lblPageStartWith.TabIndex = 11;
			lblPageStartWith.Text = "Start with:";
			// 
			// numericPage
			// 
			numericPage.Location = new System.Drawing.Point(235, 66);
			numericPage.Margin = new System.Windows.Forms.Padding(6);
			numericPage.Maximum = new decimal(new int[] { 5000, 0, 0, 0 });
			numericPage.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			numericPage.Name = "numericPage";
			numericPage.Size = new System.Drawing.Size(82, 29);
			numericPage.TabIndex = 10;
			numericPage.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			numericPage.Value = new decimal(new int[] { 1, 0, 0, 0 });
			// 
			// chkPrintPageNumber
			// 
			chkPrintPageNumber.AutoSize = true;
			chkPrintPageNumber.Checked = true;
			chkPrintPageNumber.CheckState = System.Windows.Forms.CheckState.Checked;
			chkPrintPageNumber.Location = new System.Drawing.Point(18, 33);
			chkPrintPageNumber.Margin = new System.Windows.Forms.Padding(6);
			chkPrintPageNumber.Name = "chkPrintPageNumber";
			chkPrintPageNumber.Size = new System.Drawing.Size(197, 29);
			chkPrintPageNumber.TabIndex = 6;
			chkPrintPageNumber.Text = "Print page number";
			chkPrintPageNumber.UseVisualStyleBackColor = true;
			// 
			// lblGlobalSettings
			// 
			lblGlobalSettings.AutoSize = true;
			lblGlobalSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 12, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblGlobalSettings.Location = new System.Drawing.Point(7, 17);
			lblGlobalSettings.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
			lblGlobalSettings.Name = "lblGlobalSettings";
			lblGlobalSettings.Size = new System.Drawing.Size(209, 32);
			lblGlobalSettings.TabIndex = 0;
			lblGlobalSettings.Text = "Global Settings";
			uTabPageSettingsDocRenaming.Controls.Add(panelReportRenamingSettings);
			uTabPageSettingsDocRenaming.Controls.Add(chkUseCustomPresets);
			uTabPageSettingsDocRenaming.Controls.Add(cbxAvailableRenamingPresets);
			uTabPageSettingsDocRenaming.Controls.Add(lblCurrentRenamingPresets);
			uTabPageSettingsDocRenaming.Controls.Add(chkExecuteDocumentRenaming);
			uTabPageSettingsDocRenaming.Controls.Add(btnComposeDocumentName);
			uTabPageSettingsDocRenaming.Controls.Add(lblDocRenaming);
			uTabPageSettingsDocRenaming.Location = new System.Drawing.Point(-10000, -10000);
			uTabPageSettingsDocRenaming.Margin = new System.Windows.Forms.Padding(6);
			uTabPageSettingsDocRenaming.Name = "uTabPageSettingsDocRenaming";
			uTabPageSettingsDocRenaming.Size = new System.Drawing.Size(1348, 1039);
			// 
			// panelReportRenamingSettings
			// 
			panelReportRenamingSettings.Location = new System.Drawing.Point(0, 120);
			panelReportRenamingSettings.Margin = new System.Windows.Forms.Padding(4);
			panelReportRenamingSettings.Name = "panelReportRenamingSettings";
			panelReportRenamingSettings.Size = new System.Drawing.Size(684, 772);
			panelReportRenamingSettings.TabIndex = 5;
			// 
			// chkUseCustomPresets
			// 
			chkUseCustomPresets.AutoSize = true;
			chkUseCustomPresets.Location = new System.Drawing.Point(15, 212);
			chkUseCustomPresets.Margin = new System.Windows.Forms.Padding(6);
			chkUseCustomPresets.Name = "chkUseCustomPresets";
			chkUseCustomPresets.Size = new System.Drawing.Size(217, 29);
			chkUseCustomPresets.TabIndex = 4;
			chkUseCustomPresets.Text = "Use Custom Presets";
			chkUseCustomPresets.UseVisualStyleBackColor = true;
			chkUseCustomPresets.Visible = false;
			// 
			// cbxAvailableRenamingPresets
			// 
			cbxAvailableRenamingPresets.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			cbxAvailableRenamingPresets.FormattingEnabled = true;
			cbxAvailableRenamingPresets.Location = new System.Drawing.Point(15, 146);
			cbxAvailableRenamingPresets.Margin = new System.Windows.Forms.Padding(6);
			cbxAvailableRenamingPresets.Name = "cbxAvailableRenamingPresets";
			cbxAvailableRenamingPresets.Size = new System.Drawing.Size(666, 32);
			cbxAvailableRenamingPresets.TabIndex = 3;
			cbxAvailableRenamingPresets.Visible = false;
			// 
			// lblCurrentRenamingPresets
			// 
			lblCurrentRenamingPresets.AutoSize = true;
			lblCurrentRenamingPresets.Location = new System.Drawing.Point(9, 116);
			lblCurrentRenamingPresets.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
			lblCurrentRenamingPresets.Name = "lblCurrentRenamingPresets";
			lblCurrentRenamingPresets.Size = new System.Drawing.Size(241, 25);
			lblCurrentRenamingPresets.TabIndex = 2;
			lblCurrentRenamingPresets.Text = "Current Renaming Presets";
			lblCurrentRenamingPresets.Visible = false;
			// 
			// chkExecuteDocumentRenaming
			// 
			chkExecuteDocumentRenaming.AutoSize = true;
			chkExecuteDocumentRenaming.Location = new System.Drawing.Point(15, 79);
			chkExecuteDocumentRenaming.Margin = new System.Windows.Forms.Padding(6);
			chkExecuteDocumentRenaming.Name = "chkExecuteDocumentRenaming";
			chkExecuteDocumentRenaming.Size = new System.Drawing.Size(296, 29);
			chkExecuteDocumentRenaming.TabIndex = 1;
			chkExecuteDocumentRenaming.Text = "Execute Document Renaming";
			chkExecuteDocumentRenaming.UseVisualStyleBackColor = true;
			chkExecuteDocumentRenaming.CheckedChanged += new System.EventHandler(chkExecuteDocumentRenaming_CheckedChanged);
			// 
			// btnComposeDocumentName
			// 
			btnComposeDocumentName.Location = new System.Drawing.Point(7, 255);
			btnComposeDocumentName.Margin = new System.Windows.Forms.Padding(6);
			btnComposeDocumentName.Name = "btnComposeDocumentName";
			btnComposeDocumentName.Size = new System.Drawing.Size(295, 42);
			btnComposeDocumentName.TabIndex = 0;
			btnComposeDocumentName.Text = "Compose Document Name";
			btnComposeDocumentName.UseVisualStyleBackColor = true;
			btnComposeDocumentName.Visible = false;
			// 
			// lblDocRenaming
			// 
			lblDocRenaming.AutoSize = true;
			lblDocRenaming.Font = new System.Drawing.Font("Microsoft Sans Serif", 12, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblDocRenaming.Location = new System.Drawing.Point(7, 17);
			lblDocRenaming.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
			lblDocRenaming.Name = "lblDocRenaming";
			lblDocRenaming.Size = new System.Drawing.Size(269, 32);
			lblDocRenaming.TabIndex = 0;
			lblDocRenaming.Text = "Document renaming";
			uTabPageSettingsCatColors.Controls.Add(categoryColorSettings);
			uTabPageSettingsCatColors.Controls.Add(lblCatColors);
			uTabPageSettingsCatColors.Location = new System.Drawing.Point(-10000, -10000);
			uTabPageSettingsCatColors.Margin = new System.Windows.Forms.Padding(6);
			uTabPageSettingsCatColors.Name = "uTabPageSettingsCatColors";
			uTabPageSettingsCatColors.Size = new System.Drawing.Size(1348, 1039);
			// 
			// lblCatColors
			// 
			lblCatColors.AutoSize = true;
			lblCatColors.Font = new System.Drawing.Font("Microsoft Sans Serif", 12, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblCatColors.Location = new System.Drawing.Point(7, 17);
			lblCatColors.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
			lblCatColors.Name = "lblCatColors";
			lblCatColors.Size = new System.Drawing.Size(218, 32);
			lblCatColors.TabIndex = 0;
			lblCatColors.Text = "Category Colors";
			// 
			// uTabPageSettingsWatermark
			// 
			uTabPageSettingsWatermark.Controls.Add(lblWatermark);
			uTabPageSettingsWatermark.Controls.Add(textBoxWatermark);
			uTabPageSettingsWatermark.Controls.Add(chkWatermark);
			uTabPageSettingsWatermark.Location = new System.Drawing.Point(-10000, -10000);
			uTabPageSettingsWatermark.Margin = new System.Windows.Forms.Padding(6);
			uTabPageSettingsWatermark.Name = "uTabPageSettingsWatermark";
			uTabPageSettingsWatermark.Size = new System.Drawing.Size(1348, 1039);
			// 
			// lblWatermark
			// 
			lblWatermark.AutoSize = true;
			lblWatermark.Font = new System.Drawing.Font("Microsoft Sans Serif", 12, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblWatermark.Location = new System.Drawing.Point(7, 17);
			lblWatermark.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
			lblWatermark.Name = "lblWatermark";
			lblWatermark.Size = new System.Drawing.Size(151, 32);
			lblWatermark.TabIndex = 2;
			lblWatermark.Text = "Watermark";
			// 
			// textBoxWatermark
			// 
			textBoxWatermark.Enabled = false;
			textBoxWatermark.Location = new System.Drawing.Point(28, 124);
			textBoxWatermark.Margin = new System.Windows.Forms.Padding(6);
			textBoxWatermark.MaxLength = 15;
			textBoxWatermark.Name = "textBoxWatermark";
			textBoxWatermark.Size = new System.Drawing.Size(560, 29);
			textBoxWatermark.TabIndex = 1;
			// 
			// chkWatermark
			// 
			chkWatermark.AutoSize = true;
			chkWatermark.Location = new System.Drawing.Point(28, 79);
			chkWatermark.Margin = new System.Windows.Forms.Padding(6);
			chkWatermark.Name = "chkWatermark";
			chkWatermark.Size = new System.Drawing.Size(254, 29);
			chkWatermark.TabIndex = 0;
			chkWatermark.Text = "Print watermark on report";
			chkWatermark.UseVisualStyleBackColor = true;
			chkWatermark.CheckedChanged += new System.EventHandler(chkWatermark_CheckedChanged);
			// 
			// grpBoxOut
			// 
			grpBoxOut.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RoundedSolid;
			grpBoxOut.Controls.Add(chkHighQualityPictures);
			grpBoxOut.Controls.Add(grpDateFilter);
			grpBoxOut.Controls.Add(btnInformation);
			grpBoxOut.Controls.Add(btnPrintingSettings);
			grpBoxOut.Controls.Add(btnWebReporting);
			grpBoxOut.Controls.Add(grpBoxSelection);
			grpBoxOut.Controls.Add(btnDesignReport);
			grpBoxOut.Controls.Add(btnExit);
			grpBoxOut.Controls.Add(btnCancel);
			grpBoxOut.Controls.Add(btnPrint);
			grpBoxOut.Controls.Add(grpBoxOutput);
			grpBoxOut.Dock = System.Windows.Forms.DockStyle.Bottom;
			grpBoxOut.Location = new System.Drawing.Point(506, 1048);
			grpBoxOut.Margin = new System.Windows.Forms.Padding(6);
			grpBoxOut.Name = "grpBoxOut";
			grpBoxOut.Size = new System.Drawing.Size(1357, 369);
			grpBoxOut.TabIndex = 3;
			grpBoxOut.Text = "Output";
			grpBoxOut.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2010;
			//
			// chkHighQualityPictures
			//
			chkHighQualityPictures.AutoSize = true;
			chkHighQualityPictures.BackColor = System.Drawing.Color.Transparent;
			chkHighQualityPictures.Location = new System.Drawing.Point(926, 229);
			chkHighQualityPictures.Margin = new System.Windows.Forms.Padding(6);
			chkHighQualityPictures.Name = "chkHighQualityPictures";
			chkHighQualityPictures.Size = new System.Drawing.Size(338, 29);
			chkHighQualityPictures.TabIndex = 3;
			chkHighQualityPictures.Text = "High Quality Pictures (Larger PDF)";
			chkHighQualityPictures.UseVisualStyleBackColor = false;
			// 
			// grpDateFilter
			// 
			grpDateFilter.BackColor = System.Drawing.Color.Transparent;
			grpDateFilter.Controls.Add(btnSetToday);
			grpDateFilter.Controls.Add(cbxDateFilter);
			grpDateFilter.Controls.Add(lblDateEnd);
			grpDateFilter.Controls.Add(lblDateStart);
			grpDateFilter.Controls.Add(datePickerEnd);
			grpDateFilter.Controls.Add(datePickerStart);
			grpDateFilter.Location = new System.Drawing.Point(926, 39);
			grpDateFilter.Margin = new System.Windows.Forms.Padding(6);
			grpDateFilter.Name = "grpDateFilter";
			grpDateFilter.Padding = new System.Windows.Forms.Padding(6);
			grpDateFilter.Size = new System.Drawing.Size(405, 179);
			grpDateFilter.TabIndex = 33;
			grpDateFilter.TabStop = false;
			// 
			// btnSetToday
			// 
			btnSetToday.Enabled = false;
			btnSetToday.Location = new System.Drawing.Point(226, 22);
			btnSetToday.Margin = new System.Windows.Forms.Padding(6);
			btnSetToday.Name = "btnSetToday";
			btnSetToday.Size = new System.Drawing.Size(163, 42);
			btnSetToday.TabIndex = 31;
			btnSetToday.Text = "Today";
			btnSetToday.UseVisualStyleBackColor = true;
			btnSetToday.Click += new System.EventHandler(btnSetToday_Click);
			// 
			// cbxDateFilter
			// 
			cbxDateFilter.AutoSize = true;
		}
	}
}
