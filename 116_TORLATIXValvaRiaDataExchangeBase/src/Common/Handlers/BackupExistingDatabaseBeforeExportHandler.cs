/*
 * Backs up the project database named by the export configuration before an export runs, and stops
 * the handler chain by throwing when the backup cannot be confirmed. HandleRequestInternal first
 * stores the config and the context in fields, because BackupDB reads both and has no parameters.
 */
using System;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.Core.LOGIC;
using System.Data.OleDb;
using System.IO.Ports;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers
{
    public class BackupExistingDatabaseBeforeExportHandler : DataExchangeHandler
    {
        #region Variables declaration

        protected const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers.BackupExistingDatabaseHandler";

        private DataExchangeExportConfig _configInfo;

        #endregion

        #region Constructors

        public BackupExistingDatabaseBeforeExportHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        #endregion

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            _configInfo = context.GetConfig<DataExchangeExportConfig>();
            _context = context;
            BackupDB();
        }

        private void BackupDB()
        {
            DbConnectionProperties connectionInfo = _configInfo.DatabaseConnection;
            string errorMessage;
            // MakeBackup's result is handed straight to IsBackupOk. On failure, the out message
            // becomes the exception text. On success, the same message is logged as info.
            if (!(global::ValvaRia.Backup.BackupDatabase.IsBackupOk(
                global::ValvaRia.Backup.BackupDatabase.MakeBackup(connectionInfo.WcuserPath, out errorMessage, null, "DDMS Export"))))
            {
                throw new Exception(errorMessage);
            }
            _context.LogInfo(errorMessage);
        }
    }
}
