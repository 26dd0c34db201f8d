using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.EN13508.Models;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.EN13508.Export
{
    /// <summary>
    /// Chain handler that adds the photos and videos referenced by the inspection data to the
    /// context's media model, with source paths under the project and target paths next to the
    /// export file.
    /// </summary>
    public class En13508ExportMediaModelCreatingHandler : DataExchangeHandler
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.EN13508.Export.En13508ExportMediaModelCreatingHandler";
        private const string PhotoFileNameTag = "M";
        private const string VideoImageFileNameTag = "ABS";

        private DataExchangeExportConfig m_config;
        private DataExchangeContext m_context;
        private En13508StandardModel m_model;
        private MediaModel m_mediaModel;

        public En13508ExportMediaModelCreatingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_context = context;
            
            m_config = context.GetConfig<DataExchangeExportConfig>();
            m_model = context.GetStandardModel<En13508StandardModel>();

            Ensure.StringIsNotNullOrEmpty(m_config.ExportFileName, Translation.Txt(CLASS_NAME, "CheckExportFileName", "Export file name is not provided"));
            EnsureStandardIsValid(m_context, "EN13508_STANDARD");

            // Media entries are only collected when the exporting media type is not None.
            if (m_config.ExportingMediaFilesType != ExportingMediaFilesType.None)
            {
                // We get the files to export that have been indicated in the OPT file using the M key (and ABS for the "SV" or video files)

                // We don't recreate the MediaModel if it's already in context as we may need to add data from other route handlers (like snapshot IMG files)
                m_mediaModel = context.GetMediaModel<MediaModel>() ?? new MediaModel();
                // All four combinations are added: section photos, section videos, node photos,
                // node videos.
                m_mediaModel.Files.AddRange(GetMediaFilesToCopy(false, false));
                m_mediaModel.Files.AddRange(GetMediaFilesToCopy(false, true));
                m_mediaModel.Files.AddRange(GetMediaFilesToCopy(true, false));
                m_mediaModel.Files.AddRange(GetMediaFilesToCopy(true, true));

                context.SetMediaModel(m_mediaModel);
            }
        }

        /// <summary>
        /// Method that gets the media files referenced by the inspection data, with their source and export paths.
        /// </summary>
        /// <param name="isNode">Whether node media is collected instead of section media</param>
        /// <param name="isVideo">Whether video files are collected instead of photos</param>
        private List<MediaFileModel> GetMediaFilesToCopy(bool isNode, bool isVideo)
        {
            var destinationPath = Path.GetDirectoryName(m_config.ExportFileName);
            var fileNameTag = isVideo ? VideoImageFileNameTag : PhotoFileNameTag;
            // An inspection counts as a node when it has a CAA key, and as a section when it has
            // AAA.
            var observationKey = isNode ? "CAA" : "AAA";
            // Source folders are Picture or Video, then Sec or Nod, under the project path, e.g.
            // "Picture\Sec".
            var subPath = isNode ? (isVideo ? string.Format("Video{0}Nod", Path.DirectorySeparatorChar) : string.Format("Picture{0}Nod", Path.DirectorySeparatorChar)) : (isVideo ? string.Format("Video{0}Sec", Path.DirectorySeparatorChar) : string.Format("Picture{0}Sec", Path.DirectorySeparatorChar));

            if (!isVideo)
            {
                // Photos are read from the M key of each observation, while videos come from the
                // ABS key on the inspection header itself.
                return m_model.Inspections.Where(f => f.ContainsKey(observationKey)).SelectMany(f => f.ObservationData).Where(f => f.ContainsKey(fileNameTag) && !string.IsNullOrEmpty(f[fileNameTag])).Select(f =>
                {
                    return new MediaFileModel()
                    {
                        InputFile = Path.Combine(m_config.ProjectPath, subPath, GetSourceFileName(f[fileNameTag].Trim(m_model.TextSeroundCharacter))),
                        OutputFile = Path.Combine(destinationPath, Path.GetFileName(f[fileNameTag].Trim(m_model.TextSeroundCharacter)))
                    };
                }).ToList();
            }
            else
            {
                return m_model.Inspections.Where(f => f.ContainsKey(observationKey) && f.ContainsKey(fileNameTag) && !string.IsNullOrEmpty(f[fileNameTag])).Select(f =>
                {
                    return new MediaFileModel()
                    {
                        InputFile = Path.Combine(m_config.ProjectPath, subPath, GetSourceFileName(f[fileNameTag].Trim(m_model.TextSeroundCharacter))),
                        OutputFile = Path.Combine(destinationPath, Path.GetFileName(f[fileNameTag].Trim(m_model.TextSeroundCharacter)))
                    };
                }).ToList();
            }
        }

        private string GetSourceFileName(string targetFileName)
        {
            // A renaming whose target name matches gives the stored source file name; without a
            // match or with an empty source name, the target name is used as the source.
            var foundMediaModel = m_mediaModel.MediaRenamings.FirstOrDefault(m => m.TargetName == targetFileName);
            return !(foundMediaModel is null) && !string.IsNullOrEmpty(foundMediaModel.SourceName) ? foundMediaModel.SourceName : targetFileName;
        }

    }
}
