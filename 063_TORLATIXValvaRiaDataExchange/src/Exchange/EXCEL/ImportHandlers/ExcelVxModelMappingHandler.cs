/*
 * Fills the ValvariaModelImport on the context from the ExcelStandardModel produced by the parsing
 * handler. The request first checks the standard and creates a mapping builder bound to this
 * context. It then rejects a missing or empty standard model and a missing target model. Mapping
 * adds a new project and hands each header and data list pair to the builder. It adds a job only
 * when the model still has none afterward.
 */
using System;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.EXCEL.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;


namespace TORLATIX.ValvaRia.DataExchange.Exchange.EXCEL.ImportHandlers
{
    /// <summary>
    /// Maps data from <see cref="ExcelStandardModel"/> to target ValvariaModel.
    /// </summary>
    internal class ExcelVxModelMappingHandler : VxModelMappingHandler
    {
        /// <summary>
        /// Recreated for each request from that request's context; MapStandardModelToValvariaModel
        /// relies on it having been set first.
        /// </summary>
        private ExcelVxModelCreatingBuilder m_excelVxModelCreatingBuilder;

        public ExcelVxModelMappingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, new[] { "EXCEL" });

            m_excelVxModelCreatingBuilder = new ExcelVxModelCreatingBuilder(context);
            var standardModel = context.GetStandardModel<ExcelStandardModel>();            
            EnsureModelHasData(standardModel);
            var valvariaModel = context.GetValvariaModel<ValvariaModelImport>();
            EnsureValvariaModelNotNull(valvariaModel);

            MapStandardModelToValvariaModel(context);
        }

        private void MapStandardModelToValvariaModel(DataExchangeContext context)
        {
            var standardModel = context.GetStandardModel<ExcelStandardModel>();
            var valvariaModel = context.GetValvariaModel<ValvariaModelImport>();

            // The project is added to the model before any table is mapped.
            var project = CreateProject(context);
            valvariaModel.Projects.Add(project);

            m_excelVxModelCreatingBuilder.MapObjectToValvaRiaModel<SECTION>(standardModel.SectionHeaders, standardModel.SectionData);
            m_excelVxModelCreatingBuilder.MapObjectToValvaRiaModel<SECINSP>(standardModel.SectionInspectionHeaders, standardModel.SectionInspectionData);
            m_excelVxModelCreatingBuilder.MapObjectToValvaRiaModel<SECOBS>(standardModel.SectionObservationHeaders, standardModel.SectionObservationData);
            m_excelVxModelCreatingBuilder.MapObjectToValvaRiaModel<NODE>(standardModel.NodeHeaders, standardModel.NodeData);
            m_excelVxModelCreatingBuilder.MapObjectToValvaRiaModel<NODINSP>(standardModel.NodeInspectionHeaders, standardModel.NodeInspectionData);
            m_excelVxModelCreatingBuilder.MapObjectToValvaRiaModel<NODOBS>(standardModel.NodeObservationHeaders, standardModel.NodeObservationData);

            //Create project job if needed
            if (valvariaModel.Jobs.Count == 0)
            {
                var job = CreateProjectJob(context, 0);
                valvariaModel.Jobs.Add(job);
            }
        }

        /// <summary>
        /// Null and empty lists count alike. Observation data is not checked, so a model whose only
        /// rows are observations is rejected.
        /// </summary>
        private void EnsureModelHasData(ExcelStandardModel standardModel)
        {
            if (standardModel == null)
            {
                throw new InvalidOperationException("No data to process. There is no standard model.");
            }
            if ((standardModel.SectionData == null || standardModel.SectionData.Count == 0) &&
                (standardModel.SectionInspectionData == null || standardModel.SectionInspectionData.Count == 0) &&
                (standardModel.NodeData == null || standardModel.NodeData.Count == 0) &&
                (standardModel.NodeInspectionData == null || standardModel.NodeInspectionData.Count == 0))
            {
                throw new InvalidOperationException("No data to process. There is no data to import.");
            }
        }
    }
}
