/*
 * Public contract for writing data into a database, taking a file, settings, a logger, config and
 * a useExistingMeta flag.
 */
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;

namespace TORLATIX.ValvaRia.DataExchange.Interface
{
    public interface IWriteDataIntoDatabase
    {
        void Write(FileName filename, DbConnectionProperties dbSettings, ErrorLogger errorLogger, ConfigInfo cInfo, bool useExistingMeta);
    }
}
