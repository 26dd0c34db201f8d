/*
 * Handles the wizard steps that pick an export type, list database jobs and sections, and turn
 * database data into a temporary XML file for import. Choosing a format or a database writes the
 * choice into the shared m_fileName object. It also rebuilds the checked list of types from
 * m_configInfo.TypeTable and shows or hides option controls for that standard.
 * GetAllSelectedFileType copies the checked types into m_fileName.StandardType, which
 * GetExtensionName later reads to work out the file extension. For export, the job grid and
 * section grid are bound to freshly read tables with extra boolean check columns, and
 * GetSelectedJobs or GetSelectedSections then filter those tables. Closing the form is refused
 * while the export or import task is still pending.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataExchange.BLL;
using TORLATIX.UniDataProvider;
using TORLATIX.ValvaRia.DataExchange.Base.Database;
using TORLATIX.ValvaRia.DataExchange.Database;
using System.Threading.Tasks;
using Infragistics.Win.UltraWinEditors;
using TORLATIX.ValvaRia.DataExchange.DbToXml;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.config;
using MessageDialogs = TORLATIX.Core.UI.MessageDialogs;

namespace TORLATIX.ValvaRia.DataExchange.UI.Forms
{
    public partial class Wizard : TORLATIX.Core.UI.WizardUI
    {

        #region Private Methods
        /// <summary>
        /// Rebuilds clbType from the TypeTable rows that match the standard and whose MultipleFiles
        /// column reads "True". Each row becomes an item "&lt;Type label&gt; &lt;Index&gt;",
        /// checked according to the row's third column. m_fileName.MultipleFiles takes the second
        /// column of the last matching row, or false when no row matches. An empty standard leaves
        /// the list as it was but still hides every option control.
        /// </summary>
        private void FillStandardTypeDictionary(string standard)
        {
            // Translated prefix for the item texts; with the default text and an Index of 3 an
            // item reads "Type 3", the key format GetExtensionName later splits at the first
            // space.
            string type = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ClbTypeText", "Type");
            Dictionary<string, bool> standardTypeDictionary = new Dictionary<string, bool>();

            if (!String.IsNullOrEmpty(standard))
            {
                this.clbType.Items.Clear();

                // Convert.ToString(true) yields "True", so only rows whose MultipleFiles value has
                // exactly that text are listed.
                foreach (DataRow playList in m_configInfo.TypeTable.Select("Standard='" + standard + "' and MultipleFiles='" + Convert.ToString(true) + "'"))
                {
                    clbType.Items.Add(String.Format("{0} {1}", type, playList["Index"]), Convert.ToBoolean(playList[2].ToString()));
                    standardTypeDictionary.Add(String.Format("{0} {1}", type, playList["Index"]), Convert.ToBoolean(playList[2].ToString()));
                    // Overwritten on each pass, so the value from the last matching row is the one
                    // kept.
                    m_fileName.MultipleFiles = Convert.ToBoolean(playList[1]);                    
                }

                // The list and its label are shown only when at least one type row matched.
                this.clbType.Visible = this.clbType.Items.Count > 0;
                this.lblExportTypelist.Visible = this.clbType.Items.Count > 0;
                this.lblExportTypelist.Text = m_exportTypelistText;

                if (clbType.Items.Count < 1)
                {
                    m_fileName.MultipleFiles = false;
                }

                // Syncs m_fileName.StandardType with the freshly built check states, so extension
                // lookups see the new standard's types rather than the previous ones.
                GetAllSelectedFileType();
            }

            // Hides all three option controls first so nothing from the previously chosen standard
            // stays visible. The checks below then show only what the new standard uses.
            // ISYBAU2006 gets all three controls, ISYBAU2013 and ISYBAU2017 get only the node
            // conversion box, and any standard starting with DWAM150 gets the coordinates box.
            HideExportTypeSettings();

            if (standard == ISYBAU2006)
            {
                ShowIsyBau2006ExportTypeSettings();
            }

            if (standard == ISYBAU2013 || standard == ISYBAU2017)
            {
                ShowIsyBau20132017ExportTypeSettings();
            }

            // A prefix match, so every standard name beginning with DWAM150 shares this option.
            if (standard.StartsWith(DWAM150))
            {
                Show_DWA_M_150_ExportTypeSettings();
            }
        }

        /// <summary>
        /// Baseline state before a standard-specific Show method turns single controls back on.
        /// </summary>
        private void HideExportTypeSettings()
        {
            this.panPipeStartSettings.Visible = false;
            this.chbNodeXmlExportWithoutConversion.Visible = false;
            this.cbxExportWithoutCoordinates.Visible = false;
        }

        private void ShowIsyBau20132017ExportTypeSettings()
        {
            this.chbNodeXmlExportWithoutConversion.Visible = true;
        }

        private void Show_DWA_M_150_ExportTypeSettings()
        {
            this.cbxExportWithoutCoordinates.Visible = true;
        }


        private void ShowIsyBau2006ExportTypeSettings()
        {
            this.panPipeStartSettings.Visible = true;
            this.chbNodeXmlExportWithoutConversion.Visible = true;
            this.cbxExportWithoutCoordinates.Visible = true;
        }

        /// <summary>
        /// Ignores a null or empty selection. Otherwise it clears m_onDatabases and hands the
        /// database name to DatabaseHelper, which fills the connection properties and m_fileName.
        /// That setup is skipped when the value is only the text "System.Data.DataRowView". Even
        /// then the value is still stored as m_fileName.DatabaseName below.
        /// </summary>
        private void cmbProjectDatabase_SelectedValueChanged(object sender, System.EventArgs e)
        {
            var databaseName = Convert.ToString(this.cmbProjectDatabase.SelectedValue ?? string.Empty);

            if (string.IsNullOrEmpty(databaseName))
            {
                return;
            }

            this.m_onDatabases = false;

            if (!databaseName.Equals("System.Data.DataRowView"))
            {
                DatabaseHelper dbHelper = new DatabaseHelper();
                dbHelper.SetDatabaseProperties(databaseName, m_dbConnectionProperties, m_fileName, m_errorLogger);
            }


            m_fileName.DatabaseName = databaseName;
        }


        /// <summary>
        /// Event triggered when the format type combo box is selected in the wizard form. Set the type and settings for the wizard.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbFormatType_SelectedValueChanged(object sender, System.EventArgs e)
        {
            // Stored before the DataRowView check, so m_fileName.NewSchemaType always mirrors the
            // combo's value text, even when that text is the row type name.
            m_fileName.NewSchemaType = cmbFormatType.SelectedValue.ToString();

            if (!cmbFormatType.SelectedValue.ToString().Equals("System.Data.DataRowView"))
            {
                // Rebuilds the type list and option controls for the chosen format before file
                // name details are derived from the license table.
                FillStandardTypeDictionary(m_fileName.NewSchemaType);

                AdditionalInformation additionalInformation = new AdditionalInformation();

                string standardName = string.Empty;
                string standardType = string.Empty;
                // When several license rows share the NameType, the last row's Name and Type win;
                // with no match both stay empty when passed on.
                foreach (System.Data.DataRow config in m_fileName.ValidLicenses.Select("NameType ='" + cmbFormatType.SelectedValue?.ToString() + "'"))
                {
                    standardName = config["Name"].ToString();
                    standardType = config["Type"].ToString();
                }

                additionalInformation.FillFileNameWithConfigInfo(m_fileName, m_configInfo, standardName, standardType);

                // save latest chosen export standard
                _uiConfig.StandardExport = cmbFormatType.SelectedValue.ToString();
                // Persists the chosen export standard in the UI configuration so the choice is
                // remembered.
                _uiConfig.Save();
            }

            // The settings panel is shown only for the INTERLIS names that
            // ShouldShowExportSettings accepts. When the panel is hidden, the export-all-by-filter
            // option is forced on so a choice made in the hidden panel cannot stay in effect.
            if (ShouldShowExportSettings())
            {
                panInterlisExportSettings.Visible = true;
            }
            else
            {
                panInterlisExportSettings.Visible = false;
                rbtnExportAllByFilter.Checked = true;
            }

            panNewIsyBauExportSettings.Visible = ShouldShowCustomizableExportSettings();
            // Any format whose name starts with the INTERLIS constant gets the extra option group,
            // which is broader than the panel test above.
            groupBoxInterlisOptions.Visible = m_fileName.NewSchemaType.StartsWith(INTERLIS);

            // Because && binds tighter than ||, the radio handler is re-run when that radio is
            // visible and enabled, or for any INTERLIS format. This refreshes whatever state
            // depends on it.
            if (rbtnExportAllByFilter.Visible && rbtnExportAllByFilter.Enabled ||
                m_fileName.NewSchemaType.StartsWith(INTERLIS))
            {
                rbtnExportAllByFilter_CheckedChanged(rbtnExportAllByFilter, EventArgs.Empty);
            }
        }

        private bool ShouldShowExportSettings()
        {
            // True only for a non-null schema type starting with one of the listed INTERLIS
            // prefixes.
            return m_fileName.NewSchemaType != null && (m_fileName.NewSchemaType.StartsWith("INTERLIS_2") || m_fileName.NewSchemaType.StartsWith("INTERLIS_2020") || m_fileName.NewSchemaType.StartsWith("INTERLIS SIA405"));
        }

        private bool ShouldShowCustomizableExportSettings()
        {
            // Prefix matching, so variants whose names start with one of these constants also get
            // the customizable settings panel.
            string[] types = new string[] { ISYBAU2006, ISYBAU2013, ISYBAU2017, DWAM150, EN13508 };
            return m_fileName?.NewSchemaType != null && types.Any(t => m_fileName.NewSchemaType.StartsWith(t));
        }

        /// <summary>
        /// Works out one extension for the export file. With checked types, each key such as "Type
        /// 3" is cut to "3" and looked up in TypeTable for the current SchemaType. Matching
        /// extensions are kept, and any disagreement gives "*". For example, "xml" and "xml" give
        /// "xml", while "xml" and "txt" give "*". With nothing checked, the TypeTable row whose
        /// Standard equals SchemaType wins. Failing that, the first row whose Standard text is
        /// contained in SchemaType is used.
        /// </summary>
        private string GetExtensionName()
        {
            string ext = string.Empty;
            bool otherExtension = false;

            if (m_fileName.StandardType.Count > 0)
            {
                string temp = string.Empty;

                foreach (var standardDic in m_fileName.StandardType)
                {
                    // IndexOf returns -1 when there is no space, and -1 + 1 is 0, so the whole key
                    // is then used as the index.
                    string subString = standardDic.Key.Substring(standardDic.Key.IndexOf(' ') + 1);
                    foreach (DataRow playList in m_configInfo.TypeTable.Select("Standard='" + m_fileName.SchemaType + "' and Index='" + subString + "'"))
                    {
                        // When no row matches, temp keeps the extension found for the previous key
                        // rather than becoming empty.
                        temp = playList["extension"].ToString();
                    }

                    // An empty ext adopts whatever temp holds, so the first key that yields an
                    // extension sets the value the later keys are compared against.
                    if (String.IsNullOrEmpty(ext) || temp.Equals(ext))
                    {
                        ext = temp;
                    }
                    else
                    {
                        otherExtension = true;
                    }
                }
            }
            else
            {
                string generalStandardExtension = String.Empty;
                foreach (DataRow myRow in m_configInfo.TypeTable.Rows)
                {
                    string std = myRow["Standard"].ToString();
                    string extension = myRow["extension"].ToString();

                    // An exact Standard match ends the search at once; a containment match is only
                    // remembered as a fallback. With SchemaType "ABC_2", a row "ABC" becomes the
                    // fallback unless a row "ABC_2" exists.
                    if (std == m_fileName.SchemaType)
                    {
                        ext = extension;
                        break;
                    }

                    if (generalStandardExtension == String.Empty && m_fileName.SchemaType.Contains(std))
                    {
                        generalStandardExtension = extension;
                    }
                }

                if (ext == String.Empty)
                {
                    ext = generalStandardExtension;
                }
            }

            if (otherExtension)
            {
                ext = "*";
            }

            return ext;
        }

        /// <summary>
        /// Keys are the texts of the checked items, each mapped to true; unchecked items are simply
        /// absent. Two identical item texts would make ToDictionary throw.
        /// </summary>
        private void GetAllSelectedFileType()
        {
            Dictionary<string, bool> standardType = clbType.CheckedItems.Cast<string>().ToDictionary(s => s, s => true);
            m_fileName.StandardType = standardType;
        }

        private void WizardTest_Load(object sender, EventArgs e)
        {

        }

        private void linkValidateMessage_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Passes the link label's text straight to Process.Start, so the shell opens it with
            // whatever handler is registered for it.
            System.Diagnostics.Process.Start(this.linkValidateMessage.Text);
        }


        private void clbType_SelectedValueChanged(object sender, EventArgs e)
        {
            // Re-reads the checked items whenever the selection moves, keeping
            // m_fileName.StandardType current.
            GetAllSelectedFileType();
        }

        //Tool bar "Setting" button click event
        protected override void wizardSettingsButton_Click(object sender, System.EventArgs e)
        {
            // The dialog is modal. The refresh handler is attached only while it is open, so
            // refresh requests raised from the settings dialog are handled here. The handler is
            // detached before disposal, and LoadConfig runs afterwards to pick up any saved
            // settings.
            using (var wizardSetting = new WizardSettings(m_configInfo, m_fileName, m_action))
            {
                wizardSetting.RefreshEvent += RefreshValidatEventHandler;
                wizardSetting.ShowDialog();

                wizardSetting.RefreshEvent -= RefreshValidatEventHandler;
                LoadConfig();

            }
        }


        /// <summary>
        /// Re-runs the import comparison when importing, redraws the current panel when it is the
        /// summary, and on the export file panel re-applies the media-renaming setting. The
        /// exclude-media handler is called with null arguments, so it must not depend on sender or
        /// event args.
        /// </summary>
        private void RefreshValidatEventHandler(object sender, object args)
        {
            if (m_action == IMPORT)
            {
                CompaireData();
            }

            if (m_currentPanel.Equals("panSummary"))
            {
                ShowPanel();
            }

            if (m_currentPanel.Equals("panFile", StringComparison.InvariantCulture) && m_action.Equals(EXPORT))
            {
                groupBoxPredefinedPresets.Visible = _uiConfig.ExecuteMediaRenaming;
                radioExcludeMediaFiles_CheckedChanged(null, null);
            }
        }

        private void Wizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_activeExportImportTask != null)
            {
                // Only a task that is waiting for activation or running blocks closing. Completed,
                // faulted or canceled tasks let the form close.
                var taskStatus = m_activeExportImportTask.Status;
                if (taskStatus == TaskStatus.WaitingForActivation || taskStatus == TaskStatus.Running)
                {
                    if (m_action.Equals(IMPORT))
                        MessageDialogs.VXMessageBox.Show(this, CancelImportMessage, CancelImportTitle);
                    else
                        MessageDialogs.VXMessageBox.Show(this, CancelExportMessage, CancelExportTitle);

                    // Cancelling the close keeps the form and its loggers alive until the task
                    // ends; the cleanup below is never reached in that case.
                    e.Cancel = true;
                    return;
                }
            }

            m_errorLogger.Close();
            DeleteTemporaryFiles();

            // Check if imported data had errors.
            bool bImportToDatabase = m_configInfo.StandardName.ContainsCaseLess("pacp") || m_configInfo.StandardName.ContainsCaseLess("lacp") || m_configInfo.StandardName.ContainsCaseLess("macp");
            if (m_ImportFinishedSuccessfullyWithErrors && bImportToDatabase)
            {
                // The second button is the default, so pressing Enter answers No and leads to the
                // database being deleted.
                DialogResult dr = MessageDialogs.VXMessageBox.Show(Translation.Msg(CLASS_NAME, "msgInvalidDataImport", "Do you wish to import invalid data?"), TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                if (dr == DialogResult.Yes)
                {
                    OpenProjectDespiteOfErrors = true;
                }
                else
                {
                    DeleteDatabaseOnError();
                }
            }
        }

        /// <summary>
        /// Makes sure the path ends in "&lt;DataFilename&gt;\DB". With DataFilename "Proj", "Root"
        /// becomes "Root\Proj\DB", while "Root\Proj\db" is kept as it is because the suffix test
        /// ignores case. An empty input falls back to the local data folder text on the login
        /// panel.
        /// </summary>
        private void ServerOrPathChanged(object sender, string pathIn, out string pathOut)
        {
            if (!string.IsNullOrEmpty(pathIn))
            {
                if (pathIn.EndsWith(m_fileName.DataFilename + "\\DB", StringComparison.OrdinalIgnoreCase))
                {
                    pathOut = pathIn;
                }
                else
                {
                    pathOut = Path.Combine(pathIn, m_fileName.DataFilename + "\\DB");
                }
            }
            else
            {
                pathOut = loginProperties.textLocalDataFolder.Text;
            }
        }

        private void DatabaseTypeChanged(object sender, TORLATIX.Data.DatabaseType dbType)
        {
            // Any change of database type resets the wizard's final target to the
            // AddDataImportLoacation step.
            SetFinalTarget((int)ValvaRia.DataExchange.UI.Forms.Wizard.WizardStep.AddDataImportLoacation);
        }

        /// <summary>
        /// Empty or null messages are skipped. Each line is the local date and time with seven
        /// fractional-second digits, the type and the message, separated by spaces. Flushing after
        /// every line keeps the log file current.
        /// </summary>
        private static void WriteTextLineInErrorLogger(ErrorLogger logger, string type, string message)
        {
            if (!string.IsNullOrEmpty(message))
            {
                logger.WriteTextLine(string.Format("{0} {1} {2}", DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff"), type, message));
                logger.Flush();
            }
        }

        /// <summary>
        /// Import/read the imported data in the ValvaRia database.
        /// </summary>
        private void ImportFromDatabase()
        {
            // A new ReadWrite is created on every call and replaces the one from any earlier
            // attempt.
            m_readWrite = new BLL.ReadWrite(m_configInfo, m_errorLogger);
            DataTable fileList = CreateDataTableFileList();

            // Only import and transformation actions do anything beyond creating the reader and
            // the empty file list.
            if (m_action == IMPORT || m_action == TRANSFORMATION)
            {
                // Old temporary files, the file text box and the file name fields are cleared so
                // paths from a previous attempt cannot leak into this one.
                m_readWrite.DeleteTemporaryFiles(m_configInfo);
                this.txtFileImp.Text = string.Empty;
                this.txtFileImp.TextAlign = HorizontalAlignment.Left;
                this.txtFileImp.Select(this.txtFileImp.Text.Length, 1);

                m_fileName.DataFilename = string.Empty;
                m_fileName.TmpDataFilename = string.Empty;
                m_fileName.SchemaFilename = string.Empty;
                m_fileName.TmpSchemaFilename = string.Empty;

                // Create new temporary file for the imported data
                var exportedDataFilePath = m_readWrite.CreateTemporaryFile(".xml");

                // The transportation workflow writes the data it already holds; every other
                // workflow reads it from the database and then checks the identifier and validity.
                if (m_wizardWorkflowType == WizardWorkflowType.ProjectTransportationToSource)
                    TransferObject.DatabaseToXMLImporter.ExportDataToXml(TransferObject.DataImportedToProcess, exportedDataFilePath);
                else
                {
                    // Load Data from database to XML.
                    TransferObject.DatabaseToXMLImporter.LoadDataToXML(exportedDataFilePath);

                    // An identifier such as "Proj:rest" yields the name "Proj". A colon at
                    // position 0 is ignored because the test needs an index above 0. If "Proj" is
                    // not a valid database name, "Proj_1", "Proj_2" and so on are tried, up to at
                    // most 998 suffixes.
                    if (TransferObject.DatabaseToXMLImporter.Identifier.IndexOf(":") > 0)
                    {
                        // new DatabaseName
                        TransferObject.Name = TransferObject.DatabaseToXMLImporter.Identifier.Substring(0, TransferObject.DatabaseToXMLImporter.Identifier.IndexOf(":"));
                        string tempDBname = TransferObject.Name;
                        for (int i = 1; i < 999; i++)
                        {
                            m_fileName.DatabaseName = tempDBname;
                            if (this.IsValidDatabaseName(tempDBname))
                                break;
                            tempDBname = $"{TransferObject.Name}_{i}";
                        }

                        TransferObject.Name = tempDBname;
                    }

                    // Invalid data raises an error box whose Help button opens the module log
                    // file. The method does not return here, so the file list and m_fileName are
                    // still filled in below.
                    if (!TransferObject.DatabaseToXMLImporter.IsDataValid())
                    {
                        SetPropertiesBtnNext(true, false, false);

                        MessageBox.Show(Translation.Txt(CLASS_NAME, "msgValidationerrorsInInput", "Input data is inccorect. Click Help to see the log file."),
                            Translation.Txt(CLASS_NAME, "titleValidationerrorsInInput", "Input data is inccorect") + " (" + TransferObject.Name + ")",
                            MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, 0, m_moduleLogFile, HelpNavigator.Index);
                    }
                }

                // wird in anderen Funktionen genutzt
                List<string> importFileList = new List<string>();
                // The file list always holds exactly one row, the temporary XML file, with its
                // extension as the file type.
                DataRow dr = fileList.NewRow();
                dr["fileName"] = exportedDataFilePath;
                string extension = Path.GetExtension(exportedDataFilePath);
                if (extension != null)
                {
                    dr["fileType"] = extension;
                }
                fileList.Rows.Add(dr);
                importFileList.Add(exportedDataFilePath);

                foreach (var importedFile in importFileList)
                {
                    // The file path goes to both the process log and the error log.
                    WriteTextLineInErrorLogger(m_processLogger, INFO, importedFile);
                    WriteTextLineInErrorLogger(m_errorLogger, INFO, importedFile);
                }

                // These m_fileName fields are what later wizard steps read to continue the import.
                m_fileName.OriginalImportFileList = importFileList;
                m_fileName.ImportFileList = fileList;
                m_fileName.DataFilename = exportedDataFilePath;
                m_fileName.FileStandard = TransferObject.DatabaseToXMLImporter.GetStandardInformation();
                m_fileName.OpenFilename = Path.GetFileName(m_fileName.DataFilename);
                m_fileName.ImportFileExtension = Path.GetExtension(m_fileName.DataFilename);

                txtFileImp.Text = TestFileName(importFileList);
                txtFileImp.Select(txtFileImp.Text.Length, 1);

                if (!String.IsNullOrEmpty(m_fileName.DataFilename))
                {
                    AdditionalInformation additionalInformation = new AdditionalInformation();
                    // Reads details about the new XML file into m_fileName, including
                    // SchemaFilename, which the branches below test.
                    additionalInformation.GetFileInformation(m_fileName, m_configInfo, m_errorLogger);

                    var netChecker = new NetChecker();

                    // The license checked depends on the current workflow type, looked up in
                    // m_licenseCheckDictionary.
                    if (netChecker.CheckImportLicense(m_licenseCheckDictionary[m_wizardWorkflowType]))
                    {
                        // A known schema with a real standard shows the "ready" message and
                        // enables the next step. A "DocumentElement" root or a missing schema
                        // enables the next step without a message.
                        if (!String.IsNullOrEmpty(m_fileName.SchemaFilename) && m_fileName.FileStandard != "DocumentElement")
                        {
                            this.lblFileMessage.Text = Translation.Txt(CLASS_NAME, "lblDbImportValid", "Data is ready to import.");
                            m_validatetMessage = lblFileMessage.Text;
                            this.pictureMessage.Image = global::ValvaRia.SharedResources.Resources.ImageDataExchange32x32("Alert");
                            this.SetPropertiesBtnNext(true, true, true);
                        }
                        else if (m_fileName.FileStandard == "DocumentElement" || String.IsNullOrEmpty(m_fileName.SchemaFilename))
                        {
                            this.SetPropertiesBtnNext(true, true, true);
                        }
                        else    // Unknown file
                        {
                            pictureMessage.Visible = true;
                            this.lblFileMessage.Text = Translation.Txt(CLASS_NAME, "lblFileMessageUnknown", "This file '{0}' is not a known standard. It cannot be imported.", m_fileName.DataFilename);
                            this.pictureMessage.Image = global::ValvaRia.SharedResources.Resources.ImageDataExchange32x32("Alert");
                            this.SetPropertiesBtnNext(true, false, false);
                            this.SetPropertiesBtnCancel(true, true, true);
                        }
                    }
                    else
                    {
                        // Without a license the next step stays blocked, and the message tells the
                        // user no license covers this standard.
                        pictureMessage.Visible = true;
                        this.lblFileMessage.Text = Translation.Txt(CLASS_NAME, "lblFileImportNotValid", "There is no valid licence for this Standard", m_fileName.FileStandard);
                        this.pictureMessage.Image = global::ValvaRia.SharedResources.Resources.ImageDataExchange32x32("Alert");
                        this.SetPropertiesBtnNext(true, false, false);
                        this.SetPropertiesBtnCancel(true, true, true);
                    }
                }
            }
        }


        /// <summary>
        /// Prepares the job panel for export: filter and select-all controls are hidden, jobs are
        /// read afresh, and the two boolean columns are added only when the table lacks them. After
        /// binding and formatting, both columns are cleared on every row, so no job starts out
        /// selected or marked for closing.
        /// </summary>
        private void LoadFromDatabaseToExport()
        {
            this.btnJobListSelectAll.Visible = false;
            this.lblJobListDataFilter.Visible = false;
            this.dateJobListDataFilter.Visible = false;
            this.lblPanJobListTitle.Visible = true;

            this.gridJobList.Text = "";
            var GeneralDataReader = new ReadDataFromDatabase();
            m_jobListForTheExport = GeneralDataReader.ReadJobs(this.m_dbConnectionProperties);
            var columnForSelection = new DataColumn(CHECK_COLUMN, System.Type.GetType("System.Boolean"));
            if (m_jobListForTheExport.Columns[CheckColumnName] == null)
                m_jobListForTheExport.Columns.Add(columnForSelection);

            var columnIsCompleted = new DataColumn("closeOrder", System.Type.GetType("System.Boolean"));
            if (m_jobListForTheExport.Columns[CloseColumnName] == null)
                m_jobListForTheExport.Columns.Add(columnIsCompleted);

            gridJobList.ResetDisplayLayout();
            gridJobList.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            // Binding replaces any earlier data source. The layout was reset just before so column
            // settings from a previous binding do not carry over.
            gridJobList.SetDataBinding(this.m_jobListForTheExport, "", false);
            lblPanJobListTitle.Text = PanelJobListWhenExport;

            FormatGridColumns(GetColumnsForExportToDatabase());

            ChangeSelectionForAllItemsOnJobList(false, CHECK_COLUMN);
            ChangeSelectionForAllItemsOnJobList(false, "closeOrder");

        }

        /// <summary>
        /// Reads sections, limited to the given jobs when any are passed, and rebinds the section
        /// grid to the new table before formatting its columns.
        /// </summary>
        private void LoadSectionFromDatabaseToExport(DataRow[] selectedJobs = null)
        {
            ReadDataFromDatabase GeneralDataReader = new ReadDataFromDatabase();
            if (selectedJobs != null)
            {  m_sectionListForTheExport = GeneralDataReader.ReadSections(this.m_dbConnectionProperties, selectedJobs); }
            else
            {m_sectionListForTheExport = GeneralDataReader.ReadSections(this.m_dbConnectionProperties, null); }

            gridSections.ResetDisplayLayout();
            gridSections.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            gridSections.SetDataBinding(this.m_sectionListForTheExport, "", false);

            FormatSectionGridColumns();
        }

        private void FormatSectionGridColumns()
        {
            // Caption is the key
            Dictionary<string, string> columnName = new Dictionary<string, string>
            {
                {"JOB_Key", Translation.Txt(CLASS_NAME, "secCol_JOB", "JOB")},
                {"JOB_Operator_REF", Translation.Txt(CLASS_NAME, "secCol_SubmitTo", "SubmitTo")},
                {"OBJ_Key", Translation.Txt(CLASS_NAME, "secCol_INS_KEY", "Section")},
                {"OP_Key", Translation.Txt(CLASS_NAME, "secCol_Operator", "Operator")},
                {"Up", Translation.Txt(CLASS_NAME, "secCol_Up_MH", "Up_MH")},
                {"Down", Translation.Txt(CLASS_NAME, "secCol_Down_MH", "Down_MH")},
                {"INS_StartDate", Translation.Txt(CLASS_NAME, "secCol_OBJ_TimeStamp", "Start date")},
                {"V_INS_Completed", Translation.Txt(CLASS_NAME, "secCol_V_INS_Completed", "Completed")}
            };

            // Right after binding, each header caption is the raw column name, so the dictionary
            // keys match it. Matched columns get translated captions and become read-only to
            // edits; all others are hidden.
            foreach (var column in gridSections.DisplayLayout.Bands[0].Columns)
            {
                if (columnName.ContainsKey(column.Header.Caption))
                {
                    column.Header.Caption = (columnName[column.Header.Caption]);
                    column.Hidden = false;
                    column.CellActivation = Activation.ActivateOnly;
                    column.Width = (87);
                }
                else
                {
                    column.Hidden = true;
                }
            }

            // Select column
            gridSections.DisplayLayout.Bands[0].Columns[CHECK_COLUMN].Header.Caption = Translation.Txt(CLASS_NAME, "secCol_Selection", "Select");
            gridSections.DisplayLayout.Bands[0].Columns[CHECK_COLUMN].Hidden = false;

            gridSections.Text = "";
            //Move OBJ_Key column as the first
            gridSections.DisplayLayout.Bands[0].Columns["OBJ_Key"].Header.SetVisiblePosition(1, false);


            // Turns on a filter row whose default operator is Equals and which re-filters as soon
            // as a filter cell changes.
            gridSections.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            gridSections.DisplayLayout.Override.FilterUIType = FilterUIType.FilterRow;
            gridSections.DisplayLayout.Override.FilterEvaluationTrigger = FilterEvaluationTrigger.OnCellValueChange;
            gridSections.DisplayLayout.Override.FilterOperatorDefaultValue = FilterOperatorDefaultValue.Equals;
            gridSections.DisplayLayout.Override.FilterOperandStyle = Infragistics.Win.UltraWinGrid.FilterOperandStyle.UseColumnEditor;
            gridSections.DisplayLayout.Override.FilterOperatorLocation = Infragistics.Win.UltraWinGrid.FilterOperatorLocation.WithOperand;
            gridSections.DisplayLayout.Override.FilterOperatorDropDownItems = Infragistics.Win.UltraWinGrid.FilterOperatorDropDownItems.All;
            gridSections.DisplayLayout.Override.FilterClearButtonLocation = Infragistics.Win.UltraWinGrid.FilterClearButtonLocation.RowAndCell;
        }


        private void GetSelectedJobs()
        {
            // Rows whose check value is false or DBNull are excluded. UpdateData in
            // ChangeSelectionForAllItemsOnJobList commits grid edits to the table so this filter
            // sees them.
            this.m_selectedJobForTheExport = m_jobListForTheExport.Select("check= true");
        }

        private void GetSelectedSections()
        {
            // Same filter applied to the section table, so only sections ticked in the grid are
            // exported.
            this.m_selectedSectionsForTheExport = m_sectionListForTheExport.Select("check= true");
        }


        private List<ImportedDisplayColumn> GetColumnsForExportToDatabase()
        {
            // The two selection columns can be edited and the four job columns are read-only; any
            // column not listed is hidden by FormatGridColumns.
            return new List<ImportedDisplayColumn>
            {
                new ImportedDisplayColumn() { DisplayName = Translation.Txt(CLASS_NAME, "jobCheckDisplay", "Select"),Name=CHECK_COLUMN,ReadOnly=false},
                new ImportedDisplayColumn() { DisplayName = CloseColumnName                                                                 ,Name="closeOrder"        ,ReadOnly=false},
                new ImportedDisplayColumn() { DisplayName = JOB_JobId                                                                       ,Name="JOB_JobId"         ,ReadOnly=true},
                new ImportedDisplayColumn() { DisplayName = JOB_Number                                                                      ,Name="JOB_Number"        ,ReadOnly=true},
                new ImportedDisplayColumn() { DisplayName = JOB_Description                                                                 ,Name="JOB_Description"   ,ReadOnly=true},
                new ImportedDisplayColumn() { DisplayName = JOB_Date                                                                        ,Name="JOB_Date"          ,ReadOnly=true}
            };
        }

        private void FormatGridColumns(List<ImportedDisplayColumn> columns)
        {
            foreach (var col in gridJobList.DisplayLayout.Bands[0].Columns)
            {
                // Matches on the header caption, which still equals the column key right after
                // binding, so the match must happen before captions are translated.
                ImportedDisplayColumn column = columns.FirstOrDefault(x => x.Name == col.Header.Caption);

                if (column != null)
                {
                    col.Header.Caption = column.DisplayName;
                    col.Hidden = false;
                    col.CellActivation = column.ReadOnly ? Activation.ActivateOnly : Activation.AllowEdit;
                }
                else
                {
                    col.Hidden = true;
                }
            }

            // Leaves every row unchecked, which also sets the select-all flag so the next click
            // selects everything.
            ChangeSelectionForAllItemsOnJobList(false);
        }

        private void SetPanJobListProperties()
        {
            // The same translated text becomes the grid caption and m_wizardSubtitle.
            this.gridJobList.Text = m_wizardSubtitle = Translation.Txt(CLASS_NAME, "gridJobList", "Workorders list");
            this.lblPanJobListTitle.Text = Translation.Txt(CLASS_NAME, "lblPanJobListTitle", "Workorders list");
            this.lblJobListDataFilter.Text = Translation.Txt(CLASS_NAME, "lblJobListDataFilter", "Date from:");
            this.btnJobListSelectAll.Text = Translation.Txt(CLASS_NAME, "btnJobSelectAll", "Select all");
            this.checkExportOnlyCompletedInspections.Text = Translation.Txt(CLASS_NAME, "checkExportOnlyCompletedInspections", "Export completed inspections");
            // A null value leaves the date filter empty.
            this.dateJobListDataFilter.Value = null;
        }


        /// <summary>
        /// Method to Change the selection (checked states) for the items in the gridJobList
        /// </summary>
        /// <param name="checkValue">true if all items needs to be checked, false if none of the items have to be checked</param>
        private void ChangeSelectionForAllItemsOnJobList(bool checkValue)
        {
            // On import the check column name comes from m_dataImportedFromDatabase; otherwise the
            // form's own CheckColumnName is used.
            string checkColumnName = String.Empty;
            if (this.m_action.Equals(IMPORT))
            {
                checkColumnName = this.m_dataImportedFromDatabase.CheckColumnName;
            }
            else
            {
                checkColumnName = CheckColumnName;
            }
            foreach (var row in gridJobList.Rows)
                row.Cells[checkColumnName].Value = checkValue;

            // Commits the changed cell values to the bound table so later Select filters see them.
            this.gridJobList.UpdateData();
            // Stores the opposite of the value just applied. Checking all sets the flag to false,
            // so the next select-all click unchecks all.
            this.m_jobListSelectionFlag = !checkValue;
        }

        private void ChangeSelectionForAllItemsOnJobList(bool checkValue, string columnName)
        {
            string checkColumnName = String.Empty;
           
            // Same as the other overload, but the caller names the column, which lets the
            // closeOrder column be cleared too. The select-all flag is still updated.
            checkColumnName = columnName;
            foreach (var row in gridJobList.Rows)
                row.Cells[checkColumnName].Value = checkValue;

            this.gridJobList.UpdateData();
            this.m_jobListSelectionFlag = !checkValue;
        }

        /// <summary>
        /// Change the selection of all items on the gridJobList and update the text of the button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnJobListSelectAll_Click(object sender, System.EventArgs e)
        {
            // Passing the stored flag makes the button alternate between selecting and clearing
            // all jobs; the button text is updated to match.
            ChangeSelectionForAllItemsOnJobList(this.m_jobListSelectionFlag);
            ChangeBtnJobListSelectAllTest();

        }

        #endregion

    }
}
