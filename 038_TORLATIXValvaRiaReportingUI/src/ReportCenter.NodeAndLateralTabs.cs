/*
 * Sets layout, defaults and event wiring for report-option controls on the scan, 3D, sonar, node
 * and lateral inspection tabs, each tab placed off-screen at -10000.
 */
#region Assemblies
using System;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.MapAnd3DSharedUI;
using TORLATIX.ValvaRia.Reporting.Base;
using TORLATIX.ValvaRia.Tools;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinTabControl;
#endregion

namespace TORLATIX.ValvaRia.Reporting.UI
{
    public partial class ReportCenter : Form
    {

        /// <summary>
        /// Decimal arrays with 65536 set scale 1, so grid opacity runs 0.1 to 1.0 in 0.1 steps,
        /// defaulting to 0.7.
        /// </summary>
        private void InitializeComponentPart5()
        {
            grpBoxDetailsSectionScanEx.Controls.Add(this.numericRulerHeightSectionScanEx);
            grpBoxDetailsSectionScanEx.Controls.Add(this.chkDetailsShowLegendSectionScanEx);
            grpBoxDetailsSectionScanEx.Controls.Add(this.chkDetailsShowRulerSectionScanEx);
            grpBoxDetailsSectionScanEx.Controls.Add(this.chkDetailsShowGridSectionScanEx);
            grpBoxDetailsSectionScanEx.Location = new System.Drawing.Point(236, 74);
            grpBoxDetailsSectionScanEx.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            grpBoxDetailsSectionScanEx.Name = "grpBoxDetailsSectionScanEx";
            grpBoxDetailsSectionScanEx.Padding = new System.Windows.Forms.Padding(6, 6, 6, 6);
            grpBoxDetailsSectionScanEx.Size = new System.Drawing.Size(801, 257);
            grpBoxDetailsSectionScanEx.TabIndex = 93;
            grpBoxDetailsSectionScanEx.TabStop = false;
            grpBoxDetailsSectionScanEx.Text = "Details:";
            // 
            // chkDetailsShowDistanceSectionScanEx
            // 
            this.chkDetailsShowDistanceSectionScanEx.AutoSize = true;
            this.chkDetailsShowDistanceSectionScanEx.Location = new System.Drawing.Point(612, 216);
            this.chkDetailsShowDistanceSectionScanEx.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.chkDetailsShowDistanceSectionScanEx.Name = "chkDetailsShowDistanceSectionScanEx";
            this.chkDetailsShowDistanceSectionScanEx.Size = new System.Drawing.Size(114, 29);
            this.chkDetailsShowDistanceSectionScanEx.TabIndex = 94;
            this.chkDetailsShowDistanceSectionScanEx.Text = "Distance";
            this.chkDetailsShowDistanceSectionScanEx.UseVisualStyleBackColor = true;
            // 
            // chkDetailsShowDescriptionSectionScanEx
            // 
            this.chkDetailsShowDescriptionSectionScanEx.AutoSize = true;
            this.chkDetailsShowDescriptionSectionScanEx.Location = new System.Drawing.Point(436, 216);
            this.chkDetailsShowDescriptionSectionScanEx.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.chkDetailsShowDescriptionSectionScanEx.Name = "chkDetailsShowDescriptionSectionScanEx";
            this.chkDetailsShowDescriptionSectionScanEx.Size = new System.Drawing.Size(135, 29);
            this.chkDetailsShowDescriptionSectionScanEx.TabIndex = 94;
            this.chkDetailsShowDescriptionSectionScanEx.Text = "Description";
            this.chkDetailsShowDescriptionSectionScanEx.UseVisualStyleBackColor = true;
            // 
            // chkDetailsShowCodeSectionScanEx
            // 
            this.chkDetailsShowCodeSectionScanEx.AutoSize = true;
            this.chkDetailsShowCodeSectionScanEx.Location = new System.Drawing.Point(288, 216);
            this.chkDetailsShowCodeSectionScanEx.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.chkDetailsShowCodeSectionScanEx.Name = "chkDetailsShowCodeSectionScanEx";
            this.chkDetailsShowCodeSectionScanEx.Size = new System.Drawing.Size(86, 29);
            this.chkDetailsShowCodeSectionScanEx.TabIndex = 94;
            this.chkDetailsShowCodeSectionScanEx.Text = "Code";
            this.chkDetailsShowCodeSectionScanEx.UseVisualStyleBackColor = true;
            // 
            // lblGridOpacitySectionScanEx
            // 
            this.lblGridOpacitySectionScanEx.AutoSize = true;
            this.lblGridOpacitySectionScanEx.BackColor = System.Drawing.Color.Transparent;
            this.lblGridOpacitySectionScanEx.Location = new System.Drawing.Point(282, 81);
            this.lblGridOpacitySectionScanEx.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblGridOpacitySectionScanEx.Name = "lblGridOpacitySectionScanEx";
            this.lblGridOpacitySectionScanEx.Size = new System.Drawing.Size(121, 25);
            this.lblGridOpacitySectionScanEx.TabIndex = 93;
            this.lblGridOpacitySectionScanEx.Text = "Grid opacity:";
            // 
            // lblShowObsInfoSectionScanEx
            // 
            this.lblShowObsInfoSectionScanEx.AutoSize = true;
            this.lblShowObsInfoSectionScanEx.BackColor = System.Drawing.Color.Transparent;
            this.lblShowObsInfoSectionScanEx.Location = new System.Drawing.Point(13, 218);
            this.lblShowObsInfoSectionScanEx.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblShowObsInfoSectionScanEx.Name = "lblShowObsInfoSectionScanEx";
            this.lblShowObsInfoSectionScanEx.Size = new System.Drawing.Size(215, 25);
            this.lblShowObsInfoSectionScanEx.TabIndex = 93;
            this.lblShowObsInfoSectionScanEx.Text = "Show observation info: ";
            // 
            // lblGridSizeSectionScanEx
            // 
            this.lblGridSizeSectionScanEx.AutoSize = true;
            this.lblGridSizeSectionScanEx.BackColor = System.Drawing.Color.Transparent;
            this.lblGridSizeSectionScanEx.Location = new System.Drawing.Point(282, 33);
            this.lblGridSizeSectionScanEx.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblGridSizeSectionScanEx.Name = "lblGridSizeSectionScanEx";
            this.lblGridSizeSectionScanEx.Size = new System.Drawing.Size(94, 25);
            this.lblGridSizeSectionScanEx.TabIndex = 93;
            this.lblGridSizeSectionScanEx.Text = "Grid size:";
            // 
            // numericGridOpacitySectionScanEx
            // 
            this.numericGridOpacitySectionScanEx.DecimalPlaces = 1;
            this.numericGridOpacitySectionScanEx.Increment = new decimal(new int[] {1, 0, 0, 65536});
            this.numericGridOpacitySectionScanEx.Location = new System.Drawing.Point(436, 74);
            this.numericGridOpacitySectionScanEx.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.numericGridOpacitySectionScanEx.Maximum = new decimal(new int[] {10, 0, 0, 65536});
            this.numericGridOpacitySectionScanEx.Minimum = new decimal(new int[] {1, 0, 0, 65536});
            this.numericGridOpacitySectionScanEx.Name = "numericGridOpacitySectionScanEx";
            this.numericGridOpacitySectionScanEx.Size = new System.Drawing.Size(123, 29);
            this.numericGridOpacitySectionScanEx.TabIndex = 26;
            this.numericGridOpacitySectionScanEx.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericGridOpacitySectionScanEx.Value = new decimal(new int[] {7, 0, 0, 65536});
            // 
            // lblRulerHeightSectionScanEx
            // 
            this.lblRulerHeightSectionScanEx.AutoSize = true;
            this.lblRulerHeightSectionScanEx.BackColor = System.Drawing.Color.Transparent;
            this.lblRulerHeightSectionScanEx.Location = new System.Drawing.Point(282, 129);
            this.lblRulerHeightSectionScanEx.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblRulerHeightSectionScanEx.Name = "lblRulerHeightSectionScanEx";
            this.lblRulerHeightSectionScanEx.Size = new System.Drawing.Size(121, 25);
            this.lblRulerHeightSectionScanEx.TabIndex = 93;
            this.lblRulerHeightSectionScanEx.Text = "Ruler height:";
            // 
            // numericGridSizeSectionScanEx
            // 
            this.numericGridSizeSectionScanEx.Increment = new decimal(new int[] {50, 0, 0, 0});
            this.numericGridSizeSectionScanEx.Location = new System.Drawing.Point(436, 26);
            this.numericGridSizeSectionScanEx.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.numericGridSizeSectionScanEx.Maximum = new decimal(new int[] {1000, 0, 0, 0});
            this.numericGridSizeSectionScanEx.Minimum = new decimal(new int[] {100, 0, 0, 0});
            this.numericGridSizeSectionScanEx.Name = "numericGridSizeSectionScanEx";
            this.numericGridSizeSectionScanEx.Size = new System.Drawing.Size(123, 29);
            this.numericGridSizeSectionScanEx.TabIndex = 26;
            this.numericGridSizeSectionScanEx.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericGridSizeSectionScanEx.Value = new decimal(new int[] {500, 0, 0, 0});
            // 
            // numericRulerHeightSectionScanEx
            // 
            this.numericRulerHeightSectionScanEx.Increment = new decimal(new int[] {10, 0, 0, 0});
            this.numericRulerHeightSectionScanEx.Location = new System.Drawing.Point(436, 122);
            this.numericRulerHeightSectionScanEx.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.numericRulerHeightSectionScanEx.Minimum = new decimal(new int[] {50, 0, 0, 0});
            this.numericRulerHeightSectionScanEx.Name = "numericRulerHeightSectionScanEx";
            this.numericRulerHeightSectionScanEx.Size = new System.Drawing.Size(123, 29);
            this.numericRulerHeightSectionScanEx.TabIndex = 26;
            this.numericRulerHeightSectionScanEx.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericRulerHeightSectionScanEx.Value = new decimal(new int[] {50, 0, 0, 0});
            // 
            // chkDetailsShowLegendSectionScanEx
            // 
            this.chkDetailsShowLegendSectionScanEx.AutoSize = true;
            this.chkDetailsShowLegendSectionScanEx.Location = new System.Drawing.Point(18, 161);
            this.chkDetailsShowLegendSectionScanEx.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.chkDetailsShowLegendSectionScanEx.Name = "chkDetailsShowLegendSectionScanEx";
            this.chkDetailsShowLegendSectionScanEx.Size = new System.Drawing.Size(152, 29);
            this.chkDetailsShowLegendSectionScanEx.TabIndex = 19;
            this.chkDetailsShowLegendSectionScanEx.Text = "Show legend";
            this.chkDetailsShowLegendSectionScanEx.UseVisualStyleBackColor = true;
            this.chkDetailsShowLegendSectionScanEx.CheckedChanged += new System.EventHandler(this.chkDetailsShowRulerSectionScanEx_CheckedChanged);
            // 
            // chkDetailsShowRulerSectionScanEx
            // 
            this.chkDetailsShowRulerSectionScanEx.AutoSize = true;
            this.chkDetailsShowRulerSectionScanEx.Location = new System.Drawing.Point(18, 124);
            this.chkDetailsShowRulerSectionScanEx.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.chkDetailsShowRulerSectionScanEx.Name = "chkDetailsShowRulerSectionScanEx";
            this.chkDetailsShowRulerSectionScanEx.Size = new System.Drawing.Size(131, 29);
            this.chkDetailsShowRulerSectionScanEx.TabIndex = 19;
            this.chkDetailsShowRulerSectionScanEx.Text = "Show ruler";
            this.chkDetailsShowRulerSectionScanEx.UseVisualStyleBackColor = true;
            this.chkDetailsShowRulerSectionScanEx.CheckedChanged += new System.EventHandler(this.chkDetailsShowRulerSectionScanEx_CheckedChanged);
            // 
            // chkDetailsShowGridSectionScanEx
            // 
            this.chkDetailsShowGridSectionScanEx.AutoSize = true;
            this.chkDetailsShowGridSectionScanEx.Location = new System.Drawing.Point(18, 31);
            this.chkDetailsShowGridSectionScanEx.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.chkDetailsShowGridSectionScanEx.Name = "chkDetailsShowGridSectionScanEx";
            this.chkDetailsShowGridSectionScanEx.Size = new System.Drawing.Size(125, 29);
            this.chkDetailsShowGridSectionScanEx.TabIndex = 19;
            this.chkDetailsShowGridSectionScanEx.Text = "Show grid";
            this.chkDetailsShowGridSectionScanEx.UseVisualStyleBackColor = true;
            this.chkDetailsShowGridSectionScanEx.CheckedChanged += new System.EventHandler(this.checkBoxShowGrid_CheckedChanged);
            // 
            // lblSectionScanEx
            // 
            this.lblSectionScanEx.AutoSize = true;
            this.lblSectionScanEx.Location = new System.Drawing.Point(1133, 44);
            this.lblSectionScanEx.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblSectionScanEx.Name = "lblSectionScanEx";
            this.lblSectionScanEx.Size = new System.Drawing.Size(130, 25);
            this.lblSectionScanEx.TabIndex = 91;
            this.lblSectionScanEx.Text = "ScanExplorer";
            this.lblSectionScanEx.Visible = false;
            // 
            // cmbReportFileSectionScanEx
            // 
            this.cmbReportFileSectionScanEx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReportFileSectionScanEx.FormattingEnabled = true;
            this.cmbReportFileSectionScanEx.Location = new System.Drawing.Point(236, 30);
            this.cmbReportFileSectionScanEx.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.cmbReportFileSectionScanEx.Name = "cmbReportFileSectionScanEx";
            this.cmbReportFileSectionScanEx.Size = new System.Drawing.Size(798, 32);
            this.cmbReportFileSectionScanEx.Sorted = true;
            this.cmbReportFileSectionScanEx.TabIndex = 4;
            // 
            // lblReportFileSectionScanEx
            // 
            this.lblReportFileSectionScanEx.AutoSize = true;
            this.lblReportFileSectionScanEx.Location = new System.Drawing.Point(70, 35);
            this.lblReportFileSectionScanEx.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblReportFileSectionScanEx.Name = "lblReportFileSectionScanEx";
            this.lblReportFileSectionScanEx.Size = new System.Drawing.Size(104, 25);
            this.lblReportFileSectionScanEx.TabIndex = 3;
            this.lblReportFileSectionScanEx.Text = "Report file:";
            // 
            // uTabPage3DReport
            // 
            this.uTabPage3DReport.Controls.Add(this.lbl3D);
            this.uTabPage3DReport.Controls.Add(this.cmbReportFileSection3D);
            this.uTabPage3DReport.Controls.Add(this.lblReportFile3D);          
            this.uTabPage3DReport.Location = new System.Drawing.Point(-10000, -10000);
            this.uTabPage3DReport.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.uTabPage3DReport.Name = "uTabPage3DReport";
            this.uTabPage3DReport.Size = new System.Drawing.Size(1357, 1458);
            // 
            // lbl3D
            // 
            this.lbl3D.AutoSize = true;
            this.lbl3D.Location = new System.Drawing.Point(1133, 44);
            this.lbl3D.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lbl3D.Name = "lbl3D";
            this.lbl3D.Size = new System.Drawing.Size(37, 25);
            this.lbl3D.TabIndex = 92;
            this.lbl3D.Text = "3D";
            this.lbl3D.Visible = false;
            // 
            // cmbReportFileSection3D
            // 
            this.cmbReportFileSection3D.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReportFileSection3D.FormattingEnabled = true;
            this.cmbReportFileSection3D.Location = new System.Drawing.Point(236, 30);
            this.cmbReportFileSection3D.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.cmbReportFileSection3D.Name = "cmbReportFileSection3D";
            this.cmbReportFileSection3D.Size = new System.Drawing.Size(798, 32);
            this.cmbReportFileSection3D.Sorted = true;
            this.cmbReportFileSection3D.TabIndex = 4;
            // 
            // lblReportFile3D
            // 
            this.lblReportFile3D.AutoSize = true;
            this.lblReportFile3D.Location = new System.Drawing.Point(70, 35);
            this.lblReportFile3D.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblReportFile3D.Name = "lblReportFile3D";
            this.lblReportFile3D.Size = new System.Drawing.Size(104, 25);
            this.lblReportFile3D.TabIndex = 3;
            this.lblReportFile3D.Text = "Report file:";
            // 
            // uTabPageSectionSonarPictures
            // 
            this.uTabPageSectionSonarPictures.Controls.Add(this.cmbReportFileSectionSonarPictures);
            this.uTabPageSectionSonarPictures.Controls.Add(this.lblReportFileSectionSonarPictures);
            this.uTabPageSectionSonarPictures.Controls.Add(this.grpBoxLayoutSectionSonarPictures);
            this.uTabPageSectionSonarPictures.Controls.Add(this.grpBoxDetailsSectionSonarPictures);
            this.uTabPageSectionSonarPictures.Controls.Add(this.lblSectionSonarPictures);
            this.uTabPageSectionSonarPictures.Location = new System.Drawing.Point(-10000, -10000);
            this.uTabPageSectionSonarPictures.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.uTabPageSectionSonarPictures.Name = "uTabPageSectionSonarPictures";
            this.uTabPageSectionSonarPictures.Size = new System.Drawing.Size(1357, 1458);
            // 
            // cmbReportFileSectionSonarPictures
            // 
            this.cmbReportFileSectionSonarPictures.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReportFileSectionSonarPictures.FormattingEnabled = true;
            this.cmbReportFileSectionSonarPictures.Location = new System.Drawing.Point(236, 30);
            this.cmbReportFileSectionSonarPictures.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.cmbReportFileSectionSonarPictures.Name = "cmbReportFileSectionSonarPictures";
            this.cmbReportFileSectionSonarPictures.Size = new System.Drawing.Size(798, 32);
            this.cmbReportFileSectionSonarPictures.Sorted = true;
            this.cmbReportFileSectionSonarPictures.TabIndex = 103;
            // 
            // lblReportFileSectionSonarPictures
            // 
            this.lblReportFileSectionSonarPictures.AutoSize = true;
            this.lblReportFileSectionSonarPictures.Location = new System.Drawing.Point(70, 35);
            this.lblReportFileSectionSonarPictures.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblReportFileSectionSonarPictures.Name = "lblReportFileSectionSonarPictures";
            this.lblReportFileSectionSonarPictures.Size = new System.Drawing.Size(104, 25);
            this.lblReportFileSectionSonarPictures.TabIndex = 102;
            this.lblReportFileSectionSonarPictures.Text = "Report file:";
            // 
            // grpBoxLayoutSectionSonarPictures
            // 
            this.grpBoxLayoutSectionSonarPictures.BackColor = System.Drawing.Color.Transparent;
            this.grpBoxLayoutSectionSonarPictures.Controls.Add(this.optLayout6PerPageSectionSonarPictures);
            this.grpBoxLayoutSectionSonarPictures.Controls.Add(this.optLayout2PerPageSectionSonarPictures);          
            this.grpBoxLayoutSectionSonarPictures.Location = new System.Drawing.Point(236, 74);
            this.grpBoxLayoutSectionSonarPictures.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.grpBoxLayoutSectionSonarPictures.Name = "grpBoxLayoutSectionSonarPictures";
            this.grpBoxLayoutSectionSonarPictures.Padding = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.grpBoxLayoutSectionSonarPictures.Size = new System.Drawing.Size(801, 109);
            this.grpBoxLayoutSectionSonarPictures.TabIndex = 101;
            this.grpBoxLayoutSectionSonarPictures.TabStop = false;
            this.grpBoxLayoutSectionSonarPictures.Text = "Layout:";
            // 
            // optLayout6PerPageSectionSonarPictures
            // 
            this.optLayout6PerPageSectionSonarPictures.AutoSize = true;
            this.optLayout6PerPageSectionSonarPictures.Location = new System.Drawing.Point(18, 68);
            this.optLayout6PerPageSectionSonarPictures.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.optLayout6PerPageSectionSonarPictures.Name = "optLayout6PerPageSectionSonarPictures";
            this.optLayout6PerPageSectionSonarPictures.Size = new System.Drawing.Size(181, 29);
            this.optLayout6PerPageSectionSonarPictures.TabIndex = 4;
            this.optLayout6PerPageSectionSonarPictures.Text = "6 pictures / page";
            this.optLayout6PerPageSectionSonarPictures.UseVisualStyleBackColor = true;
            // 
            // optLayout2PerPageSectionSonarPictures
            // 
            this.optLayout2PerPageSectionSonarPictures.AutoSize = true;
            this.optLayout2PerPageSectionSonarPictures.Checked = true;
            this.optLayout2PerPageSectionSonarPictures.Location = new System.Drawing.Point(18, 31);
            this.optLayout2PerPageSectionSonarPictures.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.optLayout2PerPageSectionSonarPictures.Name = "optLayout2PerPageSectionSonarPictures";
            this.optLayout2PerPageSectionSonarPictures.Size = new System.Drawing.Size(181, 29);
            this.optLayout2PerPageSectionSonarPictures.TabIndex = 2;
            this.optLayout2PerPageSectionSonarPictures.TabStop = true;
            this.optLayout2PerPageSectionSonarPictures.Text = "2 pictures / page";
            this.optLayout2PerPageSectionSonarPictures.UseVisualStyleBackColor = true;
            // 
            // grpBoxDetailsSectionSonarPictures
            // 
            this.grpBoxDetailsSectionSonarPictures.BackColor = System.Drawing.Color.Transparent;
            this.grpBoxDetailsSectionSonarPictures.Controls.Add(this.chkDetailsShowSonarChartSectionSonarPictures);
            this.grpBoxDetailsSectionSonarPictures.Location = new System.Drawing.Point(236, 186);
            this.grpBoxDetailsSectionSonarPictures.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.grpBoxDetailsSectionSonarPictures.Name = "grpBoxDetailsSectionSonarPictures";
            this.grpBoxDetailsSectionSonarPictures.Padding = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.grpBoxDetailsSectionSonarPictures.Size = new System.Drawing.Size(801, 72);
            this.grpBoxDetailsSectionSonarPictures.TabIndex = 105;
            this.grpBoxDetailsSectionSonarPictures.TabStop = false;
            this.grpBoxDetailsSectionSonarPictures.Text = "Details:";
            // 
            // chkDetailsShowSonarChartSectionSonarPictures
            // 
            this.chkDetailsShowSonarChartSectionSonarPictures.AutoSize = true;
            this.chkDetailsShowSonarChartSectionSonarPictures.Checked = true;
            this.chkDetailsShowSonarChartSectionSonarPictures.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDetailsShowSonarChartSectionSonarPictures.Location = new System.Drawing.Point(18, 31);
            this.chkDetailsShowSonarChartSectionSonarPictures.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.chkDetailsShowSonarChartSectionSonarPictures.Name = "chkDetailsShowSonarChartSectionSonarPictures";
            this.chkDetailsShowSonarChartSectionSonarPictures.Size = new System.Drawing.Size(190, 29);
            this.chkDetailsShowSonarChartSectionSonarPictures.TabIndex = 16;
            this.chkDetailsShowSonarChartSectionSonarPictures.Text = "Show sonar chart";
            this.chkDetailsShowSonarChartSectionSonarPictures.UseVisualStyleBackColor = true;
            // 
            // lblSectionSonarPictures
            // 
            this.lblSectionSonarPictures.AutoSize = true;
            this.lblSectionSonarPictures.Location = new System.Drawing.Point(1133, 44);
            this.lblSectionSonarPictures.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblSectionSonarPictures.Name = "lblSectionSonarPictures";
            this.lblSectionSonarPictures.Size = new System.Drawing.Size(201, 25);
            this.lblSectionSonarPictures.TabIndex = 104;
            this.lblSectionSonarPictures.Text = "SectionSonarPictures";
            this.lblSectionSonarPictures.Visible = false;
            // 
            // uTabPageNodeInspection
            // 
            this.uTabPageNodeInspection.Controls.Add(this.commonInspectionOptionsFormNode);
            this.uTabPageNodeInspection.Controls.Add(this.groupBoxWorkordersNodIns);
            this.uTabPageNodeInspection.Controls.Add(this.grpBoxSpecialsNodeInspection);
            this.uTabPageNodeInspection.Controls.Add(this.lblNodeInspection);
            this.uTabPageNodeInspection.Controls.Add(this.cmbReportFileNodeInspection);
            this.uTabPageNodeInspection.Controls.Add(this.lblReportFileNodeInspection);
            this.uTabPageNodeInspection.Controls.Add(this.grpBoxLayoutNodeInspection);
            this.uTabPageNodeInspection.Controls.Add(this.grpBoxObservationColorsNodeInspection);
            this.uTabPageNodeInspection.Location = new System.Drawing.Point(-10000, -10000);
            this.uTabPageNodeInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.uTabPageNodeInspection.Name = "uTabPageNodeInspection";
            this.uTabPageNodeInspection.Size = new System.Drawing.Size(1357, 1458);
            // 
            // groupBoxWorkordersNodIns
            // 
            this.groupBoxWorkordersNodIns.Controls.Add(this.chkWorkorderVariantNodIns);
            this.groupBoxWorkordersNodIns.Location = new System.Drawing.Point(236, 185);
            this.groupBoxWorkordersNodIns.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.groupBoxWorkordersNodIns.Name = "groupBoxWorkordersNodIns";
            this.groupBoxWorkordersNodIns.Padding = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.groupBoxWorkordersNodIns.Size = new System.Drawing.Size(801, 94);
            this.groupBoxWorkordersNodIns.TabIndex = 95;
            this.groupBoxWorkordersNodIns.TabStop = false;
            this.groupBoxWorkordersNodIns.Text = "Workorders";
            // 
            // chkWorkorderVariantNodIns
            // 
            this.chkWorkorderVariantNodIns.AutoSize = true;
            this.chkWorkorderVariantNodIns.Location = new System.Drawing.Point(18, 35);
            this.chkWorkorderVariantNodIns.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.chkWorkorderVariantNodIns.Name = "chkWorkorderVariantNodIns";
            this.chkWorkorderVariantNodIns.Size = new System.Drawing.Size(191, 29);
            this.chkWorkorderVariantNodIns.TabIndex = 0;
            this.chkWorkorderVariantNodIns.Text = "Print variant items";
            this.chkWorkorderVariantNodIns.UseVisualStyleBackColor = true;
            this.chkWorkorderVariantNodIns.Click += new System.EventHandler(this.chkWorkorderInvariantNodIns_Clicked);
            // 
            // grpBoxSpecialsNodeInspection
            // 
            this.grpBoxSpecialsNodeInspection.BackColor = System.Drawing.Color.Transparent;
            this.grpBoxSpecialsNodeInspection.Controls.Add(this.cbShowInspectionsStatusInTitleNode);
            this.grpBoxSpecialsNodeInspection.Location = new System.Drawing.Point(236, 290);
            this.grpBoxSpecialsNodeInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.grpBoxSpecialsNodeInspection.Name = "grpBoxSpecialsNodeInspection";
            this.grpBoxSpecialsNodeInspection.Padding = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.grpBoxSpecialsNodeInspection.Size = new System.Drawing.Size(801, 76);
            this.grpBoxSpecialsNodeInspection.TabIndex = 94;
            this.grpBoxSpecialsNodeInspection.TabStop = false;
            this.grpBoxSpecialsNodeInspection.Text = "Specials:";
            // 
            // cbShowInspectionsStatusInTitleNode
            // 
            this.cbShowInspectionsStatusInTitleNode.AutoSize = true;
            this.cbShowInspectionsStatusInTitleNode.Location = new System.Drawing.Point(18, 33);
            this.cbShowInspectionsStatusInTitleNode.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.cbShowInspectionsStatusInTitleNode.Name = "cbShowInspectionsStatusInTitleNode";
            this.cbShowInspectionsStatusInTitleNode.Size = new System.Drawing.Size(347, 29);
            this.cbShowInspectionsStatusInTitleNode.TabIndex = 86;
            this.cbShowInspectionsStatusInTitleNode.Text = "Show inspection status in report title";
            this.cbShowInspectionsStatusInTitleNode.UseVisualStyleBackColor = true;
            this.cbShowInspectionsStatusInTitleNode.CheckedChanged += new System.EventHandler(this.cbShowInspectionsStatusInTitle_CheckedChanged);
            // 
            // lblNodeInspection
            // 
            this.lblNodeInspection.AutoSize = true;
            this.lblNodeInspection.Location = new System.Drawing.Point(1133, 44);
            this.lblNodeInspection.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblNodeInspection.Name = "lblNodeInspection";
            this.lblNodeInspection.Size = new System.Drawing.Size(148, 25);
            this.lblNodeInspection.TabIndex = 93;
            this.lblNodeInspection.Text = "NodeInspection";
            this.lblNodeInspection.Visible = false;
            // 
            // cmbReportFileNodeInspection
            // 
            this.cmbReportFileNodeInspection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReportFileNodeInspection.FormattingEnabled = true;
            this.cmbReportFileNodeInspection.Location = new System.Drawing.Point(236, 30);
            this.cmbReportFileNodeInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.cmbReportFileNodeInspection.Name = "cmbReportFileNodeInspection";
            this.cmbReportFileNodeInspection.Size = new System.Drawing.Size(798, 32);
            this.cmbReportFileNodeInspection.Sorted = true;
            this.cmbReportFileNodeInspection.TabIndex = 83;
            this.cmbReportFileNodeInspection.SelectedIndexChanged += new System.EventHandler(this.cmbReportFileNodeInsp_SelectedIndexChanged);
            // 
            // lblReportFileNodeInspection
            // 
            this.lblReportFileNodeInspection.AutoSize = true;
            this.lblReportFileNodeInspection.Location = new System.Drawing.Point(70, 35);
            this.lblReportFileNodeInspection.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblReportFileNodeInspection.Name = "lblReportFileNodeInspection";
            this.lblReportFileNodeInspection.Size = new System.Drawing.Size(104, 25);
            this.lblReportFileNodeInspection.TabIndex = 82;
            this.lblReportFileNodeInspection.Text = "Report file:";
            // 
            // grpBoxLayoutNodeInspection
            // 
            this.grpBoxLayoutNodeInspection.BackColor = System.Drawing.Color.Transparent;
            this.grpBoxLayoutNodeInspection.Controls.Add(this.optLayoutLandscapeNodeInspection);
            this.grpBoxLayoutNodeInspection.Controls.Add(this.optLayoutPortraitNodeInspection);
            this.grpBoxLayoutNodeInspection.Location = new System.Drawing.Point(236, 74);
            this.grpBoxLayoutNodeInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.grpBoxLayoutNodeInspection.Name = "grpBoxLayoutNodeInspection";
            this.grpBoxLayoutNodeInspection.Padding = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.grpBoxLayoutNodeInspection.Size = new System.Drawing.Size(801, 109);
            this.grpBoxLayoutNodeInspection.TabIndex = 15;
            this.grpBoxLayoutNodeInspection.TabStop = false;
            this.grpBoxLayoutNodeInspection.Text = "Layout:";
            // 
            // optLayoutLandscapeNodeInspection
            // 
            this.optLayoutLandscapeNodeInspection.AutoSize = true;
            this.optLayoutLandscapeNodeInspection.Enabled = false;
            this.optLayoutLandscapeNodeInspection.Location = new System.Drawing.Point(18, 68);
            this.optLayoutLandscapeNodeInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.optLayoutLandscapeNodeInspection.Name = "optLayoutLandscapeNodeInspection";
            this.optLayoutLandscapeNodeInspection.Size = new System.Drawing.Size(134, 29);
            this.optLayoutLandscapeNodeInspection.TabIndex = 3;
            this.optLayoutLandscapeNodeInspection.Text = "Landscape";
            this.optLayoutLandscapeNodeInspection.UseVisualStyleBackColor = true;
            // 
            // optLayoutPortraitNodeInspection
            // 
            this.optLayoutPortraitNodeInspection.AutoSize = true;
            this.optLayoutPortraitNodeInspection.Checked = true;
            this.optLayoutPortraitNodeInspection.Location = new System.Drawing.Point(18, 31);
            this.optLayoutPortraitNodeInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.optLayoutPortraitNodeInspection.Name = "optLayoutPortraitNodeInspection";
            this.optLayoutPortraitNodeInspection.Size = new System.Drawing.Size(98, 29);
            this.optLayoutPortraitNodeInspection.TabIndex = 2;
            this.optLayoutPortraitNodeInspection.TabStop = true;
            this.optLayoutPortraitNodeInspection.Text = "Portrait";
            this.optLayoutPortraitNodeInspection.UseVisualStyleBackColor = true;
            // 
            // grpBoxObservationColorsNodeInspection
            // 
            this.grpBoxObservationColorsNodeInspection.BackColor = System.Drawing.Color.Transparent;
            this.grpBoxObservationColorsNodeInspection.Controls.Add(this.optObservationColorsCategoryColorsNodeInspection);
            this.grpBoxObservationColorsNodeInspection.Controls.Add(this.optObservationColorsGradedColorsNodeInspection);
            this.grpBoxObservationColorsNodeInspection.Controls.Add(this.optObservationColorsNoColorNodeInspection);
            this.grpBoxObservationColorsNodeInspection.Location = new System.Drawing.Point(236, 377);
            this.grpBoxObservationColorsNodeInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.grpBoxObservationColorsNodeInspection.Name = "grpBoxObservationColorsNodeInspection";
            this.grpBoxObservationColorsNodeInspection.Padding = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.grpBoxObservationColorsNodeInspection.Size = new System.Drawing.Size(801, 146);
            this.grpBoxObservationColorsNodeInspection.TabIndex = 96;
            this.grpBoxObservationColorsNodeInspection.TabStop = false;
            this.grpBoxObservationColorsNodeInspection.Text = "Observation Colors:";
            // 
            // optObservationColorsCategoryColorsNodeInspection
            // 
            this.optObservationColorsCategoryColorsNodeInspection.AutoSize = true;
            this.optObservationColorsCategoryColorsNodeInspection.Location = new System.Drawing.Point(18, 105);
            this.optObservationColorsCategoryColorsNodeInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.optObservationColorsCategoryColorsNodeInspection.Name = "optObservationColorsCategoryColorsNodeInspection";
            this.optObservationColorsCategoryColorsNodeInspection.Size = new System.Drawing.Size(179, 29);
            this.optObservationColorsCategoryColorsNodeInspection.TabIndex = 7;
            this.optObservationColorsCategoryColorsNodeInspection.Text = "Category Colors";
            this.optObservationColorsCategoryColorsNodeInspection.UseVisualStyleBackColor = true;
            this.optObservationColorsCategoryColorsNodeInspection.CheckedChanged += new System.EventHandler(this.optObservationColorsNodeInspection_CheckedChanged);
            // 
            // optObservationColorsGradedColorsNodeInspection
            // 
            this.optObservationColorsGradedColorsNodeInspection.AutoSize = true;
            this.optObservationColorsGradedColorsNodeInspection.Location = new System.Drawing.Point(18, 68);
            this.optObservationColorsGradedColorsNodeInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.optObservationColorsGradedColorsNodeInspection.Name = "optObservationColorsGradedColorsNodeInspection";
            this.optObservationColorsGradedColorsNodeInspection.Size = new System.Drawing.Size(164, 29);
            this.optObservationColorsGradedColorsNodeInspection.TabIndex = 6;
            this.optObservationColorsGradedColorsNodeInspection.Text = "Graded Colors";
            this.optObservationColorsGradedColorsNodeInspection.UseVisualStyleBackColor = true;
            this.optObservationColorsGradedColorsNodeInspection.CheckedChanged += new System.EventHandler(this.optObservationColorsNodeInspection_CheckedChanged);
            // 
            // optObservationColorsNoColorNodeInspection
            // 
            this.optObservationColorsNoColorNodeInspection.AutoSize = true;
            this.optObservationColorsNoColorNodeInspection.Location = new System.Drawing.Point(18, 31);
            this.optObservationColorsNoColorNodeInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.optObservationColorsNoColorNodeInspection.Name = "optObservationColorsNoColorNodeInspection";
            this.optObservationColorsNoColorNodeInspection.Size = new System.Drawing.Size(114, 29);
            this.optObservationColorsNoColorNodeInspection.TabIndex = 5;
            this.optObservationColorsNoColorNodeInspection.Text = "No Color";
            this.optObservationColorsNoColorNodeInspection.UseVisualStyleBackColor = true;
            this.optObservationColorsNoColorNodeInspection.CheckedChanged += new System.EventHandler(this.optObservationColorsNodeInspection_CheckedChanged);
            // 
            // uTabPageNode2DSketch
            // 
            this.uTabPageNode2DSketch.Controls.Add(this.grpBoxDetailsNode2DSketch);
            this.uTabPageNode2DSketch.Controls.Add(this.lblNode2DSketch);
            this.uTabPageNode2DSketch.Controls.Add(this.cmbReportFileNode2DSketch);
            this.uTabPageNode2DSketch.Controls.Add(this.lblReportFileNode2DSketch);
            this.uTabPageNode2DSketch.Location = new System.Drawing.Point(-10000, -10000);
            this.uTabPageNode2DSketch.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.uTabPageNode2DSketch.Name = "uTabPageNode2DSketch";
            this.uTabPageNode2DSketch.Size = new System.Drawing.Size(1357, 1458);
            // 
            // grpBoxDetailsNode2DSketch
            // 
            this.grpBoxDetailsNode2DSketch.BackColor = System.Drawing.Color.Transparent;
            this.grpBoxDetailsNode2DSketch.Controls.Add(this.chkDetailsForceSketchDrawNode2DSketch);
            this.grpBoxDetailsNode2DSketch.Location = new System.Drawing.Point(236, 79);
            this.grpBoxDetailsNode2DSketch.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.grpBoxDetailsNode2DSketch.Name = "grpBoxDetailsNode2DSketch";
            this.grpBoxDetailsNode2DSketch.Padding = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.grpBoxDetailsNode2DSketch.Size = new System.Drawing.Size(801, 72);
            this.grpBoxDetailsNode2DSketch.TabIndex = 97;
            this.grpBoxDetailsNode2DSketch.TabStop = false;
            this.grpBoxDetailsNode2DSketch.Text = "Details:";
            // 
            // chkDetailsForceSketchDrawNode2DSketch
            // 
            this.chkDetailsForceSketchDrawNode2DSketch.AutoSize = true;
            this.chkDetailsForceSketchDrawNode2DSketch.Location = new System.Drawing.Point(18, 31);
            this.chkDetailsForceSketchDrawNode2DSketch.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.chkDetailsForceSketchDrawNode2DSketch.MinimumSize = new System.Drawing.Size(550, 0);
            this.chkDetailsForceSketchDrawNode2DSketch.Name = "chkDetailsForceSketchDrawNode2DSketch";
            this.chkDetailsForceSketchDrawNode2DSketch.Size = new System.Drawing.Size(550, 29);
            this.chkDetailsForceSketchDrawNode2DSketch.TabIndex = 16;
            this.chkDetailsForceSketchDrawNode2DSketch.Text = "Draw even when no manhole parts exist";
            this.chkDetailsForceSketchDrawNode2DSketch.UseVisualStyleBackColor = true;
            // 
            // lblNode2DSketch
            // 
            this.lblNode2DSketch.AutoSize = true;
            this.lblNode2DSketch.Location = new System.Drawing.Point(1133, 44);
            this.lblNode2DSketch.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblNode2DSketch.Name = "lblNode2DSketch";
            this.lblNode2DSketch.Size = new System.Drawing.Size(145, 25);
            this.lblNode2DSketch.TabIndex = 96;
            this.lblNode2DSketch.Text = "Node2DSketch";
            this.lblNode2DSketch.Visible = false;
            // 
            // cmbReportFileNode2DSketch
            // 
            this.cmbReportFileNode2DSketch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReportFileNode2DSketch.FormattingEnabled = true;
            this.cmbReportFileNode2DSketch.Location = new System.Drawing.Point(236, 30);
            this.cmbReportFileNode2DSketch.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.cmbReportFileNode2DSketch.Name = "cmbReportFileNode2DSketch";
            this.cmbReportFileNode2DSketch.Size = new System.Drawing.Size(798, 32);
            this.cmbReportFileNode2DSketch.Sorted = true;
            this.cmbReportFileNode2DSketch.TabIndex = 95;
            // 
            // lblReportFileNode2DSketch
            // 
            this.lblReportFileNode2DSketch.AutoSize = true;
            this.lblReportFileNode2DSketch.Location = new System.Drawing.Point(70, 35);
            this.lblReportFileNode2DSketch.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblReportFileNode2DSketch.Name = "lblReportFileNode2DSketch";
            this.lblReportFileNode2DSketch.Size = new System.Drawing.Size(104, 25);
            this.lblReportFileNode2DSketch.TabIndex = 94;
            this.lblReportFileNode2DSketch.Text = "Report file:";
            // 
            // uTabPageNodePictures
            // 
            this.uTabPageNodePictures.Controls.Add(this.lblNodePictures);
            this.uTabPageNodePictures.Controls.Add(this.cmbReportFileNodePictures);
            this.uTabPageNodePictures.Controls.Add(this.lblReportFileNodePictures);
            this.uTabPageNodePictures.Controls.Add(this.grpBoxDetailsNodePictures);
            this.uTabPageNodePictures.Controls.Add(this.grpBoxLayoutNodePictures);
            this.uTabPageNodePictures.Location = new System.Drawing.Point(-10000, -10000);
            this.uTabPageNodePictures.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.uTabPageNodePictures.Name = "uTabPageNodePictures";
            this.uTabPageNodePictures.Size = new System.Drawing.Size(1357, 1458);
            // 
            // lblNodePictures
            // 
            this.lblNodePictures.AutoSize = true;
            this.lblNodePictures.Location = new System.Drawing.Point(1133, 44);
            this.lblNodePictures.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblNodePictures.Name = "lblNodePictures";
            this.lblNodePictures.Size = new System.Drawing.Size(129, 25);
            this.lblNodePictures.TabIndex = 94;
            this.lblNodePictures.Text = "NodePictures";
            this.lblNodePictures.Visible = false;
            // 
            // cmbReportFileNodePictures
            // 
            this.cmbReportFileNodePictures.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReportFileNodePictures.FormattingEnabled = true;
            this.cmbReportFileNodePictures.Location = new System.Drawing.Point(236, 30);
            this.cmbReportFileNodePictures.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.cmbReportFileNodePictures.Name = "cmbReportFileNodePictures";
            this.cmbReportFileNodePictures.Size = new System.Drawing.Size(798, 32);
            this.cmbReportFileNodePictures.Sorted = true;
            this.cmbReportFileNodePictures.TabIndex = 85;
            // 
            // lblReportFileNodePictures
            // 
            this.lblReportFileNodePictures.AutoSize = true;
            this.lblReportFileNodePictures.Location = new System.Drawing.Point(70, 35);
            this.lblReportFileNodePictures.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblReportFileNodePictures.Name = "lblReportFileNodePictures";
            this.lblReportFileNodePictures.Size = new System.Drawing.Size(104, 25);
            this.lblReportFileNodePictures.TabIndex = 84;
            this.lblReportFileNodePictures.Text = "Report file:";
            // 
            // grpBoxDetailsNodePictures
            // 
            this.grpBoxDetailsNodePictures.BackColor = System.Drawing.Color.Transparent;
            this.grpBoxDetailsNodePictures.Controls.Add(this.lblPictureNrNodePictures);
            this.grpBoxDetailsNodePictures.Controls.Add(this.chkDetailsObsremarksNodePictures);
            this.grpBoxDetailsNodePictures.Controls.Add(this.cmbPictureNrFormatNodePictures);
            this.grpBoxDetailsNodePictures.Location = new System.Drawing.Point(236, 223);
            this.grpBoxDetailsNodePictures.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.grpBoxDetailsNodePictures.Name = "grpBoxDetailsNodePictures";
            this.grpBoxDetailsNodePictures.Padding = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.grpBoxDetailsNodePictures.Size = new System.Drawing.Size(801, 109);
            this.grpBoxDetailsNodePictures.TabIndex = 17;
            this.grpBoxDetailsNodePictures.TabStop = false;
            this.grpBoxDetailsNodePictures.Text = "Details:";
            // 
            // lblPictureNrNodePictures
            // 
            this.lblPictureNrNodePictures.AutoSize = true;
            this.lblPictureNrNodePictures.Location = new System.Drawing.Point(50, 35);
            this.lblPictureNrNodePictures.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblPictureNrNodePictures.Name = "lblPictureNrNodePictures";
            this.lblPictureNrNodePictures.Size = new System.Drawing.Size(143, 25);
            this.lblPictureNrNodePictures.TabIndex = 22;
            this.lblPictureNrNodePictures.Text = "Picture number";
            // 
            // chkDetailsObsremarksNodePictures
            // 
            this.chkDetailsObsremarksNodePictures.AutoSize = true;
            this.chkDetailsObsremarksNodePictures.Checked = true;
            this.chkDetailsObsremarksNodePictures.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDetailsObsremarksNodePictures.Location = new System.Drawing.Point(18, 68);
            this.chkDetailsObsremarksNodePictures.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.chkDetailsObsremarksNodePictures.Name = "chkDetailsObsremarksNodePictures";
            this.chkDetailsObsremarksNodePictures.Size = new System.Drawing.Size(219, 29);
            this.chkDetailsObsremarksNodePictures.TabIndex = 19;
            this.chkDetailsObsremarksNodePictures.Text = "Observation remarks";
            this.chkDetailsObsremarksNodePictures.UseVisualStyleBackColor = true;
            // 
            // cmbPictureNrFormatNodePictures
            // 
            this.cmbPictureNrFormatNodePictures.DisplayMember = "Value";
            this.cmbPictureNrFormatNodePictures.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPictureNrFormatNodePictures.FormattingEnabled = true;
            this.cmbPictureNrFormatNodePictures.Location = new System.Drawing.Point(273, 30);
            this.cmbPictureNrFormatNodePictures.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.cmbPictureNrFormatNodePictures.Name = "cmbPictureNrFormatNodePictures";
            this.cmbPictureNrFormatNodePictures.Size = new System.Drawing.Size(202, 32);
            this.cmbPictureNrFormatNodePictures.TabIndex = 18;
            this.cmbPictureNrFormatNodePictures.ValueMember = "Key";
            // 
            // grpBoxLayoutNodePictures
            // 
            this.grpBoxLayoutNodePictures.BackColor = System.Drawing.Color.Transparent;
            this.grpBoxLayoutNodePictures.Controls.Add(this.optLayout6PerPageNodePictures);
            this.grpBoxLayoutNodePictures.Controls.Add(this.optLayout4PerPageNodePictures);
            this.grpBoxLayoutNodePictures.Controls.Add(this.optLayout2PerPageNodePictures);
            this.grpBoxLayoutNodePictures.Location = new System.Drawing.Point(236, 74);
            this.grpBoxLayoutNodePictures.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.grpBoxLayoutNodePictures.Name = "grpBoxLayoutNodePictures";
            this.grpBoxLayoutNodePictures.Padding = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.grpBoxLayoutNodePictures.Size = new System.Drawing.Size(801, 146);
            this.grpBoxLayoutNodePictures.TabIndex = 15;
            this.grpBoxLayoutNodePictures.TabStop = false;
            this.grpBoxLayoutNodePictures.Text = "Layout:";
            // 
            // optLayout6PerPageNodePictures
            // 
            this.optLayout6PerPageNodePictures.AutoSize = true;
            this.optLayout6PerPageNodePictures.Location = new System.Drawing.Point(18, 105);
            this.optLayout6PerPageNodePictures.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.optLayout6PerPageNodePictures.Name = "optLayout6PerPageNodePictures";
            this.optLayout6PerPageNodePictures.Size = new System.Drawing.Size(181, 29);
            this.optLayout6PerPageNodePictures.TabIndex = 5;
            this.optLayout6PerPageNodePictures.Text = "6 pictures / page";
            this.optLayout6PerPageNodePictures.UseVisualStyleBackColor = true;
            // 
            // optLayout4PerPageNodePictures
            // 
            this.optLayout4PerPageNodePictures.AutoSize = true;
            this.optLayout4PerPageNodePictures.Location = new System.Drawing.Point(18, 68);
            this.optLayout4PerPageNodePictures.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.optLayout4PerPageNodePictures.Name = "optLayout4PerPageNodePictures";
            this.optLayout4PerPageNodePictures.Size = new System.Drawing.Size(181, 29);
            this.optLayout4PerPageNodePictures.TabIndex = 3;
            this.optLayout4PerPageNodePictures.Text = "4 pictures / page";
            this.optLayout4PerPageNodePictures.UseVisualStyleBackColor = true;
            // 
            // optLayout2PerPageNodePictures
            // 
            this.optLayout2PerPageNodePictures.AutoSize = true;
            this.optLayout2PerPageNodePictures.Checked = true;
            this.optLayout2PerPageNodePictures.Location = new System.Drawing.Point(18, 31);
            this.optLayout2PerPageNodePictures.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.optLayout2PerPageNodePictures.Name = "optLayout2PerPageNodePictures";
            this.optLayout2PerPageNodePictures.Size = new System.Drawing.Size(181, 29);
            this.optLayout2PerPageNodePictures.TabIndex = 2;
            this.optLayout2PerPageNodePictures.TabStop = true;
            this.optLayout2PerPageNodePictures.Text = "2 pictures / page";
            this.optLayout2PerPageNodePictures.UseVisualStyleBackColor = true;
            // 
            // uTabPageNodeDrawings
            // 
            this.uTabPageNodeDrawings.Controls.Add(this.lblNodeDrawings);
            this.uTabPageNodeDrawings.Controls.Add(this.cmbReportFileNodeDrawings);
            this.uTabPageNodeDrawings.Controls.Add(this.lblReportFileNodeDrawings);            
            this.uTabPageNodeDrawings.Location = new System.Drawing.Point(-10000, -10000);
            this.uTabPageNodeDrawings.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.uTabPageNodeDrawings.Name = "uTabPageNodeDrawings";
            this.uTabPageNodeDrawings.Size = new System.Drawing.Size(1357, 1458);
            // 
            // lblNodeDrawings
            // 
            this.lblNodeDrawings.AutoSize = true;
            this.lblNodeDrawings.Location = new System.Drawing.Point(1133, 44);
            this.lblNodeDrawings.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblNodeDrawings.Name = "lblNodeDrawings";
            this.lblNodeDrawings.Size = new System.Drawing.Size(140, 25);
            this.lblNodeDrawings.TabIndex = 95;
            this.lblNodeDrawings.Text = "NodeDrawings";
            this.lblNodeDrawings.Visible = false;
            // 
            // cmbReportFileNodeDrawings
            // 
            this.cmbReportFileNodeDrawings.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReportFileNodeDrawings.FormattingEnabled = true;
            this.cmbReportFileNodeDrawings.Location = new System.Drawing.Point(236, 30);
            this.cmbReportFileNodeDrawings.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.cmbReportFileNodeDrawings.Name = "cmbReportFileNodeDrawings";
            this.cmbReportFileNodeDrawings.Size = new System.Drawing.Size(798, 32);
            this.cmbReportFileNodeDrawings.Sorted = true;
            this.cmbReportFileNodeDrawings.TabIndex = 87;
            // 
            // lblReportFileNodeDrawings
            // 
            this.lblReportFileNodeDrawings.AutoSize = true;
            this.lblReportFileNodeDrawings.Location = new System.Drawing.Point(70, 35);
            this.lblReportFileNodeDrawings.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblReportFileNodeDrawings.Name = "lblReportFileNodeDrawings";
            this.lblReportFileNodeDrawings.Size = new System.Drawing.Size(104, 25);
            this.lblReportFileNodeDrawings.TabIndex = 86;
            this.lblReportFileNodeDrawings.Text = "Report file:";
            // 
            // uTabPageLateralInspection
            // 
            this.uTabPageLateralInspection.AutoScroll = true;
            this.uTabPageLateralInspection.Controls.Add(this.commonInspectionOptionsFormLateral);
            this.uTabPageLateralInspection.Controls.Add(this.grpBoxWorkordersLateralInspection);
            this.uTabPageLateralInspection.Controls.Add(this.grpBoxObservationColorsLateralInspection);
            this.uTabPageLateralInspection.Controls.Add(this.grpBoxPictureLateralInspection);
            this.uTabPageLateralInspection.Controls.Add(this.grpBoxLayoutLateralInspection);
            this.uTabPageLateralInspection.Controls.Add(this.grpBoxTimeCodeLateralInspection);
            this.uTabPageLateralInspection.Controls.Add(this.grpBoxShowLateralInspection);
            this.uTabPageLateralInspection.Controls.Add(this.lblLateralInspection);
            this.uTabPageLateralInspection.Controls.Add(this.cmbReportFileLateralInspection);
            this.uTabPageLateralInspection.Controls.Add(this.lblReportFileLateralInspection);
            this.uTabPageLateralInspection.Controls.Add(this.gpBoxSpecialsLateralInspection);
            this.uTabPageLateralInspection.Controls.Add(this.grpBoxDetailsLateralInspection);
            this.uTabPageLateralInspection.Controls.Add(this.grpBoxPipeStartLateralInspection);
            this.uTabPageLateralInspection.Controls.Add(this.grpBoxScaleLateralInspection);
            this.uTabPageLateralInspection.Controls.Add(this.btnSetLateralTypeColor);
            this.uTabPageLateralInspection.Location = new System.Drawing.Point(-10000, -10000);
            this.uTabPageLateralInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.uTabPageLateralInspection.Name = "uTabPageLateralInspection";
            this.uTabPageLateralInspection.Size = new System.Drawing.Size(1357, 1458);
            // 
            // grpBoxWorkordersLateralInspection
            // 
            this.grpBoxWorkordersLateralInspection.BackColor = System.Drawing.Color.Transparent;
            this.grpBoxWorkordersLateralInspection.Controls.Add(this.chkWorkorderVariantLatIns);
            this.grpBoxWorkordersLateralInspection.Controls.Add(this.grpBoxWOVariantOnGraphLateralInspection);
            this.grpBoxWorkordersLateralInspection.Controls.Add(this.chkWorkordersLateralInspection);
            this.grpBoxWorkordersLateralInspection.Controls.Add(this.chkWorkorderLateralHideCost);
            this.grpBoxWorkordersLateralInspection.Location = new System.Drawing.Point(236, 578);
            this.grpBoxWorkordersLateralInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.grpBoxWorkordersLateralInspection.Name = "grpBoxWorkordersLateralInspection";
            this.grpBoxWorkordersLateralInspection.Padding = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.grpBoxWorkordersLateralInspection.Size = new System.Drawing.Size(550, 138);
            this.grpBoxWorkordersLateralInspection.TabIndex = 23;
            this.grpBoxWorkordersLateralInspection.TabStop = false;
            // 
            // chkWorkorderVariantLatIns
            // 
            this.chkWorkorderVariantLatIns.AutoSize = true;
            this.chkWorkorderVariantLatIns.Location = new System.Drawing.Point(11, 96);
            this.chkWorkorderVariantLatIns.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.chkWorkorderVariantLatIns.Name = "chkWorkorderVariantLatIns";
            this.chkWorkorderVariantLatIns.Size = new System.Drawing.Size(191, 29);
            this.chkWorkorderVariantLatIns.TabIndex = 23;
            this.chkWorkorderVariantLatIns.Text = "Print variant items";
            this.chkWorkorderVariantLatIns.UseVisualStyleBackColor = true;
            this.chkWorkorderVariantLatIns.Click += new System.EventHandler(this.chkWorkorderVariantLatIns_Clicked);
            // 
            // grpBoxWOVariantOnGraphLateralInspection
            // 
            this.grpBoxWOVariantOnGraphLateralInspection.Controls.Add(this.cmbWOVariantLateralInspection);
            this.grpBoxWOVariantOnGraphLateralInspection.Location = new System.Drawing.Point(235, 18);
            this.grpBoxWOVariantOnGraphLateralInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.grpBoxWOVariantOnGraphLateralInspection.Name = "grpBoxWOVariantOnGraphLateralInspection";
            this.grpBoxWOVariantOnGraphLateralInspection.Padding = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.grpBoxWOVariantOnGraphLateralInspection.Size = new System.Drawing.Size(304, 92);
            this.grpBoxWOVariantOnGraphLateralInspection.TabIndex = 22;
            this.grpBoxWOVariantOnGraphLateralInspection.TabStop = false;
            this.grpBoxWOVariantOnGraphLateralInspection.Text = "Show on graph";
            // 
            // cmbWOVariantLateralInspection
            // 
            this.cmbWOVariantLateralInspection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWOVariantLateralInspection.FormattingEnabled = true;
            this.cmbWOVariantLateralInspection.Location = new System.Drawing.Point(11, 35);
            this.cmbWOVariantLateralInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.cmbWOVariantLateralInspection.Name = "cmbWOVariantLateralInspection";
            this.cmbWOVariantLateralInspection.Size = new System.Drawing.Size(281, 32);
            this.cmbWOVariantLateralInspection.TabIndex = 21;
            // 
            // chkWorkordersLateralInspection
            // 
            this.chkWorkordersLateralInspection.AutoSize = true;
            this.chkWorkordersLateralInspection.Location = new System.Drawing.Point(11, 18);
            this.chkWorkordersLateralInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.chkWorkordersLateralInspection.Name = "chkWorkordersLateralInspection";
            this.chkWorkordersLateralInspection.Size = new System.Drawing.Size(140, 29);
            this.chkWorkordersLateralInspection.TabIndex = 21;
            this.chkWorkordersLateralInspection.Text = "Workorders";
            this.chkWorkordersLateralInspection.UseVisualStyleBackColor = true;
            this.chkWorkordersLateralInspection.CheckedChanged += new System.EventHandler(this.CheckedChanged_UpdateStateUI);
            // 
            // chkWorkorderLateralHideCost
            // 
            this.chkWorkorderLateralHideCost.AutoSize = true;
            this.chkWorkorderLateralHideCost.Location = new System.Drawing.Point(11, 57);
            this.chkWorkorderLateralHideCost.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.chkWorkorderLateralHideCost.Name = "chkWorkorderLateralHideCost";
            this.chkWorkorderLateralHideCost.Size = new System.Drawing.Size(119, 29);
            this.chkWorkorderLateralHideCost.TabIndex = 21;
            this.chkWorkorderLateralHideCost.Text = "Hide cost";
            this.chkWorkorderLateralHideCost.UseVisualStyleBackColor = true;
            // 
            // grpBoxObservationColorsLateralInspection
            // 
            this.grpBoxObservationColorsLateralInspection.BackColor = System.Drawing.Color.Transparent;
            this.grpBoxObservationColorsLateralInspection.Controls.Add(this.optObservationColorsCategoryColorsLateralInspection);
            this.grpBoxObservationColorsLateralInspection.Controls.Add(this.optObservationColorsGradedColorsLateralInspection);
            this.grpBoxObservationColorsLateralInspection.Controls.Add(this.optObservationColorsNoColorLateralInspection);
            this.grpBoxObservationColorsLateralInspection.Location = new System.Drawing.Point(823, 329);
            this.grpBoxObservationColorsLateralInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.grpBoxObservationColorsLateralInspection.Name = "grpBoxObservationColorsLateralInspection";
            this.grpBoxObservationColorsLateralInspection.Padding = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.grpBoxObservationColorsLateralInspection.Size = new System.Drawing.Size(475, 151);
            this.grpBoxObservationColorsLateralInspection.TabIndex = 98;
            this.grpBoxObservationColorsLateralInspection.TabStop = false;
            this.grpBoxObservationColorsLateralInspection.Text = "Observation Colors:";
            // 
            // optObservationColorsCategoryColorsLateralInspection
            // 
            this.optObservationColorsCategoryColorsLateralInspection.AutoSize = true;
            this.optObservationColorsCategoryColorsLateralInspection.Location = new System.Drawing.Point(18, 105);
            this.optObservationColorsCategoryColorsLateralInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.optObservationColorsCategoryColorsLateralInspection.Name = "optObservationColorsCategoryColorsLateralInspection";
            this.optObservationColorsCategoryColorsLateralInspection.Size = new System.Drawing.Size(179, 29);
            this.optObservationColorsCategoryColorsLateralInspection.TabIndex = 7;
            this.optObservationColorsCategoryColorsLateralInspection.Text = "Category Colors";
            this.optObservationColorsCategoryColorsLateralInspection.UseVisualStyleBackColor = true;
            this.optObservationColorsCategoryColorsLateralInspection.CheckedChanged += new System.EventHandler(this.optObservationColorsLateralInspection_CheckedChanged);
            // 
            // optObservationColorsGradedColorsLateralInspection
            // 
            this.optObservationColorsGradedColorsLateralInspection.AutoSize = true;
            this.optObservationColorsGradedColorsLateralInspection.Location = new System.Drawing.Point(18, 68);
            this.optObservationColorsGradedColorsLateralInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.optObservationColorsGradedColorsLateralInspection.Name = "optObservationColorsGradedColorsLateralInspection";
            this.optObservationColorsGradedColorsLateralInspection.Size = new System.Drawing.Size(164, 29);
            this.optObservationColorsGradedColorsLateralInspection.TabIndex = 6;
            this.optObservationColorsGradedColorsLateralInspection.Text = "Graded Colors";
            this.optObservationColorsGradedColorsLateralInspection.UseVisualStyleBackColor = true;
            this.optObservationColorsGradedColorsLateralInspection.CheckedChanged += new System.EventHandler(this.optObservationColorsLateralInspection_CheckedChanged);
            // 
            // optObservationColorsNoColorLateralInspection
            // 
            this.optObservationColorsNoColorLateralInspection.AutoSize = true;
            this.optObservationColorsNoColorLateralInspection.Location = new System.Drawing.Point(18, 31);
            this.optObservationColorsNoColorLateralInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.optObservationColorsNoColorLateralInspection.Name = "optObservationColorsNoColorLateralInspection";
            this.optObservationColorsNoColorLateralInspection.Size = new System.Drawing.Size(114, 29);
            this.optObservationColorsNoColorLateralInspection.TabIndex = 5;
            this.optObservationColorsNoColorLateralInspection.Text = "No Color";
            this.optObservationColorsNoColorLateralInspection.UseVisualStyleBackColor = true;
            this.optObservationColorsNoColorLateralInspection.CheckedChanged += new System.EventHandler(this.optObservationColorsLateralInspection_CheckedChanged);
            // 
            // grpBoxPictureLateralInspection
            // 
            this.grpBoxPictureLateralInspection.BackColor = System.Drawing.Color.Transparent;
            this.grpBoxPictureLateralInspection.Controls.Add(this.cmbPictureNrFormatLateralInspection);
            this.grpBoxPictureLateralInspection.Controls.Add(this.lblPictureNrLateralInspection);
            this.grpBoxPictureLateralInspection.Controls.Add(this.chkDetailsPictureLateralInspection);
            this.grpBoxPictureLateralInspection.Location = new System.Drawing.Point(823, 613);
            this.grpBoxPictureLateralInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.grpBoxPictureLateralInspection.Name = "grpBoxPictureLateralInspection";
            this.grpBoxPictureLateralInspection.Padding = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.grpBoxPictureLateralInspection.Size = new System.Drawing.Size(475, 111);
            this.grpBoxPictureLateralInspection.TabIndex = 22;
            this.grpBoxPictureLateralInspection.TabStop = false;
            // 
            // cmbPictureNrFormatLateralInspection
            // 
            this.cmbPictureNrFormatLateralInspection.DisplayMember = "Value";
            this.cmbPictureNrFormatLateralInspection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPictureNrFormatLateralInspection.FormattingEnabled = true;
            this.cmbPictureNrFormatLateralInspection.Location = new System.Drawing.Point(198, 55);
            this.cmbPictureNrFormatLateralInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.cmbPictureNrFormatLateralInspection.Name = "cmbPictureNrFormatLateralInspection";
            this.cmbPictureNrFormatLateralInspection.Size = new System.Drawing.Size(226, 32);
            this.cmbPictureNrFormatLateralInspection.TabIndex = 19;
            this.cmbPictureNrFormatLateralInspection.ValueMember = "Key";
            // 
            // lblPictureNrLateralInspection
            // 
            this.lblPictureNrLateralInspection.AutoSize = true;
            this.lblPictureNrLateralInspection.Location = new System.Drawing.Point(42, 61);
            this.lblPictureNrLateralInspection.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblPictureNrLateralInspection.Name = "lblPictureNrLateralInspection";
            this.lblPictureNrLateralInspection.Size = new System.Drawing.Size(143, 25);
            this.lblPictureNrLateralInspection.TabIndex = 21;
            this.lblPictureNrLateralInspection.Text = "Picture number";
            // 
            // chkDetailsPictureLateralInspection
            // 
            this.chkDetailsPictureLateralInspection.AutoSize = true;
            this.chkDetailsPictureLateralInspection.Checked = true;
            this.chkDetailsPictureLateralInspection.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDetailsPictureLateralInspection.Location = new System.Drawing.Point(11, 18);
            this.chkDetailsPictureLateralInspection.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.chkDetailsPictureLateralInspection.Name = "chkDetailsPictureLateralInspection";
            this.chkDetailsPictureLateralInspection.Size = new System.Drawing.Size(144, 29);
            this.chkDetailsPictureLateralInspection.TabIndex = 13;
            this.chkDetailsPictureLateralInspection.Text = "Picture label";
            this.chkDetailsPictureLateralInspection.UseVisualStyleBackColor = true;
            this.chkDetailsPictureLateralInspection.CheckedChanged += new System.EventHandler(this.CheckedChanged_UpdateStateUI);
            // 
            // grpBoxLayoutLateralInspection
            // 
            this.grpBoxLayoutLateralInspection.BackColor = System.Drawing.Color.Transparent;
            this.grpBoxLayoutLateralInspection.Controls.Add(this.optLayoutListLateralInspection);
            this.grpBoxLayoutLateralInspection.Controls.Add(this.optLayoutGraphicalLateralInspection);
        }

    }
}
