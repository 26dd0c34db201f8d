using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.ImportHandler
{
    /// <summary>
    /// Chain step that starts an import: it creates an empty Valvaria model seeded with the
    /// configured default templates and catalogues, plus an empty media model, and stores both in
    /// the context for later handlers.
    /// </summary>
    public class FromShapeFilesVxModelWithDefaultsCreatingHandler : DataExchangeHandler
    {
        public FromShapeFilesVxModelWithDefaultsCreatingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {

            var valvariaModel = new ValvariaModelImport();

            FillDefaultCatalogsInfo(valvariaModel, context);


            context.SetValvariaModel(valvariaModel);

            context.SetMediaModel(new MediaImportModel());
        }
        
        /// <summary>
        /// Copies the three template and three catalogue ids for sections, laterals and nodes
        /// straight from the shape-file import config; no check is made here.
        /// </summary>
        private void FillDefaultCatalogsInfo(ValvariaModelImport model, DataExchangeContext context)
        {
            var shapeFilesConfig = context.GetConfig<DataExchangeImportShapeFilesConfig>();

            model.DefaultSecTemplateId = shapeFilesConfig.DefaultSecTemplateId;
            model.DefaultLatTemplateId = shapeFilesConfig.DefaultLatTemplateId;
            model.DefaultNodTemplateId = shapeFilesConfig.DefaultNodTemplateId;
            model.DefaultSecCatalogId = shapeFilesConfig.DefaultSecCatalogId;
            model.DefaultLatCatalogId = shapeFilesConfig.DefaultLatCatalogId;
            model.DefaultNodCatalogId = shapeFilesConfig.DefaultNodCatalogId;
        }
    }
}
