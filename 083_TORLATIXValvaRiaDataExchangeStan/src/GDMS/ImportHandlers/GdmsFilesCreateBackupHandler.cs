/*
 * Backs up the shapefile and CSV import files before the import goes on. It gathers every .prj,
 * .shp, .shx, .dbf and .csv file under the configured import source directory, subfolders
 * included, and copies them flat into a TempImportFilesBackup folder inside that directory. It
 * then stores the folder path in OptionalImportBackupPath, where GdmsFilesMoveBackupHandler reads
 * it. Without a shapefile import config or a source directory, nothing is copied and no path is
 * set.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles;
using System;
using System.IO;

namespace TORLATIX.ValvaRia.DataExchange.Standards.GDMS.ImportHandlers
{
    /// <summary>
    /// Class for creating a backup of the unzipped import files
    /// </summary>
    public class GdmsFilesCreateBackupHandler : DataExchangeHandler
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Standards.GDMS.ImportHandlers.GdmsFilesBackupHandler";
        /// <summary>
        /// Overridden constructor
        /// </summary>
        /// <param name="successor"></param>
        public GdmsFilesCreateBackupHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            DataExchangeImportShapeFilesConfig importConfig = context.GetConfig<DataExchangeImportShapeFilesConfig>();
            if (importConfig == null)
            {
                return;
            }

            var sourceDir = importConfig?.ImportSourceDirectory;
          

            if (string.IsNullOrEmpty(sourceDir))
            {
                return;
            }


            string tempDir = Path.Combine(sourceDir, "TempImportFilesBackup");

            var targetExtensions = new[] { ".prj", ".shp", ".shx", ".dbf", ".csv" };

            CreateImportFilesBackup(sourceDir, tempDir, targetExtensions);

            importConfig.OptionalImportBackupPath = tempDir;
        }

        private static void CreateImportFilesBackup(string sourceFolder, string destinationFolder, string[] extensions)
        {
            // Deleting and recreating the folder before the scan leaves it empty. Copies from an
            // earlier run are therefore neither kept nor found again by the recursive search of
            // the source folder that contains it.
            if (Directory.Exists(destinationFolder))
            {
                Directory.Delete(destinationFolder, true);
            }

            Directory.CreateDirectory(destinationFolder);

            string[] files = Directory.GetFiles(sourceFolder, "*.*", SearchOption.AllDirectories);

            foreach (string file in files)
            {
                if (Array.Exists(extensions, ext => file.EndsWith(ext, StringComparison.OrdinalIgnoreCase)))
                {
                    // Subfolder paths are dropped, so files with the same name in different
                    // folders end up as one copy, the one enumerated last.
                    string destFile = Path.Combine(destinationFolder, Path.GetFileName(file));
                    File.Copy(file, destFile, overwrite: true);
                }
            }
        }

    }
}
