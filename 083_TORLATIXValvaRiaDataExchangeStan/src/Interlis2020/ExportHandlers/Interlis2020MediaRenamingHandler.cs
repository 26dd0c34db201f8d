/*
 * Works out where each media file named in an INTERLIS 2020 export is read from and written to,
 * renaming it if the configured renaming list says so. The handler checks the standard and
 * requires an export file name. It makes sure the context holds a media model, then branches on
 * the configured export mode. Folder mode queues copy pairs and rewrites file names. Database mode
 * rewrites names and paths in place, and single-file mode drops file and medium data. The helpers
 * read the config field, so they only work after HandleRequestInternal has set it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.InterlisTransfer;
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.KEK;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.ExportHandlers
{
    /// <summary>
    /// Handler for renaming media file
    /// </summary>
    public class Interlis2020MediaRenamingHandler : DataExchangeHandler
    {
        /// <summary>
        /// Set again at the start of every HandleRequestInternal call.
        /// </summary>
        private DataExchangeExportConfig m_config;

        public Interlis2020MediaRenamingHandler(DataExchangeHandler successor) : base(successor)
        {

        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, "INTERLIS_2020", "INTERLIS SIA405");

            m_config = context.GetConfig<DataExchangeExportConfig>();

            if (String.IsNullOrEmpty(m_config.ExportFileName))
            {
                throw new InvalidOperationException("Export file path must be provided");
            }

            var standardModel = context.GetStandardModel<InterlisStandardModel>();
            // An existing media model is reused so its renamings and queued files are kept, and it
            // is stored back so later handlers see the same instance.
            var mediaModel = context.GetMediaModel<MediaModel>() ?? new MediaModel();
            context.SetMediaModel(mediaModel);

            switch (m_config.ExportingMediaFilesType)
            {
                case ExportingMediaFilesType.MediaFilesFolder:
                    // A null file list is treated as empty, so no copies are queued.
                    PrepareMediaModel(standardModel.DataSectionModel.VsaKekModel.FileDataModel ?? new FileData[0], mediaModel);
                    break;
                case ExportingMediaFilesType.MediaDatabase:
                    UpdatePathToFile(standardModel.DataSectionModel.VsaKekModel.FileDataModel ?? new FileData[0], mediaModel);
                    break;
                case ExportingMediaFilesType.TransferOneFile:
                    // Clearing both lists leaves no file or medium records in the transfer.
                    standardModel.DataSectionModel.VsaKekModel.FileDataModel = null;
                    standardModel.DataSectionModel.VsaKekModel.MediumDataModel = null;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void UpdatePathToFile(FileData[] fileDataModel, MediaModel mediaModel)
        {
            foreach (var fileData in fileDataModel)
            {
                GetSourceFilePath(fileData);
                if (m_config.ExecuteMediaRenaming)
                {
                    // The stored path becomes the target directory, which is either absolute or
                    // placed under the export file's folder.
                    var targetPath = GetTargetFilePath(fileData.FileName, fileData.FilePath, mediaModel.MediaRenamings);
                    fileData.FileName = Path.GetFileName(targetPath);
                    fileData.FilePath = Path.GetDirectoryName(targetPath);
                }
            }
        }

        private void PrepareMediaModel(FileData[] fileDataModel, MediaModel mediaModel)
        {
            // Without renaming, the files are copied under their own names.
            var renamings = m_config.ExecuteMediaRenaming ? mediaModel.MediaRenamings : new List<MediaRenamingModel>();
            foreach (var fileData in fileDataModel)
            {
                var targetPath = GetTargetFilePath(fileData.FileName, fileData.FilePath, renamings);
                mediaModel.Files.Add(new MediaFileModel
                {
                    InputFile = GetSourceFilePath(fileData),
                    OutputFile = targetPath
                });
                // Only the name changes here; FilePath keeps its original value.
                fileData.FileName = Path.GetFileName(targetPath);
            }
        }

        private string GetTargetFilePath(string fileName, string filePath, IEnumerable<MediaRenamingModel> mediaRenamingModel)
        {
            var newName = fileName;

            // The first entry whose source name matches exactly (case-sensitive) wins, and an
            // empty target name keeps the original name.
            var renamingModel = mediaRenamingModel.FirstOrDefault(m => m.SourceName == fileName);
            if (renamingModel != null && !String.IsNullOrEmpty(renamingModel.TargetName))
            {
                newName = renamingModel.TargetName;
            }

            // A path starting with two backslashes or with ':' as its second character counts as
            // absolute, e.g. "C:\Media" gives "C:\Media\a.jpg".
            if (filePath?.StartsWith(@"\\") == true || filePath?.Length > 1 && filePath?.Substring(1, 1) == ":")
            {
                return Path.Combine(filePath, newName);
            }

            // A relative path goes under the export folder, e.g. export "D:\Out\x.xtf" with path
            // "Media" gives "D:\Out\Media\a.jpg".
            return Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), filePath ?? String.Empty, newName);
        }

        private string GetSourceFilePath(FileData fileData)
        {
            // The stored path is tried first; a relative one is resolved by File.Exists against
            // the current directory.
            var filePath = Path.Combine(fileData.FilePath ?? String.Empty, fileData.FileName);
            if (File.Exists(filePath))
            {
                return filePath;
            }

            var nestedPath = String.Empty;

            // Fallback folders depend on kind, e.g. a section "Foto" gives
            // ProjectPath\Picture\Sec\name. An unknown kind leaves the name directly under
            // ProjectPath.
            switch (fileData.Kind)
            {
                case "Foto":
                    nestedPath = fileData.IsSectionFile ? @"Picture\Sec" : @"Picture\Nod";
                    break;
                case "digitalesVideo":
                    nestedPath = fileData.IsSectionFile ? @"Video\Sec" : @"Video\Nod";
                    break;
                case "Panoramofilm":
                    nestedPath = $@"Module\ScanEx\{fileData.FilePath}";
                    break;
            }

            // The fallback path is returned without checking that the file exists.
            return Path.Combine(m_config.ProjectPath, nestedPath, fileData.FileName);
        }
    }
}
