/*
 * Starts the import model: creates a new ValvariaModelImport, copies the default template and
 * catalog IDs from the Excel import configuration, and sets it on the context, replacing any model
 * already there.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.EXCEL.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.EXCEL.ImportHandlers
{
    internal class ExcelVxModelWithDefaultsCreatingHandler : DataExchangeHandler
    {
        public ExcelVxModelWithDefaultsCreatingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            var valvariaModelWithDefaults = new ValvariaModelImport();

            FillDefaultCatalogsInfo(valvariaModelWithDefaults, context);
            context.SetValvariaModel(valvariaModelWithDefaults);
        }

        /// <summary>
        /// The section and node defaults are what ExcelVxModelFillMissingFieldsHandler later
        /// assigns to inspections that lack a template or catalog reference.
        /// </summary>
        private void FillDefaultCatalogsInfo(ValvariaModelImport model, DataExchangeContext context)
        {
            var importConfig = context.GetConfig<DataExchangeImportConfigExcel>();
            model.DefaultSecTemplateId = importConfig.DefaultSecTemplateId;
            model.DefaultLatTemplateId = importConfig.DefaultLatTemplateId;
            model.DefaultNodTemplateId = importConfig.DefaultNodTemplateId;
            model.DefaultSecCatalogId = importConfig.DefaultSecCatalogId;
            model.DefaultLatCatalogId = importConfig.DefaultLatCatalogId;
            model.DefaultNodCatalogId = importConfig.DefaultNodCatalogId;
        }
    }
}
