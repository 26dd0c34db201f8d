/*
 * Import step for second-version files that reuses the inherited mapping from
 * BEFDSSVxModelMappingHandler but takes the PipelineInventoryData model from the context. It fills
 * the inherited context, config and media-model fields before calling the shared mapping, which
 * receives only the file name, the inspections and the target model as arguments.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities.v2;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Import
{
    public class BEFDSSV2VxModelMappingHandler : BEFDSSVxModelMappingHandler
    {
        public BEFDSSV2VxModelMappingHandler(DataExchangeHandler successor) : base(successor) { }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, "BEFDSS V2.0");

            var standardModel = context.GetStandardModel<PipelineInventoryData>();
            var model = context.GetValvariaModel<ValvariaModelImport>();

            this.m_context = context;
            this.m_config = context.GetConfig<DataExchangeImportConfig>();
            this.m_mediaImportModel = context.GetMediaModel<MediaImportModel>();

            // Only the DirectOpticalPipelineInspection entries of the parsed model are passed on
            // for mapping.
            MapFromOpticalPipelineInspections(m_config.ImportFileName, standardModel.DirectOpticalPipelineInspection, model);
        }
    }
}
