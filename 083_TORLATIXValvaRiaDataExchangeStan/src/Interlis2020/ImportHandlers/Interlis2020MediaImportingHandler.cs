/*
 * Processes the media entries of an imported model in one of three modes: it leaves files in
 * place, empties the media lists, or copies files into the project folder. HandleRequestInternal
 * stores the context and import config in fields before choosing a mode, and the private methods
 * read those fields, so they only work after it has run. Source files are found by joining the
 * import file's folder, each item's relative path and its file name. When copying,
 * GetDestinationPath picks a subfolder by media type, and GetNewDestinationPathIfFileExists
 * renames the file if that name is already taken.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.ImportHandlers
{
    public class Interlis2020MediaImportingHandler : DataExchangeHandler
    {
        /// <summary>
        /// Per-request state, set at the start of HandleRequestInternal and read by the helpers
        /// instead of being passed as parameters.
        /// </summary>
        DataExchangeImportConfig m_config;
        DataExchangeContext m_context;

        public Interlis2020MediaImportingHandler(DataExchangeHandler successor) : base(successor)
        {
        }
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_context = context;
            m_config = context.GetConfig<DataExchangeImportConfig>();
            var valvariaModel = context.GetValvariaModel<ValvariaModelImport>();

            // Only SkipImportMedia and ClearMediaItems are matched explicitly; every other
            // ImportingMediaFilesType value falls through to copying.
            switch (m_config.ImportingMediaFilesType)
            {
                case ImportingMediaFilesType.SkipImportMedia:
                    SkipCopyMediaFiles(valvariaModel);
                    break;
                case ImportingMediaFilesType.ClearMediaItems:
                    ClearMediaItems(valvariaModel);
                    break;
                default:
                    CopyAllMediaToProjectCatalog(valvariaModel);
                    break;
            }
        }

        /// <summary>
        /// Leaves files where they are. Each section and node media item loses its OMM_FilePath,
        /// and a warning is logged for each source file that is not found. Null lists are skipped,
        /// and Documents are not touched.
        /// </summary>
        private void SkipCopyMediaFiles(ValvariaModelImport valvariaModel)
        {
            var fileInfo = new FileInfo(m_config.ImportFileName);

            if (valvariaModel.SectionMedias != null)
            {
                foreach (var mediaItem in valvariaModel.SectionMedias)
                {
                    // Leading slashes and backslashes are stripped so that Path.Combine treats the
                    // stored path as relative. A rooted second argument would replace the import
                    // folder entirely.
                    var sourceFileName = Path.Combine(Path.Combine(fileInfo.DirectoryName, (mediaItem.OMM_FilePath ?? string.Empty).TrimStart('\\', '/')), mediaItem.OMM_FileName);
                    // The path is cleared before the existence check, so it is cleared even when
                    // the file is missing.
                    mediaItem.OMM_FilePath = null;

                    if (!File.Exists(sourceFileName))
                    {
                        m_context.LogWarning($"File '{sourceFileName}' not exist");
                    }
                }
            }

            if (valvariaModel.NodeObservationMedias != null)
            {
                foreach (var mediaItem in valvariaModel.NodeObservationMedias)
                {
                    var sourceFileName = Path.Combine(Path.Combine(fileInfo.DirectoryName, (mediaItem.OMM_FilePath ?? string.Empty).TrimStart('\\', '/')), mediaItem.OMM_FileName);
                    mediaItem.OMM_FilePath = null;

                    if (!File.Exists(sourceFileName))
                    {
                        m_context.LogWarning($"File '{sourceFileName}' not exist");
                    }
                }
            }
        }
        /// <summary>
        /// Both lists become new empty lists rather than null, so later steps see no media items.
        /// Documents are left as they are.
        /// </summary>
        private void ClearMediaItems(ValvariaModelImport valvariaModel)
        {
            valvariaModel.NodeObservationMedias = new List<NODOBSMM>();
            valvariaModel.SectionMedias = new List<SECOBSMM>();
        }
        /// <summary>
        /// Copies section media, node media and documents. An item is copied only if its resolved
        /// source lies inside the import file's folder and exists. Otherwise only a warning is
        /// logged and the item stays unchanged.
        /// </summary>
        private void CopyAllMediaToProjectCatalog(ValvariaModelImport valvariaModel)
        {
            var fileInfo = new FileInfo(m_config.ImportFileName);

            if (valvariaModel.SectionMedias != null)
            {
                foreach (var mediaItem in valvariaModel.SectionMedias)
                {
                    // A missing OMM_FilePath is treated as empty, like DOC_FilePath below.
                    var sourceFileName = Path.Combine(Path.Combine(fileInfo.DirectoryName, (mediaItem.OMM_FilePath ?? string.Empty).TrimStart('\\', '/')), mediaItem.OMM_FileName);
                    // IsInsideDirectory is checked first, so a path that climbs out of the import
                    // folder through '..' gets the same warning as a missing file, and File.Exists
                    // is never called for it.
                    if (IsInsideDirectory(fileInfo.DirectoryName, sourceFileName) && File.Exists(sourceFileName))
                    {
                        mediaItem.OMM_FilePath = null;

                        // isSection is true for section media, so pictures and videos land in the
                        // Sec subfolders.
                        var destinationFilePath = GetDestinationPath(mediaItem.OMM_Type, mediaItem.OMM_FileName, true,
                            out string newFileName);

                        // The record takes the possibly renamed name, such as photo_1.jpg, so it
                        // matches the file copied next.
                        mediaItem.OMM_FileName = newFileName;
                        File.Copy(sourceFileName, destinationFilePath, true);
                    }
                    else
                    {
                        m_context.LogWarning($"File '{sourceFileName}' not exist");
                    }
                }
            }

            if (valvariaModel.NodeObservationMedias != null)
            {
                foreach (var mediaItem in valvariaModel.NodeObservationMedias)
                {
                    var sourceFileName = Path.Combine(Path.Combine(fileInfo.DirectoryName, (mediaItem.OMM_FilePath ?? string.Empty).TrimStart('\\', '/')), mediaItem.OMM_FileName);
                    if (IsInsideDirectory(fileInfo.DirectoryName, sourceFileName) && File.Exists(sourceFileName))
                    {
                        mediaItem.OMM_FilePath = null;

                        var destinationFilePath = GetDestinationPath(mediaItem.OMM_Type, mediaItem.OMM_FileName, false,
                            out string newFileName);

                        mediaItem.OMM_FileName = newFileName;
                        File.Copy(sourceFileName, destinationFilePath, true);
                    }
                    else
                    {
                        m_context.LogWarning($"File '{sourceFileName}' not exist");
                    }
                }
            }

            if (valvariaModel.Documents != null)
            {
                foreach (var mediaItem in valvariaModel.Documents)
                {
                    var sourceFileName = Path.Combine(Path.Combine(fileInfo.DirectoryName, (mediaItem.DOC_FilePath ?? string.Empty).TrimStart('\\', '/')), mediaItem.DOC_FileName);
                    if (IsInsideDirectory(fileInfo.DirectoryName, sourceFileName) && File.Exists(sourceFileName))
                    {
                        var destinationFilePath = GetDestinationPath(mediaItem.DOC_Type, mediaItem.DOC_FileName, true,
                            out string newFileName);
                    
                        // Unlike media items, documents keep the full destination path in
                        // DOC_FilePath instead of having their path cleared.
                        mediaItem.DOC_FilePath = destinationFilePath;
                        mediaItem.DOC_FileName = newFileName;
                        File.Copy(sourceFileName, destinationFilePath, true);
                    }
                    else
                    {
                        m_context.LogWarning($"File '{sourceFileName}' not exist");
                    }
                }
            }
        }
        /// <summary>
        /// PI1/PI2 map to Picture and CLI maps to Video, each split into Nod or Sec by isSection.
        /// SCA maps to Module\ScanEx, and any type starting with DOC maps to Misc\Docu. A null or
        /// unknown type leaves the subpath empty, so the file lands directly in ProjectPath.
        /// Path.GetFileName drops any folder part of the stored name.
        /// </summary>
        string GetDestinationPath(string mediaType, string ommFileName, bool isSection,  out string fileName)
        {
            var destinationSubPath = string.Empty;
            {
                // Bilder der Nodierung
                if ((mediaType == "PI1" || mediaType == "PI2") && !isSection) destinationSubPath = @"Picture\Nod";

                // Bilder der Haltung
                if ((mediaType == "PI1" || mediaType == "PI2") && isSection) destinationSubPath = @"Picture\Sec";

                // video der Nodierung
                if (mediaType == "CLI" && !isSection) destinationSubPath = @"Video\Nod";

                // video der Haltung
                if (mediaType == "CLI" && isSection) destinationSubPath = @"Video\Sec";

                if (mediaType == "SCA") destinationSubPath = @"Module\ScanEx";

                // Dokumente / Messages auf Haltung oder Nodierung
                if (mediaType?.StartsWith("DOC") == true) destinationSubPath = @"Misc\Docu";
            }
            var destinationDir = Path.Combine(m_config.ProjectPath, destinationSubPath);

            return GetNewDestinationPathIfFileExists(destinationDir, Path.GetFileName(ommFileName), out fileName);
        }

        /// <summary>
        /// Both paths are made absolute, and the base gets exactly one trailing separator, so base
        /// D:\in does not match D:\in2\a.jpg. Example: D:\in\..\x.jpg resolves to D:\x.jpg and
        /// fails the test. Case is ignored.
        /// </summary>
        private static bool IsInsideDirectory(string baseDirectory, string path)
        {
            var basePath = Path.GetFullPath(baseDirectory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Appends _1, _2 and so on before the extension until a name is free. Example: if
        /// photo.jpg and photo_1.jpg exist, the loop tries photo_1.jpg, then photo_2.jpg, and
        /// returns the latter with newFileName set to photo_2.jpg. Each try starts again from the
        /// original stem.
        /// </summary>
        private string GetNewDestinationPathIfFileExists(string destinationDirectory, string fileName, out string newFileName)
        {
            newFileName = fileName;
            string justFilename = Path.GetFileNameWithoutExtension(fileName);
            string fileExtension = Path.GetExtension(fileName);
            string destinationPath = Path.Combine(destinationDirectory, fileName);
            int fileCounter = 1;

            while (File.Exists(destinationPath))
            {
                //File exits
                newFileName = $"{justFilename}_{fileCounter}{fileExtension}";
                destinationPath = Path.Combine(destinationDirectory, newFileName);
                fileCounter++;
            }


            return destinationPath;
        }
    }
}
