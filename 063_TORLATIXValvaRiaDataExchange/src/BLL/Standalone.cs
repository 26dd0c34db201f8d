/*
 * Runs a standalone import check: RunDataImport loads configuration, copies the import file to a
 * temporary path, matches its root element to a schema, and derives a database name from the file
 * name. The steps share state through _configInfo and _fileName and report failure by setting
 * _configInfo.ErrorMessage rather than by throwing. LoadConfig must come first, since it creates
 * both objects that later steps fill in. A name that clashes with an existing database or project
 * directory, or holds characters outside letters, digits and underscore, is rewritten and checked
 * again.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TORLATIX.ValvaRia.DataExchange.Properties;
using Translate = TORLATIX.Core.Translation;

namespace TORLATIX.ValvaRia.DataExchange.BLL
{
    using Config = TORLATIX.ValvaRia.DataExchange.Base.Config;
    using CreateDb = TORLATIX.ValvaRia.DataExchange.Base.Database;
    using DbCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;
    using DbModel = TORLATIX.ValvaRia.Database.Model;
    using ErrorLogger = TORLATIX.ValvaRia.Database.ErrorLogger;
    using Model = TORLATIX.ValvaRia.DataExchange.Model;

    public class Standalone
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.BLL.Standalone";

        private Config.LoadConfigFile LoadConfigFile;

        private DbModel.ConfigInfo _configInfo;

        private ReadWrite _readWrite;

        private DbModel.FileName _fileName;

        private ErrorLogger _errorLogger;

        private DbModel.DbConnectionProperties _dbConnectionProperties;

        private readonly Model.ValidateMessage _validationMessage = new Model.ValidateMessage();

        /// <summary>
        /// Returns false only when loading or validating the file left an ErrorMessage. The name
        /// comes from the file name without extension, so C:\in\Plant.xml gives Plant. DbUser and
        /// DbMeta are set only when ValidateDatabaseName had to rename, and then hold the final
        /// name plus _Meta for DbMeta.
        /// </summary>
        public bool RunDataImport(string fileToImport)
        {
            LoadConfig();
            LoadFileImportData(fileToImport);

            if (string.IsNullOrEmpty(_configInfo.ErrorMessage))
            {
                if(ValidateDatabaseName(Path.GetFileNameWithoutExtension(fileToImport)))
                {
                    _configInfo.DbUser = _fileName.DatabaseName;
                    _configInfo.DbMeta = _fileName.DatabaseName + "_Meta";
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds a new ConfigInfo on every call, so nothing from an earlier run carries over, and
        /// fills it from the settings, the DataExchange config file and the application settings,
        /// in that order.
        /// </summary>
        private void LoadConfig()
        {
            _configInfo = new DbModel.ConfigInfo();

            _configInfo.ConfigPath = DbCommon.Application.Environment.DataExchangePath; 
            _configInfo.ConfigFile = Settings.Default.DataExchangeConfig;
            _configInfo.Validation = Settings.Default.Validation;

            LoadConfigFile = new Config.LoadConfigFile();
            LoadConfigFile.LoadFromDataExchangeConfigFile(_configInfo);

            new Config.LoadApplicationValues().LoadApplicationSettings(_configInfo, _dbConnectionProperties);

            // Any exception here is swallowed; _fileName is created before the project lookup, so
            // it still exists, just without CurrentProject, when only that lookup fails.
            try
            {
                _fileName = new DbModel.FileName();
                _fileName.CurrentProject = DbCommon.Application.Environment.UserDatabase.CurrentProject().PrimaryKey.ToString();
            }
            catch (System.Exception)
            {
            }

            CreateDb.CreateDatabase createDb = new CreateDb.CreateDatabase();
            createDb.GetTemplateCatalogues(_configInfo, _fileName);
        }

        /// <summary>
        /// Returns with no error when no data file name is set. Otherwise the file is accepted only
        /// when its root element has a schema file that exists, Validation is on and Compare leaves
        /// no ValidationError; every other path sets ErrorMessage, so with Validation off no file
        /// is accepted.
        /// </summary>
        private void LoadFileImportData(string fileToImport)
        {
            _readWrite = new BLL.ReadWrite(_configInfo, _errorLogger);

            if (!string.IsNullOrEmpty(fileToImport))
            {
                _fileName.DataFilename = fileToImport;
                _fileName.ImportFileExtension = Path.GetExtension(fileToImport);
                // The copy gets a GUID name in TempPath with the same extension; the original path
                // stays in DataFilename, which is the file GetDetectImportFileStandard reads.
                _fileName.TmpDataFilename = _readWrite.Load(_fileName.DataFilename, _fileName.ImportFileExtension, false);
            }

            if (!string.IsNullOrEmpty(_fileName.DataFilename))
            {
                GetDetectImportFileStandard();

                // FileStandard holds the root element name; a root named exportdata is refused in
                // its own branch below, even if a schema name is set.
                if (!string.IsNullOrEmpty(_fileName.SchemaFilename) && _fileName.FileStandard != "exportdata")
                {
                    if (!File.Exists(_fileName.SchemaFilename) && _configInfo.Validation == true)
                    {
                        _configInfo.ErrorMessage = Translate.Txt(CLASS_NAME, "txtSaFileMessageNotExists", "Missing schema file '{0}.", _fileName.SchemaFilename);
                        return;
                    }
                    else if (!File.Exists(_fileName.SchemaFilename) && _configInfo.Validation == false)
                    {
                        _configInfo.ErrorMessage = Translate.Txt(CLASS_NAME, "txtSaFileNotValidated", "This file was not validated.");
                        return;
                    }

                    // Reached only when the schema file exists; its temporary copy is stored in
                    // TmpSchemaFilename before _fileName is handed to Compare.
                    _fileName.TmpSchemaFilename = _readWrite.Load(_fileName.SchemaFilename);

                    if (_configInfo.Validation == true)
                    {
                        Validation valid = new Validation();
                        valid.Compare(_fileName, _validationMessage, true);

                        if (!string.IsNullOrEmpty(_validationMessage.ValidationError))
                        {
                            _configInfo.ErrorMessage = Translate.Txt(CLASS_NAME, "txtSaFileMessageInvalid", "This file is not valid.");
                            return;
                        }
                    }
                    else
                    {
                        // A schema exists but Validation is off, so the file is still refused,
                        // with a not-validated message.
                        _configInfo.ErrorMessage = Translate.Txt(CLASS_NAME, "lblFileNotValidated", "This file was not validated.");
                        return;
                    }
                }
                else if (_fileName.FileStandard == "exportdata")
                {
                    _configInfo.ErrorMessage = Translate.Txt(CLASS_NAME, "lblFileMessageNotValidated", "This file '{0}' cannot not be validated. It does not have a specific schema.", _fileName.DataFilename);
                    return;
                }
                else
                {
                    _configInfo.ErrorMessage = Translate.Txt(CLASS_NAME, "lblFileMessageUnknown", "This file '{0}' is not a known standard. It cannot be imported.", _fileName.DataFilename); ;
                    return;
                }
            }
        }

        /// <summary>
        /// Reads only up to the first element: MoveToContent skips the declaration, comments and
        /// whitespace, and the root element name becomes FileStandard. A file that is not XML makes
        /// XmlReader throw, and that exception propagates out of RunDataImport.
        /// </summary>
        private void GetDetectImportFileStandard()
        {
            using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(_fileName.DataFilename))
            {
                if (reader.MoveToContent() == System.Xml.XmlNodeType.Element)
                {
                    _fileName.FileStandard = reader.Name;
                }
            }
        }

        /// <summary>
        /// valid ends up true when a problem was found: the name matches the third column of a row
        /// in ExistingDatabases, fails the pattern, is a single space, or its project directory
        /// exists. The name is then rewritten and checked again recursively, and the inner results
        /// are ignored. ProjectPath is reset at the start of every call, so it ends up pointing at
        /// the final name.
        /// </summary>
        private bool ValidateDatabaseName(string actualDbName)
        {
            string invalidName = string.Empty;
            string invalidDirectory = string.Empty;
            bool valid = false;
            bool whiteSpace = false;

            // The * quantifier also accepts an empty string, so an empty name passes this pattern.
            Regex NameRegexTemp = new Regex(@"^[a-zA-Z0-9_]*$");

            _fileName.DatabaseName = actualDbName;
            _configInfo.ProjectPath = Path.Combine(_configInfo.ProjectPathSuperior, _fileName.DatabaseName);

            if (_fileName.ExistingDatabases != null)
            {
                foreach (DataRow dRow in _fileName.ExistingDatabases.Rows)
                {
                    if (actualDbName == dRow[2].ToString())
                    {
                        valid = true;
                        _configInfo.ErrorMessage = Translate.Txt(CLASS_NAME, "lblCheckDb", "The database '{0}' already exists. {1}Rename the database to continue.", _fileName.DatabaseName, Environment.NewLine);
                    }
                }
            }

            if (!NameRegexTemp.IsMatch(actualDbName))
            {
                whiteSpace = true;
            }

            string path = Path.Combine(_configInfo.ProjectPathSuperior, actualDbName);

            // A single space already fails the pattern, so whiteSpace alone decides here; names
            // such as My Plant or a-b set invalidName.
            if (actualDbName == " " || whiteSpace)
            {
                invalidName = Translate.Txt(CLASS_NAME, "lblInvalidFileName", "The project name is empty or contains any of the following characters (/*-+@&$#%).", Environment.NewLine);
                valid = true;
            }

            // Checks the same path that was stored in ProjectPath above, built from the name as
            // given.
            if (Directory.Exists(path))
            {
                invalidDirectory = Translate.Txt(CLASS_NAME, "lblInvalidDirectoryName", "The project directory exists.", Environment.NewLine);
                valid = true;
            }

            string msgNewProject = Translate.Txt(CLASS_NAME, "lblNewProjectName", "{0}Please choose another project name.", Environment.NewLine);
            if (valid == true)
            {
                if (!string.IsNullOrEmpty(invalidName) && !string.IsNullOrEmpty(invalidDirectory))
                {
                    // When both checks fire, the message holds the name text, a new line, the
                    // directory text, then the request for another name.
                    _configInfo.ErrorMessage = string.Format("{0} {1}{2} {3}", invalidName, Environment.NewLine, invalidDirectory, msgNewProject);
                }
                else if (!string.IsNullOrEmpty(invalidName) && string.IsNullOrEmpty(invalidDirectory))
                {
                    _configInfo.ErrorMessage = string.Format("{0} {1}", invalidName, msgNewProject);
                }
                else if (string.IsNullOrEmpty(invalidName) && !string.IsNullOrEmpty(invalidDirectory))
                {
                    _configInfo.ErrorMessage = string.Format("{0} {1}", invalidDirectory, msgNewProject);
                }
            }

            // Names with illegal characters are cleaned before the next check. Names that are only
            // taken get a suffix in the form _yyyyMMdd_HHmmss.
            if (valid == true)
            {
                if (whiteSpace)
                {
                    // Example: My-Plant 1 loses the hyphen in ReplaceInDatabaseName, the regex
                    // then drops the space, and MyPlant1 is checked again.
                    _fileName.DatabaseName = Regex.Replace(ReplaceInDatabaseName(_fileName.DatabaseName), @"[^a-zA-Z0-9_]", string.Empty);
                    _configInfo.ErrorMessage = string.Empty;
                    ValidateDatabaseName(_fileName.DatabaseName);
                }
                else
                {
                    // The suffix is appended to the current name, so if Plant with its suffix is
                    // also taken, the next pass appends a second suffix to it.
                    _fileName.DatabaseName = string.Format("{0}_{1}", _fileName.DatabaseName, DateTime.Now.ToString("yyyyMMdd_HHmmss"));
                    _configInfo.ErrorMessage = string.Empty;
                    ValidateDatabaseName(_fileName.DatabaseName);
                }

            }

            // Returns only this call's result; a rename done in a nested call reaches
            // RunDataImport through _fileName.DatabaseName.
            return valid;
        }

        /// <summary>
        /// Removes double spaces and the listed symbols, each together with one space directly
        /// before it; other spaces and characters are left for the regex in the caller. Example: A
        /// &amp; B becomes A B here and AB after the regex.
        /// </summary>
        private string ReplaceInDatabaseName(string tmp)
        {
            StringBuilder builder = new StringBuilder(tmp);
            builder.Replace("  ", string.Empty);
            builder.Replace(" /", string.Empty);
            builder.Replace("/", string.Empty);
            builder.Replace(" *", string.Empty);
            builder.Replace("*", string.Empty);
            builder.Replace(" -", string.Empty);
            builder.Replace("-", string.Empty);
            builder.Replace(" +", string.Empty);
            builder.Replace("+", string.Empty);
            builder.Replace(" @", string.Empty);
            builder.Replace("@", string.Empty);
            builder.Replace(" &", string.Empty);
            builder.Replace("&", string.Empty);
            builder.Replace(" $", string.Empty);
            builder.Replace("$", string.Empty);
            builder.Replace(" #", string.Empty);
            builder.Replace("#", string.Empty);
            builder.Replace(" %", string.Empty);
            builder.Replace("%", string.Empty);
            return builder.ToString();
        }
    }
}
