/*
 * Handles media during an import in one of three ways, chosen by the config's
 * ImportingMediaFilesType. Skip keeps the media and document records in the model but clears their
 * file paths. Exclude drops the observation media records and most documents from the model. Any
 * other value copies the media files listed in the media model into a fixed folder tree under the
 * project path. A missing file is then looked for in the optional video and photo folders, and
 * missing or badly targeted files only produce a warning. The context and config are stored in
 * fields first, because the helper methods read them from there.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Communal;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers
{
    public class VxMediaImportingHandler : DataExchangeHandler
    {
        #region Private fields

        private DataExchangeImportConfig m_config;
        private DataExchangeContext m_context;

        #endregion

        #region Public constructors

        public VxMediaImportingHandler(DataExchangeHandler successor)
            : base(successor)
        {
        }

        #endregion

        #region Protected methods

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_context = context;
            m_config = context.GetConfig<DataExchangeImportConfig>();
            var mediaModel = context.GetMediaModel<MediaImportModel>();
            var valvariaModel = context.GetValvariaModel<ValvariaModelImport>();

            // Both checks return early, so files are copied only when the type is neither
            // SkipMediaFiles nor ExcludeMediaFiles.
            if (m_config.ImportingMediaFilesType == ImportingMediaFilesType.SkipMediaFiles)
            {
                SetDefaultPaths(valvariaModel, mediaModel);
                return;
            }

            if (m_config.ImportingMediaFilesType == ImportingMediaFilesType.ExcludeMediaFiles)
            {
                RemoveMediaData(valvariaModel);
                return;
            }

            ImportMedia(mediaModel);
        }

        /// <summary>
        /// The records stay in the model but point to no file. Each of the three collections must
        /// be non-null, or foreach throws.
        /// </summary>
        private void SetDefaultPaths(ValvariaModelImport valvariaModel, MediaImportModel mediaModel)
        {
            foreach (var item in valvariaModel.SectionMedias)
            {
                item.OMM_FilePath = null;
            }

            foreach (var item in valvariaModel.NodeObservationMedias)
            {
                item.OMM_FilePath = null;
            }

            foreach (var item in valvariaModel.Documents)
            {
                item.DOC_FilePath = null;
            }
        }

        private void ImportMedia(MediaImportModel mediaModel)
        {
            // Paths are joined with a backslash: ProjectPath "D:\Proj" gives
            // "D:\Proj\Picture\Sec". All six folders are created before any copy, even when there
            // are no media items.
            var pictureSectionPath = string.Format("{0}\\{1}", m_config.ProjectPath, "Picture\\Sec");
            CreateDirectoryIfNotExists(pictureSectionPath);

            var videoSectionPath = string.Format("{0}\\{1}", m_config.ProjectPath, "Video\\Sec");
            CreateDirectoryIfNotExists(videoSectionPath);

            var pictureNodePath = string.Format("{0}\\{1}", m_config.ProjectPath, "Picture\\Nod");
            CreateDirectoryIfNotExists(pictureNodePath);

            var videoNodePath = string.Format("{0}\\{1}", m_config.ProjectPath, "Video\\Nod");
            CreateDirectoryIfNotExists(videoNodePath);

            var documentsPath = string.Format("{0}\\{1}", m_config.ProjectPath, "Misc\\Docu");
            CreateDirectoryIfNotExists(documentsPath);

            var moduleScanExPath = string.Format("{0}\\{1}", m_config.ProjectPath, "Module\\ScanEx");
            CreateDirectoryIfNotExists(moduleScanExPath);

            // Only the file name of InputFile is kept. Type "SCA" goes to a ScanEx subfolder named
            // by FilePath, "CLI" goes to the video folder, and every other type goes to the
            // picture folder.
            foreach (var mediaItem in mediaModel.SectionMedias)
            {
                var fileName = System.IO.Path.GetFileName(mediaItem.Value.InputFile);

                if(mediaItem.Value.Type == "SCA")
                {
                    // Path.Combine drops moduleScanExPath when FilePath is rooted, and a FilePath
                    // with ".." can climb out of it. The check below skips such targets with a
                    // warning, for example a FilePath of "..\..\x".
                    var scanExFile = System.IO.Path.Combine(moduleScanExPath, mediaItem.Value.FilePath, fileName);
                    if (!IsInsideDirectory(moduleScanExPath, scanExFile))
                    {
                        m_context.LogWarning(String.Format("Media file '{0}' has an invalid target path '{1}'", mediaItem.Value.InputFile, mediaItem.Value.FilePath));
                        continue;
                    }

                    CheckAndCopyFileIfExists(mediaItem.Value.InputFile, scanExFile, mediaItem.Value.Type);
                    continue;
                }

                var directoryPath = mediaItem.Value.Type == "CLI" ? videoSectionPath : pictureSectionPath;
                CheckAndCopyFileIfExists(mediaItem.Value.InputFile, System.IO.Path.Combine(directoryPath, fileName), mediaItem.Value.Type);
            }

            // Same routing as the section loop, using the node picture and video folders.
            foreach (var mediaItem in mediaModel.NodeMedias)
            {
                var fileName = System.IO.Path.GetFileName(mediaItem.Value.InputFile);
                if (mediaItem.Value.Type == "SCA")
                {
                    var scanExFile = System.IO.Path.Combine(moduleScanExPath, mediaItem.Value.FilePath, fileName);
                    if (!IsInsideDirectory(moduleScanExPath, scanExFile))
                    {
                        m_context.LogWarning(String.Format("Media file '{0}' has an invalid target path '{1}'", mediaItem.Value.InputFile, mediaItem.Value.FilePath));
                        continue;
                    }

                    CheckAndCopyFileIfExists(mediaItem.Value.InputFile, scanExFile, mediaItem.Value.Type);
                    continue;
                }

                var directoryPath = mediaItem.Value.Type == "CLI" ? videoNodePath : pictureNodePath;
                CheckAndCopyFileIfExists(mediaItem.Value.InputFile, System.IO.Path.Combine(directoryPath, fileName), mediaItem.Value.Type);
            }

            // Documents all go to Misc\Docu whatever their type. GetFileName strips any folders,
            // so no containment check is needed.
            foreach (var mediaItem in mediaModel.Documents)
            {
                var fileName = System.IO.Path.GetFileName(mediaItem.Value.InputFile);
                CheckAndCopyFileIfExists(mediaItem.Value.InputFile, System.IO.Path.Combine(documentsPath, fileName), mediaItem.Value.Type);
            }
        }

        /// <summary>
        /// Both paths are resolved to full form, and the base gets exactly one trailing separator.
        /// Without it, "C:\P\ScanEx2\f" would wrongly match base "C:\P\ScanEx". The comparison
        /// ignores case.
        /// </summary>
        private static bool IsInsideDirectory(string baseDirectory, string path)
        {
            var basePath = System.IO.Path.GetFullPath(baseDirectory).TrimEnd('\\', '/') + System.IO.Path.DirectorySeparatorChar;
            var fullPath = System.IO.Path.GetFullPath(path);
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        private void CreateDirectoryIfNotExists(string pictureSectionPath)
        {
            if (!System.IO.Directory.Exists(pictureSectionPath))
            {
                System.IO.Directory.CreateDirectory(pictureSectionPath);
            }
        }

        /// <summary>
        /// The file is looked up in order: its own path, then OptionalVideoPath for "CLI" only,
        /// then OptionalPhotoPath for every type, including "CLI". The first hit is copied, and a
        /// warning is logged only if all lookups fail.
        /// </summary>
        private void CheckAndCopyFileIfExists(string inputFile, string outputFile, string type)
        {
            if (CopyFileIfExists(inputFile, outputFile))
            {
                return;
            }

            var inputFileName = System.IO.Path.GetFileName(inputFile);

            //search video file in optional directory
            if (type == "CLI")
            {
                var optionalVideoPath = System.IO.Path.Combine(m_config.OptionalVideoPath, inputFileName);
                if (CopyFileIfExists(optionalVideoPath, outputFile))
                {
                    return;
                }
            }

            //search picture file in optional directory
            var optionalPath = System.IO.Path.Combine(m_config.OptionalPhotoPath, inputFileName);
            if (!CopyFileIfExists(optionalPath, outputFile))
            {
                m_context.LogWarning(String.Format("Media file '{0}' cannot be found", inputFile));
            }
        }

        /// <summary>
        /// Creates the target folder, which ScanEx subfolders need, and overwrites an existing
        /// target. It returns false without copying when the source is missing.
        /// </summary>
        private bool CopyFileIfExists(string inputFile, string outputFile)
        {
            if (System.IO.File.Exists(inputFile))
            {
                CreateDirectoryIfNotExists(System.IO.Path.GetDirectoryName(outputFile));

                System.IO.File.Copy(inputFile, outputFile, true);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Both observation media lists become empty. RemoveAll keeps a document only if its
        /// DOC_Type is "MAP" or its DOC_Process is "IMPORT", and a null or empty list becomes a new
        /// empty list.
        /// </summary>
        private void RemoveMediaData(ValvariaModelImport valvariaModel)
        {
            valvariaModel.NodeObservationMedias = new List<NODOBSMM>();
            valvariaModel.SectionMedias = new List<SECOBSMM>();
            if(valvariaModel.Documents != null && valvariaModel.Documents.Count > 0)
            {
                valvariaModel.Documents.RemoveAll(t => t.DOC_Type != "MAP" && t.DOC_Process != "IMPORT");
            }
            else
            {
                valvariaModel.Documents = new List<DOCU>();
            }
        }

        #endregion
    }
}
