/*
 * Base for import handlers that turn standard exchange data into the Valvaria model: it seeds an
 * ObjectCreator with the model's default template and catalog IDs, builds the JOB and PROJECT
 * records, and queues media files for copying. PrepareObjectCreator should run before
 * CreateProject, because the project key is taken from ObjectCreator.ProjectId when that object
 * exists. CreateProject also records the new project ID in the shared DataExchangeContext. The
 * AddMediaToImport overloads resolve each file name against the input directory, searching
 * subfolders depth first. They register the result in the context's MediaImportModel.
 */
using System.IO;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.Data.DataExchange;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.Data.EFModelCreation;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Template;
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers
{
    /// <summary>
    /// Central point to map import data to Valvaria model
    /// </summary>
    public abstract class VxModelMappingHandler : DataExchangeHandler
    {
        protected const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure.VxModelMappingHandler";
        /// <summary>
        /// Object creator for setting the FKs
        /// </summary>
        protected ObjectCreator ObjectCreator;
        /// <summary>
        /// Constructor for the class
        /// </summary>
        /// <param name="successor"></param>
        protected VxModelMappingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        /// <summary>
        /// prepares the ObjectCreator with predefined JOB entries
        /// </summary>
        /// <param name="config">import config containing the necessary information</param>
        /// <param name="context">context object containing shared import informations</param>
        protected void PrepareObjectCreator(DataExchangeImportConfig config, DataExchangeContext context)
        {
            //prepare ObjectCreatorJob
            var model = context.GetValvariaModel<ValvariaModelImport>();
            // The merge project wins over the configured project, and a fresh Guid is used only
            // when both are empty, so a merge import writes into the existing project.
            var projectGuid = config.MergeProjectId != Guid.Empty ? config.MergeProjectId : (config.ProjectId != Guid.Empty ? config.ProjectId : Guid.NewGuid());
            var oc = new ObjectCreatorImportProject(new ObjectCreatorJob
            {
                SectionTemplateId = model.DefaultSecTemplateId,
                SectionCatalogId = model.DefaultSecCatalogId,
                LateralTemplateId = model.DefaultLatTemplateId,
                LateralCatalogId = model.DefaultLatCatalogId,
                NodeTemplateId = model.DefaultNodTemplateId,
                NodeCatalogId = model.DefaultNodCatalogId
            }, config.DefaultProjectCountry, config.DefaultProjectLanguage, projectGuid, TORLATIXCommon.Application.Title);
            // Kept in a field so CreateProject and derived handlers share the same project ID and
            // default references.
            ObjectCreator = new ObjectCreator(oc);
        }

        /// <summary>
        /// Creates a Valvaria JOB object from config
        /// </summary>
        /// <param name="context"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        protected virtual JOB CreateProjectJob(DataExchangeContext context, int count = 0)
        {
            var config = context.GetValvariaModel<ValvariaModelImport>();
            // Picks the first two-digit key not already used by a job in the model. For example,
            // with jobs "01" and "02" present and count starting at 0, the loop tries "01", then
            // "02", and returns "03". The "0#" format pads only to two digits, so 100 gives "100".
            string jobKey;
            do {
                count++;
                jobKey = count.ToString("0#");
            } while (config.Jobs.Count(j => j.JOB_Key == jobKey) > 0);
            return new JOB
            {
                JOB_PK = Guid.NewGuid(),
                JOB_Key = jobKey,
                JOB_Number = jobKey,
                JOB_Date = DateTime.Now.Date,
                JOB_Type = "TVI",
                JOB_IsDefault = count == 1,
                JOB_DefLateralCat_REF = config.DefaultLatCatalogId,
                JOB_DefLateralTpl_REF = config.DefaultLatTemplateId,
                JOB_DefNodeCat_REF = config.DefaultNodCatalogId,
                JOB_DefNodeTpl_REF = config.DefaultNodTemplateId,
                JOB_DefSectionCat_REF = config.DefaultSecCatalogId,
                JOB_DefSectionTpl_REF = config.DefaultSecTemplateId
            };
        }

        /// <summary>
        /// Creates a Valvaria project object from config
        /// </summary>
        /// <param name="context">import config containing the necessary information</param>
        /// <returns>a new project object</returns>
        protected virtual PROJECT CreateProject(DataExchangeContext context)
        {
            // Config and model are both read from the context, so both must have been set before
            // this call.
            var config = context.GetConfig<DataExchangeImportConfig>();
            var model = context.GetValvariaModel<ValvariaModelImport>();
            var project = new PROJECT
            {
                PRJ_PK = ObjectCreator?.ProjectId ?? (config.ProjectId != Guid.Empty ? config.ProjectId : Guid.NewGuid()),
                PRJ_Key = config.DatabaseConnection.WcuserKey.Substring(0, Math.Min(100, config.DatabaseConnection.WcuserKey.Length)),
                PRJ_Type = config.DefaultProjectType,
                PRJ_Owner = config.DefaultProjectOwner,
                PRJ_Description = Translation.Txt(CLASS_NAME, "PrpImportStandard", "ValvaRia Import in {0} Standard", config.SchemaType),
                PRJ_MetaDatabaseType = config.DatabaseConnection.WcmetaDbType.ToString(),
                PRJ_MetaAuthentication = TypeConverter.GetAuthenticationType(config.DatabaseConnection.WcmetaAutentication),
                PRJ_MetaDatabase = config.DatabaseConnection.WcmetaDatabase,
                PRJ_MetaUser = config.DatabaseConnection.WcmetaUsername,
                PRJ_MetaPassword = config.DatabaseConnection.WcmetaPassword,
                PRJ_MetaDatabaseOption = config.DatabaseConnection.WcmetaOptions
            };
            // MSSQL and OLEDB keep the server string whole. The other types split
            // "server\instance", for example "HOST\SID", into PRJ_MetaServerOrPath "HOST" and
            // PRJ_MetaService "SID". A value with no backslash fills only the server part.
            if (config.DatabaseConnection.WcmetaDbType == DatabaseType.MSSQL ||
                config.DatabaseConnection.WcmetaDbType == DatabaseType.OLEDB)
                project.PRJ_MetaServerOrPath = config.DatabaseConnection.WcmetaServer;
            else
            {
                string[] instance_server = config.DatabaseConnection.WcmetaServer.Split('\\');
                if (instance_server.Length > 1)
                    project.PRJ_MetaService = instance_server[1];
                if (instance_server.Length > 0)
                    project.PRJ_MetaServerOrPath = instance_server[0];
            }

            // For Oracle, the user is replaced by the database name. The password is
            // OracleNewProjectPassword when set, otherwise that user name in lower case, and it is
            // stored encrypted with CryptoCoder.
            if (config.DatabaseConnection.WcmetaDbType == DatabaseType.ORACLE) {
                project.PRJ_MetaUser = config.DatabaseConnection.WcmetaDatabase;
                var password = string.IsNullOrWhiteSpace(config.OracleNewProjectPassword)
                    ? project.PRJ_MetaUser.ToLowerInvariant()
                    : config.OracleNewProjectPassword;
            
                var cryptoCoder = new CryptoCoder();
                project.PRJ_MetaPassword = cryptoCoder.EncryptString(password);
            }

            project.PRJ_MetaEncrypted = false;
            // The Guid constructor throws if WorkstationId is not a valid GUID string, which
            // aborts project creation.
            project.PRJ_MetaWorkstation_ID = new Guid(config.WorkstationId);
            project.PRJ_Path = config.ProjectPath;
            project.PRJ_Date = DateTime.Now;
            project.PRJ_Usage = Convert.ToInt32(config.DefaultProjectUsage);
            project.PRJ_Status = Convert.ToInt32(config.DefaultProjectStatus);
            // The model's default section template has priority. Otherwise the VxTemplate string
            // is parsed, and a blank value leaves the reference null.
            if (model.DefaultSecTemplateId != Guid.Empty)
            {
                project.PRJ_DefTemplate_REF = model.DefaultSecTemplateId;
            }
            else
            {
                project.PRJ_DefTemplate_REF = string.IsNullOrWhiteSpace(config.VxTemplate) ? (Guid?)null : new Guid(config.VxTemplate);
            }

            // Country and language come from the default section catalog when it has entries,
            // otherwise from the config defaults.
            var countryLang = this.GetCountry(model.DefaultSecCatalogId, config);
            project.PRJ_Country = countryLang.PRJ_Country;
            project.PRJ_Language = countryLang.PRJ_Language;

            // Side effect: later handlers read the new project ID from the context.
            context.ImportedProjectId = project.PRJ_PK;
            return project;
        }

        /// <summary>
        /// Pairs the country and language that GetCountry returns so CreateProject can copy both
        /// onto the project.
        /// </summary>
        protected struct CountryLanguage
        {
            public string PRJ_Country { get; set; }
            public string PRJ_Language { get; set; }
        }

        /// <summary>
        /// Uses only the first entry of the catalog. An empty or unknown catalog falls back to
        /// DefaultProjectCountry and DefaultProjectLanguage.
        /// </summary>
        protected virtual CountryLanguage GetCountry(Guid catalogGuid, DataExchangeImportConfig config)
        {
            var catalog = TemplateCatalogProvider.GetEntriesForACatalog(catalogGuid, false).FirstOrDefault();
            if (catalog != null)
                return new CountryLanguage { PRJ_Country = catalog.Country, PRJ_Language = catalog.Language };
            else
                return new CountryLanguage { PRJ_Country = config.DefaultProjectCountry, PRJ_Language = config.DefaultProjectLanguage };
        }

        /// <summary>
        /// Guard for derived handlers: throws InvalidOperationException when no Valvaria model is
        /// set.
        /// </summary>
        protected void EnsureValvariaModelNotNull(ValvariaModelImport model)
        {
            var valvariaModel = model ?? throw new InvalidOperationException("There is no valvaria model set.");
        }

        protected virtual void AddMediaToImport(DataExchangeContext context, string inputDirectory, SECOBSMM media)
        {
            var model = context.GetMediaModel<MediaImportModel>();
            // Nothing is queued when there is no media model, the media is null, or the file name
            // is empty or made only of control characters.
            if (model == null ||
                string.IsNullOrEmpty(media?.OMM_FileName) || !media.OMM_FileName.Any(chr => !char.IsControl(chr))) return;
            var file = GetFileFromDirIncludingSubfolders(inputDirectory, media.OMM_FileName);
            var fileExt = Path.GetExtension(file);
            // When is HEADER is the header image. IDs are calculated differently.
            if (fileExt.EqualsCaseLess(".IPF") || fileExt.EqualsCaseLess(".TXT") && media.OMM_FileName.ContainsCaseLess("HEADER"))
            {
                var valvariaModel = context.GetValvariaModel<ValvariaModelImport>();

                var obs = valvariaModel.SectionObservations.FirstOrDefault(secobsobs => secobsobs.OBS_PK == media.OMM_Observation_FK);
                // The observation is looked up by OMM_Observation_FK.
                obs.V_OBS_Scan = true; // image means scan
                // Finds the section key through the observation's inspection, joining
                // INS_Section_FK to OBJ_PK. The target path then becomes that key plus a new Guid,
                // such as "S100_<guid>", so header images get distinct names.
                var objKey = valvariaModel.SectionInspections.Where(insp => insp.INS_PK == obs.OBS_Inspection_FK).Join(valvariaModel.Sections, secinsp => secinsp.INS_Section_FK, sec => sec.OBJ_PK, (secinsp, sec) => sec.OBJ_Key).FirstOrDefault();
                media.OMM_FilePath = $"{objKey}_{Guid.NewGuid()}";
            }

            // Entries are keyed by OMM_PK, so each media record maps to one file.
            model.SectionMedias.Add(media.OMM_PK, new MediaImportFileModel { InputFile = file, Type = media.OMM_Type, FilePath = media.OMM_FilePath });
        }

        protected virtual void AddMediaToImport(MediaImportModel model, string inputDirectory, NODOBSMM media)
        {
            // Same filtering as the section overload, but with no header-image handling. The
            // stored target path is OMM_FilePath unchanged.
            if (model == null || string.IsNullOrEmpty(media?.OMM_FileName) || !media.OMM_FileName.Any(chr => !char.IsControl(chr))) return;
            var file = GetFileFromDirIncludingSubfolders(inputDirectory, media.OMM_FileName);
            model.NodeMedias.Add(media.OMM_PK,
                new MediaImportFileModel { InputFile = file, Type = media.OMM_Type, FilePath = media.OMM_FilePath });
        }

        protected virtual void AddMediaToImport(MediaImportModel model, string inputDirectory, DOCU media)
        {
            if (model == null || string.IsNullOrEmpty(media?.DOC_FileName) || !media.DOC_FileName.Any(chr => !char.IsControl(chr))) return;
            var file = GetFileFromDirIncludingSubfolders(inputDirectory, media.DOC_FileName);
            // Documents are keyed by DOC_PK and keep DOC_FileType and DOC_FilePath.
            model.Documents.Add(media.DOC_PK, new MediaImportFileModel { InputFile = file, Type = media.DOC_FileType, FilePath = media.DOC_FilePath });
        }

        protected virtual void AddMediaToImport(MediaImportModel model, string inputDirectory, string filename)
        {
            // This overload does not check the name. Each call gets a new Guid key, so the same
            // file name can be added twice. The target path is the given file name.
            if (model == null) return;
            var file = GetFileFromDirIncludingSubfolders(inputDirectory, filename);
            model.Documents.Add(Guid.NewGuid(), new MediaImportFileModel { InputFile = file, FilePath = filename });
        }

        private string GetFileFromDirIncludingSubfolders(string inputDir, string fileName)
        {
            // When the search finds nothing, the original name is returned so the caller still has
            // a path to record.
            return GetFileFromDirRecursively(inputDir, fileName) ?? fileName;
        }

        /// <summary>
        /// Fully recursive method of searching in all subfolders 
        /// </summary>
        /// <param name="inputDir"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private string GetFileFromDirRecursively(string inputDir, string fileName)
        {
            // A direct hit in inputDir, including a relative subpath inside fileName, is returned
            // at once.
            var file = Path.Combine(inputDir, fileName);
            if (File.Exists(file))
            {
                return file;
            }
            // When neither inputDir nor the file's own folder exists, only the bare file name is
            // returned. For example, a missing "C:\in" with "pics\a.jpg" gives "a.jpg".
            if (!Directory.Exists(Path.GetDirectoryName(file)) && !Directory.Exists(inputDir))
            {
                return Path.GetFileName(file);
            }

            // When inputDir is missing but the file's folder exists, the name comes back
            // unchanged.
            if (!Directory.Exists(inputDir))
                return fileName;

            // Searches the immediate subfolders one by one, recursing into each. The first match
            // found wins. Subfolders always exist, so recursive calls return either a path or
            // null.
            var subDirs = Directory.GetDirectories(inputDir, "*", SearchOption.TopDirectoryOnly);
            foreach (var subDir in subDirs)
            {
                try
                {
                    var existingFile = GetFileFromDirRecursively(subDir, fileName);
                    if (existingFile != null) return existingFile;
                }
                catch //in sub dirs no rights might exist or other minor errors, but this does not disturb the function
                {
                    // ignored
                }
            }
            // Null means not found in this branch, and the caller moves on to the next sibling
            // folder.
            return null;
        }
    }
}
