/*
 * Before a merge, calls the backup routine on the new project's path, but only when merging into
 * an existing project whose user database is not SQL Server.
 */
using Valvaria.Merger.ProjectPreMerge;
using Valvaria.Project.Connection;

namespace Valvaria.Merger.App.Database
{
    class BackupDatabaseAction : IPreMergeAction
    {
        public void PerformAction(Configuration.MergerConfiguration configuration)
        {
            // The out result is discarded and null is passed as the third argument.
            if (configuration.NewProject.Target == Configuration.MergerTarget.ExistingProject && configuration.NewProject.UserDbAddress.Type != DatabaseType.SqlServer)
                ValvaRia.Backup.BackupDatabase.MakeBackup(configuration.NewProject.Path, out _, null, ValvaRia.Backup.DBBackupType.MERGER);
        }
    }
}
