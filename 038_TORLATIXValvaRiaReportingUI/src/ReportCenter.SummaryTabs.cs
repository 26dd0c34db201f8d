/*
 * Configures the controls on several report tab pages: off-screen page positions, hidden
 * report-name labels, sorted report-file lists, detail checkboxes and change handlers.
 */
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Reporting;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml.XPath;

namespace TORLATIX.ValvaRia.Reporting.UI
{
    public partial class ReportCenter : Form
    {
        private void InitializeComponentPart3()
        {
            // 
            // uTabPageProfileReportLateral
            // 
            this.uTabPageProfileReportLateral.Location = new System.Drawing.Point(-10000, -10000);
            this.uTabPageProfileReportLateral.Margin = new System.Windows.Forms.Padding(6);
            this.uTabPageProfileReportLateral.Name = "uTabPageProfileReportLateral";
            this.uTabPageProfileReportLateral.Size = new System.Drawing.Size(1357, 1458);
            // 
            // lblLateralProfile
            // 
            this.lblLateralProfile.AutoSize = true;
            this.lblLateralProfile.Location = new System.Drawing.Point(1133, 44);
            this.lblLateralProfile.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblLateralProfile.Name = "lblLateralProfile";
            this.lblLateralProfile.Size = new System.Drawing.Size(125, 25);
            this.lblLateralProfile.TabIndex = 19;
            this.lblLateralProfile.Text = "LateralProfile";
            this.lblLateralProfile.Visible = false;
            // 
            // grpBoxDetailsProfileLateral
            // 
            this.grpBoxDetailsProfileLateral.BackColor = System.Drawing.Color.Transparent;
            this.grpBoxDetailsProfileLateral.Controls.Add(this.chkDetailsIncludeNotInspectedProfileLateral);
            this.grpBoxDetailsProfileLateral.Controls.Add(this.chkDetailsAbandonedProfileLateral);
            this.grpBoxDetailsProfileLateral.Location = new System.Drawing.Point(236, 74);
            this.grpBoxDetailsProfileLateral.Margin = new System.Windows.Forms.Padding(6);
            this.grpBoxDetailsProfileLateral.Name = "grpBoxDetailsProfileLateral";
            this.grpBoxDetailsProfileLateral.Padding = new System.Windows.Forms.Padding(6);
            this.grpBoxDetailsProfileLateral.Size = new System.Drawing.Size(801, 113);
            this.grpBoxDetailsProfileLateral.TabIndex = 18;
            this.grpBoxDetailsProfileLateral.TabStop = false;
            this.grpBoxDetailsProfileLateral.Text = "Details:";
            // 
            // chkDetailsIncludeNotInspectedProfileLateral
            // 
            this.chkDetailsIncludeNotInspectedProfileLateral.AutoSize = true;
            this.chkDetailsIncludeNotInspectedProfileLateral.Location = new System.Drawing.Point(18, 70);
            this.chkDetailsIncludeNotInspectedProfileLateral.Margin = new System.Windows.Forms.Padding(6);
            this.chkDetailsIncludeNotInspectedProfileLateral.Name = "chkDetailsIncludeNotInspectedProfileLateral";
            this.chkDetailsIncludeNotInspectedProfileLateral.Size = new System.Drawing.Size(222, 29);
            this.chkDetailsIncludeNotInspectedProfileLateral.TabIndex = 17;
            this.chkDetailsIncludeNotInspectedProfileLateral.Text = "Include not inspected";
            this.chkDetailsIncludeNotInspectedProfileLateral.UseVisualStyleBackColor = true;
            // 
            // chkDetailsAbandonedProfileLateral
            // 
            this.chkDetailsAbandonedProfileLateral.AutoSize = true;
            this.chkDetailsAbandonedProfileLateral.Checked = true;
            this.chkDetailsAbandonedProfileLateral.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDetailsAbandonedProfileLateral.Location = new System.Drawing.Point(18, 31);
            this.chkDetailsAbandonedProfileLateral.Margin = new System.Windows.Forms.Padding(6);
            this.chkDetailsAbandonedProfileLateral.MinimumSize = new System.Drawing.Size(550, 0);
            this.chkDetailsAbandonedProfileLateral.Name = "chkDetailsAbandonedProfileLateral";
            this.chkDetailsAbandonedProfileLateral.Size = new System.Drawing.Size(550, 29);
            this.chkDetailsAbandonedProfileLateral.TabIndex = 16;
            this.chkDetailsAbandonedProfileLateral.Text = "Abandoned inspections";
            this.chkDetailsAbandonedProfileLateral.UseVisualStyleBackColor = true;
            // 
            // cmbReportFileProfileLateral
            // 
            this.cmbReportFileProfileLateral.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReportFileProfileLateral.FormattingEnabled = true;
            this.cmbReportFileProfileLateral.Location = new System.Drawing.Point(236, 30);
            this.cmbReportFileProfileLateral.Margin = new System.Windows.Forms.Padding(6);
            this.cmbReportFileProfileLateral.Name = "cmbReportFileProfileLateral";
            this.cmbReportFileProfileLateral.Size = new System.Drawing.Size(798, 32);
            this.cmbReportFileProfileLateral.Sorted = true;
            this.cmbReportFileProfileLateral.TabIndex = 8;
            // 
            // lblReportFileProfileLateral
            // 
            this.lblReportFileProfileLateral.AutoSize = true;
            this.lblReportFileProfileLateral.Location = new System.Drawing.Point(70, 35);
            this.lblReportFileProfileLateral.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblReportFileProfileLateral.Name = "lblReportFileProfileLateral";
            this.lblReportFileProfileLateral.Size = new System.Drawing.Size(104, 25);
            this.lblReportFileProfileLateral.TabIndex = 7;
            this.lblReportFileProfileLateral.Text = "Report file:";
            // 
            // uTabPageProfileReportNode
            // 
            this.uTabPageProfileReportNode.Controls.Add(this.grpBoxDetailsProfileNode);
            this.uTabPageProfileReportNode.Controls.Add(this.cmbReportFileProfileNode);
            this.uTabPageProfileReportNode.Controls.Add(this.lblReportFileProfileNode);
            this.uTabPageProfileReportNode.Controls.Add(this.lblNodeProfile);
            this.uTabPageProfileReportNode.Location = new System.Drawing.Point(-10000, -10000);
            this.uTabPageProfileReportNode.Margin = new System.Windows.Forms.Padding(6);
            this.uTabPageProfileReportNode.Name = "uTabPageProfileReportNode";
            this.uTabPageProfileReportNode.Size = new System.Drawing.Size(1357, 1458);
            // 
            // grpBoxDetailsProfileNode
            // 
            this.grpBoxDetailsProfileNode.Controls.Add(this.chkDetailsIncludeNotInspectedProfileNode);
            this.grpBoxDetailsProfileNode.Location = new System.Drawing.Point(236, 74);
            this.grpBoxDetailsProfileNode.Margin = new System.Windows.Forms.Padding(6);
            this.grpBoxDetailsProfileNode.Name = "grpBoxDetailsProfileNode";
            this.grpBoxDetailsProfileNode.Padding = new System.Windows.Forms.Padding(6);
            this.grpBoxDetailsProfileNode.Size = new System.Drawing.Size(801, 90);
            this.grpBoxDetailsProfileNode.TabIndex = 23;
            this.grpBoxDetailsProfileNode.TabStop = false;
            this.grpBoxDetailsProfileNode.Text = "Details";
            // 
            // chkDetailsIncludeNotInspectedProfileNode
            // 
            this.chkDetailsIncludeNotInspectedProfileNode.AutoSize = true;
            this.chkDetailsIncludeNotInspectedProfileNode.Location = new System.Drawing.Point(18, 35);
            this.chkDetailsIncludeNotInspectedProfileNode.Margin = new System.Windows.Forms.Padding(6);
            this.chkDetailsIncludeNotInspectedProfileNode.Name = "chkDetailsIncludeNotInspectedProfileNode";
            this.chkDetailsIncludeNotInspectedProfileNode.Size = new System.Drawing.Size(222, 29);
            this.chkDetailsIncludeNotInspectedProfileNode.TabIndex = 0;
            this.chkDetailsIncludeNotInspectedProfileNode.Text = "Include not inspected";
            this.chkDetailsIncludeNotInspectedProfileNode.UseVisualStyleBackColor = true;
            // 
            // cmbReportFileProfileNode
            // 
            this.cmbReportFileProfileNode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReportFileProfileNode.FormattingEnabled = true;
            this.cmbReportFileProfileNode.Location = new System.Drawing.Point(236, 30);
            this.cmbReportFileProfileNode.Margin = new System.Windows.Forms.Padding(6);
            this.cmbReportFileProfileNode.Name = "cmbReportFileProfileNode";
            this.cmbReportFileProfileNode.Size = new System.Drawing.Size(798, 32);
            this.cmbReportFileProfileNode.Sorted = true;
            this.cmbReportFileProfileNode.TabIndex = 22;
            // 
            // lblReportFileProfileNode
            // 
            this.lblReportFileProfileNode.AutoSize = true;
            this.lblReportFileProfileNode.Location = new System.Drawing.Point(70, 35);
            this.lblReportFileProfileNode.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblReportFileProfileNode.Name = "lblReportFileProfileNode";
            this.lblReportFileProfileNode.Size = new System.Drawing.Size(104, 25);
            this.lblReportFileProfileNode.TabIndex = 21;
            this.lblReportFileProfileNode.Text = "Report file:";
            // 
            // lblNodeProfile
            // 
            this.lblNodeProfile.AutoSize = true;
            this.lblNodeProfile.Location = new System.Drawing.Point(1133, 44);
            this.lblNodeProfile.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblNodeProfile.Name = "lblNodeProfile";
            this.lblNodeProfile.Size = new System.Drawing.Size(113, 25);
            this.lblNodeProfile.TabIndex = 20;
            this.lblNodeProfile.Text = "NodeProfile";
            this.lblNodeProfile.Visible = false;
            // 
            // uTabPageSectionSummary
            // 
            this.uTabPageSectionSummary.Controls.Add(this.lblSectionSummary);
            this.uTabPageSectionSummary.Controls.Add(this.chkDetailsAbandonedSummarySection);
            this.uTabPageSectionSummary.Controls.Add(this.grpBoxDetailsSummarySection);
            this.uTabPageSectionSummary.Controls.Add(this.cmbReportFileSummarySection);
            this.uTabPageSectionSummary.Controls.Add(this.lblReportFileSummarySection);
            this.uTabPageSectionSummary.Location = new System.Drawing.Point(-10000, -10000);
            this.uTabPageSectionSummary.Margin = new System.Windows.Forms.Padding(6);
            this.uTabPageSectionSummary.Name = "uTabPageSectionSummary";
            this.uTabPageSectionSummary.Size = new System.Drawing.Size(1357, 1458);
            // 
            // lblSectionSummary
            // 
            this.lblSectionSummary.AutoSize = true;
            this.lblSectionSummary.Location = new System.Drawing.Point(1133, 44);
            this.lblSectionSummary.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblSectionSummary.Name = "lblSectionSummary";
            this.lblSectionSummary.Size = new System.Drawing.Size(162, 25);
            this.lblSectionSummary.TabIndex = 17;
            this.lblSectionSummary.Text = "SectionSummary";
            this.lblSectionSummary.Visible = false;
            // 
            // chkDetailsAbandonedSummarySection
            // 
            this.chkDetailsAbandonedSummarySection.AutoSize = true;
            this.chkDetailsAbandonedSummarySection.BackColor = System.Drawing.Color.Transparent;
            this.chkDetailsAbandonedSummarySection.Checked = true;
            this.chkDetailsAbandonedSummarySection.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDetailsAbandonedSummarySection.Location = new System.Drawing.Point(255, 207);
            this.chkDetailsAbandonedSummarySection.Margin = new System.Windows.Forms.Padding(6);
            this.chkDetailsAbandonedSummarySection.MinimumSize = new System.Drawing.Size(550, 0);
            this.chkDetailsAbandonedSummarySection.Name = "chkDetailsAbandonedSummarySection";
            this.chkDetailsAbandonedSummarySection.Size = new System.Drawing.Size(550, 29);
            this.chkDetailsAbandonedSummarySection.TabIndex = 16;
            this.chkDetailsAbandonedSummarySection.Text = "Abandoned inspections";
            this.chkDetailsAbandonedSummarySection.UseVisualStyleBackColor = false;
            this.chkDetailsAbandonedSummarySection.Visible = false;
            // 
            // grpBoxDetailsSummarySection
            // 
            this.grpBoxDetailsSummarySection.BackColor = System.Drawing.Color.Transparent;
            this.grpBoxDetailsSummarySection.Controls.Add(this.chkDetailsShowInspectionsSummarySection);
            this.grpBoxDetailsSummarySection.Controls.Add(this.chkDetailsObsremarksSummarySection);
            this.grpBoxDetailsSummarySection.Location = new System.Drawing.Point(236, 74);
            this.grpBoxDetailsSummarySection.Margin = new System.Windows.Forms.Padding(6);
            this.grpBoxDetailsSummarySection.Name = "grpBoxDetailsSummarySection";
            this.grpBoxDetailsSummarySection.Padding = new System.Windows.Forms.Padding(6);
            this.grpBoxDetailsSummarySection.Size = new System.Drawing.Size(801, 116);
            this.grpBoxDetailsSummarySection.TabIndex = 16;
            this.grpBoxDetailsSummarySection.TabStop = false;
            this.grpBoxDetailsSummarySection.Text = "Details:";
            // 
            // chkDetailsShowInspectionsSummarySection
            // 
            this.chkDetailsShowInspectionsSummarySection.AutoSize = true;
            this.chkDetailsShowInspectionsSummarySection.Checked = true;
            this.chkDetailsShowInspectionsSummarySection.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDetailsShowInspectionsSummarySection.Location = new System.Drawing.Point(18, 31);
            this.chkDetailsShowInspectionsSummarySection.Margin = new System.Windows.Forms.Padding(6);
            this.chkDetailsShowInspectionsSummarySection.Name = "chkDetailsShowInspectionsSummarySection";
            this.chkDetailsShowInspectionsSummarySection.Size = new System.Drawing.Size(192, 29);
            this.chkDetailsShowInspectionsSummarySection.TabIndex = 17;
            this.chkDetailsShowInspectionsSummarySection.Text = "Show Inspections";
            this.chkDetailsShowInspectionsSummarySection.UseVisualStyleBackColor = true;
            // 
            // chkDetailsObsremarksSummarySection
            // 
            this.chkDetailsObsremarksSummarySection.AutoSize = true;
            this.chkDetailsObsremarksSummarySection.Checked = true;
            this.chkDetailsObsremarksSummarySection.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDetailsObsremarksSummarySection.Location = new System.Drawing.Point(18, 72);
            this.chkDetailsObsremarksSummarySection.Margin = new System.Windows.Forms.Padding(6);
            this.chkDetailsObsremarksSummarySection.MinimumSize = new System.Drawing.Size(550, 0);
            this.chkDetailsObsremarksSummarySection.Name = "chkDetailsObsremarksSummarySection";
            this.chkDetailsObsremarksSummarySection.Size = new System.Drawing.Size(550, 29);
            this.chkDetailsObsremarksSummarySection.TabIndex = 15;
            this.chkDetailsObsremarksSummarySection.Text = "Observation remarks";
            this.chkDetailsObsremarksSummarySection.UseVisualStyleBackColor = true;
            // 
            // cmbReportFileSummarySection
            // 
            this.cmbReportFileSummarySection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReportFileSummarySection.FormattingEnabled = true;
            this.cmbReportFileSummarySection.Location = new System.Drawing.Point(236, 30);
            this.cmbReportFileSummarySection.Margin = new System.Windows.Forms.Padding(6);
            this.cmbReportFileSummarySection.Name = "cmbReportFileSummarySection";
            this.cmbReportFileSummarySection.Size = new System.Drawing.Size(798, 32);
            this.cmbReportFileSummarySection.Sorted = true;
            this.cmbReportFileSummarySection.TabIndex = 6;
            this.cmbReportFileSummarySection.SelectedIndexChanged += new System.EventHandler(cmbReportFileSummarySection_SelectedIndexChanged);
            // 
            // lblReportFileSummarySection
            // 
            this.lblReportFileSummarySection.AutoSize = true;
            this.lblReportFileSummarySection.Location = new System.Drawing.Point(70, 35);
            this.lblReportFileSummarySection.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblReportFileSummarySection.Name = "lblReportFileSummarySection";
            this.lblReportFileSummarySection.Size = new System.Drawing.Size(104, 25);
            this.lblReportFileSummarySection.TabIndex = 5;
            this.lblReportFileSummarySection.Text = "Report file:";
            // 
            // uTabPageLateralSummary
            // 
            this.uTabPageLateralSummary.Controls.Add(this.lblLateralSummary);
            this.uTabPageLateralSummary.Controls.Add(this.chkDetailsAbandonedSummaryLateral);
            this.uTabPageLateralSummary.Controls.Add(this.grpBoxDetailsSummaryLateral);
            this.uTabPageLateralSummary.Controls.Add(this.cmbReportFileSummaryLateral);
            this.uTabPageLateralSummary.Controls.Add(this.lblReportFileSummaryLateral);
            this.uTabPageLateralSummary.Location = new System.Drawing.Point(-10000, -10000);
            this.uTabPageLateralSummary.Margin = new System.Windows.Forms.Padding(6);
            this.uTabPageLateralSummary.Name = "uTabPageLateralSummary";
            this.uTabPageLateralSummary.Size = new System.Drawing.Size(1357, 1458);
            // 
            // lblLateralSummary
            // 
            this.lblLateralSummary.AutoSize = true;
            this.lblLateralSummary.Location = new System.Drawing.Point(1133, 44);
            this.lblLateralSummary.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblLateralSummary.Name = "lblLateralSummary";
            this.lblLateralSummary.Size = new System.Drawing.Size(155, 25);
            this.lblLateralSummary.TabIndex = 20;
            this.lblLateralSummary.Text = "LateralSummary";
            this.lblLateralSummary.Visible = false;
            // 
            // chkDetailsAbandonedSummaryLateral
            // 
            this.chkDetailsAbandonedSummaryLateral.AutoSize = true;
            this.chkDetailsAbandonedSummaryLateral.BackColor = System.Drawing.Color.Transparent;
            this.chkDetailsAbandonedSummaryLateral.Checked = true;
            this.chkDetailsAbandonedSummaryLateral.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDetailsAbandonedSummaryLateral.Location = new System.Drawing.Point(255, 207);
            this.chkDetailsAbandonedSummaryLateral.Margin = new System.Windows.Forms.Padding(6);
            this.chkDetailsAbandonedSummaryLateral.MinimumSize = new System.Drawing.Size(550, 0);
            this.chkDetailsAbandonedSummaryLateral.Name = "chkDetailsAbandonedSummaryLateral";
            this.chkDetailsAbandonedSummaryLateral.Size = new System.Drawing.Size(550, 29);
            this.chkDetailsAbandonedSummaryLateral.TabIndex = 17;
            this.chkDetailsAbandonedSummaryLateral.Text = "Abandoned inspections";
            this.chkDetailsAbandonedSummaryLateral.UseVisualStyleBackColor = false;
            this.chkDetailsAbandonedSummaryLateral.Visible = false;
            // 
            // grpBoxDetailsSummaryLateral
            // 
            this.grpBoxDetailsSummaryLateral.BackColor = System.Drawing.Color.Transparent;
            this.grpBoxDetailsSummaryLateral.Controls.Add(this.chkDetailsShowInspectionsSummaryLateral);
            this.grpBoxDetailsSummaryLateral.Controls.Add(this.chkDetailsObsremarksSummaryLateral);
            this.grpBoxDetailsSummaryLateral.Location = new System.Drawing.Point(236, 74);
            this.grpBoxDetailsSummaryLateral.Margin = new System.Windows.Forms.Padding(6);
            this.grpBoxDetailsSummaryLateral.Name = "grpBoxDetailsSummaryLateral";
            this.grpBoxDetailsSummaryLateral.Padding = new System.Windows.Forms.Padding(6);
            this.grpBoxDetailsSummaryLateral.Size = new System.Drawing.Size(801, 116);
            this.grpBoxDetailsSummaryLateral.TabIndex = 18;
            this.grpBoxDetailsSummaryLateral.TabStop = false;
            this.grpBoxDetailsSummaryLateral.Text = "Details:";
            // 
            // chkDetailsShowInspectionsSummaryLateral
            // 
            this.chkDetailsShowInspectionsSummaryLateral.AutoSize = true;
            this.chkDetailsShowInspectionsSummaryLateral.Checked = true;
            this.chkDetailsShowInspectionsSummaryLateral.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDetailsShowInspectionsSummaryLateral.Location = new System.Drawing.Point(18, 31);
            this.chkDetailsShowInspectionsSummaryLateral.Margin = new System.Windows.Forms.Padding(6);
            this.chkDetailsShowInspectionsSummaryLateral.Name = "chkDetailsShowInspectionsSummaryLateral";
            this.chkDetailsShowInspectionsSummaryLateral.Size = new System.Drawing.Size(192, 29);
            this.chkDetailsShowInspectionsSummaryLateral.TabIndex = 18;
            this.chkDetailsShowInspectionsSummaryLateral.Text = "Show Inspections";
            this.chkDetailsShowInspectionsSummaryLateral.UseVisualStyleBackColor = true;
            // 
            // chkDetailsObsremarksSummaryLateral
            // 
            this.chkDetailsObsremarksSummaryLateral.AutoSize = true;
            this.chkDetailsObsremarksSummaryLateral.Checked = true;
            this.chkDetailsObsremarksSummaryLateral.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDetailsObsremarksSummaryLateral.Location = new System.Drawing.Point(18, 72);
            this.chkDetailsObsremarksSummaryLateral.Margin = new System.Windows.Forms.Padding(6);
            this.chkDetailsObsremarksSummaryLateral.MinimumSize = new System.Drawing.Size(550, 0);
            this.chkDetailsObsremarksSummaryLateral.Name = "chkDetailsObsremarksSummaryLateral";
            this.chkDetailsObsremarksSummaryLateral.Size = new System.Drawing.Size(550, 29);
            this.chkDetailsObsremarksSummaryLateral.TabIndex = 15;
            this.chkDetailsObsremarksSummaryLateral.Text = "Observation remarks";
            this.chkDetailsObsremarksSummaryLateral.UseVisualStyleBackColor = true;
            // 
            // cmbReportFileSummaryLateral
            // 
            this.cmbReportFileSummaryLateral.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReportFileSummaryLateral.FormattingEnabled = true;
            this.cmbReportFileSummaryLateral.Location = new System.Drawing.Point(236, 30);
            this.cmbReportFileSummaryLateral.Margin = new System.Windows.Forms.Padding(6);
            this.cmbReportFileSummaryLateral.Name = "cmbReportFileSummaryLateral";
            this.cmbReportFileSummaryLateral.Size = new System.Drawing.Size(798, 32);
            this.cmbReportFileSummaryLateral.Sorted = true;
            this.cmbReportFileSummaryLateral.TabIndex = 8;
            // 
            // lblReportFileSummaryLateral
            // 
            this.lblReportFileSummaryLateral.AutoSize = true;
            this.lblReportFileSummaryLateral.Location = new System.Drawing.Point(70, 35);
            this.lblReportFileSummaryLateral.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblReportFileSummaryLateral.Name = "lblReportFileSummaryLateral";
            this.lblReportFileSummaryLateral.Size = new System.Drawing.Size(104, 25);
            this.lblReportFileSummaryLateral.TabIndex = 7;
            this.lblReportFileSummaryLateral.Text = "Report file:";
            // 
            // uTabPageProjectSummary
            // 
            this.uTabPageProjectSummary.Controls.Add(this.grpBoxDetailsProjectSummary);
            this.uTabPageProjectSummary.Controls.Add(this.lblProjectSummary);
            this.uTabPageProjectSummary.Controls.Add(this.cmbReportFileSummaryProject);
            this.uTabPageProjectSummary.Controls.Add(this.lblReportFileProjectSummary);
            this.uTabPageProjectSummary.Location = new System.Drawing.Point(-10000, -10000);
            this.uTabPageProjectSummary.Margin = new System.Windows.Forms.Padding(6);
            this.uTabPageProjectSummary.Name = "uTabPageProjectSummary";
            this.uTabPageProjectSummary.Size = new System.Drawing.Size(1357, 1458);
            // 
            // grpBoxDetailsProjectSummary
            // 
            this.grpBoxDetailsProjectSummary.BackColor = System.Drawing.Color.Transparent;
            this.grpBoxDetailsProjectSummary.Controls.Add(this.chkDetailsInspectionSummaryIncludeNotInspectedProjectSummary);
            this.grpBoxDetailsProjectSummary.Controls.Add(this.chkDetailsDefectSummaryProjectSummary);
            this.grpBoxDetailsProjectSummary.Controls.Add(this.chkDetailsInspectionSummaryByProfileProjectSummary);
            this.grpBoxDetailsProjectSummary.Controls.Add(this.chkDetailsInspectionSummaryProjectSummary);
            this.grpBoxDetailsProjectSummary.Controls.Add(this.chkDetailsSectionSummaryByProfileProjectSummary);
            this.grpBoxDetailsProjectSummary.Controls.Add(this.chkDetailsSectionLevelsProjectSummary);
            this.grpBoxDetailsProjectSummary.Controls.Add(this.chkDetailsSectionSummaryProjectSummary);
            this.grpBoxDetailsProjectSummary.Location = new System.Drawing.Point(236, 74);
            this.grpBoxDetailsProjectSummary.Margin = new System.Windows.Forms.Padding(6);
            this.grpBoxDetailsProjectSummary.Name = "grpBoxDetailsProjectSummary";
            this.grpBoxDetailsProjectSummary.Padding = new System.Windows.Forms.Padding(6);
            this.grpBoxDetailsProjectSummary.Size = new System.Drawing.Size(801, 336);
            this.grpBoxDetailsProjectSummary.TabIndex = 31;
            this.grpBoxDetailsProjectSummary.TabStop = false;
            this.grpBoxDetailsProjectSummary.Text = "Details:";
            // 
            // chkDetailsInspectionSummaryIncludeNotInspectedProjectSummary
            // 
            this.chkDetailsInspectionSummaryIncludeNotInspectedProjectSummary.AutoSize = true;
            this.chkDetailsInspectionSummaryIncludeNotInspectedProjectSummary.Location = new System.Drawing.Point(51, 201);
            this.chkDetailsInspectionSummaryIncludeNotInspectedProjectSummary.Margin = new System.Windows.Forms.Padding(6);
            this.chkDetailsInspectionSummaryIncludeNotInspectedProjectSummary.Name = "chkDetailsInspectionSummaryIncludeNotInspectedProjectSummary";
            this.chkDetailsInspectionSummaryIncludeNotInspectedProjectSummary.Size = new System.Drawing.Size(222, 29);
            this.chkDetailsInspectionSummaryIncludeNotInspectedProjectSummary.TabIndex = 21;
            this.chkDetailsInspectionSummaryIncludeNotInspectedProjectSummary.Text = "Include not inspected";
            this.chkDetailsInspectionSummaryIncludeNotInspectedProjectSummary.UseVisualStyleBackColor = true;
            // 
            // chkDetailsDefectSummaryProjectSummary
            // 
            this.chkDetailsDefectSummaryProjectSummary.AutoSize = true;
            this.chkDetailsDefectSummaryProjectSummary.Location = new System.Drawing.Point(18, 290);
            this.chkDetailsDefectSummaryProjectSummary.Margin = new System.Windows.Forms.Padding(6);
            this.chkDetailsDefectSummaryProjectSummary.Name = "chkDetailsDefectSummaryProjectSummary";
            this.chkDetailsDefectSummaryProjectSummary.Size = new System.Drawing.Size(183, 29);
            this.chkDetailsDefectSummaryProjectSummary.TabIndex = 20;
            this.chkDetailsDefectSummaryProjectSummary.Text = "Defect Summary";
            this.chkDetailsDefectSummaryProjectSummary.UseVisualStyleBackColor = true;
            // 
            // chkDetailsInspectionSummaryByProfileProjectSummary
            // 
            this.chkDetailsInspectionSummaryByProfileProjectSummary.AutoSize = true;
            this.chkDetailsInspectionSummaryByProfileProjectSummary.Location = new System.Drawing.Point(18, 247);
            this.chkDetailsInspectionSummaryByProfileProjectSummary.Margin = new System.Windows.Forms.Padding(6);
            this.chkDetailsInspectionSummaryByProfileProjectSummary.Name = "chkDetailsInspectionSummaryByProfileProjectSummary";
            this.chkDetailsInspectionSummaryByProfileProjectSummary.Size = new System.Drawing.Size(301, 29);
            this.chkDetailsInspectionSummaryByProfileProjectSummary.TabIndex = 19;
            this.chkDetailsInspectionSummaryByProfileProjectSummary.Text = "Inspection Summary by Profile";
            this.chkDetailsInspectionSummaryByProfileProjectSummary.UseVisualStyleBackColor = true;
            // 
            // chkDetailsInspectionSummaryProjectSummary
            // 
            this.chkDetailsInspectionSummaryProjectSummary.AutoSize = true;
            this.chkDetailsInspectionSummaryProjectSummary.Location = new System.Drawing.Point(18, 159);
            this.chkDetailsInspectionSummaryProjectSummary.Margin = new System.Windows.Forms.Padding(6);
            this.chkDetailsInspectionSummaryProjectSummary.Name = "chkDetailsInspectionSummaryProjectSummary";
            this.chkDetailsInspectionSummaryProjectSummary.Size = new System.Drawing.Size(216, 29);
            this.chkDetailsInspectionSummaryProjectSummary.TabIndex = 18;
            this.chkDetailsInspectionSummaryProjectSummary.Text = "Inspection Summary";
            this.chkDetailsInspectionSummaryProjectSummary.UseVisualStyleBackColor = true;
            this.chkDetailsInspectionSummaryProjectSummary.CheckedChanged += new System.EventHandler(this.chkDetailsInspectionSummaryProjectSummary_CheckedChanged);
            // 
            // chkDetailsSectionSummaryByProfileProjectSummary
            // 
            this.chkDetailsSectionSummaryByProfileProjectSummary.AutoSize = true;
            this.chkDetailsSectionSummaryByProfileProjectSummary.Location = new System.Drawing.Point(18, 116);
            this.chkDetailsSectionSummaryByProfileProjectSummary.Margin = new System.Windows.Forms.Padding(6);
            this.chkDetailsSectionSummaryByProfileProjectSummary.Name = "chkDetailsSectionSummaryByProfileProjectSummary";
            this.chkDetailsSectionSummaryByProfileProjectSummary.Size = new System.Drawing.Size(278, 29);
            this.chkDetailsSectionSummaryByProfileProjectSummary.TabIndex = 17;
            this.chkDetailsSectionSummaryByProfileProjectSummary.Text = "Section Summary by Profile";
            this.chkDetailsSectionSummaryByProfileProjectSummary.UseVisualStyleBackColor = true;
            // 
            // chkDetailsSectionLevelsProjectSummary
            // 
            this.chkDetailsSectionLevelsProjectSummary.AutoSize = true;
            this.chkDetailsSectionLevelsProjectSummary.Location = new System.Drawing.Point(18, 74);
            this.chkDetailsSectionLevelsProjectSummary.Margin = new System.Windows.Forms.Padding(6);
            this.chkDetailsSectionLevelsProjectSummary.Name = "chkDetailsSectionLevelsProjectSummary";
            this.chkDetailsSectionLevelsProjectSummary.Size = new System.Drawing.Size(166, 29);
            this.chkDetailsSectionLevelsProjectSummary.TabIndex = 16;
            this.chkDetailsSectionLevelsProjectSummary.Text = "Section Levels";
            this.chkDetailsSectionLevelsProjectSummary.UseVisualStyleBackColor = true;
            // 
            // chkDetailsSectionSummaryProjectSummary
            // 
            this.chkDetailsSectionSummaryProjectSummary.AutoSize = true;
            this.chkDetailsSectionSummaryProjectSummary.Location = new System.Drawing.Point(18, 31);
            this.chkDetailsSectionSummaryProjectSummary.Margin = new System.Windows.Forms.Padding(6);
            this.chkDetailsSectionSummaryProjectSummary.Name = "chkDetailsSectionSummaryProjectSummary";
            this.chkDetailsSectionSummaryProjectSummary.Size = new System.Drawing.Size(193, 29);
            this.chkDetailsSectionSummaryProjectSummary.TabIndex = 15;
            this.chkDetailsSectionSummaryProjectSummary.Text = "Section Summary";
            this.chkDetailsSectionSummaryProjectSummary.UseVisualStyleBackColor = true;
            // 
            // lblProjectSummary
            // 
            this.lblProjectSummary.AutoSize = true;
            this.lblProjectSummary.Location = new System.Drawing.Point(1133, 44);
            this.lblProjectSummary.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblProjectSummary.Name = "lblProjectSummary";
            this.lblProjectSummary.Size = new System.Drawing.Size(156, 25);
            this.lblProjectSummary.TabIndex = 20;
            this.lblProjectSummary.Text = "ProjectSummary";
            this.lblProjectSummary.Visible = false;
            // 
            // cmbReportFileSummaryProject
            // 
            this.cmbReportFileSummaryProject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReportFileSummaryProject.FormattingEnabled = true;
            this.cmbReportFileSummaryProject.Location = new System.Drawing.Point(236, 30);
            this.cmbReportFileSummaryProject.Margin = new System.Windows.Forms.Padding(6);
            this.cmbReportFileSummaryProject.Name = "cmbReportFileSummaryProject";
            this.cmbReportFileSummaryProject.Size = new System.Drawing.Size(798, 32);
            this.cmbReportFileSummaryProject.Sorted = true;
            this.cmbReportFileSummaryProject.TabIndex = 19;
            // 
            // lblReportFileProjectSummary
            // 
            this.lblReportFileProjectSummary.AutoSize = true;
            this.lblReportFileProjectSummary.Location = new System.Drawing.Point(70, 35);
            this.lblReportFileProjectSummary.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblReportFileProjectSummary.Name = "lblReportFileProjectSummary";
            this.lblReportFileProjectSummary.Size = new System.Drawing.Size(104, 25);
            this.lblReportFileProjectSummary.TabIndex = 18;
            this.lblReportFileProjectSummary.Text = "Report file:";
            // 
            // uTabPageCleaningSummary
            // 
            this.uTabPageCleaningSummary.Controls.Add(this.lblCleaningSummary);
            this.uTabPageCleaningSummary.Controls.Add(this.cmbReportFileSummaryCleaning);
            this.uTabPageCleaningSummary.Controls.Add(this.lblReportFileCleaningSummary);
            this.uTabPageCleaningSummary.Location = new System.Drawing.Point(-10000, -10000);
            this.uTabPageCleaningSummary.Margin = new System.Windows.Forms.Padding(6);
            this.uTabPageCleaningSummary.Name = "uTabPageCleaningSummary";
            this.uTabPageCleaningSummary.Size = new System.Drawing.Size(1357, 1458);
            // 
            // grpBoxDetailsCleaningSummary
            // 
            this.grpBoxDetailsCleaningSummary.BackColor = System.Drawing.Color.Transparent;
            this.grpBoxDetailsCleaningSummary.Controls.Add(this.chkDetailsInspectionSummaryIncludeNotInspectedCleaningSummary);
            this.grpBoxDetailsCleaningSummary.Controls.Add(this.chkDetailsDefectSummaryCleaningSummary);
            this.grpBoxDetailsCleaningSummary.Controls.Add(this.chkDetailsInspectionSummaryByProfileCleaningSummary);
            this.grpBoxDetailsCleaningSummary.Controls.Add(this.chkDetailsInspectionSummaryCleaningSummary);
            this.grpBoxDetailsCleaningSummary.Controls.Add(this.chkDetailsSectionSummaryByProfileCleaningSummary);
            this.grpBoxDetailsCleaningSummary.Controls.Add(this.chkDetailsSectionLevelsCleaningSummary);
            this.grpBoxDetailsCleaningSummary.Controls.Add(this.chkDetailsSectionSummaryCleaningSummary);
            this.grpBoxDetailsCleaningSummary.Location = new System.Drawing.Point(236, 74);
            this.grpBoxDetailsCleaningSummary.Margin = new System.Windows.Forms.Padding(6);
            this.grpBoxDetailsCleaningSummary.Name = "grpBoxDetailsCleaningSummary";
            this.grpBoxDetailsCleaningSummary.Padding = new System.Windows.Forms.Padding(6);
            this.grpBoxDetailsCleaningSummary.Size = new System.Drawing.Size(801, 336);
            this.grpBoxDetailsCleaningSummary.TabIndex = 31;
            this.grpBoxDetailsCleaningSummary.TabStop = false;
            this.grpBoxDetailsCleaningSummary.Text = "Details:";
            // 
            // chkDetailsInspectionSummaryIncludeNotInspectedCleaningSummary
            // 
            this.chkDetailsInspectionSummaryIncludeNotInspectedCleaningSummary.AutoSize = true;
            this.chkDetailsInspectionSummaryIncludeNotInspectedCleaningSummary.Location = new System.Drawing.Point(51, 201);
            this.chkDetailsInspectionSummaryIncludeNotInspectedCleaningSummary.Margin = new System.Windows.Forms.Padding(6);
            this.chkDetailsInspectionSummaryIncludeNotInspectedCleaningSummary.Name = "chkDetailsInspectionSummaryIncludeNotInspectedCleaningSummary";
            this.chkDetailsInspectionSummaryIncludeNotInspectedCleaningSummary.Size = new System.Drawing.Size(222, 29);
            this.chkDetailsInspectionSummaryIncludeNotInspectedCleaningSummary.TabIndex = 21;
            this.chkDetailsInspectionSummaryIncludeNotInspectedCleaningSummary.Text = "Include not inspected";
            this.chkDetailsInspectionSummaryIncludeNotInspectedCleaningSummary.UseVisualStyleBackColor = true;
            // 
            // chkDetailsDefectSummaryCleaningSummary
            // 
            this.chkDetailsDefectSummaryCleaningSummary.AutoSize = true;
            this.chkDetailsDefectSummaryCleaningSummary.Location = new System.Drawing.Point(18, 290);
            this.chkDetailsDefectSummaryCleaningSummary.Margin = new System.Windows.Forms.Padding(6);
            this.chkDetailsDefectSummaryCleaningSummary.Name = "chkDetailsDefectSummaryCleaningSummary";
            this.chkDetailsDefectSummaryCleaningSummary.Size = new System.Drawing.Size(183, 29);
            this.chkDetailsDefectSummaryCleaningSummary.TabIndex = 20;
            this.chkDetailsDefectSummaryCleaningSummary.Text = "Defect Summary";
            this.chkDetailsDefectSummaryCleaningSummary.UseVisualStyleBackColor = true;
            // 
            // chkDetailsInspectionSummaryByProfileCleaningSummary
            // 
            this.chkDetailsInspectionSummaryByProfileCleaningSummary.AutoSize = true;
            this.chkDetailsInspectionSummaryByProfileCleaningSummary.Location = new System.Drawing.Point(18, 247);
            this.chkDetailsInspectionSummaryByProfileCleaningSummary.Margin = new System.Windows.Forms.Padding(6);
            this.chkDetailsInspectionSummaryByProfileCleaningSummary.Name = "chkDetailsInspectionSummaryByProfileCleaningSummary";
            this.chkDetailsInspectionSummaryByProfileCleaningSummary.Size = new System.Drawing.Size(301, 29);
            this.chkDetailsInspectionSummaryByProfileCleaningSummary.TabIndex = 19;
            this.chkDetailsInspectionSummaryByProfileCleaningSummary.Text = "Inspection Summary by Profile";
            this.chkDetailsInspectionSummaryByProfileCleaningSummary.UseVisualStyleBackColor = true;
            // 
            // chkDetailsInspectionSummaryCleaningSummary
            // 
            this.chkDetailsInspectionSummaryCleaningSummary.AutoSize = true;
            this.chkDetailsInspectionSummaryCleaningSummary.Location = new System.Drawing.Point(18, 159);
            this.chkDetailsInspectionSummaryCleaningSummary.Margin = new System.Windows.Forms.Padding(6);
            this.chkDetailsInspectionSummaryCleaningSummary.Name = "chkDetailsInspectionSummaryCleaningSummary";
            this.chkDetailsInspectionSummaryCleaningSummary.Size = new System.Drawing.Size(216, 29);
            this.chkDetailsInspectionSummaryCleaningSummary.TabIndex = 18;
            this.chkDetailsInspectionSummaryCleaningSummary.Text = "Inspection Summary";
            this.chkDetailsInspectionSummaryCleaningSummary.UseVisualStyleBackColor = true;
            this.chkDetailsInspectionSummaryCleaningSummary.CheckedChanged += new System.EventHandler(this.chkDetailsInspectionSummaryCleaningSummary_CheckedChanged);
            // 
            // chkDetailsSectionSummaryByProfileCleaningSummary
            // 
            this.chkDetailsSectionSummaryByProfileCleaningSummary.AutoSize = true;
            this.chkDetailsSectionSummaryByProfileCleaningSummary.Location = new System.Drawing.Point(18, 116);
            this.chkDetailsSectionSummaryByProfileCleaningSummary.Margin = new System.Windows.Forms.Padding(6);
            this.chkDetailsSectionSummaryByProfileCleaningSummary.Name = "chkDetailsSectionSummaryByProfileCleaningSummary";
            this.chkDetailsSectionSummaryByProfileCleaningSummary.Size = new System.Drawing.Size(278, 29);
            this.chkDetailsSectionSummaryByProfileCleaningSummary.TabIndex = 17;
            this.chkDetailsSectionSummaryByProfileCleaningSummary.Text = "Section Summary by Profile";
            this.chkDetailsSectionSummaryByProfileCleaningSummary.UseVisualStyleBackColor = true;
            // 
            // chkDetailsSectionLevelsCleaningSummary
            // 
            this.chkDetailsSectionLevelsCleaningSummary.AutoSize = true;
            this.chkDetailsSectionLevelsCleaningSummary.Location = new System.Drawing.Point(18, 74);
            this.chkDetailsSectionLevelsCleaningSummary.Margin = new System.Windows.Forms.Padding(6);
            this.chkDetailsSectionLevelsCleaningSummary.Name = "chkDetailsSectionLevelsCleaningSummary";
            this.chkDetailsSectionLevelsCleaningSummary.Size = new System.Drawing.Size(166, 29);
            this.chkDetailsSectionLevelsCleaningSummary.TabIndex = 16;
            this.chkDetailsSectionLevelsCleaningSummary.Text = "Section Levels";
            this.chkDetailsSectionLevelsCleaningSummary.UseVisualStyleBackColor = true;
            // 
            // chkDetailsSectionSummaryCleaningSummary
            // 
            this.chkDetailsSectionSummaryCleaningSummary.AutoSize = true;
            this.chkDetailsSectionSummaryCleaningSummary.Location = new System.Drawing.Point(18, 31);
            this.chkDetailsSectionSummaryCleaningSummary.Margin = new System.Windows.Forms.Padding(6);
            this.chkDetailsSectionSummaryCleaningSummary.Name = "chkDetailsSectionSummaryCleaningSummary";
            this.chkDetailsSectionSummaryCleaningSummary.Size = new System.Drawing.Size(193, 29);
            this.chkDetailsSectionSummaryCleaningSummary.TabIndex = 15;
            this.chkDetailsSectionSummaryCleaningSummary.Text = "Section Summary";
            this.chkDetailsSectionSummaryCleaningSummary.UseVisualStyleBackColor = true;
            // 
            // lblCleaningSummary
            // 
            this.lblCleaningSummary.AutoSize = true;
            this.lblCleaningSummary.Location = new System.Drawing.Point(1133, 44);
            this.lblCleaningSummary.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblCleaningSummary.Name = "lblCleaningSummary";
            this.lblCleaningSummary.Size = new System.Drawing.Size(156, 25);
            this.lblCleaningSummary.TabIndex = 20;
            this.lblCleaningSummary.Text = "CleaningSummary";
            this.lblCleaningSummary.Visible = false;
            // 
            // cmbReportFileSummaryCleaning
            // 
            this.cmbReportFileSummaryCleaning.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReportFileSummaryCleaning.FormattingEnabled = true;
            this.cmbReportFileSummaryCleaning.Location = new System.Drawing.Point(236, 30);
            this.cmbReportFileSummaryCleaning.Margin = new System.Windows.Forms.Padding(6);
            this.cmbReportFileSummaryCleaning.Name = "cmbReportFileSummaryCleaning";
            this.cmbReportFileSummaryCleaning.Size = new System.Drawing.Size(798, 32);
            this.cmbReportFileSummaryCleaning.Sorted = true;
            this.cmbReportFileSummaryCleaning.TabIndex = 19;
            // 
            // lblReportFileCleaningSummary
            // 
            this.lblReportFileCleaningSummary.AutoSize = true;
            this.lblReportFileCleaningSummary.Location = new System.Drawing.Point(70, 35);
            this.lblReportFileCleaningSummary.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblReportFileCleaningSummary.Name = "lblReportFileCleaningSummary";
            this.lblReportFileCleaningSummary.Size = new System.Drawing.Size(104, 25);
            this.lblReportFileCleaningSummary.TabIndex = 18;
            this.lblReportFileCleaningSummary.Text = "Report file:";
            // 
            // uTabPageSectionInspection
            // 
            this.uTabPageSectionInspection.AutoScroll = true;
            this.uTabPageSectionInspection.Controls.Add(this.commonInspectionOptionsFormSection);
            this.uTabPageSectionInspection.Controls.Add(this.grpBoxWorkordersSectionInspection);
            this.uTabPageSectionInspection.Controls.Add(this.grpBoxObservationColorsSectionInspection);
            this.uTabPageSectionInspection.Controls.Add(this.grpBoxPictureSectionInspection);
            this.uTabPageSectionInspection.Controls.Add(this.grpBoxTimeCodeSectionInspection);
            this.uTabPageSectionInspection.Controls.Add(this.btnSetSectionTypeColor);
            this.uTabPageSectionInspection.Controls.Add(this.grpBoxShowSectionInspection);
            this.uTabPageSectionInspection.Controls.Add(this.btnOpenManholesSettings);
            this.uTabPageSectionInspection.Controls.Add(this.grpBoxSpecialsSectionInspection);
            this.uTabPageSectionInspection.Controls.Add(this.grpBoxDetailsSectionInspection);
            this.uTabPageSectionInspection.Controls.Add(this.grpBoxLayoutSectionInspection);
            this.uTabPageSectionInspection.Controls.Add(this.grpBoxPipeStartSectionInspection);
            this.uTabPageSectionInspection.Controls.Add(this.grpBoxScaleSectionInspection);
            this.uTabPageSectionInspection.Controls.Add(this.lblSectionInspection);
            this.uTabPageSectionInspection.Controls.Add(this.cmbReportFileSectionInspection);
            this.uTabPageSectionInspection.Controls.Add(this.lblReportFileSectionInspection);
            this.uTabPageSectionInspection.Location = new System.Drawing.Point(-10000, -10000);
            this.uTabPageSectionInspection.Margin = new System.Windows.Forms.Padding(6);
            this.uTabPageSectionInspection.Name = "uTabPageSectionInspection";
            this.uTabPageSectionInspection.Size = new System.Drawing.Size(1357, 1458);
            // 
            // grpBoxWorkordersSectionInspection
            // 
            this.grpBoxWorkordersSectionInspection.BackColor = System.Drawing.Color.Transparent;
            this.grpBoxWorkordersSectionInspection.Controls.Add(this.chkWorkorderVariantSecIns);
            this.grpBoxWorkordersSectionInspection.Controls.Add(this.grpBoxWOVariantOnGraphSectionInspection);
            this.grpBoxWorkordersSectionInspection.Controls.Add(this.cbxWorkOrderProcesses);
            this.grpBoxWorkordersSectionInspection.Controls.Add(this.chkWorkorderPlannedMethods);
            this.grpBoxWorkordersSectionInspection.Controls.Add(this.chkWorkorderHideCost);
            this.grpBoxWorkordersSectionInspection.Controls.Add(this.chkWorkordersSectionInspection);
            this.grpBoxWorkordersSectionInspection.Location = new System.Drawing.Point(236, 570);
            this.grpBoxWorkordersSectionInspection.Margin = new System.Windows.Forms.Padding(6);
            this.grpBoxWorkordersSectionInspection.Name = "grpBoxWorkordersSectionInspection";
            this.grpBoxWorkordersSectionInspection.Padding = new System.Windows.Forms.Padding(6);
            this.grpBoxWorkordersSectionInspection.Size = new System.Drawing.Size(550, 179);
            this.grpBoxWorkordersSectionInspection.TabIndex = 22;
            this.grpBoxWorkordersSectionInspection.TabStop = false;
            this.grpBoxWorkordersSectionInspection.Text = "Workorders:";
            // 
            // chkWorkorderVariantSecIns
            // 
            this.chkWorkorderVariantSecIns.AutoSize = true;
            this.chkWorkorderVariantSecIns.Location = new System.Drawing.Point(18, 142);
            this.chkWorkorderVariantSecIns.Margin = new System.Windows.Forms.Padding(6);
            this.chkWorkorderVariantSecIns.Name = "chkWorkorderVariantSecIns";
            this.chkWorkorderVariantSecIns.Size = new System.Drawing.Size(191, 29);
            this.chkWorkorderVariantSecIns.TabIndex = 25;
            this.chkWorkorderVariantSecIns.Text = "Print variant items";
            this.chkWorkorderVariantSecIns.UseVisualStyleBackColor = true;
            this.chkWorkorderVariantSecIns.Click += new System.EventHandler(this.chkWorkorderVariantSecIns_Clicked);
            // 
            // grpBoxWOVariantOnGraphSectionInspection
            // 
            this.grpBoxWOVariantOnGraphSectionInspection.Controls.Add(this.cmbWOVariantSectionInspection);
            this.grpBoxWOVariantOnGraphSectionInspection.Location = new System.Drawing.Point(235, 18);
            this.grpBoxWOVariantOnGraphSectionInspection.Margin = new System.Windows.Forms.Padding(6);
            this.grpBoxWOVariantOnGraphSectionInspection.Name = "grpBoxWOVariantOnGraphSectionInspection";
            this.grpBoxWOVariantOnGraphSectionInspection.Padding = new System.Windows.Forms.Padding(6);
            this.grpBoxWOVariantOnGraphSectionInspection.Size = new System.Drawing.Size(304, 92);
            this.grpBoxWOVariantOnGraphSectionInspection.TabIndex = 24;
            this.grpBoxWOVariantOnGraphSectionInspection.TabStop = false;
            this.grpBoxWOVariantOnGraphSectionInspection.Text = "Show on graph";
            // 
            // cmbWOVariantSectionInspection
            // 
            this.cmbWOVariantSectionInspection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWOVariantSectionInspection.FormattingEnabled = true;
            this.cmbWOVariantSectionInspection.Location = new System.Drawing.Point(11, 35);
            this.cmbWOVariantSectionInspection.Margin = new System.Windows.Forms.Padding(6);
            this.cmbWOVariantSectionInspection.Name = "cmbWOVariantSectionInspection";
            this.cmbWOVariantSectionInspection.Size = new System.Drawing.Size(281, 32);
            this.cmbWOVariantSectionInspection.TabIndex = 21;
            // 
            // cbxWorkOrderProcesses
            // 
            this.cbxWorkOrderProcesses.AutoSize = true;
            this.cbxWorkOrderProcesses.Location = new System.Drawing.Point(18, 105);
            this.cbxWorkOrderProcesses.Margin = new System.Windows.Forms.Padding(6);
            this.cbxWorkOrderProcesses.Name = "cbxWorkOrderProcesses";
            this.cbxWorkOrderProcesses.Size = new System.Drawing.Size(130, 29);
            this.cbxWorkOrderProcesses.TabIndex = 23;
            this.cbxWorkOrderProcesses.Text = "Processes";
            this.cbxWorkOrderProcesses.UseVisualStyleBackColor = true;
            // 
            // chkWorkorderPlannedMethods
            // 
            this.chkWorkorderPlannedMethods.AutoSize = true;
            this.chkWorkorderPlannedMethods.Location = new System.Drawing.Point(18, 68);
            this.chkWorkorderPlannedMethods.Margin = new System.Windows.Forms.Padding(6);
            this.chkWorkorderPlannedMethods.Name = "chkWorkorderPlannedMethods";
            this.chkWorkorderPlannedMethods.Size = new System.Drawing.Size(190, 29);
            this.chkWorkorderPlannedMethods.TabIndex = 22;
            this.chkWorkorderPlannedMethods.Text = "Planned methods";
            this.chkWorkorderPlannedMethods.UseVisualStyleBackColor = true;
            // 
            // chkWorkorderHideCost
            // 
            this.chkWorkorderHideCost.AutoSize = true;
            this.chkWorkorderHideCost.Location = new System.Drawing.Point(18, 107);
            this.chkWorkorderHideCost.Margin = new System.Windows.Forms.Padding(6);
            this.chkWorkorderHideCost.Name = "chkWorkorderHideCost";
            this.chkWorkorderHideCost.Size = new System.Drawing.Size(119, 29);
            this.chkWorkorderHideCost.TabIndex = 22;
            this.chkWorkorderHideCost.Text = "Hide cost";
            this.chkWorkorderHideCost.UseVisualStyleBackColor = true;
            // 
            // chkWorkordersSectionInspection
            // 
            this.chkWorkordersSectionInspection.AutoSize = true;
            this.chkWorkordersSectionInspection.Location = new System.Drawing.Point(18, 31);
            this.chkWorkordersSectionInspection.Margin = new System.Windows.Forms.Padding(6);
            this.chkWorkordersSectionInspection.Name = "chkWorkordersSectionInspection";
            this.chkWorkordersSectionInspection.Size = new System.Drawing.Size(140, 29);
            this.chkWorkordersSectionInspection.TabIndex = 21;
            this.chkWorkordersSectionInspection.Text = "Workorders";
            this.chkWorkordersSectionInspection.UseVisualStyleBackColor = true;
            this.chkWorkordersSectionInspection.CheckedChanged += new System.EventHandler(this.CheckedChanged_UpdateStateUI);
            // 
            // grpBoxObservationColorsSectionInspection
            // 
            this.grpBoxObservationColorsSectionInspection.BackColor = System.Drawing.Color.Transparent;
            this.grpBoxObservationColorsSectionInspection.Controls.Add(this.optObservationColorsCategoryColorsSectionInspection);
            this.grpBoxObservationColorsSectionInspection.Controls.Add(this.optObservationColorsGradedColorsSectionInspection);
            this.grpBoxObservationColorsSectionInspection.Controls.Add(this.optObservationColorsNoColorSectionInspection);
            this.grpBoxObservationColorsSectionInspection.Location = new System.Drawing.Point(823, 329);
            this.grpBoxObservationColorsSectionInspection.Margin = new System.Windows.Forms.Padding(6);
            this.grpBoxObservationColorsSectionInspection.Name = "grpBoxObservationColorsSectionInspection";
            this.grpBoxObservationColorsSectionInspection.Padding = new System.Windows.Forms.Padding(6);
            this.grpBoxObservationColorsSectionInspection.Size = new System.Drawing.Size(475, 146);
            this.grpBoxObservationColorsSectionInspection.TabIndex = 38;
            this.grpBoxObservationColorsSectionInspection.TabStop = false;
            this.grpBoxObservationColorsSectionInspection.Text = "Observation Colors:";
            // 
            // optObservationColorsCategoryColorsSectionInspection
            // 
            this.optObservationColorsCategoryColorsSectionInspection.AutoSize = true;
            this.optObservationColorsCategoryColorsSectionInspection.Location = new System.Drawing.Point(18, 105);
            this.optObservationColorsCategoryColorsSectionInspection.Margin = new System.Windows.Forms.Padding(6);
            this.optObservationColorsCategoryColorsSectionInspection.Name = "optObservationColorsCategoryColorsSectionInspection";
            this.optObservationColorsCategoryColorsSectionInspection.Size = new System.Drawing.Size(179, 29);
            this.optObservationColorsCategoryColorsSectionInspection.TabIndex = 7;
            this.optObservationColorsCategoryColorsSectionInspection.Text = "Category Colors";
            this.optObservationColorsCategoryColorsSectionInspection.UseVisualStyleBackColor = true;
            this.optObservationColorsCategoryColorsSectionInspection.CheckedChanged += new System.EventHandler(this.optObservationColorsSectionInspection_CheckedChanged);
            // 
            // optObservationColorsGradedColorsSectionInspection
            // 
            this.optObservationColorsGradedColorsSectionInspection.AutoSize = true;
            this.optObservationColorsGradedColorsSectionInspection.Location = new System.Drawing.Point(18, 68);
            this.optObservationColorsGradedColorsSectionInspection.Margin = new System.Windows.Forms.Padding(6);
            this.optObservationColorsGradedColorsSectionInspection.Name = "optObservationColorsGradedColorsSectionInspection";
            this.optObservationColorsGradedColorsSectionInspection.Size = new System.Drawing.Size(164, 29);
            this.optObservationColorsGradedColorsSectionInspection.TabIndex = 6;
            this.optObservationColorsGradedColorsSectionInspection.Text = "Graded Colors";
            this.optObservationColorsGradedColorsSectionInspection.UseVisualStyleBackColor = true;
            this.optObservationColorsGradedColorsSectionInspection.CheckedChanged += new System.EventHandler(this.optObservationColorsSectionInspection_CheckedChanged);
            // 
            // optObservationColorsNoColorSectionInspection
            // 
            this.optObservationColorsNoColorSectionInspection.AutoSize = true;
            this.optObservationColorsNoColorSectionInspection.Location = new System.Drawing.Point(18, 31);
            this.optObservationColorsNoColorSectionInspection.Margin = new System.Windows.Forms.Padding(6);
            this.optObservationColorsNoColorSectionInspection.Name = "optObservationColorsNoColorSectionInspection";
            this.optObservationColorsNoColorSectionInspection.Size = new System.Drawing.Size(114, 29);
            this.optObservationColorsNoColorSectionInspection.TabIndex = 5;
            this.optObservationColorsNoColorSectionInspection.Text = "No Color";
            this.optObservationColorsNoColorSectionInspection.UseVisualStyleBackColor = true;
            this.optObservationColorsNoColorSectionInspection.CheckedChanged += new System.EventHandler(this.optObservationColorsSectionInspection_CheckedChanged);
            // 
            // grpBoxPictureSectionInspection
            // 
            this.grpBoxPictureSectionInspection.BackColor = System.Drawing.Color.Transparent;
            this.grpBoxPictureSectionInspection.Controls.Add(this.lblPictureNrSectionInspection);
            this.grpBoxPictureSectionInspection.Controls.Add(this.cmbPictureNrFormatSectionInspection);
            this.grpBoxPictureSectionInspection.Controls.Add(this.chkDetailsPictureSectionInspection);
            this.grpBoxPictureSectionInspection.Location = new System.Drawing.Point(823, 607);
            this.grpBoxPictureSectionInspection.Margin = new System.Windows.Forms.Padding(6);
            this.grpBoxPictureSectionInspection.Name = "grpBoxPictureSectionInspection";
            this.grpBoxPictureSectionInspection.Padding = new System.Windows.Forms.Padding(6);
            this.grpBoxPictureSectionInspection.Size = new System.Drawing.Size(475, 111);
            this.grpBoxPictureSectionInspection.TabIndex = 20;
            this.grpBoxPictureSectionInspection.TabStop = false;
            // 
            // lblPictureNrSectionInspection
            // 
            this.lblPictureNrSectionInspection.AutoSize = true;
            this.lblPictureNrSectionInspection.Location = new System.Drawing.Point(42, 61);
            this.lblPictureNrSectionInspection.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblPictureNrSectionInspection.Name = "lblPictureNrSectionInspection";
            this.lblPictureNrSectionInspection.Size = new System.Drawing.Size(143, 25);
            this.lblPictureNrSectionInspection.TabIndex = 20;
            this.lblPictureNrSectionInspection.Text = "Picture number";
            // 
            // cmbPictureNrFormatSectionInspection
            // 
            this.cmbPictureNrFormatSectionInspection.DisplayMember = "Value";
            this.cmbPictureNrFormatSectionInspection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPictureNrFormatSectionInspection.FormattingEnabled = true;
            this.cmbPictureNrFormatSectionInspection.Location = new System.Drawing.Point(198, 55);
            this.cmbPictureNrFormatSectionInspection.Margin = new System.Windows.Forms.Padding(6);
            this.cmbPictureNrFormatSectionInspection.Name = "cmbPictureNrFormatSectionInspection";
            this.cmbPictureNrFormatSectionInspection.Size = new System.Drawing.Size(226, 32);
            this.cmbPictureNrFormatSectionInspection.TabIndex = 18;
            this.cmbPictureNrFormatSectionInspection.ValueMember = "Key";
            // 
            // chkDetailsPictureSectionInspection
            // 
            this.chkDetailsPictureSectionInspection.AutoSize = true;
            this.chkDetailsPictureSectionInspection.Checked = true;
            this.chkDetailsPictureSectionInspection.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDetailsPictureSectionInspection.Location = new System.Drawing.Point(11, 18);
            this.chkDetailsPictureSectionInspection.Margin = new System.Windows.Forms.Padding(6);
            this.chkDetailsPictureSectionInspection.Name = "chkDetailsPictureSectionInspection";
            this.chkDetailsPictureSectionInspection.Size = new System.Drawing.Size(144, 29);
            this.chkDetailsPictureSectionInspection.TabIndex = 13;
            this.chkDetailsPictureSectionInspection.Text = "Picture label";
            this.chkDetailsPictureSectionInspection.UseVisualStyleBackColor = true;
            this.chkDetailsPictureSectionInspection.CheckedChanged += new System.EventHandler(this.CheckedChanged_UpdateStateUI);
            // 
            // grpBoxTimeCodeSectionInspection
            // 
            this.grpBoxTimeCodeSectionInspection.BackColor = System.Drawing.Color.Transparent;
            this.grpBoxTimeCodeSectionInspection.Controls.Add(this.optTimecodeMPEGSectionInspection);
            this.grpBoxTimeCodeSectionInspection.Controls.Add(this.optTimecodeVCRSectionInspection);
            this.grpBoxTimeCodeSectionInspection.Controls.Add(this.chkDetailsTimecodeSectionInspection);
            this.grpBoxTimeCodeSectionInspection.Location = new System.Drawing.Point(823, 486);
            this.grpBoxTimeCodeSectionInspection.Margin = new System.Windows.Forms.Padding(6);
            this.grpBoxTimeCodeSectionInspection.Name = "grpBoxTimeCodeSectionInspection";
            this.grpBoxTimeCodeSectionInspection.Padding = new System.Windows.Forms.Padding(6);
            this.grpBoxTimeCodeSectionInspection.Size = new System.Drawing.Size(475, 111);
            this.grpBoxTimeCodeSectionInspection.TabIndex = 19;
            this.grpBoxTimeCodeSectionInspection.TabStop = false;
            // 
            // optTimecodeMPEGSectionInspection
            // 
            this.optTimecodeMPEGSectionInspection.AutoSize = true;
            this.optTimecodeMPEGSectionInspection.Checked = true;
            this.optTimecodeMPEGSectionInspection.Location = new System.Drawing.Point(55, 55);
            this.optTimecodeMPEGSectionInspection.Margin = new System.Windows.Forms.Padding(6);
            this.optTimecodeMPEGSectionInspection.Name = "optTimecodeMPEGSectionInspection";
            this.optTimecodeMPEGSectionInspection.Size = new System.Drawing.Size(95, 29);
            this.optTimecodeMPEGSectionInspection.TabIndex = 18;
            this.optTimecodeMPEGSectionInspection.TabStop = true;
            this.optTimecodeMPEGSectionInspection.Text = "MPEG";
            this.optTimecodeMPEGSectionInspection.UseVisualStyleBackColor = true;
            // 
            // optTimecodeVCRSectionInspection
            // 
            this.optTimecodeVCRSectionInspection.AutoSize = true;
            this.optTimecodeVCRSectionInspection.Location = new System.Drawing.Point(189, 55);
            this.optTimecodeVCRSectionInspection.Margin = new System.Windows.Forms.Padding(6);
            this.optTimecodeVCRSectionInspection.Name = "optTimecodeVCRSectionInspection";
            this.optTimecodeVCRSectionInspection.Size = new System.Drawing.Size(79, 29);
            this.optTimecodeVCRSectionInspection.TabIndex = 17;
            this.optTimecodeVCRSectionInspection.Text = "VCR";
            this.optTimecodeVCRSectionInspection.UseVisualStyleBackColor = true;
            // 
            // chkDetailsTimecodeSectionInspection
            // 
            this.chkDetailsTimecodeSectionInspection.AutoSize = true;
            this.chkDetailsTimecodeSectionInspection.Checked = true;
            this.chkDetailsTimecodeSectionInspection.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDetailsTimecodeSectionInspection.Location = new System.Drawing.Point(11, 18);
            this.chkDetailsTimecodeSectionInspection.Margin = new System.Windows.Forms.Padding(6);
            this.chkDetailsTimecodeSectionInspection.Name = "chkDetailsTimecodeSectionInspection";
            this.chkDetailsTimecodeSectionInspection.Size = new System.Drawing.Size(125, 29);
            this.chkDetailsTimecodeSectionInspection.TabIndex = 12;
            this.chkDetailsTimecodeSectionInspection.Text = "Timecode";
            this.chkDetailsTimecodeSectionInspection.UseVisualStyleBackColor = true;
            this.chkDetailsTimecodeSectionInspection.CheckedChanged += new System.EventHandler(this.CheckedChanged_UpdateStateUI);
            // 
            // btnSetSectionTypeColor
            // 
            this.btnSetSectionTypeColor.Location = new System.Drawing.Point(517, 966);
            this.btnSetSectionTypeColor.Margin = new System.Windows.Forms.Padding(6);
            this.btnSetSectionTypeColor.Name = "btnSetSectionTypeColor";
            this.btnSetSectionTypeColor.Size = new System.Drawing.Size(211, 48);
            this.btnSetSectionTypeColor.TabIndex = 38;
            this.btnSetSectionTypeColor.Text = "Section Type Color";
            this.btnSetSectionTypeColor.UseVisualStyleBackColor = true;
            this.btnSetSectionTypeColor.Click += new System.EventHandler(this.btnSetSectionTypeColor_Click);
            // 
            // grpBoxShowSectionInspection
            // 
            this.grpBoxShowSectionInspection.BackColor = System.Drawing.Color.Transparent;
            this.grpBoxShowSectionInspection.Controls.Add(this.chkShowCombinedInspectionsSectionInspection);
            this.grpBoxShowSectionInspection.Controls.Add(this.grpBoxShowContinuousDefectsSectionInspection);
            this.grpBoxShowSectionInspection.Controls.Add(this.chkShowCombinedObservationsSectionInspection);
            this.grpBoxShowSectionInspection.Controls.Add(this.chkShowAbandonedSectionInspection);
            this.grpBoxShowSectionInspection.Location = new System.Drawing.Point(823, 74);
            this.grpBoxShowSectionInspection.Margin = new System.Windows.Forms.Padding(6);
            this.grpBoxShowSectionInspection.Name = "grpBoxShowSectionInspection";
            this.grpBoxShowSectionInspection.Padding = new System.Windows.Forms.Padding(6);
            this.grpBoxShowSectionInspection.Size = new System.Drawing.Size(475, 244);
            this.grpBoxShowSectionInspection.TabIndex = 37;
            this.grpBoxShowSectionInspection.TabStop = false;
            this.grpBoxShowSectionInspection.Text = "Show:";
            // 
            // chkShowCombinedInspectionsSectionInspection
            // 
            this.chkShowCombinedInspectionsSectionInspection.AutoSize = true;
            this.chkShowCombinedInspectionsSectionInspection.Checked = true;
            this.chkShowCombinedInspectionsSectionInspection.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowCombinedInspectionsSectionInspection.Location = new System.Drawing.Point(18, 105);
            this.chkShowCombinedInspectionsSectionInspection.Margin = new System.Windows.Forms.Padding(6);
            this.chkShowCombinedInspectionsSectionInspection.Name = "chkShowCombinedInspectionsSectionInspection";
            this.chkShowCombinedInspectionsSectionInspection.Size = new System.Drawing.Size(232, 29);
            this.chkShowCombinedInspectionsSectionInspection.TabIndex = 3;
            this.chkShowCombinedInspectionsSectionInspection.Text = "Combined Inspections";
            this.chkShowCombinedInspectionsSectionInspection.UseVisualStyleBackColor = true;
            // 
            // grpBoxShowContinuousDefectsSectionInspection
            // 
            this.grpBoxShowContinuousDefectsSectionInspection.Controls.Add(this.chkShowContinuousDefectsMergedSectionInspection);
            this.grpBoxShowContinuousDefectsSectionInspection.Controls.Add(this.chkShowContinuousDefectsSectionInspection);
            this.grpBoxShowContinuousDefectsSectionInspection.Location = new System.Drawing.Point(18, 135);
            this.grpBoxShowContinuousDefectsSectionInspection.Margin = new System.Windows.Forms.Padding(6);
            this.grpBoxShowContinuousDefectsSectionInspection.Name = "grpBoxShowContinuousDefectsSectionInspection";
            this.grpBoxShowContinuousDefectsSectionInspection.Padding = new System.Windows.Forms.Padding(6);
        }
    }
}
