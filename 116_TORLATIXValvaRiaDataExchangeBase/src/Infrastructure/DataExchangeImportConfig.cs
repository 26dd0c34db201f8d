/*
 * Holds the settings for one import: source files, project name and folder, database connection,
 * merge target, default project and template values, media handling and several processing
 * options. The parameterless constructor leaves everything for the caller to assign. The other
 * constructor copies values from a file description and a config info: it reads the file names
 * from the "fileName" column of the import table, builds the translated success message and folds
 * the two media flags into one ImportingMediaFilesType.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Base.Infrastructure
{
    public class DataExchangeImportConfig
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure.DataExchangeImportConfig";

        /// <summary>
        /// The first entry of ImportFilesNames, or null when the list is null or empty.
        /// </summary>
        public string ImportFileName
        {
            get
            {
                if (ImportFilesNames == null)
                {
                    return null;
                }
                return ImportFilesNames.FirstOrDefault();
            }
        }

        public List<string> ImportFilesNames { get; set; }

        /// <summary>
        /// The folder the import reads its files from when set; a step that chooses the folder writes it
        /// here for the later steps.
        /// </summary>
        public string ImportDirectory { get; set; }

        /// <summary>
        /// The folder a step keeps a copy of the import's source files in, for a later step to move into the project.
        /// </summary>
        public string OptionalImportBackupPath { get; set; }

        /// <summary>
        /// Same rule as ImportFileName, applied to the original names.
        /// </summary>
        public string OriginalImportFileName
        {
            get
            {
                if (OriginalImportFilesNames == null)
                {
                    return null;
                }
                return OriginalImportFilesNames.FirstOrDefault();
            }
        }

        public List<string> OriginalImportFilesNames { get; set; }

        public List<string> OriginalFiles { get; set; }

        public string ProjectName { get; set; }

        public string ProjectRootCatalog { get; set; }

        /// <summary>
        /// Path.Combine throws when either part is null, so both ProjectRootCatalog and ProjectName
        /// must be set first. For example, root "D:\Projects" and name "P1" give "D:\Projects\P1".
        /// </summary>
        public string ProjectPath
        {
            get
            {
                return Path.Combine(ProjectRootCatalog, ProjectName);
            }
        }

        public DbConnectionProperties DatabaseConnection { get; set; }

        public string DefaultAccessConnection { get; set; }

        public bool Merge { get; set; }

        public Guid MergeProjectId { get; set; }

        public string ImportSuccessMessage { get; set; }

        public DataTable SysCtx { get; set; }

        // vx template
        public String VxTemplate { get; set; }

        public System.Guid DefaultSecTemplateId { get; set; }

        public System.Guid DefaultLatTemplateId { get; set; }

        public System.Guid DefaultNodTemplateId { get; set; }

        // default project properties

        public string DefaultProjectType { get; set; }

        public string DefaultProjectOwner { get; set; }

        // schema type (aafu, ...)
        public string SchemaType { get; set; }

        public string WorkstationId { get; set; }

        public string DefaultProjectUsage { get; set; }

        public string DefaultProjectStatus { get; set; }

        public DataTable TemplateCatalogues { get; set; }

        public string DefaultProjectCountry { get; set; }

        public string DefaultProjectLanguage { get; set; }

        public string OptionalVideoPath { get; set; }

        public string OptionalPhotoPath { get; set; }

        public string ImportSchemaFile { get; set; }

        public string CatalogName { get; set; }

        public DataTable Catalogs { get; set; }

        [Obsolete("Use template provider instead")]
        public DataTable CatalogsVx { get; set; }

        /// <summary>
        /// Starts as true, and neither constructor changes it.
        /// </summary>
        public bool MergerUseUpstreamDownstream { get; set; } = true;

        public ImportingMediaFilesType ImportingMediaFilesType { get; set; }

        public string FileStandard { get; set; }

        public string OracleNewProjectPassword { get; set; }

        public AutoNamingFormatsModel AutoNamingModel { get; set; }

        public String StandardType { get; set; }

        public Guid ProjectId { get; set; }

        public bool IsImperial { get; set; }

        public bool CalculateImportConnectorNodeZ { get; set; }

        public bool InterlisJoinSections { get; set; }

        public bool SnapSectionsToNodes { get; set; }

        public DataExchangeImportConfig()
        {
        }

        /// <summary>
        /// fileName and configInfo are dereferenced without checks and must not be null. This
        /// constructor leaves ImportDirectory, OptionalImportBackupPath, OriginalFiles, the default
        /// template ids, OracleNewProjectPassword, AutoNamingModel, StandardType, ProjectId and
        /// SnapSectionsToNodes at their defaults.
        /// </summary>
        public DataExchangeImportConfig(FileName fileName, ConfigInfo configInfo, DbConnectionProperties dbConnectionProperties, bool mergeProjects, Guid targetProjectToMergeGuid, bool excludeMediaFiles, bool skipMediaFiles)
        {
            // Takes each row's "fileName" value in row order; a DBNull cell becomes a null entry.
            ImportFilesNames = fileName.ImportFileList.Rows.OfType<DataRow>().Select(dr => dr.Field<string>("fileName")).ToList();
            OriginalImportFilesNames = fileName.OriginalImportFileList;
            ProjectName = fileName.DatabaseName;
            ProjectRootCatalog = configInfo.ProjectPathSuperior;

            // table => VXTemplate
            CatalogName = configInfo.CatalogName;

            // table => VXTemplate
            Catalogs = configInfo.Catalogs;
            CatalogsVx = configInfo.CatalogsVx;

            DatabaseConnection = dbConnectionProperties;

            // The arguments after the default text fill its placeholders in order: import message,
            // opened file, a line break, database name and a closing line break.
            ImportSuccessMessage = Core.Translation.Txt(CLASS_NAME, "lblImpSuccesImport", "{0} data from '{1}'{2} have been imported successfully'{3}'. {4}", fileName.ImportMessage, fileName.OpenFilename, Environment.NewLine, fileName.DatabaseName, Environment.NewLine);
            Merge = mergeProjects;
            MergeProjectId = targetProjectToMergeGuid;

            // table => ConfigInfo
            SysCtx = configInfo.SysCtx;

            // file => OpenFileDialogProperties
            VxTemplate = fileName.VxTemplate; // vx template

            // config 
            DefaultProjectType = configInfo.DefaultProjectType; // default project properties
            DefaultProjectOwner = configInfo.DefaultProjectOwner;

            // file => OpenFileDialogProperties
            SchemaType = fileName.SchemaType; // schema type (aafu, ...)

            WorkstationId = configInfo.WorkstationId;
            DefaultProjectUsage = configInfo.DefaultProjectUsage;
            DefaultProjectStatus = configInfo.DefaultProjectStatus;
            TemplateCatalogues = fileName.TemplateCatalogues; // table => VXTemplate
            DefaultProjectCountry = configInfo.DefaultProjectCountry;
            DefaultProjectLanguage = configInfo.DefaultProjectLanguage;
            ImportSchemaFile = configInfo.ImportSchemaFile;
            DefaultAccessConnection = configInfo.DefaultAccessConnection;

            // config
            OptionalPhotoPath = configInfo.OptionalPhotoPath;
            OptionalVideoPath = configInfo.OptionalVideoPath;
            // Read from the file description, not from the config like the neighbouring options.
            IsImperial = fileName.IsImperial;
            CalculateImportConnectorNodeZ = configInfo.CalculateImportConnectorZ;
            InterlisJoinSections = configInfo.InterlisJoinSections;

            // Exclusion wins when both flags are set; with neither flag, every media file is
            // handled (ExportAll).
            if (excludeMediaFiles)
            {
                ImportingMediaFilesType = ImportingMediaFilesType.ExcludeMediaFiles;
            }
            else if (skipMediaFiles)
            {
                ImportingMediaFilesType = ImportingMediaFilesType.SkipMediaFiles;
            }
            else
            {
                ImportingMediaFilesType = ImportingMediaFilesType.ExportAll;
            }

            FileStandard = fileName.FileStandard;
        }
    }
}
