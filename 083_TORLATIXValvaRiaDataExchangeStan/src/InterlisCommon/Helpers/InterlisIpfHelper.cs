/*
 * Prepares media files for export and resolves IPF header files. For each file record,
 * ExportPrepareMediaModel adds one copy job with a source and a target to the MediaModel. It then
 * rewrites the record so the exported data names the target file. GetTargetFilePath applies
 * renamings and keeps absolute folders. GetSourceFilePath falls back to standard subfolders under
 * the source directory. ExportHeaderIPFGetFileName replaces HEADER_IPF.txt names with the IPF file
 * name read from inside each header.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities.KEK;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Helpers
{
    internal class InterlisIpfHelper
    {
        public static void ExportPrepareMediaModel(string sourceDirectory, string exportDirectory, IEnumerable<FileDataBase> fileDataModel, MediaModel mediaModel)
        {
            foreach (var fileData in fileDataModel)
            {
                // Panoramofilm files drop their own folder, so their target lands directly in the
                // export directory.
                var filePath = fileData.Kind == "Panoramofilm" ? null : fileData.FilePath;
                var exportFilePath = GetTargetFilePath(exportDirectory, fileData.FileName, filePath, mediaModel.MediaRenamings);
                // The source path is computed here, before the record is changed below, so it
                // still uses the original FilePath and FileName.
                mediaModel.Files.Add(new MediaFileModel
                {
                    InputFile = GetSourceFilePath(sourceDirectory, fileData),
                    OutputFile = exportFilePath
                });

                // Need to edit filepath / filename for export
                if (fileData.Kind == "Panoramofilm")
                {
                    fileData.FilePath = null;
                }
                // Makes the record name the exported file. If a renaming applied, this is the new
                // name.
                fileData.FileName = Path.GetFileName(exportFilePath);
            }
        }

        private static string GetTargetFilePath(string exportDirectory, string fileName, string filePath, IEnumerable<MediaRenamingModel> mediaRenamingModel)
        {
            var fileNameCopy = fileName;
            // Renaming matches the original file name exactly. A match with an empty TargetName
            // keeps the original name.
            var mediaRenaming = mediaRenamingModel.FirstOrDefault(m => m.SourceName == fileName);
            if (mediaRenaming != null && !string.IsNullOrEmpty(mediaRenaming.TargetName))
            {
                fileNameCopy = mediaRenaming.TargetName;
            }

            // A UNC path or a drive-letter path is treated as absolute, and the export directory
            // is ignored. For example, D:\Media with a.jpg gives D:\Media\a.jpg.
            if ((filePath?.StartsWith(@"\\") == true) ||
                (filePath?.Length > 1 &&
                 filePath?.Substring(1, 1) == @":"))
            {
                return Path.Combine(filePath, fileNameCopy);
            }
            // A relative folder is nested under the export directory. For example, C:\Out, Sec and
            // a.jpg give C:\Out\Sec\a.jpg.
            return Path.Combine(exportDirectory, filePath ?? "", fileNameCopy);
        }

        private static string GetSourceFilePath(string sourceDirectory, FileDataBase fileData)
        {
            var inputFilePath = Path.Combine(fileData.FilePath ?? "", fileData.FileName);
            // The recorded location is used only if a file actually exists there. A relative
            // FilePath resolves against the process's current directory.
            if (File.Exists(inputFilePath))
            {
                return inputFilePath;
            }

            var innerPath = string.Empty;
            // The fallback folder depends on the media kind and on whether the file belongs to a
            // section or a node. Any other kind leaves innerPath empty. The fallback path is not
            // checked for existence.
            switch (fileData.Kind)
            {
                case "Foto":
                    innerPath = fileData.IsSectionFile ? @"Picture\Sec" : @"Picture\Nod";
                    break;
                case "digitales_Video":
                case "digitalesVideo":
                    innerPath = fileData.IsSectionFile ? @"Video\Sec" : @"Video\Nod";
                    break;
                case "Panoramofilm":
                    innerPath = @"Module\ScanEx\" + fileData.FilePath;
                    break;
            }
            return Path.Combine(sourceDirectory, innerPath, fileData.FileName);
        }

        public static void ExportHeaderIPFGetFileName(string scanExPath, IEnumerable<FileDataBase> mediaFiles, out List<string> missingFiles)
        {
            // missingFiles is always a list, even when mediaFiles is null.
            missingFiles = [];
            if (mediaFiles == null)
            {
                return;
            }

            var ipfFileDatas = mediaFiles.Where(x => x.FileName.Equals("HEADER_IPF.txt", StringComparison.OrdinalIgnoreCase)).ToList();
            foreach (var ipfFileData in ipfFileDatas)
            {
                if (TryGetIpfFileName(ipfFileData, scanExPath, out var ipfFileName, out _))
                {
                    // A readable header with no IPF_FILE line keeps the name HEADER_IPF.txt.
                    if (!string.IsNullOrEmpty(ipfFileName))
                    {
                        ipfFileData.FileName = ipfFileName;
                    }
                }
                else // Missing .ipf File
                {
                    // A header that could not be read or parsed is reported by its full path under
                    // scanExPath.
                    missingFiles.Add(Path.Combine(scanExPath, ipfFileData.FilePath, ipfFileData.FileName));
                }
            }
        }

        /// <summary>
        /// Returns true whenever the header file was read and scanned without an exception. The
        /// exception is also handed back, and ipfFileName stays null if no marker line was found.
        /// </summary>
        private static bool TryGetIpfFileName(FileDataBase fileData, string scanExPath, out string ipfFileName, out Exception exception)
        {
            exception = null;
            ipfFileName = null;

            var absolutePath = Path.Combine(scanExPath, fileData.FilePath, fileData.FileName);

            try
            {
                var lines = File.ReadAllLines(absolutePath);
                foreach (var line in lines)
                {
                    // If several lines contain the marker, the last one wins. The name is whatever
                    // follows the first nine characters, trimmed, so "IPF_FILE=scan01.ipf" gives
                    // "scan01.ipf".
                    if (line.Contains("IPF_FILE"))
                    {
                        ipfFileName = line.Substring(9).Trim();
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                exception = e;
                return false;
            }
        }
    }
}
