/*
 * Lets the user pick files for import, transformation or export, checks and validates them, and
 * fills the wizard's summary table from the chosen settings. On import, the click handler runs
 * CheckXml on each chosen file and merges the results with CombineMultipleFilesIntoOne.
 * TestFileName then loads the data file, and after a licence check the handler either applies
 * defaults or runs CompaireData against the schema. SetPanSummaryProperties later turns
 * m_fileName, m_dbConnectionProperties and m_configInfo into label/value rows. These methods share
 * state through m_fileName, temporaryFiles, m_validatetMessage and m_readWrite. The click handler
 * creates m_readWrite, and TestFileName and CompaireData use it, so those two depend on the click
 * handler running first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Data;
using TORLATIX.Data.UI;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.BLL;
using TORLATIX.ValvaRia.DataExchange.Common;
using TORLATIX.ValvaRia.DataExchange.config;
using TORLATIX.ValvaRia.DataExchange.Database;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Model;
using TORLATIX.ValvaRia.DataExchange.Standards;
using TORLATIX.ValvaRia.DataExchange.UI.Controls;
using TORLATIX.ValvaRia.DataExchange.UI.Properties;
using TORLATIX.ValvaRia.SplashScreen;
using ConfigInfo = TORLATIX.ValvaRia.Database.Model.ConfigInfo;
using DbConnectionProperties = TORLATIX.ValvaRia.Database.Model.DbConnectionProperties;
using FileName = TORLATIX.ValvaRia.Database.Model.FileName;
using WCS = ValvaRia.SharedResources;

namespace TORLATIX.ValvaRia.DataExchange.UI.Forms
{
    public partial class Wizard : WizardUI
    {
        /// <summary>
        /// Fills the summary rows only for the IMPORT or EXPORT action, so any other action adds
        /// nothing. Only the import branch clears m_summary first; the export branch appends to
        /// whatever rows are already there.
        /// </summary>
        private void SetPanSummaryProperties()
        {
            if (m_action.Equals(IMPORT))
            {
                AuthenticationType authenticationType;
                // An empty authentication combo gives AuthenticationNone, so SelectedValue is
                // never cast when nothing can be selected.
                if (loginProperties.comboAuthentication.Items.Count < 1) authenticationType = AuthenticationType.AuthenticationNone;
                else authenticationType = (AuthenticationType)loginProperties.comboAuthentication.SelectedValue;
                var db = new DatabaseHelper();
                // User and meta connection properties are both written from the same login fields
                // before the rows below read m_dbConnectionProperties, so the summary shows
                // exactly these values.
                db.SetUserDbProperties(m_dbConnectionProperties, m_fileName, m_configInfo, authenticationType, loginProperties.textServerOrPathName.Text, loginProperties.textServerUserName.Text, loginProperties.textServerUserPassword.Text);
                db.SetMetaDbProperties(m_dbConnectionProperties, m_fileName, m_configInfo, authenticationType, loginProperties.textServerOrPathName.Text, loginProperties.textServerUserName.Text, loginProperties.textServerUserPassword.Text);

                m_summary.Rows.Clear();
                // Adds one row per path the user picked, not per cleaned temporary copy that
                // CheckXml may have written in its place.
                foreach (string originalFilename in m_fileName.OriginalImportFileList) AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtDeiSummary101", "Import file"), originalFilename);
                // A non-empty SchemaType wins over FileStandard as the shown standard.
                if (string.IsNullOrEmpty(m_fileName.SchemaType)) AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtDeiSummary102", "Standard"), m_fileName.FileStandard);
                else AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtDeiSummary102", "Standard"), m_fileName.SchemaType);
                AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtDeiSummary103", "Schema file"), m_fileName.SchemaFilename);
                // m_validatetMessage holds the last text CompaireData set, or whatever it held
                // before if CompaireData did not run for this file.
                AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtDeiSummary104", "Validation"), m_validatetMessage);
                // When merging, the project name comes from m_targetProjectToMergeName and the
                // project and meta database rows are left out. Otherwise WcuserKey and all nine
                // connection rows are shown.
                if (MergeProjects)
                {
                    AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtDeiSummary110", "Project Name"), m_targetProjectToMergeName);
                    AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtDeiSummary111", "Project Meta Name"), m_dbConnectionProperties.WcmetaKey);
                    AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtDeiSummary112", "Project Path"), m_configInfo.ProjectPath);
                    AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtDeiSummary113", "System Database"), m_dbConnectionProperties.WcsysDatabase);
                    AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtDeiSummary114", "System Server or Path"), m_dbConnectionProperties.WcsysServer);
                    AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtDeiSummary115", "System Database Type"), m_dbConnectionProperties.WcsysDbType.ToString());
                }
                else
                {
                    AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtDeiSummary110", "Project Name"), m_dbConnectionProperties.WcuserKey);
                    AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtDeiSummary111", "Project Meta Name"), m_dbConnectionProperties.WcmetaKey);
                    AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtDeiSummary112", "Project Path"), m_configInfo.ProjectPath);
                    AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtDeiSummary113", "System Database"), m_dbConnectionProperties.WcsysDatabase);
                    AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtDeiSummary114", "System Server or Path"), m_dbConnectionProperties.WcsysServer);
                    AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtDeiSummary115", "System Database Type"), m_dbConnectionProperties.WcsysDbType.ToString());
                    AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtDeiSummary116", "Project Database"), m_dbConnectionProperties.WcuserDatabase);
                    AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtDeiSummary117", "Project Server or Path"), m_dbConnectionProperties.WcuserServer);
                    AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtDeiSummary118", "Project Database Type"), m_dbConnectionProperties.WcuserDbType.ToString());
                    AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtDeiSummary119", "Project Meta Database"), m_dbConnectionProperties.WcmetaDatabase);
                    AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtDeiSummary120", "Project Meta or Path"), m_dbConnectionProperties.WcmetaServer);
                    AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtDeiSummary121", "Project Meta Database Type"), m_dbConnectionProperties.WcmetaDbType.ToString());
                }
                // Three-way choice: the import/export media radio, then the skip-copy radio, and
                // if neither is checked the data-only label.
                string mediaFilesIEOption = radioImportExportMedia.Checked ? Translation.Txt(CLASS_NAME, "radioExportMedia", "Export media files") : radioSkipMediaFilesCopy.Checked ? Translation.Txt(CLASS_NAME, "radioSkipMediaFilesCopy", "Don't copy media files") : Translation.Txt(CLASS_NAME, "radioExcludeMediaFiles", "Don't export media files(only data)");
                this.AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "summaryMediaFilesOptions", "Media files options"), mediaFilesIEOption);
                // Both paths are stored in fields as well as shown, so other code can read what
                // the summary displayed.
                m_photoPath = GetPhotoVideoPathValue("Picture");
                m_videoPath = GetPhotoVideoPathValue("Video");
                AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtDeiSummary122", "Photo directory path"), m_photoPath);
                AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtDeiSummary123", "Video directory paht"), m_videoPath);
                return;
            }
            if (m_action.Equals(EXPORT))
            {
                AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtDeeSummary201", "Project Name"), m_dbConnectionProperties.WcuserKey);
                AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtDeeSummary202", "Project Meta Name"), m_dbConnectionProperties.WcmetaKey);
                AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtDeeSummary211", "Standard"), m_fileName.NewSchemaType);
                // For a schema type that EqualsCaseLess matches to INFONET, two derived file names
                // are listed in place of the single export file.
                if (m_fileName.SchemaType.EqualsCaseLess("INFONET"))
                {
                    AddExportFileNamesForInfonet(m_fileName.ExportFilename);
                }
                else
                {
                    AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtDeeSummary212", "Export file"), m_fileName.ExportFilename);
                }

                // Adds one "Export type" row per key in StandardType, whatever its bool value.
                foreach (KeyValuePair<string, bool> pair in m_fileName.StandardType)
                {
                    AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtDeeSummary303", "Export type"), pair.Key);
                }
                string ExecRenaming = _uiConfig.ExecuteMediaRenaming ? Translation.Txt(CLASS_NAME, "txtDeeSummary402", "Yes") : Translation.Txt(CLASS_NAME, "txtDeeSummary403", "No");
                AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtDeeSummary401", "Execute media renaming"), ExecRenaming);
                string mediaFilesIEOption = radioImportExportMedia.Checked ? Translation.Txt(CLASS_NAME, "radioExportMedia", "Export media files") : radioSkipMediaFilesCopy.Checked ? Translation.Txt(CLASS_NAME, "radioSkipMediaFilesCopy", "Don't copy media files") : Translation.Txt(CLASS_NAME, "radioExcludeMediaFiles", "Don't export media files(only data)");
                this.AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "summaryMediaFilesOptions", "Media files options"), mediaFilesIEOption);
                // The manhole offset row appears only for ISYBAU2006 when ExportPipeStart is set.
                if (m_fileName.SchemaType == ISYBAU2006 && m_fileName.ExportPipeStart)
                {
                    string exportPipeStartHeding = Translation.Txt(CLASS_NAME, "exportPipeStartHeding", "Export pipe Start");
                    string exportMhOffsetSummaryValue = Translation.Txt(CLASS_NAME, "exportPipeStartMhOffset", "Manhole offset {0}", m_fileName.MhOffset);
                    AddInfoToSummaryTable(exportPipeStartHeding, exportMhOffsetSummaryValue);
                }
                return;
            }
        }

        /// <summary>
        /// Splits one export path into the section and observation file names. For example,
        /// C:\out\net.csv gives C:\out\net_SectionData.csv and C:\out\net_ObservationData.csv. A
        /// null or empty name, or one without a directory, adds no rows.
        /// </summary>
        private void AddExportFileNamesForInfonet(string exportFilename)
        {
            if (string.IsNullOrEmpty(exportFilename))
                return;

            var finfo = new FileInfo(exportFilename);
            var filename = Path.GetFileNameWithoutExtension(finfo.Name);

            if (finfo.DirectoryName != null)
            {
                AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtDeeSummary212_1", "Section export file"),
                    Path.Combine(finfo.DirectoryName, $"{filename}_SectionData{finfo.Extension}"));
                AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtDeeSummary212_2", "Observation export file"),
                    Path.Combine(finfo.DirectoryName, $"{filename}_ObservationData{finfo.Extension}"));
            }
        }

        /// <summary>
        /// Works out the photo or video folder in order of precedence. A non-empty optional path
        /// from m_configInfo is returned as it stands. Otherwise the path starts at the folder of
        /// the first original import file, and each matching MediaFiles folder is appended in row
        /// order. For example, D:\data\a.xml with folders Media and Pics gives D:\data\Media\Pics.
        /// Requires OriginalImportFileList to hold at least one entry.
        /// </summary>
        private string GetPhotoVideoPathValue(string media)
        {
            var returnValue = Path.GetDirectoryName(m_fileName.OriginalImportFileList[0]);
            string optionalCompletePath = string.Empty;
            if (media.Equals("Picture")) optionalCompletePath = m_configInfo.OptionalPhotoPath;
            else if (media.Equals("Video")) optionalCompletePath = m_configInfo.OptionalVideoPath;
            if (string.IsNullOrEmpty(optionalCompletePath))
            {
                // Single quotes in SchemaType are doubled so they stay literal inside the
                // DataTable.Select filter, and a null SchemaType becomes Standard = ''. media is
                // not escaped; the only callers here pass "Picture" or "Video".
                DataRow[] rows = m_configInfo.MediaFiles.Select("Standard = '" + m_fileName.SchemaType?.Replace("'", "''") + "' and Type='" + media + "'");
                if (rows.Length > 0)
                {
                    foreach (DataRow dataRow in rows)
                    {
                        // Path.GetDirectoryName can return null, for example for a root path; the
                        // guard then leaves the result null instead of combining.
                        if (returnValue != null)
                            returnValue = Path.Combine(returnValue, dataRow["folder"].ToString());
                    }
                }
                else
                {
                    // When no media row is configured for this standard, a "Picture" or "Video"
                    // subfolder of the first import file's folder is used. It is worked out again
                    // on each call, so a new import folder gives a new path.
                    if (media.Equals("Picture"))
                    {
                        returnValue = Path.Combine(returnValue, "Picture");
                    }
                    else if (media.Equals("Video"))
                    {
                        returnValue = Path.Combine(returnValue, "Video");
                    }
                }
            }
            else return optionalCompletePath;
            return returnValue;
        }

        /// <summary>
        /// Returns the path the import should read, or null to stop the import. Files whose
        /// extension is not exactly ".xml" (ordinal comparison, so ".XML" is not checked) come back
        /// unchanged, as do XML files that pass IsXmlFileValid. An invalid file has each bad
        /// character logged as a warning, using the dictionary key as the line number, and the user
        /// is then asked whether to continue.
        /// </summary>
        private string CheckXml(string file)
        {
            if (Path.GetExtension(file) == ".xml")
            {
                try
                {
                    var xmlValidator = new XmlValidator();
                    var isValidXmlFile = xmlValidator.IsXmlFileValid(file);

                    if (!isValidXmlFile)
                    {
                        xmlValidator.GetInvalidCharacters().ToList().ForEach(item =>
                        {
                            string text = Translation.Txt(CLASS_NAME, "txtInvalidCharacterFound", "Invalid character '{0}' found in {1}, line number {2}", item.Value, file, item.Key);
                            WriteTextLineInErrorLogger(m_errorLogger, WARNINGS, text);
                        });
                        if (VXMessageBox.Show(Translation.Txt(CLASS_NAME, "txtMessageBoxFileContainsInvalidChars", "{0} contains invalid symbols, do you want to ignore them and continue import ?\n\nFurther details can be found in the log file:\n{1}", Path.GetFileName(file), m_moduleLogFile), TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            // On Yes, the cleaned text from GetValidText is written under
                            // DataRoot\ValvaRiaVX with the original file name, and that copy
                            // replaces the original for the rest of the import.
                            var pathToTemporaryFileWithoutInvalidChars = Path.Combine(TORLATIXCommon.Application.Environment.DataRoot, "ValvaRiaVX", Path.GetFileName(file));
                            File.WriteAllText(pathToTemporaryFileWithoutInvalidChars, xmlValidator.GetValidText());
                            // The copy is recorded in temporaryFiles, the list the click handler
                            // resets after calling DeleteTemporaryFiles on the next file
                            // selection.
                            temporaryFiles.Add(pathToTemporaryFileWithoutInvalidChars);
                            return pathToTemporaryFileWithoutInvalidChars;
                        }
                        else
                        {
                            return null;
                        }
                    }
                }
                catch
                {
                    // Any exception during the check or the write, including IO failures, shows
                    // the alert icon and message and returns null, so the caller abandons the
                    // selection.
                    pictureMessage.Visible = true;
                    lblFileMessage.Text = Translation.Txt(CLASS_NAME, "lblFileCheckingError", "Error encountered during file checking");
                    pictureMessage.Image = global::ValvaRia.SharedResources.Resources.ImageDataExchange32x32("Alert");

                    return null;
                }
            }
            return file;
        }

        /// <summary>
        /// Handles the open/save button. For import or transformation it clears the previous file
        /// state, lets the user pick files, merges and loads them, then checks the licence and
        /// validates. For export it only picks a target file name. A new ReadWrite is created on
        /// every click, and TestFileName and CompaireData use it later in the same click.
        /// </summary>
        private void btnOpenDataFileAndValidate_Click(object sender, EventArgs e)
        {
            m_wizardWorkflowType = WizardWorkflowType.Default;
            m_readWrite = new ReadWrite(m_configInfo, m_errorLogger);
            DataTable dtImportFileList = CreateDataTableFileList();
            if (m_action == IMPORT || m_action == TRANSFORMATION)
            {
                lblFileMessage.Text = string.Empty;
                pictureMessage.Image = null;
                // Clearing the message, the text box and the four file name fields before the
                // dialog means a cancelled dialog leaves DataFilename empty, so the validation
                // block below is skipped.
                m_readWrite.DeleteTemporaryFiles(m_configInfo);

                txtFileImp.Text = string.Empty;
                txtFileImp.TextAlign = HorizontalAlignment.Left;
                // Places the caret at the end of the text so long paths show their end.
                txtFileImp.Select(txtFileImp.Text.Length, 1);

                m_fileName.DataFilename = string.Empty;
                m_fileName.TmpDataFilename = string.Empty;
                m_fileName.SchemaFilename = string.Empty;
                m_fileName.TmpSchemaFilename = string.Empty;

                var openFileDialog = new OpenFileDialog
                {
                    Filter = Resources.importFileFormats,
                    Multiselect = true,
                    Title = Translation.Txt(CLASS_NAME, "formOpenDialog", "Open Import Files")
                };
                using (openFileDialog)
                {
                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        var resultFileName = new List<string>();
                        var originalFileNameList = new List<string>();
                        // Temporary files from the previous selection are removed before CheckXml
                        // may create new ones.
                        DeleteTemporaryFiles();
                        temporaryFiles = new List<string>();
                        foreach (var file in openFileDialog.FileNames)
                        {
                            var fileExtension = Path.GetExtension(file);
                            var xmlFile = CheckXml(file);
                            // A null result abandons the whole selection. Files already handled in
                            // this loop are not stored in m_fileName, DataFilename stays empty,
                            // and the rest of the method, validation included, does not run.
                            if (xmlFile == null) return;

                            var dataRow = dtImportFileList.NewRow();
                            dataRow["fileName"] = xmlFile;
                            if (fileExtension != null)
                                dataRow["fileType"] = fileExtension;
                            dtImportFileList.Rows.Add(dataRow);
                            resultFileName.Add(xmlFile);
                            originalFileNameList.Add(file);
                        }
                        foreach (var fileName in resultFileName)
                        {
                            WriteTextLineInErrorLogger(m_processLogger, INFO, fileName);
                            WriteTextLineInErrorLogger(m_errorLogger, INFO, fileName);
                        }
                        // ImportFileList may point at cleaned temporary copies, while
                        // OriginalImportFileList keeps the user's paths. GetPhotoVideoPathValue
                        // and TestFileName(string) read the first original path.
                        m_fileName.ImportFileList = dtImportFileList;
                        m_fileName.OriginalImportFileList = originalFileNameList;
                        var multipleFiles = new CombineMultipleFilesIntoOne(m_configInfo, m_fileName);
                        // The file name returned by CheckIfTheFilesMatch becomes DataFilename, and
                        // whether it is empty decides if the licence and validation block runs.
                        m_fileName.DataFilename = multipleFiles.CheckIfTheFilesMatch(dtImportFileList, m_errorLogger);
                        m_fileName.OpenFilename = Path.GetFileName(m_fileName.DataFilename);
                        m_fileName.ImportFileExtension = Path.GetExtension(m_fileName.DataFilename);
                        // TestFileName may overwrite OpenFilename from the line above and sets
                        // TmpDataFilename, so it must run after DataFilename and
                        // ImportFileExtension are set.
                        txtFileImp.Text = TestFileName(resultFileName);
                        txtFileImp.Select(txtFileImp.Text.Length, 1);
                    }
                }

                if (!string.IsNullOrEmpty(m_fileName.DataFilename))
                {
                    // A file with neither a schema type nor a file standard is reported as
                    // unsupported, and Next is disabled.
                    if (string.IsNullOrEmpty(m_fileName.SchemaType) && string.IsNullOrEmpty(m_fileName.FileStandard))
                    {
                        pictureMessage.Visible = true;
                        lblFileMessage.Text = Translation.Txt(CLASS_NAME, "lblFileImportUnsupported", "File selected is invalid or unsupported. Unable to import.");
                        pictureMessage.Image = global::ValvaRia.SharedResources.Resources.ImageDataExchange32x32("Alert");
                        SetPropertiesBtnNext(true, false, false);
                        SetPropertiesBtnCancel(true, true, true);
                        return;
                    }
                    var addInformation = new AdditionalInformation();
                    addInformation.GetFileInformation(m_fileName, m_configInfo, m_errorLogger);

                    var _netChecker = new NetChecker();                    
                    // The licence check is skipped entirely when LicenseCheckRequired is false;
                    // otherwise NetChecker decides by SchemaType.
                    if (!LicenseCheckRequired || _netChecker.CheckImportLicence(m_fileName.SchemaType))
                    {
                        // A missing or unparsable setting leaves the flag false, which leads to
                        // the schema comparison path below.
                        bool.TryParse(TORLATIXCommon.Application.Configuration.GetFirstSettingString("GeneralSettings_ImportIncompliteProjects", string.Empty), out bool _importAllFiles);
                        var redudantDataRemove = new RedudantDataRemover(m_fileName);
                        // RedudantDataRemover runs before both branches, so defaults and
                        // validation both see its result.
                        redudantDataRemove.Remove();
                        var _continueWithoutExtraTables = _importAllFiles;
                        if (_continueWithoutExtraTables)
                        {
                            // With the setting on, SetDefaultValues is called in place of
                            // CompaireData, so no validation message is set here.
                            this.SetDefaultValues();
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(m_fileName.SchemaFilename) && m_fileName.FileStandard != "DocumentElement")
                            {
                                // Only a file with a schema file name and a standard other than
                                // DocumentElement is compared against its schema.
                                this.CompaireData();
                            }
                            else if (m_fileName.FileStandard == "DocumentElement" || string.IsNullOrEmpty(m_fileName.SchemaFilename))
                            {
                                // A DocumentElement file, or one with no schema file name, enables
                                // Next at once without validation, leaving m_validatetMessage as
                                // it was.
                                this.SetPropertiesBtnNext(true, true, true);
                            }
                            else
                            {
                                this.pictureMessage.Visible = true;
                                this.lblFileMessage.Text =
                                    Translation.Txt(CLASS_NAME, "lblFileMessageUnknown", "This file '{0}' is not a known standard. It cannot be imported.", m_fileName.DataFilename);
                                this.pictureMessage.Image = global::ValvaRia.SharedResources.Resources.ImageDataExchange32x32("Alert");
                                this.SetPropertiesBtnNext(true, false, false);
                                this.SetPropertiesBtnCancel(true, true, true);
                            }
                        }
                    }
                    else
                    {

                        this.pictureMessage.Visible = true;
                        this.lblFileMessage.Text = Translation.Txt(CLASS_NAME, "lblFileImportNotValid", "There is no valid licence for this Standard", m_fileName.FileStandard);
                        this.pictureMessage.Image = global::ValvaRia.SharedResources.Resources.ImageDataExchange32x32("Alert");
                        this.SetPropertiesBtnNext(true, false, false);
                        this.SetPropertiesBtnCancel(true, true, true);
                    }
                }
            }
            else if (m_action == EXPORT)
            {
                // The "NZPIM4 MOATA" schema type gets a zip-only filter; every other type uses the
                // general wizard formats.
                var saveFileDialog = (m_fileName.SchemaType.ToString() == "NZPIM4 MOATA") ?
                new SaveFileDialog
                {
                    Filter = "Zip Files|*.zip"
                } :
                new SaveFileDialog
                {
                    Filter = Resources.wizardFileFormats
                };
                using (saveFileDialog)
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // A name typed without an extension gets a dot plus the result of
                    // GetExtensionName. If that returns "xml", for example, C:\out\report becomes
                    // C:\out\report.xml.
                    if (string.IsNullOrEmpty(Path.GetExtension(saveFileDialog.FileName)))
                    {
                        var extn = GetExtensionName();
                        m_fileName.DataFilename = saveFileDialog.FileName + "." + extn;
                    }
                    else
                    {
                        m_fileName.DataFilename = saveFileDialog.FileName;
                    }
                    txtFileImp.Text = m_fileName.DataFilename;
                    txtFileImp.Select(txtFileImp.Text.Length, 1);
                    // ExportFilename mirrors DataFilename; SetPanSummaryProperties and
                    // AddExportFileNamesForInfonet read it.
                    m_fileName.ExportFilename = m_fileName.DataFilename;
                    SetPropertiesBtnNext(true, true, true);
                }
            }
        }

        /// <summary>
        /// Builds an empty table with four string columns. The click handler fills only fileName
        /// and fileType, and its code leaves Standard and Licence empty.
        /// </summary>
        private static DataTable CreateDataTableFileList()
        {
            var dt = new DataTable();
            var dCols = new[] { "fileName", "fileType", "Standard", "Licence" }.ToList();
            dCols.ForEach(c => dt.Columns.Add(c, typeof(string)));
            return dt;
        }

        /// <summary>
        /// Picks the text for the file box from one of three cases. If DataFilename's base name
        /// parses as a Guid, as in 3f2504e0-4f89-11d3-9a0c-0305e82c3301.xml, that file becomes
        /// TmpDataFilename, and the first selected path and its name are shown instead. A PipeLogix
        /// standard shows "PipeLogix" and leaves TmpDataFilename untouched. Any other file is
        /// loaded through m_readWrite, encrypted when FileStandard starts with
        /// "MiraculixEncrypted". The last two cases call StartsWith on FileStandard, so it must be
        /// non-null there.
        /// </summary>
        private string TestFileName(IList<string> importList)
        {
            Guid test;
            string returnValue;
            if (Guid.TryParse(Path.GetFileNameWithoutExtension(m_fileName.DataFilename), out test))
            {
                m_fileName.TmpDataFilename = m_fileName.DataFilename;
                returnValue = importList[0];
                m_fileName.OpenFilename = Path.GetFileNameWithoutExtension(importList[0]);
            }
            else if (m_fileName.FileStandard.StartsWith("PipeLogix"))
            {
                returnValue = "PipeLogix";
            }
            else
            {
                var encrypted = m_fileName.FileStandard.StartsWith("MiraculixEncrypted");
                m_fileName.TmpDataFilename = m_readWrite.Load(m_fileName.DataFilename, m_fileName.ImportFileExtension, encrypted);
                returnValue = m_fileName.DataFilename;
            }
            return returnValue;
        }

        /// <summary>
        /// Replaces a Guid-shaped database name with the first original import file's name without
        /// extension, so D:\in\site.xml gives site. Any other name is returned unchanged.
        /// </summary>
        private string TestFileName(string databaseName)
        {
            Guid testName;
            string validName = databaseName;
            if (Guid.TryParse(databaseName, out testName))
            {
                validName = Path.GetFileNameWithoutExtension(m_fileName.OriginalImportFileList[0]);
            }
            return validName;
        }

        /// <summary>
        /// Sets the message, icon, Next button and panDatabase permission from the schema check. A
        /// missing schema with validation on shows an alert and returns with Next unchanged. A
        /// missing schema with validation off marks the file as not validated and enables Next. For
        /// the remaining cases the schema is loaded and the file compared against it.
        /// </summary>
        private void CompaireData()
        {
            linkValidateMessage.Visible = false;
            linkValidateMessage.Enabled = false;
            linkValidateMessage.Text = string.Empty;
            pictureMessage.Visible = true;
            // The checks below read m_configInfo.Validation, so copying it here makes the current
            // UI setting decide each run.
            m_configInfo.Validation = _uiConfig.Validation;
            if (!File.Exists(m_fileName.SchemaFilename) && m_configInfo.Validation)
            {
                pictureMessage.Visible = true;
                lblFileMessage.Text = Translation.Txt(CLASS_NAME, "lblFileMessageNotExists", "Missing schema file '{0}.", m_fileName.SchemaFilename);
                m_validatetMessage = lblFileMessage.Text;
                pictureMessage.Image = global::ValvaRia.SharedResources.Resources.ImageDataExchange32x32("Alert");
                return;
            }
            if (!File.Exists(m_fileName.SchemaFilename) && !m_configInfo.Validation)
            {
                lblFileMessage.Text = Translation.Txt(CLASS_NAME, "lblFileNotValidated", "This file was not validated.");
                m_validatetMessage = lblFileMessage.Text;
                pictureMessage.Image = global::ValvaRia.SharedResources.Resources.ImageDataExchange32x32("Alert");
                SetPropertiesBtnNext(true, true, true);
                return;
            }
            // The "PACP / LACP / MACP 7.0" standard skips loading the schema and comparing, and
            // sets no message text, so lblFileMessage and m_validatetMessage keep their earlier
            // values.
            if (m_configInfo.StandardName == "PACP / LACP / MACP 7.0")
            {
                pictureMessage.Image = global::ValvaRia.SharedResources.Resources.ImageDataExchange32x32("OK");
                SetPropertiesBtnNext(true, true, true);
                UpdatePermissionToLoad("panDatabase", true);
                return;
            }
            // Uses the m_readWrite created by the click handler; the loaded copy's name is kept in
            // TmpSchemaFilename.
            m_fileName.TmpSchemaFilename = m_readWrite.Load(m_fileName.SchemaFilename);
            if (m_configInfo.Validation)
            {
                try
                {
                    // The loading box is closed in finally, so an exception from Compare still
                    // closes it before passing up to the click handler.
                    LoadingBoxGateway.Show(this);

                    var validation = new Validation();
                    validation.Compare(m_fileName, m_validationMessage, true);
                }
                finally
                {
                    LoadingBoxGateway.Close();
                }
                // Even one row in DtValidationErrors marks the file invalid: Next is disabled and
                // a link to LogFileName is shown.
                if (!m_validationMessage.DtValidationErrors.Rows.Count.Equals(0))
                {
                    lblFileMessage.Text = Translation.Txt(CLASS_NAME, "lblFileMessageInvalid", "This file is not valid.");
                    m_validatetMessage = lblFileMessage.Text;
                    pictureMessage.Image = global::ValvaRia.SharedResources.Resources.ImageDataExchange32x32("Alert");
                    SetPropertiesBtnNext(true, false, false);
                    linkValidateMessage.Visible = true;
                    linkValidateMessage.Enabled = true;
                    linkValidateMessage.Text = m_fileName.LogFileName;
                    linkValidateMessage.BringToFront();
                    // Each error row is written as its values joined by ", " and ending in "\n",
                    // then AppendLine adds another break. A row E1, 12, bad therefore becomes "E1,
                    // 12, bad\n" plus a newline, leaving a blank line between rows.
                    var sb = new System.Text.StringBuilder();
                    foreach (DataRow dataRows in m_validationMessage.DtValidationErrors.Rows)
                    {
                        for (int i = 0; i < m_validationMessage.DtValidationErrors.Columns.Count; i++)
                        {
                            sb.Append(dataRows[i]);
                            sb.Append((i == m_validationMessage.DtValidationErrors.Columns.Count - 1) ? "\n" : ", ");
                        }
                        sb.AppendLine();
                    }
                    WriteTextLineInErrorLogger(m_processLogger, INFO, m_validatetMessage);
                    WriteTextLineInErrorLogger(m_processLogger, INFO, sb.ToString());
                    WriteTextLineInErrorLogger(m_errorLogger, INFO, m_validatetMessage);
                    WriteTextLineInErrorLogger(m_errorLogger, INFO, sb.ToString());
                    return;
                }
                else
                {
                    // No error rows means the file is valid: Next is enabled and panDatabase may
                    // be loaded.
                    pictureMessage.Image = global::ValvaRia.SharedResources.Resources.ImageDataExchange32x32("OK");
                    lblFileMessage.Text = Translation.Txt(CLASS_NAME, "lblFileMessageValid", "This file is valid.");
                    m_validatetMessage = lblFileMessage.Text;
                    SetPropertiesBtnNext(true, true, true);
                    UpdatePermissionToLoad("panDatabase", true);
                    WriteTextLineInErrorLogger(m_errorLogger, INFO, m_validatetMessage);
                    WriteTextLineInErrorLogger(m_processLogger, INFO, m_validatetMessage);
                    return;
                }
            }
            else
            {
                // This branch runs when the schema exists but validation is off, and it first
                // disables Next.
                lblFileMessage.Text = Translation.Txt(CLASS_NAME, "lblFileNotValidated", "This file was not validated.");
                m_validatetMessage = lblFileMessage.Text;
                pictureMessage.Image = global::ValvaRia.SharedResources.Resources.ImageDataExchange32x32("Alert");
                SetPropertiesBtnNext(true, false, false);
            }
            // Only the branch above reaches this point, because both validation outcomes return,
            // so Validation is false here. Next ends enabled and panDatabase is permitted.
            if (!m_configInfo.Validation)
            {
                SetPropertiesBtnNext(true, true, true);
                UpdatePermissionToLoad("panDatabase", true);
            }
            // The not-validated message is logged as a warning, and only on this path.
            WriteTextLineInErrorLogger(m_errorLogger, WARNINGS, m_validatetMessage);
            WriteTextLineInErrorLogger(m_processLogger, WARNINGS, m_validatetMessage);
        }
    }
}
