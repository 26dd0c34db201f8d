/*
 * Copies the media files listed in the context's media model to their output paths. Then, when the
 * export config asks for it, it copies scan directories linked to node observation media of type
 * "CSC" into the export file's folder and lists them in a text index. HandleRequestInternal runs
 * the plain copy first and calls HandleCleverScanMediaFiles afterwards, including when no media
 * model is present. A missing or uncopyable file only produces a warning, so the remaining files
 * are still processed.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Database.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using Path = System.IO.Path;
using TORLATIX.ValvaRia.Data.EF;
using System.Data.Entity;
using TORLATIX.Core.LOGIC;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers
{
    public class MediaExportingHandler : DataExchangeHandler
    {
        #region Constants

        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.Sufrib.ExportHandlers.SufribMediaExportingHandler";

        #endregion

        #region Constructors

        public MediaExportingHandler(DataExchangeHandler successor)
            : base(successor)
        {
        }

        #endregion

        #region Protected methods

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            var config = context.GetConfig<DataExchangeExportConfig>();
            var mediaModel = context.GetMediaModel<MediaModel>();
            if (mediaModel != null)
            {
                var filesToExport = mediaModel.Files;
                // Without a config, or unless the media files are exported (pipe and node media),
                // MediaFileModel entries are dropped and only the other file kinds are copied.
                if (config == null || config.ConfigInfo.MediaFilesSettings != MediaFilesOptions.ExportImportMediaFiles)
                {
                    filesToExport =
                        filesToExport.Where(file => !(file is MediaFileModel))
                            .ToList();
                }
                // Entries are deduplicated by output path, keeping the first of each. For example,
                // if a.jpg and b.jpg both target out/x.jpg, only a.jpg is copied.
                foreach (var file in filesToExport.DistinctBy(x => x.OutputFile))
                {
                    // An exception from one file is caught and logged as a warning, so a single
                    // failure does not stop the loop.
                    try
                    {
                        var input = new FileInfo(file.InputFile);
                        var output = new FileInfo(file.OutputFile);
                        if (!input.Exists)
                        {
                            context.LogWarning(Translation.Txt(CLASS_NAME, "MediaFileMissing", "Media file '{0}' does not exist!", file.InputFile));
                            continue;
                        }

                        // The target folder is created first because File.Copy needs an existing
                        // output directory. The overwrite flag is true, so an existing output file
                        // is replaced.
                        CreateDirectoryIfNotExists(output.DirectoryName);
                        File.Copy(file.InputFile, file.OutputFile, true);
                    }
                    catch (Exception)
                    {
                        context.LogWarning(Translation.Txt(CLASS_NAME, "MediaFileCannotCopy", "Cannot copy media file '{0}' to '{1}'!", file.InputFile, file.OutputFile));
                    }
                }
            }
            HandleCleverScanMediaFiles(context);
        }

        private void HandleCleverScanMediaFiles(DataExchangeContext context)
        {
            var config = context.GetConfig<DataExchangeExportConfig>();
            // Comparing with true covers both a null config and a false or null flag, and either
            // one returns at once.
            if (config?.ExportScanExplorerData != true)
                return;

            FileStreamProvider fileStreamProvider = new FileStreamProvider();
            // The index file and the copied directories are placed in the folder that holds the
            // export file.
            string clevercallDestinationDirectory = Path.GetDirectoryName(config.ExportFileName);
            IEnumerable<NODOBSMM> cscNodeObservationMedia = context.GetValvariaModel<ValvariaModelExport>().NodeObservationMedias
                .Where(m => m.OMM_Type == "CSC");
            // The index file is only created when at least one matching media entry exists.
            // FileMode.Create truncates any earlier index.
            if (cscNodeObservationMedia.Count() > 0)
            {
                using (var cscFile = fileStreamProvider.Open(Path.Combine(clevercallDestinationDirectory, "cleverscanexport.txt"), FileMode.Create, FileAccess.Write, FileShare.Read, Encoding.ASCII))
                {
                    foreach (var cscFileName in cscNodeObservationMedia)
                    {
                        // objectKey is null when NODOBS or NODINSP is null, and the index line is
                        // then written with an empty key.
                        var objectKey = cscFileName.NODOBS?.NODINSP?.NODE.OBJ_Key;
                        string scanExPath = string.Empty;

                        V9FileStructure fileStructure = new V9FileStructure(config.ProjectPath);

                        var paths = new string[] { fileStructure.ModuleScanExPath, fileStructure.ModuleCleverScanPath };

                        // Tries the ScanEx module path, then the CleverScan path, stopping at the
                        // first combined directory that exists. If neither exists, scanExPath
                        // keeps the last candidate, which the existence check below rejects.
                        foreach (var path in paths)
                        {
                           scanExPath = Path.Combine(path, cscFileName.OMM_FilePath);

                            if (Directory.Exists(scanExPath))
                            {
                                break;
                            }
                        }

                        if (scanExPath != string.Empty && Directory.Exists(scanExPath))
                        {
                            // The directory is copied under the same relative OMM_FilePath beneath
                            // the export folder. One "key;relative path" line is written per
                            // copied directory, so an entry whose directory is not found adds no
                            // line.
                            CoreLib.CopyDirectory(scanExPath, Path.Combine(clevercallDestinationDirectory, cscFileName.OMM_FilePath), true, false);

                            cscFile.WriteLine($"{objectKey};{cscFileName.OMM_FilePath}");
                        }
                    }
                }
            }
        }

        #endregion

        #region Private methods

        private void CreateDirectoryIfNotExists(string directoryPath)
        {
            if (!Directory.Exists(directoryPath))
            {
                Directory.CreateDirectory(directoryPath);
            }
        }

        #endregion
    }
}
