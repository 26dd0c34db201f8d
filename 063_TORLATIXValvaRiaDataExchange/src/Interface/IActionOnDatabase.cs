/*
 * Contract for three database actions: creating a user database, creating a meta database, and
 * adding a connected database. Each action takes ConfigInfo and DbConnectionProperties, and only
 * the last one also takes a FileName.
 */
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;

namespace TORLATIX.ValvaRia.DataExchange.Interface
{
    public interface IActionOnDatabase
    {
        void RunCreateUserDatabase(ConfigInfo configInfo, DbConnectionProperties dbSettings);

        void RunCreateMetaDatabase(ConfigInfo configInfo, DbConnectionProperties dbSettings);

        void RunAddConnectDatabase(ConfigInfo configInfo, FileName fileName, DbConnectionProperties dbSettings);
    }
}
