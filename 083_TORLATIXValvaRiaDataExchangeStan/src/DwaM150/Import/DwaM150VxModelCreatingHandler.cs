/*
 * Replaces the context's ValvariaModelImport with one built by ValvaRiaModelImportBuilder from the
 * same context.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Import
{
    public class DwaM150VxModelCreatingHandler : DataExchangeHandler
    {
        private ValvaRiaModelImportBuilder m_valvaRiaModelImportBuilder;

        public DwaM150VxModelCreatingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // A new builder is made on every call, and the field keeps only the latest one.
            m_valvaRiaModelImportBuilder = new ValvaRiaModelImportBuilder(context);

            ValvariaModelImport vxModel = m_valvaRiaModelImportBuilder.BuildValvariaModelImport();

            context.SetValvariaModel(vxModel);
        }
    }
}
