/*
 * Moves the backup made by GdmsFilesCreateBackupHandler into the project. It reads
 * OptionalImportBackupPath, builds a timestamped folder under Module\Map of the project, copies
 * the backup's files there and deletes the backup folder. It does nothing without a shapefile
 * import config or a backup path, so it has to run after the create handler.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles;
using System;
using System.IO;

namespace TORLATIX.ValvaRia.DataExchange.Standards.GDMS.ImportHandlers
{
    /// <summary>
    /// Class for Creating and moving unzipped import files into the project
    /// </summary>
    public class GdmsFilesMoveBackupHandler : DataExchangeHandler
    {
        /// <summary>
        /// Overridden constructor
        /// </summary>
        /// <param name="successor"></param>
        public GdmsFilesMoveBackupHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            DataExchangeImportShapeFilesConfig importConfig = context.GetConfig<DataExchangeImportShapeFilesConfig>();
            if (importConfig == null)
            {
                return;
            }

            string tempDir = context.GetConfig<DataExchangeImportConfig>()?.OptionalImportBackupPath;

            if (string.IsNullOrEmpty(tempDir))
            {
                return;
            }

            // This is an ordinal substring test. A root of "...\Alpha" with project name "Alpha"
            // counts as an import into an existing project and uses the root itself; otherwise
            // ProjectPath is used.
            bool isExtractInsideExisting = importConfig.ProjectRootCatalog.Contains(importConfig.ProjectName);
            string projRoot = isExtractInsideExisting ? importConfig.ProjectRootCatalog : importConfig.ProjectPath;
            string mapDir = Path.Combine(projRoot, "Module", "Map");

            string importType = isExtractInsideExisting ? "Import_Into_Existing" : "Import_Into_New";

            // The folder name uses local time to the second, so runs within the same second share
            // one folder and the later copies overwrite the earlier ones.
            string destImportDir = Path.Combine(mapDir, importType + '_' + DateTime.Now.ToString("yyyyMMdd_HHmmss"));

            MoveImportBackupFilesIntoProject(tempDir, destImportDir);
        }

        private void MoveImportBackupFilesIntoProject(string sourceFolder, string destinationFolder)
        {
            if (!Directory.Exists(destinationFolder))
            {
                Directory.CreateDirectory(destinationFolder);
            }

            // Only top-level files are taken, which fits the flat backup the create handler
            // writes.
            string[] files = Directory.GetFiles(sourceFolder);
            foreach (string file in files)
            {
                string targetFile = Path.Combine(destinationFolder, Path.GetFileName(file));
                File.Copy(file, targetFile, overwrite: true);
            }
            Directory.Delete(sourceFolder, true);
        }
    }
}
