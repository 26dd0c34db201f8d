/*
 * Answers questions about an existing project picked as the target of a shape-file import, and
 * builds the import config for it. Each method finds the PROJDIR row by key in the system
 * database, opens that project directory's WCUSER database through ProjectDir and UserDatabase,
 * and reads the first PROJECT row and, where needed, JOB rows. The config combines those rows,
 * settings carried over from the base config and the view model's choices. It also adds connection
 * properties and autonaming formats read from the project's schema file. Nothing is cached, so
 * every call repeats the lookup.
 */
using System;
using System.IO;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.Data.DataExchange;
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles;
using TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesImport.StepImportShapes;

namespace TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesImport
{
    internal class ImportToGisProjectHelper
    {
        /// <summary>
        /// Returns false when no project id is given or no project is open. Otherwise it compares
        /// the open project's PRJ_PK with the first PROJECT row of the selected directory's
        /// database.
        /// </summary>
        internal static bool IsActiveProject(Guid? existingProjectForImport)
        {
            if (!existingProjectForImport.HasValue || WCProject.CurrentProject == null)
            {
                return false;
            }

            var projDir =
                TORLATIXCommon.Application.Environment.SystemDatabase.Entity.PROJDIR.FirstOrDefault(x => x.PDIR_PK == existingProjectForImport);
            var projDirConn = new ProjectDir(projDir).GetConnection();

            // The context is disposed when the block exits, so each query runs to a single value
            // with First before leaving the block.
            using (var commContext = new UserDatabase(new DataConnector(new DataConnector(projDirConn), "WCUSER", true), false))
            {
                // First throws InvalidOperationException if the PROJECT table is empty, so an
                // empty project database raises an error instead of returning false.
                return WCProject.CurrentProject.ThisProject.PRJ_PK == commContext.Entity.PROJECT.Select(x => x.PRJ_PK).First();
            }
        }

        internal static string GetProjectPath(Guid projDirId)
        {
            var projDir = TORLATIXCommon.Application.Environment.SystemDatabase.Entity.PROJDIR.FirstOrDefault(x => x.PDIR_PK == projDirId);
            var projDirConn = new ProjectDir(projDir).GetConnection();

            using (var commContext = new UserDatabase(new DataConnector(new DataConnector(projDirConn), "WCUSER", true), false))
            {
                // Only the first PROJECT row is read, so a project database is treated as holding
                // a single project.
                return commContext.Entity.PROJECT.Select(x => x.PRJ_Path).First();
            }
        }

        internal static Guid GetDefaultSectionTemplate(Guid projDirId)
        {
            var projDir = TORLATIXCommon.Application.Environment.SystemDatabase.Entity.PROJDIR.FirstOrDefault(x => x.PDIR_PK == projDirId);
            var projDirConn = new ProjectDir(projDir).GetConnection();

            using (var commContext = new UserDatabase(new DataConnector(new DataConnector(projDirConn), "WCUSER", true), false))
            {
                var projectForImport = commContext.Entity.PROJECT.First();

                // Takes the section template of the first job whose type is "TVI". When no such
                // job exists or its reference is null, ?? turns the result into Guid.Empty, which
                // callers get as "no default".
                return commContext.Entity.JOB.Where(x => x.JOB_Type == "TVI").Select(x => x.JOB_DefSectionTpl_REF)
                           .FirstOrDefault() ?? Guid.Empty;
            }
        }

        internal static DataExchangeImportShapeFilesConfig PrepareConfingForImportToPoject(ConfigInfo baseConfig, ImportFromShapeViewModel viewModel)
        {
            // ExistingProjectForImport must have a value here, because .Value on an empty nullable
            // throws InvalidOperationException.
            var projDir = TORLATIXCommon.Application.Environment.SystemDatabase.Entity.PROJDIR.FirstOrDefault(x => x.PDIR_PK == viewModel.ExistingProjectForImport.Value);
            var projectDir = new ProjectDir(projDir);
            var projDirConn = projectDir.GetConnection();

            using (var commContext = new UserDatabase(new DataConnector(new DataConnector(projDirConn), "WCUSER", true), false))
            {
                var projectForImport = commContext.Entity.PROJECT.First();
                // Takes the first JOB of any type, unlike GetDefaultSectionTemplate, which filters
                // on "TVI". Each null default reference below becomes Guid.Empty.
                var jobForImport = commContext.Entity.JOB.First();

                // MappingRelations keeps only the files selected for import, keyed by file name.
                // ToDictionary throws ArgumentException if two selected entries share a FileName.
                // CanConvert is taken from the subscription check for the ShapeConversion module.
                var existImportConfig = new DataExchangeImportShapeFilesConfig()
                {
                    ProjectName = projectForImport.PRJ_Key,
                    ProjectRootCatalog = projectForImport.PRJ_Path,
                    DefaultSecCatalogId = jobForImport.JOB_DefSectionCat_REF ?? Guid.Empty,
                    DefaultSecTemplateId = jobForImport.JOB_DefSectionTpl_REF ?? Guid.Empty,
                    DefaultLatCatalogId = jobForImport.JOB_DefLateralCat_REF ?? Guid.Empty,
                    DefaultLatTemplateId = jobForImport.JOB_DefLateralTpl_REF ?? Guid.Empty,
                    DefaultNodCatalogId = jobForImport.JOB_DefNodeCat_REF ?? Guid.Empty,
                    DefaultNodTemplateId = jobForImport.JOB_DefNodeTpl_REF ?? Guid.Empty,
                    DefaultProjectType = "PUB",
                    DatabaseConnection = PrepareDbConnection(projectDir.Data, projectForImport),
                    AutoNamingModel = LoadAutonamingModel(projectForImport),
                    WorkstationId = baseConfig.WorkstationId,
                    DefaultProjectOwner = baseConfig.DefaultProjectOwner,
                    ImportSchemaFile = baseConfig.ImportSchemaFile,

                    MappingRelations = viewModel.ImportShapeModel.MappingRelations.Where(f => f.IsSelectedToImport)
                                                .ToDictionary(f => f.FileName, f => f.SelectedMapping),
                    ImportSourceDirectory = viewModel.ImportShapeModel.SourceDirectory,
                    MappingDirectory = ImportFromShapeViewModel.MappingConfigPath,
                    ImportToExistingProject = viewModel.ExistingProjectForImport.Value,
                    RecalculateShapes = viewModel.RecalculateShapes,
                    SnapSectionsToNodes = viewModel.SnapSectionsToNodes,
                    Validated = viewModel.ImportShapeModel.ValidateDataBeforeImport,
                    ConvertDataValues = viewModel.ImportShapeModel.ConvertDataValues,
                    CanConvert = ValvaRiaCommon.Application.Environment.CheckSubscriptionValid(Modules.ShapeConversion),
                    IncludeSubfolders = viewModel.ImportShapeModel.IncludeSubfolders,
                    ImportFromGeoDB = viewModel.ImportFromGeoDb,
                };

                return existImportConfig;
            }
        }

        /// <summary>
        /// Reads the project.vx file in the project's root folder and copies its four autonaming
        /// format values into the model used for naming imported objects.
        /// </summary>
        private static AutoNamingFormatsModel LoadAutonamingModel(PROJECT project)
        {
            var projSchemaPath = Path.Combine(project.PRJ_Path, "project.vx");
            var wcFileSchema = WCFile.LoadFromFile(projSchemaPath);

            return new AutoNamingFormatsModel()
            {
                AutoNamingFormat = wcFileSchema.WCProject.AutonamingFormat,
                NodeCustomKey = wcFileSchema.WCProject.AutonamingCustomNodeFormat,
                SectionCustomKey = wcFileSchema.WCProject.AutonamingCustomSectionFormat,
                SectionCustomAssetNumber = wcFileSchema.WCProject.AutonamingCustomSectionAssetNumberFormat,
            };
        }

        /// <summary>
        /// Builds connection settings for two databases. The WCUSER settings come from the PROJDIR
        /// row and the WCMETA settings from the PROJECT row's meta fields, and both use the project
        /// path. Casting .Value on a null authentication field throws. The meta key is the project
        /// key plus "_Meta", so key "P1" gives "P1_Meta".
        /// </summary>
        private static DbConnectionProperties PrepareDbConnection(PROJDIR projDir, PROJECT project)
        {
            return new DbConnectionProperties
            {
                // WCUSER properties
                WcuserAutentication = (AuthenticationType)projDir.PDIR_Authentication.Value,
                WcuserDatabase = projDir.PDIR_Database,
                WcuserDbType = TypeConverter.SetDbType(projDir.PDIR_DatabaseType),
                WcuserServer = projDir.PDIR_ServerOrPath,
                WcuserUsername = projDir.PDIR_User,
                WcuserPassword = projDir.PDIR_Password,
                WcuserKey = projDir.PDIR_Key,
                WcuserPath = project.PRJ_Path,

                // WCMETA properties
                WcmetaAutentication = (AuthenticationType)project.PRJ_MetaAuthentication.Value,
                WcmetaDatabase = project.PRJ_MetaDatabase,
                WcmetaDbType = TypeConverter.SetDbType(project.PRJ_MetaDatabaseType),
                WcmetaKey = $"{project.PRJ_Key}_Meta",
                WcmetaPath = project.PRJ_Path,
                WcmetaServer = project.PRJ_MetaServerOrPath,
                WcmetaUsername = project.PRJ_MetaUser,
                WcmetaPassword = project.PRJ_MetaPassword,
            };
        }
    }
}
