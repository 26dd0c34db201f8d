/*
 * Drives the selection, filter and file-option controls of the data-exchange wizard and its import
 * and merge steps. Grid buttons flip check cells on gridSections and keep their labels in step
 * with the m_jobListSelectionFlag and m_sectionListSelectionFlag fields. Picking an import
 * standard disposes the running workflow, builds a fresh TransferObject and shows the workflow's
 * current control in layoutPanelWorklow. Most handlers write user choices straight into the shared
 * m_fileName and m_configInfo objects. The filter radio buttons and the export-limitation radio
 * buttons check each other and fall back to "all by filter" when a limitation does not match the
 * chosen filter.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Data.UI;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.BLL;
using TORLATIX.ValvaRia.DataExchange.Database;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.UI;
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia.DataExchange.UI.Controls;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValvaRia.SharedResources;
using Infragistics.Win.UltraWinListView;
using static TORLATIX.ValvaRia.Database.TORLATIXCommon;
using System.Runtime.Serialization;
using AutoCompleteMode = Infragistics.Win.AutoCompleteMode;

namespace TORLATIX.ValvaRia.DataExchange.UI.Forms
{
    public partial class Wizard : WizardUI
    {
        private void ChangeBtnJobListSelectAllTest()
        {
            // The label shows the action the next click performs, so a true flag means the next
            // click selects and the text reads "Select all".
            if (m_jobListSelectionFlag)
            {
                btnJobListSelectAll.Text = Translation.Txt(CLASS_NAME, "btnJobSelectAll", "Select all");
            }
            else
            {
                btnJobListSelectAll.Text = Translation.Txt(CLASS_NAME, "btnJobUnselectAll", "Uncheck all");
            }
        }

        private void btnSectionListSelectAll_Click(object sender, System.EventArgs e)
        {
            // The flag is passed as the check value: with a true flag every row gets checked, the
            // flag turns false and the label becomes "Uncheck all", so the next click unchecks
            // them all.
            ChangeSelectionForAllItemsOnSectionList(m_sectionListSelectionFlag);
            ChangeButtonLabelSelectAllSections();
        }

        private void btnSectionListSelectAllCompleted_Click(object sender, EventArgs e)
        {
            // Only rows whose V_INS_Completed cell is true get checked; other rows keep their
            // current check state, and m_sectionListSelectionFlag and the button label are not
            // changed.
            ChangeValueForColumnInGrid(gridSections, CHECK_COLUMN, true,
                row => (bool)row.Cells["V_INS_Completed"].Value ? true : false);
        }

        private void ChangeButtonLabelSelectAllSections()
        {
            // Same rule as the job button: the text names what the next click will do, based on
            // the flag ChangeSelectionForAllItemsOnSectionList left behind.
            if (m_sectionListSelectionFlag)
            {
                btnSectionListSelectAll.Text = Translation.Txt(CLASS_NAME, "btnSectionSelectAll", "Select all");
            }
            else
            {
                btnSectionListSelectAll.Text = Translation.Txt(CLASS_NAME, "btnSectionUnselectAll", "Uncheck all");
            }

        }

        private void ChangeSelectionForAllItemsOnSectionList(bool checkValue)
        {
            foreach (UltraGridRow row in gridSections.Rows)
            {
                row.Cells[CHECK_COLUMN].Value = checkValue;

            }
            // Commits the edited check cells to the grid's bound data before the flag changes.
            gridSections.UpdateData();
            // Stores the opposite of what was just applied, so consecutive clicks alternate
            // between checking and unchecking.
            m_sectionListSelectionFlag = !checkValue;
        }

        private void gridWorkOrders_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {

        }

        private void SetPanSectionsProperties()
        {
            // Sets the initial captions; the select-all button starts with the "Select all" text
            // regardless of the current flag.
            lblSections.Text = Translation.Txt(CLASS_NAME, "lblSections", "Sections");
            btnSectionListSelectAll.Text = Translation.Txt(CLASS_NAME, "btnSectionSelectAll", "Select all");
            btnSectionListSelectAllCompleted.Text = Translation.Txt(CLASS_NAME, "btnSectionSelectAllCompleted", "Select all completed");
        }

        private bool DoesProjectHaveJobsWithForeignIds()
        {
            var readDataFromDatabase = new ReadDataFromDatabase();
            // Besides answering the question, this caches the job table in m_jobListForTheExport
            // for later export steps.
            m_jobListForTheExport = readDataFromDatabase.ReadJobs(m_dbConnectionProperties);

            // DataTable.Select with a filter expression returns only rows whose JOB_JobId is set,
            // so any such row makes the method return true.
            var jobList = m_jobListForTheExport.Select("JOB_JobId is not NULL");
            if (jobList != null && jobList.Count() > 0)
            {
                return true;
            }

            return false;
        }

        private bool DoesProjectComeFromCityWorksImport()
        {
            var readDataFromDatabase = new ReadDataFromDatabase();
            // Only the first project row is inspected; an empty or missing table yields false.
            var tableProject = readDataFromDatabase.GetProjects(m_dbConnectionProperties);
            if (tableProject != null && tableProject.Rows.Count > 0)
            {
                var comment = tableProject.Rows[0]["PRJ_Description"];
                // A DBNull description passes this check but turns into an empty string, which
                // matches neither spelling and so yields false.
                if (comment != null)
                {
                    var stringComment = comment.ToString();
                    // Both spellings are accepted and the match is case-sensitive, so a
                    // description containing "cityworks" in lower case does not count.
                    if (stringComment.Contains("CitiWorks") || stringComment.Contains("CityWorks"))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        protected override void Dispose(bool disposing)
        {
            // The m_isDisposed guard turns a second Dispose call into a no-op, so handlers and
            // child controls are released at most once.
            if (m_isDisposed)
            {
                return;
            }
            m_isDisposed = true;

            // Handlers are detached and child controls disposed only on an explicit Dispose, not
            // when called from a finalizer.
            if (disposing)
            {
                checkExportToMultipleFiles.CheckedChanged -= checkExportToMultipleFiles_CheckedChanged;
                rbtnXml.CheckedChanged -= rbtnXml_CheckedChanged;
                radioExcludeMediaFiles.CheckedChanged -= radioExcludeMediaFiles_CheckedChanged;
                btnOpenDataFileAndValidate.Click -= btnOpenDataFileAndValidate_Click;
                linkValidateMessage.LinkClicked -= linkValidateMessage_LinkClicked;
                comboImports.SelectionChanged -= new System.EventHandler(this.comboImports_SelectionChanged);
                cbxCreateMultipleInspections.CheckedChanged -= new System.EventHandler(this.cbxCreateMultipleInspections_CheckedChanged);
                rbtnUseNodeFilter.CheckedChanged -= new System.EventHandler(this.SelectFilterRadiobutons_CheckedChanged);
                rbtnUseLateralFilter.CheckedChanged -= new System.EventHandler(this.SelectFilterRadiobutons_CheckedChanged);
                rbtnUseSectionFilter.CheckedChanged -= new System.EventHandler(this.SelectFilterRadiobutons_CheckedChanged);
                chbUseFilter.CheckedChanged -= new System.EventHandler(this.chbUseFilter_CheckedChanged);

                rbtnExportOnlySections.CheckedChanged -= new System.EventHandler(this.rbtnExportOnlySections_CheckedChanged);
                cbxExportOnlySections.CheckedChanged -= new System.EventHandler(this.cbxIsyBauExport_CheckedChanged);
                cbxExportOnlySectionsIntoSeparateData.CheckedChanged -= new System.EventHandler(this.cbxExportIntoSeparateData_CheckedChanged);
                cbxExportOnlyLaterals.CheckedChanged -= new System.EventHandler(this.cbxIsyBauExport_CheckedChanged);
                cbxExportOnlyLateralsIntoSeparateData.CheckedChanged -= new System.EventHandler(this.cbxExportIntoSeparateData_CheckedChanged);
                cbxExportOnlyNodes.CheckedChanged -= new System.EventHandler(this.cbxIsyBauExport_CheckedChanged);
                cbxExportOnlyNodesIntoSeparateData.CheckedChanged -= new System.EventHandler(this.cbxExportIntoSeparateData_CheckedChanged);
                rbtnExportOnlyLaterals.CheckedChanged -= new System.EventHandler(this.rbtnExportOnlyLaterals_CheckedChanged);
                rbtnExportOnlyManholes.CheckedChanged -= new System.EventHandler(this.rbtnExportOnlyManholes_CheckedChanged);
                rbtnExportAllByFilter.CheckedChanged -= new System.EventHandler(this.rbtnExportAllByFilter_CheckedChanged);
                checkBoxInterlisSeparateSecNode.CheckedChanged -= new System.EventHandler(this.checkBoxInterlisSeparateSecNode_CheckedChanged);

                comboTargetImportProject.ValueChanged -= new System.EventHandler(this.comboTargetImportProject_ValueChanged);
                checkImportToExistingProject.CheckedChanged -= new System.EventHandler(this.checkImportToExistingProject_CheckedChanged);
                cmbFormatType.SelectedValueChanged -= new System.EventHandler(this.cmbFormatType_SelectedValueChanged);
                cmbProjectDatabase.SelectedValueChanged -= new System.EventHandler(this.cmbProjectDatabase_SelectedValueChanged);
                txtDbName.TextChanged -= new System.EventHandler(this.txtDbName_TextChanged);
                txtDbName.Validated -= new System.EventHandler(this.txtDbName_Validated);
                chbExportPipeStart.CheckedChanged -= new System.EventHandler(this.chbExportPipeStart_CheckedChanged);
                txtMhOffset.TextChanged -= new System.EventHandler(this.txtMhOffset_TextChanged);
                clbType.SelectedValueChanged -= new System.EventHandler(this.clbType_SelectedValueChanged);
                btnJobListSelectAll.Click -= new System.EventHandler(this.btnJobListSelectAll_Click);
                btnSectionListSelectAllCompleted.Click -= new System.EventHandler(this.btnSectionListSelectAllCompleted_Click);
                btnSectionListSelectAll.Click -= new System.EventHandler(this.btnSectionListSelectAll_Click);
                checkBoxInterlisSeparateSecNode.CheckedChanged -= new System.EventHandler(this.checkBoxInterlisSeparateSecNode_CheckedChanged);
                radioSkipMediaFilesCopy.CheckedChanged -= new System.EventHandler(this.RadioSkipMediaFilesCopy_CheckedChanged);
                this.FormClosing -= new System.Windows.Forms.FormClosingEventHandler(this.Wizard_FormClosing);
                this.Load -= new System.EventHandler(this.WizardTest_Load);
                comboMiraculixTemplate.ValueChanged -= comboMiraculixTemplate_ValueChanged;

                loginProperties.OnServerOrPathChanged -= new LoginProperties_OnServerOrPathChanged(ServerOrPathChanged);
                loginProperties.OnDatabaseTypeChanged -= new LoginProperties_OnDatabaseTypeChanged(DatabaseTypeChanged);
                loginProperties.Dispose();

                gridSections.Dispose();
                stepExportShapeControl.Dispose();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The workflow is disposed in both the explicit and the finalizer path, after the
            // controls it may have placed on the form.
            m_workflow?.Dispose();
            base.Dispose(disposing);
        }

        private void comboImports_SelectionChanged(object sender, EventArgs e)
        {
            // Each change of standard discards the previous workflow before a new one is built.
            if (m_workflow != null)
            {
                m_workflow.Dispose();
            }
            SetPropertiesBtnNext(true, true);
            // A new transfer object has to exist before SetImportWorkflow runs, because that
            // method writes TransferObject.Name.
            TransferObject = new WorkflowTransferObject()
            {
                Logger = m_errorLogger,
            };

            m_workflow = SetImportWorkflow(comboImports.Text);

            if (TransferObject != null)
            {
                m_workflow.SetTransferObject(TransferObject);
            }

            // The control for the workflow's current step replaces whatever step control was
            // shown.
            SetCurrentVisibleControl(m_workflow.Current());
        }

        public IImportWorkflow SetImportWorkflow(string standardName)
        {
            // Matching is case-insensitive through ToLowerInvariant, so "CityWorks" and
            // "CITYWORKS" both select the CityWorks workflow; any other text throws
            // NotImplementedException.
            switch (standardName.ToLowerInvariant())
            {
                case "cityworks":
                    // Besides returning the workflow, each case records the wizard type in
                    // m_wizardWorkflowType and names the transfer object.
                    m_wizardWorkflowType = WizardWorkflowType.CityWorks;
                    var cityworksImportWorkflow = new ImportWorkflow();

                    TransferObject.Name = "CityWorks";

                    return cityworksImportWorkflow;

                case "citi":
                    m_wizardWorkflowType = WizardWorkflowType.Citi;
                    var citiImportWorkflow = new CitiImportWorkflow();

                    TransferObject.Name = "Citi";
                    return citiImportWorkflow;

                default:
                    throw new NotImplementedException("Unknown standard to import");
            }
        }

        private void SetCurrentVisibleControl(WorkflowControl control)
        {
            // A null control leaves the current step control visible.
            if (control != null)
            {
                if (m_currentControl != null)
                {
                    // The old control is detached from its parent first so that only one step
                    // control sits in layoutPanelWorklow at a time.
                    m_currentControl.Parent = null;
                }

                m_currentControl = control;
                m_currentControl.Parent = layoutPanelWorklow;
            }
        }

        #region ExportTargetProject

        /// <summary>
        /// Loads a list of projects to which data can be imported
        /// </summary>
        private int LoadProjectList()
        {
            // Projects of the current user are read most recently used first, and those whose
            // PDIR_Status has the 0x10000 bit set are left out.
            var queryResults = TORLATIXCommon.Application.Environment.SystemDatabase.PROJDIRSByUser(TORLATIXCommon.Application.CurrentUser, "", "T0.PDIR_LastUsed DESC").Where((item) => (item.PDIR_Status & 0x10000) == 0);

            m_localProjects = queryResults.ToArray();

            comboTargetImportProject.DataSource = m_localProjects;
            // The combo shows each project's PDIR_Key and yields its PDIR_PK as value, which
            // comboTargetImportProject_ValueChanged later casts to a Guid.
            comboTargetImportProject.DisplayMember = nameof(PROJDIR.PDIR_Key);
            comboTargetImportProject.ValueMember = nameof(PROJDIR.PDIR_PK);
            comboTargetImportProject.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            comboTargetImportProject.DropDownStyle = DropDownStyle.DropDown;

            // The caller uses this count to decide whether merging into an existing project is
            // possible at all.
            return m_localProjects.Count();
        }

        private void checkImportToExistingProject_CheckedChanged(object sender, EventArgs e)
        {
            ChangeImportMergeChecks();
        }

        private void ChangeImportMergeChecks()
        {
            if (checkImportToExistingProject.Checked)
            {
                // When the user has no eligible project, nothing changes: the combo stays as it
                // was and the checkbox stays checked.
                if (LoadProjectList() > 0)
                {
                    comboTargetImportProject.Enabled = true;
                    txtDbName.Visible = false;
                    MergeProjects = true;

                    // With no project picked yet, the current project's key is preselected and the
                    // method returns without generating a name here.
                    if (comboTargetImportProject.Value == null)
                    {
                        comboTargetImportProject.Value = WCProject.CurrentProject?.ThisProject.PRJ_PK;
                        return;
                    }

                    // A merge target gets a generated database name of "X" followed by a 14-digit
                    // year-to-second timestamp, so a new merge never reuses an earlier name.
                    SetDatabaseAndProjectName("X" + DateTime.Now.ToString("yyyyMMddHHmmss"));
                }
                else
                {
                    return;
                }
            }
            else
            {
                comboTargetImportProject.Enabled = false;
                txtDbName.Visible = true;
                MergeProjects = false;
                // Leaving merge mode goes back to the name typed in txtDbName.
                SetDatabaseAndProjectName(txtDbName.Text);
            }
        }

        private void SetDatabaseAndProjectName(string name)
        {
            // In the import action a new name always resets m_onDatabases to false.
            if (m_action.Equals(IMPORT))
            {
                m_onDatabases = false;
            }
            // DatabaseName is stored even when the name is invalid, while ProjectName and an
            // enabled Next button follow only a valid name.
            m_fileName.DatabaseName = name;

            if (IsValidDatabaseName(name))
            {
                m_fileName.ProjectName = name;
                SetPropertiesBtnNext(true, true);
            }
            else
            {
                SetPropertiesBtnNext(true, false);
            }
        }

        private void comboTargetImportProject_ValueChanged(object sender, EventArgs e)
        {
            // A cleared or unmatched entry empties the merge target and disables Next, so the
            // wizard cannot continue without a target project.
            if (comboTargetImportProject.Value == null || comboTargetImportProject.SelectedItem == null)
            {
                TargetProjectToMergeGuid = Guid.Empty;
                m_targetProjectToMergeName = "";
                m_onDatabases = false;
                SetPropertiesBtnNext(true, false);
            }
            else
            {
                // The selected item's data value is the project's PDIR_PK, bound as ValueMember in
                // LoadProjectList.
                TargetProjectToMergeGuid = (Guid)comboTargetImportProject.SelectedItem.DataValue;
                m_targetProjectToMergeName = comboTargetImportProject.SelectedItem.DisplayText;
                SetDatabaseAndProjectName("X" + DateTime.Now.ToString("yyyyMMddHHmmss"));
            }
        }

        #endregion ExportTargetProject

        #region ExportOptions

        private void SetDefaultValues()
        {
            string schemaPath = GetPathForSchemaWithDefaultValues();
            // The setter is chosen from the file standard and the schema path with default values
            // that GetPathForSchemaWithDefaultValues builds.
            IDefaulValuesSetter setter = new DefaultValueSetterFactory().GetValueSetter(m_fileName.FileStandard, schemaPath);
            // Without a setter for the standard, the user is only shown a stop message and the
            // wizard state is left untouched.
            if (setter != null)
            {
                // Default values are written into the temporary data file, not into the user's
                // source file.
                setter.SetDefaultValues(m_fileName.TmpDataFilename);
                pictureMessage.Image = global::ValvaRia.SharedResources.Resources.ImageDataExchange32x32("Alert");
                lblFileMessage.Text = Translation.Txt(CLASS_NAME, "lblFileMessageDefaultValuesSet", "File was not validated. Default values were set.");
                m_validatetMessage = lblFileMessage.Text;
                // Next is enabled and loading into the database panel is allowed even though the
                // file was not validated; the message is written to both the error and the process
                // log.
                SetPropertiesBtnNext(true, true, true);
                UpdatePermissionToLoad("panDatabase", true);
                WriteTextLineInErrorLogger(m_errorLogger, INFO, m_validatetMessage);
                WriteTextLineInErrorLogger(m_processLogger, INFO, m_validatetMessage);
            }
            else
            {
                VXMessageBox.Show(Translation.Txt(CLASS_NAME, "msgCanotImportEmptyProject", "Incomplete project cannot be imported for this standard (uncheck this option in general app settings)."),
                    Translation.Txt(CLASS_NAME, "titleMsgCanotImportEmptyProject", "Cannot import empty project"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private string GetPathForSchemaWithDefaultValues()
        {
            string schemaPath = String.Empty;

            // An explicit schema file is used only when its extension is exactly ".xsd"; the
            // comparison is case-sensitive, so ".XSD" falls through to the type table lookup.
            if (m_fileName.SchemaFilename != null && Path.GetExtension(m_fileName.SchemaFilename).Equals(".xsd"))
            {
                schemaPath = m_fileName.SchemaFilename;
            }
            else
            {
                // Otherwise the first TypeTable row whose Standard equals the schema type supplies
                // the file name, looked up under the xsd folder of the configuration path.
                var matchingTypes = m_configInfo.TypeTable.Select("Standard='" + m_fileName.SchemaType + "'");
                if (matchingTypes.Any())
                {
                    var first = matchingTypes[0];
                    // A row with an empty SchemaFile leaves the path empty, and the method then
                    // returns an empty string.
                    schemaPath = !string.IsNullOrEmpty(first["SchemaFile"].ToString())
                    ? Path.Combine(m_configInfo.ConfigPath, "xsd", first["SchemaFile"].ToString())
                    : string.Empty;
                }
            }
            if (!string.IsNullOrEmpty(schemaPath) && schemaPath.Contains(".xsd"))
            {
                // The suffix goes in front of the last ".xsd", so "a.xsd" with suffix S becomes
                // "aS.xsd".
                schemaPath = schemaPath.Substring(0, schemaPath.LastIndexOf(".xsd")) + schemaEndingPartNameWithDefaultValues + ".xsd";
            }
            return schemaPath;
        }

        #endregion ExportOptions

        #region ManholeSection

        private void ChangeValueForColumnInGrid(UltraGrid grid, string columnName, object value, Func<UltraGridRow, bool> condition = null)
        {
            // When band 0 of the given grid lacks the column, the method does nothing.
            if (!grid.DisplayLayout.Bands[0].Columns.Exists(columnName))
                return;

            // Without a condition every row of gridSections receives the value; with one, only
            // rows for which it returns true do, and the rest keep their values.
            if (condition == null)
            {
                foreach (UltraGridRow row in gridSections.Rows)
                {
                    row.Cells[columnName].Value = value;
                }
                gridSections.UpdateData();
            }
            else
            {
                foreach (UltraGridRow row in gridSections.Rows)
                {
                    if (condition(row))
                    {
                        row.Cells[columnName].Value = value;
                    }
                }

                gridSections.UpdateData();
            }
        }

        private void chbExportPipeStart_CheckedChanged(object sender, EventArgs e)
        {
            if (chbExportPipeStart.Checked)
            {
                // The chained assignment sets the export flag and enables the offset label and box
                // in one statement.
                var boolean = lblMhOffset.Enabled = txtMhOffset.Enabled = m_fileName.ExportPipeStart = true;
                if (string.IsNullOrWhiteSpace(txtMhOffset.Text))
                {
                    // The default offset 0.5 is formatted with the current culture, the same
                    // culture double.TryParse uses in txtMhOffset_TextChanged, so the default
                    // always parses back.
                    txtMhOffset.Text = 0.5.ToString();
                }
            }
            else
            {
                var boolean = lblMhOffset.Enabled = txtMhOffset.Enabled = m_fileName.ExportPipeStart = false;
            }
        }

        private void txtMhOffset_TextChanged(object sender, EventArgs e)
        {
            double converted;
            // Text that does not parse, including an empty box, clears MhOffset to null instead of
            // keeping the last good value.
            if (double.TryParse(txtMhOffset.Text, out converted))
            {
                m_fileName.MhOffset = converted;
            }
            else
            {
                m_fileName.MhOffset = null;
            }
        }

        #endregion ManholeSection

        #region Export

        #region File Handling

        private void checkExportToMultipleFiles_CheckedChanged(object sender, EventArgs e)
        {
            if (checkExportToMultipleFiles.Checked)
            {
                // Multi-file export turns the name into a folder path: "out." and "out" both
                // become "out" followed by the directory separator.
                if (m_fileName.ExportFilename.EndsWith("."))
                {
                    m_fileName.ExportFilename = m_fileName.ExportFilename.Remove(m_fileName.ExportFilename.Length - 1)
                        + Path.DirectorySeparatorChar;
                }
                else
                {
                    m_fileName.ExportFilename += Path.DirectorySeparatorChar;
                }
            }
            else
            {
                // The reverse change: "out" plus the separator becomes "out.", and a name without
                // a trailing separator just gets "." appended.
                if (m_fileName.ExportFilename.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    m_fileName.ExportFilename = m_fileName.ExportFilename.Remove(m_fileName.ExportFilename.Length - 1) + ".";
                }
                else
                {
                    m_fileName.ExportFilename += ".";
                }
            }
            txtFileImp.Text = m_fileName.ExportFilename;
        }

        #endregion File Handling

        #region Export Filter

        private void SetFilterExportPanel()
        {
            // The filter panel is shown only when a global filter or a multi-selection in a
            // section, lateral or node form is active.
            if (!IsFilterActive())
            {
                return;
            }

            panUseFilter.Visible = true;
            chbUseFilter.Checked = true;
            // The first enabled option wins in the order section, lateral, node; the node filter
            // is checked whenever neither of the other two is enabled.
            if (rbtnUseSectionFilter.Enabled)
            {
                rbtnUseSectionFilter.Checked = true;
            }
            else if (rbtnUseLateralFilter.Enabled)
            {
                rbtnUseLateralFilter.Checked = true;
            }
            else
            {
                rbtnUseNodeFilter.Checked = true;
            }
        }

        private bool IsFilterActive()
        {
            if (VxFilterProvider.VxFilter.IsFilterActive)
            {
                return true;
            }
            WCProject project = WCProject.CurrentProject;
            // Each form may be missing, so the "== true" comparison treats a null form as no
            // multi-selection.
            return project?.SectionForm?.IsMultiSelectActive() == true
                    || project?.LSForm?.IsMultiSelectActive() == true
                    || project?.NodeForm?.IsMultiSelectActive() == true;
        }

        private void chbUseFilter_CheckedChanged(object sender, EventArgs e)
        {
            IVxFilter filter = VxFilterProvider.VxFilter;
            if (chbUseFilter.Checked)
            {
                // Each filter option is offered only when that kind of filter or a multi-selection
                // in its form is active.
                rbtnUseSectionFilter.Enabled = filter.IsSectionFilterActive || WCProject.CurrentProject.SectionForm?.IsMultiSelectActive() == true;
                rbtnUseLateralFilter.Enabled = filter.IsLateralFilterActive || WCProject.CurrentProject.LSForm?.IsMultiSelectActive() == true;
                rbtnUseNodeFilter.Enabled = filter.IsNodeFilterActive || WCProject.CurrentProject.NodeForm?.IsMultiSelectActive() == true;
            }
            else
            {
                rbtnUseSectionFilter.Enabled = false;
                rbtnUseLateralFilter.Enabled = false;
                rbtnUseNodeFilter.Enabled = false;
            }

            // Turning the filter on or off can invalidate the chosen export limitation, so it is
            // rechecked at once.
            UpdateLimitationSettingsAfterFilterChange();
        }

        private void UpdateExportFilterSettings()
        {
            // Precedence is filter checkbox first, then section, lateral and node option;
            // rbtnExportOnlyManholes alone also yields the node filter once the filter is in use.
            if (!chbUseFilter.Checked)
            {
                m_configInfo.ExportDataFilter = SewerItemType.NotDefined;
            }
            else if (rbtnUseSectionFilter.Checked)
            {
                m_configInfo.ExportDataFilter = SewerItemType.Section;
            }
            else if (rbtnUseLateralFilter.Checked)
            {
                m_configInfo.ExportDataFilter = SewerItemType.Lateral;
            }
            else if (rbtnExportOnlyManholes.Checked || rbtnUseNodeFilter.Checked)
            {
                m_configInfo.ExportDataFilter = SewerItemType.Node;
            }
            else
            {
                m_configInfo.ExportDataFilter = SewerItemType.NotDefined;
            }
        }

        #endregion Export Filter

        #region Data

        #region Limitations

        private void rbtnExportOnlySections_CheckedChanged(object sender, EventArgs e)
        {
            // Only the option that just became checked acts; the uncheck event of the previous
            // option returns here.
            if (!rbtnExportOnlySections.Checked)
            {
                return;
            }
            // With a filter active, "only sections" needs the section filter; otherwise the choice
            // reverts and the stored limitation is not changed to OnlySections.
            if (chbUseFilter.Checked && !rbtnUseSectionFilter.Checked)
            {
                // m_configInfo still holds the previous limitation at this point, so a prior "only
                // laterals" choice is restored, and any other returns to "all by filter".
                if (m_configInfo.LimitExportedData == LimitExportedData.OnlyLaterals)
                {
                    rbtnExportOnlyLaterals.Checked = true;
                }
                else
                {
                    rbtnExportAllByFilter.Checked = true;
                }
                VXMessageBox.Show(MsgExportOnlySectionsAvaliableForSectionFilter);
                return;
            }

            m_configInfo.LimitExportedData = LimitExportedData.OnlySections;
        }

        private void rbtnExportOnlyLaterals_CheckedChanged(object sender, EventArgs e)
        {
            if (!rbtnExportOnlyLaterals.Checked)
            {
                return;
            }
            // Mirror of the sections rule: "only laterals" needs the lateral filter, and a prior
            // "only sections" choice is restored instead.
            if (chbUseFilter.Checked && !rbtnUseLateralFilter.Checked)
            {
                if (m_configInfo.LimitExportedData == LimitExportedData.OnlySections)
                {
                    rbtnExportOnlySections.Checked = true;
                }
                else
                {
                    rbtnExportAllByFilter.Checked = true;
                }
                VXMessageBox.Show(MsgExportOnlyLateralsAvaliableForLateralFilter);
                return;
            }
            m_configInfo.LimitExportedData = LimitExportedData.OnlyLaterals;
        }

        private void rbtnExportOnlyManholes_CheckedChanged(object sender, EventArgs e)
        {
            if (!rbtnExportOnlyManholes.Checked)
            {
                return;
            }
            if (chbUseFilter.Checked && !rbtnUseNodeFilter.Checked)
            {
                // The choice falls back to "all by filter", even when OnlyManholes was set earlier.
                rbtnExportAllByFilter.Checked = true;
                VXMessageBox.Show(MsgExportOnlyManholesAvaliableForManholeFilter);
                return;
            }
            m_configInfo.LimitExportedData = LimitExportedData.OnlyManholes;
        }

        private void rbtnExportAllByFilter_CheckedChanged(object sender, EventArgs e)
        {
            // There is no Checked test, so this value is written whenever this option's checked
            // state changes, on uncheck as well as on check.
            m_configInfo.LimitExportedData = LimitExportedData.OnlySectionsLateralsAndManholes;
        }

        private void SelectFilterRadiobutons_CheckedChanged(object sender, EventArgs e)
        {
            UpdateLimitationSettingsAfterFilterChange();
        }

        private void UpdateLimitationSettingsAfterFilterChange()
        {
            // Nothing is checked when exporting everything by filter or when no filter is used.
            if (rbtnExportAllByFilter.Checked || !chbUseFilter.Checked)
            {
                return;
            }
            // Only matching pairs survive, such as "only laterals" with the lateral filter; for
            // example "only laterals" with the section filter switches to "all by filter" and
            // shows a message.
            if (rbtnExportOnlyLaterals.Checked && rbtnUseLateralFilter.Checked ||
                rbtnExportOnlySections.Checked && rbtnUseSectionFilter.Checked ||
                rbtnExportOnlyManholes.Checked && rbtnUseNodeFilter.Checked)
            {
                return;
            }
            rbtnExportAllByFilter.Checked = true;
            VXMessageBox.Show(MsgExportLimitationChanges);
        }
        #endregion Limitations

        #region Data File Type

        private void rbtnXml_CheckedChanged(object sender, EventArgs e)
        {
            // Without a file name there is nothing to rename, so the format switch only changes
            // the radio state.
            if (string.IsNullOrEmpty(txtFileImp.Text))
            {
                return;
            }

            string extension = rbtnXml.Checked ? "xml" : "txt";
            // Path.ChangeExtension replaces the current extension, so "data.txt" becomes
            // "data.xml"; the data name, the text box and the export name are kept identical.
            m_fileName.DataFilename = Path.ChangeExtension(txtFileImp.Text, extension);
            txtFileImp.Text = m_fileName.DataFilename;
            m_fileName.ExportFilename = m_fileName.DataFilename;
        }

        #endregion Data File Type
        #endregion Data

        #endregion Export

        private void DeleteTemporaryFiles()
        {
            // A null list means no temporary files were recorded, and files already gone are
            // skipped; a file that cannot be deleted makes File.Delete throw.
            if (temporaryFiles != null)
            {
                foreach (var file in temporaryFiles)
                {
                    if (File.Exists(file))
                        File.Delete(file);
                }
            }
        }
    }
}
