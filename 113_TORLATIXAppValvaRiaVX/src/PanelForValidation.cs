/*
 * Panel that lets the user pick a validation rule file, run it against the current project
 * database and browse the result. Rule files come from DataRoot\Common\DataValidator and from
 * paths listed in extensions.lst there. They are kept in a binding list behind the combo box, and
 * the selected one is built into m_validationDef. A run produces a DatasetResult that is stored in
 * m_CurrentDS and shown either by object in ultraGrid1 or by rule in ultraGrid2, depending on
 * m_CurrentView. The error/warning check boxes filter both grids, and cmdLog writes the current
 * result to an Excel workbook. SetModel must run first, because the settings key, the standard key
 * and the object-type flags all read AssetForm and _formModel.
 */
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Reporting.UI;
using TORLATIX.ValvaRia.Reporting.Base;
using ValvaRia.SharedResources;
using TORLATIX.ValvaRia.Validator.Forms;
using TORLATIX.ValvaRia.Template.Forms;
using TORLATIX.ValvaRia.TallaDor.UI;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using TORLATIX.ValvaRia.Objects.Forms.Misc;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using System.IO;
using System.Xml;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Permissions;
using TORLATIX.ValvaRia.Database.Tasks;
using TORLATIX.ValvaRia.SplashScreen;
using TORLATIX.ValvaRia.ValvaRiaVX.SDK;
using Infragistics.Documents.Excel;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.SDK.Apps;
using TORLATIX.ValvaRia.Catalogs;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.DataValidator.BelleRen;
using TORLATIX.Net.Enums;
using TORLATIX.App.ValvaRia.VX.Models;
using TORLATIX.App.ValvaRia.VX.Helpers;
using TORLATIX.ValvaRia.Database.Classes;
using TORLATIX.ValvaRia.DataExchange;
using TORLATIX.ValvaRia.DataExchange.Export;
using TORLATIX.Core.IO;
using ValvaRia.ExcelExtensions;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class PanelForValidation : UserControl
    {
        /// <summary>
        /// Scope string passed to every Translation.Txt, Msg and Tip call in this class, so all
        /// translated texts of the panel are looked up under one name.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.PanelForValidation";

        /// <summary>
        /// Lets Dispose do its work only once. A second call returns at once and does not unhook
        /// handlers or dispose components again.
        /// </summary>
        private bool m_disposed = false;

        /// <summary>
        /// Result shown by both grids. It is null until a run and is disposed whenever
        /// ResetValidationResult or SetValidationResults replaces it, so callers must not keep
        /// using a dataset they handed over.
        /// </summary>
        private TORLATIX.ValvaRia.DataValidator.BelleRen.DatasetResult m_CurrentDS;
        /// <summary>
        /// Rules of the selected file. It is rebuilt from the combo's current file by SetModel, the
        /// selection handler and ResetValidationResult, and is replaced directly by
        /// SetValidationResult.
        /// </summary>
        private TORLATIX.ValvaRia.DataValidator.BelleRen.Definition m_validationDef;
        /// <summary>
        /// Model from SetModel. Its runtime type (SectionModel with or without IsLateral, or
        /// NodeModel) decides which object kinds a run validates and which template id goes into
        /// the settings key.
        /// </summary>
        private IBaseObjectModel _formModel;

        /// <summary>
        /// Chooses the layout ShowView applies: 0 shows the per-object grid, and any other value
        /// shows the per-rule grid. cmdChangeView flips it between 0 and 1.
        /// </summary>
        private int m_CurrentView = 0; // default view is main objects error view

        /// <summary>
        /// True while LoadValidationFiles rebuilds the list, so the selection changes it causes are
        /// not written to the configuration by SaveSelectedValidationFile.
        /// </summary>
        private bool _boolLoadingValidationFiles;
        /// <summary>
        /// Name of a file chosen through SetExternalValidationFile. Later selections of that name,
        /// compared without case, are not stored as the user's last choice.
        /// </summary>
        private string _skipSaveValidationFileName;

        public PanelForValidation()
        {
            Initialize();
        }

        /// <summary>
        /// Raised with the target object key on double click or right click. If nobody subscribes,
        /// the handler calls WCProject.CurrentProject.CallSelectObjectForAny instead.
        /// </summary>
        public event JumpToMainObjectHandler JumpToMainObject;

        public delegate void JumpToMainObjectHandler(object sender, Guid objPk);

        /// <summary>
        /// Inspection key passed into every database validation. After RunValidationInternal, a
        /// non-empty value also turns on expand-all so the single inspection's tree is open.
        /// </summary>
        public Guid? InspPk { get; set; }

        /// <summary>
        /// Passed into the validator and also appended to the standard key as _JOBPOS_USERLEVEL
        /// plus the user level, which changes which rule files match.
        /// </summary>
        public bool IsJobPosOnly { get; set; }

        /// <summary>
        /// Owner form set by SetModel. It supplies the current catalog for the key builders and the
        /// filtered object ids when Use filter is checked.
        /// </summary>
        private FormBase AssetForm { get; set; }

        /// <summary>
        /// Backing list of validationFilesBindingSource, which feeds cboValidationFile, so adding
        /// or clearing entries here changes the combo's items.
        /// </summary>
        private BindingList<ValidationFile> _validationFiles = new BindingList<ValidationFile>();
        private bool _firstShow = true;
        /// <summary>
        /// True while the combo lists only files matching the full standard key.
        /// OnToggleValidationFilesFilterClicked flips it and swaps the button text.
        /// </summary>
        private bool _filteredVisible = true;

        /// <summary>
        /// The button shows the action it will perform, so while the list is filtered its text is
        /// the show-all text.
        /// </summary>
        private string _showAllFilesTxt = Translation.Txt(CLASS_NAME, "ChbAllFilesTxt", "Show all");
        private string _showFilteredFilesTxt = Translation.Txt(CLASS_NAME, "ChbFilteredFilesTxt", "Show filtered");

        private void Initialize()
        {
            // Creates the designer controls. It must run before the block below, which changes
            // their texts, images and bindings.
            InitializeComponent();

            // Hooking the handlers, translating texts and reading the current user only happen
            // when DesignMode is false.
            if (!DesignMode)
            {
                InitializeEventHandlers();
                InitializeLanguage();

                // These buttons show only an image, so their designer captions are cleared.
                cmdRefreshValidation.Text = "";
                cmdRefreshValidation.Image = Resources.VXRibbonIcon32x32("ProjectRefresh");
                cmdSettings.Text = "";
                cmdSettings.Image = Resources.VXRibbonIcon32x32("Settings");
                // Commands stay off until they have something to act on. The refresh button is
                // enabled by SetModel or by a file selection, and Change view only by
                // SetValidationResult.
                cmdChangeView.Enabled = false;
                cmdLog.Enabled = false;
                cmdRefreshValidation.Enabled = false;
                // Both grids stay hidden until ShowViewMainObjects or ShowViewRules makes one of
                // them visible.
                ultraGrid1.Visible = false;
                ultraGrid2.Visible = false;
                // Only admins may open the ruleset editor. If there is no current user, the null
                // chain yields false and the button stays disabled.
                cmdSettings.Enabled = TORLATIXCommon.Application.CurrentUser?.IsAdmin() ?? false;
                InspPk = null;
                IsJobPosOnly = false;
                cmdWebValidation.Text = "";
                cmdWebValidation.Image = Resources.VXRibbonIcon32x32("WebValidation");

                // Binding through validationFilesBindingSource lets LoadValidationFiles suspend
                // list-change events and set Position instead of touching the combo.
                validationFilesBindingSource.DataSource = _validationFiles;
                cboValidationFile.DataSource = validationFilesBindingSource;
            }
        }

        /// <summary>
        /// With true this hooks the runtime handlers, and with false (from Dispose) it removes the
        /// same set. Calling it twice with true would attach each handler twice. Both grids share
        /// the double-click handler.
        /// </summary>
        private void InitializeEventHandlers(bool initialize = true)
        {
            if (initialize)
            {
                ultraGrid1.DoubleClickCell += ultraGrid1_DoubleClickCell;
                ultraGrid2.DoubleClickCell += ultraGrid1_DoubleClickCell;
                ultraGrid2.InitializeRow += UltraGrid2_InitializeRow;
                ultraGrid1.InitializeRow += ultraGrid1_InitializeRow;
                ultraGrid1.MouseClick += ultraGrid1_MouseClick;
                cmdRefreshValidation.Click += cmdRefreshValidation_Click;
                cmdLog.Click += cmdLog_Click;
                cboValidationFile.SelectedIndexChanged += cboValidationFile_SelectedIndexChanged;
            }
            else
            {
                ultraGrid1.DoubleClickCell -= ultraGrid1_DoubleClickCell;
                ultraGrid2.DoubleClickCell -= ultraGrid1_DoubleClickCell;
                ultraGrid2.InitializeRow -= UltraGrid2_InitializeRow;
                ultraGrid1.InitializeRow -= ultraGrid1_InitializeRow;
                ultraGrid1.MouseClick -= ultraGrid1_MouseClick;
                cmdRefreshValidation.Click -= cmdRefreshValidation_Click;
                cmdLog.Click -= cmdLog_Click;
                cboValidationFile.SelectedIndexChanged -= cboValidationFile_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// Colours ultraGrid2 rows. Band 1 holds failures under a rule and turns MistyRose when
        /// that rule is critical. Band 0 holds the rules themselves and turns Gold when critical.
        /// Color.Empty keeps the band's default look for the other rows.
        /// </summary>
        private void UltraGrid2_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            if (e.Row.Band.Index == 1)
            {
                DataRow objFailureRow = (e.Row.ListObject as DataRowView).Row;
                if (objFailureRow != null)
                {
                    int ruleId = objFailureRow.Field<int>("RuleId");
                    // Rows.Find looks the rule up by its primary key, so this needs the Rules
                    // table to be keyed on the rule id.
                    DataRow objRulesRow = m_CurrentDS.Tables["Rules"].Rows.Find(ruleId);
                    if (objRulesRow != null)
                    {
                        e.Row.CellAppearance.BackColor = objRulesRow.Field<bool>("IsCriticalError") ? Color.MistyRose : Color.Empty;
                    }
                }
            }
            else if (e.Row.Band.Index == 0)
            {
                // format main rules rows
                bool isCritical = (e.Row.ListObject as DataRowView).Row.Field<bool>(nameof(DatasetResult.RulesRow.IsCriticalError));
                e.Row.CellAppearance.BackColor = isCritical ? Color.Gold : Color.Empty;
            }
        }

        /// <summary>
        /// Stores the owner form and model, then fills the file list filtered by the full standard
        /// key. AssetForm must be assigned before LoadValidationFiles, because the default
        /// selection reads it through GetValidatorSettingKey.
        /// </summary>
        internal void SetModel(IBaseObjectModel model, FormBase ownerForm)
        {
            AssetForm = ownerForm;
            _formModel = model;

            // LoadValidationFiles holds _boolLoadingValidationFiles while it selects the default,
            // so the selection it makes here is not saved back to the configuration.
            LoadValidationFiles(GetValidationStandardKey(false));

            // Current is null when no file matched the standard key. The definition is then left
            // as it was and the refresh button stays disabled.
            if (validationFilesBindingSource.Current != null)
            {
                ValidationFile file = (ValidationFile)validationFilesBindingSource.Current;
                m_validationDef = new TORLATIX.ValvaRia.DataValidator.BelleRen.Definition(file.File);
                // Refresh becomes available here even though the designer turned it off, because a
                // definition now exists to run.
                cmdRefreshValidation.Enabled = true;
            }
        }

        /// <summary>
        /// Chooses the combo entry after a reload. First choice is the file last saved under
        /// [Validator] for the catalog|template key, if Validation folder still holds it as name
        /// plus .xml. Otherwise it takes the first listed file whose path contains the standard
        /// key. If neither is found, Position is left where the reload put it.
        /// </summary>
        private void AddOrSelectDefaultValidationFile()
        {
            string validatorSettingKey = GetValidatorSettingKey();

            // Load validation settings
            string lastValidationFile = TORLATIXCommon.Application.Configuration.Get("[Validator]", validatorSettingKey, null)?.FirstOrDefault()?.ToString() ?? string.Empty;

            // Check if validation file exists
            string lastValidationFilePath = Path.Combine(TORLATIXCommon.Application.Environment.DataRoot, @"Common\DataValidator", lastValidationFile + ".xml");
            // An empty saved name is rejected before the existence check, so a lone ".xml" in the
            // folder is never picked.
            if (!string.IsNullOrEmpty(lastValidationFile) && File.Exists(lastValidationFilePath))
            {
                // check for binding list first
                for (int i = 0; i < _validationFiles.Count; i++)
                {
                    // Exact, case-sensitive comparison of the entry's Name with the saved setting.
                    if (_validationFiles[i].Name == lastValidationFile)
                    {
                        validationFilesBindingSource.Position = i;
                        return;
                    }
                }
                // The saved file can be missing from the list when the standard-key filter
                // excluded it. It is appended so the user's last choice still appears and is
                // selected.
                _validationFiles.Add(new ValidationFile(lastValidationFilePath));
                validationFilesBindingSource.Position = _validationFiles.Count - 1;
                return;
            }

            // Otherwise select the first file matching the current standard
            string valKey = GetValidationStandardKey(false);
            for (int i = 0; i < _validationFiles.Count; i++)
            {
                // ContainsCaseLess matches the key anywhere in the full path, ignoring case.
                if (_validationFiles[i].File.ContainsCaseLess(valKey))
                {
                    validationFilesBindingSource.Position = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Colours ultraGrid1 rows. Failure rows in bands 2 and 3 turn LightGoldenrodYellow when
        /// their rule is a warning and keep the default when it is an error. Main-object rows in
        /// band 0 turn Gold when any of their failures belongs to a critical rule.
        /// </summary>
        private void ultraGrid1_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            DataRow dtRow = (e.Row.ListObject as DataRowView).Row;
            // Detached rows are skipped before any field is read from them.
            if (dtRow.RowState == DataRowState.Detached)
            {
                return;
            }
            if (e.Row.Band.Index == 3 || e.Row.Band.Index == 2)
            {
                int ruleId = 0;
                DataRow objRulesRow = null;
                if (dtRow != null)
                {
                    ruleId = dtRow.Field<int>("RuleId");
                    objRulesRow = m_CurrentDS.Tables["Rules"].Rows.Find(ruleId);
                    if (objRulesRow != null)
                    {
                        e.Row.CellAppearance.BackColor = objRulesRow.Field<bool>("IsError") ? Color.Empty : Color.LightGoldenrodYellow;
                    }
                }
            }
            else if (e.Row.Band.Index == 0)
            {
                Guid mainObjectPk = dtRow.Field<Guid>("Id");
                // Scans the whole Failures table for every main-object row, so the cost grows with
                // rows times failures. The ?. treats a failure without a matching rule row as not
                // critical.
                bool mainObjectHasCriticalError = m_CurrentDS.Failures.Any(i => i.MainObjectId == mainObjectPk && (i.RulesRow?.IsCriticalError == true));
                e.Row.CellAppearance.BackColor = mainObjectHasCriticalError ? Color.Gold : Color.Empty;
            }
        }

        /// <summary>
        /// Builds a fresh definition from the chosen file, enables Log and Refresh, and records the
        /// choice. When the selection is cleared, both commands are disabled and the old definition
        /// stays in place.
        /// </summary>
        private void cboValidationFile_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboValidationFile.SelectedItem != null)
            {
                ValidationFile file = (ValidationFile)cboValidationFile.SelectedItem;
                m_validationDef = new TORLATIX.ValvaRia.DataValidator.BelleRen.Definition(file.File);
                cmdLog.Enabled = true;
                cmdRefreshValidation.Enabled = true;
                // SaveSelectedValidationFile ignores this call during a list reload and for the
                // external file marked by SetExternalValidationFile.
                SaveSelectedValidationFile(file.Name);
            }
            else
            {
                cmdLog.Enabled = false;
                cmdRefreshValidation.Enabled = false;
            }
        }

        /// <summary>
        /// Writes the Excel log and opens it with the shell's default program for .xlsx. The panel
        /// is disabled and DoEvents lets the new cursor and disabled state paint before the export
        /// blocks the UI thread.
        /// </summary>
        private void cmdLog_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.AppStarting;
            Enabled = false;
            Application.DoEvents();
            String filename = WriteLogToExcelFile();
            // WriteLogToExcelFile returns the full path it saved to. The existence check keeps
            // Process.Start from being called on a path that was not written.
            if (filename != "" && File.Exists(filename))
            {
                System.Diagnostics.Process.Start(filename);
            }
            Enabled = true;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Replaces the designer's fixed count formats with translated words. The quoted part of a
        /// .NET custom format is copied literally, so a count of 1234 with the text Errors renders
        /// as "1,234 Errors" where the culture groups digits with commas.
        /// </summary>
        private void InitializeLanguage()
        {
            cmdChangeView.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_ChangeView", "Change view");
            string strFailures = Translation.Txt(CLASS_NAME, "InitializeLanguage_FailureCount", "Errors");
            string strWarnings = Translation.Txt(CLASS_NAME, "InitializeLanguage_WarningsCount", "Warnings");
            // Band 0 holds the main objects and band 1 their sub objects. Both carry ErrorsCount
            // and WarningsCount, so both get the same formats.
            ultraGrid1.DisplayLayout.Bands[0].Columns["ErrorsCount"].Format = "#,##0\" " + strFailures + "\"";
            ultraGrid1.DisplayLayout.Bands[1].Columns["ErrorsCount"].Format = "#,##0\" " + strFailures + "\"";
            ultraGrid2.DisplayLayout.Bands[0].Columns["FailureCount"].Format = "#,##0\" " + strFailures + "\"";
            ultraGrid1.DisplayLayout.Bands[0].Columns["WarningsCount"].Format = "#,##0\" " + strWarnings + "\"";
            ultraGrid1.DisplayLayout.Bands[1].Columns["WarningsCount"].Format = "#,##0\" " + strWarnings + "\"";
            chkToggleExpandAll.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_ChkToggleExpandAll", "Toggle expand/collapse all");
            chkUseFilter.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_ChkUseFilter", "Use filter");
            toolTip1.SetToolTip(chkUseFilter, Translation.Tip(CLASS_NAME, "InitializeLanguage_ChkUseFilter", "Check this to validate only objects, which matches currently used filter"));
        }

        /// <summary>
        /// Expands the clicked row and sends the key of the object it stands for to
        /// JumpToMainObject or the project. The panel is disabled and shows a wait cursor
        /// meanwhile.
        /// </summary>
        private void ultraGrid1_DoubleClickCell(object sender, DoubleClickCellEventArgs e)
        {
            UltraGrid objSender = (UltraGrid)sender;

            Cursor.Current = Cursors.WaitCursor;
            this.Enabled = false;

            if (e.Cell.Row.Expanded == false)
            {
                e.Cell.Row.ExpandAll();
            }
            objSender.Refresh();

            Guid mainObjectPk = Guid.Empty;
            // The grid's ListObject is a DataRowView, and its Row is the typed DatasetResult row
            // the switch below matches on.
            object rowObj = ((System.Data.DataRowView)e.Cell.Row.ListObject).Row;

            switch (rowObj)
            {
                case DatasetResult.MainObjectsRow mainObjRow:
                    mainObjectPk = mainObjRow.Id;
                    break;

                case DatasetResult.SubObjectsRow subObjRow:
                    // A sub-object row sends its own Id.
                    mainObjectPk = subObjRow.Id;
                    break;

                // A failure row prefers SubObjectId, then SecLatNodId, then MainObjectId. For
                // example, with SubObjectId null and SecLatNodId set, the SecLatNodId value is
                // sent.
                case DatasetResult.FailuresRow failureRow:
                    mainObjectPk = failureRow["SubObjectId"] == DBNull.Value ? failureRow["SecLatNodId"] == DBNull.Value ? failureRow.MainObjectId : failureRow.SecLatNodId : failureRow.SubObjectId;
                    break;
            }
            // Guid.Empty means the row matched none of the three typed cases, so nothing is
            // raised.
            if (mainObjectPk != Guid.Empty)
            {
                if (JumpToMainObject != null)
                {
                    JumpToMainObject(this, mainObjectPk);
                }
                else
                {
                    WCProject.CurrentProject.CallSelectObjectForAny(mainObjectPk);
                }
            }
            Cursor.Current = Cursors.Default;
            this.Enabled = true;
        }

        /// <summary>
        /// Re-runs with the current Use filter state, limiting the run to AssetForm's filtered
        /// objects when it is checked.
        /// </summary>
        private void cmdRefreshValidation_Click(object sender, EventArgs e)
        {
            RunValidationInternal(chkUseFilter.Checked);
        }

        /// <summary>
        /// Public entry for a run. ResetValidationResult rebuilds the definition from the combo's
        /// current file first, so m_validationDef is null here only when no file is selected. In
        /// that case a warning is shown unless suppressWarning is true.
        /// </summary>
        public void RunValidation(bool suppressWarning)
        {
            ResetValidationResult();

            if (m_validationDef == null)
            {
                // Error: No validation file selected.

                if (!suppressWarning)
                {
                    VXMessageBox.Show(
                        Translation.Msg(CLASS_NAME, "ExecuteValidation_FileNotFound",
                            "Unable to find a correct validation file to proceed\r\nCan not run validation"),
                        TORLATIXCommon.Application.Title,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return;
            }
            RunValidationInternal(chkUseFilter.Checked);
        }

        /// <summary>
        /// Runs every Validation_*.xml file matching the standard key without object type, against
        /// all object kinds, ignoring the filter. It returns the result only when some rule is an
        /// error or a critical error, and null otherwise.
        /// </summary>
        public DatasetResult RunValidationBeforeExport(bool skipMediaValidation)
        {
            LoadingBoxGateway.Show(WCProject.MainForm, Translation.Txt(CLASS_NAME, "panelForValidationValidating", "Validating..."));
            Cursor.Current = Cursors.WaitCursor;
            this.Enabled = false;

            // The handler is detached so unchecking Use filter here does not start an extra
            // RunValidationInternal.
            chkUseFilter.CheckedChanged -= chkUseFilter_CheckedChanged;
            chkUseFilter.Checked = false;
            chkUseFilter.CheckedChanged += chkUseFilter_CheckedChanged;

            // These assignments fire ChkErrors_CheckedChange and ChkWarnings_CheckedChanged when
            // the value changes, so the grids end up showing errors only.
            chkErrors.Checked = true;
            chkWarnings.Checked = false;

            // Passing true drops the object type from the key, so a file named Validation_ plus
            // the full key and any object type matches for this catalog.
            var limitToStandard = GetValidationStandardKey(true);
            var validationFiles = Directory.EnumerateFileSystemEntries(Path.Combine(TORLATIXCommon.Application.Environment.DataRoot, @"Common\DataValidator"), "Validation_*.xml")
                .Where(filePath => filePath.ContainsCaseLess(limitToStandard));
            TORLATIX.ValvaRia.DataValidator.BelleRen.Definition validationDefAll = new TORLATIX.ValvaRia.DataValidator.BelleRen.Definition(validationFiles);

            System.Data.Common.DbConnection connection = WCProject.CurrentProject.UserDatabase.Connector.Connector.Connection;
            System.Data.Common.DbConnection connectionMeta = WCProject.CurrentProject.UserDatabase.MetaDatabase.Connector.Connector.Connection;
            // No object id filter is passed, and skipMediaValidation is forwarded to the validator
            // unchanged.
            TORLATIX.ValvaRia.DataValidator.BelleRen.DatasetResult ds = validationDefAll.DataFromDbConnection(connection, true, true, true, InspPk, connectionMeta, IsJobPosOnly, null, true, skipMediaValidation);
            bool haveErrors = false;
            // Looks for a rule row flagged IsCriticalError or IsError. Once one is found, the
            // remaining iterations do nothing more.
            foreach (TORLATIX.ValvaRia.DataValidator.BelleRen.DatasetResult.RulesRow rule in ds.Tables["Rules"].Rows)
            {
                if (!haveErrors)
                {
                    if (rule.Field<bool>("IsCriticalError"))
                    {
                        haveErrors = true;
                    }
                    if (rule.Field<bool>("IsError"))
                    {
                        haveErrors = true;
                    }
                }
            }
            this.Enabled = true;
            Cursor.Current = Cursors.Default;
            LoadingBoxGateway.Close();
            return haveErrors ? ds : null;
        }

        /// <summary>
        /// Shows a result built elsewhere. The grids are first bound to an empty DatasetResult so
        /// they drop the old dataset before it is disposed. The new dataset then becomes
        /// m_CurrentDS, owned and later disposed by this panel. currentView picks the layout and
        /// defaults to the rule view.
        /// </summary>
        public void SetValidationResults(DatasetResult results, int currentView = 1)
        {
            ValueList validationRuleAssocList = new ValueList();
            foreach (DatasetResult.RulesRow rule in results.Tables["Rules"].Rows)
            {
                validationRuleAssocList.ValueListItems.Add(rule.Id, $"{rule.Id} - {rule.FailureText}");
            }

            ultraGrid1.DataSource = new DatasetResult();
            ultraGrid2.DataSource = ultraGrid1.DataSource;
            if (m_CurrentDS != null)
            {
                m_CurrentDS.Dispose();
                m_CurrentDS = null;
            }
            ultraGrid1.Refresh();
            ultraGrid2.Refresh();

            m_CurrentDS = results;
            m_CurrentView = currentView;
            ShowView();
        }

        /// <summary>
        /// Stores the chosen file name as the last choice under [Validator] with the
        /// catalog|template key. It then refreshes the background validation queues when both
        /// licence modules are valid.
        /// </summary>
        private void SaveSelectedValidationFile(string validationFileName)
        {
            if (_boolLoadingValidationFiles) return;

            if (!string.IsNullOrEmpty(_skipSaveValidationFileName))
            {
                // Compared without case, so choosing the external file by a differently cased name
                // is still not saved.
                if (validationFileName.EqualsCaseLess(_skipSaveValidationFileName)) return;
            }

            string validatorSettingKey = GetValidatorSettingKey();

            // Save validation settings
            TORLATIXCommon.Application.Configuration.Set("[Validator]", validatorSettingKey, TORLATIX.Core.ConfigControl.Save, validationFileName);

            // Background validation is refreshed and restarted only when both the
            // automatic validation (WC_FUNCTION_VA) and the validator modules are licensed.
            if (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Modules.WC_FUNCTION_VA).Value == LicResult.Valid)
            {
                if (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Modules.WCValidator).Value == LicResult.Valid)
                {
                    ValidationHelper.RefreshValidationQueueOnAllTabs();
                    ValidationHelper.StartBackgroundValidation();
                }
            }
        }

        /// <summary>
        /// Builds "&lt;catalog key&gt;|&lt;template id&gt;", using the current section, lateral or
        /// node template according to the model's BaseObjectType. It returns an empty string when
        /// there is no catalog or for any other object type.
        /// </summary>
        private string GetValidatorSettingKey()
        {
            // Load template key
            var currentCatKey = AssetForm.CurrentCatalog?.Catalog.Key;
            if (!currentCatKey.HasValue) return string.Empty;

            switch (_formModel.BaseObjectType)
            {
                case SewerItemType.Section:
                    return $"{currentCatKey}|{WCProject.CurrentProject.CurrentTemplateSection.Id()}";
                case SewerItemType.Lateral:
                    return $"{currentCatKey}|{WCProject.CurrentProject.CurrentTemplateLateral.Id()}";
                case SewerItemType.Node:
                    return $"{currentCatKey}|{WCProject.CurrentProject.CurrentTemplateNode.Id()}";
                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// Core run. It resets the result and definition, validates the database for the object
        /// kind of the model, and shows the result through SetValidationResult. The finally block
        /// restores the cursor, re-enables the panel and closes the loading box even when
        /// validation throws.
        /// </summary>
        private void RunValidationInternal(bool useFilter)
        {
            ResetValidationResult();
            // ResetValidationResult has already cleared the grids, so with no definition the panel
            // simply stays empty.
            if (m_validationDef == null) return;

            LoadingBoxGateway.Show(WCProject.MainForm, Translation.Txt(CLASS_NAME, "panelForValidationValidating", "Validating..."));
            Cursor.Current = Cursors.WaitCursor;
            this.Enabled = false;

            try
            {
                // A SectionModel stands for a lateral when IsLateral is true and for a section
                // otherwise. A NodeModel sets the node flag. Any other model leaves all three
                // flags false.
                var formModelSect = _formModel as SectionModel;
                bool isSection = formModelSect != null && !formModelSect.IsLateral;
                bool isLateral = formModelSect != null && formModelSect.IsLateral;
                bool isNode = _formModel is NodeModel;
                System.Data.Common.DbConnection connection = WCProject.CurrentProject.UserDatabase.Connector.Connector.Connection;
                System.Data.Common.DbConnection connectionMeta = WCProject.CurrentProject.UserDatabase.MetaDatabase.Connector.Connector.Connection;
                // A null id list makes the validator cover every object instead of only those
                // AssetForm currently shows.
                IEnumerable<Guid> filteredObjPks = useFilter ? AssetForm.CurrentMainObjectIds() : null;
                var ds = m_validationDef.DataFromDbConnection(connection, isSection, isLateral, isNode, InspPk, connectionMeta, IsJobPosOnly, filteredObjPks, true, false);
                SetValidationResult(m_validationDef, isSection, isLateral, isNode, ds);

                if (InspPk.HasValue)
                {
                    // Setting Checked raises chkToggleExpandAll_CheckedChanged, which expands
                    // every row of the visible grid.
                    if (InspPk.Value != Guid.Empty && !chkToggleExpandAll.Checked)
                    {
                        chkToggleExpandAll.Checked = true;
                    }
                }
            }
            finally
            {
                this.Enabled = true;
                Cursor.Current = Cursors.Default;
                LoadingBoxGateway.Close();
            }
        }

        /// <summary>
        /// Returns DataRoot\Common\DataValidator\default.xml when there is no catalog. Otherwise it
        /// returns Validation_ plus the full standard key plus .xml in the same folder, which
        /// includes the job-position suffix when IsJobPosOnly is set.
        /// </summary>
        internal string GetValidationFile(bool jobPosOnly)
        {
            string validationFile = "";

            if (AssetForm?.CurrentCatalog == null)
            {
                validationFile = "default.xml";
            }
            else
            {
                validationFile = $"Validation_{GetValidationStandardKey(false)}.xml";
            }

            validationFile = Path.Combine(TORLATIXCommon.Application.Environment.DataRoot, @"Common\DataValidator", validationFile);
            return validationFile;
        }

        /// <summary>
        /// Joins the catalog's BaseType, CustomType, Country and Language, plus ObjectType unless
        /// skipObjectType is set, with underscores. It returns an empty string when there is no
        /// catalog, which LoadValidationFiles treats as no limit.
        /// </summary>
        internal string GetValidationStandardKey(bool skipObjectType = false)
        {
            string key = string.Empty;
            var ch = AssetForm.CurrentCatalog;
            if (ch == null) return key;
            if (skipObjectType) // e.g. for validation file list without filtering (filter on keys are not distinct enough to separate those)
            {
                key = $"{ch.Catalog.BaseType}_{ch.Catalog.CustomType}_{ch.Catalog.Country}_{ch.Catalog.Language}";
            }
            else
            {
                key = $"{ch.Catalog.BaseType}_{ch.Catalog.CustomType}_{ch.Catalog.Country}_{ch.Catalog.Language}_{ch.Catalog.ObjectType}";
            }

            if (IsJobPosOnly)
            {
                // For a user with UserLevel 3 this appends "_JOBPOS_USERLEVEL3", so only files
                // made for that level match.
                key += $"_JOBPOS_USERLEVEL{TORLATIXCommon.Application.CurrentUser.UserLevel}";
            }
            return key;
        }

        /// <summary>
        /// On right click, hit-tests the grid to find the cell under the mouse and clears the
        /// selection of top-level rows. It then selects and expands the cell's row and reuses the
        /// double-click handler to jump to its object.
        /// </summary>
        private void ultraGrid1_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                UltraGridCell cell = (UltraGridCell)ultraGrid1.DisplayLayout.UIElement.ElementFromPoint(new Point(e?.X ?? 0, e?.Y ?? 0)).GetContext(typeof(UltraGridCell), true);
                if (cell != null)
                {
                    foreach (var row in ultraGrid1.DisplayLayout.Rows.Where(t => t.Selected == true))
                    {
                        row.Selected = false;
                    }
                    ultraGrid1.ActiveCell = cell;
                    cell.Row.Selected = true;

                    cell.Row.ExpandAll();
                    ultraGrid1_DoubleClickCell(sender, new DoubleClickCellEventArgs(ultraGrid1.ActiveCell));
                }
            }
        }

        /// <summary>
        /// After switching layouts, the checkbox handler is called directly so the newly shown grid
        /// matches the expand/collapse state.
        /// </summary>
        public void ShowView()
        {
            if (m_CurrentView == 0)
            {
                ShowViewMainObjects();
            }
            else
            {
                ShowViewRules();
            }
            chkToggleExpandAll_CheckedChanged(chkToggleExpandAll, EventArgs.Empty);
        }

        /// <summary>
        /// Shows ultraGrid1 with main objects, sub objects and failures. Rule ids in the two
        /// failure bands are displayed as text through a value list, and band 3 is limited to
        /// failures that belong to the main object itself.
        /// </summary>
        private void ShowViewMainObjects()
        {
            ultraGrid2.Visible = false;
            ultraGrid1.Dock = DockStyle.None;
            ultraGrid1.Visible = true;
            ultraGrid1.Dock = DockStyle.Fill;
            ValueList validationRuleAssocList = new ValueList();
            foreach (DatasetResult.RulesRow rule in m_CurrentDS.Tables["Rules"].Rows)
            {
                if (rule.IsCriticalError)
                {
                    // Critical rules show only their text, while other rules show id and text, for
                    // example "12 - " followed by the rule's failure text.
                    validationRuleAssocList.ValueListItems.Add(rule.Id, rule.FailureText ?? "");
                }
                else
                {
                    validationRuleAssocList.ValueListItems.Add(rule.Id, $"{rule.Id} - {rule.FailureText}");
                }

            }

            ultraGrid1.DisplayLayout.Bands[0].Columns["IsVirtual"].Hidden = true;
            ultraGrid1.DisplayLayout.Bands[0].Columns["SecLatNodNo"].Hidden = true;
            ultraGrid1.DisplayLayout.Bands[0].Columns["InspectionNo"].Hidden = true;
            ultraGrid1.DisplayLayout.Bands[0].Columns["SecLatNodeKey"].Hidden = true;
            ultraGrid1.DisplayLayout.Bands[0].Columns["TimeStamp"].Hidden = true;

            ultraGrid1.DisplayLayout.MaxColScrollRegions = 1;
            ultraGrid1.DisplayLayout.MaxRowScrollRegions = 1;
            // Only rows whose IsVirtual is false stay in view.
            ultraGrid1.DisplayLayout.Bands[0].ColumnFilters["IsVirtual"].FilterConditions.Add(FilterComparisionOperator.Equals, false);

            validationRuleAssocList.DisplayStyle = ValueListDisplayStyle.DisplayText;
            // One value list is shared by band 2 (sub-object failures) and band 3 (main-object
            // failures), so both show the same rule texts.
            ultraGrid1.DisplayLayout.Bands[2].Columns["RuleId"].ValueList = validationRuleAssocList;
            ultraGrid1.DisplayLayout.Bands[3].Columns["RuleId"].ValueList = validationRuleAssocList;

            ColumnFilter objColumnFilter = ultraGrid1.DisplayLayout.Bands[3].ColumnFilters["SubObjectId"];
            UltraGridBand objSubBand = ultraGrid1.DisplayLayout.Bands[3];
            // The condition is added only once. The designer sets band 3 to hide filtered-out
            // rows, so failures that have a sub object are listed only under their sub object.
            if (objColumnFilter.FilterConditions.Count == 0)
            {
                objColumnFilter.FilterConditions.Add(FilterComparisionOperator.Equals, DBNull.Value);
            }

            // The data is bound after the layout is prepared. The first two bands are then resized
            // to fit their visible rows.
            ultraGrid1.DataSource = m_CurrentDS;
            ultraGrid1.DisplayLayout.Bands[0].PerformAutoResizeColumns(false, PerformAutoSizeType.VisibleRows);
            ultraGrid1.DisplayLayout.Bands[1].PerformAutoResizeColumns(false, PerformAutoSizeType.VisibleRows);

            flowLayoutPanel1.Visible = true;
        }

        /// <summary>
        /// Shows ultraGrid2 with one row per rule and its failures below. A value list makes the
        /// failures' MainObjectId column show each object's Text instead of its key.
        /// </summary>
        private void ShowViewRules()
        {
            ultraGrid1.Visible = false;
            ultraGrid2.Dock = DockStyle.None;
            ultraGrid2.Visible = true;
            ultraGrid2.Dock = DockStyle.Fill;

            ValueList validationRuleAssocList = new ValueList();
            foreach (DatasetResult.MainObjectsRow mainObj in m_CurrentDS.Tables["MainObjects"].Rows)
            {
                validationRuleAssocList.ValueListItems.Add(mainObj.Id, mainObj.Text);
            }
            validationRuleAssocList.DisplayStyle = ValueListDisplayStyle.DisplayText;

            UltraGridColumn mainObjectIdColumn = ultraGrid2.DisplayLayout.Bands[1].Columns["MainObjectId"];
            mainObjectIdColumn.ValueList = validationRuleAssocList;

            // Hides virtual rules, matching the IsVirtual filter of the object view.
            ultraGrid2.DisplayLayout.Bands[0].ColumnFilters["IsVirtual"].FilterConditions.Add(FilterComparisionOperator.Equals, false);

            UltraGridColumn idColumn = ultraGrid2.DisplayLayout.Bands[0].Columns["Id"];
            // The Id sort is added only when no sort exists, so a sort the user chose survives
            // later calls.
            if (ultraGrid2.DisplayLayout.Bands[0].SortedColumns.Count == 0)
            {
                ultraGrid2.DisplayLayout.Bands[0].SortedColumns.Add(idColumn, false);
            }

            ultraGrid2.DisplayLayout.Bands[0].Columns["IsError"].Hidden = true;
            ultraGrid2.DisplayLayout.Bands[0].Columns["IsWarning"].Hidden = true;
            ultraGrid2.DisplayLayout.Bands[0].Columns["IsCriticalError"].Hidden = true;
            ultraGrid2.DisplayLayout.Bands[0].Columns["IsVirtual"].Hidden = true;
            ultraGrid2.DisplayLayout.Bands[0].Columns["PropertyName"].Hidden = true;

            ultraGrid2.DisplayLayout.MaxColScrollRegions = 1;
            ultraGrid2.DisplayLayout.MaxRowScrollRegions = 1;

            ultraGrid2.DataSource = m_CurrentDS;
            flowLayoutPanel1.Visible = true;
        }

        /// <summary>
        /// Rebuilds the definition from the combo's current file, so edits to the file on disk are
        /// picked up on the next run. It then binds an empty DatasetResult to both grids, disposes
        /// the old result and repaints, leaving both grids blank.
        /// </summary>
        private void ResetValidationResult()
        {
            if (validationFilesBindingSource.Current != null)
            {
                ValidationFile file = (ValidationFile)validationFilesBindingSource.Current;
                m_validationDef = new TORLATIX.ValvaRia.DataValidator.BelleRen.Definition(file.File);
            }

            ultraGrid1.DataSource = new DatasetResult();
            ultraGrid2.DataSource = ultraGrid1.DataSource;
            if (m_CurrentDS != null)
            {
                m_CurrentDS.Dispose();
                m_CurrentDS = null;
            }
            ultraGrid1.Refresh();
            ultraGrid2.Refresh();
        }

        /// <summary>
        /// Rebuilds the file list. It takes every Validation_*.xml in the rules folder whose full
        /// path contains limitToStandard (ignoring case), adds the matching entries from
        /// extensions.lst, then selects a default. An empty limit lists every file.
        /// </summary>
        public void LoadValidationFiles(string limitToStandard = "")
        {
            _boolLoadingValidationFiles = true;

            bool all = limitToStandard == "";
            // Without this the binding source would raise a list change for every Clear and Add.
            // ResetBindings below refreshes the combo once instead.
            validationFilesBindingSource.RaiseListChangedEvents = false;
            _validationFiles.Clear();

            string rootFolder = Path.Combine(TORLATIXCommon.Application.Environment.DataRoot, @"Common\DataValidator");
            var validationFiles = Directory.EnumerateFileSystemEntries(rootFolder, "Validation_*.xml")
                .Where(filePath => all || filePath.ContainsCaseLess(limitToStandard))
                .Select(filePath => new ValidationFile(filePath));
            foreach (var validationFile in validationFiles) _validationFiles.Add(validationFile);

            AddExternalValidationFiles(rootFolder, limitToStandard);

            validationFilesBindingSource.RaiseListChangedEvents = true;
            validationFilesBindingSource.ResetBindings(false);
            // Runs while _boolLoadingValidationFiles is still true, so the default it selects is
            // not saved as the user's choice.
            AddOrSelectDefaultValidationFile();
            _boolLoadingValidationFiles = false;
        }

        /// <summary>
        /// Reads extensions.lst line by line. Each non-blank line that names an existing file is a
        /// rule file path. With no limit every such file is added. With a limit, the file must have
        /// a wcvalidationextension root whose first settings element has a first basedon element
        /// whose text contains the limit, compared upper-cased.
        /// </summary>
        private void AddExternalValidationFiles(string rootFolder, string limitToStandard)
        {
            string extensionsFile = Path.Combine(rootFolder, "extensions.lst");
            if (File.Exists(extensionsFile))
            {
                using (StreamReader sr = new StreamReader(extensionsFile))
                {
                    while (sr.EndOfStream == false)
                    {
                        bool isMatch = true;
                        var line = sr.ReadLine().Trim();
                        if (line != "" && File.Exists(line))
                        {
                            if (limitToStandard != "")
                            {
                                isMatch = false;
                                XmlDocument xmlDoc = new XmlDocument();
                                // With no resolver, loading the extension file does not fetch
                                // external DTDs or entities.
                                xmlDoc.XmlResolver = null;
                                xmlDoc.Load(line);
                                if (xmlDoc.DocumentElement.Name == "wcvalidationextension")
                                {
                                    if (xmlDoc.DocumentElement.GetElementsByTagName("settings").Count > 0)
                                    {
                                        var el = xmlDoc.DocumentElement.GetElementsByTagName("settings")[0] as XmlElement;
                                        if (el != null)
                                        {
                                            if (el.GetElementsByTagName("basedon").Count > 0)
                                            {
                                                var el2 = el.GetElementsByTagName("basedon")[0] as XmlElement;
                                                if (el2 != null)
                                                {
                                                    if (el2.InnerText.ToUpperInvariant().Contains(limitToStandard.ToUpperInvariant()))
                                                    {
                                                        isMatch = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            if (isMatch)
                            {
                                _validationFiles.Add(new ValidationFile(line));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Selects a rule file given by full path, adding it to the list when no entry has the same
        /// path ignoring case. Empty or missing paths are ignored. The selection then fires the
        /// combo handler, which builds the definition but does not save it as the last choice.
        /// </summary>
        public void SetExternalValidationFile(string validationXmlFile)
        {
            if (string.IsNullOrEmpty(validationXmlFile))
            {
                return;
            }
            if (!File.Exists(validationXmlFile))
            {
                return;
            }
            ValidationFile vf = _validationFiles.Where(t => t.File.ToUpperInvariant() == validationXmlFile.ToUpperInvariant()).FirstOrDefault();
            if (vf == null)
            {
                vf = new ValidationFile(validationXmlFile);
                _validationFiles.Add(vf);
                cboValidationFile.Refresh();
            }
            // Set before the selection so SaveSelectedValidationFile already sees the name when
            // the selection handler runs.
            _skipSaveValidationFileName = vf.Name;
            cboValidationFile.SelectedItem = vf;
        }

        /// <summary>
        /// Shows a finished result with its definition. The combo is pointed at the entry whose
        /// path matches the definition's file, and the object grid, the value list for failure rule
        /// ids and the commands are set up before ShowView applies the current layout.
        /// </summary>
        public void SetValidationResult(TORLATIX.ValvaRia.DataValidator.BelleRen.Definition validationDef, bool isSection, bool isLateral, bool isNode, TORLATIX.ValvaRia.DataValidator.BelleRen.DatasetResult ds, bool webValidation = false)
        {
            if (validationDef == null)
            {
                return;
            }
            ValidationFile vf = _validationFiles.Where(t => t.File.ToUpperInvariant() == validationDef.ValidationFile.ToUpperInvariant()).FirstOrDefault();
            // Selecting fires the combo handler, which builds a new definition from the file. The
            // assignment below therefore comes after it so the passed definition is kept.
            cboValidationFile.SelectedItem = vf;
            m_validationDef = validationDef;
            // Unlike SetValidationResults, the previous dataset is not disposed here.
            m_CurrentDS = ds;
            ultraGrid2.Visible = false;
            ultraGrid1.Dock = DockStyle.None;
            ultraGrid1.Visible = true;
            ultraGrid1.Dock = DockStyle.Fill;

            cmdLog.Enabled = true;
            cmdRefreshValidation.Enabled = true;
            cmdChangeView.Enabled = true;

            // Error text
            ValueList validationRuleAssocList = new ValueList();
            // In the object view, ShowView replaces this list with one that shows critical rules
            // by text only.
            foreach (DatasetResult.RulesRow rule in ds.Tables["Rules"].Rows)
            {
                validationRuleAssocList.ValueListItems.Add(rule.Id, $"{rule.Id} - {rule.FailureText}");
            }
            validationRuleAssocList.DisplayStyle = ValueListDisplayStyle.DisplayText;
            ultraGrid1.DisplayLayout.Bands[2].Columns["RuleId"].ValueList = validationRuleAssocList;
            ultraGrid1.DisplayLayout.Bands[3].Columns["RuleId"].ValueList = validationRuleAssocList;

            ShowView();
        }

        /// <summary>
        /// True only when a result exists and its Failures table has at least one row.
        /// </summary>
        public bool CurrentResultHasFailures()
        {
            return m_CurrentDS != null && m_CurrentDS.Failures.Count > 0;
        }

        /// <summary>
        /// Removes the handlers the designer and InitializeEventHandlers attached, and disposes the
        /// components container that holds the binding sources and the tooltip. base.Dispose still
        /// runs on every first call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (m_disposed) return;

            m_disposed = true;

            if (disposing)
            {
                chkToggleExpandAll.CheckedChanged -= chkToggleExpandAll_CheckedChanged;
                chkUseFilter.CheckedChanged -= chkUseFilter_CheckedChanged;
                cmdChangeView.Click -= cmdChangeView_Click;
                cmdSettings.Click -= cmdSettings_Click;
                cmdWebValidation.Click -= CmdWebValidation_Click;
                InitializeEventHandlers(false);
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Flips between the object view (0) and the rule view (1) and redraws with the current
        /// result.
        /// </summary>
        private void cmdChangeView_Click(object sender, EventArgs e)
        {
            m_CurrentView = m_CurrentView == 0 ? 1 : 0;

            ShowView();
        }

        /// <summary>
        /// Gets a rule file for web validation, validates the whole project with ProjectValidator
        /// and shows the result with all three object flags set. Nothing happens when no file could
        /// be obtained.
        /// </summary>
        private async void CmdWebValidation_Click(object sender, EventArgs e)
        {
            FileInfo fileInfo = await GetWebValidationFile();
            if (fileInfo == null) return;
            System.Data.Common.DbConnection connection = WCProject.CurrentProject.UserDatabase.Connector.Connector.Connection;
            System.Data.IDbConnection connectionMeta = WCProject.CurrentProject.UserDatabase.MetaDatabase.Connector.Connector.Connection;

            var validationProcessor = new TORLATIX.ValvaRia.DataValidator.ProjectValidator(connection, fileInfo, connectionMeta);
            validationProcessor.Validate();

            SetValidationResult(validationProcessor.Definition, true, true, true, validationProcessor.LastValidationResult, true);
        }

        /// <summary>
        /// Uses the first file in the project's web-validation folder if there is one, in
        /// enumeration order. Otherwise, or when that file is stale, it fetches one through the
        /// main form.
        /// </summary>
        private async Task<FileInfo> GetWebValidationFile()
        {
            FileInfo fileInfo = null;
            if (Directory.Exists(WCProject.CurrentProject.Directory.MiscWebValidationPath))
            {
                string validationFile = Directory.EnumerateFiles(WCProject.CurrentProject.Directory.MiscWebValidationPath).FirstOrDefault();
                if (!string.IsNullOrEmpty(validationFile))
                {
                    fileInfo = new FileInfo(validationFile);
                }
            }

            // if there isn't one or if it is outdated already, we will get a new one via web api
            if (fileInfo == null || fileInfo.LastWriteTime < DateTime.Now.AddDays(-1))
            {
                // For example, a file last written 30 hours ago is older than now minus one day
                // and is fetched again, while one written 20 hours ago is reused.
                fileInfo = await Super.TheMainForm.GetWebValidationFile(WCProject.CurrentProject.ThisProject);
            }

            return fileInfo;
        }

        /// <summary>
        /// Saves the current result as VX_DVM_ plus the project key plus a minute timestamp as an
        /// .xlsx file in the project's Docu folder, creating the folder if needed. It writes a
        /// Summary sheet (header block plus per-rule table) and a Result sheet (one row per
        /// failure) and returns the full path.
        /// </summary>
        private String WriteLogToExcelFile()
        {
            DirectoryInfo objDocuDirInfo = new DirectoryInfo(Path.Combine(WCProject.CurrentProject.Directory.MiscPath, "Docu"));
            if (objDocuDirInfo.Exists == false)
            {
                objDocuDirInfo.Create();
            }

            // Create a filename with the project name and timestamp as format "MM-dd-yyyy_HH-mm"
            string strFileName;
            strFileName = "VX_DVM_";
            strFileName += WCProject.CurrentProject.ThisProject.PRJ_Key.ReplaceIllegalFileNameCharacters();
            strFileName += string.Format("_{0:MM-dd-yyyy_HH-mm}", DateTime.Now);
            strFileName += ".xlsx";

            FileInfo fileInfoExcel = new FileInfo(Path.Combine(objDocuDirInfo.FullName, strFileName));
            // A log written in the same minute has the same name and is deleted so Save can write
            // a fresh file.
            if (fileInfoExcel.Exists == true)
            {
                fileInfoExcel.Delete();
            }

            DataTable summaryTable = GenerateRulesValidationSummary();
            DataTable resultTable;
            int failErrMainCount, failWarnMainCount, failErrSubCount, failWarnSubCount;
            // The four counts come back through out parameters and are written into the summary
            // header.
            resultTable = GenerateRuleFailsValidationResult(out failErrMainCount, out failWarnMainCount, out failErrSubCount, out failWarnSubCount);

            // Create Excel Workbook
            Workbook xlApp = new Workbook();
            Worksheet summarySheet = xlApp.Worksheets.Add("Summary");
            int rowCount = 0;

            // The title and ten label rows fill rows 0 to 10, leaving rowCount at 11. The
            // pre-increment then starts the rule table at row 12, so row 11 stays blank as a
            // separator.
            summarySheet.SetValue("ValvaRia VX - Data Validation", rowCount++, 0)
                    .SetValueInRow(rowCount++, new object[] { "VX Version:", TORLATIXCommon.Application.Version })
                    .SetValueInRow(rowCount++, new object[] { "Project Name:", WCProject.CurrentProject.ThisProject.PRJ_Key })
                    .SetValueInRow(rowCount++, new object[] { "Validation File:", Path.GetFileName(m_validationDef.ValidationFile) })
                    .SetValueInRow(rowCount++, new object[] { "Validation Date:", DateTime.Now.ToString("M/d/yyyy") })
                    .SetValueInRow(rowCount++, new object[] { "Validation Time:", DateTime.Now.ToString("HH:mm") })
                    .SetValueInRow(rowCount++, new object[] { "No. Inspections:", m_CurrentDS.Tables["MainObjects"].Rows.Count })
                    .SetValueInRow(rowCount++, new object[] { "Inspection Errors:", failErrMainCount })
                    .SetValueInRow(rowCount++, new object[] { "Inspection Warnings:", failWarnMainCount })
                    .SetValueInRow(rowCount++, new object[] { "Observation Errors:", failErrSubCount })
                    .SetValueInRow(rowCount++, new object[] { "Observation Warnings:", failWarnSubCount })
                    .InsertDataTable(summaryTable, ++rowCount, 0).AutoFitWithColumn(0, summaryTable.Columns.Count);

            Worksheet resultSheet = xlApp.Worksheets.Add("Result");
            resultSheet.InsertDataTable(resultTable, 0, 0).AutoFitWithColumn(0, resultTable.Columns.Count);
            xlApp.SetCurrentFormat(WorkbookFormat.Excel2007);
            xlApp.Save(fileInfoExcel.FullName);

            return fileInfoExcel.FullName;
        }

        /// <summary>
        /// Builds one table row per non-critical failure. Main-object failures are listed only when
        /// they have no sub object, and sub-object failures are listed with the observation's
        /// number, code and distance. Error counts start from each object's FailureCount and move
        /// one count to warnings for every warning row.
        /// </summary>
        private DataTable GenerateRuleFailsValidationResult(out int failErrMainCount, out int failWarnMainCount, out int failErrSubCount, out int failWarnSubCount)
        {
            // Create DataTable
            string colSectionNumberTitle = "Section Number";
            string colKeyTitle = "Key";
            string colInspectionNumberTitle = "Inspection Number";
            string colDateTitle = "Date";
            string colTimeTitle = "Time";
            string colTypeTitle = "Type";
            string colRuleIdTitle = "Rule ID";
            string colRuleDescriptionTitle = "Rule Description";
            string colFailTextTitle = "Fail Text";
            string colObsNumberTitle = "Obs Number";
            string colObsCodeTitle = "Obs Code";
            string colObsDistanceTitle = "Obs Distance";

            DataTable objTable = new DataTable("Summary");
            objTable.Columns.Add(colSectionNumberTitle, typeof(int));
            objTable.Columns.Add(colKeyTitle);
            objTable.Columns.Add(colInspectionNumberTitle, typeof(int));
            objTable.Columns.Add(colDateTitle);
            objTable.Columns.Add(colTimeTitle);
            objTable.Columns.Add(colTypeTitle);
            objTable.Columns.Add(colRuleIdTitle, typeof(int));
            objTable.Columns.Add(colRuleDescriptionTitle);
            objTable.Columns.Add(colFailTextTitle);
            objTable.Columns.Add(colObsNumberTitle, typeof(int));
            objTable.Columns.Add(colObsCodeTitle);
            objTable.Columns.Add(colObsDistanceTitle, typeof(decimal));

            failErrMainCount = 0;
            failWarnMainCount = 0;
            failErrSubCount = 0;
            failWarnSubCount = 0;

            foreach (DatasetResult.MainObjectsRow mainObj1 in m_CurrentDS.MainObjects)
            {
                // For example, a main object with FailureCount 5, two of whose listed failures are
                // warnings, leaves failErrMainCount raised by 3 and failWarnMainCount by 2.
                failErrMainCount = failErrMainCount + mainObj1.FailureCount;
                foreach (DatasetResult.FailuresRow fail in mainObj1.GetFailuresRows())
                {
                    // A failure with a sub object is skipped here and listed in the sub-object
                    // loop below, so it is not written twice. Main-level rows leave the
                    // observation columns as DBNull.
                    if (!fail.RulesRow.IsCriticalError && fail.SubObjectsRow == null)
                    {
                        DataRow row = objTable.NewRow();

                        row[colSectionNumberTitle] = mainObj1.SecLatNodNo;
                        row[colInspectionNumberTitle] = mainObj1.InspectionNo;
                        row[colKeyTitle] = mainObj1.SecLatNodeKey;
                        row[colDateTitle] = mainObj1.TimeStamp.ToString("d");
                        row[colTimeTitle] = mainObj1.TimeStamp.ToString("HH:mm:ss");
                        row[colRuleIdTitle] = fail.RuleId;
                        row[colRuleDescriptionTitle] = fail.RulesRow.Description;
                        row[colFailTextTitle] = fail.RulesRow.FailureText ?? "";
                        row[colTypeTitle] = fail.RulesRow.IsError ? "Error" : "Warning";

                        if (!fail.RulesRow.IsError)
                        {
                            failErrMainCount -= 1;
                            failWarnMainCount += 1;
                        }

                        objTable.Rows.Add(row);
                    }
                }
                // Subobjects
                foreach (DatasetResult.SubObjectsRow subObj in mainObj1.GetSubObjectsRows())
                {
                    failErrSubCount = failErrSubCount + subObj.FailureCount;

                    foreach (DatasetResult.FailuresRow fail in subObj.GetFailuresRows())
                    {
                        if (!fail.RulesRow.IsCriticalError)
                        {
                            DataRow row = objTable.NewRow();

                            row[colSectionNumberTitle] = mainObj1.SecLatNodNo;
                            row[colInspectionNumberTitle] = mainObj1.InspectionNo;
                            row[colKeyTitle] = mainObj1.SecLatNodeKey;
                            row[colDateTitle] = mainObj1.TimeStamp.ToString("d");
                            row[colTimeTitle] = mainObj1.TimeStamp.ToString("HH:mm:ss");
                            row[colRuleIdTitle] = fail.RuleId;
                            row[colObsNumberTitle] = subObj.ObsNo;
                            row[colObsCodeTitle] = subObj.ObsCode;
                            row[colObsDistanceTitle] = subObj.ObsDistance;
                            row[colRuleDescriptionTitle] = fail.RulesRow.Description;
                            row[colFailTextTitle] = fail.RulesRow.FailureText ?? "";
                            row[colTypeTitle] = fail.RulesRow.IsError ? "Error" : "Warning";
                            objTable.Rows.Add(row);

                            if (!fail.RulesRow.IsError)
                            {
                                failErrSubCount -= 1;
                                failWarnSubCount += 1;
                            }
                        }
                    }
                }
            }
            return objTable;
        }

        /// <summary>
        /// Lists every rule once. Non-critical rules from the result come first, marked Enabled
        /// with their failure count. Rules of the definition not yet listed follow with count 0 and
        /// Enabled or Disabled from IsDeactivated. The table is then returned sorted by rule id.
        /// </summary>
        private DataTable GenerateRulesValidationSummary()
        {
            // Create DataTable
            string ruleIdColumnName = "Rule ID";
            string typeColumnName = "Type";
            string statusColumnName = "Status";
            string failTextColumnName = "Fail Text";
            string failedCountColumnName = "No. Failed";

            DataTable objTable = new DataTable("Summary");
            objTable.Columns.Add(ruleIdColumnName, typeof(int));
            objTable.Columns.Add(typeColumnName);
            objTable.Columns.Add(statusColumnName);
            objTable.Columns.Add(failTextColumnName);
            objTable.Columns.Add(failedCountColumnName, typeof(int));

            // Holds the ids already written, so a definition rule that also appears in the result
            // is not listed a second time.
            var rulesAddedSet = new HashSet<int>();
            var failedRules = m_CurrentDS.Rules.Where(i => !i.IsCriticalError);
            foreach (TORLATIX.ValvaRia.DataValidator.BelleRen.DatasetResult.RulesRow rule in failedRules)
            {
                DataRow row = objTable.NewRow();

                row[ruleIdColumnName] = rule.Id;
                row[typeColumnName] = rule.IsError ? "Error" : "Warning";
                row[statusColumnName] = "Enabled";
                row[failTextColumnName] = rule.FailureText;
                // The text is converted back to int when stored, because the column is typed int.
                row[failedCountColumnName] = rule.FailureCount.ToString();

                objTable.Rows.Add(row);
                rulesAddedSet.Add(rule.Id);
            }

            foreach (var rule in m_validationDef.AllRules())
            {
                if (!rulesAddedSet.Contains(rule.Id))
                {
                    DataRow row = objTable.NewRow();

                    row[ruleIdColumnName] = rule.Id;
                    row[typeColumnName] = rule.IsFailureError ? "Error" : "Warning";
                    row[statusColumnName] = rule.IsDeactivated ? "Disabled" : "Enabled";
                    row[failTextColumnName] = rule.FailureText;
                    row[failedCountColumnName] = 0;

                    objTable.Rows.Add(row);
                    rulesAddedSet.Add(rule.Id);
                }
            }

            // Order by rule number
            var objOrderedTable = from r in objTable.AsEnumerable()
                                  orderby r.Field<int>(ruleIdColumnName)
                                  select r;

            return objOrderedTable.CopyToDataTable<DataRow>();
        }

        /// <summary>
        /// Expands or collapses every row of whichever grid is visible. The grid is disabled during
        /// the call and the cursor that was active before is restored.
        /// </summary>
        private void chkToggleExpandAll_CheckedChanged(object sender, EventArgs e)
        {
            UltraGrid grid = ultraGrid1.Visible ? ultraGrid1 : ultraGrid2;
            var prevCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            grid.Enabled = false;
            if (chkToggleExpandAll.Checked)
            {
                grid.Rows.ExpandAll(false);
            }
            else
            {
                grid.Rows.CollapseAll(false);
            }
            grid.Enabled = true;
            Cursor.Current = prevCursor;
        }

        /// <summary>
        /// Toggling Use filter re-runs validation at once, either for the filtered objects or for
        /// all of them.
        /// </summary>
        private void chkUseFilter_CheckedChanged(object sender, EventArgs e)
        {
            RunValidationInternal(chkUseFilter.Checked);
        }

        /// <summary>
        /// Requires a current inspection. Yes creates a ruleset from the catalog, announces it,
        /// adds it to the list and selects it. No goes straight to the editor, and Cancel stops. If
        /// the editor closes with OK, validation runs again.
        /// </summary>
        private void cmdSettings_Click(object sender, EventArgs e)
        {
            if (_formModel.CurrentInspection != null)
            {
                var result = VXMessageBox.Show(Translation.Msg(CLASS_NAME, "Settings_CreateRuleset", 
                    "Do you want to create a new ruleset for the current catalog and template?"), TORLATIXCommon.Application.Title, 
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (result == DialogResult.Yes)
                {
                    string createdRuleSetFile = AssetForm.CreateRulesFromCatalog();
                    VXMessageBox.Show(Translation.Msg(CLASS_NAME, "Settings_CreateRulesetConfirm", "A new ruleset '{0}' has been created", createdRuleSetFile), TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    _validationFiles.Add(new ValidationFile(createdRuleSetFile));
                    // Moving the binding position changes the combo selection, whose handler
                    // builds the definition from the new file and saves it as the last choice.
                    validationFilesBindingSource.Position = cboValidationFile.Items.Count - 1;
                }
                else if (result == DialogResult.Cancel)
                {
                    return;
                }
            }
            else
            {
                VXMessageBox.Show(Translation.Msg(CLASS_NAME, "Settings_CreateRuleset2", "There's no inspection available. Please create an inspection and try again"), 
                    TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            RulesetEditorForm ruleForm = new RulesetEditorForm();
            if (ruleForm.ShowDialog() == DialogResult.OK)
            {
                RunValidationInternal(chkUseFilter.Checked);
            }

        }

        #region Filters

        /// <summary>
        /// Both check boxes call SetFilter with the current state of both, so the order of changes
        /// does not matter.
        /// </summary>
        private void ChkErrors_CheckedChange(object sender, EventArgs e)
        {
            SetFilter(chkWarnings.Checked, chkErrors.Checked);
        }

        private void ChkWarnings_CheckedChanged(object sender, EventArgs e)
        {
            SetFilter(chkWarnings.Checked, chkErrors.Checked);
        }

        /// <summary>
        /// Switches the combo between every rule file and only those matching the full standard
        /// key. The button text always names the opposite action.
        /// </summary>
        private void OnToggleValidationFilesFilterClicked(object sender, EventArgs e)
        {
            if (_filteredVisible)
            {
                btnToggleValidationFilesFilter.Text = _showFilteredFilesTxt;
                LoadValidationFiles(); // all
                _filteredVisible = false;
            }
            else
            {
                btnToggleValidationFilesFilter.Text = _showAllFilesTxt;
                LoadValidationFiles(GetValidationStandardKey(false));
                _filteredVisible = true;
            }
        }

        /// <summary>
        /// Applies the error/warning choice. In band 1, sub objects pass if either count condition
        /// holds (OR). In the failure bands and the rule band, rows must pass both flag conditions
        /// (AND). Count columns whose type is off are hidden.
        /// </summary>
        private void SetFilter(bool warnings, bool errors)
        {
            ultraGrid1.DisplayLayout.Override.AllowRowFiltering = DefaultableBoolean.True;
            ultraGrid1.DisplayLayout.Bands[1].ColumnFilters.LogicalOperator = FilterLogicalOperator.Or;
            ultraGrid1.DisplayLayout.Bands[1].Override.AllowRowFiltering = DefaultableBoolean.True;
            ultraGrid1.DisplayLayout.Bands[1].Override.RowFilterMode = RowFilterMode.AllRowsInBand;
            ColumnFilter filter;
            filter = ultraGrid1.DisplayLayout.Bands[1].ColumnFilters["WarningsCount"];
            ColumnFilter filter2 = ultraGrid1.DisplayLayout.Bands[1].ColumnFilters["ErrorsCount"];
            filter.ClearFilterConditions();
            filter2.ClearFilterConditions();
            // With both boxes checked, a sub object shows if WarningsCount > 0 or ErrorsCount > 0.
            // With neither checked, no condition is added and every sub object shows.
            if (warnings)
            {
                ultraGrid1.DisplayLayout.Bands[1].ColumnFilters["WarningsCount"].FilterConditions.Add(FilterComparisionOperator.GreaterThan, 0);
            }
            if (errors)
            {
                ultraGrid1.DisplayLayout.Bands[1].ColumnFilters["ErrorsCount"].FilterConditions.Add(FilterComparisionOperator.GreaterThan, 0);
            }
            // The band list holds ultraGrid1's two failure bands and ultraGrid2's rule band, so
            // both views share the same error/warning filter.
            UltraGridBand[] bands = new UltraGridBand[] { ultraGrid1.DisplayLayout.Bands[2], ultraGrid1.DisplayLayout.Bands[3], ultraGrid2.DisplayLayout.Bands[0] };

            foreach (UltraGridBand band in bands)
            {
                band.Override.AllowRowFiltering = DefaultableBoolean.True;
                band.Override.RowFilterMode = RowFilterMode.AllRowsInBand;
                band.ColumnFilters.LogicalOperator = FilterLogicalOperator.And;

                filter = band.ColumnFilters["IsWarning"];
                filter2 = band.ColumnFilters["IsError"];
                filter.ClearFilterConditions();
                filter2.ClearFilterConditions();
                // An unchecked type adds an "equals false" condition. With both boxes unchecked,
                // only rows that are neither warning nor error remain.
                if (!warnings)
                {
                    filter.FilterConditions.Add(FilterComparisionOperator.Equals, false);
                }
                if (!errors)
                {
                    filter2.FilterConditions.Add(FilterComparisionOperator.Equals, false);
                }
            }
            ultraGrid1.Refresh();
            // Columns are resized after the refresh, so their widths follow the rows left visible
            // by the new filter.
            ultraGrid1.DisplayLayout.Bands[0].PerformAutoResizeColumns(false, PerformAutoSizeType.VisibleRows);
            ultraGrid1.DisplayLayout.Bands[1].PerformAutoResizeColumns(false, PerformAutoSizeType.VisibleRows);
            ultraGrid1.DisplayLayout.Bands[0].Columns["WarningsCount"].Hidden = warnings ? false : true;
            ultraGrid1.DisplayLayout.Bands[0].Columns["ErrorsCount"].Hidden = errors ? false : true;
            ultraGrid1.DisplayLayout.Bands[1].Columns["WarningsCount"].Hidden = warnings ? false : true;
            ultraGrid1.DisplayLayout.Bands[1].Columns["ErrorsCount"].Hidden = errors ? false : true;
        }
        #endregion
    }
}
