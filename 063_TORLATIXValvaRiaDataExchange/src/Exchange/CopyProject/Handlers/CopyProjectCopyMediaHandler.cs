/*
 * Copies a project's media and document files from the source project folder into the new project
 * folder during a project copy. The source folder is the PRJ_Path of the first PROJECT row in the
 * original database. The file lists come from the section and node media tables and the DOCU table
 * of the database at config.DatabaseConnection, taking only rows without a deleted marker. Rows
 * with an empty or relative path are copied by name, while rooted document paths are reduced to
 * their Misc\Docu or Picture\Project part. CopyMediaFile picks a folder layout per file type,
 * ScanEx and CleverScan data are copied as whole folders, and Module\Draw is copied last, filtered
 * by the export limit.
 */
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Base.CopyProject.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.CopyProject.Handlers
{
    internal class CopyProjectCopyMediaHandler : DataExchangeHandler
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.CopyProject.Handlers.CopyProjectCopyMediaHandler";
        /// <summary>
        /// Per-request state set at the start of HandleRequestInternal; the copy helpers read
        /// srcProjPath, destProjPath and context, so they may only run after that setup.
        /// </summary>
        private DataExchangeCopyProjectConfig config;
        private DataExchangeContext context;
        private string srcProjPath;
        private string destProjPath;
        /// <summary>
        /// Sub-folder names below Picture or Video for section and node media: a section picture
        /// a.jpg with no stored path is looked up at &lt;source&gt;\Picture\Sec\a.jpg.
        /// </summary>
        private string sectionFolderName = "Sec";
        private string nodeFolderName = "Nod";

        public CopyProjectCopyMediaHandler(DataExchangeHandler successor) : base(successor)
        { }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            config = context.GetConfig<DataExchangeCopyProjectConfig>();
            this.context = context;

            // Returns before either database is opened when media copying is off or only the
            // database file is wanted.
            if (!config.CopyMediaFiles || config.CreateDatabaseFileOnly)
            {
                return;
            }

            // srcProjPath comes from the original database and destProjPath from the config; both
            // must be set before any copy helper below runs.
            srcProjPath = GetSourceProjectPath();
            destProjPath = this.config.ProjectPath;


            // The media and document rows are read from the database at config.DatabaseConnection,
            // not from OriginalDatabaseConnection.
            using (DataConnector c = new DataConnector(this.config.DatabaseConnection.GetUserConnectorInfo()))
            {
                using (UserDatabase ent = new UserDatabase(new DataConnector(c, "WCUSER", true), false))
                {
                    foreach (SECOBSMM fieldval in ent.Entity.SECOBSMM.Where((s) => s.OMM_Deleted == null))
                    {
                        // Rooted media paths are skipped; a null path is passed as string.Empty so
                        // that Path.Combine drops the segment.
                        if (string.IsNullOrEmpty(fieldval.OMM_FilePath) || !Path.IsPathRooted(fieldval.OMM_FilePath))
                        {
                            CopyMediaFile(fieldval.OMM_FilePath ?? string.Empty, fieldval.OMM_FileName, fieldval.OMM_Type, sectionFolderName);
                        }
                    }

                    foreach (NODOBSMM fieldval in ent.Entity.NODOBSMM.Where((n) => n.OMM_Deleted == null))
                    {
                        if (string.IsNullOrEmpty(fieldval.OMM_FilePath) || !Path.IsPathRooted(fieldval.OMM_FilePath))
                        {
                            CopyMediaFile(fieldval.OMM_FilePath ?? string.Empty, fieldval.OMM_FileName, fieldval.OMM_Type, nodeFolderName);
                        }
                    }

                    // With IncludeAllDocuments the Misc\Docu tree of OriginalProjectPath is copied
                    // first; a database document that resolves to a file already copied by that
                    // pass finds it present and gets the cannot-copy warning from CopyMediaFile.
                    if (config.IncludeAllDocuments)
                    {
                        CopyProjectMiscDocuments(new DirectoryInfo(config.OriginalProjectPath));
                        CopyDbDocuments(ent.Entity.DOCU);
                    }
                    else
                    {
                        CopyDbDocuments(ent.Entity.DOCU);
                    }
                }
            }

            // Runs after the database is closed, as it needs only the file system and the export
            // limit.
            CopyValvariaDrawFiles(config.LimitExportedData);
        }

        /// <summary>
        /// Empty or relative paths go straight to CopyMediaFile: project pictures (PRJ_PI) under
        /// Picture\Project, every other type as $DOCU under Misc\Docu. Rooted paths are mapped back
        /// into the project layout by FindAndCopyDocument.
        /// </summary>
        private void CopyDbDocuments(System.Data.Entity.Core.Objects.ObjectSet<DOCU> documents)
        {
            foreach (DOCU docu in documents.Where((d) => d.DOC_Deleted == null))
            {
                if (string.IsNullOrEmpty(docu.DOC_FilePath) || !Path.IsPathRooted(docu.DOC_FilePath))
                {
                    if (docu.DOC_Type == "PRJ_PI")
                    {
                        CopyMediaFile(docu.DOC_FilePath ?? string.Empty, docu.DOC_FileName, docu.DOC_Type, "Picture\\Project");
                    }
                    else
                    {
                        CopyMediaFile(docu.DOC_FilePath ?? string.Empty, docu.DOC_FileName, "$DOCU", "Misc\\Docu");
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(docu.DOC_FilePath))
                    {
                        continue;
                    }

                    FindAndCopyDocument(docu);
                }
            }
        }

        /// <summary>
        /// Tries each marker in turn. A marker that is missing or found at index 0 is skipped, and
        /// a path holding both markers is copied once per marker.
        /// </summary>
        private void FindAndCopyDocument(DOCU docu)
        {
            var paths = new[] { "Misc\\Docu", "\\Picture\\Project\\" };

            foreach (var path in paths)
            {
                if (docu.DOC_FilePath.IndexOf(path, StringComparison.OrdinalIgnoreCase) <= 0)
                {
                    continue;
                }

                // Misc\Docu paths are cut after that marker; Picture\Project paths keep the
                // folder from the Picture\Project part on.
                bool isMiscDocu = path == "Misc\\Docu";
                string fileFolder = isMiscDocu ? GetFileFolder(docu.DOC_FilePath) : docu.DOC_FilePath.Substring(docu.DOC_FilePath.IndexOf(path, StringComparison.OrdinalIgnoreCase) + 1);
                // Cuts a trailing file name so only the folder remains:
                // "C:\Old\Misc\Docu\Sub\a.pdf" gives "Sub\a.pdf" and then "Sub", and
                // "C:\Old\Picture\Project\x.jpg" gives "Picture\Project\x.jpg" and then
                // "Picture\Project". A file directly in Misc\Docu has no backslash left, so the
                // folder becomes empty.
                if (fileFolder.EndsWith(docu.DOC_FileName, StringComparison.OrdinalIgnoreCase))
                {
                    int nameStart = fileFolder.LastIndexOf('\\');
                    fileFolder = nameStart > -1 ? fileFolder.Substring(0, nameStart) : string.Empty;
                }

                // With an empty filePath, $DOCU yields <source>\Misc\Docu\Sub\a.pdf, and PRJ_PI
                // adds no type folder, so the Picture\Project folder taken from the stored path is
                // the whole relative location.
                CopyMediaFile(string.Empty, docu.DOC_FileName, isMiscDocu ? "$DOCU" : "PRJ_PI", fileFolder);
            }
        }

        /// <summary>
        /// Copies every file under Misc\Docu of the original project, at any depth, to the same
        /// relative place under Misc\Docu of the new project; files already present are logged and
        /// left as they are.
        /// </summary>
        private void CopyProjectMiscDocuments(DirectoryInfo originalProjectPath)
        {
            var fullOriginalPath = Path.Combine(originalProjectPath.FullName, "Misc\\Docu");
            if (!Directory.Exists(fullOriginalPath))
            {
                return;
            }

            var fullNewPath = Path.Combine(this.config.ProjectPath, "Misc\\Docu");

            var srcFiles = Directory.EnumerateFiles(fullOriginalPath, "*", SearchOption.AllDirectories);

            foreach (var srcFile in srcFiles)
            {
                var fileFolder = GetFileFolder(srcFile);
                var destPath = Path.Combine(fullNewPath, fileFolder);

                if (File.Exists(destPath))
                {
                    context.LogInfo(Translation.Txt(CLASS_NAME, "MediaFileSkipping", "File is already at place: '{0}'", destPath));
                    continue;
                }

                // Despite the name this is the relative sub-folder, such as "Sub" for "Sub\a.pdf";
                // it is empty for files directly in Misc\Docu, which need no new folder.
                var destFileName = Path.GetDirectoryName(fileFolder);
                if (!string.IsNullOrEmpty(destFileName))
                {
                    Directory.CreateDirectory($"{fullNewPath}{Path.DirectorySeparatorChar}{destFileName}");
                }

                // When FastFileAction.Copy returns false the standard copy is tried without
                // overwrite, and an exception from it is not caught here.
                if (!FastFileAction.Copy(srcFile, destPath, false))
                {
                    File.Copy(srcFile, destPath, false);
                }
            }
        }

        /// <summary>
        /// Returns the text after the first "Misc\Docu\" in the path, e.g.
        /// "D:\P\Misc\Docu\Sub\a.pdf" gives "Sub\a.pdf"; both callers pass only paths that contain
        /// the marker.
        /// </summary>
        private string GetFileFolder(string file)
        {
            return file.Substring(file.IndexOf("Misc\\Docu", StringComparison.OrdinalIgnoreCase) + "Misc\\Docu".Length + 1);
        }

        /// <summary>
        /// SCA and CSC are handed to the folder copies. For any other type the top folder is chosen
        /// by type: CLI gives Video, $DOCU gives Misc\Docu, PRJ_PI gives none, and anything else
        /// gives Picture.
        /// </summary>
        private void CopyMediaFile(string filePath, string fileName, string fileType, string elemFolder)
        {
            if (fileType == "SCA")
            {
                CopyScanExFiles(filePath, fileName);
                return;
            }

            if (fileType == "CSC")
            {
                CopyCleverScanFiles(filePath);
                return;
            }

            string type = "Picture";
            if (fileType == "CLI")
            {
                type = "Video";
            }
            else if (fileType == "$DOCU")
            {
                type = "Misc\\Docu";
            }
            else if (fileType == "PRJ_PI")
            {
                type = string.Empty;
            }


            // Path.Combine skips empty segments, so filePath "", type "Picture", elemFolder "Sec"
            // and name "a.jpg" give <source>\Picture\Sec\a.jpg.
            string srcPath = Path.Combine(srcProjPath, filePath, type, elemFolder, fileName);
            string destPath = Path.Combine(destProjPath, filePath, type, elemFolder, fileName);

            // The fallback drops the type and element folders. With filePath "Media" the second
            // try is <source>\Media\a.jpg, and the destination mirrors whichever layout is used.
            if (!File.Exists(srcPath))
            {
                srcPath = Path.Combine(this.srcProjPath, filePath, fileName);
                destPath = Path.Combine(this.destProjPath, filePath, fileName);
            }

            if (string.IsNullOrEmpty(srcPath) || !File.Exists(srcPath))
            {
                context.LogWarning(Translation.Txt(CLASS_NAME, "MediaFileMissing", "Media file '{0}' does not exist!", srcPath));
                return;
            }

            try
            {
                var srcFileInfo = new FileInfo(srcPath);
                var fileInfo = new FileInfo(destPath);

                // The target folder is created first; existing target files are never overwritten
                // but reported with a warning.
                CreateDirectoryIfNotExists(fileInfo.DirectoryName);

                // For a video, clip.mp4 brings every file in its folder matching clip*, plus the
                // top-level files of a sibling folder named clip. Each target path is made by
                // replacing the source folder text with the target folder.
                if (fileType == "CLI")
                {
                    var videoFile = Path.GetFileNameWithoutExtension(srcFileInfo.Name);
                    var videoFiles = Directory.GetFiles(srcFileInfo.DirectoryName, videoFile + "*");

                    var videoFolder = Path.Combine(srcFileInfo.DirectoryName, videoFile);
                    if (Directory.Exists(videoFolder))
                    {
                        CreateDirectoryIfNotExists(Path.Combine(fileInfo.DirectoryName, videoFile));
                        var videoFolderFiles = Directory.GetFiles(videoFolder);
                        videoFiles = videoFiles.Concat(videoFolderFiles).ToArray();
                    }

                    foreach (var oldFilePath in videoFiles)
                    {
                        var newFilePath = oldFilePath.Replace(srcFileInfo.DirectoryName, fileInfo.DirectoryName);
                        if (!File.Exists(newFilePath))
                        {
                            File.Copy(oldFilePath, newFilePath);
                        }
                        else
                        {
                            // The warning names the main video file, not the companion file that
                            // already exists.
                            context.LogWarning(Translation.Txt(CLASS_NAME, "MediaFileCannotCopy", "Cannot copy media file '{0}' to '{1}'!", srcPath, destPath));
                        }
                    }
                }
                else
                {
                    if (!File.Exists(destPath))
                    {
                        srcFileInfo.CopyTo(destPath);
                    }
                    else
                    {
                        context.LogWarning(Translation.Txt(CLASS_NAME, "MediaFileCannotCopy", "Cannot copy media file '{0}' to '{1}'!", srcPath, destPath));
                    }
                }
            }
            catch (Exception)
            {
                // Any IO failure ends this item with a warning, so a video set can be left partly
                // copied.
                context.LogWarning(Translation.Txt(CLASS_NAME, "MediaFileCannotCopy", "Cannot copy media file '{0}' to '{1}'!", srcPath, destPath));
            }
        }

        /// <summary>
        /// LimitExportedData.Nothing copies the whole Module\Draw tree. Any other limit copies the
        /// top-level files with overwrite and then only subfolders whose names start with a chosen
        /// prefix; NodeObjects, for example, copies SECTION* and NODE* folders.
        /// </summary>
        private void CopyValvariaDrawFiles(LimitExportedData limitExportedData)
        {
            string srcFolder = Path.Combine(this.srcProjPath, "Module", "Draw");

            if (!Directory.Exists(srcFolder))
            {
                return;
            }

            string destFolder = Path.Combine(this.destProjPath, "Module", "Draw");

            Directory.CreateDirectory(destFolder);

            if (limitExportedData == LimitExportedData.Nothing)
            {
                CoreLib.CopyDirectory(srcFolder, destFolder, true, false);
                return;
            }

            IEnumerable<string> codePatterns = Enumerable.Empty<string>();

            var srcFiles = Directory.EnumerateFiles(srcFolder);
            foreach (var file in srcFiles)
            {
                File.Copy(file, Path.Combine(destFolder, Path.GetFileName(file)), true);
            }

            // A limit value without a case here leaves the prefix list empty, so no subfolder is
            // copied.
            switch (limitExportedData)
            {
                case LimitExportedData.SectionObjects:
                    codePatterns = new[] { "SECTION" };
                    break;
                case LimitExportedData.NodeObjects:
                    codePatterns = new[] { "SECTION", "NODE" };
                    break;
                case LimitExportedData.NodeObjectsOnly:
                    codePatterns = new[] { "NODE" };
                    break;
                case LimitExportedData.LateralObjects:
                    codePatterns = new[] { "LATERAL" };
                    break;
                case LimitExportedData.LateralAndNodeObject:
                    codePatterns = new[] { "LATERAL", "NODE" };
                    break;
                case LimitExportedData.SectionAndLateralObjects:
                    codePatterns = new[] { "SECTION", "LATERAL" };
                    break;
            }

            var folders = Directory.EnumerateDirectories(srcFolder);

            foreach (var folder in folders)
            {
                var directoryName = Path.GetFileName(folder);
                // StartsWith(string) is case-sensitive, so a folder named "Section1" does not
                // match "SECTION".
                if (!codePatterns.Any((prefix) => directoryName.StartsWith(prefix)))
                {
                    continue;
                }

                CoreLib.CopyDirectory(folder, Path.Combine(destFolder, directoryName), true, false);
            }
        }

        /// <summary>
        /// Looks for the file under Module\ScanEx and then directly under filePath, and copies the
        /// whole folder containing it, not just the file.
        /// </summary>
        private void CopyScanExFiles(string filePath, string fileName)
        {
            string srcPath = Path.Combine(srcProjPath, "Module", "ScanEx", filePath, fileName);
            string destPath = Path.Combine(destProjPath, "Module", "ScanEx", filePath, fileName);

            if (!File.Exists(srcPath))
            {
                // In the fallback, filePath is resolved directly under the source and destination
                // project folders.
                srcPath = Path.Combine(this.srcProjPath, filePath, fileName);
                destPath = Path.Combine(this.destProjPath, filePath, fileName);
            }

            if (string.IsNullOrEmpty(srcPath) || !File.Exists(srcPath))
            {
                context.LogWarning(Translation.Txt(CLASS_NAME, "MediaFileMissing", "Media file '{0}' does not exist!", srcPath));
                return;
            }

            try
            {
                var srcDirInfo = new FileInfo(srcPath).Directory;
                var destDirInfo = new FileInfo(destPath).Directory;

                CreateDirectoryIfNotExists(destDirInfo.FullName);

                // A file already present at the target makes CopyTo throw, which stops the rest of
                // the folder and leads to the warning below.
                CopyFilesRecursively(srcDirInfo, destDirInfo);
            }
            catch (Exception)
            {
                context.LogWarning(Translation.Txt(CLASS_NAME, "ScanExCannotCopy", "Cannot copy data '{0}' to '{1}'!", srcPath, destPath));
            }
        }

        /// <summary>
        /// Uses only filePath as a folder, tried under Module\CleverScan and then directly under
        /// the project, and copies its whole tree.
        /// </summary>
        private void CopyCleverScanFiles(string filePath)
        {
            string srcPath = Path.Combine(srcProjPath, "Module", "CleverScan", filePath);
            string destPath = Path.Combine(destProjPath, "Module", "CleverScan", filePath);


            if (!Directory.Exists(srcPath))
            {
                // In the fallback, filePath is resolved directly under the source and destination
                // project folders.
                srcPath = Path.Combine(this.srcProjPath, filePath);
                destPath = Path.Combine(this.destProjPath, filePath);
            }

            if (string.IsNullOrEmpty(srcPath) || !Directory.Exists(srcPath))
            {
                context.LogWarning(Translation.Txt(CLASS_NAME, "CleverScanFolderMissing", "CleverScan folder '{0}' does not exist!", srcPath));
                return;
            }

            try
            {
                var srcDirInfo = new DirectoryInfo(srcPath);
                var destDirInfo = new DirectoryInfo(destPath);

                CreateDirectoryIfNotExists(destPath);
                CopyFilesRecursively(srcDirInfo, destDirInfo);
            }
            catch (Exception)
            {
                context.LogWarning(Translation.Txt(CLASS_NAME, "ScanExCannotCopy", "Cannot copy data '{0}' to '{1}'!", srcPath, destPath));
            }
        }

        /// <summary>
        /// Works depth first: subfolders are created and filled before the files of the current
        /// folder. CreateSubdirectory accepts an existing folder, but FileInfo.CopyTo without
        /// overwrite throws on an existing file.
        /// </summary>
        private static void CopyFilesRecursively(DirectoryInfo source, DirectoryInfo target)
        {
            foreach (DirectoryInfo dir in source.GetDirectories())
            {
                CopyFilesRecursively(dir, target.CreateSubdirectory(dir.Name));
            }

            foreach (FileInfo file in source.GetFiles())
            {
                file.CopyTo(Path.Combine(target.FullName, file.Name));
            }
        }

        /// <summary>
        /// First() throws InvalidOperationException when the PROJECT table of the original database
        /// is empty, and this class does not catch it.
        /// </summary>
        private string GetSourceProjectPath()
        {
            using (DataConnector c = new DataConnector(this.config.OriginalDatabaseConnection.GetUserConnectorInfo()))
            {
                using (UserDatabase ent = new UserDatabase(new DataConnector(c, "WCUSER", true), false))
                {
                    return ent.Entity.PROJECT.First().PRJ_Path;
                }
            }
        }

        private static void CreateDirectoryIfNotExists(string directoryPath)
        {
            if (!Directory.Exists(directoryPath))
            {
                Directory.CreateDirectory(directoryPath);
            }
        }
    }
}
