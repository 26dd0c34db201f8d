/*
 * Copies import files into a timestamped folder under the project before later chain steps process
 * them. When the import config lists several file names, each one is backed up. Otherwise the
 * single ImportFileName is used. Inputs that are blank or do not exist on disk are skipped without
 * logging.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import
{
    public class IsyBauFilesCreateBackupHandler : DataExchangeHandler
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import.IsyBauFilesCreateBackupHandler";
        public IsyBauFilesCreateBackupHandler(DataExchangeHandler successor)
            : base(successor)
        {
        }
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            var config = context.GetConfig<DataExchangeImportConfig>();
            if(config?.ImportFilesNames != null && config.ImportFilesNames.Any())
            {
                foreach( var fileName in config?.ImportFilesNames)
                {
                    BackupImportFileBeforeProcessing(fileName, config?.ProjectPath);
                }
            }
            else
            {
                // If the config itself is null, both arguments are null and the backup method
                // simply returns.
                BackupImportFileBeforeProcessing(config?.ImportFileName, config?.ProjectPath);
            }
        }
        internal void BackupImportFileBeforeProcessing(string importFileName, string projectPath)
        {
            if (string.IsNullOrWhiteSpace(importFileName) ||
                string.IsNullOrWhiteSpace(projectPath) ||
                !File.Exists(importFileName))
            {
                return;
            }
            // The timestamp has one-second resolution and is taken per file, so files copied
            // within the same second share a folder, and a later file with the same name
            // overwrites the earlier copy because overwrite is true.
            var timestamp = DateTime.Now.ToString("yyyyMMdd_HHmmss");
            var destDir = Path.Combine(projectPath, "Misc\\Exchange\\Import", timestamp);
            Directory.CreateDirectory(destDir);
            var destFile = Path.Combine(destDir, Path.GetFileName(importFileName));
            File.Copy(importFileName, destFile, true);
        }
    }
}
