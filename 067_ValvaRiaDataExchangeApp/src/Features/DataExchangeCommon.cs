/*
 * Opens an existing project database file and registers it as the application's current user
 * database. `RegisterProject` converts the file and any sibling "_Meta" file, then builds a
 * connection from the file's location. It brings the user schema and then the meta schema up to
 * date and stops at the first update that reports an error. Both databases are then registered in
 * the system database. `PrepareCatalogHelper` picks a catalog for the current project, falling
 * back through the default job and then the inspections, and builds a `CatalogHelper` for it.
 */
namespace ValvaRia.DataExchange.App.Features
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using TORLATIX.Core;
    using TORLATIX.Data;
    using TORLATIX.Data.SQLITE;
    using TORLATIX.ValvaRia;
    using TORLATIX.ValvaRia.Data.EF;
    using TORLATIX.ValvaRia.Database;
    using TORLATIX.ValvaRia.DatabaseUpdater;
    using TORLATIX.ValvaRia.Standards;

    public class DataExchangeCommon
    {
        private const string SqlCeDatabaseExtension = ".sdf";

        /// <summary>
        /// Returns false when either schema update reports an error, and true only after both
        /// databases are registered. For "D:\P\Data\proj.db3" the meta file is
        /// "D:\P\Data\proj_Meta.db3" and the project path becomes "D:\P".
        /// </summary>
        public static bool RegisterProject(string path)
        {
            FileInfo fileInfo = new FileInfo(path);
            // The conversion's progress messages are passed to an empty callback and dropped.
            ConnectionProvider.ConvertVC500Db(path, new Action<string>((t) => { }));

            // Strips the extension from the file name, appends "_Meta" and puts the same extension
            // back, so "proj.sdf" gives "proj_Meta.sdf".
            string pathMeta = Path.Combine(fileInfo.Directory.FullName, $"{fileInfo.Name.Substring(0, fileInfo.Name.Length - fileInfo.Extension.Length)}_Meta{fileInfo.Extension}");
            if (File.Exists(pathMeta))
            {
                ConnectionProvider.ConvertVC500Db(pathMeta, new Action<string>((t) => { }));
            }
            // The directory goes into both `ServerOrPath` and `DataSource`, and the file name with
            // its extension becomes `DatabaseName`.
            ConnectionInfo connectionInfo = new ConnectionInfo(GetDatabaseType(path))
            {
                ServerOrPath = fileInfo.Directory.FullName,
                DatabaseName = fileInfo.Name,
                Authentication = AuthenticationType.NONSECURE,
                UserName = null,
                Password = null,
                DataSource = fileInfo.Directory.FullName
            };

            DataConnector connector = new DataConnector(connectionInfo);
            // The "WCUSER" connector is derived from `connector` before `connector` is closed
            // below. The user database and the final early return use this derived connector.
            var userDbConnector = new DataConnector(connector, "WCUSER", true);

            connector.Close();

            // These static paths on both classes are assigned before the `Update` calls below,
            // copying them from the environment that `Settings.InitializeEnvironment` configured.
            DatabaseInitializer.ProtocolPath = TORLATIXCommon.Application.Environment.ProtocolPath;
            DatabaseInitializer.MasterPath = TORLATIXCommon.Application.Environment.MasterPath;
            DatabaseInitializer.ScriptPath = TORLATIXCommon.Application.Environment.ScriptPath;
            DatabaseInitializer.UpdatePath = TORLATIXCommon.Application.Environment.UpdatePath;
            DatabaseInitializer.SystemDatabase = TORLATIXCommon.Application.Environment.SystemDatabase;
            DatabaseInitializer.SchemaPath = TORLATIXCommon.Application.Environment.SchemaPath;

            DatabaseUpdater.ProtocolPath = TORLATIXCommon.Application.Environment.ProtocolPath;
            DatabaseUpdater.MasterPath = TORLATIXCommon.Application.Environment.MasterPath;
            DatabaseUpdater.ScriptPath = TORLATIXCommon.Application.Environment.ScriptPath;
            DatabaseUpdater.UpdatePath = TORLATIXCommon.Application.Environment.UpdatePath;
            DatabaseUpdater.SystemDatabase = TORLATIXCommon.Application.Environment.SystemDatabase;
            DatabaseUpdater.SchemaPath = TORLATIXCommon.Application.Environment.SchemaPath;

            // A non-null, non-empty return string means the user schema update failed. The out
            // values are not used afterwards.
            string userUpdateError = DatabaseUpdater.Update(connector.InformationEx, TORLATIX.ValvaRia.Data.WCSchemaType.UserDb, out var self, out _);
            if (!string.IsNullOrEmpty(userUpdateError))
            {
                userDbConnector.Close();
                return false;
            }

            UserDatabase userDb = new UserDatabase(userDbConnector, false);

            var prj = userDb.FirstProject();
            // The project path is the parent of the folder that holds the database file.
            prj.Data.PRJ_Path = fileInfo.Directory.Parent.FullName;

            connector.Close();

            userDb.FirstProject().Data.PRJ_Path = fileInfo.Directory.Parent.FullName;

            var metaConnectionInfo = prj.GetMetaConnection();
            // The meta connection keeps the project's settings but is pointed at the database
            // file's own folder, so the meta database is looked up beside the user database.
            metaConnectionInfo.ServerOrPath = fileInfo.Directory.FullName;
            DataConnector metaConnector = new DataConnector(metaConnectionInfo);

            string metaUpdateError = DatabaseUpdater.Update(metaConnector.InformationEx, TORLATIX.ValvaRia.Data.WCSchemaType.MetaDb, out self, out _);
            if (!string.IsNullOrEmpty(metaUpdateError))
            {
                metaConnector.Close();
                return false;
            }

            metaConnector.Close();
            // Receives the meta connector after it has been closed.
            userDb.SetMetaDbInfo(metaConnector);

            // Registration in the system database happens only after both updates succeeded. The
            // environment's `UserDatabase` is replaced last.
            TORLATIXCommon.Application.Environment.SystemDatabase.RegisterUserDb(connectionInfo, "ValvaRia DataExchange tool", true, true);
            TORLATIXCommon.Application.Environment.SystemDatabase.RegisterMetaDb(metaConnectionInfo, "ValvaRia DataExchange tool", true, true);
            TORLATIXCommon.Application.Environment.UserDatabase = userDb;
            return true;
        }

        private static DatabaseType GetDatabaseType(string path)
        {
            // The comparison is case-insensitive, so ".SDF" selects SQLCE. Every other extension,
            // and a path with none, selects SQLite.
            return System.IO.Path.GetExtension(path).ToLower() == SqlCeDatabaseExtension ? DatabaseType.SQLCE : DatabaseType.SQLITE;
        }

        /// <summary>
        /// Turns the project's catalog GUID into its catalog directory and passes that directory's
        /// `CDIR_Key` to the overload below.
        /// </summary>
        public static void PrepareCatalogHelper(bool backgroundLoad = true)
        {
            Guid catalogId = GetProjectCatalog();
            var catDir = WCProject.CurrentProject.SystemDatabase.FindCatalogDirByPK(catalogId);
            PrepareCatalogHelper(catDir.Data.CDIR_Key, backgroundLoad);
        }

        public static void PrepareCatalogHelper(string id, bool backgroundLoad = true)
        {
            // The helper is constructed with the environment's catalog, schema and memo folders,
            // and the new instance is not kept here.
            new CatalogHelper(id, TORLATIXCommon.Application.Environment.CatalogPath, TORLATIXCommon.Application.Environment.SchemaPath, TORLATIXCommon.Application.Environment.MemoPath, backgroundLoad);
        }

        /// <summary>
        /// The first match wins: the default or first job's section catalog, then its node catalog,
        /// then its lateral catalog. After that comes the first non-null catalog among section
        /// inspections with no `INS_Deleted` value, then among such node inspections. `Guid.Empty`
        /// is returned when none is found.
        /// </summary>
        private static Guid GetProjectCatalog()
        {
            WCProject project = TORLATIX.ValvaRia.WCProject.CurrentProject;
            JOB job = project.GetJobDefaultOrFirst();
            if (job != null)
            {
                if (job.JOB_DefSectionCat_REF.HasValue)
                {
                    return job.JOB_DefSectionCat_REF.Value;
                }

                if (job.JOB_DefNodeCat_REF.HasValue)
                {
                    return job.JOB_DefNodeCat_REF.Value;
                }

                if (job.JOB_DefLateralCat_REF.HasValue)
                {
                    return job.JOB_DefLateralCat_REF.Value;
                }
            }

            // `Distinct` runs before the null check, so several inspections sharing one catalog
            // yield a single entry.
            List<Guid?> sectionCats = project.UserDatabase.Entity.SECINSP.Where(t => t.INS_Deleted == null).Select(t => t.INS_Catalog_REF).Distinct().ToList();
            if (sectionCats.Any(t => t.HasValue))
            {
                return sectionCats.FirstOrDefault(t => t.HasValue).Value;
            }

            List<Guid?> nodeCats = project.UserDatabase.Entity.NODINSP.Where(t => t.INS_Deleted == null).Select(t => t.INS_Catalog_REF).Distinct().ToList();
            if (nodeCats.Any(t => t.HasValue))
            {
                return nodeCats.FirstOrDefault(t => t.HasValue).Value;
            }

            return Guid.Empty;
        }
    }
}
