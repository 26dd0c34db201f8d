/*
 * Internal contract that reads data for a FileName using ConfigInfo, connection properties and an
 * ErrorLogger.
 */
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;

namespace TORLATIX.ValvaRia.DataExchange.Interface
{
    internal interface IReadDataFromDatabase
    {
        void Read(FileName fileName, ConfigInfo configInfo, DbConnectionProperties dbConnectionProperties, ErrorLogger errorLogger);
    }
}
