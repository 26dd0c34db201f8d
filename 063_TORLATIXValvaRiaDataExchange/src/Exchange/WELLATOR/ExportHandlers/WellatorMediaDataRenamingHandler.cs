/*
 * Outside NonStandard media mode, replaces each section's VideoFileName1 with the target name of a
 * matching media renaming from the context's media model. A missing media model or renaming list
 * is replaced with an empty one, so the step then changes nothing. Sections whose VideoFileName1
 * is null are skipped.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.WELLATOR.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.WELLATOR.ExportHandlers
{
    public class WellatorMediaDataRenamingHandler : DataExchangeHandler
    {
        public WellatorMediaDataRenamingHandler(DataExchangeHandler successor) : base(successor) { }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            var exportConfig = context.GetConfig<DataExchangeExportConfig>();

            if (exportConfig.ExportingMediaFilesType == ExportingMediaFilesType.NonStandard)
            {
                return;
            }

            var standardModel = context.GetStandardModel<WellatorStandardModel>();
            var mediaModel = context.GetMediaModel<MediaModel>() ?? new MediaModel();
            var mediaRenamings = mediaModel.MediaRenamings ?? new List<MediaRenamingModel>();

            PerformMediaFilesRenaming(standardModel, mediaRenamings);
        }

        private void PerformMediaFilesRenaming(WellatorStandardModel standardModel, IEnumerable<MediaRenamingModel> mediaRenamings)
        {
            foreach (SectionWellator section in standardModel.Sections)
            {
                string currentName = section.VideoFileName1;

                if (currentName != null)
                {
                    // Matching is exact and case-sensitive, and the first match wins. For example,
                    // VideoFileName1 "clip.mpg" with a renaming from clip.mpg to sec1.mpg becomes
                    // "sec1.mpg", while a renaming with an empty target leaves "clip.mpg" as it
                    // is.
                    MediaRenamingModel renaming = mediaRenamings.FirstOrDefault(m => m.SourceName == currentName);
                    if (renaming != null && !string.IsNullOrEmpty(renaming.TargetName))
                    {
                        section.VideoFileName1 = renaming.TargetName;
                    }
                }
            }
        }
    }
}
