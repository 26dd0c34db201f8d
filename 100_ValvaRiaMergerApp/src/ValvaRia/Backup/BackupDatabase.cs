/*
 * Copies a project's DB folder into a time-stamped subfolder under Misc\Backup, but only when
 * every file in DB has the .db3 extension. MakeBackup returns the new folder's path, or an empty
 * string when that check fails and nothing is copied.
 */
using System;
using System.IO;
using System.Linq;
using TORLATIX.Core;
using Microsoft.VisualBasic;

namespace ValvaRia.Backup
{
    public static class BackupDatabase
    {

        private const string CLASS_NAME = "TORLATIX.ValvaRia.Database.DatabaseBackupHelper";

        private const string PROJECT_SUBDIR_DB = @"DB";
        private const string PROJECT_SUBDIR_MISC_BACKUP = @"Misc\Backup";

        public static string MakeBackup(string projectPath)
        {
            string src = Path.Combine(projectPath, PROJECT_SUBDIR_DB);
            string backup = Path.Combine(projectPath, PROJECT_SUBDIR_MISC_BACKUP);
            string output = BackupFolder();
            string dst = Path.Combine(backup, output);

            // Nothing is created unless every file passes. An empty DB folder passes, because All
            // over no files is true, and yields an empty backup folder.
            if (!IsAllFilesLocalDB(projectPath))
            {
                return String.Empty;
            }
            Directory.CreateDirectory(dst);
            foreach (string file in Directory.GetFiles(src))
            {
                string filename = System.IO.Path.GetFileName(file);
                // The timestamp has one-second resolution, so a second backup within the same
                // second targets the same folder, and File.Copy throws because it does not
                // overwrite.
                File.Copy(file, System.IO.Path.Combine(dst, filename));
            }

            return dst;
        }

        public static bool IsAllFilesLocalDB(string projectPath)
        {
            return Directory.GetFiles(Path.Combine(projectPath, PROJECT_SUBDIR_DB)).All(x => IsFileLocalDB(x));
        }

        public static bool IsFileLocalDB(string filePath)
        {
            // The comparison is exact and case-sensitive, so a file ending in .DB3 counts as not
            // local.
            return Path.GetExtension(filePath) == ".db3";
        }

        private static string BackupFolder()
        {
            string txt = TORLATIX.Core.Translation.Txt(CLASS_NAME, "backup_type_merger", "Merger");
            if (!string.IsNullOrEmpty(txt))
            {
                txt = " " + txt;
            }
            // The result is DB, then fourteen timestamp digits, then a space and the translated
            // label; with an empty translation no space is added.
            return $"DB{DateTime.Now.ToString("yyyyMMddHHmmss")}{txt}";
        }

    }
}
