/*
 * Copies the media files listed in the OldNewMediaFileName table of a FileName object, renaming
 * each one from oldFileName to newFileName. The import overloads of CopyVideoFiles use
 * GetTheSourceFolder to find a target subfolder for each row and copy into projectPath. The export
 * overloads of CopyExportMediaFiles copy from exportSourcePath, either next to projectPath or into
 * a typed folder tree. Each target is checked with IsPathInsideDirectory before any copy. When a
 * check fails, the code sets cInfo.Warnings and writes a timestamped WARNINGS line to both loggers
 * through WriteTextLineInErrorLogger, then goes on with the next row.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.DataExchange.BLL
{
    public class MoveFiles
    {
        /// <summary>
        /// Passed as the first argument to every Translation.Txt call here, together with a message
        /// key and the English fallback text used for the process log.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.BLL";

        /// <summary>
        /// Searches a fixed list of candidate directories for each row's oldFileName and copies the
        /// first hit to projectPath\folder\newFileName. importSourcPath is a file path, and only
        /// its directory serves as a search root.
        /// </summary>
        public void CopyVideoFiles(ConfigInfo cInfo, FileName fileName, string projectPath, string importSourcPath, ErrorLogger errorLogger, ErrorLogger processLogger)
        {
            // GetDirectoryName returns null for a root path, so the pattern match fails and one
            // warning is logged for the whole table.
            if (Path.GetDirectoryName(importSourcPath) is string sourceDirectory && Directory.Exists(sourceDirectory))
            {
                for (int i = 0; i < fileName.OldNewMediaFileName.Rows.Count; i++)
                {
                    string folder = string.Empty;
                    // folder is the relative target subfolder, such as "Video\Sec". sourceFolder
                    // is the folder configured for this schema and media kind, or empty for SCA
                    // rows and when no configuration row matches.
                    GetTheSourceFolder(cInfo, fileName, i, out folder, out string sourceFolder);

                    // Backslashes are trimmed at both ends because Path.Combine discards all
                    // earlier parts when a later part is rooted. For example, "\sub" would replace
                    // OptionalVideoPath instead of being appended to it.
                    string filePath = fileName.OldNewMediaFileName.Rows[i]["filePath"].ToString().Trim(new char[] { '\\' });
                    string originalFilePathInfo = fileName.OldNewMediaFileName.Rows[i]["OriginalFilePathInfo"].ToString();

                    // The order of candidates matters, because FirstOrDefault takes the first
                    // directory that holds oldFileName. The optional video paths win over the
                    // photo paths, and both win over the import directory. If the file lies in
                    // both OptionalPhotoPath and sourceDirectory, the photo copy is used.
                    string mediaSourceDirecotry = new[]
                    {
                        cInfo.OptionalVideoPath,
                        Path.Combine(cInfo.OptionalVideoPath, filePath),
                        Path.Combine(cInfo.OptionalVideoPath, originalFilePathInfo),
                        cInfo.OptionalPhotoPath,
                        Path.Combine(cInfo.OptionalPhotoPath, filePath),
                        Path.Combine(cInfo.OptionalPhotoPath, originalFilePathInfo),
                        Path.Combine(sourceDirectory, sourceFolder),
                        Path.Combine(sourceDirectory, sourceFolder, filePath),
                        Path.Combine(sourceDirectory, sourceFolder, originalFilePathInfo),
                        Path.Combine(sourceDirectory, filePath),
                        Path.Combine(sourceDirectory, originalFilePathInfo)
                    }.FirstOrDefault(f => File.Exists(Path.Combine(f, fileName.OldNewMediaFileName.Rows[i]["oldFileName"].ToString())));

                    // The value is null when none of the candidates contains the file, and then
                    // only a warning is written for this row.
                    if (!string.IsNullOrEmpty(mediaSourceDirecotry)) // only go into here if media file location is defined
                    {
                        string targetDirectory = Path.Combine(projectPath, folder);
                        string targetFile = Path.Combine(targetDirectory, fileName.OldNewMediaFileName.Rows[i]["newFileName"].ToString());
                        string sourceFile = Path.Combine(mediaSourceDirecotry, fileName.OldNewMediaFileName.Rows[i]["oldFileName"].ToString());
                        // A newFileName such as "..\..\x.avi" resolves outside projectPath, so
                        // that row is logged instead of copied.
                        if (IsPathInsideDirectory(projectPath, targetFile))
                        {
                            // CreateDirectory builds the whole missing chain and does nothing if
                            // it already exists, so the first file of a new type folder can be
                            // copied.
                            Directory.CreateDirectory(targetDirectory);
                            // Overwrite is on, so a target left by an earlier run is replaced
                            // rather than causing an exception.
                            File.Copy(sourceFile, targetFile, true);
                        }
                        else
                        {
                            cInfo.Warnings = true;
                            WriteTextLineInErrorLogger(errorLogger, "WARNINGS", $"New Media target path '{targetFile}' does not exist!");
                            WriteTextLineInErrorLogger(processLogger, "WARNINGS", Translation.Txt(CLASS_NAME, "NewMediaPathMissing", "New Media target path '{0}' does not exist!", targetFile));
                        }
                    }
                    else
                    {
                        cInfo.Warnings = true;
                        WriteTextLineInErrorLogger(errorLogger, "WARNINGS", "Media target path does not exist!");
                        WriteTextLineInErrorLogger(processLogger, "WARNINGS", Translation.Txt(CLASS_NAME, "NewMediaTargetPathMissing", "Media target path does not exist!"));
                    }
                }
            }
            else
            {
                cInfo.Warnings = true;
                WriteTextLineInErrorLogger(errorLogger, "WARNINGS", "Media Source path does not exist!");
                WriteTextLineInErrorLogger(processLogger, "WARNINGS", Translation.Txt(CLASS_NAME, "MediaSourcePathIsMissing", "Media Source path does not exist!"));
            }
        }

        /// <summary>
        /// Unlike the overload above, the source comes straight from videoDirectory or
        /// pictureDirectory, chosen by ommType, with no search. Also unlike it, the target folder
        /// must already exist, because no directory is created here.
        /// </summary>
        public void CopyVideoFiles(ConfigInfo cInfo, FileName fileName, string projectPath, string importSourcPath, ErrorLogger errorLogger, ErrorLogger processLogger, string pictureDirectory, string videoDirectory)
        {
            // The directory of importSourcPath is only tested for existence here. The files
            // themselves are read from pictureDirectory or videoDirectory.
            if (Path.GetDirectoryName(importSourcPath) is string sourceDirectory && Directory.Exists(sourceDirectory))
            {
                for (int i = 0; i < fileName.OldNewMediaFileName.Rows.Count; i++)
                {
                    string folder = string.Empty;
                    string mediaType = GetTheSourceFolder(cInfo, fileName, i, out folder, out string sourceFolder);

                    string sourceFile = string.Empty;
                    // An ommType starting with "CL", such as "CLI", reads from videoDirectory.
                    // Every other type, including "SCA", reads from pictureDirectory.
                    if (mediaType.Substring(0, 2).Equals("CL"))
                    {
                        sourceFile = Path.Combine(videoDirectory, fileName.OldNewMediaFileName.Rows[i]["oldFileName"].ToString());
                    }
                    else
                    {
                        sourceFile = Path.Combine(pictureDirectory, fileName.OldNewMediaFileName.Rows[i]["oldFileName"].ToString());
                    }

                    string targetDirectory = Path.Combine(projectPath, folder);

                    if (File.Exists(sourceFile))
                    {
                        string targetFile = Path.Combine(targetDirectory, fileName.OldNewMediaFileName.Rows[i]["newFileName"].ToString());
                        // Both conditions must hold. A missing target folder leads to a warning,
                        // not to a new folder.
                        if (Directory.Exists(targetDirectory) && IsPathInsideDirectory(projectPath, targetFile))
                        {
                            File.Copy(sourceFile, targetFile, true);
                        }
                        else
                        {
                            cInfo.Warnings = true;
                            WriteTextLineInErrorLogger(errorLogger, "WARNINGS", "Media target path does not exist!");
                            WriteTextLineInErrorLogger(processLogger, "WARNINGS", Translation.Txt(CLASS_NAME, "NewMediaTargetPathMissing", "Media target path does not exist!"));
                        }
                    }
                    else
                    {
                        cInfo.Warnings = true;
                        WriteTextLineInErrorLogger(errorLogger, "WARNINGS", $"Media file '{sourceFile}' does not exist!");
                        WriteTextLineInErrorLogger(processLogger, "WARNINGS", Translation.Txt(CLASS_NAME, "MediaFileIsMissing", "Media file '{0}' does not exist!", sourceFile));
                    }
                }
            }
            else
            {
                cInfo.Warnings = true;
                WriteTextLineInErrorLogger(errorLogger, "WARNINGS", "Media Source path does not exist!");
                WriteTextLineInErrorLogger(processLogger, "WARNINGS", Translation.Txt(CLASS_NAME, "MediaSourcePathIsMissing", "Media Source path does not exist!"));
            }
        }

        /// <summary>
        /// Copies export media into the directory that contains projectPath, keeping any subpath
        /// given in newFileName. Rows are filtered by CheckIfFileShouldBeCopied, and either logger
        /// may be null because the writer skips null loggers.
        /// </summary>
        public void CopyExportMediaFiles(ConfigInfo cInfo, FileName fileName, string projectPath, string exportSourcePath, ErrorLogger errorLogger = null, ErrorLogger processLogger = null)
        {            
            // projectPath names a file, so "C:\out\proj.xml" gives the target root "C:\out". A
            // root path gives null and takes the warning branch.
            string targetDirectory = Path.GetDirectoryName(projectPath);
            if (targetDirectory != null && Directory.Exists(targetDirectory))
            {
                for (int i = 0; i < fileName.OldNewMediaFileName.Rows.Count; i++)
                {
                    if (CheckIfFileShouldBeCopied(fileName.OldNewMediaFileName.Rows[i], fileName))
                    {
                        string sourceFile = Path.Combine(exportSourcePath, fileName.OldNewMediaFileName.Rows[i]["oldFileName"].ToString());

                        // newFileName could be null or empty which is not allowed for construction of newTargetFile value -> apply oldFileName instead.
                        string newFile = GetNewFileName(fileName.OldNewMediaFileName.Rows[i]["newFileName"].ToString(), fileName.OldNewMediaFileName.Rows[i]["oldFileName"].ToString());
                        // Path.GetDirectoryName(projectPath) is the same as targetDirectory. A
                        // newFile of "Pictures\p1.jpg" gives "C:\out\Pictures\p1.jpg".
                        string newTargetFile = Path.Combine(Path.GetDirectoryName(projectPath), newFile);
                        // continue skips only this row, so the remaining rows are still exported.
                        if (!IsPathInsideDirectory(targetDirectory, newTargetFile))
                        {
                            cInfo.Warnings = true;
                            WriteTextLineInErrorLogger(errorLogger, "WARNINGS", $"New Media target path '{newTargetFile}' does not exist!");
                            WriteTextLineInErrorLogger(processLogger, "WARNINGS", Translation.Txt(CLASS_NAME, "NewMediaPathMissing", "New Media target path '{0}' does not exist!", newTargetFile));
                            continue;
                        }
                        
                        // The folder is created before the source is checked, so an empty folder
                        // can remain when the source file is missing.
                        if (!Directory.Exists(Path.GetDirectoryName(newTargetFile)))
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(newTargetFile));
                        }

                        if (File.Exists(sourceFile))
                        {
                            // This check normally passes right after creation. The else branch
                            // only logs in case the folder is still absent.
                            if (Directory.Exists(Path.GetDirectoryName(newTargetFile)))
                            {
                                File.Copy(sourceFile, newTargetFile, true);
                            }
                            else
                            {
                                cInfo.Warnings = true;
                                WriteTextLineInErrorLogger(errorLogger, "WARNINGS", $"New Media target path '{newTargetFile}' does not exist!");
                                WriteTextLineInErrorLogger(processLogger, "WARNINGS", Translation.Txt(CLASS_NAME, "NewMediaPathMissing", "New Media target path '{0}' does not exist!", newTargetFile));
                            }
                        }
                        else
                        {
                            cInfo.Warnings = true;
                            WriteTextLineInErrorLogger(errorLogger, "WARNINGS", $"Media file '{sourceFile}' does not exist!");
                            WriteTextLineInErrorLogger(processLogger, "WARNINGS", Translation.Txt(CLASS_NAME, "MediaFileMissing", "Media file '{0}' does not exist!", sourceFile));

                        }
                    }
                }
            }
            else
            {
                cInfo.Warnings = true;
                WriteTextLineInErrorLogger(errorLogger, "WARNINGS", $"Media Source path '{targetDirectory}' does not exist!");
                WriteTextLineInErrorLogger(processLogger, "WARNINGS", Translation.Txt(CLASS_NAME, "MediaSourcePathMissing", "Media Source path '{0}' does not exist!", targetDirectory));
            }
            
        }

        /// <summary>
        /// Returns true for every schema that is not PACP. For PACP, a row of type "Lat", "Sec" or
        /// "Nod" is copied only if the matching "Type LACP", "Type PACP" or "Type MACP" key is
        /// present in StandardType. Any other type passes.
        /// </summary>
        private bool CheckIfFileShouldBeCopied(DataRow dataRow, FileName fileName)
        {
            // only filter for PACP, since LACP moves all pictures/thumbnails while PACP user has to chose which type (LACP, PACP, MACP) to copy
            if (!fileName.SchemaType.Contains("PACP"))
            {
                return true;
            }

            // The as operator turns a DBNull cell into null instead of throwing, and the switch
            // then sends null to the default case.
            string type = dataRow["type"] as string;   // could be null/empty for pictures
            switch (type)
            {
                case "Lat":
                    // For example, a "Lat" row in a PACP export is copied only when the user
                    // selected "Type LACP".
                    return fileName.StandardType.ContainsKey("Type LACP");
                case "Sec":
                    return fileName.StandardType.ContainsKey("Type PACP");
                case "Nod":
                    return fileName.StandardType.ContainsKey("Type MACP");
                default:
                    return true;
            }
        }

        /// <summary>
        /// Writes every row, with no CheckIfFileShouldBeCopied filter, into
        /// targetDirectoryForMediaFiles\DatabaseName\Video or Picture\type\file. The directory of
        /// projectPath is only tested for existence.
        /// </summary>
        public void CopyExportMediaFiles(ConfigInfo cInfo, FileName fileName, string projectPath, string exportSourcePath, ErrorLogger errorLogger, ErrorLogger processLogger, string targetDirectoryForMediaFiles)
        {
            
            string targetDirectory = Path.GetDirectoryName(projectPath);
            if (targetDirectory != null && Directory.Exists(targetDirectory))
            {
                for (int i = 0; i < fileName.OldNewMediaFileName.Rows.Count; i++)
                {
                    string sourceFile = Path.Combine(exportSourcePath, fileName.OldNewMediaFileName.Rows[i]["oldFileName"].ToString());

                    // newFileName could be null or empty which is not allowed for construction of newTargetFile value -> apply oldFileName instead.
                    string newFile = GetNewFileName(fileName.OldNewMediaFileName.Rows[i]["newFileName"].ToString(), fileName.OldNewMediaFileName.Rows[i]["oldFileName"].ToString());
                    string type = fileName.OldNewMediaFileName.Rows[i]["type"].ToString();
                    // Only an exact "CLI" counts as video here, while the import code treats any
                    // "CL" prefix as video.
                    string mediaType = fileName.OldNewMediaFileName.Rows[i]["ommType"].ToString().Equals("CLI") ? "Video" : "Picture";
                    // Path.GetFileName drops any folders inside newFile. With root "D:\m",
                    // DatabaseName "Net1", ommType "CLI", type "Sec" and newFile "a\b.mp4", the
                    // result is "D:\m\Net1\Video\Sec\b.mp4".
                    string newTargetFile = Path.Combine(targetDirectoryForMediaFiles, fileName.DatabaseName, mediaType, type, Path.GetFileName(newFile));
                    // DatabaseName, type or newFile can hold ".." segments, so the combined path
                    // is checked against the root before anything is created.
                    if (!IsPathInsideDirectory(targetDirectoryForMediaFiles, newTargetFile))
                    {
                        cInfo.Warnings = true;
                        WriteTextLineInErrorLogger(errorLogger, "WARNINGS", $"New Media target path '{newTargetFile}' does not exist!");
                        WriteTextLineInErrorLogger(processLogger, "WARNINGS", Translation.Txt(CLASS_NAME, "NewMediaPathMissing", "New Media target path '{0}' does not exist!", newTargetFile));
                        continue;
                    }

                    if (!Directory.Exists(Path.GetDirectoryName(newTargetFile)))  // create subdirectories if they don't exist
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(newTargetFile));
                    }

                    if (File.Exists(sourceFile))
                    {
                        if (Directory.Exists(Path.GetDirectoryName(newTargetFile)))
                        {
                            File.Copy(sourceFile, newTargetFile, true);
                        }
                        else
                        {
                            cInfo.Warnings = true;
                            WriteTextLineInErrorLogger(errorLogger, "WARNINGS", $"New Media target path '{newTargetFile}' does not exist!");
                            WriteTextLineInErrorLogger(processLogger, "WARNINGS", Translation.Txt(CLASS_NAME, "NewMediaPathMissing", "New Media target path '{0}' does not exist!", newTargetFile));
                        }
                    }
                    else
                    {
                        cInfo.Warnings = true;
                        WriteTextLineInErrorLogger(errorLogger, "WARNINGS", $"Media file '{sourceFile}' does not exist!");
                        WriteTextLineInErrorLogger(processLogger, "WARNINGS", Translation.Txt(CLASS_NAME, "MediaFileMissing", "Media file '{0}' does not exist!", sourceFile));
                    }                    
                }
            }
            else
            {
                cInfo.Warnings = true;
                WriteTextLineInErrorLogger(errorLogger, "WARNINGS", $"Media Source path '{targetDirectory}' does not exist!");
                WriteTextLineInErrorLogger(processLogger, "WARNINGS", Translation.Txt(CLASS_NAME, "MediaSourcePathMissing", "Media Source path '{0}' does not exist!", targetDirectory));
            }        
        }

        /// <summary>
        /// Keeps the export name usable when a row has no new name: the source file name is reused.
        /// </summary>
        private static string GetNewFileName(string newFileName, string oldFileName)
        {
            if (string.IsNullOrEmpty(newFileName))
            {
                return oldFileName;
            }
            return newFileName;
        }

        /// <summary>
        /// Both paths are resolved to full paths, and a separator is added to the base before an
        /// ordinal, case-insensitive prefix test. The separator stops "C:\proj" from matching
        /// "C:\project2\x". It also means the base itself, "C:\proj", returns false. An empty base
        /// means the current directory.
        /// </summary>
        private static bool IsPathInsideDirectory(string baseDirectory, string path)
        {
            string baseFull = Path.GetFullPath(string.IsNullOrEmpty(baseDirectory) ? "." : baseDirectory);
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
            {
                baseFull += Path.DirectorySeparatorChar;
            }
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns the row's ommType and always assigns folder. sourceFolder is set only for video
        /// and picture rows, from the configured MediaFiles table.
        /// </summary>
        private static string GetTheSourceFolder(ConfigInfo cInfo, FileName fileName, int i, out string folder, out string sourceFolder)
        {
            string mediaType = fileName.OldNewMediaFileName.Rows[i]["ommType"].ToString();
            string type = fileName.OldNewMediaFileName.Rows[i]["type"].ToString();
            sourceFolder = string.Empty;
            // Any ommType starting with "CL" is treated as video, in line with the second
            // CopyVideoFiles overload.
            if (mediaType.Substring(0, 2).Equals("CL"))
            {
                folder = "Video\\" + type;
                // DataTable.Select filters by Standard and Type. If several rows match, the loop
                // keeps overwriting, so the last row's folder wins.
                foreach (DataRow row in cInfo.MediaFiles.Select("Standard = '" + fileName.SchemaType + "' and Type='Video'"))
                {
                    sourceFolder = row["folder"].ToString();
                }
            }
            else if (mediaType.Equals("SCA", StringComparison.InvariantCulture))
            {
                // Scan rows use their own filePath as a subfolder, and sourceFolder stays empty.
                // In the first overload, Path.Combine(sourceDirectory, "") then simply gives
                // sourceDirectory.
                folder = "Module\\ScanEx\\" + fileName.OldNewMediaFileName.Rows[i]["filePath"]?.ToString();
            }
            else
            {
                folder = "Picture\\" + type;
                foreach (DataRow row in cInfo.MediaFiles.Select("Standard = '" + fileName.SchemaType + "' and Type='Picture'"))
                {
                    sourceFolder = row["folder"].ToString();
                }
            }

            return mediaType;
        }

        /// <summary>
        /// A null logger is ignored, which is why the loggers of the first CopyExportMediaFiles
        /// overload can be left out.
        /// </summary>
        private static void WriteTextLineInErrorLogger(ErrorLogger logger, string type, string message)
        {
            if (logger == null)
            {
                return;
            }

            // Each line holds the local time (date, then time with seven fractional digits after a
            // colon), the type and the message, separated by spaces. Flushing after every line
            // means earlier warnings are already on disk if a later copy throws.
            logger.WriteTextLine(string.Format("{0} {1} {2}", DateTime.Now.ToString("yyyy-MM-dd HH\\:mm\\:ss\\:fffffff"), type, message));
            logger.Flush();
        }
    }
}
