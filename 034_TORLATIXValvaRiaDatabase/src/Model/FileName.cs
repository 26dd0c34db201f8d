namespace TORLATIX.ValvaRia.Database.Model
{
    using System;
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// Hold all file names used to import or export
    /// </summary>
    [Serializable()]
    public class FileName
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public FileName()
        {
            // Only some properties are set here. DataFilenameToValidate,
            // DataFilenameToValidateSchema, InclinationFiles and CnamePrefix start as null,
            // MhOffset starts without a value, and ExportPipeStart and IsImperial start as false.
            DataFilename = string.Empty;
            SchemaType = string.Empty;
            SchemaFilename = string.Empty;
            TmpDataFilename = string.Empty;
            TmpDataSecondFilename = string.Empty;
            TmpSchemaFilename = string.Empty;
            IdTransImport = string.Empty;
            FirstTransformationFile = string.Empty;
            UserTransImport = string.Empty;
            SecondTransformationFile = string.Empty;
            ImportFileExtension = string.Empty;
            OpenFilename = string.Empty;
            OpenFileExtension = string.Empty;
            DatabaseName = string.Empty;
            // An import counts as not done until something sets ImportStatus to true.
            ImportStatus = false;
            ImportMessage = string.Empty;
            FileStandard = string.Empty;
            ExportFilename = string.Empty;
            NewSchemaType = string.Empty;
            TransExport = string.Empty;
            // The DataSet, DataTable, Dictionary, List and Version members start as null rather
            // than empty, so callers must null-check them before use.
            ImportWcuserData = null;
            ImportWcmetaData = null;
            MetaTransImport = string.Empty;
            ExistingDatabases = null;
            CurrentProject = string.Empty;
            ValvaRiaVersion = null;
            TemplateCatalogues = null;
            VxTemplate = string.Empty;
            TmpMetaDataFilename = string.Empty;
            TmpOriginDataFile = string.Empty;
            StandardType = null;
            MultipleFiles = false;
            ExportDataSet = null;
            LogFileName = string.Empty;
            ImportFileList = null;
            OriginalImportFileList = null;
            ProjectName = string.Empty;
            ProjectPath = string.Empty;
            OldNewMediaFileName = null;
            ValidLicenses = null;
        }

        public string DataFilename { get; set; }

        /// <summary>
        /// the name of a data file to validate against Schema data file
        /// </summary>
        public string DataFilenameToValidate { get; set; }

        /// <summary>
        /// the name of a schema data file to validate against file that we want to import (it works only in PipeDataOld, SewerDataOld, PipeDataNew, SewerDataNew)
        /// </summary>
        public string DataFilenameToValidateSchema { get; set; }

        /// <summary>
        /// The schema validator the import's file was validated with.
        /// </summary>
        public global::ValvaRia.API.Validations.Schema.SchemaValidator SchemaValidator { get; set; }
        

        public string SchemaType { get; set; }

        /// <summary>
        /// In some cases this files is data file and datafilename is scheme file
        /// </summary>
        public string SchemaFilename { get; set; }

        /// <summary>
        /// shared temp scheme file name 
        /// </summary>
        public string TmpSchemaFilename { get; set; }

        /// <summary>
        /// shared temp data file name 
        /// </summary>
        public string TmpDataFilename { get; set; }

        /// <summary>
        /// shared temp data file name (for external files)
        /// </summary>
        public string TmpDataSecondFilename { get; set; }
        
        public string IdTransImport { get; set; }

        //first xsl file for XML import
        public string FirstTransformationFile { get; set; }

        public string UserTransImport { get; set; }

        //second xsl file for XML import
        public string SecondTransformationFile { get; set; }

        public string ImportFileExtension { get; set; }

        public string OpenFilename { get; set; }

        public string OpenFileExtension { get; set; }

        public string DatabaseName { get; set; }

        public bool ImportStatus { get; set; }

        public string ImportMessage { get; set; }

        public string FileStandard { get; set; }

        public string ExportFilename { get; set; }

        public string NewSchemaType { get; set; }

        public string TransExport { get; set; }

        public DataSet ImportWcuserData { get; set; }

        public DataSet ImportWcmetaData { get; set; }

        public string MetaTransImport { get; set; }

        /// <summary>
        /// ValvaRia databases in ALL_CATALOGUES over curren database link
        /// </summary>
        public DataTable ExistingDatabases { get; set; }

        public string CurrentProject { get; set; }

        /// <summary>
        /// ValvaRia version
        /// </summary>
        public Version ValvaRiaVersion { get; set; }

        /// <summary>
        /// The database of templates
        /// </summary>
        public DataTable TemplateCatalogues { get; set; }
        /// <summary>
        /// The template database
        /// </summary>
        public string VxTemplate { get; set; }

        /// <summary>
        /// For managing metadata during the import task
        /// </summary>
        public string TmpMetaDataFilename { get; set; }

        /// <summary>
        /// For managing origin data during the import task
        /// </summary>
        public string TmpOriginDataFile { get; set; }

        /// <summary>
        /// list of types that create data model
        /// </summary>

        public Dictionary<string, bool> StandardType { get; set; }

        /// <summary>
        /// Indicate if if is multiple file in directory or in one file
        /// </summary>
        public bool MultipleFiles { get; set; }

        /// <summary>
        /// This holds DataSet to export
        /// </summary>
        public DataSet ExportDataSet { get; set; }

        /// <summary>
        /// Set log file name
        /// </summary>
        public string LogFileName { get; set; }

        /// <summary>
        /// This list holds all file names supported by column FileFullName and
        /// all storno files supported by column StornoFileFullName that was chosen by user
        /// It cannot be empty
        /// </summary>
        public DataTable ImportFileList { get; set; }

        /// <summary>
        /// This list of the original file names chosen by a user to import,
        /// that holds directory information.
        /// So, it can be absolute or relative path
        /// It cannot be empty
        /// </summary>
        public List<string> OriginalImportFileList { get; set; }

        /// <summary>
        /// Name of project
        /// </summary>
        public string ProjectName { get; set; }
        /// <summary>
        /// Path of project
        /// </summary>
        public string ProjectPath { get; set; }

        public DataTable OldNewMediaFileName { get; set; }

        /// <summary>
        /// Valid licence found in database
        /// </summary>
        public DataTable ValidLicenses { get; set; }

        public DataTable InclinationFiles { get; set; }

        /// <summary>
        /// For managin export pipe start
        /// </summary>
        public bool ExportPipeStart { get; set; }

        /// <summary>
        /// For managing offset on export
        /// </summary>
        public double? MhOffset { get; set; }

        /// <summary>
        /// For managing the prefix of the CNAME on export
        /// </summary>
        public string CnamePrefix { get; set; }

        /// <summary>
        /// For managing the imperial or metric system
        /// </summary>
        public bool IsImperial { get; set; }
    }
}
