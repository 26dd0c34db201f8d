/*
 * Sets layout, text and event handlers for the report form's filter, selection and output
 * controls, its status strip, a four-group explorer bar, and four tab controls whose tabs are
 * bound to pages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.Net;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting.Base;
using TORLATIX.ValvaRia.Template;
using TORLATIX.Core_VX;
using System.Runtime.CompilerServices;

namespace TORLATIX.ValvaRia.Reporting.UI
{
  /// <summary>
  /// Form for handling the reports of the application
  /// </summary>
  public partial class ReportCenter : Form
  {
    #region private Methods
    /// <summary>
    /// The tab and group objects are locals, so later code can reach them only through the Tabs or
    /// Groups collections they are added to.
    /// </summary>
    private void InitializeComponentPart8()
    {
      Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
      Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup2 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
      Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup3 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
      Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup4 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab(true);
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab22 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab23 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab24 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab26 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab27 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab31 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab32 = new Infragistics.Win.UltraWinTabControl.UltraTab(true);
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab33 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab35 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab36 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab37 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab38 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab39 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab40 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab41 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab42 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab43 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab44 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab45 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab46 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab47 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab48 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab49 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab50 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab51 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab52 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab53 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab54 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab55 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab56 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab57 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab58 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab59 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab60 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab61 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab62 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab63 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab64 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab65 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab66 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab67 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab68 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab69 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab70 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab71 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab72 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab73 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab74 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab75 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab77 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab76 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab8 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab9 = new Infragistics.Win.UltraWinTabControl.UltraTab();

      cbxDateFilter.BackColor = Color.Transparent;
      cbxDateFilter.Location = new System.Drawing.Point(15, 30);
      cbxDateFilter.Margin = new System.Windows.Forms.Padding(6);
      cbxDateFilter.Name = "cbxDateFilter";
      cbxDateFilter.Size = new System.Drawing.Size(126, 29);
      cbxDateFilter.TabIndex = 16;
      cbxDateFilter.Text = "Date Filter";
      cbxDateFilter.UseVisualStyleBackColor = false;
      cbxDateFilter.CheckedChanged += new System.EventHandler(cbxDateFilter_CheckedChanged);
      // 
      // lblDateEnd
      // 
      lblDateEnd.AutoSize = true;
      lblDateEnd.BackColor = Color.Transparent;
      lblDateEnd.Enabled = false;
      lblDateEnd.Location = new System.Drawing.Point(11, 129);
      lblDateEnd.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
      lblDateEnd.Name = "lblDateEnd";
      lblDateEnd.Size = new System.Drawing.Size(184, 25);
      lblDateEnd.TabIndex = 30;
      lblDateEnd.Text = "Inspection End date";
      // 
      // lblDateStart
      // 
      lblDateStart.AutoSize = true;
      lblDateStart.BackColor = Color.Transparent;
      lblDateStart.Enabled = false;
      lblDateStart.Location = new System.Drawing.Point(11, 81);
      lblDateStart.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
      lblDateStart.Name = "lblDateStart";
      lblDateStart.Size = new System.Drawing.Size(190, 25);
      lblDateStart.TabIndex = 29;
      lblDateStart.Text = "Inspection Start date";
      // 
      // datePickerEnd
      // 
      datePickerEnd.CustomFormat = "yyyy-MM-dd";
      datePickerEnd.Enabled = false;
      datePickerEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      datePickerEnd.Location = new System.Drawing.Point(226, 122);
      datePickerEnd.Margin = new System.Windows.Forms.Padding(6);
      datePickerEnd.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
      datePickerEnd.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
      datePickerEnd.Name = "datePickerEnd";
      datePickerEnd.Size = new System.Drawing.Size(160, 29);
      datePickerEnd.TabIndex = 28;
      datePickerEnd.ValueChanged += new System.EventHandler(datePickerEnd_ValueChanged);
      // 
      // datePickerStart
      // 
      datePickerStart.CustomFormat = "yyyy-MM-dd";
      datePickerStart.Enabled = false;
      datePickerStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      datePickerStart.Location = new System.Drawing.Point(226, 74);
      datePickerStart.Margin = new System.Windows.Forms.Padding(6);
      datePickerStart.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
      datePickerStart.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
      datePickerStart.Name = "datePickerStart";
      datePickerStart.Size = new System.Drawing.Size(160, 29);
      datePickerStart.TabIndex = 27;
      datePickerStart.ValueChanged += new System.EventHandler(datePickerStart_ValueChanged);
      // 
      // btnInformation
      // 
      btnInformation.Enabled = false;
      btnInformation.Image = global::TORLATIX.ValvaRia.Reporting.UI.Properties.Resources.general_information_grey_32x32;
      btnInformation.Location = new System.Drawing.Point(682, 81);
      btnInformation.Margin = new System.Windows.Forms.Padding(6);
      btnInformation.Name = "btnInformation";
      btnInformation.Size = new System.Drawing.Size(156, 74);
      btnInformation.TabIndex = 32;
      btnInformation.UseVisualStyleBackColor = true;
      btnInformation.Click += new System.EventHandler(btnInformation_Click);
      // 
      // btnPrintingSettings
      // 
      btnPrintingSettings.Image = global::TORLATIX.ValvaRia.Reporting.UI.Properties.Resources.general_settings_cog_32x32;
      btnPrintingSettings.Location = new System.Drawing.Point(682, 279);
      btnPrintingSettings.Margin = new System.Windows.Forms.Padding(6);
      btnPrintingSettings.Name = "btnPrintingSettings";
      btnPrintingSettings.Size = new System.Drawing.Size(156, 74);
      btnPrintingSettings.TabIndex = 31;
      btnPrintingSettings.UseVisualStyleBackColor = true;
      btnPrintingSettings.Click += new System.EventHandler(btnPrintingSettings_Click);
      // 
      // btnWebReporting
      // 
      btnWebReporting.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      btnWebReporting.Location = new System.Drawing.Point(853, 188);
      btnWebReporting.Margin = new System.Windows.Forms.Padding(6);
      btnWebReporting.Name = "btnWebReporting";
      btnWebReporting.Size = new System.Drawing.Size(26, 50);
      btnWebReporting.TabIndex = 25;
      btnWebReporting.Text = "Web Reporting";
      btnWebReporting.UseVisualStyleBackColor = true;
      btnWebReporting.Visible = false;
      btnWebReporting.Click += new System.EventHandler(btnWebReporting_Click);
      // 
      // grpBoxSelection
      // 
      grpBoxSelection.BackColor = Color.Transparent;
      grpBoxSelection.Controls.Add(tbxRange);
      grpBoxSelection.Controls.Add(optPrintRange);
      grpBoxSelection.Controls.Add(optPrintAllWithoutFilter);
      grpBoxSelection.Controls.Add(optPrintAll);
      grpBoxSelection.Controls.Add(optPrintCurrent);
      grpBoxSelection.Location = new System.Drawing.Point(28, 57);
      grpBoxSelection.Margin = new System.Windows.Forms.Padding(6);
      grpBoxSelection.Name = "grpBoxSelection";
      grpBoxSelection.Padding = new System.Windows.Forms.Padding(6);
      grpBoxSelection.Size = new System.Drawing.Size(302, 279);
      grpBoxSelection.TabIndex = 13;
      grpBoxSelection.TabStop = false;
      grpBoxSelection.Text = "Selection";
      // 
      // tbxRange
      // 
      tbxRange.Location = new System.Drawing.Point(48, 144);
      tbxRange.Margin = new System.Windows.Forms.Padding(6);
      tbxRange.Name = "tbxRange";
      tbxRange.Size = new System.Drawing.Size(240, 29);
      tbxRange.TabIndex = 8;
      // 
      // optPrintRange
      // 
      optPrintRange.AutoSize = true;
      optPrintRange.Location = new System.Drawing.Point(11, 111);
      optPrintRange.Margin = new System.Windows.Forms.Padding(6);
      optPrintRange.Name = "optPrintRange";
      optPrintRange.Size = new System.Drawing.Size(94, 29);
      optPrintRange.TabIndex = 7;
      optPrintRange.Text = "Range";
      optPrintRange.UseVisualStyleBackColor = true;
      optPrintRange.CheckedChanged += new System.EventHandler(optPrint_CheckedChanged);
      // 
      // optPrintAllWithoutFilter
      // 
      optPrintAllWithoutFilter.AutoSize = true;
      optPrintAllWithoutFilter.Location = new System.Drawing.Point(11, 33);
      optPrintAllWithoutFilter.Margin = new System.Windows.Forms.Padding(6);
      optPrintAllWithoutFilter.Name = "optPrintAllWithoutFilter";
      optPrintAllWithoutFilter.Size = new System.Drawing.Size(59, 29);
      optPrintAllWithoutFilter.TabIndex = 6;
      optPrintAllWithoutFilter.Text = "All";
      optPrintAllWithoutFilter.UseVisualStyleBackColor = true;
      optPrintAllWithoutFilter.CheckedChanged += new System.EventHandler(optPrint_CheckedChanged);
      // 
      // optPrintAll
      // 
      optPrintAll.AutoSize = true;
      optPrintAll.Location = new System.Drawing.Point(11, 70);
      optPrintAll.Margin = new System.Windows.Forms.Padding(6);
      optPrintAll.Name = "optPrintAll";
      optPrintAll.Size = new System.Drawing.Size(198, 29);
      optPrintAll.TabIndex = 5;
      optPrintAll.Text = "All filtered sections";
      optPrintAll.UseVisualStyleBackColor = true;
      optPrintAll.CheckedChanged += new System.EventHandler(optPrint_CheckedChanged);
      // 
      // optPrintCurrent
      // 
      optPrintCurrent.AutoSize = true;
      optPrintCurrent.Location = new System.Drawing.Point(11, 188);
      optPrintCurrent.Margin = new System.Windows.Forms.Padding(6);
      optPrintCurrent.Name = "optPrintCurrent";
      optPrintCurrent.Size = new System.Drawing.Size(169, 29);
      optPrintCurrent.TabIndex = 4;
      optPrintCurrent.Text = "Current section";
      optPrintCurrent.UseVisualStyleBackColor = true;
      optPrintCurrent.CheckedChanged += new System.EventHandler(optPrint_CheckedChanged);
      // 
      // btnDesignReport
      // 
      btnDesignReport.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      btnDesignReport.Location = new System.Drawing.Point(853, 148);
      btnDesignReport.Margin = new System.Windows.Forms.Padding(6);
      btnDesignReport.Name = "btnDesignReport";
      btnDesignReport.Size = new System.Drawing.Size(26, 50);
      btnDesignReport.TabIndex = 24;
      btnDesignReport.Text = "Design report";
      btnDesignReport.UseVisualStyleBackColor = true;
      btnDesignReport.Visible = false;
      btnDesignReport.Click += new System.EventHandler(btnDesignReport_Click);
      // 
      // btnExit
      // 
      btnExit.Anchor = System.Windows.Forms.AnchorStyles.Right;
      btnExit.Image = global::TORLATIX.ValvaRia.Reporting.UI.Properties.Resources.icon_2_abbrechen;
      btnExit.Location = new System.Drawing.Point(1182, 279);
      btnExit.Margin = new System.Windows.Forms.Padding(6);
      btnExit.Name = "btnExit";
      btnExit.Size = new System.Drawing.Size(147, 74);
      btnExit.TabIndex = 18;
      btnExit.UseVisualStyleBackColor = true;
      btnExit.Click += new System.EventHandler(btnExit_Click);
      // 
      // btnCancel
      // 
      btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
      btnCancel.Enabled = false;
      btnCancel.Image = global::TORLATIX.ValvaRia.Reporting.UI.Properties.Resources.general_cancel_32x32;
      btnCancel.Location = new System.Drawing.Point(858, 279);
      btnCancel.Margin = new System.Windows.Forms.Padding(6);
      btnCancel.Name = "btnCancel";
      btnCancel.Size = new System.Drawing.Size(147, 74);
      btnCancel.TabIndex = 17;
      btnCancel.UseVisualStyleBackColor = true;
      btnCancel.Click += new System.EventHandler(btnCancel_Click);
      // 
      // btnPrint
      // 
      btnPrint.Anchor = System.Windows.Forms.AnchorStyles.Right;
      btnPrint.Image = global::TORLATIX.ValvaRia.Reporting.UI.Properties.Resources.general_print_32x32;
      btnPrint.Location = new System.Drawing.Point(1025, 279);
      btnPrint.Margin = new System.Windows.Forms.Padding(6);
      btnPrint.Name = "btnPrint";
      btnPrint.Size = new System.Drawing.Size(156, 74);
      btnPrint.TabIndex = 15;
      btnPrint.UseVisualStyleBackColor = true;
      btnPrint.Click += new System.EventHandler(btnPrint_Click);
      // 
      // grpBoxOutput
      // 
      grpBoxOutput.BackColor = Color.Transparent;
      grpBoxOutput.Controls.Add(cbxAllInOneFolder);
      grpBoxOutput.Controls.Add(optOutputPerInspection);
      grpBoxOutput.Controls.Add(btnDestination);
      grpBoxOutput.Controls.Add(cbxCreateDocument);
      grpBoxOutput.Controls.Add(cbxCreatePreview);
      grpBoxOutput.Controls.Add(optOutputPerPrintjob);
      grpBoxOutput.Controls.Add(optOutputPerObject);
      grpBoxOutput.Location = new System.Drawing.Point(341, 57);
      grpBoxOutput.Margin = new System.Windows.Forms.Padding(6);
      grpBoxOutput.Name = "grpBoxOutput";
      grpBoxOutput.Padding = new System.Windows.Forms.Padding(6);
      grpBoxOutput.Size = new System.Drawing.Size(302, 279);
      grpBoxOutput.TabIndex = 13;
      grpBoxOutput.TabStop = false;
      grpBoxOutput.Text = "Output";
      // 
      // cbxAllInOneFolder
      // 
      cbxAllInOneFolder.AutoSize = true;
      cbxAllInOneFolder.Location = new System.Drawing.Point(44, 227);
      cbxAllInOneFolder.Margin = new System.Windows.Forms.Padding(6);
      cbxAllInOneFolder.Name = "cbxAllInOneFolder";
      cbxAllInOneFolder.Size = new System.Drawing.Size(171, 29);
      cbxAllInOneFolder.TabIndex = 17;
      cbxAllInOneFolder.Text = "All in one folder";
      cbxAllInOneFolder.UseVisualStyleBackColor = true;
      // 
      // optOutputPerInspection
      // 
      optOutputPerInspection.AutoSize = true;
      optOutputPerInspection.Location = new System.Drawing.Point(44, 188);
      optOutputPerInspection.Margin = new System.Windows.Forms.Padding(6);
      optOutputPerInspection.Name = "optOutputPerInspection";
      optOutputPerInspection.Size = new System.Drawing.Size(159, 29);
      optOutputPerInspection.TabIndex = 16;
      optOutputPerInspection.TabStop = true;
      optOutputPerInspection.Text = "per Inspection";
      optOutputPerInspection.UseVisualStyleBackColor = true;
      optOutputPerInspection.CheckedChanged += new System.EventHandler(outputOption_CheckedChanged);
      // 
      // btnDestination
      // 
      btnDestination.BackColor = SystemColors.ButtonFace;
      btnDestination.Location = new System.Drawing.Point(226, 30);
      btnDestination.Margin = new System.Windows.Forms.Padding(6);
      btnDestination.Name = "btnDestination";
      btnDestination.Size = new System.Drawing.Size(66, 37);
      btnDestination.TabIndex = 10;
      btnDestination.Text = "...";
      btnDestination.UseVisualStyleBackColor = false;
      btnDestination.Click += new System.EventHandler(btnDestination_Click);
      // 
      // cbxCreateDocument
      // 
      cbxCreateDocument.AutoSize = true;
      cbxCreateDocument.Location = new System.Drawing.Point(11, 72);
      cbxCreateDocument.Margin = new System.Windows.Forms.Padding(6);
      cbxCreateDocument.Name = "cbxCreateDocument";
      cbxCreateDocument.Size = new System.Drawing.Size(188, 29);
      cbxCreateDocument.TabIndex = 15;
      cbxCreateDocument.Text = "Create document";
      cbxCreateDocument.UseVisualStyleBackColor = true;
      cbxCreateDocument.CheckedChanged += new System.EventHandler(outputOption_CheckedChanged);
      // 
      // cbxCreatePreview
      // 
      cbxCreatePreview.AutoSize = true;
      cbxCreatePreview.Location = new System.Drawing.Point(11, 35);
      cbxCreatePreview.Margin = new System.Windows.Forms.Padding(6);
      cbxCreatePreview.Name = "cbxCreatePreview";
      cbxCreatePreview.Size = new System.Drawing.Size(169, 29);
      cbxCreatePreview.TabIndex = 14;
      cbxCreatePreview.Text = "Create preview";
      cbxCreatePreview.UseVisualStyleBackColor = true;
      cbxCreatePreview.CheckedChanged += new System.EventHandler(outputOption_CheckedChanged);
      // 
      // optOutputPerPrintjob
      // 
      optOutputPerPrintjob.AutoSize = true;
      optOutputPerPrintjob.Location = new System.Drawing.Point(44, 111);
      optOutputPerPrintjob.Margin = new System.Windows.Forms.Padding(6);
      optOutputPerPrintjob.Name = "optOutputPerPrintjob";
      optOutputPerPrintjob.Size = new System.Drawing.Size(140, 29);
      optOutputPerPrintjob.TabIndex = 6;
      optOutputPerPrintjob.Text = "per Print job";
      optOutputPerPrintjob.UseVisualStyleBackColor = true;
      optOutputPerPrintjob.CheckedChanged += new System.EventHandler(outputOption_CheckedChanged);
      // 
      // optOutputPerObject
      // 
      optOutputPerObject.AutoSize = true;
      optOutputPerObject.Location = new System.Drawing.Point(44, 150);
      optOutputPerObject.Margin = new System.Windows.Forms.Padding(6);
      optOutputPerObject.Name = "optOutputPerObject";
      optOutputPerObject.Size = new System.Drawing.Size(136, 29);
      optOutputPerObject.TabIndex = 5;
      optOutputPerObject.Text = "per Section";
      optOutputPerObject.UseVisualStyleBackColor = true;
      optOutputPerObject.CheckedChanged += new System.EventHandler(outputOption_CheckedChanged);
      // 
      // pnlFileType
      // 
      pnlFileType.Controls.Add(optDocx);
      pnlFileType.Controls.Add(optPdf);
      pnlFileType.Location = new System.Drawing.Point(8, 102);
      pnlFileType.Name = "pnlFileType";
      pnlFileType.Size = new System.Drawing.Size(112, 26);
      pnlFileType.TabIndex = 13;
      pnlFileType.Visible = false;
      // 
      // optDocx
      // 
      optDocx.AutoSize = true;
      optDocx.Location = new System.Drawing.Point(54, 4);
      optDocx.Name = "optDocx";
      optDocx.Size = new System.Drawing.Size(96, 29);
      optDocx.TabIndex = 12;
      optDocx.TabStop = true;
      optDocx.Text = "DOCX";
      optDocx.UseVisualStyleBackColor = true;
      optDocx.CheckedChanged += new System.EventHandler(outputOption_CheckedChanged);
      // 
      // optPdf
      // 
      optPdf.AutoSize = true;
      optPdf.Location = new System.Drawing.Point(2, 4);
      optPdf.Name = "optPdf";
      optPdf.Size = new System.Drawing.Size(76, 29);
      optPdf.TabIndex = 11;
      optPdf.TabStop = true;
      optPdf.Text = "PDF";
      optPdf.UseVisualStyleBackColor = true;
      optPdf.CheckedChanged += new System.EventHandler(outputOption_CheckedChanged);
      // 
      // statusStrip1
      // 
      statusStrip1.AutoSize = false;
      statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
      statusStrip1.Items.AddRange(new ToolStripItem[] {
            toolStripStatusLabel1,
            toolStripProgressBar1});
      statusStrip1.Location = new System.Drawing.Point(506, 1417);
      statusStrip1.Name = "statusStrip1";
      statusStrip1.Padding = new System.Windows.Forms.Padding(2, 0, 26, 0);
      statusStrip1.Size = new System.Drawing.Size(1357, 41);
      statusStrip1.TabIndex = 5;
      statusStrip1.Text = "statusStrip1";
      // 
      // toolStripStatusLabel1
      // 
      toolStripStatusLabel1.AutoSize = false;
      toolStripStatusLabel1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      toolStripStatusLabel1.Name = "toolStripStatusLabel1";
      toolStripStatusLabel1.Size = new System.Drawing.Size(500, 32);
      toolStripStatusLabel1.Spring = true;
      toolStripStatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // toolStripProgressBar1
      // 
      toolStripProgressBar1.AutoSize = false;
      toolStripProgressBar1.Name = "toolStripProgressBar1";
      toolStripProgressBar1.Size = new System.Drawing.Size(825, 31);
      toolStripProgressBar1.Style = ProgressBarStyle.Continuous;
      // 
      // explorerbarReport
      // 
      explorerbarReport.Controls.Add(ultraExplorerBarContainerControl1);
      explorerbarReport.Controls.Add(ultraExplorerBarContainerControl2);
      explorerbarReport.Controls.Add(ultraExplorerBarContainerControl3);
      explorerbarReport.Controls.Add(ultraExplorerBarContainerControl4);
      explorerbarReport.Dock = DockStyle.Left;
      explorerbarReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      ultraExplorerBarGroup1.Container = ultraExplorerBarContainerControl1;
      ultraExplorerBarGroup1.Key = ValvaRiaReportsTabKey;
      ultraExplorerBarGroup1.Settings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.ControlContainer;
      ultraExplorerBarGroup1.Text = "ValvaRia Reports";
      ultraExplorerBarGroup2.Container = ultraExplorerBarContainerControl2;
      ultraExplorerBarGroup2.Key = ValvaRiaAnalystReportsTabKey;
      ultraExplorerBarGroup2.Settings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.ControlContainer;
      ultraExplorerBarGroup2.Text = "ValvaRia Analyst Reports";
      ultraExplorerBarGroup3.Container = ultraExplorerBarContainerControl3;
      ultraExplorerBarGroup3.Key = RehabReportsTabKey;
      ultraExplorerBarGroup3.Settings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.ControlContainer;
      ultraExplorerBarGroup3.Text = "Rehab Reports";
      ultraExplorerBarGroup4.Container = ultraExplorerBarContainerControl4;
      ultraExplorerBarGroup4.Key = SettingsTabKey;
      ultraExplorerBarGroup4.Settings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.ControlContainer;
      ultraExplorerBarGroup4.Text = "Settings";
      explorerbarReport.Groups.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup[] {
            ultraExplorerBarGroup1,
            ultraExplorerBarGroup2,
            ultraExplorerBarGroup3,
            ultraExplorerBarGroup4});
      explorerbarReport.Location = new System.Drawing.Point(0, 0);
      explorerbarReport.Margin = new System.Windows.Forms.Padding(6);
      explorerbarReport.Name = "explorerbarReport";
      explorerbarReport.NavigationOverflowButtonAreaVisible = false;
      explorerbarReport.Size = new System.Drawing.Size(506, 1458);
      explorerbarReport.Style = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarStyle.OutlookNavigationPane;
      explorerbarReport.TabIndex = 6;
      explorerbarReport.ViewStyle = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarViewStyle.Office2007;
      explorerbarReport.GroupClick += new Infragistics.Win.UltraWinExplorerBar.GroupClickEventHandler(explorerbarReport_GroupClick);
      // 
      // uTabValvaRiaAnalyst
      // 
      uTabValvaRiaAnalyst.AllowTabClosing = false;
      uTabValvaRiaAnalyst.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      uTabValvaRiaAnalyst.Controls.Add(ultraTabSharedControlsPage2);
      uTabValvaRiaAnalyst.Controls.Add(uTabPageStatisticsInspected);
      uTabValvaRiaAnalyst.Controls.Add(uTabPageStatisticsWaterProtectionZone);
      uTabValvaRiaAnalyst.Controls.Add(uTabPageStatisticsProfile);
      uTabValvaRiaAnalyst.Controls.Add(uTabPageStatisticsClassification);
      uTabValvaRiaAnalyst.Controls.Add(uTabPageStatisticsSectionType);
      uTabValvaRiaAnalyst.Controls.Add(uTabPageStatisticsWasteWaterType);
      uTabValvaRiaAnalyst.Controls.Add(uTabPageStatisticsConstructionYear);
      uTabValvaRiaAnalyst.Controls.Add(uTabPageStatisticsInfiltration);
      uTabValvaRiaAnalyst.Controls.Add(uTabPageStatisticsMaterial);
      uTabValvaRiaAnalyst.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      uTabValvaRiaAnalyst.Location = new System.Drawing.Point(510, 0);
      uTabValvaRiaAnalyst.Margin = new System.Windows.Forms.Padding(6);
      uTabValvaRiaAnalyst.Name = "uTabValvaRiaAnalyst";
      uTabValvaRiaAnalyst.SharedControlsPage = ultraTabSharedControlsPage2;
      uTabValvaRiaAnalyst.ShowPartialTabs = Infragistics.Win.DefaultableBoolean.True;
      uTabValvaRiaAnalyst.ShowTabListButton = Infragistics.Win.DefaultableBoolean.True;
      uTabValvaRiaAnalyst.Size = new System.Drawing.Size(1348, 1039);
      uTabValvaRiaAnalyst.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.StateButtons;
      uTabValvaRiaAnalyst.TabIndex = 74;
      ultraTab1.TabPage = uTabPageStatisticsMaterial;
      ultraTab1.Tag = "StatMaterial";
      ultraTab1.Text = "Material";
      ultraTab2.TabPage = uTabPageStatisticsInspected;
      ultraTab2.Tag = "StatInspected";
      ultraTab2.Text = "Inspected";
      ultraTab3.TabPage = uTabPageStatisticsWaterProtectionZone;
      ultraTab3.Tag = "StatWaterProtectionZone";
      ultraTab3.Text = "Water Protection Zone";
      ultraTab4.TabPage = uTabPageStatisticsProfile;
      ultraTab4.Tag = "StatProfile";
      ultraTab4.Text = "Profile";
      ultraTab5.TabPage = uTabPageStatisticsClassification;
      ultraTab5.Tag = "StatClassification";
      ultraTab5.Text = "Classification";
      ultraTab22.TabPage = uTabPageStatisticsSectionType;
      ultraTab22.Tag = "StatSectionType";
      ultraTab22.Text = "Section Type";
      ultraTab23.TabPage = uTabPageStatisticsWasteWaterType;
      ultraTab23.Tag = "StatWasteWaterType";
      ultraTab23.Text = "Waste Water Type";
      ultraTab24.TabPage = uTabPageStatisticsConstructionYear;
      ultraTab24.Tag = "StatConstructionYear";
      ultraTab24.Text = "Construction Year";
      ultraTab26.TabPage = uTabPageStatisticsInfiltration;
      ultraTab26.Tag = "StrInfiltration";
      ultraTab26.Text = "Infiltration";
      uTabValvaRiaAnalyst.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4,
            ultraTab5,
            ultraTab22,
            ultraTab23,
            ultraTab24,
            ultraTab26});
      uTabValvaRiaAnalyst.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2007;
      uTabValvaRiaAnalyst.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.uTabValvaRiaAnalyst_SelectedTabChanged);
      // 
      // ultraTabSharedControlsPage2
      // 
      ultraTabSharedControlsPage2.Location = new System.Drawing.Point(-10000, -10000);
      ultraTabSharedControlsPage2.Margin = new System.Windows.Forms.Padding(6);
      ultraTabSharedControlsPage2.Name = "ultraTabSharedControlsPage2";
      ultraTabSharedControlsPage2.Size = new System.Drawing.Size(1348, 1039);
      // 
      // uTabValvaRia
      // 
      uTabValvaRia.AllowTabClosing = false;
      uTabValvaRia.Controls.Add(ultraTabSharedControlsPage1);
      uTabValvaRia.Controls.Add(uTabPageSectionInspection);
      uTabValvaRia.Controls.Add(uTabPageSectionPictures);
      uTabValvaRia.Controls.Add(uTabPageNodeInspection);
      uTabValvaRia.Controls.Add(uTabPageNodePictures);
      uTabValvaRia.Controls.Add(uTabPageLateralPictures);
      uTabValvaRia.Controls.Add(uTabPageLateralInspection);
      uTabValvaRia.Controls.Add(uTabPageNodeDrawings);
      uTabValvaRia.Controls.Add(uTabPageTOC);
      uTabValvaRia.Controls.Add(uTabPageProjectInformation);
      uTabValvaRia.Controls.Add(uTabPageLegendSection);
      uTabValvaRia.Controls.Add(uTabPageLegendNode);
      uTabValvaRia.Controls.Add(uTabPageProfileReportSection);
      uTabValvaRia.Controls.Add(uTabPageSectionSummary);
      uTabValvaRia.Controls.Add(uTabPageSectionDrawings);
      uTabValvaRia.Controls.Add(uTabPageSectionInclination);
      uTabValvaRia.Controls.Add(uTabPageSectionTemperature);
      uTabValvaRia.Controls.Add(uTabPageSectionScanEx);
      uTabValvaRia.Controls.Add(uTabPage3DReport);
      uTabValvaRia.Controls.Add(uTabPageLateralDrawings);
      uTabValvaRia.Controls.Add(uTabPageLegendLateral);
      uTabValvaRia.Controls.Add(uTabPageProfileReportLateral);
      uTabValvaRia.Controls.Add(uTabPageLateralSummary);
      uTabValvaRia.Controls.Add(uTabPageCover);
      uTabValvaRia.Controls.Add(uTabPageProfileReportNode);
      uTabValvaRia.Controls.Add(uTabPageProjectPictures);
      uTabValvaRia.Controls.Add(uTabPageSectionSonarPictures);
      uTabValvaRia.Controls.Add(uTabPageScoringSummary);
      uTabValvaRia.Controls.Add(uTabPageCleverScan);
      uTabValvaRia.Controls.Add(uTabPageNode2DSketch);
      uTabValvaRia.Controls.Add(uTabPageProjectSummary);
      uTabValvaRia.Controls.Add(uTabPageCleaningSummary);
      uTabValvaRia.Controls.Add(uTabPageSectionRehab);
      uTabValvaRia.Controls.Add(uTabPageLateralRehab);
      uTabValvaRia.Controls.Add(uTabPageLateralInclination);
      uTabValvaRia.Controls.Add(uTabPageLateralZProfile);
      uTabValvaRia.Controls.Add(uTabPageSectionDeformation);
      uTabValvaRia.Controls.Add(uTabPageSectionDocuments);
      uTabValvaRia.Controls.Add(uTabPageLateralDocuments);
      uTabValvaRia.Controls.Add(uTabPageNodeDocuments);
      uTabValvaRia.Controls.Add(uTabPageSectionZProfile);
      uTabValvaRia.Dock = DockStyle.Fill;
      uTabValvaRia.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      uTabValvaRia.Location = new System.Drawing.Point(506, 0);
      uTabValvaRia.Margin = new System.Windows.Forms.Padding(6);
      uTabValvaRia.Name = "uTabValvaRia";
      uTabValvaRia.SharedControlsPage = ultraTabSharedControlsPage1;
      uTabValvaRia.ShowPartialTabs = Infragistics.Win.DefaultableBoolean.True;
      uTabValvaRia.ShowTabListButton = Infragistics.Win.DefaultableBoolean.True;
      uTabValvaRia.Size = new System.Drawing.Size(1357, 1458);
      uTabValvaRia.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.StateButtons;
      uTabValvaRia.TabIndex = 75;
      ultraTab27.Key = "23";
      ultraTab27.TabPage = uTabPageCover;
      ultraTab27.Tag = "CoverPage";
      ultraTab27.Text = "Cover Page";
      ultraTab31.Key = "27";
      ultraTab31.TabPage = uTabPageScoringSummary;
      ultraTab31.Tag = "ScoringSummary";
      ultraTab31.Text = "Scoring Summary";
      ultraTab32.Key = "0";
      ultraTab32.TabPage = uTabPageTOC;
      ultraTab32.Tag = "TOC";
      ultraTab32.Text = "Table of Contents";
      ultraTab33.Key = "1";
      ultraTab33.TabPage = uTabPageProjectInformation;
      ultraTab33.Tag = "ProjectInformation";
      ultraTab33.Text = "Project Information";
      ultraTab35.Key = "25";
      ultraTab35.TabPage = uTabPageProjectPictures;
      ultraTab35.Tag = "ProjectPictures";
      ultraTab35.Text = "Project Pictures";
      ultraTab36.Key = "2";
      ultraTab36.TabPage = uTabPageLegendSection;
      ultraTab36.Tag = "LegendS";
      ultraTab36.Text = "Legend of Classification (Section)";
      ultraTab37.Key = "3";
      ultraTab37.TabPage = uTabPageLegendNode;
      ultraTab37.Tag = "LegendN";
      ultraTab37.Text = "Legend of Classifictaion (Node)";
      ultraTab38.Key = "19";
      ultraTab38.TabPage = uTabPageLegendLateral;
      ultraTab38.Tag = "LegendL";
      ultraTab38.Text = "Legend of Classification (Lateral)";
      ultraTab39.Key = "4";
      ultraTab39.TabPage = uTabPageProfileReportSection;
      ultraTab39.Tag = "ProfileS";
      ultraTab39.Text = "Profile Report (Section)";
      ultraTab40.Key = "20";
      ultraTab40.TabPage = uTabPageProfileReportLateral;
      ultraTab40.Tag = "ProfileL";
      ultraTab40.Text = "Profile Report (Lateral)";
      ultraTab41.TabPage = uTabPageProfileReportNode;
      ultraTab41.Text = "Profile Report (Node)";
      ultraTab42.Key = "5";
      ultraTab42.TabPage = uTabPageSectionSummary;
      ultraTab42.Tag = "SummaryS";
      ultraTab42.Text = "Section Summary Report";
      ultraTab43.Key = "21";
      ultraTab43.TabPage = uTabPageLateralSummary;
      ultraTab43.Tag = "SummaryL";
      ultraTab43.Text = "Lateral Summary Report";
      ultraTab44.TabPage = uTabPageProjectSummary;
      ultraTab44.Text = "Project Summary Report";
      ultraTab45.Key = "6";
      ultraTab45.TabPage = uTabPageSectionInspection;
      ultraTab45.Tag = "S";
      ultraTab45.Text = "Section Inspection Report";
      ultraTab46.Key = "7";
      ultraTab46.TabPage = uTabPageSectionPictures;
      ultraTab46.Tag = "SP";
      ultraTab46.Text = "Section Inspection Pictures";
      ultraTab47.Key = "8";
      ultraTab47.TabPage = uTabPageSectionDrawings;
      ultraTab47.Tag = "SD";
      ultraTab47.Text = "Section Drawings";
      ultraTab48.Key = "9";
      ultraTab48.TabPage = uTabPageSectionInclination;
      ultraTab48.Tag = "Inclination";
      ultraTab48.Text = "Inclination Report";
      ultraTab49.Key = "10";
      ultraTab49.TabPage = uTabPageSectionDeformation;
      ultraTab49.Tag = "Deformation";
      ultraTab49.Text = "Deformation Report";
      ultraTab50.Key = "11";
      ultraTab50.TabPage = uTabPageSectionTemperature;
      ultraTab50.Tag = "Temperature";
      ultraTab50.Text = "Temperature Report";
      ultraTab51.Key = "12";
      ultraTab51.TabPage = uTabPageSectionScanEx;
      ultraTab51.Tag = "SectionScanEx";
      ultraTab51.Text = "ScanExplorer Overview";
      ultraTab52.Key = "13";
      ultraTab52.TabPage = uTabPage3DReport;
      ultraTab52.Tag = "3D";
      ultraTab52.Text = "AlnoLor Report";
      ultraTab53.Key = "26";
      ultraTab53.TabPage = uTabPageSectionSonarPictures;
      ultraTab53.Tag = "SectionSonarPictures";
      ultraTab53.Text = "Sonar Pictures";
      ultraTab54.Key = "14";
      ultraTab54.TabPage = uTabPageNodeInspection;
      ultraTab54.Tag = "N";
      ultraTab54.Text = "Node Inspection";
      ultraTab55.Key = "31";
      ultraTab55.TabPage = uTabPageNode2DSketch;
      ultraTab55.Tag = "Node2DSketch";
      ultraTab55.Text = "Node 2D Sketch";
      ultraTab56.Key = "15";
      ultraTab56.TabPage = uTabPageNodePictures;
      ultraTab56.Tag = "NP";
      ultraTab56.Text = "Node Inspection Pictures";
      ultraTab57.Key = "16";
      ultraTab57.TabPage = uTabPageNodeDrawings;
      ultraTab57.Tag = "ND";
      ultraTab57.Text = "Node Drawings";
      ultraTab58.Key = "17";
      ultraTab58.TabPage = uTabPageLateralInspection;
      ultraTab58.Tag = "L";
      ultraTab58.Text = "Lateral Inspection Report";
      ultraTab59.Key = "18";
      ultraTab59.TabPage = uTabPageLateralPictures;
      ultraTab59.Tag = "LP";
      ultraTab59.Text = "Lateral Inspection Pictures";
      ultraTab60.Key = "22";
      ultraTab60.TabPage = uTabPageLateralDrawings;
      ultraTab60.Tag = "LD";
      ultraTab60.Text = "Lateral Drawings";
      ultraTab61.TabPage = uTabPageCleverScan;
      ultraTab61.Text = "CleverScan";
      ultraTab62.Key = "33";
      ultraTab62.TabPage = uTabPageSectionRehab;
      ultraTab62.Tag = "SectionRehab";
      ultraTab62.Text = "Section Rehab";
      ultraTab63.Key = "34";
      ultraTab63.TabPage = uTabPageLateralRehab;
      ultraTab63.Tag = "LateralRehab";
      ultraTab63.Text = "Lateral Rehab";
      ultraTab64.TabPage = uTabPageLateralInclination;
      ultraTab64.Tag = "LateralInclination";
      ultraTab64.Text = "Lateral Inclination";
      ultraTab65.TabPage = uTabPageSectionDocuments;
      ultraTab65.Text = "tab1";
      ultraTab66.TabPage = uTabPageLateralDocuments;
      ultraTab66.Text = "tab2";
      ultraTab67.TabPage = uTabPageNodeDocuments;
      ultraTab67.Text = "tab3";
      ultraTab68.TabPage = uTabPageSectionZProfile;
      ultraTab68.Tag = "ZProfile";
      ultraTab68.Text = "Z Profile Report";
      ultraTab68.Key = "35";
      ultraTab69.TabPage = uTabPageLateralZProfile;
      ultraTab69.Tag = "LateralZProfile";
      ultraTab69.Text = "Lateral Z Profile Report";
      ultraTab69.Key = "36";
      ultraTab70.TabPage = uTabPageCleaningSummary;
      ultraTab70.Text = "Cleaning Summary Report";
      uTabValvaRia.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab27,
            ultraTab31,
            ultraTab32,
            ultraTab33,
            ultraTab35,
            ultraTab36,
            ultraTab37,
            ultraTab38,
            ultraTab39,
            ultraTab40,
            ultraTab41,
            ultraTab42,
            ultraTab43,
            ultraTab44,
            ultraTab45,
            ultraTab46,
            ultraTab47,
            ultraTab48,
            ultraTab49,
            ultraTab50,
            ultraTab51,
            ultraTab52,
            ultraTab53,
            ultraTab54,
            ultraTab55,
            ultraTab56,
            ultraTab57,
            ultraTab58,
            ultraTab59,
            ultraTab60,
            ultraTab61,
            ultraTab62,
            ultraTab63,
            ultraTab64,
            ultraTab65,
            ultraTab66,
            ultraTab67,
            ultraTab68,
            ultraTab69,
            ultraTab70});
      uTabValvaRia.TabsPerRow = 5;
      uTabValvaRia.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2007;
      uTabValvaRia.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.uTabValvaRia_SelectedTabChanged);
      // 
      // ultraTabSharedControlsPage1
      // 
      ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
      ultraTabSharedControlsPage1.Margin = new System.Windows.Forms.Padding(6);
      ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
      ultraTabSharedControlsPage1.Size = new System.Drawing.Size(1357, 1458);
      // 
      // uTabRehabReport
      // 
      uTabRehabReport.AllowTabClosing = false;
      uTabRehabReport.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      uTabRehabReport.Controls.Add(ultraTabSharedControlsPage3);
      uTabRehabReport.Controls.Add(uTabPageVariantComparisonWorkOrder);
      uTabRehabReport.Controls.Add(uTabPageProcessesPerObjectWorkOrder);
      uTabRehabReport.Controls.Add(uTabPageGroupsPerObjectWorkOrder);
      uTabRehabReport.Controls.Add(uTabPageScheduleOfServicesWorkOrder);
      uTabRehabReport.Controls.Add(uTabPageSummaryPerMethodWorkOrder);
      uTabRehabReport.Controls.Add(uTabPageOverviewWorkOrder);
      uTabRehabReport.Controls.Add(uTabPageVerfahrenWorkOrder);
      uTabRehabReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      uTabRehabReport.Location = new System.Drawing.Point(510, 0);
      uTabRehabReport.Margin = new System.Windows.Forms.Padding(6);
      uTabRehabReport.Name = "uTabRehabReport";
      uTabRehabReport.SharedControlsPage = ultraTabSharedControlsPage3;
      uTabRehabReport.ShowPartialTabs = Infragistics.Win.DefaultableBoolean.True;
      uTabRehabReport.ShowTabListButton = Infragistics.Win.DefaultableBoolean.True;
      uTabRehabReport.Size = new System.Drawing.Size(1348, 1039);
      uTabRehabReport.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.StateButtons;
      uTabRehabReport.TabIndex = 76;
      ultraTab71.TabPage = uTabPageOverviewWorkOrder;
      ultraTab71.Text = "Overview";
      ultraTab72.TabPage = uTabPageSummaryPerMethodWorkOrder;
      ultraTab72.Text = "Summary Per Method";
      ultraTab73.TabPage = uTabPageScheduleOfServicesWorkOrder;
      ultraTab73.Text = "Schedule of Services";
      ultraTab74.TabPage = uTabPageGroupsPerObjectWorkOrder;
      ultraTab74.Text = "Groups Per Object";
      ultraTab75.TabPage = uTabPageProcessesPerObjectWorkOrder;
      ultraTab75.Text = "Processes Per Object";
      ultraTab77.TabPage = uTabPageVariantComparisonWorkOrder;
      ultraTab77.Text = "Variant Comparison";
      ultraTab76.TabPage = uTabPageVerfahrenWorkOrder;
      ultraTab76.Text = "Verfahren";
      uTabRehabReport.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab71,
            ultraTab72,
            ultraTab73,
            ultraTab74,
            ultraTab75,
            ultraTab77,
            ultraTab76});
      uTabRehabReport.TabsPerRow = 5;
      uTabRehabReport.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2007;
      uTabRehabReport.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.uTabRehabReport_SelectedTabChanged);
      // 
      // ultraTabSharedControlsPage3
      // 
      ultraTabSharedControlsPage3.Location = new System.Drawing.Point(-10000, -10000);
      ultraTabSharedControlsPage3.Margin = new System.Windows.Forms.Padding(6);
      ultraTabSharedControlsPage3.Name = "ultraTabSharedControlsPage3";
      ultraTabSharedControlsPage3.Size = new System.Drawing.Size(1348, 1039);
      // 
      // uTabReportSettings
      // 
      uTabReportSettings.AllowTabClosing = false;
      uTabReportSettings.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage4 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
      uTabReportSettings.Controls.Add(ultraTabSharedControlsPage4);
      uTabReportSettings.Controls.Add(uTabPageSettingsWatermark);
      uTabReportSettings.Controls.Add(uTabPageSettingsDocRenaming);
      uTabReportSettings.Controls.Add(uTabPageSettingsCatColors);
      uTabReportSettings.Controls.Add(uTabPageGlobalSettings);
      uTabReportSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      uTabReportSettings.Location = new System.Drawing.Point(510, 0);
      uTabReportSettings.Margin = new System.Windows.Forms.Padding(6);
      uTabReportSettings.Name = "uTabReportSettings";
      uTabReportSettings.SharedControlsPage = ultraTabSharedControlsPage4;
      uTabReportSettings.ShowPartialTabs = Infragistics.Win.DefaultableBoolean.True;
      uTabReportSettings.ShowTabListButton = Infragistics.Win.DefaultableBoolean.True;
      uTabReportSettings.Size = new System.Drawing.Size(1348, 1039);
      uTabReportSettings.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.StateButtons;
      uTabReportSettings.TabIndex = 77;
      ultraTab6.TabPage = uTabPageGlobalSettings;
      ultraTab6.Text = "Global Settings";
      ultraTab7.TabPage = uTabPageSettingsDocRenaming;
      ultraTab7.Text = "Document Renaming";
      ultraTab8.TabPage = uTabPageSettingsCatColors;
      ultraTab8.Text = "Category Colors";
      ultraTab9.TabPage = uTabPageSettingsWatermark;
      ultraTab9.Text = "Watermark";
      uTabReportSettings.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab6,
            ultraTab7,
            ultraTab8,
            ultraTab9});
      uTabReportSettings.TabsPerRow = 5;
      uTabReportSettings.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2007;
      uTabReportSettings.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.uTabReportSettings_SelectedTabChanged);
      // 
      // chkBoxShowDateAndTimeFields
      // 
      chkBoxShowDateAndTimeFields.AutoSize = true;
      chkBoxShowDateAndTimeFields.Location = new System.Drawing.Point(22, 37);
      chkBoxShowDateAndTimeFields.Margin = new System.Windows.Forms.Padding(6);
      chkBoxShowDateAndTimeFields.Name = "chkBoxShowDateAndTimeFields";
      chkBoxShowDateAndTimeFields.Size = new System.Drawing.Size(476, 51);
      chkBoxShowDateAndTimeFields.TabIndex = 0;
      chkBoxShowDateAndTimeFields.Text = "Show date and time values";
      chkBoxShowDateAndTimeFields.UseVisualStyleBackColor = true;
      chkBoxShowDateAndTimeFields.CheckedChanged += new System.EventHandler(chkBoxShowDateAndTimeFields_CheckedChanged);
      // 
      // commonInspectionOptionsFormSection
      // 
      commonInspectionOptionsFormSection.BackColor = Color.Transparent;
      commonInspectionOptionsFormSection.Location = new System.Drawing.Point(823, 729);
      commonInspectionOptionsFormSection.Margin = new System.Windows.Forms.Padding(11, 11, 11, 11);
      commonInspectionOptionsFormSection.Name = "commonInspectionOptionsFormSection";
      commonInspectionOptionsFormSection.Size = new System.Drawing.Size(475, 305);
      commonInspectionOptionsFormSection.TabIndex = 87;
      // 
      // commonInspectionOptionsFormNode
      // 
      commonInspectionOptionsFormNode.BackColor = Color.Transparent;
      commonInspectionOptionsFormNode.Location = new System.Drawing.Point(236, 534);
      commonInspectionOptionsFormNode.Margin = new System.Windows.Forms.Padding(11, 11, 11, 11);
      commonInspectionOptionsFormNode.Name = "commonInspectionOptionsFormNode";
      commonInspectionOptionsFormNode.Size = new System.Drawing.Size(801, 290);
      commonInspectionOptionsFormNode.TabIndex = 96;
      // 
      // commonInspectionOptionsFormLateral
      // 
      commonInspectionOptionsFormLateral.BackColor = Color.Transparent;
      commonInspectionOptionsFormLateral.Location = new System.Drawing.Point(823, 735);
      commonInspectionOptionsFormLateral.Margin = new System.Windows.Forms.Padding(11, 11, 11, 11);
      commonInspectionOptionsFormLateral.Name = "commonInspectionOptionsFormLateral";
      commonInspectionOptionsFormLateral.Size = new System.Drawing.Size(431, 299);
      commonInspectionOptionsFormLateral.TabIndex = 99;
      // 
      // legendUserClassSec
      // 
      legendUserClassSec.AutoSize = true;
      legendUserClassSec.BackColor = Color.FromArgb(234, 241, 251);
      legendUserClassSec.Dock = DockStyle.Fill;
      legendUserClassSec.IsWrcApplied = false;
      legendUserClassSec.Location = new System.Drawing.Point(0, 0);
      legendUserClassSec.Name = "legendUserClassSec";
      legendUserClassSec.ObservationColors = ObservationColors.CategoryColors;
      legendUserClassSec.Padding = new System.Windows.Forms.Padding(0, 50, 0, 0);
      legendUserClassSec.Size = new System.Drawing.Size(1357, 1458);
      legendUserClassSec.TabIndex = 8;
      // legendUserClassNode
      //
      legendUserClassNod.AutoSize = true;
      legendUserClassNod.BackColor = Color.FromArgb(234, 241, 251);
      legendUserClassNod.Dock = DockStyle.Fill;
      legendUserClassNod.IsWrcApplied = false;
      legendUserClassNod.Location = new System.Drawing.Point(0, 0);
      legendUserClassNod.Name = "legendUserClassNod";
      legendUserClassNod.ObservationColors = ObservationColors.CategoryColors;
      legendUserClassNod.Padding = new System.Windows.Forms.Padding(0, 50, 0, 0);
      legendUserClassNod.Size = new System.Drawing.Size(1357, 1458);
      legendUserClassNod.TabIndex = 10;
      // legendUserClassLateral
      //
      legendUserClassLat.AutoSize = true;
      legendUserClassLat.BackColor = Color.FromArgb(234, 241, 251);
      legendUserClassLat.Dock = DockStyle.Fill;
      legendUserClassLat.IsWrcApplied = false;
      legendUserClassLat.Location = new System.Drawing.Point(0, 0);
      legendUserClassLat.Name = "legendUserClassLat";
      legendUserClassLat.ObservationColors = ObservationColors.CategoryColors;
      legendUserClassLat.Padding = new System.Windows.Forms.Padding(0, 50, 0, 0);
      legendUserClassLat.Size = new System.Drawing.Size(1357, 1458);
      legendUserClassLat.TabIndex = 10;
      // 
      // categoryColorSettings
      // 
      categoryColorSettings.Location = new System.Drawing.Point(15, 61);
      categoryColorSettings.Margin = new System.Windows.Forms.Padding(6);
      categoryColorSettings.Name = "categoryColorSettings";
      categoryColorSettings.Size = new System.Drawing.Size(695, 450);
      categoryColorSettings.TabIndex = 1;
      // 
      // newtreeValvaRia
      // 
      newtreeValvaRia.BackColor = System.Drawing.Color.FromArgb(207, 223, 241);
      newtreeValvaRia.BorderStyle = System.Windows.Forms.BorderStyle.None;
      newtreeValvaRia.CausesValidation = false;
    }
    #endregion private Methods
  }
}
