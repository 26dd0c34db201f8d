/*
 * When the import config selects ExportAll media handling, copies each section and node
 * observation media file named in the imported model into the project's media folders. Files are
 * read from the directory that holds the import file. Clips (OMM_Type "CLI") go to a Video folder
 * and all other media go to a Picture folder, under separate Sec and Nod subfolders, which are
 * created first. A file whose resolved source or target path leaves its folder, or whose source
 * does not exist, is logged as a warning and skipped, so one bad entry never stops the import.
 * _context and _config are assigned per request at the start of HandleRequestInternal, and the
 * private helpers read them, so the helpers only work after that assignment.
 */
using System;
using System.Collections.Generic;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.EXCEL.Entities;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.EXCEL.ImportHandlers
{
    /// <summary>
    /// Handles the process of copying media files from specified
    /// source directory to the standard ValvaRia directories
    /// </summary>
    class ExcelVxModelCopyMediaFiles : DataExchangeHandler
    {
        /// <summary>
        /// Used as the translation scope for the warning text in LogMissingFile.
        /// </summary>
        protected const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.EXCEL.ImportHandlers.ExcelVxModelCopyMediaFiles";
        private DataExchangeImportConfig _config;
        private DataExchangeContext _context;

        public ExcelVxModelCopyMediaFiles(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            _context = context;
            _config = context.GetConfig<DataExchangeImportConfig>();
            var model = context.GetValvariaModel<ValvariaModelImport>();

            // Every other media mode returns here before any folder is created or file touched.
            if (_config.ImportingMediaFilesType != ImportingMediaFilesType.ExportAll)
            {
                return;
            }
            
            CreateMissingFolders();
            // Media file names in the model are relative names, resolved against the import file's
            // own directory.
            var dirName = new FileInfo(_config.ImportFileName).DirectoryName;

            foreach (var media in model.SectionMedias)
            {
                CopySectionMedia(media, dirName);
            }

            foreach (var media in model.NodeObservationMedias)
            {
                CopyNodeMedia(media, dirName);
            }
        }

        private void CopyNodeMedia(NODOBSMM media, string sourceDir)
        {
            var sourceFilePath = Path.Combine(sourceDir, media.OMM_FileName);
            var targetDir = Path.Combine(_config.ProjectPath, media.OMM_Type == "CLI" ? "Video\\Nod" : "Picture\\Nod");
            var targetFilePath = Path.Combine(targetDir, media.OMM_FileName);
            // Path.Combine resolves a name such as "..\x.jpg" or a rooted name outside the
            // intended folder, so such names are rejected here together with absent files, and all
            // three cases give the same warning.
            if (!IsInsideFolder(sourceDir, sourceFilePath) || !IsInsideFolder(targetDir, targetFilePath) || !File.Exists(sourceFilePath))
            {
                LogMissingFile(sourceFilePath);
                return;
            }

            // An existing target is overwritten, so a repeated import of the same file replaces
            // it.
            File.Copy(sourceFilePath, targetFilePath, true);
        }

        /// <summary>
        /// Same steps as CopyNodeMedia, but into the Sec subfolders, and it takes section media
        /// records.
        /// </summary>
        private void CopySectionMedia(SECOBSMM media, string sourceDir)
        {
            var sourceFilePath = Path.Combine(sourceDir, media.OMM_FileName);
            var targetDir = Path.Combine(_config.ProjectPath, media.OMM_Type == "CLI" ? "Video\\Sec" : "Picture\\Sec");
            var targetFilePath = Path.Combine(targetDir, media.OMM_FileName);
            if (!IsInsideFolder(sourceDir, sourceFilePath) || !IsInsideFolder(targetDir, targetFilePath) || !File.Exists(sourceFilePath))
            {
                LogMissingFile(sourceFilePath);
                return;
            }

            File.Copy(sourceFilePath, targetFilePath, true);
        }

        private static bool IsInsideFolder(string folder, string path)
        {
            // The root gets exactly one trailing separator so that a sibling folder cannot pass as
            // a prefix: for folder "C:\Proj\Video\Sec" the root is "C:\Proj\Video\Sec\", so
            // "C:\Proj\Video\Sec2\a.jpg" fails, as does "..\b.jpg", which resolves to
            // "C:\Proj\Video\b.jpg".
            var root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // The comparison ignores case, as Windows paths do.
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        private void LogMissingFile(string sourceFilePath)
        {
            _context.LogWarning(Translation.Msg(CLASS_NAME, "MissingFile", "Missing media file for import: {0}", sourceFilePath));
        }

        private void CreateMissingFolders()
        {
            // These four paths have to stay identical to the target folders built in CopyNodeMedia
            // and CopySectionMedia, because File.Copy does not create missing directories.
            List<string> folderPaths = new List<string>()
            {
                Path.Combine(_config.ProjectPath, "Video\\Nod"),
                Path.Combine(_config.ProjectPath, "Picture\\Nod"),
                Path.Combine(_config.ProjectPath, "Video\\Sec"),
                Path.Combine(_config.ProjectPath, "Picture\\Sec")
            };

            foreach (var folderPath in folderPaths)
            {
                if(!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }
            }
        }
    }
}
