/*
 * Sets the layout, default checked states and event handlers of the controls on several section
 * report tabs: inspection, pictures, drawings, inclination, Z-profile, deformation, temperature
 * and part of ScanEx.
 */
#pragma warning disable IDE0090 // Neues „new()“ verwenden

namespace TORLATIX.ValvaRia.Reporting.UI
{
    using TORLATIX.ValvaRia.Data;
    using TORLATIX.ValvaRia.Standards;
    using Infragistics.Win;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.UltraWinExplorerBar;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinTabControl;
    using Infragistics.Win.UltraWinTree;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Net.Mail;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    /// <summary>
    /// Implements the report center form
    /// </summary>
    public partial class ReportCenter : Form
    {
        /// <summary>
        /// It only assigns properties, adds child controls and attaches handlers, so every control
        /// field it touches must already be constructed before it runs.
        /// </summary>
        private void InitializeComponentPart4()
        {
            grpBoxShowContinuousDefectsSectionInspection.Size = new System.Drawing.Size(422, 94);
            grpBoxShowContinuousDefectsSectionInspection.TabIndex = 2;
            grpBoxShowContinuousDefectsSectionInspection.TabStop = false;
            // 
            // chkShowContinuousDefectsMergedSectionInspection
            // 
            chkShowContinuousDefectsMergedSectionInspection.AutoSize = true;
            chkShowContinuousDefectsMergedSectionInspection.Checked = true;
            chkShowContinuousDefectsMergedSectionInspection.CheckState = System.Windows.Forms.CheckState.Checked;
            chkShowContinuousDefectsMergedSectionInspection.Location = new System.Drawing.Point(59, 55);
            chkShowContinuousDefectsMergedSectionInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            chkShowContinuousDefectsMergedSectionInspection.Name = "chkShowContinuousDefectsMergedSectionInspection";
            chkShowContinuousDefectsMergedSectionInspection.Size = new System.Drawing.Size(176, 29);
            chkShowContinuousDefectsMergedSectionInspection.TabIndex = 3;
            chkShowContinuousDefectsMergedSectionInspection.Text = "Merge on graph";
            chkShowContinuousDefectsMergedSectionInspection.UseVisualStyleBackColor = true;
            // 
            // chkShowContinuousDefectsSectionInspection
            // 
            chkShowContinuousDefectsSectionInspection.AutoSize = true;
            chkShowContinuousDefectsSectionInspection.Checked = true;
            chkShowContinuousDefectsSectionInspection.CheckState = System.Windows.Forms.CheckState.Checked;
            chkShowContinuousDefectsSectionInspection.Location = new System.Drawing.Point(18, 18);
            chkShowContinuousDefectsSectionInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            chkShowContinuousDefectsSectionInspection.Name = "chkShowContinuousDefectsSectionInspection";
            chkShowContinuousDefectsSectionInspection.Size = new System.Drawing.Size(291, 29);
            chkShowContinuousDefectsSectionInspection.TabIndex = 2;
            chkShowContinuousDefectsSectionInspection.Text = "Continuous Defects on graph";
            chkShowContinuousDefectsSectionInspection.UseVisualStyleBackColor = true;
            chkShowContinuousDefectsSectionInspection.CheckedChanged += CheckedChanged_UpdateStateUI;
            // 
            // chkShowCombinedObservationsSectionInspection
            // 
            chkShowCombinedObservationsSectionInspection.AutoSize = true;
            chkShowCombinedObservationsSectionInspection.Checked = true;
            chkShowCombinedObservationsSectionInspection.CheckState = System.Windows.Forms.CheckState.Checked;
            chkShowCombinedObservationsSectionInspection.Location = new System.Drawing.Point(18, 68);
            chkShowCombinedObservationsSectionInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            chkShowCombinedObservationsSectionInspection.Name = "chkShowCombinedObservationsSectionInspection";
            chkShowCombinedObservationsSectionInspection.Size = new System.Drawing.Size(249, 29);
            chkShowCombinedObservationsSectionInspection.TabIndex = 1;
            chkShowCombinedObservationsSectionInspection.Text = "Combined Observations";
            chkShowCombinedObservationsSectionInspection.UseVisualStyleBackColor = true;
            // 
            // chkShowAbandonedSectionInspection
            // 
            chkShowAbandonedSectionInspection.AutoSize = true;
            chkShowAbandonedSectionInspection.Checked = true;
            chkShowAbandonedSectionInspection.CheckState = System.Windows.Forms.CheckState.Checked;
            chkShowAbandonedSectionInspection.Location = new System.Drawing.Point(18, 31);
            chkShowAbandonedSectionInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            chkShowAbandonedSectionInspection.Name = "chkShowAbandonedSectionInspection";
            chkShowAbandonedSectionInspection.Size = new System.Drawing.Size(243, 29);
            chkShowAbandonedSectionInspection.TabIndex = 0;
            chkShowAbandonedSectionInspection.Text = "Abandoned inspections";
            chkShowAbandonedSectionInspection.UseVisualStyleBackColor = true;
            // 
            // btnOpenManholesSettings
            // 
            btnOpenManholesSettings.Location = new System.Drawing.Point(295, 966);
            btnOpenManholesSettings.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            btnOpenManholesSettings.Name = "btnOpenManholesSettings";
            btnOpenManholesSettings.Size = new System.Drawing.Size(211, 48);
            btnOpenManholesSettings.TabIndex = 36;
            btnOpenManholesSettings.Text = "Manholes settings";
            btnOpenManholesSettings.UseVisualStyleBackColor = true;
            btnOpenManholesSettings.Click += btnOpenManholesSettings_Click;
            // 
            // grpBoxSpecialsSectionInspection
            // 
            grpBoxSpecialsSectionInspection.BackColor = System.Drawing.Color.Transparent;
            grpBoxSpecialsSectionInspection.Controls.Add(cbxPrintTextHorizontallySectionInspection);
            grpBoxSpecialsSectionInspection.Controls.Add(chkSpecialsDuplexSectionInspection);
            grpBoxSpecialsSectionInspection.Controls.Add(chkSpecialsFormatSectionInspection);
            grpBoxSpecialsSectionInspection.Controls.Add(chkSpecialsSmallPicturesSectionInspection);
            grpBoxSpecialsSectionInspection.Controls.Add(cbShowInspectionsStatusInTitleSec);
            grpBoxSpecialsSectionInspection.Location = new System.Drawing.Point(236, 761);
            grpBoxSpecialsSectionInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            grpBoxSpecialsSectionInspection.Name = "grpBoxSpecialsSectionInspection";
            grpBoxSpecialsSectionInspection.Padding = new System.Windows.Forms.Padding(6, 6, 6, 6);
            grpBoxSpecialsSectionInspection.Size = new System.Drawing.Size(550, 194);
            grpBoxSpecialsSectionInspection.TabIndex = 35;
            grpBoxSpecialsSectionInspection.TabStop = false;
            grpBoxSpecialsSectionInspection.Text = "Specials:";
            // 
            // cbxPrintTextHorizontallySectionInspection
            // 
            cbxPrintTextHorizontallySectionInspection.AutoSize = true;
            cbxPrintTextHorizontallySectionInspection.Location = new System.Drawing.Point(18, 105);
            cbxPrintTextHorizontallySectionInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            cbxPrintTextHorizontallySectionInspection.Name = "cbxPrintTextHorizontallySectionInspection";
            cbxPrintTextHorizontallySectionInspection.Size = new System.Drawing.Size(216, 29);
            cbxPrintTextHorizontallySectionInspection.TabIndex = 85;
            cbxPrintTextHorizontallySectionInspection.Text = "Print text horizontally";
            cbxPrintTextHorizontallySectionInspection.UseVisualStyleBackColor = true;
            cbxPrintTextHorizontallySectionInspection.Visible = false;
            // 
            // chkSpecialsDuplexSectionInspection
            // 
            chkSpecialsDuplexSectionInspection.AutoSize = true;
            chkSpecialsDuplexSectionInspection.Location = new System.Drawing.Point(18, 142);
            chkSpecialsDuplexSectionInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            chkSpecialsDuplexSectionInspection.Name = "chkSpecialsDuplexSectionInspection";
            chkSpecialsDuplexSectionInspection.Size = new System.Drawing.Size(99, 29);
            chkSpecialsDuplexSectionInspection.TabIndex = 17;
            chkSpecialsDuplexSectionInspection.Text = "Duplex";
            chkSpecialsDuplexSectionInspection.UseVisualStyleBackColor = true;
            chkSpecialsDuplexSectionInspection.Visible = false;
            // 
            // chkSpecialsFormatSectionInspection
            // 
            chkSpecialsFormatSectionInspection.AutoSize = true;
            chkSpecialsFormatSectionInspection.Location = new System.Drawing.Point(334, 31);
            chkSpecialsFormatSectionInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            chkSpecialsFormatSectionInspection.Name = "chkSpecialsFormatSectionInspection";
            chkSpecialsFormatSectionInspection.Size = new System.Drawing.Size(162, 29);
            chkSpecialsFormatSectionInspection.TabIndex = 16;
            chkSpecialsFormatSectionInspection.Text = "Special format";
            chkSpecialsFormatSectionInspection.UseVisualStyleBackColor = true;
            chkSpecialsFormatSectionInspection.Visible = false;
            // 
            // chkSpecialsSmallPicturesSectionInspection
            // 
            chkSpecialsSmallPicturesSectionInspection.AutoSize = true;
            chkSpecialsSmallPicturesSectionInspection.Location = new System.Drawing.Point(18, 31);
            chkSpecialsSmallPicturesSectionInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            chkSpecialsSmallPicturesSectionInspection.Name = "chkSpecialsSmallPicturesSectionInspection";
            chkSpecialsSmallPicturesSectionInspection.Size = new System.Drawing.Size(160, 29);
            chkSpecialsSmallPicturesSectionInspection.TabIndex = 14;
            chkSpecialsSmallPicturesSectionInspection.Text = "Small pictures";
            chkSpecialsSmallPicturesSectionInspection.UseVisualStyleBackColor = true;
            // 
            // cbShowInspectionsStatusInTitleSec
            // 
            cbShowInspectionsStatusInTitleSec.AutoSize = true;
            cbShowInspectionsStatusInTitleSec.Location = new System.Drawing.Point(18, 68);
            cbShowInspectionsStatusInTitleSec.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            cbShowInspectionsStatusInTitleSec.Name = "cbShowInspectionsStatusInTitleSec";
            cbShowInspectionsStatusInTitleSec.Size = new System.Drawing.Size(347, 29);
            cbShowInspectionsStatusInTitleSec.TabIndex = 86;
            cbShowInspectionsStatusInTitleSec.Text = "Show inspection status in report title";
            cbShowInspectionsStatusInTitleSec.UseVisualStyleBackColor = true;
            cbShowInspectionsStatusInTitleSec.CheckedChanged += cbShowInspectionsStatusInTitle_CheckedChanged;
            // 
            // grpBoxDetailsSectionInspection
            // 
            grpBoxDetailsSectionInspection.BackColor = System.Drawing.Color.Transparent;
            grpBoxDetailsSectionInspection.Controls.Add(chkDetailsObsremarksSectionInspection);
            grpBoxDetailsSectionInspection.Controls.Add(chkDetailsObscodeSectionInspection);
            grpBoxDetailsSectionInspection.Controls.Add(chkDetailsGradeSectionInspection);
            grpBoxDetailsSectionInspection.Location = new System.Drawing.Point(236, 329);
            grpBoxDetailsSectionInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            grpBoxDetailsSectionInspection.Name = "grpBoxDetailsSectionInspection";
            grpBoxDetailsSectionInspection.Padding = new System.Windows.Forms.Padding(6, 6, 6, 6);
            grpBoxDetailsSectionInspection.Size = new System.Drawing.Size(550, 144);
            grpBoxDetailsSectionInspection.TabIndex = 33;
            grpBoxDetailsSectionInspection.TabStop = false;
            grpBoxDetailsSectionInspection.Text = "Details:";
            // 
            // chkDetailsObsremarksSectionInspection
            // 
            chkDetailsObsremarksSectionInspection.AutoSize = true;
            chkDetailsObsremarksSectionInspection.Checked = true;
            chkDetailsObsremarksSectionInspection.CheckState = System.Windows.Forms.CheckState.Checked;
            chkDetailsObsremarksSectionInspection.Location = new System.Drawing.Point(18, 105);
            chkDetailsObsremarksSectionInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            chkDetailsObsremarksSectionInspection.Name = "chkDetailsObsremarksSectionInspection";
            chkDetailsObsremarksSectionInspection.Size = new System.Drawing.Size(219, 29);
            chkDetailsObsremarksSectionInspection.TabIndex = 14;
            chkDetailsObsremarksSectionInspection.Text = "Observation remarks";
            chkDetailsObsremarksSectionInspection.UseVisualStyleBackColor = true;
            // 
            // chkDetailsObscodeSectionInspection
            // 
            chkDetailsObscodeSectionInspection.AutoSize = true;
            chkDetailsObscodeSectionInspection.Checked = true;
            chkDetailsObscodeSectionInspection.CheckState = System.Windows.Forms.CheckState.Checked;
            chkDetailsObscodeSectionInspection.Location = new System.Drawing.Point(18, 68);
            chkDetailsObscodeSectionInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            chkDetailsObscodeSectionInspection.Name = "chkDetailsObscodeSectionInspection";
            chkDetailsObscodeSectionInspection.Size = new System.Drawing.Size(192, 29);
            chkDetailsObscodeSectionInspection.TabIndex = 11;
            chkDetailsObscodeSectionInspection.Text = "Observation code";
            chkDetailsObscodeSectionInspection.UseVisualStyleBackColor = true;
            // 
            // chkDetailsGradeSectionInspection
            // 
            chkDetailsGradeSectionInspection.AutoSize = true;
            chkDetailsGradeSectionInspection.Checked = true;
            chkDetailsGradeSectionInspection.CheckState = System.Windows.Forms.CheckState.Checked;
            chkDetailsGradeSectionInspection.Location = new System.Drawing.Point(18, 31);
            chkDetailsGradeSectionInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            chkDetailsGradeSectionInspection.Name = "chkDetailsGradeSectionInspection";
            chkDetailsGradeSectionInspection.Size = new System.Drawing.Size(92, 29);
            chkDetailsGradeSectionInspection.TabIndex = 10;
            chkDetailsGradeSectionInspection.Text = "Grade";
            chkDetailsGradeSectionInspection.UseVisualStyleBackColor = true;
            // 
            // grpBoxLayoutSectionInspection
            // 
            grpBoxLayoutSectionInspection.BackColor = System.Drawing.Color.Transparent;
            grpBoxLayoutSectionInspection.Controls.Add(optLayoutListSectionInspection);
            grpBoxLayoutSectionInspection.Controls.Add(optLayoutGraphicalSectionInspection);
            grpBoxLayoutSectionInspection.Location = new System.Drawing.Point(236, 486);
            grpBoxLayoutSectionInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            grpBoxLayoutSectionInspection.Name = "grpBoxLayoutSectionInspection";
            grpBoxLayoutSectionInspection.Padding = new System.Windows.Forms.Padding(6, 6, 6, 6);
            grpBoxLayoutSectionInspection.Size = new System.Drawing.Size(550, 76);
            grpBoxLayoutSectionInspection.TabIndex = 32;
            grpBoxLayoutSectionInspection.TabStop = false;
            grpBoxLayoutSectionInspection.Text = "Layout:";
            // 
            // optLayoutListSectionInspection
            // 
            optLayoutListSectionInspection.AutoSize = true;
            optLayoutListSectionInspection.Location = new System.Drawing.Point(280, 31);
            optLayoutListSectionInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            optLayoutListSectionInspection.Name = "optLayoutListSectionInspection";
            optLayoutListSectionInspection.Size = new System.Drawing.Size(67, 29);
            optLayoutListSectionInspection.TabIndex = 3;
            optLayoutListSectionInspection.Text = "List";
            optLayoutListSectionInspection.UseVisualStyleBackColor = true;
            optLayoutListSectionInspection.CheckedChanged += optLayoutListSectionInspection_CheckedChanged;
            // 
            // optLayoutGraphicalSectionInspection
            // 
            optLayoutGraphicalSectionInspection.AutoSize = true;
            optLayoutGraphicalSectionInspection.Checked = true;
            optLayoutGraphicalSectionInspection.Location = new System.Drawing.Point(18, 31);
            optLayoutGraphicalSectionInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            optLayoutGraphicalSectionInspection.Name = "optLayoutGraphicalSectionInspection";
            optLayoutGraphicalSectionInspection.Size = new System.Drawing.Size(120, 29);
            optLayoutGraphicalSectionInspection.TabIndex = 2;
            optLayoutGraphicalSectionInspection.TabStop = true;
            optLayoutGraphicalSectionInspection.Text = "Graphical";
            optLayoutGraphicalSectionInspection.UseVisualStyleBackColor = true;
            // 
            // grpBoxPipeStartSectionInspection
            // 
            grpBoxPipeStartSectionInspection.BackColor = System.Drawing.Color.Transparent;
            grpBoxPipeStartSectionInspection.Controls.Add(optStartPipeBeginningSectionInspection);
            grpBoxPipeStartSectionInspection.Controls.Add(optStartManholeCenterSectionInspection);
            grpBoxPipeStartSectionInspection.Location = new System.Drawing.Point(236, 205);
            grpBoxPipeStartSectionInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            grpBoxPipeStartSectionInspection.Name = "grpBoxPipeStartSectionInspection";
            grpBoxPipeStartSectionInspection.Padding = new System.Windows.Forms.Padding(6, 6, 6, 6);
            grpBoxPipeStartSectionInspection.Size = new System.Drawing.Size(550, 113);
            grpBoxPipeStartSectionInspection.TabIndex = 31;
            grpBoxPipeStartSectionInspection.TabStop = false;
            grpBoxPipeStartSectionInspection.Text = "Pipe start:";
            // 
            // optStartPipeBeginningSectionInspection
            // 
            optStartPipeBeginningSectionInspection.AutoSize = true;
            optStartPipeBeginningSectionInspection.Checked = true;
            optStartPipeBeginningSectionInspection.Location = new System.Drawing.Point(18, 31);
            optStartPipeBeginningSectionInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            optStartPipeBeginningSectionInspection.Name = "optStartPipeBeginningSectionInspection";
            optStartPipeBeginningSectionInspection.Size = new System.Drawing.Size(168, 29);
            optStartPipeBeginningSectionInspection.TabIndex = 4;
            optStartPipeBeginningSectionInspection.TabStop = true;
            optStartPipeBeginningSectionInspection.Text = "Pipe Beginning";
            optStartPipeBeginningSectionInspection.UseVisualStyleBackColor = true;
            // 
            // optStartManholeCenterSectionInspection
            // 
            optStartManholeCenterSectionInspection.AutoSize = true;
            optStartManholeCenterSectionInspection.Location = new System.Drawing.Point(18, 68);
            optStartManholeCenterSectionInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            optStartManholeCenterSectionInspection.Name = "optStartManholeCenterSectionInspection";
            optStartManholeCenterSectionInspection.Size = new System.Drawing.Size(177, 29);
            optStartManholeCenterSectionInspection.TabIndex = 3;
            optStartManholeCenterSectionInspection.Text = "Manhole Center";
            optStartManholeCenterSectionInspection.UseVisualStyleBackColor = true;
            // 
            // grpBoxScaleSectionInspection
            // 
            grpBoxScaleSectionInspection.BackColor = System.Drawing.Color.Transparent;
            grpBoxScaleSectionInspection.Controls.Add(numericScaleSectionInspection);
            grpBoxScaleSectionInspection.Controls.Add(optScaleCustomisedSectionInspection);
            grpBoxScaleSectionInspection.Controls.Add(lblScaleRatioSectionInspection);
            grpBoxScaleSectionInspection.Controls.Add(optScaleOptimumSectionInspection);
            grpBoxScaleSectionInspection.Location = new System.Drawing.Point(236, 74);
            grpBoxScaleSectionInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            grpBoxScaleSectionInspection.Name = "grpBoxScaleSectionInspection";
            grpBoxScaleSectionInspection.Padding = new System.Windows.Forms.Padding(6, 6, 6, 6);
            grpBoxScaleSectionInspection.Size = new System.Drawing.Size(550, 120);
            grpBoxScaleSectionInspection.TabIndex = 30;
            grpBoxScaleSectionInspection.TabStop = false;
            grpBoxScaleSectionInspection.Text = "Scale:";
            // 
            // numericScaleSectionInspection
            // 
            numericScaleSectionInspection.Increment = new decimal(new int[] { 25, 0, 0, 0 });
            numericScaleSectionInspection.Location = new System.Drawing.Point(233, 68);
            numericScaleSectionInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            numericScaleSectionInspection.Maximum = new decimal(new int[] { 5000, 0, 0, 0 });
            numericScaleSectionInspection.Minimum = new decimal(new int[] { 50, 0, 0, 0 });
            numericScaleSectionInspection.Name = "numericScaleSectionInspection";
            numericScaleSectionInspection.Size = new System.Drawing.Size(123, 29);
            numericScaleSectionInspection.TabIndex = 9;
            numericScaleSectionInspection.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            numericScaleSectionInspection.Value = new decimal(new int[] { 150, 0, 0, 0 });
            // 
            // optScaleCustomisedSectionInspection
            // 
            optScaleCustomisedSectionInspection.AutoSize = true;
            optScaleCustomisedSectionInspection.Location = new System.Drawing.Point(18, 68);
            optScaleCustomisedSectionInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            optScaleCustomisedSectionInspection.Name = "optScaleCustomisedSectionInspection";
            optScaleCustomisedSectionInspection.Size = new System.Drawing.Size(141, 29);
            optScaleCustomisedSectionInspection.TabIndex = 8;
            optScaleCustomisedSectionInspection.Text = "Customised";
            optScaleCustomisedSectionInspection.UseVisualStyleBackColor = true;
            optScaleCustomisedSectionInspection.CheckedChanged += CheckedChanged_UpdateStateUI;
            // 
            // lblScaleRatioSectionInspection
            // 
            lblScaleRatioSectionInspection.AutoSize = true;
            lblScaleRatioSectionInspection.Location = new System.Drawing.Point(183, 72);
            lblScaleRatioSectionInspection.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            lblScaleRatioSectionInspection.Name = "lblScaleRatioSectionInspection";
            lblScaleRatioSectionInspection.Size = new System.Drawing.Size(34, 25);
            lblScaleRatioSectionInspection.TabIndex = 10;
            lblScaleRatioSectionInspection.Text = "1 :";
            // 
            // optScaleOptimumSectionInspection
            // 
            optScaleOptimumSectionInspection.AutoSize = true;
            optScaleOptimumSectionInspection.Checked = true;
            optScaleOptimumSectionInspection.Location = new System.Drawing.Point(18, 31);
            optScaleOptimumSectionInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            optScaleOptimumSectionInspection.Name = "optScaleOptimumSectionInspection";
            optScaleOptimumSectionInspection.Size = new System.Drawing.Size(116, 29);
            optScaleOptimumSectionInspection.TabIndex = 7;
            optScaleOptimumSectionInspection.TabStop = true;
            optScaleOptimumSectionInspection.Text = "Optimum";
            optScaleOptimumSectionInspection.UseVisualStyleBackColor = true;
            // 
            // lblSectionInspection
            // 
            lblSectionInspection.AutoSize = true;
            lblSectionInspection.Location = new System.Drawing.Point(1133, 44);
            lblSectionInspection.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            lblSectionInspection.Name = "lblSectionInspection";
            lblSectionInspection.Size = new System.Drawing.Size(167, 25);
            lblSectionInspection.TabIndex = 19;
            lblSectionInspection.Text = "SectionInspection";
            lblSectionInspection.Visible = false;
            // 
            // cmbReportFileSectionInspection
            // 
            cmbReportFileSectionInspection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbReportFileSectionInspection.FormattingEnabled = true;
            cmbReportFileSectionInspection.Location = new System.Drawing.Point(236, 30);
            cmbReportFileSectionInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            cmbReportFileSectionInspection.Name = "cmbReportFileSectionInspection";
            cmbReportFileSectionInspection.Size = new System.Drawing.Size(798, 32);
            cmbReportFileSectionInspection.Sorted = true;
            cmbReportFileSectionInspection.TabIndex = 16;
            cmbReportFileSectionInspection.SelectedIndexChanged += cmbReportFileSectionInsp_SelectedIndexChanged;
            // 
            // lblReportFileSectionInspection
            // 
            lblReportFileSectionInspection.AutoSize = true;
            lblReportFileSectionInspection.Location = new System.Drawing.Point(70, 35);
            lblReportFileSectionInspection.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            lblReportFileSectionInspection.Name = "lblReportFileSectionInspection";
            lblReportFileSectionInspection.Size = new System.Drawing.Size(104, 25);
            lblReportFileSectionInspection.TabIndex = 15;
            lblReportFileSectionInspection.Text = "Report file:";
            // 
            // uTabPageSectionPictures
            // 
            uTabPageSectionPictures.Controls.Add(lblSectionPictures);
            uTabPageSectionPictures.Controls.Add(cmbReportFileSectionPictures);
            uTabPageSectionPictures.Controls.Add(lblReportFileSectionPictures);
            uTabPageSectionPictures.Controls.Add(grpBoxDetailsSectionPictures);
            uTabPageSectionPictures.Controls.Add(grpBoxLayoutSectionPictures);
            uTabPageSectionPictures.Location = new System.Drawing.Point(-10000, -10000);
            uTabPageSectionPictures.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            uTabPageSectionPictures.Name = "uTabPageSectionPictures";
            uTabPageSectionPictures.Size = new System.Drawing.Size(1357, 1458);
            // 
            // lblSectionPictures
            // 
            lblSectionPictures.AutoSize = true;
            lblSectionPictures.Location = new System.Drawing.Point(1133, 44);
            lblSectionPictures.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            lblSectionPictures.Name = "lblSectionPictures";
            lblSectionPictures.Size = new System.Drawing.Size(148, 25);
            lblSectionPictures.TabIndex = 85;
            lblSectionPictures.Text = "SectionPictures";
            lblSectionPictures.Visible = false;
            // 
            // cmbReportFileSectionPictures
            // 
            cmbReportFileSectionPictures.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbReportFileSectionPictures.FormattingEnabled = true;
            cmbReportFileSectionPictures.Location = new System.Drawing.Point(236, 30);
            cmbReportFileSectionPictures.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            cmbReportFileSectionPictures.Name = "cmbReportFileSectionPictures";
            cmbReportFileSectionPictures.Size = new System.Drawing.Size(798, 32);
            cmbReportFileSectionPictures.Sorted = true;
            cmbReportFileSectionPictures.TabIndex = 16;
            cmbReportFileSectionPictures.SelectedIndexChanged += cmbReportFileSectionInspPictures_SelectedIndexChanged;
            // 
            // lblReportFileSectionPictures
            // 
            lblReportFileSectionPictures.AutoSize = true;
            lblReportFileSectionPictures.Location = new System.Drawing.Point(70, 35);
            lblReportFileSectionPictures.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            lblReportFileSectionPictures.Name = "lblReportFileSectionPictures";
            lblReportFileSectionPictures.Size = new System.Drawing.Size(104, 25);
            lblReportFileSectionPictures.TabIndex = 15;
            lblReportFileSectionPictures.Text = "Report file:";
            // 
            // grpBoxDetailsSectionPictures
            // 
            grpBoxDetailsSectionPictures.BackColor = System.Drawing.Color.Transparent;
            grpBoxDetailsSectionPictures.Controls.Add(lblPictureNrSectionPictures);
            grpBoxDetailsSectionPictures.Controls.Add(cmbPictureNrFormatSectionPictures);
            grpBoxDetailsSectionPictures.Controls.Add(chkDetailsObsremarksSectionPictures);
            grpBoxDetailsSectionPictures.Location = new System.Drawing.Point(236, 223);
            grpBoxDetailsSectionPictures.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            grpBoxDetailsSectionPictures.Name = "grpBoxDetailsSectionPictures";
            grpBoxDetailsSectionPictures.Padding = new System.Windows.Forms.Padding(6, 6, 6, 6);
            grpBoxDetailsSectionPictures.Size = new System.Drawing.Size(801, 109);
            grpBoxDetailsSectionPictures.TabIndex = 14;
            grpBoxDetailsSectionPictures.TabStop = false;
            grpBoxDetailsSectionPictures.Text = "Details:";
            // 
            // lblPictureNrSectionPictures
            // 
            lblPictureNrSectionPictures.AutoSize = true;
            lblPictureNrSectionPictures.Location = new System.Drawing.Point(50, 35);
            lblPictureNrSectionPictures.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            lblPictureNrSectionPictures.Name = "lblPictureNrSectionPictures";
            lblPictureNrSectionPictures.Size = new System.Drawing.Size(143, 25);
            lblPictureNrSectionPictures.TabIndex = 21;
            lblPictureNrSectionPictures.Text = "Picture number";
            // 
            // cmbPictureNrFormatSectionPictures
            // 
            cmbPictureNrFormatSectionPictures.DisplayMember = "Value";
            cmbPictureNrFormatSectionPictures.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbPictureNrFormatSectionPictures.FormattingEnabled = true;
            cmbPictureNrFormatSectionPictures.Location = new System.Drawing.Point(273, 30);
            cmbPictureNrFormatSectionPictures.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            cmbPictureNrFormatSectionPictures.Name = "cmbPictureNrFormatSectionPictures";
            cmbPictureNrFormatSectionPictures.Size = new System.Drawing.Size(202, 32);
            cmbPictureNrFormatSectionPictures.TabIndex = 17;
            cmbPictureNrFormatSectionPictures.ValueMember = "Key";
            // 
            // chkDetailsObsremarksSectionPictures
            // 
            chkDetailsObsremarksSectionPictures.AutoSize = true;
            chkDetailsObsremarksSectionPictures.Checked = true;
            chkDetailsObsremarksSectionPictures.CheckState = System.Windows.Forms.CheckState.Checked;
            chkDetailsObsremarksSectionPictures.Location = new System.Drawing.Point(18, 68);
            chkDetailsObsremarksSectionPictures.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            chkDetailsObsremarksSectionPictures.Name = "chkDetailsObsremarksSectionPictures";
            chkDetailsObsremarksSectionPictures.Size = new System.Drawing.Size(219, 29);
            chkDetailsObsremarksSectionPictures.TabIndex = 15;
            chkDetailsObsremarksSectionPictures.Text = "Observation remarks";
            chkDetailsObsremarksSectionPictures.UseVisualStyleBackColor = true;
            // 
            // grpBoxLayoutSectionPictures
            // 
            grpBoxLayoutSectionPictures.BackColor = System.Drawing.Color.Transparent;
            grpBoxLayoutSectionPictures.Controls.Add(optLayout6PerPageSectionPictures);
            grpBoxLayoutSectionPictures.Controls.Add(optLayout4PerPageSectionPictures);
            grpBoxLayoutSectionPictures.Controls.Add(optLayout2PerPageSectionPictures);
            grpBoxLayoutSectionPictures.Location = new System.Drawing.Point(236, 74);
            grpBoxLayoutSectionPictures.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            grpBoxLayoutSectionPictures.Name = "grpBoxLayoutSectionPictures";
            grpBoxLayoutSectionPictures.Padding = new System.Windows.Forms.Padding(6, 6, 6, 6);
            grpBoxLayoutSectionPictures.Size = new System.Drawing.Size(801, 146);
            grpBoxLayoutSectionPictures.TabIndex = 13;
            grpBoxLayoutSectionPictures.TabStop = false;
            grpBoxLayoutSectionPictures.Text = "Layout:";
            // 
            // optLayout6PerPageSectionPictures
            // 
            optLayout6PerPageSectionPictures.AutoSize = true;
            optLayout6PerPageSectionPictures.Location = new System.Drawing.Point(18, 105);
            optLayout6PerPageSectionPictures.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            optLayout6PerPageSectionPictures.Name = "optLayout6PerPageSectionPictures";
            optLayout6PerPageSectionPictures.Size = new System.Drawing.Size(181, 29);
            optLayout6PerPageSectionPictures.TabIndex = 4;
            optLayout6PerPageSectionPictures.Text = "6 pictures / page";
            optLayout6PerPageSectionPictures.UseVisualStyleBackColor = true;
            // 
            // optLayout4PerPageSectionPictures
            // 
            optLayout4PerPageSectionPictures.AutoSize = true;
            optLayout4PerPageSectionPictures.Location = new System.Drawing.Point(18, 68);
            optLayout4PerPageSectionPictures.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            optLayout4PerPageSectionPictures.Name = "optLayout4PerPageSectionPictures";
            optLayout4PerPageSectionPictures.Size = new System.Drawing.Size(181, 29);
            optLayout4PerPageSectionPictures.TabIndex = 3;
            optLayout4PerPageSectionPictures.Text = "4 pictures / page";
            optLayout4PerPageSectionPictures.UseVisualStyleBackColor = true;
            // 
            // optLayout2PerPageSectionPictures
            // 
            optLayout2PerPageSectionPictures.AutoSize = true;
            optLayout2PerPageSectionPictures.Checked = true;
            optLayout2PerPageSectionPictures.Location = new System.Drawing.Point(18, 31);
            optLayout2PerPageSectionPictures.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            optLayout2PerPageSectionPictures.Name = "optLayout2PerPageSectionPictures";
            optLayout2PerPageSectionPictures.Size = new System.Drawing.Size(181, 29);
            optLayout2PerPageSectionPictures.TabIndex = 2;
            optLayout2PerPageSectionPictures.TabStop = true;
            optLayout2PerPageSectionPictures.Text = "2 pictures / page";
            optLayout2PerPageSectionPictures.UseVisualStyleBackColor = true;
            // 
            // uTabPageSectionDrawings
            // 
            uTabPageSectionDrawings.Controls.Add(lblSectionDrawings);
            uTabPageSectionDrawings.Controls.Add(cmbReportFileSectionDrawing);
            uTabPageSectionDrawings.Controls.Add(lblReportFileSectionDrawings);
            uTabPageSectionDrawings.Location = new System.Drawing.Point(-10000, -10000);
            uTabPageSectionDrawings.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            uTabPageSectionDrawings.Name = "uTabPageSectionDrawings";
            uTabPageSectionDrawings.Size = new System.Drawing.Size(1357, 1458);
            // 
            // lblSectionDrawings
            // 
            lblSectionDrawings.AutoSize = true;
            lblSectionDrawings.Location = new System.Drawing.Point(1133, 44);
            lblSectionDrawings.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            lblSectionDrawings.Name = "lblSectionDrawings";
            lblSectionDrawings.Size = new System.Drawing.Size(159, 25);
            lblSectionDrawings.TabIndex = 87;
            lblSectionDrawings.Text = "SectionDrawings";
            lblSectionDrawings.Visible = false;
            // 
            // cmbReportFileSectionDrawing
            // 
            cmbReportFileSectionDrawing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbReportFileSectionDrawing.FormattingEnabled = true;
            cmbReportFileSectionDrawing.Location = new System.Drawing.Point(236, 30);
            cmbReportFileSectionDrawing.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            cmbReportFileSectionDrawing.Name = "cmbReportFileSectionDrawing";
            cmbReportFileSectionDrawing.Size = new System.Drawing.Size(798, 32);
            cmbReportFileSectionDrawing.Sorted = true;
            cmbReportFileSectionDrawing.TabIndex = 4;
            // 
            // lblReportFileSectionDrawings
            // 
            lblReportFileSectionDrawings.AutoSize = true;
            lblReportFileSectionDrawings.Location = new System.Drawing.Point(70, 35);
            lblReportFileSectionDrawings.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            lblReportFileSectionDrawings.Name = "lblReportFileSectionDrawings";
            lblReportFileSectionDrawings.Size = new System.Drawing.Size(104, 25);
            lblReportFileSectionDrawings.TabIndex = 3;
            lblReportFileSectionDrawings.Text = "Report file:";
            // 
            // uTabPageSectionInclination
            // 
            uTabPageSectionInclination.Controls.Add(comboBoxFixedScales);
            uTabPageSectionInclination.Controls.Add(lblFixedAltitudeScale);
            uTabPageSectionInclination.Controls.Add(lblSectionInclination);
            uTabPageSectionInclination.Controls.Add(grpBoxDetailsSectionInclination);
            uTabPageSectionInclination.Controls.Add(cmbReportFileSectionInclination);
            uTabPageSectionInclination.Controls.Add(lblReportFileSectionInclination);
            uTabPageSectionInclination.Location = new System.Drawing.Point(-10000, -10000);
            uTabPageSectionInclination.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            uTabPageSectionInclination.Name = "uTabPageSectionInclination";
            uTabPageSectionInclination.Size = new System.Drawing.Size(1357, 1458);
            // 
            // uTabPageSectionZProfile
            // 
            uTabPageSectionZProfile.Controls.Add(lblSectionZProfile);
            uTabPageSectionZProfile.Controls.Add(cmbReportFileSectionZProfile);
            uTabPageSectionZProfile.Controls.Add(lblReportFileSectionZProfile);
            uTabPageSectionZProfile.Location = new System.Drawing.Point(-10000, -10000);
            uTabPageSectionZProfile.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            uTabPageSectionZProfile.Name = "uTabPageSectionZProfile";
            uTabPageSectionZProfile.Size = new System.Drawing.Size(1357, 1458);
            // 
            // comboBoxFixedScales
            // 
            comboBoxFixedScales.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxFixedScales.FormattingEnabled = true;
            comboBoxFixedScales.Location = new System.Drawing.Point(451, 391);
            comboBoxFixedScales.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            comboBoxFixedScales.Name = "comboBoxFixedScales";
            comboBoxFixedScales.Size = new System.Drawing.Size(110, 32);
            comboBoxFixedScales.TabIndex = 92;
            // 
            // lblFixedAltitudeScale
            // 
            lblFixedAltitudeScale.AutoSize = true;
            lblFixedAltitudeScale.Location = new System.Drawing.Point(231, 397);
            lblFixedAltitudeScale.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            lblFixedAltitudeScale.Name = "lblFixedAltitudeScale";
            lblFixedAltitudeScale.Size = new System.Drawing.Size(224, 25);
            lblFixedAltitudeScale.TabIndex = 91;
            lblFixedAltitudeScale.Text = "Fixed Altitude Scale - 1: ";
            // 
            // lblSectionInclination
            // 
            lblSectionInclination.AutoSize = true;
            lblSectionInclination.Location = new System.Drawing.Point(1133, 44);
            lblSectionInclination.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            lblSectionInclination.Name = "lblSectionInclination";
            lblSectionInclination.Size = new System.Drawing.Size(165, 25);
            lblSectionInclination.TabIndex = 88;
            lblSectionInclination.Text = "SectionInclination";
            lblSectionInclination.Visible = false;
            // 
            // lblSectionZProfile
            // 
            lblSectionZProfile.AutoSize = true;
            lblSectionZProfile.Location = new System.Drawing.Point(1133, 44);
            lblSectionZProfile.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            lblSectionZProfile.Name = "lblSectionZProfile";
            lblSectionZProfile.Size = new System.Drawing.Size(165, 25);
            lblSectionZProfile.TabIndex = 88;
            lblSectionZProfile.Text = "SectionZProfile";
            lblSectionZProfile.Visible = false;
            // 
            // grpBoxDetailsSectionInclination
            // 
            grpBoxDetailsSectionInclination.BackColor = System.Drawing.Color.Transparent;
            grpBoxDetailsSectionInclination.Controls.Add(btnDetailsFixedClassesMode);
            grpBoxDetailsSectionInclination.Controls.Add(optDetailsModeFixedInclination);
            grpBoxDetailsSectionInclination.Controls.Add(chkDetailsFitToTestLengthSectionInclination);
            grpBoxDetailsSectionInclination.Controls.Add(chkDetailsShowGridSectionInclination);
            grpBoxDetailsSectionInclination.Controls.Add(chkDetailsUseNodeAltitudeSectionInclination);
            grpBoxDetailsSectionInclination.Controls.Add(chkDetailsShowIncSectionInclination);
            grpBoxDetailsSectionInclination.Controls.Add(chkDetailsSmoothIncSectionInclination);
            grpBoxDetailsSectionInclination.Controls.Add(optDetailsModeValvariaInclination);
            grpBoxDetailsSectionInclination.Controls.Add(optDetailsModeVAVInclination);
            grpBoxDetailsSectionInclination.Location = new System.Drawing.Point(236, 74);
            grpBoxDetailsSectionInclination.Margin = new System.Windows.Forms.Padding(7, 7, 7, 7);
            grpBoxDetailsSectionInclination.Name = "grpBoxDetailsSectionInclination";
            grpBoxDetailsSectionInclination.Padding = new System.Windows.Forms.Padding(7, 7, 7, 7);
            grpBoxDetailsSectionInclination.Size = new System.Drawing.Size(1069, 286);
            grpBoxDetailsSectionInclination.TabIndex = 11;
            grpBoxDetailsSectionInclination.TabStop = false;
            grpBoxDetailsSectionInclination.Text = "Details:";
            // 
            // btnDetailsFixedClassesMode
            // 
            btnDetailsFixedClassesMode.Location = new System.Drawing.Point(818, 26);
            btnDetailsFixedClassesMode.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            btnDetailsFixedClassesMode.Name = "btnDetailsFixedClassesMode";
            btnDetailsFixedClassesMode.Size = new System.Drawing.Size(138, 42);
            btnDetailsFixedClassesMode.TabIndex = 23;
            btnDetailsFixedClassesMode.Text = "Classes";
            btnDetailsFixedClassesMode.UseVisualStyleBackColor = true;
            btnDetailsFixedClassesMode.Click += btnDetailsFixedClassesMode_Click;
            // 
            // optDetailsModeFixedInclination
            // 
            optDetailsModeFixedInclination.AutoSize = true;
            optDetailsModeFixedInclination.Location = new System.Drawing.Point(645, 31);
            optDetailsModeFixedInclination.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            optDetailsModeFixedInclination.Name = "optDetailsModeFixedInclination";
            optDetailsModeFixedInclination.Size = new System.Drawing.Size(156, 29);
            optDetailsModeFixedInclination.TabIndex = 22;
            optDetailsModeFixedInclination.Text = "Fixed classes";
            optDetailsModeFixedInclination.UseVisualStyleBackColor = true;
            optDetailsModeFixedInclination.CheckedChanged += optDetailsModeInclination_CheckedChanged;
            // 
            // chkDetailsFitToTestLengthSectionInclination
            // 
            chkDetailsFitToTestLengthSectionInclination.AutoSize = true;
            chkDetailsFitToTestLengthSectionInclination.Location = new System.Drawing.Point(332, 113);
            chkDetailsFitToTestLengthSectionInclination.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            chkDetailsFitToTestLengthSectionInclination.Name = "chkDetailsFitToTestLengthSectionInclination";
            chkDetailsFitToTestLengthSectionInclination.Size = new System.Drawing.Size(174, 29);
            chkDetailsFitToTestLengthSectionInclination.TabIndex = 21;
            chkDetailsFitToTestLengthSectionInclination.Text = "Fit to test length";
            chkDetailsFitToTestLengthSectionInclination.UseVisualStyleBackColor = true;
            // 
            // chkDetailsShowGridSectionInclination
            // 
            chkDetailsShowGridSectionInclination.AutoSize = true;
            chkDetailsShowGridSectionInclination.Location = new System.Drawing.Point(18, 153);
            chkDetailsShowGridSectionInclination.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            chkDetailsShowGridSectionInclination.Name = "chkDetailsShowGridSectionInclination";
            chkDetailsShowGridSectionInclination.Size = new System.Drawing.Size(129, 29);
            chkDetailsShowGridSectionInclination.TabIndex = 20;
            chkDetailsShowGridSectionInclination.Text = "Show Grid";
            chkDetailsShowGridSectionInclination.UseVisualStyleBackColor = true;
            // 
            // chkDetailsUseNodeAltitudeSectionInclination
            // 
            chkDetailsUseNodeAltitudeSectionInclination.AutoSize = true;
            chkDetailsUseNodeAltitudeSectionInclination.Location = new System.Drawing.Point(332, 72);
            chkDetailsUseNodeAltitudeSectionInclination.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            chkDetailsUseNodeAltitudeSectionInclination.Name = "chkDetailsUseNodeAltitudeSectionInclination";
            chkDetailsUseNodeAltitudeSectionInclination.Size = new System.Drawing.Size(157, 29);
            chkDetailsUseNodeAltitudeSectionInclination.TabIndex = 19;
            chkDetailsUseNodeAltitudeSectionInclination.Text = "Fit to altitudes";
            chkDetailsUseNodeAltitudeSectionInclination.UseVisualStyleBackColor = true;
            // 
            // chkDetailsShowIncSectionInclination
            // 
            chkDetailsShowIncSectionInclination.AutoSize = true;
            chkDetailsShowIncSectionInclination.Location = new System.Drawing.Point(18, 72);
            chkDetailsShowIncSectionInclination.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            chkDetailsShowIncSectionInclination.Name = "chkDetailsShowIncSectionInclination";
            chkDetailsShowIncSectionInclination.Size = new System.Drawing.Size(232, 29);
            chkDetailsShowIncSectionInclination.TabIndex = 18;
            chkDetailsShowIncSectionInclination.Text = "Show inclination curve";
            chkDetailsShowIncSectionInclination.UseVisualStyleBackColor = true;
            // 
            // chkDetailsSmoothIncSectionInclination
            // 
            chkDetailsSmoothIncSectionInclination.AutoSize = true;
            chkDetailsSmoothIncSectionInclination.Location = new System.Drawing.Point(18, 113);
            chkDetailsSmoothIncSectionInclination.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            chkDetailsSmoothIncSectionInclination.Name = "chkDetailsSmoothIncSectionInclination";
            chkDetailsSmoothIncSectionInclination.Size = new System.Drawing.Size(197, 29);
            chkDetailsSmoothIncSectionInclination.TabIndex = 17;
            chkDetailsSmoothIncSectionInclination.Text = "Smooth inclination";
            chkDetailsSmoothIncSectionInclination.UseVisualStyleBackColor = true;
            // 
            // optDetailsModeValvariaInclination
            // 
            optDetailsModeValvariaInclination.AutoSize = true;
            optDetailsModeValvariaInclination.Checked = true;
            optDetailsModeValvariaInclination.Location = new System.Drawing.Point(18, 31);
            optDetailsModeValvariaInclination.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            optDetailsModeValvariaInclination.Name = "optDetailsModeValvariaInclination";
            optDetailsModeValvariaInclination.Size = new System.Drawing.Size(109, 29);
            optDetailsModeValvariaInclination.TabIndex = 4;
            optDetailsModeValvariaInclination.TabStop = true;
            optDetailsModeValvariaInclination.Text = "ValvaRia";
            optDetailsModeValvariaInclination.UseVisualStyleBackColor = true;
            optDetailsModeValvariaInclination.CheckedChanged += optDetailsModeInclination_CheckedChanged;
            // 
            // optDetailsModeVAVInclination
            // 
            optDetailsModeVAVInclination.AutoSize = true;
            optDetailsModeVAVInclination.Location = new System.Drawing.Point(332, 31);
            optDetailsModeVAVInclination.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            optDetailsModeVAVInclination.Name = "optDetailsModeVAVInclination";
            optDetailsModeVAVInclination.Size = new System.Drawing.Size(121, 29);
            optDetailsModeVAVInclination.TabIndex = 3;
            optDetailsModeVAVInclination.Text = "VAV-P50";
            optDetailsModeVAVInclination.UseVisualStyleBackColor = true;
            optDetailsModeVAVInclination.CheckedChanged += optDetailsModeInclination_CheckedChanged;
            // 
            // cmbReportFileSectionInclination
            // 
            cmbReportFileSectionInclination.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbReportFileSectionInclination.FormattingEnabled = true;
            cmbReportFileSectionInclination.Location = new System.Drawing.Point(236, 30);
            cmbReportFileSectionInclination.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            cmbReportFileSectionInclination.Name = "cmbReportFileSectionInclination";
            cmbReportFileSectionInclination.Size = new System.Drawing.Size(798, 32);
            cmbReportFileSectionInclination.Sorted = true;
            cmbReportFileSectionInclination.TabIndex = 4;
            // 
            // lblReportFileSectionInclination
            // 
            lblReportFileSectionInclination.AutoSize = true;
            lblReportFileSectionInclination.Location = new System.Drawing.Point(70, 35);
            lblReportFileSectionInclination.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            lblReportFileSectionInclination.Name = "lblReportFileSectionInclination";
            lblReportFileSectionInclination.Size = new System.Drawing.Size(104, 25);
            lblReportFileSectionInclination.TabIndex = 3;
            lblReportFileSectionInclination.Text = "Report file:";
            // 
            // cmbReportFileSectionZProfile
            // 
            cmbReportFileSectionZProfile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbReportFileSectionZProfile.FormattingEnabled = true;
            cmbReportFileSectionZProfile.Location = new System.Drawing.Point(236, 30);
            cmbReportFileSectionZProfile.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            cmbReportFileSectionZProfile.Name = "cmbReportFileSectionZProfile";
            cmbReportFileSectionZProfile.Size = new System.Drawing.Size(798, 32);
            cmbReportFileSectionZProfile.Sorted = true;
            cmbReportFileSectionZProfile.TabIndex = 4;
            // 
            // lblReportFileSectionZProfile
            // 
            lblReportFileSectionZProfile.AutoSize = true;
            lblReportFileSectionZProfile.Location = new System.Drawing.Point(70, 35);
            lblReportFileSectionZProfile.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            lblReportFileSectionZProfile.Name = "lblReportFileSectionZProfile";
            lblReportFileSectionZProfile.Size = new System.Drawing.Size(104, 25);
            lblReportFileSectionZProfile.TabIndex = 3;
            lblReportFileSectionZProfile.Text = "Report file:";
            // 
            // uTabPageSectionDeformation
            // 
            uTabPageSectionDeformation.Controls.Add(lblSectionDeformation);
            uTabPageSectionDeformation.Controls.Add(cmbReportFileSectionDeformation);
            uTabPageSectionDeformation.Controls.Add(lblReportFileDeformation);
            uTabPageSectionDeformation.Location = new System.Drawing.Point(-10000, -10000);
            uTabPageSectionDeformation.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            uTabPageSectionDeformation.Name = "uTabPageSectionDeformation";
            uTabPageSectionDeformation.Size = new System.Drawing.Size(1357, 1458);
            // 
            // lblSectionDeformation
            // 
            lblSectionDeformation.AutoSize = true;
            lblSectionDeformation.Location = new System.Drawing.Point(1133, 44);
            lblSectionDeformation.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            lblSectionDeformation.Name = "lblSectionDeformation";
            lblSectionDeformation.Size = new System.Drawing.Size(183, 25);
            lblSectionDeformation.TabIndex = 89;
            lblSectionDeformation.Text = "SectionDeformation";
            lblSectionDeformation.Visible = false;
            // 
            // cmbReportFileSectionDeformation
            // 
            cmbReportFileSectionDeformation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbReportFileSectionDeformation.FormattingEnabled = true;
            cmbReportFileSectionDeformation.Location = new System.Drawing.Point(236, 30);
            cmbReportFileSectionDeformation.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            cmbReportFileSectionDeformation.Name = "cmbReportFileSectionDeformation";
            cmbReportFileSectionDeformation.Size = new System.Drawing.Size(798, 32);
            cmbReportFileSectionDeformation.Sorted = true;
            cmbReportFileSectionDeformation.TabIndex = 4;
            // 
            // lblReportFileDeformation
            // 
            lblReportFileDeformation.AutoSize = true;
            lblReportFileDeformation.Location = new System.Drawing.Point(70, 35);
            lblReportFileDeformation.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            lblReportFileDeformation.Name = "lblReportFileDeformation";
            lblReportFileDeformation.Size = new System.Drawing.Size(104, 25);
            lblReportFileDeformation.TabIndex = 3;
            lblReportFileDeformation.Text = "Report file:";
            // 
            // uTabPageSectionTemperature
            // 
            uTabPageSectionTemperature.Controls.Add(grpBoxDetailsSectionTemperature);
            uTabPageSectionTemperature.Controls.Add(lblSectionTemperature);
            uTabPageSectionTemperature.Controls.Add(cmbReportFileSectionTemperature);
            uTabPageSectionTemperature.Controls.Add(lblReportFileSectionTemperature);
            uTabPageSectionTemperature.Location = new System.Drawing.Point(-10000, -10000);
            uTabPageSectionTemperature.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            uTabPageSectionTemperature.Name = "uTabPageSectionTemperature";
            uTabPageSectionTemperature.Size = new System.Drawing.Size(1357, 1458);
            // 
            // grpBoxDetailsSectionTemperature
            // 
            grpBoxDetailsSectionTemperature.BackColor = System.Drawing.Color.Transparent;
            grpBoxDetailsSectionTemperature.Controls.Add(lblDetailsFixedMinimumSectionTemperature);
            grpBoxDetailsSectionTemperature.Controls.Add(lblDetailsFixedMaximumSectionTemperature);
            grpBoxDetailsSectionTemperature.Controls.Add(txtDetailsFixedMinimumSectionTemperature);
            grpBoxDetailsSectionTemperature.Controls.Add(txtDetailsFixedMaximumSectionTemperature);
            grpBoxDetailsSectionTemperature.Controls.Add(chkDetailsShowGridSectionTemperature);
            grpBoxDetailsSectionTemperature.Controls.Add(chkDetailsFixedYAxisSectionTemperature);
            grpBoxDetailsSectionTemperature.Controls.Add(chkDetailsDisplayFahrenheitSectionTemperature);
            grpBoxDetailsSectionTemperature.Location = new System.Drawing.Point(236, 74);
            grpBoxDetailsSectionTemperature.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            grpBoxDetailsSectionTemperature.Name = "grpBoxDetailsSectionTemperature";
            grpBoxDetailsSectionTemperature.Padding = new System.Windows.Forms.Padding(6, 6, 6, 6);
            grpBoxDetailsSectionTemperature.Size = new System.Drawing.Size(801, 234);
            grpBoxDetailsSectionTemperature.TabIndex = 92;
            grpBoxDetailsSectionTemperature.TabStop = false;
            grpBoxDetailsSectionTemperature.Text = "Details:";
            // 
            // lblDetailsFixedMinimumSectionTemperature
            // 
            lblDetailsFixedMinimumSectionTemperature.AutoSize = true;
            lblDetailsFixedMinimumSectionTemperature.Location = new System.Drawing.Point(519, 78);
            lblDetailsFixedMinimumSectionTemperature.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            lblDetailsFixedMinimumSectionTemperature.Name = "lblDetailsFixedMinimumSectionTemperature";
            lblDetailsFixedMinimumSectionTemperature.Size = new System.Drawing.Size(91, 25);
            lblDetailsFixedMinimumSectionTemperature.TabIndex = 25;
            lblDetailsFixedMinimumSectionTemperature.Text = "Minimum";
            // 
            // lblDetailsFixedMaximumSectionTemperature
            // 
            lblDetailsFixedMaximumSectionTemperature.AutoSize = true;
            lblDetailsFixedMaximumSectionTemperature.Location = new System.Drawing.Point(519, 37);
            lblDetailsFixedMaximumSectionTemperature.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            lblDetailsFixedMaximumSectionTemperature.Name = "lblDetailsFixedMaximumSectionTemperature";
            lblDetailsFixedMaximumSectionTemperature.Size = new System.Drawing.Size(97, 25);
            lblDetailsFixedMaximumSectionTemperature.TabIndex = 24;
            lblDetailsFixedMaximumSectionTemperature.Text = "Maximum";
            // 
            // txtDetailsFixedMinimumSectionTemperature
            // 
            txtDetailsFixedMinimumSectionTemperature.Location = new System.Drawing.Point(444, 72);
            txtDetailsFixedMinimumSectionTemperature.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            txtDetailsFixedMinimumSectionTemperature.Name = "txtDetailsFixedMinimumSectionTemperature";
            txtDetailsFixedMinimumSectionTemperature.Size = new System.Drawing.Size(64, 29);
            txtDetailsFixedMinimumSectionTemperature.TabIndex = 23;
            // 
            // txtDetailsFixedMaximumSectionTemperature
            // 
            txtDetailsFixedMaximumSectionTemperature.Location = new System.Drawing.Point(444, 31);
            txtDetailsFixedMaximumSectionTemperature.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            txtDetailsFixedMaximumSectionTemperature.Name = "txtDetailsFixedMaximumSectionTemperature";
            txtDetailsFixedMaximumSectionTemperature.Size = new System.Drawing.Size(64, 29);
            txtDetailsFixedMaximumSectionTemperature.TabIndex = 22;
            // 
            // chkDetailsShowGridSectionTemperature
            // 
            chkDetailsShowGridSectionTemperature.AutoSize = true;
            chkDetailsShowGridSectionTemperature.Location = new System.Drawing.Point(18, 142);
            chkDetailsShowGridSectionTemperature.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            chkDetailsShowGridSectionTemperature.Name = "chkDetailsShowGridSectionTemperature";
            chkDetailsShowGridSectionTemperature.Size = new System.Drawing.Size(129, 29);
            chkDetailsShowGridSectionTemperature.TabIndex = 20;
            chkDetailsShowGridSectionTemperature.Text = "Show Grid";
            chkDetailsShowGridSectionTemperature.UseVisualStyleBackColor = true;
            // 
            // chkDetailsFixedYAxisSectionTemperature
            // 
            chkDetailsFixedYAxisSectionTemperature.AutoSize = true;
            chkDetailsFixedYAxisSectionTemperature.Location = new System.Drawing.Point(18, 31);
            chkDetailsFixedYAxisSectionTemperature.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            chkDetailsFixedYAxisSectionTemperature.Name = "chkDetailsFixedYAxisSectionTemperature";
            chkDetailsFixedYAxisSectionTemperature.Size = new System.Drawing.Size(345, 29);
            chkDetailsFixedYAxisSectionTemperature.TabIndex = 19;
            chkDetailsFixedYAxisSectionTemperature.Text = "Draw Temperature at a Fixed Scale";
            chkDetailsFixedYAxisSectionTemperature.UseVisualStyleBackColor = true;
            // 
            // chkDetailsDisplayFahrenheitSectionTemperature
            // 
            chkDetailsDisplayFahrenheitSectionTemperature.AutoSize = true;
            chkDetailsDisplayFahrenheitSectionTemperature.Location = new System.Drawing.Point(18, 105);
            chkDetailsDisplayFahrenheitSectionTemperature.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            chkDetailsDisplayFahrenheitSectionTemperature.Name = "chkDetailsDisplayFahrenheitSectionTemperature";
            chkDetailsDisplayFahrenheitSectionTemperature.Size = new System.Drawing.Size(200, 29);
            chkDetailsDisplayFahrenheitSectionTemperature.TabIndex = 17;
            chkDetailsDisplayFahrenheitSectionTemperature.Text = "Display Fahrenheit";
            chkDetailsDisplayFahrenheitSectionTemperature.UseVisualStyleBackColor = true;
            // 
            // lblSectionTemperature
            // 
            lblSectionTemperature.AutoSize = true;
            lblSectionTemperature.Location = new System.Drawing.Point(1133, 44);
            lblSectionTemperature.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            lblSectionTemperature.Name = "lblSectionTemperature";
            lblSectionTemperature.Size = new System.Drawing.Size(190, 25);
            lblSectionTemperature.TabIndex = 90;
            lblSectionTemperature.Text = "SectionTemperature";
            lblSectionTemperature.Visible = false;
            // 
            // cmbReportFileSectionTemperature
            // 
            cmbReportFileSectionTemperature.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbReportFileSectionTemperature.FormattingEnabled = true;
            cmbReportFileSectionTemperature.Location = new System.Drawing.Point(236, 30);
            cmbReportFileSectionTemperature.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            cmbReportFileSectionTemperature.Name = "cmbReportFileSectionTemperature";
            cmbReportFileSectionTemperature.Size = new System.Drawing.Size(798, 32);
            cmbReportFileSectionTemperature.Sorted = true;
            cmbReportFileSectionTemperature.TabIndex = 4;
            // 
            // lblReportFileSectionTemperature
            // 
            lblReportFileSectionTemperature.AutoSize = true;
            lblReportFileSectionTemperature.Location = new System.Drawing.Point(70, 35);
            lblReportFileSectionTemperature.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            lblReportFileSectionTemperature.Name = "lblReportFileSectionTemperature";
            lblReportFileSectionTemperature.Size = new System.Drawing.Size(104, 25);
            lblReportFileSectionTemperature.TabIndex = 3;
            lblReportFileSectionTemperature.Text = "Report file:";
            // 
            // uTabPageSectionScanEx
            // 
            uTabPageSectionScanEx.Controls.Add(grpBoxDetailsSectionScanEx);
            uTabPageSectionScanEx.Controls.Add(lblSectionScanEx);
            uTabPageSectionScanEx.Controls.Add(cmbReportFileSectionScanEx);
            uTabPageSectionScanEx.Controls.Add(lblReportFileSectionScanEx);
            uTabPageSectionScanEx.Location = new System.Drawing.Point(-10000, -10000);
            uTabPageSectionScanEx.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            uTabPageSectionScanEx.Name = "uTabPageSectionScanEx";
            uTabPageSectionScanEx.Size = new System.Drawing.Size(1357, 1458);
            // 
            // grpBoxDetailsSectionScanEx
            // 
            grpBoxDetailsSectionScanEx.BackColor = System.Drawing.Color.Transparent;
            grpBoxDetailsSectionScanEx.Controls.Add(chkDetailsShowDistanceSectionScanEx);
            grpBoxDetailsSectionScanEx.Controls.Add(chkDetailsShowDescriptionSectionScanEx);
            grpBoxDetailsSectionScanEx.Controls.Add(chkDetailsShowCodeSectionScanEx);
            grpBoxDetailsSectionScanEx.Controls.Add(lblGridOpacitySectionScanEx);
            grpBoxDetailsSectionScanEx.Controls.Add(lblShowObsInfoSectionScanEx);
            grpBoxDetailsSectionScanEx.Controls.Add(lblGridSizeSectionScanEx);
            grpBoxDetailsSectionScanEx.Controls.Add(numericGridOpacitySectionScanEx);
            grpBoxDetailsSectionScanEx.Controls.Add(lblRulerHeightSectionScanEx);
            grpBoxDetailsSectionScanEx.Controls.Add(numericGridSizeSectionScanEx);
        }
    }
}
