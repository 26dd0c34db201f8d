/*
 * Makes a timestamped database backup before a 3D measurement, first pruning older 3D backups, and
 * logs a warning if no backup path comes back.
 */
using System;
using System.IO;
using TORLATIX.Core.Logs;
using ValvaRia.Backup;

namespace ValvaRia.Measurement3D.VX
{
    internal class BackupHandler
    {
        private string _currentMeasurementBackup;

        private ILogger _logger = Logger.Get<BackupHandler>((VXComponent)3);

        public void Backup(string projectPath, string sectionKey)
        {
            RemoveOldBackups(projectPath);

            string error;
            // Slashes and colons in sectionKey become underscores, so "A/B:C" yields "A_B_C".
            _currentMeasurementBackup = BackupDatabase.MakeBackup(projectPath, out error, Path.Combine(projectPath, "Misc\\Backup", "DB" + DateTime.Now.ToString("yyyyMMddHHmmss") + " 3D " + sectionKey.Replace("/", "_").Replace(":", "_")), "3D Measurement");
            if (string.IsNullOrEmpty(_currentMeasurementBackup))
            {
                _logger.Warning("Couldn't save backup before 3D measurement: " + error);
            }
        }

        private void RemoveOldBackups(string projectPath)
        {
            // The "* 3D *" pattern matches the " 3D " segment that Backup puts in each backup
            // name.
            BackupDatabase.RemoveOldBackups(projectPath, "* 3D *", 10);
        }
    }
}
