/*
 * Starts an import by creating an empty ValvariaModelImport, filling in its default template and
 * catalog ids, and storing it in the exchange context. The ids are found by fixed keys in the
 * TemplateCatalogProvider singleton, and a key that is not present gives Guid.Empty instead of an
 * error.
 */
using System;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.ImportHandlers
{
    public class Interlis2020VxModelWithDefaultsCreatingHandler : DataExchangeHandler
    {
        private readonly ImportDatabaseProvider m_importDatabaseProvider;

        public Interlis2020VxModelWithDefaultsCreatingHandler(
            DataExchangeHandler successor,
            ImportDatabaseProvider importDatabaseProvider
        )
            : base(successor)
        {
            // Rejects a missing provider when the handler chain is built, not when a request runs.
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
            // FirstOrDefault takes the first matching entry. If there is none, the
            // null-conditional plus the ?? operator give Guid.Empty.
            var templateId = TemplateCatalogProvider.Instance.TemplateFiles
                .FirstOrDefault(catTpl => catTpl.TemplateKey == "VSA-2019")?.TemplateId
                             ?? Guid.Empty;

            var secCatalogId = TemplateCatalogProvider.Instance.CatalogHeaders
                .FirstOrDefault(header => header.CatalogName == "EN13508_VSA-2019_CH_DEU_SEC")?.CAT_PK
                               ?? Guid.Empty;

            var nodCatalogId = TemplateCatalogProvider.Instance.CatalogHeaders
                .FirstOrDefault(header => header.CatalogName == "EN13508_VSA-2019_CH_DEU_NOD")?.CAT_PK
                               ?? Guid.Empty;

            // Lateral, node and section defaults share one template. Laterals use the section
            // catalog, while nodes get their own catalog.
            model.DefaultLatTemplateId = model.DefaultNodTemplateId = model.DefaultSecTemplateId = templateId;
            model.DefaultLatCatalogId = model.DefaultSecCatalogId = secCatalogId;
            model.DefaultNodCatalogId = nodCatalogId;
        }
    }
}
