/*
 * Makes and manages folder copies of a project's "DB" folder. MakeBackup copies the top-level
 * files of that folder into a new folder, by default under "Misc\Backup", named "DB", a timestamp
 * and a translated backup-type label. It returns that path, or an empty string when there is
 * nothing to copy. IsBackupOk can then check that result, and RemoveOldBackups prunes those
 * timestamped folders. The IsFileLocalDB and IsAllFilesLocalDB checks tell whether every file in
 * "DB" has one of the local database extensions.
 */
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using System;
using System.IO;
using System.Linq;

namespace ValvaRia.Backup
{
    public static class BackupDatabase
    {
        private const string PROJECT_SUBDIR_DB = "DB";

        private const string PROJECT_SUBDIR_MISC_BACKUP = @"Misc\Backup";

        private const string CLASS_NAME = "TORLATIX.ValvaRia.Database.DatabaseBackupHelper";

        /// <summary>
        /// Returns the backup folder path and sets message to a translated result text. Only files
        /// directly in "DB" are copied, not subfolders. File.Copy does not overwrite, so an
        /// existing file of the same name in the target throws. A non-null backupPathFinal is used
        /// as given, apart from the last-segment cleanup.
        /// </summary>
        public static string MakeBackup(string projectPath, out string message, string backupPathFinal = null, string backupType = "")
        {
            message = string.Empty;

            var sourceDir = Path.Combine(projectPath, PROJECT_SUBDIR_DB);
            if (!Directory.Exists(sourceDir))
            {
                message = Translation.Msg(CLASS_NAME, "DbBackupWrongPath", "Backup for database failed, database folder {0} does not exist", sourceDir);
                // The empty return is the failure signal that IsBackupOk later sees as a missing
                // folder.
                return string.Empty;
            }

            if (null == backupPathFinal)
            {
                var backupPathHelper = Path.Combine(projectPath, PROJECT_SUBDIR_MISC_BACKUP);
                var subFolder = BackupFolder(backupType);
                backupPathFinal = Path.Combine(backupPathHelper, subFolder);
            }

            // Only the last path segment is cleaned, so a caller-supplied parent path must already
            // be valid.
            backupPathFinal = ReplaceInvalidCharsInFilename(backupPathFinal);
            // CreateDirectory also builds any missing parent folders, such as "Misc\Backup" on a
            // first run.
            Directory.CreateDirectory(backupPathFinal);

            foreach (var filePath in Directory.GetFiles(sourceDir))
            {
                var fileName = Path.GetFileName(filePath);
                File.Copy(filePath, Path.Combine(backupPathFinal, fileName));
            }

            message = Translation.Msg(CLASS_NAME, "db_backup_ok", "Backup for database created in folder : {0}", backupPathFinal);

            return backupPathFinal;

            string ReplaceInvalidCharsInFilename(string fullPath)
            {
                var filename = Path.GetFileName(fullPath);
                // Each invalid filename character splits the name and is replaced by "_". For
                // example, "a:b" splits into "a" and "b" and becomes "a_b".
                return Path.Combine(Path.GetDirectoryName(fullPath), string.Join("_", filename.Split(Path.GetInvalidFileNameChars())));
            }
        }

        public static bool IsFileLocalDB(string filePath)
        {
            var extension = Path.GetExtension(filePath);
            // The comparison is case-sensitive, so ".DB3" is rejected. A path with no extension
            // yields "" and also returns false.
            if (extension == DBExtensionType.SQLite || extension == DBExtensionType.SQLce) return true;
            
            return false;
        }

        public static bool IsAllFilesLocalDB(string projectPath)
        {
            var sourceDir = Path.Combine(projectPath, PROJECT_SUBDIR_DB);
            if (!Directory.Exists(sourceDir)) return false;

            // A "DB" folder with no files passes, because All is true on an empty sequence.
            return Directory.GetFiles(sourceDir).All(x => IsFileLocalDB(x));
        }

        public static bool IsBackupOk(string backupPath)
        {
            // The check is only whether the folder exists, not whether any files were copied.
            return Directory.Exists(backupPath);
        }

        private static string BackupFolder(string backupType)
        {
            var backupTypeFormatted = GetFolderNameFromBackupType(backupType);
            if (!string.IsNullOrEmpty(backupTypeFormatted))
            {
                backupTypeFormatted = " " + backupTypeFormatted;
            }
            // A manual backup gives "DB", then fourteen digits from yyyyMMddHHmmss, then a space
            // and the translated "Manual" label. An undefined type drops both the space and the
            // label.
            return string.Format("DB{0:yyyyMMddHHmmss}{1}", DateTime.Now, backupTypeFormatted);
        }

        private static string GetFolderNameFromBackupType(string backupType)
        {
            // A null or unknown backupType falls through to default and yields no label.
            switch (backupType)
            {
                case DBBackupType.MERGER:
                    return Translation.Txt(CLASS_NAME, "backup_type_merger", DBBackupType.MERGER);
                case DBBackupType.MANUAL:
                    return Translation.Txt(CLASS_NAME, "backup_type_manual", DBBackupType.MANUAL);
                case DBBackupType.GIS_IMPORT:
                    return Translation.Txt(CLASS_NAME, "backup_type_gis_import", DBBackupType.GIS_IMPORT);
                case DBBackupType.WEB_EXPORT:
                    return Translation.Txt(CLASS_NAME, "backup_type_web_export", DBBackupType.WEB_EXPORT);
                case DBBackupType.CONVERTED:
                    return Translation.Txt(CLASS_NAME, "backup_type_converted", DBBackupType.CONVERTED);
                case DBBackupType.DDMS_EXPORT:
                    return Translation.Txt(CLASS_NAME, "backup_type_ddms_export", DBBackupType.DDMS_EXPORT);
                case DBBackupType.MEASUREMENT_3D:
                    return Translation.Txt(CLASS_NAME, "backup_type_3dMeasurement", DBBackupType.MEASUREMENT_3D);
                case DBBackupType.RESTORE:
                    return Translation.Txt(CLASS_NAME, "backup_type_restore", DBBackupType.RESTORE);
                case DBBackupType.WEB:
                    return Translation.Txt(CLASS_NAME, "backup_type_web", DBBackupType.WEB);
                case DBBackupType.FIT_NODES_TO_MEASUREMENTS:
                    return Translation.Txt(CLASS_NAME, "fit_nodes_to_measurements", "Fit Nodes to Measurements");
                case DBBackupType.UNDEFINED:
                default:
                    return "";
            }
        }

        public static void RemoveOldBackups(string projectPath, string searchPatternForBackupFolders, int howManyToKeep)
        {
            var backupPathHelper = Path.Combine(projectPath, PROJECT_SUBDIR_MISC_BACKUP);

            // Names start with "DB" and a fixed-width timestamp, so a descending string sort puts
            // the newest first, and Skip keeps that many. For example, three folders with a keep
            // count of 2 deletes only the oldest. A keep count of zero or less deletes all
            // matches. A missing backup folder makes GetDirectories throw.
            var backupDirsToRemove = Directory.GetDirectories(backupPathHelper, searchPatternForBackupFolders).OrderByDescending(x => x).Skip(howManyToKeep);
            foreach (var dir in backupDirsToRemove)
            {
                try
                {
                    Directory.Delete(dir, true);
                }
                catch (Exception ex)
                {
                    // A failed delete is only logged, so the remaining folders are still tried.
                    Logger.Get(CLASS_NAME, VXComponent.GisDatabase).Warning($"Couldn't remove old db backup. Path: {dir}. Error: {ex}");
                }
            }
        }
    }
}
