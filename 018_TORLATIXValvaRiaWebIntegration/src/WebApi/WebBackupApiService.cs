/*
 * Backs up the local database to the user's web storage and restores it from there. A backup asks
 * message subscribers to write the data into a temporary file, uploads it under a per-machine,
 * per-user key, and then deletes older backups beyond MAX_BACKUPS. A restore fetches a download
 * URL, saves the file inside the configured backup folder, and broadcasts it for the restore to
 * proceed.
 */
namespace TORLATIX.ValvaRia.WebIntegration.WebApi
{
    using global::TORLATIX.Core;
    using global::TORLATIX.Core.Logs;
    using global::TORLATIX.ValvaRia.WebIntegration.Model;
    using global::RestSharp;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Threading;
    using System.Threading.Tasks;

    public class WebBackupApiService : BaseApiService
    {
        private const string CLASS_NAME = nameof(WebBackupApiService);
        private const int MAX_BACKUPS = 50;
        private readonly ILogger _log = Logger.Get<WebBackupApiService>(VXComponent.WebIntegration);
        private readonly StorageApiService _storageApiService;
        private const string VxBackupDirectory = "VxBackup";

        public WebBackupApiService()
        {
            _storageApiService = new StorageApiService();
        }

        /// <summary>
        /// Without overrideBackup the key carries only the day, so one backup per day is kept and a
        /// later run the same day returns early. With overrideBackup it carries the time down to
        /// the second, so every run uploads a new object.
        /// </summary>
        public async Task BackupToWeb(bool overrideBackup = false)
        {
            if (!WebConnector.IsLogged)
            {
                return;
            }

            var dateFormat = overrideBackup ? $"{DateTime.Now:yyyyMMddHHmmss}" : $"{DateTime.Now:yyyyMMdd}";
            var fileKey = $"{VxBackupDirectory}/{Environment.MachineName}-{Environment.UserName}-{dateFormat}.vxbac";
            var prefix = $"{VxBackupDirectory}/";

            // The listing is taken before the upload, so the pruning below never counts the new
            // file.
            var files = _storageApiService.GetUserObjects(prefix);

            if (!overrideBackup)
            {
                var alreadyExists = files.Any(x => x.Key == fileKey);

                if (alreadyExists)
                {
                    return;
                }
            }

            // A subscriber to the message writes the backup into this temporary file. If the file
            // does not exist or is empty afterwards, nothing is uploaded.
            var path = Path.GetTempFileName();

            Messaging.SpreadMessage(this, Messages.AutomatiBackupCreated, path);

            if (!File.Exists(path) || new FileInfo(path).Length == 0)
            {
                File.Delete(path);
                return;
            }

            try
            {
                await _storageApiService.UploadUserFile(path, fileKey, null, CancellationToken.None);

                // Keeps the 50 newest listed keys by modification date and collects the rest. For
                // example, 53 listed backups mark the 3 oldest for deletion in one PUT.
                var oldestBackup = files
                    .Where(o => !string.IsNullOrWhiteSpace(o.Key))
                    .OrderByDescending(x => x.ModifiedDate)
                    .Select(o => o.Key)
                    .Skip(MAX_BACKUPS)
                    .ToList();

                if (!oldestBackup.Any())
                {
                    return;
                }

                PerformPutRequest("Storage/User/Delete", new
                {
                    Keys = oldestBackup
                });
            }
            finally
            {
                // The temporary file is deleted whether the upload and pruning succeed or throw.
                File.Delete(path);
            }
        }

        public IEnumerable<BackupModel> GetBackup()
        {
            var url = "backups";
            return PerformGetRequest<IEnumerable<BackupModel>>(url);
        }

        public void RestoreBackup(BackupModel backup)
        {
            var url = "backup/presigned_url";
            var downloadUrl = PerformPostRequest<string>(url, request =>
            {
                request.AddJsonBody(new { FileName = backup.FileName });
            });

            var filePath = GetBackupFilePath(backup.FileName);

            using (var client = new WebClient())
            {
                // Downloads synchronously and overwrites any existing file of the same name before
                // the restore message is sent.
                client.DownloadFile(downloadUrl, filePath);
            }

            Messaging.SpreadMessage(this, Messages.RestoreDatabaseFileReceived, filePath);
        }

        /// <summary>
        /// Rejects file names that resolve outside the backup folder and returns the combined, not
        /// fully resolved, path.
        /// </summary>
        private static string GetBackupFilePath(string fileName)
        {
            var backupPath = global::TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.BackupPath;
            var filePath = Path.Combine(backupPath, fileName);

            // An empty BackupPath falls back to the current directory.
            var basePath = Path.GetFullPath(string.IsNullOrEmpty(backupPath) ? "." : backupPath);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()) &&
                !basePath.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
            {
                // The trailing separator keeps the prefix check from accepting a sibling folder
                // whose name merely starts with the same text, such as "Backup2" next to "Backup".
                basePath += Path.DirectorySeparatorChar;
            }

            var fullFilePath = Path.GetFullPath(Path.Combine(basePath, fileName));
            // For example, a name such as "..\x.vxbac" resolves to the parent folder, fails this
            // check and throws.
            if (!fullFilePath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException($"Backup file name '{fileName}' resolves outside the backup folder.");
            }

            return filePath;
        }
    }
}
