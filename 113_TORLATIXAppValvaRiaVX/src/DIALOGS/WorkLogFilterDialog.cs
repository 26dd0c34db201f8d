/*
 * Collects a date range, a shift and print options, then builds a work log report PDF for the
 * current project and shows a preview of it. The constructor fills the shift list, translates the
 * labels, defaults both dates to today and restores the three checkbox states from configuration.
 * Picking a shift either fixes the time pickers or unlocks them. OK joins each date with its time,
 * loads fresh print settings and runs WorkLogReport. Unless generation fails, it previews the
 * merged PDF and saves the checkbox states.
 */
using TORLATIX.Core;
using TORLATIX.Core.CoreModels;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Core.WCS;
using TORLATIX.ValvaRia;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting;
using TORLATIX.ValvaRia.Reporting.Base;
using TORLATIX.ValvaRia.Reporting.Base.Reports;
using TORLATIX.ValvaRia.Reporting.UI;
using Infragistics.Win.Misc;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    public class WorkLogFilterDialog : DialogBase
    {
        /// <summary>
        /// Scope key passed to every Translation.Txt call, so translated texts are looked up under
        /// this dialog's name.
        /// </summary>
        readonly string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.DIALOGS.WorkLogFilterDialog";

        /// <summary>
        /// Configuration section that holds the checkbox states; the constructor reads them and
        /// SaveSettings writes them under the same key names.
        /// </summary>
        private const string PROGRAMCONFIG_WORKLOG = "WorkLogFilter";

        /// <summary>
        /// Rebuilt on every OK click and handed to both the report and the preview, so both use the
        /// same output path and options.
        /// </summary>
        VxPrintSettings LocalPrintSettings;

        public WorkLogFilterDialog()
        {
            InitializeComponent();
            HideFunctionButtons(true);
            InitializeShifts();
            InitializeTranslations();
            dtPickerDateStart.DateTime = DateTime.Today;
            dtPickerDateEnd.DateTime = DateTime.Today;
            comboBoxShift.SelectedItem = ShiftEnum.Day;
            // Reads the value SaveSettings stored under the checkbox's own name, passing true as
            // the default.
            chkIncludeSections.Checked = TORLATIXCommon.Application.Configuration.GetFirstBool(PROGRAMCONFIG_WORKLOG, "chkIncludeSections", true);
            chkIncludeLaterals.Checked = TORLATIXCommon.Application.Configuration.GetFirstBool(PROGRAMCONFIG_WORKLOG, "chkIncludeLaterals", true);
            chkIncludeNodes.Checked = TORLATIXCommon.Application.Configuration.GetFirstBool(PROGRAMCONFIG_WORKLOG, "chkIncludeNodes", true);
        }

        private void InitializeTranslations()
        {
            Title = Translation.Txt(CLASS_NAME, "workLogFilterDialogName", "Work Log Report Filter");
            labelStartDate.Text = Translation.Txt(CLASS_NAME, "labelStartDate", "Start date");
            labelEndDate.Text = Translation.Txt(CLASS_NAME, "labelEndDate", "End date");
            labelShift.Text = Translation.Txt(CLASS_NAME, "labelShift", "Shift");
            labelTimeStart.Text = Translation.Txt(CLASS_NAME, "labelTimeStart", "Start time");
            labelTimeEnd.Text = Translation.Txt(CLASS_NAME, "labelTimeEnd", "End time");
            labelPrintOptions.Text = Translation.Txt(CLASS_NAME, "labelPrintOptions", "Print options");
            chkIncludeSections.Text = Translation.Txt(CLASS_NAME, "chkIncludeSections", "Include sections");
            chkIncludeLaterals.Text = Translation.Txt(CLASS_NAME, "chkIncludeLaterals", "Include laterals");
            chkIncludeNodes.Text = Translation.Txt(CLASS_NAME, "chkIncludeNodes", "Include nodes");
        }

        private void InitializeShifts()
        {
            // The designer sets DisplayMember to DisplayText and ValueMember to Type, so
            // SelectedValue yields the ShiftEnum used in cmdOk_Click and
            // comboBoxShift_SelectedIndexChanged.
            comboBoxShift.DataSource = new List<ShiftItem>
            {
                new ShiftItem { Type = ShiftEnum.Day, DisplayText = Translation.Txt(CLASS_NAME, "comboBoxShiftDay", "Day") },
                new ShiftItem { Type = ShiftEnum.Night, DisplayText = Translation.Txt(CLASS_NAME, "comboBoxShiftNight", "Night") },
                new ShiftItem { Type = ShiftEnum.Custom, DisplayText = Translation.Txt(CLASS_NAME, "comboBixShiftCustom", "Custom") },
            };
        }

        /// <summary>
        /// Builds a flag set from the checkboxes, e.g. only Laterals checked gives IncludeLaterals.
        /// If none are checked, all three flags are returned instead of None.
        /// </summary>
        private PrintOptionsEnum GetPrintOptions()
        {
            PrintOptionsEnum retVal = PrintOptionsEnum.None;
            if (chkIncludeSections.Checked) retVal |= PrintOptionsEnum.IncludeSections;
            if (chkIncludeLaterals.Checked) retVal |= PrintOptionsEnum.IncludeLaterals;
            if (chkIncludeNodes.Checked) retVal |= PrintOptionsEnum.IncludeNodes;

            if (retVal == PrintOptionsEnum.None)
                retVal = PrintOptionsEnum.IncludeSections | PrintOptionsEnum.IncludeLaterals | PrintOptionsEnum.IncludeNodes;

            return retVal;
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            // Disabling both buttons and pumping messages lets the wait cursor and disabled state
            // paint before the blocking report run, so the user cannot click again meanwhile.
            Cursor = Cursors.WaitCursor;
            cmdCancel.Enabled = false;
            cmdOk.Enabled = false;
            Application.DoEvents();

            // Adds the time picker's hours and minutes to the date picker's value; seconds are
            // ignored. For example, a start time of 14:30 adds 870 minutes.
            DateTime start = dtPickerDateStart.DateTime.AddMinutes(dtPickerTimeStart.DateTime.Hour * 60 + dtPickerTimeStart.DateTime.Minute);
            DateTime end = dtPickerDateEnd.DateTime.AddMinutes(dtPickerTimeEnd.DateTime.Hour * 60 + dtPickerTimeEnd.DateTime.Minute);


            // Takes the operator from the default or first job of type "TVI" and looks it up by
            // primary key. If none is found, op is null and that part of the file name is left
            // empty.
            Guid? operatorRef = WCProject.CurrentProject.GetJobDefaultOrFirst("TVI").JOB_Operator_REF;
            OPERATOR op = WCProject.CurrentProject.MetaDatabase.ExecuteFunc(ctx => ctx.OPERATOR.FirstOrDefault(o => o.OP_PK.Equals(operatorRef)));

            // Built before the night-shift adjustment below, so the name carries the end date as
            // entered, not the moved one.
            string fileName = WCProject.CurrentProject.ThisProject.PRJ_Key + " "
                 + ((op != null) ? op.ToString() : null)
                 + " Work Log "
                 + start.ToString("yyyyMMdd") + end.ToString("yyyMMdd") + ".pdf";

            // Night fixes both times at 12:00, so moving the end one day later turns equal dates
            // into a noon-to-noon span.
            if (comboBoxShift.SelectedValue is ShiftEnum shift)
                if (shift == ShiftEnum.Night)
                    end = end.AddDays(1);

            // Settings are read fresh from the XML options, filtered by the license feature check,
            // and the list of standards is loaded before the report uses them.
            LocalPrintSettings = new VxPrintSettings(WCProject.CurrentProject);
            LocalPrintSettings.ReadXmlOptions(ValvaRiaCommon.Application.Environment.CurrentLicense.HasLicenseForFeature);
            LocalPrintSettings.GetListOfStandards();

            // The PDF is written under the project folder in Misc\Docu, using the file name built
            // above.
            LocalPrintSettings.OptGeneral.OutputFilePath = Path.Combine(WCProject.CurrentProject.ProjectPath, "Misc\\Docu", fileName);
            WorkLogReport workLogReport = new WorkLogReport("PRJ-WorkLog.lst", start, end, (ShiftEnum)comboBoxShift.SelectedValue, GetPrintOptions());
            workLogReport.m_printSettings = LocalPrintSettings;
            // The returned status decides below whether to stop with an error or go on to the
            // preview.
            GenerateStatus status = workLogReport.GenerateReport(false, true, LocalPrintSettings.ReportTitle_WorkLog);

            // The UI is restored before any message box appears, so a failure does not leave the
            // dialog locked.
            Cursor = Cursors.Default;
            cmdCancel.Enabled = true;
            cmdOk.Enabled = true;

            // Both failure branches close the dialog without calling SaveSettings, so checkbox
            // changes are not stored.
            if (status == GenerateStatus.FailNoContent)
            {
                VXMessageBox.Show(Translation.Txt(CLASS_NAME, "FailNoContent", "Printing failed - no inspections in given time range"), "Error", MessageBoxButtons.OK);
                Close();
                return;
            }

            if (status == GenerateStatus.FailNoTemplate)
            {
                VXMessageBox.Show(Translation.Txt(CLASS_NAME, "FailNotemplate", "Printing failed - no template for Work Log report"), "Error", MessageBoxButtons.OK);
                Close();
                return;
            }

            // An empty or whitespace result means there is nothing to preview, and the dialog goes
            // straight on to saving and closing.
            string fullFilenameWithPathPreviewPDF = LocalPrintSettings.MergePreviewFiles("");

            if (!String.IsNullOrWhiteSpace(fullFilenameWithPathPreviewPDF))
            {
                using (ReportPreview preview = new ReportPreview(fullFilenameWithPathPreviewPDF, LocalPrintSettings))
                {
                    preview.ShowDialog(this);
                }
            }

            // Reached only when generation did not fail with no content or no template.
            SaveSettings();
            Close();
        }

        private void SaveSettings()
        {
            TORLATIXCommon.Application.Configuration.Set(PROGRAMCONFIG_WORKLOG, nameof(chkIncludeSections), ConfigControl.CheckBox, chkIncludeSections.Checked);
            TORLATIXCommon.Application.Configuration.Set(PROGRAMCONFIG_WORKLOG, nameof(chkIncludeLaterals), ConfigControl.CheckBox, chkIncludeLaterals.Checked);
            TORLATIXCommon.Application.Configuration.Set(PROGRAMCONFIG_WORKLOG, nameof(chkIncludeNodes), ConfigControl.CheckBox, chkIncludeNodes.Checked);
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Day covers 00:00 to 23:59 of each date. Night sets 12:00 on both pickers and relies on
        /// cmdOk_Click adding a day to the end. Custom unlocks the pickers and keeps whatever times
        /// they hold. Only the hour and minute of the parsed values are used later.
        /// </summary>
        private void comboBoxShift_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxShift.SelectedValue is ShiftEnum shift)
            {
                switch (shift)
                {
                    case ShiftEnum.Day:
                        dtPickerTimeStart.Enabled = false;
                        dtPickerTimeEnd.Enabled = false;
                        dtPickerTimeStart.DateTime = DateTime.Parse("00:00");
                        dtPickerTimeEnd.DateTime = DateTime.Parse("23:59");
                        break;
                    case ShiftEnum.Night:
                        dtPickerTimeStart.Enabled = false;
                        dtPickerTimeEnd.Enabled = false;
                        dtPickerTimeStart.DateTime = DateTime.Parse("12:00");
                        dtPickerTimeEnd.DateTime = DateTime.Parse("12:00");
                        break;
                    case ShiftEnum.Custom:
                        dtPickerTimeStart.Enabled = true;
                        dtPickerTimeEnd.Enabled = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed on an explicit Dispose; the base class then releases its
            // own resources in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dtPickerDateEnd;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dtPickerDateStart;
        private System.Windows.Forms.Label labelEndDate;
        private System.Windows.Forms.Label labelStartDate;
        private System.Windows.Forms.ComboBox comboBoxShift;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dtPickerTimeEnd;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dtPickerTimeStart;
        private System.Windows.Forms.Label labelTimeEnd;
        private System.Windows.Forms.Label labelShift;
        private System.Windows.Forms.Label labelTimeStart;
        private System.Windows.Forms.CheckBox chkIncludeNodes;
        private System.Windows.Forms.CheckBox chkIncludeLaterals;
        private System.Windows.Forms.CheckBox chkIncludeSections;
        private System.Windows.Forms.Label labelPrintOptions;

        #region Coding
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelStartDate = new System.Windows.Forms.Label();
            this.labelEndDate = new System.Windows.Forms.Label();
            this.dtPickerDateStart = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.dtPickerDateEnd = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.comboBoxShift = new System.Windows.Forms.ComboBox();
            this.labelShift = new System.Windows.Forms.Label();
            this.dtPickerTimeStart = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.labelTimeStart = new System.Windows.Forms.Label();
            this.labelTimeEnd = new System.Windows.Forms.Label();
            this.dtPickerTimeEnd = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.labelPrintOptions = new System.Windows.Forms.Label();
            this.chkIncludeSections = new System.Windows.Forms.CheckBox();
            this.chkIncludeLaterals = new System.Windows.Forms.CheckBox();
            this.chkIncludeNodes = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.panelContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtPickerDateStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtPickerDateEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtPickerTimeStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtPickerTimeEnd)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(187, 4);
            this.cmdCancel.TabIndex = 6;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Location = new System.Drawing.Point(206, 4);
            // 
            // cmdHelp
            // 
            this.cmdHelp.Location = new System.Drawing.Point(-17, 4);
            // 
            // cmdOk
            // 
            this.cmdOk.Location = new System.Drawing.Point(85, 4);
            this.cmdOk.TabIndex = 5;
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdOpenFile
            // 
            this.cmdOpenFile.Location = new System.Drawing.Point(2, 4);
            // 
            // panelBottom
            // 
            this.panelBottom.Location = new System.Drawing.Point(0, 219);
            this.panelBottom.Size = new System.Drawing.Size(291, 50);
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.chkIncludeNodes);
            this.panelContent.Controls.Add(this.chkIncludeLaterals);
            this.panelContent.Controls.Add(this.chkIncludeSections);
            this.panelContent.Controls.Add(this.labelPrintOptions);
            this.panelContent.Controls.Add(this.comboBoxShift);
            this.panelContent.Controls.Add(this.dtPickerTimeEnd);
            this.panelContent.Controls.Add(this.dtPickerTimeStart);
            this.panelContent.Controls.Add(this.dtPickerDateEnd);
            this.panelContent.Controls.Add(this.dtPickerDateStart);
            this.panelContent.Controls.Add(this.labelTimeEnd);
            this.panelContent.Controls.Add(this.labelShift);
            this.panelContent.Controls.Add(this.labelTimeStart);
            this.panelContent.Controls.Add(this.labelEndDate);
            this.panelContent.Controls.Add(this.labelStartDate);
            this.panelContent.Size = new System.Drawing.Size(291, 219);
            // 
            // labelStartDate
            // 
            this.labelStartDate.AutoSize = true;
            this.labelStartDate.Location = new System.Drawing.Point(12, 17);
            this.labelStartDate.Name = "labelStartDate";
            this.labelStartDate.Size = new System.Drawing.Size(53, 13);
            this.labelStartDate.TabIndex = 0;
            this.labelStartDate.Text = "Start date";
            // 
            // labelEndDate
            // 
            this.labelEndDate.AutoSize = true;
            this.labelEndDate.Location = new System.Drawing.Point(12, 44);
            this.labelEndDate.Name = "labelEndDate";
            this.labelEndDate.Size = new System.Drawing.Size(50, 13);
            this.labelEndDate.TabIndex = 1;
            this.labelEndDate.Text = "End date";
            // 
            // dtPickerDateStart
            // 
            this.dtPickerDateStart.Location = new System.Drawing.Point(130, 13);
            this.dtPickerDateStart.Name = "dtPickerDateStart";
            this.dtPickerDateStart.Size = new System.Drawing.Size(144, 21);
            this.dtPickerDateStart.TabIndex = 0;
            // 
            // dtPickerDateEnd
            // 
            this.dtPickerDateEnd.Location = new System.Drawing.Point(130, 40);
            this.dtPickerDateEnd.Name = "dtPickerDateEnd";
            this.dtPickerDateEnd.Size = new System.Drawing.Size(144, 21);
            this.dtPickerDateEnd.TabIndex = 1;
            // 
            // comboBoxShift
            // 
            this.comboBoxShift.DisplayMember = "DisplayText";
            this.comboBoxShift.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxShift.FormattingEnabled = true;
            this.comboBoxShift.Location = new System.Drawing.Point(130, 67);
            this.comboBoxShift.Name = "comboBoxShift";
            this.comboBoxShift.Size = new System.Drawing.Size(144, 21);
            this.comboBoxShift.TabIndex = 2;
            this.comboBoxShift.ValueMember = "Type";
            this.comboBoxShift.SelectedIndexChanged += new System.EventHandler(this.comboBoxShift_SelectedIndexChanged);
            // 
            // labelShift
            // 
            this.labelShift.AutoSize = true;
            this.labelShift.Location = new System.Drawing.Point(12, 70);
            this.labelShift.Name = "labelShift";
            this.labelShift.Size = new System.Drawing.Size(28, 13);
            this.labelShift.TabIndex = 1;
            this.labelShift.Text = "Shift";
            // 
            // dtPickerTimeStart
            // 
            this.dtPickerTimeStart.DropDownButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Never;
            this.dtPickerTimeStart.Location = new System.Drawing.Point(130, 94);
            this.dtPickerTimeStart.MaskInput = "{LOC}hh:mm";
            this.dtPickerTimeStart.Name = "dtPickerTimeStart";
            this.dtPickerTimeStart.Size = new System.Drawing.Size(144, 21);
            this.dtPickerTimeStart.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.dtPickerTimeStart.TabIndex = 3;
            // 
            // labelTimeStart
            // 
            this.labelTimeStart.AutoSize = true;
            this.labelTimeStart.Location = new System.Drawing.Point(12, 98);
            this.labelTimeStart.Name = "labelTimeStart";
            this.labelTimeStart.Size = new System.Drawing.Size(51, 13);
            this.labelTimeStart.TabIndex = 1;
            this.labelTimeStart.Text = "Start time";
            // 
            // labelTimeEnd
            // 
            this.labelTimeEnd.AutoSize = true;
            this.labelTimeEnd.Location = new System.Drawing.Point(12, 125);
            this.labelTimeEnd.Name = "labelTimeEnd";
            this.labelTimeEnd.Size = new System.Drawing.Size(48, 13);
            this.labelTimeEnd.TabIndex = 1;
            this.labelTimeEnd.Text = "End time";
            // 
            // dtPickerTimeEnd
            // 
            this.dtPickerTimeEnd.DropDownButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Never;
            this.dtPickerTimeEnd.Location = new System.Drawing.Point(130, 121);
            this.dtPickerTimeEnd.MaskInput = "{LOC}hh:mm";
            this.dtPickerTimeEnd.Name = "dtPickerTimeEnd";
            this.dtPickerTimeEnd.Size = new System.Drawing.Size(144, 21);
            this.dtPickerTimeEnd.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.dtPickerTimeEnd.TabIndex = 4;
            // 
            // labelPrintOptions
            // 
            this.labelPrintOptions.AutoSize = true;
            this.labelPrintOptions.Location = new System.Drawing.Point(12, 152);
            this.labelPrintOptions.Name = "labelPrintOptions";
            this.labelPrintOptions.Size = new System.Drawing.Size(77, 13);
            this.labelPrintOptions.TabIndex = 5;
            this.labelPrintOptions.Text = "Print options";
            // 
            // chkIncludeSections
            // 
            this.chkIncludeSections.AutoSize = true;
            this.chkIncludeSections.Checked = true;
            this.chkIncludeSections.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIncludeSections.Location = new System.Drawing.Point(132, 152);
            this.chkIncludeSections.Name = "chkIncludeSections";
            this.chkIncludeSections.Size = new System.Drawing.Size(67, 17);
            this.chkIncludeSections.TabIndex = 5;
            this.chkIncludeSections.Text = "Sections";
            this.chkIncludeSections.UseVisualStyleBackColor = true;
            // 
            // chkIncludeLaterals
            // 
            this.chkIncludeLaterals.AutoSize = true;
            this.chkIncludeLaterals.Location = new System.Drawing.Point(132, 172);
            this.chkIncludeLaterals.Name = "chkIncludeLaterals";
            this.chkIncludeLaterals.Size = new System.Drawing.Size(63, 17);
            this.chkIncludeLaterals.TabIndex = 6;
            this.chkIncludeLaterals.Text = "Laterals";
            this.chkIncludeLaterals.UseVisualStyleBackColor = true;
            // 
            // chkIncludeNodes
            // 
            this.chkIncludeNodes.AutoSize = true;
            this.chkIncludeNodes.Location = new System.Drawing.Point(132, 192);
            this.chkIncludeNodes.Name = "chkIncludeNodes";
            this.chkIncludeNodes.Size = new System.Drawing.Size(57, 17);
            this.chkIncludeNodes.TabIndex = 7;
            this.chkIncludeNodes.Text = "Nodes";
            this.chkIncludeNodes.UseVisualStyleBackColor = true;
            // 
            // WorkLogFilterDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(291, 269);
            this.Name = "WorkLogFilterDialog";
            this.Text = "WorkLogFilterDialog";
            this.Title = "WorkLogFilterDialog";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.panelContent.ResumeLayout(false);
            this.panelContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtPickerDateStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtPickerDateEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtPickerTimeStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtPickerTimeEnd)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }

    /// <summary>
    /// Pairs a shift value with its translated label for data binding; Type is the bound value and
    /// DisplayText the shown text.
    /// </summary>
    public class ShiftItem
    {
        public ShiftEnum Type { get; set; }
        public string DisplayText { get; set; }
    }
}
