using System.Collections.Generic;
using System.IO;
using Ionic.Zip;

namespace TORLATIX.ValvaRia.RestoreSettings
{
    /// <summary>
    /// VX's settings backup and restore: which of the data root's files a backup holds, a restore
    /// request that names the backup to apply, and the restore itself, applied at the next start
    /// before the configuration is read (the request file in the data root names the backup).
    /// </summary>
    public class RestoreSettingsService
    {
        /// <summary>The request file in the data root; its text is the path of the backup to restore.</summary>
        public const string RequestFileName = "RestoreSettings.request";

        private readonly string _dataRoot;
        private readonly string _fileName;

        public RestoreSettingsService(string dataRoot, string fileName)
        {
            _dataRoot = dataRoot;
            _fileName = fileName;
        }

        private string RequestFile => Path.Combine(_dataRoot, RequestFileName);

        /// <summary>The files and folders a backup holds: VX's configuration folder (Program.config and the other settings files).</summary>
        public IEnumerable<string> GetAllBackupItems()
        {
            yield return Path.Combine(_dataRoot, "ValvaRiaVX", "Config");
        }

        /// <summary>Asks for the backup to be restored at the next start; false when it does not exist.</summary>
        public bool CreateRestoreBackupRequest()
        {
            if (string.IsNullOrWhiteSpace(_fileName) || !File.Exists(_fileName))
                return false;
            File.WriteAllText(RequestFile, Path.GetFullPath(_fileName));
            return true;
        }

        /// <summary>
        /// Applies a requested backup: its files go back to their places under the data root
        /// (overwriting the current ones) and the request is removed. True when a backup was restored.
        /// </summary>
        public bool RestoreBackup()
        {
            if (!File.Exists(RequestFile))
                return false;
            string backup = File.ReadAllText(RequestFile).Trim();
            File.Delete(RequestFile);
            if (!File.Exists(backup))
                return false;
            using (var zip = ZipFile.Read(backup))
            {
                foreach (ZipEntry entry in zip)
                {
                    // The project list (PROJDIR) is data of the system database, not a file.
                    if (entry.IsDirectory || entry.FileName == "PROJDIR")
                        continue;
                    entry.Extract(_dataRoot, ExtractExistingFileAction.OverwriteSilently);
                }
            }
            return true;
        }
    }
}
