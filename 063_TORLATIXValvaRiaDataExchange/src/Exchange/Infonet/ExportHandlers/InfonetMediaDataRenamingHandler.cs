/*
 * Rewrites the photo file names on the Infonet observations according to the configured media
 * export mode. In copy mode it also adds a source-to-target copy entry to the context's media
 * model for each photo. The configuration and standard model are read from the shared context, so
 * the standard model must already be stored there. Copy mode reuses any media model already in the
 * context, including the renamings that InfonetMediaModelCreatingHandler puts there. Source files
 * are taken from the stored path when a file exists there, otherwise from the project's picture
 * folder.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infonet.Entities;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infonet.Infrastructure;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infonet.ExportHandlers
{
    internal class InfonetMediaDataRenamingHandler : DataExchangeHandler
    {
        /// <summary>
        /// Assigned on each request and read by the private helpers, so those helpers only work
        /// after HandleRequestInternal has set it.
        /// </summary>
        private DataExchangeExportConfigInfonet m_config;

        public InfonetMediaDataRenamingHandler(DataExchangeHandler successor)
            : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, "INFONET");

            m_config = context.GetConfig<DataExchangeExportConfigInfonet>();

            var standardModel = context.GetStandardModel<InfonetStandardModel>();

            // Required for every mode, although only copy mode uses it, to get the output
            // directory for copied files.
            if (string.IsNullOrEmpty(m_config.ExportFileName))
            {
                throw new InvalidOperationException("Export file path must be provided");
            }

            switch (m_config.ExportingMediaFilesType)
            {
                case ExportingMediaFilesType.Copy:
                    // An existing media model keeps its renamings and earlier file entries; a new
                    // one starts with none, so no renaming applies.
                    var mediaModel = context.GetMediaModel<MediaModel>() ?? new MediaModel();

                    CreateMediaFileModels(standardModel.Observations, mediaModel);

                    context.SetMediaModel(mediaModel);

                    break;

                // Only non-empty names are cleared, so no photo reference reaches the export in
                // this mode.
                case ExportingMediaFilesType.WithoutPath:
                    foreach (var observation in standardModel.Observations.Where(observation => !string.IsNullOrEmpty(observation.PhotoFileName)))
                    {
                        observation.PhotoFileName = string.Empty;
                    }

                    break;
                // Each name becomes the resolved source path, which may point into the project
                // picture folder.
                case ExportingMediaFilesType.WithFullPath:
                    foreach (var observation in standardModel.Observations.Where(observation => !string.IsNullOrEmpty(observation.PhotoFileName)))
                    {
                        observation.PhotoFileName = GetSourceFilePath(observation.PhotoFileName);
                    }

                    break;
            }
        }

        /// <summary>
        /// Adds, for each observation with a photo, a copy from the resolved source to the export
        /// directory, then leaves only the bare target name on the observation. Example: name
        /// "C:\x\a.jpg", export file "D:\out\f.txt", no renaming gives output "D:\out\a.jpg" and
        /// PhotoFileName "a.jpg".
        /// </summary>
        private void CreateMediaFileModels(IList<ObservationInfonet> observationStandardModel, MediaModel mediaModel)
        {
            if (observationStandardModel == null)
            {
                throw new ArgumentNullException(nameof(observationStandardModel));
            }

            var observations = observationStandardModel.Where(observation => !string.IsNullOrEmpty(observation.PhotoFileName));

            var directory = Path.GetDirectoryName(m_config.ExportFileName);

            foreach (var observation in observations)
            {
                var targetName = GetTargetFileName(observation.PhotoFileName, mediaModel.MediaRenamings);

                mediaModel.Files.Add(new MediaFileModel
                {
                    InputFile = GetSourceFilePath(observation.PhotoFileName),
                    OutputFile = Path.Combine(directory, targetName)
                });

                observation.PhotoFileName = targetName;
            }
        }

        /// <summary>
        /// A name that exists as a file is returned as given, with relative names resolving against
        /// the working directory. Otherwise only the file-name part is looked up under
        /// "Picture\Sec" in the project path. Example: missing "old\a.jpg" becomes
        /// ProjectPath\Picture\Sec\a.jpg.
        /// </summary>
        private string GetSourceFilePath(string photoFileName)
        {
            if (File.Exists(photoFileName))
            {
                return photoFileName;
            }

            return Path.Combine(m_config.ProjectPath, "Picture\\Sec", Path.GetFileName(photoFileName));
        }

        /// <summary>
        /// The renaming must match the stored name exactly, including any folder, and is used only
        /// when renaming is enabled. Only the file-name part is returned either way, so a target
        /// containing folders is flattened.
        /// </summary>
        private string GetTargetFileName(string photoFileName, IEnumerable<MediaRenamingModel> mediaModel)
        {
            var renaming = mediaModel.FirstOrDefault(f => f.SourceName == photoFileName);

            return Path.GetFileName(m_config.ExecuteMediaRenaming && renaming != null ? renaming.TargetName : Path.GetFileName(photoFileName));
        }
    }
}
