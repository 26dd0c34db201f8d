/*
 * Internal contract that returns a bool after preparing data from a file, config, error logger,
 * connection and existingMeta flag.
 */
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;

namespace TORLATIX.ValvaRia.DataExchange.Interface
{
    internal interface IPrepareDataForValvaRiaFormat
    {
        bool GetDataForValvaRiaFormat(FileName fileName, ConfigInfo configInfo, ErrorLogger errorLogger, DbConnectionProperties dbConnection, bool existingMeta);
    }
}
