/*
 * During export, replaces the media model's renaming list with source-to-target names from a
 * MediaNameGenerator using the configured pattern. It does nothing when renaming is disabled or
 * media files are not exported. The updated model is stored back into the context.
 */
using System;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers
{
    [Obsolete("This handler does not take path of file from OMM_FilePath. Use ModelCreatingHandler and method PrepareMediaModel instead")]
    public class MediaRenamingHandler : DataExchangeHandler
    {
        public MediaRenamingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            DataExchangeExportConfig config = context.GetConfig<DataExchangeExportConfig>();
            if (!config.ExecuteMediaRenaming || config.ExportingMediaFilesType == ExportingMediaFilesType.DontExport)
            {
                return;
            }

            // A new model is created when the context has none, and it is then set into the
            // context.
            var mediaModel = context.GetMediaModel<MediaModel>() ?? new MediaModel();

            var mediaNameGenerator = new MediaNameGenerator(config.FileName, config.ConfigInfo, config.DatabaseConnection, null);
            var mediaRenamings = mediaNameGenerator.GenerateMediaNames(config.RenamingPatternName)
                .Where(keyValuePair => !string.IsNullOrEmpty(keyValuePair.Value))
                .Select(keyValuePair => new MediaRenamingModel
                {
                    SourceName = keyValuePair.Key,
                    TargetName = keyValuePair.Value
                }).ToList();

            // Clearing first means the list holds only the renamings from this run.
            mediaModel.MediaRenamings.Clear();
            mediaModel.MediaRenamings.AddRange(mediaRenamings);

            context.SetMediaModel(mediaModel);
        }
    }
}
