/*
 * Copies the user-defined records held in a global WCUSER database under the resources folder into
 * the local user database named by the import configuration. HandleRequestInternal opens both
 * databases and copies variants, columns, lists, symbols and classifications in that order. Each
 * table is moved the same way: the rows are detached from the source and added to the destination.
 * Everything is then written with one save at the end. When no global database file exists, the
 * handler logs a warning and returns without copying anything.
 */
using System.IO;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using static TORLATIX.ValvaRia.Database.TORLATIXCommon.Application;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Base.Database;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers
{
    public class UpdateUserDistributedDataHandler : DataExchangeHandler
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers.UpdateUserDistributedDataHandler";

        protected override string StatusText => Translation.Txt(CLASS_NAME, "UpdateUserDistributedDataHandler_StatusText", "Data Distributed into db");

        public UpdateUserDistributedDataHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // Both connections sit in using blocks, so the local one is still disposed when the
            // global one is null; a using over a null value does nothing on disposal.
            using (var local = CreateLocalUserConnection(context.GetConfig<DataExchangeImportConfig>().DatabaseConnection))
            using (var global = CreateGlobalUserConnection())
            {
                if (global == null)
                {
                    context.LogWarning(Translation.Txt(CLASS_NAME, "GlobalUserDatabaseIsEmpty", "Unable to access a global WCUSER"));
                    return;
                }

                DistributeUserListVariant(local, global);
                DistributeUserColumns(local, global);
                DistributeUserLists(local, global);
                DistributeUserSymbols(local, global);
                DistributeUserClassifications(local, global);

                // This is the single save after all five copies. The added entities are only
                // written here, so nothing reaches the local database if an earlier step throws.
                local.Entity.SaveChanges(false);
            }
        }

        private static void DistributeUserClassifications(UserDatabase destination, UserDatabase source)
        {
            // ToList loads every row first, so the loop does not enumerate the source set while
            // entities are being detached from it. Detaching is needed because an entity tracked
            // by the source context cannot be added to another context; once detached, AddObject
            // marks it as a new row in the destination.
            var userClassifications = source.Entity.USRCLASS.ToList();
            foreach (var classification in userClassifications)
            {
                source.Entity.Detach(classification);
                destination.Entity.USRCLASS.AddObject(classification);
            }
        }

        private static void DistributeUserSymbols(UserDatabase destination, UserDatabase source)
        {
            var userSymbols = source.Entity.USRSYMBOL.ToList();
            foreach (var classification in userSymbols)
            {
                source.Entity.Detach(classification);
                destination.Entity.USRSYMBOL.AddObject(classification);
            }
        }

        private static void DistributeUserLists(UserDatabase destination, UserDatabase source)
        {
            var userLists = source.Entity.USRLIST.ToList();
            foreach (var userList in userLists)
            {
                source.Entity.Detach(userList);
                destination.Entity.USRLIST.AddObject(userList);
            }
        }

        private static void DistributeUserColumns(UserDatabase destination, UserDatabase source)
        {
            var userCols = source.Entity.USRCOL.ToList();
            foreach (var userList in userCols)
            {
                source.Entity.Detach(userList);
                destination.Entity.USRCOL.AddObject(userList);
            }
        }

        private static void DistributeUserListVariant(UserDatabase destination, UserDatabase source)
        {
            var variants = source.Entity.USRVAR.ToList();
            foreach (var variant in variants)
            {
                source.Entity.Detach(variant);
                destination.Entity.USRVAR.AddObject(variant);
            }
        }

        /// <summary>
        /// Looks for WCUSER.db3 as SQLite first and falls back to WCUSER.sdf as SQL CE. Returns
        /// null when neither file exists in the sqlCE resource folder, which the caller treats as
        /// having no global data.
        /// </summary>
        private static UserDatabase CreateGlobalUserConnection()
        {
            var type = DatabaseType.Sqlite;
            var filePath = Path.Combine(Environment.ResourcesPath, "sqlCE", "WCUSER.db3");
            if (!File.Exists(filePath))
            {
                filePath = Path.Combine(Environment.ResourcesPath, "sqlCE", "WCUSER.sdf");
                if (!File.Exists(filePath)) return null;
                type = DatabaseType.SqlCe;
            }

            return new UserDatabase(
                new DataConnector(new DataConnector(type, Path.GetDirectoryName(filePath), Path.GetFileName(filePath), null, null, false, false, null),
                    "WCUSER", true), false);
        }

        private static UserDatabase CreateLocalUserConnection(DbConnectionProperties databaseConnection)
        {
            // The local user database connection is derived from the import's database connection
            // by SetUserDataConnectorInfo; the freshly created ConnectionInfo serves only as its
            // input.
            var createDatabase = new CreateDatabase();
            ConnectionInfo userConnectionInfo = new ConnectionInfo();
            userConnectionInfo = createDatabase.SetUserDataConnectorInfo(userConnectionInfo, databaseConnection);

            return new UserDatabase(new DataConnector(new DataConnector(userConnectionInfo), "WCUSER", true), false);
        }
    }
}
