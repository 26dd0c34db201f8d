using TORLATIX.ValvaRia.Database;
using System;

namespace TORLATIX.ValvaRia.DatabaseUpdater.DataMigrations
{
    public interface IDataMigration
    {
        bool ShouldRun(Version dbVersion);
        void Run(UserDatabase database);
    }
}
