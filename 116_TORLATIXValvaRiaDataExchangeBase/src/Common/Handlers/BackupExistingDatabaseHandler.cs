/*
 * Makes a backup of the database at the configured WcuserPath, labelled "GIS Import", as one
 * handler step. If IsBackupOk rejects the result, the step stops with an exception carrying the
 * backup message; otherwise it logs that same message as information.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System;
using static ValvaRia.Backup.BackupDatabase;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers
{
    public class BackupExistingDatabaseHandler : DataExchangeHandler
    {
        protected const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers.BackupExistingDatabaseHandler";
        private DataExchangeImportConfig _configInfo;

        public BackupExistingDatabaseHandler(DataExchangeHandler successor)
            : base(successor)
        { }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // Both fields are set before BackupDB runs, because BackupDB reads _configInfo and
            // logs through _context.
            _configInfo = context.GetConfig<DataExchangeImportConfig>();
            _context = context;

            BackupDB();
        }

        private void BackupDB()
        {
            string backupResult;
            if (!IsBackupOk(global::ValvaRia.Backup.BackupDatabase.MakeBackup(_configInfo.DatabaseConnection.WcuserPath, out backupResult, null, "GIS Import")))
            {
                throw new Exception(backupResult);
            }
            _context.LogInfo(backupResult);
        }
    }
}
