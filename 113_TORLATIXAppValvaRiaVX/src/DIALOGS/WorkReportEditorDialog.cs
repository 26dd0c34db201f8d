/*
 * Shows a work report spreadsheet from WorkReport.File in a ReoGrid control and lets the user
 * finish it as free of defects, defective, saved only, or deleted. When the form is shown, the
 * title is set and the file is loaded through a ReoGridWrapper whose ExecuteFunction event routes
 * VALVARIA formula calls here. Those calls are answered from entity objects related to the report,
 * cached per table name for the life of the dialog. The three finishing buttons set FinishState,
 * save the spreadsheet plus an HTML copy, and close; the caller reads FinishState afterwards.
 */
using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.Core;
using TORLATIX.Core.Resources;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using unvell.ReoGrid;
using unvell.ReoGrid.DataFormat;
using unvell.ReoGrid.Formula;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    public partial class WorkReportEditorDialog : Form
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.DIALOGS.WorkReportEditorDialog";

        /// <summary>
        /// Translated word placed before the report number in the window title.
        /// </summary>
        private string _textWorkReport;

        private ReoGridWrapper _gridWrapper;
        /// <summary>
        /// Keyed by the upper-cased table name from the formula; null lookups are stored too, so a
        /// missing table is not queried again.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<string, EntityObject> _dataObjects = new System.Collections.Generic.Dictionary<string, EntityObject>();

        public WorkReportDocument WorkReport { get; set; }

        /// <summary>
        /// Starts as Unknown, the first enum member, and stays so if the window is closed without
        /// using a finishing button.
        /// </summary>
        public WorkReportFinishState FinishState { get; set; }

        public enum WorkReportFinishState
        {
            Unknown,
            FreeOfDefects,
            Defective,
            SaveOnly,
            Delete
        }

        public WorkReportEditorDialog()
        {
            InitializeComponent();

            _textWorkReport = Translation.Txt(CLASS_NAME, "NameWorkReport", "Einbauprotokoll");

            cmdDefective.Text = Translation.Txt(CLASS_NAME, "cmdDefective", "Mangelhaft");
            cmdFreeOfDefects.Text = Translation.Txt(CLASS_NAME, "cmdFreeOfDefects", "Mangelfrei");
            cmdDelete.Text = Translation.Txt(CLASS_NAME, "cmdDelete", "Löschen");
            cmdTransfer.Text = Translation.Txt(CLASS_NAME, "cmdTransfer", "Transferieren");

            cmdDefective.BackColor = Color.FromArgb(255, 152, 152);
            cmdFreeOfDefects.BackColor = Color.FromArgb(152, 255, 152);
        }

        private void cmdFreeOfDefects_Click(object sender, EventArgs e)
        {
            FinishState = WorkReportFinishState.FreeOfDefects;

            SaveAndExit();
        }

        private void cmdDefective_Click(object sender, EventArgs e)
        {
            FinishState = WorkReportFinishState.Defective;

            SaveAndExit();
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            FinishState = WorkReportFinishState.SaveOnly;

            SaveAndExit();
        }

        /// <summary>
        /// FinishState is already set by the calling button. The form is disabled with a wait
        /// cursor during the save, and on success it closes.
        /// </summary>
        private void SaveAndExit()
        {
            this.Enabled = false;
            Cursor.Current = Cursors.WaitCursor;
            // Lets the disabled state and cursor be painted before the save blocks the UI thread.
            Application.DoEvents();

            try
            {
                spreadsheet.Save(WorkReport.File);


                // Any previous HTML export is removed before the wrapper writes a new one.
                if (File.Exists(WorkReport.HtmlFile))
                    File.Delete(WorkReport.HtmlFile);

                _gridWrapper.SaveAsHtml(WorkReport.HtmlFile);
            }
            catch (Exception ex)
            {
                // Closing the dialog after a failed save counts as no choice made.
                FinishState = WorkReportFinishState.Unknown;
                this.Enabled = true;
                Cursor.Current = Cursors.Default;
                VXMessageBox.Show(Translation.Msg(CLASS_NAME, "SaveAndExit_Exception", @"While trying to save the work report, the following exception occured:" + "\r\n" + "{0}", ex.Message),
                    TORLATIXCommon.Application.Title,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                // Returning leaves the dialog open so the user can retry or pick another action.
                return;
            }

            this.Close();
        }

        private void OnFormShown(object sender, EventArgs e)
        {
            UpdateContent();

            LoadExcelIntoComponent(WorkReport.File);
        }

        private void UpdateContent()
        {
            // Transfer is offered only when the report has a transfer file path.
            cmdTransfer.Enabled = !string.IsNullOrEmpty(WorkReport.TransferFile);

            // Example: a file named "EP 0042.xlsx" yields "0042.xlsx", because the prefix and
            // following spaces are cut but the extension is kept.
            var workReportNumber = Path.GetFileName(WorkReport.File);
            if (workReportNumber.StartsWith("EP", StringComparison.OrdinalIgnoreCase))
                workReportNumber = workReportNumber.Substring(2).Trim();

            this.Text = _textWorkReport + @" " + workReportNumber;
        }

        private void LoadExcelIntoComponent(string file)
        {
            // A reload, as after a transfer, first detaches and disposes the old wrapper so only
            // one handler answers formula calls.
            if (_gridWrapper != null)
            {
                _gridWrapper.ExecuteFunction -= OnGridWrapperExecuteFunction;
                _gridWrapper.Dispose();
            }

            _gridWrapper = new ReoGridWrapper(spreadsheet, file);
            _gridWrapper.ExecuteFunction += OnGridWrapperExecuteFunction;

            // A null exception on failure selects the generic error message instead of one with
            // details.
            if (!_gridWrapper.TryLoadFile(file, out Exception exception))
            {
                VXMessageBox.Show(exception == null
                    ? Translation.Msg(CLASS_NAME, "LoadExcelIntoComponent_LoadFileUnspecificError", @"Unspecified error occured, during the load of the Excel file ""{0}""", file)
                    : Translation.Msg(CLASS_NAME, "LoadExcelIntoComponent_LoadFileException", @"While trying to load Excel file ""{0}"", the following exception occured:" + "\r\n" + "{1}", file, exception.Message),
                    TORLATIXCommon.Application.Title,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        private object OnGridWrapperExecuteFunction(ReoGridWrapper.ReogridFunction function)
        {
            // Only the VALVARIA formula function is answered here. Any other name returns null.
            if (function.Name == "VALVARIA")
            {
                return GetValvaRiaValue(function);
            }

            return null;
        }

        private object GetValvaRiaValue(ReoGridWrapper.ReogridFunction function)
        {
            // The expected form is VALVARIA("table", "field"). Quotes and spaces are trimmed, and
            // the table name is upper-cased for the cache key. With fewer than two parameters the
            // result is null.
            if (function.Parameters.Length >= 2)
            {
                // Example: a first parameter of "jobpos" with quotes becomes the key JOBPOS.
                var tableName = function.Parameters[0].Trim('"', ' ').ToUpper();
                var fieldName = function.Parameters[1].Trim('"', ' ');

                if (!_dataObjects.TryGetValue(tableName, out EntityObject dataObject))
                {
                    dataObject = WorkReport.GetRelatedEntityObject(tableName);
                    _dataObjects.Add(tableName, dataObject);
                }

                if (dataObject == null)
                    return null;

                // Looked up by exact public property name; an unknown field gives null prop, and
                // then every returned value has null Data.
                var prop = dataObject.GetType().GetProperty(fieldName);

                // A JOBPOS answers with a list: every row sharing its object and work process
                // references, ordered by distance then sort order, kept only where an install
                // protocol is requested.
                if (dataObject is JOBPOS jobPos)
                {
                    var items = WCProject.CurrentProject.UserDatabase.ExecuteFunc(ctx => ctx.JOBPOS
                            .Where(t => t.POS_Object_REF == jobPos.POS_Object_REF && t.POS_WorkProc_REF == jobPos.POS_WorkProc_REF)
                            .OrderBy(t => t.POS_Distance)
                            .ThenBy(t => t.POS_SortOrder)
                            .ToList())
                        .Where(t => t.V_POS_IsInstallProtocolRequested)
                        .Select(t => prop?.GetValue(t))
                        .Select(x => new ReoGridWrapper.ReogridFunctionReturnValue() { Data = x })
                        .ToList();

                    // Distances are flagged as numbers shown with two decimal places.
                    if (fieldName == "POS_Distance")
                    {
                        items = items.Select(x => new ReoGridWrapper.ReogridFunctionReturnValue() { Data = x.Data, DataFormat = CellDataFormatFlag.Number, FormatArgs = new NumberDataFormatter.NumberFormatArgs() { DecimalPlaces = 2 } }).ToList();
                    }

                    return items;
                }

                // Any other entity answers with the single value of the named property.
                return new ReoGridWrapper.ReogridFunctionReturnValue() { Data = prop?.GetValue(dataObject) };
            }

            return null;
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            // Button2 makes No the default answer.
            if (VXMessageBox.Show(Translation.Msg(CLASS_NAME, "cmdDelete_Click", "Are you sure you want to delete this work report?"), TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                FinishState = WorkReportFinishState.Delete;

                // Closes without saving; FinishState tells the caller to delete the report.
                Close();
            }
        }

        private void cmdTransfer_Click(object sender, EventArgs e)
        {
            if (VXMessageBox.Show(Translation.Msg(CLASS_NAME, "cmdTransfer_Click", "Are you sure you want to transfer previous work report?"), TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // The current file is overwritten by the transfer file without saving pending
                // edits in the grid.
                File.Delete(WorkReport.File);
                File.Copy(WorkReport.TransferFile, WorkReport.File);

                // Reloading recalculates VALVARIA cells through the new wrapper, but the entity
                // cache is kept.
                LoadExcelIntoComponent(WorkReport.File);
            }
        }

        /// <summary>
        /// Runs on every close path, including after SaveAndExit, releasing the wrapper and its
        /// event link.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            if (_gridWrapper != null)
            {
                _gridWrapper.ExecuteFunction -= OnGridWrapperExecuteFunction;
                _gridWrapper.Dispose();
            }
        }
    }

}
