/*
 * Prepares media files for an INTERLIS export according to the configured media mode. In copy
 * mode, each file entry of the model becomes a source-to-target pair in the context's media model
 * and takes its possibly renamed file name. In path mode, the entries' name and path are rewritten
 * to the target location when renaming is on. In none mode, the file and medium lists are removed
 * from the model. Target paths are built from the media model's renamings and the export file's
 * directory, and source paths fall back to fixed folders under the project path when no file
 * exists at the stored path.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Entities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis.ExportHandlers
{
    public class InterlisMediaRenamingHandler : DataExchangeHandler
    {
        private DataExchangeExportConfig m_config;

        public InterlisMediaRenamingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, new[] { "INTERLIS_2", "INTERLIS SIA405" });

            m_config = context.GetConfig<DataExchangeExportConfig>();
            if (string.IsNullOrEmpty(m_config.ExportFileName))
            {
                throw new InvalidOperationException("Export file path must be provided");
            }

            var model = context.GetStandardModel<InterlisStandardModel>();
            // Without a media model a new empty one is used and stored, so no renamings apply
            // but the planned copies are kept.
            var mediaModel = context.GetMediaModel<MediaModel>() ?? new MediaModel();
            context.SetMediaModel(mediaModel);

            // Any value outside the three known modes raises ArgumentOutOfRangeException.
            switch (m_config.ExportingMediaFilesType)
            {
                case ExportingMediaFilesType.CopyToExportedProject:
                    PrepareMediaModel(model.DataSectionModel.VsaKekModel?.FileDataModel, mediaModel);
                    break;
                case ExportingMediaFilesType.AddPathToFile:
                    UpdatePathToFile(model.DataSectionModel.VsaKekModel?.FileDataModel, mediaModel);
                    break;
                case ExportingMediaFilesType.None:
                    if (model.DataSectionModel.VsaKekModel != null)
                    {
                        model.DataSectionModel.VsaKekModel.FileDataModel = null;
                        model.DataSectionModel.VsaKekModel.MediumDataModel = null;
                    }
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void UpdatePathToFile(FileData[] fileDataModel, MediaModel mediaModel)
        {
            // A null file list is treated as empty.
            foreach (var fileData in fileDataModel ?? Enumerable.Empty<FileData>())
            {
                var currentFilePath = GetSourceFilePath(fileData);

                // Without renaming, the entries are left exactly as they are.
                if (m_config.ExecuteMediaRenaming)
                {
                    var newPath = GetTargetFilePath(fileData.FileName, fileData.FilePath, mediaModel.MediaRenamings);
                    fileData.FileName = Path.GetFileName(newPath);
                    fileData.FilePath = Path.GetDirectoryName(newPath);
                }
            }
        }

        private void PrepareMediaModel(FileData[] fileDataModel, MediaModel mediaModel)
        {
            // Renamings apply only when they are enabled, but a copy pair is added for each entry
            // either way.
            IEnumerable<MediaRenamingModel> renamings = m_config.ExecuteMediaRenaming ? mediaModel.MediaRenamings : Enumerable.Empty<MediaRenamingModel>();
            foreach (var fileData in fileDataModel ?? Enumerable.Empty<FileData>())
            {
                var newPath = GetTargetFilePath(fileData.FileName, fileData.FilePath, renamings);
                mediaModel.Files.Add(new MediaFileModel()
                {
                    InputFile = GetSourceFilePath(fileData),
                    OutputFile = newPath
                });
                // Only the name is updated; FilePath keeps its original value in the exported
                // model.
                fileData.FileName = Path.GetFileName(newPath);
            }
        }

        private string GetTargetFilePath(string fileName, string filePath, IEnumerable<MediaRenamingModel> mediaRenamingModel)
        {
            var newName = fileName;
            // Only the first renaming whose SourceName equals the file name counts, and an empty
            // TargetName keeps the original name.
            var renamingModel = mediaRenamingModel.FirstOrDefault(m => m.SourceName == fileName);
            if (renamingModel != null && !string.IsNullOrEmpty(renamingModel.TargetName))
            {
                newName = renamingModel.TargetName;
            }

            // A path starting with a UNC prefix, or with a colon as its second character such as
            // C:\media, counts as absolute and is used as it is; any other path sits under the
            // export file's directory, so export C:\out\p.xtf, path media and file a.jpg give
            // C:\out\media\a.jpg.
            if ((filePath?.StartsWith("\\\\") == true) || ((filePath?.Length > 1) && filePath?.Substring(1, 1) == ":"))
            {
                return Path.Combine(filePath, newName);
            }

            return Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), filePath ?? string.Empty, newName);
        }

        private string GetSourceFilePath(FileData fileData)
        {
            var path = Path.Combine(fileData.FilePath ?? string.Empty, fileData.FileName);

            // The stored location is used when a file exists there.
            if (File.Exists(path))
                return path;

            var recordingPath = string.Empty;
            // For example, a section Foto resolves to ProjectPath\Picture\Sec\name; other kinds
            // leave the folder empty and resolve to ProjectPath\name.
            switch (fileData.Kind)
            {
                case "Foto":
                    recordingPath = fileData.IsSectionFile ? @"Picture\Sec" : @"Picture\Nod";
                    break;
                case "digitalesVideo":
                    recordingPath = fileData.IsSectionFile ? @"Video\Sec" : @"Video\Nod";
                    break;
                case "Panoramofilm":
                    recordingPath = @"Module\ScanEx\" + fileData.FilePath;
                    break;
            }

            return Path.Combine(m_config.ProjectPath, recordingPath, fileData.FileName);
        }
    }
}
