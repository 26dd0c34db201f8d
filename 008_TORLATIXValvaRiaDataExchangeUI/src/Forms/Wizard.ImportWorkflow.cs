/*
 * Runs the wizard's import and export workflows and checks the project name an import will create.
 * RunWorkflow starts logging. An export runs directly on the calling thread. An import runs on a
 * background task, then FinalizeImportExportWorkflow runs on the UI context, then
 * RunNextCitiImport, which can drive the wizard through another queued import. The legacy import
 * chain shares one gate, m_configInfo.ErrorMessage: each step runs only while it is empty, and
 * once a step sets it the later steps are skipped and the error branch removes the half-built
 * project. Both loggers are closed either when the workflow finalizes or on cancel.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading.Tasks;
using ValvaRia.SharedResources;

using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Base;
using TORLATIX.ValvaRia.DataExchange.BLL;
using TORLATIX.ValvaRia.DataExchange.BLL.Conversion;
using TORLATIX.ValvaRia.DataExchange.Database;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure;

using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;


namespace TORLATIX.ValvaRia.DataExchange.UI.Forms
{
    public partial class Wizard : WizardUI
    {
        #region private methods

        /// <summary>
        /// validate database name
        /// </summary>
        /// <param name="actualDbName">new database name</param>
        /// <returns></returns>
        private bool IsValidDatabaseName(string actualDbName)
        {
            if (actualDbName == null) throw new ArgumentNullException("actualDbName");

            // notValidName holds the duplicate or empty/illegal name message, notValidDirName the
            // directory-exists or path-length message, nameDoesExist the Oracle naming-rule
            // message, and infoToUser the text composed from them.
            string notValidName = string.Empty;
            string notValidDirName = string.Empty;
            string nameDoesExist = string.Empty;
            string infoToUser = string.Empty;

            var isDbNameValid = true;

            // The label and alert icon are cleared first so a message from an earlier check does
            // not stay visible once the name becomes valid.
            this.lblDatabaseInfo.Text = "";
            this.pictureDatabaseException.Visible = false;

            // The name actually checked is m_fileName.DatabaseName; the argument only has to be
            // non-null to get past the guard above.
            actualDbName = m_fileName.DatabaseName;
            
            // The Oracle rules apply only to non-blank names, which also makes Substring(0, 1)
            // below safe because the string has at least one character.
            if (!string.IsNullOrWhiteSpace(actualDbName) && TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.DatabaseType == TORLATIX.Data.DatabaseType.Oracle)
            {
                // The first character must be an ASCII letter, so "1Main" fails while "Main1"
                // passes.
                if (!System.Text.RegularExpressions.Regex.IsMatch(actualDbName.Substring(0, 1), "[A-Za-z]"))
                {
                    nameDoesExist = Translation.Msg(CLASS_NAME, "txtStartWithLetter", "Oracle project name must start with a letter!", Environment.NewLine);
                    isDbNameValid = false;                    
                }
                // This message overwrites the start-letter message, so a 26-character name that
                // starts with a digit reports only the length problem.
                if (actualDbName.Length > 25)
                {
                    nameDoesExist = Translation.Txt(CLASS_NAME, "msgOracleDatabaseNameLengthExceeded", "Project name is to long. It should contain up to 25 characters", Environment.NewLine);
                    isDbNameValid = false;
                }
            }

            //first check existing names
            if (m_fileName.ExistingDatabases != null)
            {
                // Each existing database row is compared on column 2 with a plain, case-sensitive
                // string equality, so "Proj" and "proj" are treated as different names.
                foreach (DataRow dr in m_fileName.ExistingDatabases.Rows)
                {
                    if (actualDbName == dr[2].ToString())
                    {
                        isDbNameValid = false;
                        notValidName = Translation.Txt(CLASS_NAME, "lblCheckDb", "The database '{0}' already exists. {1}Rename the database to continue.",
                                                                                m_fileName.DatabaseName, Environment.NewLine);
                    }
                }
            }
            //then make corrections of actualname and check directory name
            var correctName = TORLATIX.Core.LOGIC.V9FileStructure.GetValidFileName(actualDbName).Trim();            
            // The sanitised, trimmed name is written back and ProjectPath rebuilt under
            // ProjectPathSuperior only when it has no invalid path characters; otherwise
            // ProjectPath keeps its previous value for the directory checks below.
            if (correctName.IndexOfAny(Path.GetInvalidPathChars()).Equals(-1))
            {
                m_fileName.DatabaseName = correctName;
                m_configInfo.ProjectPath = Path.Combine(m_configInfo.ProjectPathSuperior, correctName);
            }

            // An empty sanitised name, or a merge with no target project name, is invalid. This
            // message replaces any duplicate-name message set above.
            if (String.IsNullOrEmpty(correctName) || (MergeProjects && String.IsNullOrEmpty(m_targetProjectToMergeName)))
            {             
                notValidName = Translation.Txt(CLASS_NAME, "lblInvalidDatabaseName", "The project name is empty or contains any illegal characters.", Environment.NewLine);
                isDbNameValid = false;
            }
            else if (System.IO.Directory.Exists(this.m_configInfo.ProjectPath) && !MergeProjects)
            {
                // An existing project directory counts as a conflict only when not merging. It is
                // checked only when the name itself passed the check above.
                notValidDirName = Translation.Txt(CLASS_NAME, "lblInvalidDirectoryName", "The project directory exists.", Environment.NewLine);
                isDbNameValid = false;
            }
            // check maximum path
            var path = Path.Combine(m_configInfo.ProjectPath, "DB\\" + actualDbName + ".sdf");
            // The path is built from the unsanitised actualDbName. For example, a 230-character
            // ProjectPath gives 230 + 1 separator + "DB\" (3) + name + ".sdf" (4), so a
            // 10-character name reaches exactly 248 and passes, while 11 characters fails and
            // replaces any directory-exists message.
            if (path.Length > 248)
            {
                notValidDirName = Translation.Txt(CLASS_NAME, "lblToLongDirectoryName", "The project name is too long.", Environment.NewLine);
                isDbNameValid = false;
            }
            var addNewDatabaseName = Translation.Txt(CLASS_NAME, "lblNewProjectName", "{0}Please choose another project name.", Environment.NewLine);
            if (!isDbNameValid)
            {
                // When both messages exist they are joined with a line break before the "choose
                // another name" prompt. When only one exists, it alone is followed by the prompt.
                // When only the Oracle rule failed, infoToUser stays empty here.
                if (!String.IsNullOrEmpty(notValidName) && !String.IsNullOrEmpty(notValidDirName))
                {
                    infoToUser = string.Format("{0} {1}{2} {3}", notValidName, Environment.NewLine, notValidDirName, addNewDatabaseName);
                }
                else if (!String.IsNullOrEmpty(notValidName) && string.IsNullOrEmpty(notValidDirName))
                {
                    infoToUser = string.Format("{0} {1}", notValidName, addNewDatabaseName);
                }
                else if (String.IsNullOrEmpty(notValidName) && !string.IsNullOrEmpty(notValidDirName))
                {
                    infoToUser = string.Format("{0} {1}", notValidDirName, addNewDatabaseName);
                }
                // The Oracle message is put in front, with a line break only when other text
                // follows, so an Oracle-only failure shows just that message without the prompt.
                if (nameDoesExist != string.Empty) // do this to not repeat info message
                {
                    infoToUser = nameDoesExist + (infoToUser == string.Empty ? string.Empty : Environment.NewLine + infoToUser);
                }                
                this.lblDatabaseInfo.Text = string.Format("{0}", infoToUser);
                this.pictureDatabaseException.Visible = true;
                this.pictureDatabaseException.Image = Resources.ImageDataExchange32x32("Alert");
            }
            // The panel is shown even for a valid name, then with an empty label and hidden icon.
            this.panDatabaseError.Visible = true;
            return isDbNameValid;
        }

        /// <summary>
        /// actions
        /// </summary>
        private void RunWorkflow()
        {
            // A failed export validation returns before the progress bar, logging or any task is
            // started.
            if (m_action.Equals(EXPORT) && !ValidateBeforeExport())
                return;

            // Logging is started before the settings dump and the start banners are written to
            // both loggers, and the settings go in ahead of the import.
            SetProgressBarValues(new ProgressBarOptions { Style = ProgressBarStyle.Marquee, Visible = true, MarqueeAnimationSpeed = 25 });
            StartProccessLogging();            
            WriteAllSettingsParameters(); //This must be done before WCIMPORT execute because it's need for displaying Warnings 
            WriteTextLineInErrorLogger(m_errorLogger, INFO, " !-- Start process -----------------------------------------------");
            WriteTextLineInErrorLogger(m_processLogger, INFO, " !-- Start process -----------------------------------------------");
            //Import/Export workflow        
            if (m_action.Equals(IMPORT))
            {
                //check override settings
                if (string.IsNullOrEmpty(m_configInfo.OptionalPhotoPath)) m_configInfo.OptionalPhotoPath = m_photoPath;
                // The optional photo and video paths fall back to the wizard's defaults only when
                // empty, so paths already set in the config are kept.
                if (string.IsNullOrEmpty(m_configInfo.OptionalVideoPath)) m_configInfo.OptionalVideoPath = m_videoPath;
                //store config settings
                UpdateConfigMediaFilesSettings();                
                // The step list is disabled so the user cannot navigate while the background
                // import runs.
                DisableStepsListBox();                 
                // The import runs on a thread-pool task. The first continuation is scheduled on
                // the current synchronization context, so RunWorkflow must be called from the UI
                // thread for finalizing to touch controls. The second continuation has no
                // scheduler and marshals RunNextCitiImport back through Invoke.
                m_activeExportImportTask = Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // The PipeLogix standard is matched with EqualsCaseLess on FileStandard
                        // and has its own workflow; every other standard uses
                        // RunDataImportWorkflow.
                        if ( StringExtensions.EqualsCaseLess(m_fileName.FileStandard, "PipeLogix"))
                        {
                            RunDataImportWorkflowPipelogix();
                        }
                        else
                        {
                            RunDataImportWorkflow();
                        }
                    }
                    catch (Exception exp)
                    {
                        // Any exception escaping the import, including one rethrown by the merge,
                        // becomes the final message with the second argument set to false, and the
                        // continuation still finalizes.
                        SetFinalMessage(exp.Message, false);
                    }
                })
                 .ContinueWith((task) =>
                 {
                     FinalizeImportExportWorkflow();                     
                 }, TaskScheduler.FromCurrentSynchronizationContext()).ContinueWith(x =>
                        {
                            Invoke(new Action(() => { RunNextCitiImport(); }));
                        });                 
            }
            else if (m_action.Equals(EXPORT))
            {
                // The combined-inspection options start from the UI config and may be overridden
                // just below.
                m_configInfo.IgnoreCombinedInspections = _uiConfig.IgnoreCombinedInspections;
                m_configInfo.SplitCombinedInpsections = _uiConfig.SplitCombinedInspections;

                // PACP schemas (a case-sensitive Contains on SchemaType) and INTERLIS target
                // schemas (ContainsCaseLess on NewSchemaType) always ignore combined inspections,
                // whatever the UI setting.
                if (m_fileName.SchemaType.Contains("PACP") || StringExtensions.ContainsCaseLess(m_fileName.NewSchemaType, INTERLIS))
                {
                    m_configInfo.IgnoreCombinedInspections = true;
                }

                // The three checkbox and radio states are copied into the config before the filter
                // settings are updated and the export starts synchronously.
                m_configInfo.UseRelativeMediaFilesPath = radioSkipMediaRelativePath.Checked;
                m_configInfo.ExportOnlyInspectedObjects = cbxExportOnlyInspectedSecAndLat.Checked;
                m_configInfo.CreateVideoSupplementFile = cbxExportVideoMediaSummary.Checked;
                UpdateExportFilterSettings();
                RunDataExportWorkflow();
            }
        }

        private void RunNextCitiImport()
        {
            // While queued importers remain, the wizard re-drives itself by simulated Next clicks.
            // DatabaseToXMLImporter is cleared here and then read at the validity check, so the
            // Next click on panFile is expected to assign the next importer. Recursion ends only
            // when an importer with valid data is found or the queue empties.
            if (TransferObject != null && TransferObject.MultiDatabaseToXMLImporters != null && TransferObject.MultiDatabaseToXMLImporters.Count > 0)
            {
                SetSuccessfulMessage();
                // restart round
                TransferObject.DatabaseToXMLImporter = null;

                // Clearing m_panSummaryOnLoaded lets the summary panel load again for the new
                // import instead of reusing the previous round's state.
                this.m_panSummaryOnLoaded = false;
                m_currentPanel = "panFile";
                // Next is re-enabled before each simulated click so btnNext_Click acts on the
                // panel named in m_currentPanel.
                SetPropertiesBtnNext(true, true, false);
                btnNext_Click(this, new EventArgs());

                if (TransferObject.DatabaseToXMLImporter.IsDataValid())
                {
                    m_currentPanel = "panDatabase";
                    SetPropertiesBtnNext(true, true, false);
                    btnNext_Click(this, new EventArgs());

                    m_currentPanel = "panSummary";
                    SetPropertiesBtnNext(true, true, false);
                    btnNext_Click(this, new EventArgs());
                }
                else
                {
                    // Invalid data skips the database and summary panels and moves straight on to
                    // the next queued importer.
                    RunNextCitiImport();
                }
            }
           else if (TransferObject != null && TransferObject.MultiDatabaseToXMLImporters != null && TransferObject.MultiDatabaseToXMLImporters.Count == 0)
            {
                // An empty queue finishes the wizard and closes it with OK. A null TransferObject
                // or a null list leaves the wizard as it is.
                btnFinish_Click(this, EventArgs.Empty);
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Runs on the UI context after the import task, or is reached via the export path. It must
        /// close the loggers before a following queued import starts logging again.
        /// </summary>
        private void FinalizeImportExportWorkflow()
        {            
            this.LinkFilePath = m_projectLogFile;

            WriteTextLineInErrorLogger(m_errorLogger, INFO, " !-- End process -----------------------------------------------");
            WriteTextLineInErrorLogger(m_processLogger, INFO, " !-- End process -----------------------------------------------");
            m_processLogger.Close();
            m_errorLogger.Close();
            // Clearing the task reference marks that no import or export is running any more.
            m_activeExportImportTask = null;           
            //---------------------------------------------------------
            // override FeldCate
            
            if (m_action.Equals(IMPORT) && !MergeProjects && string.IsNullOrEmpty(m_configInfo.ErrorMessage))
            {
                // The catalogue check is offered only after an error-free import that created a
                // new project, not after a merge. It uses the standard country set during data
                // preparation.
                using (UpdateProjectCatalog uPrjCatalog = new UpdateProjectCatalog(m_fileName, m_wizardWorkflowType, m_standardCountry, m_dbConnectionProperties))
                {
                    // A null result skips the prompt. Otherwise the dictionary must contain
                    // SECTION, LATERAL and NODE keys, or the indexing below throws.
                    Dictionary<UpdateProjectCatalog.CatalogTypes, string> currCatalog = uPrjCatalog.GetCurrentCatalogs();

                    if (currCatalog != null)
                    {
                        if (VXMessageBox.Show(this, Translation.Txt(CLASS_NAME, "ImportSuccessful", "Import successful! ") + Environment.NewLine
                                          + Translation.Txt(CLASS_NAME, "CurrentCatalogues", "Currently used catalogues:") + Environment.NewLine
                                          + Translation.Txt(CLASS_NAME, "SecCat", "Section catalogue: ") + currCatalog[UpdateProjectCatalog.CatalogTypes.SECTION] + Environment.NewLine
                                          + Translation.Txt(CLASS_NAME, "LatCat", "Lateral catalogue: ") + currCatalog[UpdateProjectCatalog.CatalogTypes.LATERAL] + Environment.NewLine
                                          + Translation.Txt(CLASS_NAME, "NodCat", "Node catalogue: ") + currCatalog[UpdateProjectCatalog.CatalogTypes.NODE] + Environment.NewLine
                                          + Translation.Txt(CLASS_NAME, "OverrideCataloguesQuestion", "Is this Ok? "),
                                          Translation.Txt(CLASS_NAME, "OverwriteCatalogsMessageBoxCaption", "Overwrite Catalogs"),
                                          MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            // Answering No opens the catalogue dialog so the user can pick other
                            // catalogues; Yes keeps the current ones.
                            uPrjCatalog.ShowDialog(this);
                        }
                    }                    
                }
            }
            if (String.IsNullOrEmpty(m_configInfo.ErrorMessage))
            {
                // Finish is enabled only when the workflow left no error message.
                SetPropertiesBtnFinish(true, true);
            }
        }

        /// <summary>
        /// Writes every row of the summary table to both loggers as "first column:          second
        /// column" between two banner lines. For example, a row ("Database", "Proj1") is written as
        /// "Database:          Proj1". Null cells become empty text.
        /// </summary>
        private void WriteAllSettingsParameters()
        {
            WriteTextLineInErrorLogger(m_errorLogger, INFO, " !-- Settings -----------------------------------------------");
            WriteTextLineInErrorLogger(m_processLogger, INFO, " !-- Settings -----------------------------------------------");
            for (var i = 0; i < m_summary.Rows.Count; i++)
            {
                WriteTextLineInErrorLogger(m_errorLogger, INFO, m_summary.Rows[i][0]?.ToString() + ":          " + m_summary.Rows[i][1]?.ToString());
                WriteTextLineInErrorLogger(m_processLogger, INFO, m_summary.Rows[i][0]?.ToString() + ":          " + m_summary.Rows[i][1]?.ToString());
            }
            WriteTextLineInErrorLogger(m_errorLogger, INFO, " !-- Settings -----------------------------------------------");
            WriteTextLineInErrorLogger(m_processLogger, INFO, " !-- Settings -----------------------------------------------");
        }
        
        #endregion


        #region overridden methods

        protected override void btnCancel_Click(object sender, EventArgs e)
        {
            // The base cancel handling runs first and then both loggers are closed, so a cancelled
            // wizard does not leave the log files open.
            base.btnCancel_Click(sender, e);
            m_errorLogger.Close();
            m_processLogger.Close();
        }

        protected override void libSteps_Click(object sender, EventArgs e)
        {
            if (m_action.Equals(IMPORT))
            {
                // For imports the project name is checked again on every step-list click, and the
                // result is kept in m_onDatabases before the base class handles the navigation.
                m_onDatabases = IsValidDatabaseName(m_fileName.DatabaseName);
            }
            base.libSteps_Click(sender, e);
            // The "Override" marker makes the Next and Back resets one-shot: each flag is cleared
            // after it is used and the marker is emptied, so later clicks do not repeat them.
            if (m_action.Equals(IMPORT) && m_buttonOverride.Equals("Override"))
            {
                if (m_setNextButton)
                {
                    SetPropertiesBtnNext(true, false, false);
                    m_setNextButton = false;
                }
                if (m_setBackButton)
                {
                    SetPropertiesBtnBack(true, false);
                    m_setBackButton = false;
                }
                m_buttonOverride = string.Empty;
            }
        }

        #endregion

        #region import Workflow

        /// <summary>
        /// Runs on the background import task. The Miraculix options are copied from the UI first.
        /// Then either the new data-exchange workflow runs, or the legacy step chain, which ends by
        /// reporting the result.
        /// </summary>
        private void RunDataImportWorkflow()
        {   
            var _newDbCreation = false; 
            
            Cursor.Current = Cursors.WaitCursor;
            WriteTextLineInErrorLogger(m_errorLogger, INFO, " !-- Import Workflow -----------------------------------------");
            WriteTextLineInErrorLogger(m_processLogger, INFO, " !-- Import Workflow -----------------------------------------");
            // The Miraculix flags come from the UI config so the legacy transformation and the new
            // workflow config both see them.
            this.m_configInfo.MiraculixImportInvertNodesWhenAgainstTheFlow = this._uiConfig.MiraculixImportInvertPCDStartEndWhenFlowAgainst;
            this.m_configInfo.MiraculixCreateMultipleInspections = this._uiConfig.CreateMultipleInspections;
            // The autonaming format is set only when the combo has a value, which must cast to
            // AutoNameFormat.
            if (this.comboMiraculixAutonaming.Value != null)
            {
                this.m_configInfo.MiraculixAutonamingType = (TORLATIX.Core.AutoNaming.AutoNameFormat)this.comboMiraculixAutonaming.Value;
            }
            string miraculixMappingFilePath = this.comboMiraculixTemplate.Value as string;
            // The mapping path is taken only from a non-blank string value; otherwise the config
            // keeps whatever path it already has.
            if (miraculixMappingFilePath != null && !string.IsNullOrWhiteSpace(miraculixMappingFilePath))
            {
                this.m_configInfo.MiraculixMappingFilePath = miraculixMappingFilePath;
            }

            //V. 7.8
            //New Workflow Migraion process
            if (HasNewWorkflowImplementation())
            {
                // The new workflow gets a config built from the file, the shared config, the
                // connection, the merge target, the media radio choices, the upper-cased schema
                // type and the feet option. Its early return skips the legacy chain and the final
                // message and broadcast at the end of this method.
                var config = new DataExchangeConfigFactory().GetImportConfig(
                    m_fileName, 
                    this.m_configInfo, 
                    m_dbConnectionProperties, 
                    this.MergeProjects,
                    this.TargetProjectToMergeGuid,
                    this.radioExcludeMediaFiles.Checked,
                    this.radioSkipMediaFilesCopy.Checked,
                    m_fileName.SchemaType.ToUpperInvariant(),
                    this.checkConvertToFeet.Checked
                );

                RunDataExchangeImportWorkflow(config);

                return;
            }

            // From here each step is gated on an empty ErrorMessage, so the first failure skips
            // all later steps and leads to the error branch that deletes the database.
            this.m_configInfo.ImportInspections = this._uiConfig.ImportInspections;
            if (String.IsNullOrEmpty(m_configInfo.ErrorMessage)) 
            {
                m_configInfo.Status = string.Empty;
                UpdateStatusText(Translation.Txt(CLASS_NAME, "StartMessage", "Start import workflow"));
                m_configInfo.Status = Translation.Txt(CLASS_NAME, "lblImpTrans", "Transform {0} into the ValvaRia format.", m_fileName.DataFilename);
                WriteTextLineInErrorLogger(m_errorLogger, INFO, m_configInfo.Status);
                WriteTextLineInErrorLogger(m_processLogger, INFO, m_configInfo.Status);
                var exch = new Transformation(m_configInfo);
                exch.StartTransformation(m_fileName, m_errorLogger);
                // The status shown after the transformation is whatever m_configInfo.Status holds
                // once StartTransformation returns.
                UpdateStatusText(m_configInfo.Status);
                WriteTextLineInErrorLogger(m_errorLogger, INFO, "After StartTransformation");

                if (String.IsNullOrEmpty(m_configInfo.ErrorMessage))
                {
                    var dataForValvaRia = new PrepareDataForValvaRiaFormat();
                    dataForValvaRia.GetDataForValvaRiaFormat(m_fileName, m_configInfo, m_errorLogger, m_dbConnectionProperties, _newDbCreation);
                    // The standard country, custom type and base type found during preparation are
                    // kept on the wizard. m_standardCountry is later passed to
                    // UpdateProjectCatalog when finalizing.
                    this.m_standardCountry = dataForValvaRia.StandardCountry;
                    this.m_customType = dataForValvaRia.CustomType;
                    this.m_baseType = dataForValvaRia.BaseType;
                    m_configInfo.Status = Translation.Txt(CLASS_NAME, "lblImpCrePrjPath", "Create Project Path {0}", m_fileName.DatabaseName);
                    WriteTextLineInErrorLogger(m_errorLogger, INFO, m_configInfo.Status);
                    WriteTextLineInErrorLogger(m_processLogger, INFO, m_configInfo.Status);
                    UpdateStatusText(m_configInfo.Status);
                }
                WriteTextLineInErrorLogger(m_errorLogger, INFO, "After Preparation");
                if (String.IsNullOrEmpty(m_configInfo.ErrorMessage))
                {
                    var direc = new DirectoryPath(m_configInfo);
                    direc.CreateProjectPath(m_fileName.DatabaseName);
                    m_configInfo.Status = Translation.Txt(CLASS_NAME, "lblImpCopyFiles", "Copy media files to path {0}", Path.Combine( m_configInfo.ProjectPathSuperior, m_fileName.DatabaseName));
                    WriteTextLineInErrorLogger(m_errorLogger, INFO, m_configInfo.Status);
                    WriteTextLineInErrorLogger(m_processLogger, INFO, m_configInfo.Status);
                    UpdateStatusText(m_configInfo.Status);
                }

                // Media and inclination files are copied only when inspections are imported. Media
                // files are copied here only for USE_MOST_EFFICIENT_COPY_METHOD; other media
                // options skip this copy.
                if (m_configInfo.ImportInspections && string.IsNullOrEmpty(m_configInfo.ErrorMessage))
                {
                    if (m_configInfo.MediaFilesSettings == MediaFilesOptions.USE_MOST_EFFICIENT_COPY_METHOD)
                    {
                        var move = new MoveFiles();
                        // Migration imports also pass the picture and video paths taken from the
                        // current DatabaseToXMLImporter. Both calls use the first original import
                        // file, so that list must not be empty.
                        if (m_wizardWorkflowType == WizardWorkflowType.MIGRATION) //MIGRATION
                            move.CopyVideoFiles(m_configInfo, m_fileName, m_configInfo.ProjectPath, m_fileName.OriginalImportFileList[0], m_errorLogger, m_processLogger, this.TransferObject.DatabaseToXMLImporter.GetPicturePath(), this.TransferObject.DatabaseToXMLImporter.GetVidePath());
                        else
                            move.CopyVideoFiles(m_configInfo, m_fileName, m_configInfo.ProjectPath, m_fileName.OriginalImportFileList[0], m_errorLogger, m_processLogger);
                    }

                    // Inclination files are copied only if the media copy did not set an error.
                    if (string.IsNullOrEmpty(m_configInfo.ErrorMessage))
                    {
                        var inclinationClass = new InclinationFiles();
                        inclinationClass.CopyInclinationFiles(m_fileName, m_errorLogger, m_processLogger);
                    }
                }

                if (String.IsNullOrEmpty(m_configInfo.ErrorMessage))
                {
                    m_configInfo.Status = Translation.Txt(CLASS_NAME, "lblImpCreUserDb", "Create User database for Import");
                    WriteTextLineInErrorLogger(m_errorLogger, INFO, m_configInfo.Status);
                    WriteTextLineInErrorLogger(m_processLogger, INFO, m_configInfo.Status);
                    UpdateStatusText(m_configInfo.Status);
                }
                WriteTextLineInErrorLogger(m_errorLogger, INFO, "After CreateProjectPath");
                if (string.IsNullOrEmpty(m_configInfo.ErrorMessage))
                {
                    // Miraculix data is converted from meters to feet in ImportWcuserData before
                    // the user database is created, and only when the feet checkbox is ticked.
                    if (IsMiraculixImport() && this.checkConvertToFeet.Checked)
                    {
                        var converter = new MeterToFeetConverter();
                        converter.Convert(m_fileName.ImportWcuserData);
                    }

                    // The user database is created first; the meta database, the data write and
                    // all later updates depend on it.
                    new ActionOnDatabase().RunCreateUserDatabase(m_configInfo, m_dbConnectionProperties);
                    m_configInfo.Status = Translation.Txt(CLASS_NAME, "lblImpCreMetaDb", "Create Meta database for Import");
                    WriteTextLineInErrorLogger(m_errorLogger, INFO, m_configInfo.Status);
                    WriteTextLineInErrorLogger(m_processLogger, INFO, m_configInfo.Status);
                    UpdateStatusText(m_configInfo.Status);
                }
                WriteTextLineInErrorLogger(m_errorLogger, INFO, "After Run Create User Database");
                if (String.IsNullOrEmpty(m_configInfo.ErrorMessage) && !_newDbCreation)
                {
                    new ActionOnDatabase().RunCreateMetaDatabase(m_configInfo, m_dbConnectionProperties);
                    m_configInfo.Status = Translation.Txt(CLASS_NAME, "lblImpDataInDb", "Import data into the database");
                    WriteTextLineInErrorLogger(m_errorLogger, INFO, m_configInfo.Status);
                    WriteTextLineInErrorLogger(m_processLogger, INFO, m_configInfo.Status);
                    UpdateStatusText(m_configInfo.Status);
                }
                WriteTextLineInErrorLogger(m_errorLogger, INFO, "After Run Create Meta Database");
                //V5.5-PACP-Degree Strange place for this task but can't think of a better solution for this
                new PacpSpecificOperation().RunPreImport(m_fileName);
                if (String.IsNullOrEmpty(m_configInfo.ErrorMessage))
                {
                    new WriteDataIntoDatabase().Write(m_fileName, m_dbConnectionProperties, m_errorLogger, m_configInfo, _newDbCreation);
                    m_configInfo.Status = Translation.Txt(CLASS_NAME, "lblImpDataUpdateVirutalFields", "Update Virtual fields in the database");
                    UpdateStatusText(m_configInfo.Status);
                }
                WriteTextLineInErrorLogger(m_errorLogger, INFO, "After Writing");
                if (String.IsNullOrEmpty(m_configInfo.ErrorMessage))
                {
                    new ActionOnDatabase().RunUpdateVirtualFields(m_configInfo, m_fileName, m_dbConnectionProperties);
                    m_configInfo.Status = Translation.Txt(CLASS_NAME, "lblImpDataUpdateOpCode", "Update Observation Text by Observation code");
                    UpdateStatusText(m_configInfo.Status);
                }
                if (String.IsNullOrEmpty(m_configInfo.ErrorMessage))
                {
                    var actOnDb = new ActionOnDatabase();
                    // Migration and Miraculix imports pass false to RunUpdateObservationText;
                    // every other import passes true.
                    if (m_wizardWorkflowType == WizardWorkflowType.MIGRATION || this.IsMiraculixImport())
                    {
                        actOnDb.RunUpdateObservationText(m_configInfo, m_fileName, m_dbConnectionProperties, false, m_errorLogger, m_processLogger);
                    }
                    else
                    {
                        actOnDb.RunUpdateObservationText(m_configInfo, m_fileName, m_dbConnectionProperties, true, m_errorLogger, m_processLogger);
                    }
                    m_configInfo.Status = Translation.Txt(CLASS_NAME, "lblImpDataUpdateProfile", "Update the section and lateral profile");
                    UpdateStatusText(m_configInfo.Status);
                }
                if (String.IsNullOrEmpty(m_configInfo.ErrorMessage))
                {
                    new ActionOnDatabase().RunUpdateProfile(m_configInfo, m_fileName, m_dbConnectionProperties);
                    // The status is cleared after the profile update, the last step that reports
                    // progress text.
                    m_configInfo.Status = string.Empty;
                    UpdateStatusText(m_configInfo.Status);
                }
                if (string.IsNullOrEmpty(m_configInfo.ErrorMessage))
                {
                    RunProjectScoring();
                }
                if (string.IsNullOrEmpty(m_configInfo.ErrorMessage))
                {
                    RunUpdatingUnitsAndFlowDirection();
                }
                // A merge runs only when no earlier step failed. The temporary source database and its
                // directory are then always deleted in finally, and the connection is switched to
                // the target project; any merge exception is logged and rethrown to the task's
                // catch.
                if (MergeProjects && string.IsNullOrEmpty(m_configInfo.ErrorMessage))
                {
                    //find target project
                    var targetProject = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase.FindProjectDirByPK(this.TargetProjectToMergeGuid);
                    try
                    {
                        // merging projects
                        UpdateStatusText(Translation.Txt(CLASS_NAME, "msgMerging", "Merging data..."));
                        var merger = new ImportMergerWrapper(m_externalMerger, m_dbConnectionProperties.GetUserConnectorInfo(), targetProject.GetConnection());
                        merger.MergeProjects(MergerStatus, MergerMessage);

                    }
                    catch (Exception exp)
                    {
                        WriteTextLineInErrorLogger(m_errorLogger, ERROR, exp.Message);
                        WriteTextLineInErrorLogger(m_processLogger, ERROR, exp.Message);
                        throw;
                    }
                    finally
                    {
                        #region remove source project

                        new ActionOnDatabase().DeleteUserDatabase(m_dbConnectionProperties, m_errorLogger);
                        //delete temporal directory
                        string root = Path.Combine(this.m_configInfo.ProjectPathSuperior, m_dbConnectionProperties.WcuserKey);
                        // The temporary directory is the folder named by WcuserKey under
                        // ProjectPathSuperior, removed with all its contents.
                        if (System.IO.Directory.Exists(root)) System.IO.Directory.Delete(root, true);
                        // restore old connection parameters
                        m_dbConnectionProperties.SetUserConnectorInfo(targetProject.GetConnection()); 
                        #endregion                   
                    }
                }
                else if (string.IsNullOrEmpty(m_configInfo.ErrorMessage))
                {
                    // A successful non-merge import connects the new project to WCSYS, copies the
                    // global user fields into it, and records the success message in the project
                    // history.
                    m_configInfo.Status = Translation.Txt(CLASS_NAME, "lblImpConDbToWcS", "Connect the project database to the WCSYS database");
                    WriteTextLineInErrorLogger(m_errorLogger, INFO, m_configInfo.Status);
                    WriteTextLineInErrorLogger(m_processLogger, INFO, m_configInfo.Status);
                    // IsRunning is cleared here before the connect step, and again for every path
                    // once the chain ends.
                    m_configInfo.IsRunning = false;                                                
                    var actOnDb = new ActionOnDatabase();
                    UpdateStatusText(m_configInfo.Status);
                    actOnDb.RunAddConnectDatabase(m_configInfo, m_fileName, m_dbConnectionProperties);
                    m_configInfo.Status = Translation.Txt(CLASS_NAME, "lblDistributeUserFields", "Copy global user data to project");
                    WriteTextLineInErrorLogger(m_errorLogger, INFO, m_configInfo.Status);
                    WriteTextLineInErrorLogger(m_processLogger, INFO, m_configInfo.Status);
                    UpdateStatusText(m_configInfo.Status);
                    actOnDb.RunDistributeUserFields(m_dbConnectionProperties);

                    string dataInvalidMsg = string.Empty;
                    // When the config reports that validation did not run, a note is added to the
                    // success message.
                    if (!m_configInfo.Validation)
                    {
                        dataInvalidMsg = Translation.Txt(CLASS_NAME, "MsgDataValidated", "The imported data have not been validated!"); 
                    }

                    // The placeholders take the import message, the opened file, a line break, the
                    // database name, a line break and the validation note, in that order.
                    m_configInfo.ImportMessage = Translation.Txt(CLASS_NAME, "lblImpSuccesImport", "{0} data from '{1}'{2} have been imported successfully'{3}'. {4}{5}",
                                                m_fileName.ImportMessage, m_fileName.OpenFilename, Environment.NewLine, m_fileName.DatabaseName, Environment.NewLine, dataInvalidMsg);
                    WriteTextLineInErrorLogger(m_errorLogger, INFO, m_configInfo.ImportMessage);
                    WriteTextLineInErrorLogger(m_processLogger, INFO, m_configInfo.ImportMessage);
                    // save message to History
                    var actOnDb2 = new ActionOnDatabase();
                    actOnDb2.WriteMessageIntoProjectHistory(m_configInfo, m_dbConnectionProperties);
                }
                else
                {
                    // Every path with an error message ends here, merge or not: the original error
                    // is wrapped with the file and database names, logged, and the half-built
                    // project is removed.
                    m_configInfo.ErrorMessage = Translation.Txt(CLASS_NAME, "lblImpInvalidImport", "The data from '{0}' couldn't be imported into the database{1}{2}. {3}{4}",
                                                m_fileName.OpenFilename, Environment.NewLine, m_fileName.DatabaseName, Environment.NewLine, m_configInfo.ErrorMessage);
                    WriteTextLineInErrorLogger(m_errorLogger, ERROR, m_configInfo.ErrorMessage);
                    WriteTextLineInErrorLogger(m_processLogger, ERROR, m_configInfo.ErrorMessage);
                    DeleteDatabaseOnError();
                }
            }
            // The final message includes warnings, and the broadcast after it is sent only on
            // success.
            m_configInfo.IsRunning = false;
            SetFinalMessage(m_configInfo.ErrorMessage, m_configInfo.Warnings);
            SpreadProjectImportFinishedMessage();
        }

        private void DeleteDatabaseOnError()
        {
            // The user database is deleted at once, and DeleteProjectFromWCSYS is set to true.
            new ActionOnDatabase().DeleteUserDatabase(m_dbConnectionProperties, m_errorLogger);
            DeleteProjectFromWCSYS = true;
            var projectRoot = Path.Combine(this.m_configInfo.ProjectPathSuperior, this.m_dbConnectionProperties.WcuserKey);
            // only executed once in the mainform on close
            Task.Factory.StartNew(() =>
            {
                // The loop retries until the directory is gone, swallowing each failure. It has no
                // delay or retry limit, so it keeps running while any file stays locked.
                while (System.IO.Directory.Exists(projectRoot))
                {
                    try
                    {
                        System.IO.Directory.Delete(projectRoot, true);
                    }
                    catch
                    {
                    }
                }
            });
        }

        private void SpreadProjectImportFinishedMessage()
        {
            if (String.IsNullOrEmpty(m_configInfo.ErrorMessage))
            {                
                // A merge broadcasts no arguments. A new project sends its user connector info so
                // receivers can find the imported project.
                var args = MergeProjects ? new object[0] : new object[] { m_dbConnectionProperties.GetUserConnectorInfo() };
                TORLATIX.Core.Messaging.SpreadMessage(this, TORLATIX.Core.Messages.ProjectImportFinished, args);
            }
        }

        #endregion //import workflow
    }
}
