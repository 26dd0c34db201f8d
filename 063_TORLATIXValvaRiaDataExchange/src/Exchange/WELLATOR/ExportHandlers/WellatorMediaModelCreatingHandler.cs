/*
 * In Standard media mode, adds one copy entry to the context's media model for each section that
 * has a VideoFileName1. It then stores the model back in the context so later steps can see the
 * entries. The source lies under the project's Video/Sec folder. The target goes into a Video
 * folder beside the export file and uses the renamed name when a renaming exists.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.WELLATOR.Entities;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.WELLATOR.ExportHandlers
{
    public class WellatorMediaModelCreatingHandler : DataExchangeHandler
    {
        public WellatorMediaModelCreatingHandler(DataExchangeHandler successor) : base(successor) { }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            var exportConfig = context.GetConfig<DataExchangeExportConfig>();

            if (exportConfig.ExportingMediaFilesType != ExportingMediaFilesType.Standard)
            {
                return;
            }

            var standardModel = context.GetStandardModel<WellatorStandardModel>();
            var mediaModel = context.GetMediaModel<MediaModel>() ?? new MediaModel();

            CreateMediaFileModels(exportConfig, standardModel, mediaModel);
            context.SetMediaModel(mediaModel);
        }

        private void CreateMediaFileModels(DataExchangeExportConfig config, WellatorStandardModel standardModel, MediaModel mediaModel)
        {
            foreach (SectionWellator section in standardModel.Sections.Where(section => !string.IsNullOrEmpty(section.VideoFileName1)).ToList())
            {
                string sourceName = section.VideoFileName1;
                string targetName = GetTargetFileName(sourceName, mediaModel);

                // Example: ProjectPath C:\p, ExportFileName C:\out\x.dat and source v1.mpg with no
                // renaming give input C:\p\Video\Sec\v1.mpg and output C:\out\Video\v1.mpg; two
                // sections with the same video add two entries.
                mediaModel.Files.Add(new MediaFileModel
                {
                    InputFile = Path.Combine(config.ProjectPath, "Video", "Sec", sourceName),
                    OutputFile = Path.Combine(Path.GetDirectoryName(config.ExportFileName), "Video", targetName)
                });
            }
        }

        private string GetTargetFileName(string sourceName, MediaModel mediaModel)
        {
            MediaRenamingModel renaming = mediaModel.MediaRenamings.FirstOrDefault(m => m.SourceName == sourceName);
            // A renaming with an empty target counts as no renaming, so the source name is kept.
            if (renaming == null || string.IsNullOrEmpty(renaming.TargetName))
            {
                return sourceName;
            }

            return renaming.TargetName;
        }
    }
}
