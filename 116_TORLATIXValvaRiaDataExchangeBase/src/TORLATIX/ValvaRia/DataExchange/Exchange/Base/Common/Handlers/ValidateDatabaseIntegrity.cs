/*
 * Chain handler that runs an integrity check on the user database named by the connection in the
 * context's export config.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Base.Common.Handlers
{
    public class ValidateDatabaseIntegrity : DataExchangeHandler
    {
        private ExportDatabaseProvider _databaseProvider;

        public ValidateDatabaseIntegrity(DataExchangeHandler successor,
            ExportDatabaseProvider exportDatabaseProvider) : base(successor)
        {
            _databaseProvider = exportDatabaseProvider;
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // A user database is opened just for this check and disposed when the check ends, even
            // if CheckDbIntegrity throws.
            using (var db = _databaseProvider.CreateUserDatabase(context.GetConfig<DataExchangeExportConfig>().DatabaseConnection))
            {
                // The findings (broken constraints, a failed integrity check) are logged, not thrown.
                if (!db.CheckDbIntegrity(out var errMsg, throwError: false))
                {
                    context.LogWarning(errMsg);
                }
            }
        }
    }
}
