/*
 * In NonStandard media mode, strips video references from the model before export. Each section
 * loses RecordingType1 and VideoFileName1, and each of its observations gets VideoCounter "000000"
 * and an empty PictureAvailable. In other modes the model is left unchanged.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.WELLATOR.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.WELLATOR.ExportHandlers
{
    public class WellatorMediaDataDeletingHandler : DataExchangeHandler
    {
        public WellatorMediaDataDeletingHandler(DataExchangeHandler successor) : base(successor) { }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            var exportConfig = context.GetConfig<DataExchangeExportConfig>();

            if (exportConfig.ExportingMediaFilesType != ExportingMediaFilesType.NonStandard)
            {
                return;
            }

            var standardModel = context.GetStandardModel<WellatorStandardModel>();

            DeleteMediaData(standardModel);
        }

        private void DeleteMediaData(WellatorStandardModel standardModel)
        {
            // Only the first video slot and the section's own observations are cleared; slots 2
            // and 3 and the observations under laterals keep their values.
            foreach (SectionWellator section in standardModel.Sections)
            {
                section.RecordingType1 = null;
                section.VideoFileName1 = null;

                foreach (ObservationWellator observation in section.Observations)
                {
                    observation.VideoCounter = "000000";
                    observation.PictureAvailable = string.Empty;
                }
            }
        }
    }
}
