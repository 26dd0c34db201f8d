/*
 * Starts an INTERLIS import by putting a new ValvariaModelImport with default template and catalog
 * ids into the context. The ids come from the TemplateCatalogProvider singleton, looked up by a
 * fixed template key and fixed catalog names.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.Template;
using System;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis.ImportHandlers
{
    public class InterlisVxModelWithDefaultsCreatingHandler : DataExchangeHandler
    {
        private readonly ImportDatabaseProvider m_importDatabaseProvider;

        public InterlisVxModelWithDefaultsCreatingHandler(DataExchangeHandler successor, ImportDatabaseProvider importDatabaseProvider) : base(successor)
        {
            // A missing provider makes construction fail.
            if (importDatabaseProvider == null)
            {
                throw new InvalidOperationException("importDatabaseProvider is not specified");
            }

            m_importDatabaseProvider = importDatabaseProvider;
        }


        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            var model = new ValvariaModelImport();

            FillDefaultInfo(model);

            context.SetValvariaModel(model);
        }

        private void FillDefaultInfo(ValvariaModelImport model)
        {
            // Each lookup yields Guid.Empty when no matching entry exists.
            var videoTemplateId = TemplateCatalogProvider.Instance.TemplateFiles.FirstOrDefault(catTpl => catTpl.TemplateKey == "VSA-DSS")?.TemplateId ?? Guid.Empty;
            var catalogGuidLat = TemplateCatalogProvider.Instance.CatalogHeaders.FirstOrDefault(header => header.CatalogName == "EN13508_VSA_CH_DEU_SEC")?.CAT_PK ?? Guid.Empty;
            var catalogGuidNod = TemplateCatalogProvider.Instance.CatalogHeaders.FirstOrDefault(header => header.CatalogName == "EN13508_VSA_CH_DEU_NOD")?.CAT_PK ?? Guid.Empty;
            // All three template defaults share one template, and the lateral default uses the
            // section catalog instead of one of its own.
            model.DefaultLatTemplateId = model.DefaultNodTemplateId = model.DefaultSecTemplateId = videoTemplateId;
            model.DefaultLatCatalogId = model.DefaultSecCatalogId = catalogGuidLat;
            model.DefaultNodCatalogId = catalogGuidNod;
        }
    }
}
