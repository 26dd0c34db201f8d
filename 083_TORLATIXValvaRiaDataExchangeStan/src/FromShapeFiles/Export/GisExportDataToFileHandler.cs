/*
 * Chain step for a GIS export. It takes the GIS export model from the context and passes each file
 * model with at least one row to a file writer service. File models with no rows produce no file.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Export
{
    public class GisExportDataToFileHandler : DataExchangeHandler
    {
        private GisExportModel m_model;
        protected SourceFileWriterService m_service;
        
        /// <summary>
        /// One writer service is created per handler instance. It is protected so derived handlers
        /// can reach it.
        /// </summary>
        public GisExportDataToFileHandler(DataExchangeHandler successor) : base(successor) { m_service = new SourceFileWriterService(); }
        
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_model = context.GetStandardModel<GisExportModel>();
           
            foreach (var item in m_model.FileModel)
            {
                if (item.Rows.Count > 0)
                {
                    m_service.WriteToFile(item);
                }
            }
        }
    }
}
