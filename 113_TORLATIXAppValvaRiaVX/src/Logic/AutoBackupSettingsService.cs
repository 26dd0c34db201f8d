/*
 * Finds a folder for automatic database backups when the service is constructed, and creates the
 * folder if it is missing. UpdateAutoBackupState then reads the backup settings. When backups are
 * on, it prunes old .vxbac files and may write a new backup into that folder. If the folder could
 * not be resolved or created, no backup is attempted and the method reports failure.
 */
using System;
using System.IO;
using System.Linq;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.App.ValvaRia.VX.LOGIC;

public class AutoBackupSettingsService
{
    /// <summary>
    /// Stays null when directory creation fails, which makes UpdateAutoBackupState return false
    /// while backups are enabled.
    /// </summary>
    private string _path;

    private readonly ILogger _logger = Logger.Get<AutoBackupSettingsService>();

    public AutoBackupSettingsService()
    {
        string path = TORLATIXCommon.Application.Configuration.GetFirstSettingString("GeneralSettings_AutoBackupFolderPath", "");
        if (string.IsNullOrEmpty(path))
        {
            path = TORLATIXCommon.Application.Environment.AutoBackupPath;
        }

        if (!Directory.Exists(path))
        {
            try
            {
                Directory.CreateDirectory(path);
            }
            catch (Exception ex)
            {
                _logger.Exception(ex, "Cannot create backup directory");
                return;
            }
        }

        _path = path;
    }

    public bool UpdateAutoBackupState()
    {
        // The setting defaults to enabled. The method returns true when backups are disabled, and
        // also when no backup is due.
        if (TORLATIXCommon.Application.Configuration.GetFirstSettingBool("GeneralSettings_AutoBackup", def: true))
        {
            if (string.IsNullOrEmpty(_path))
            {
                return false;
            }

            BackupIntervalType type = TORLATIXCommon.Application.Configuration.GetFirstSettingString("GeneralSettings_AutoBackupIntervalType", "").ToEnum<BackupIntervalType>();
            // Pruning runs before the new file is written, so the count limit leaves room for the
            // backup about to be created.
            RemoveOldBackups();
            string name = GetBackupFileName(type);
            // Launch names include the time down to seconds, so every call writes a new file.
            // Daily names hold only the date, so a second call on the same day finds the file and
            // skips. Any other interval type writes nothing.
            if (type == BackupIntervalType.Launch || (type == BackupIntervalType.Daily && !File.Exists(name)))
            {
                return new BackupSettingsService(TORLATIXCommon.Application.Environment.DataRoot, name).CreateBackup(TORLATIXCommon.Application.Environment.SystemDatabase);
            }
        }

        return true;
    }

    private string GetBackupFileName(BackupIntervalType backupType)
    {
        string path = _path;
        if (!path.EndsWith("\\"))
        {
            path += "\\";
        }

        string format = ((backupType == BackupIntervalType.Launch) ? "dd-MM-yy_HH-mm-ss" : "dd-MM-yy");
        return path + DateTime.Now.ToString(format) + ".vxbac";
    }

    private void RemoveOldBackups()
    {
        int backupsCount = TORLATIXCommon.Application.Configuration.GetFirstSettingInt("GeneralSettings_AutoBackupFilesCount", 0);
        // A setting of zero or less falls back to 50. With a limit of 5 and five existing backups,
        // the loop deletes the oldest one and leaves four, so the next backup brings the total
        // back to 5.
        int maxBackupsCount = ((backupsCount < 1) ? 50 : backupsCount);
        FileSystemInfo[] fsInfos = new DirectoryInfo(_path).GetFileSystemInfos();
        // Sorting by last write time puts the oldest backup first. The extension check uses
        // ordinary string equality, so it is case-sensitive.
        var list = fsInfos.Where((FileSystemInfo x) => x.Extension == ".vxbac").OrderBy((FileSystemInfo fi) => fi.LastWriteTime).ToList();
        if (list.Count >= maxBackupsCount)
        {
            while (list.Count >= maxBackupsCount)
            {
                FileSystemInfo fileInfo = list[0];
                list.Remove(fileInfo);
                fileInfo.Delete();
            }
        }
    }
}
