/*
 * Declares how an export database is obtained from connection properties and a SewerItemType
 * filter, with an optional configuration that defaults to null. It also declares how a user
 * database is created from connection properties.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Extensions;
using TORLATIX.ValvaRia.DataExchange.Common;

namespace TORLATIX.ValvaRia.DataExchange.Base.Infrastructure
{
    public interface IExportDatabaseProvider
    {
        ExportDatabase GetExportDatabase(
            DbConnectionProperties dbConnectionProperties,
            SewerItemType exportDataFilter,
            ConfigInfo configInfo = null);

        UserDatabase CreateUserDatabase(DbConnectionProperties dbConnectionProperties);
    }
}
