/*
 * Makes a file copy of the user database before an export and points the export's database
 * connection at that copy, so later export steps change the copy instead of the original. It acts
 * only when the user database is an Access or SQL CE file. For any other database type it logs a
 * warning and returns, so the export then works on the original data. If the backup fails, the
 * handler throws and the connection settings are left as they were.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.Data;
using System;
using System.IO;
using ValvaRia.Backup;

namespace TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.ExportHandlers
{
    public class HaddmsCreateWorkingDatabaseForExport : DataExchangeHandler
    {
        protected const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.HADDMS.ExportHandlers.HaddmsCreateWorkingDatabaseForExport";
        private DataExchangeExportConfig _configInfo;

        public HaddmsCreateWorkingDatabaseForExport(DataExchangeHandler successor)
            : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            _configInfo = context.GetConfig<DataExchangeExportConfig>();
            // Only these two database types are backed up. Any other type keeps the live
            // connection and only gets a warning, and the handler returns before BackupDB runs.
            if ((_configInfo.DatabaseConnection.WcuserDbType != DatabaseType.MSACCESS) && (_configInfo.DatabaseConnection.WcuserDbType != DatabaseType.SqlCe))
            {
                _context.LogWarning(Translation.Txt(CLASS_NAME, "DbNotBackuped", "Export changes are done on original database. Please use file database to not modify original data."));
                return;
            }
            _context = context;
            BackupDB();
        }

        private void BackupDB()
        {
            // The backup goes into a "DB" subfolder of the export folder.
            string path = Path.Combine(_configInfo.ExportFileName, "DB");
            string message;
            var result = BackupDatabase.MakeBackup(_configInfo.DatabaseConnection.WcuserPath, out message, path, "DDMS Export");
            if (!BackupDatabase.IsBackupOk(result))
            {
                throw new Exception(message);
            }
            // Both the user and meta server settings are moved to the backup path, and only after
            // the backup result is checked. Code that reads this config's connection afterwards
            // uses the copy.
            _configInfo.DatabaseConnection.WcuserServer = path;
            _configInfo.DatabaseConnection.WcmetaServer = path;
        }
    }
}
