using System;
using System.Linq;

using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infonet.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infonet.ImportHandlers
{
    /// <summary>
    /// Creates ValvaRia model for Infonet specifics.
    /// Instantiates DefaultTemplateId, DefaultCatalogId by default and System database context.
    /// Provides <see cref="ValvariaModelImport"/>.
    /// </summary>
    internal class InfonetVxModelWithDefaultsCreatingHandler : DataExchangeHandler
    {
        private readonly ImportDatabaseProvider m_importDatabaseProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="InfonetVxModelWithDefaultsCreatingHandler"/>.
        /// </summary>
        /// <param name="successor">Handler successor.</param>
        /// <param name="importDatabaseProvider">Database provider for Infonet import.</param>
        public InfonetVxModelWithDefaultsCreatingHandler(DataExchangeHandler successor, ImportDatabaseProvider importDatabaseProvider) : base(successor)
        {
            // Fails at construction so a missing provider is not discovered partway through an
            // import.
            if (importDatabaseProvider == null)
            {
                throw new ArgumentNullException(nameof(importDatabaseProvider));
            }

            m_importDatabaseProvider = importDatabaseProvider;
        }

        /// <summary>
        /// Handles request and sets default values to the model.
        /// </summary>
        /// <param name="context">Context of the import operation.</param>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // Each run replaces any ValvaRia and media model already on the context with fresh empty
            // ones.
            var model = new ValvariaModelImport();
            FillDefaultInfo(model, context);
            context.SetValvariaModel(model);
            context.SetMediaModel(new MediaImportModel());
        }

        /// <summary>
        /// Fills the script connector with important or frequently used data before it is used in the specific standard.
        /// </summary>
        private void FillDefaultInfo(ValvariaModelImport model, DataExchangeContext context)
        {
            // Create the context for the Data import
            var systemDatabase = m_importDatabaseProvider.GetSystemDatabase();

            // Get the Template and Catalog to use in the import. - Find them by KEY to prevent any changes in valvaria. The Keys have to stay constant.
            var defaultTemplateId = TemplateCatalogProvider.Instance
                    .TemplateFiles
                    .FirstOrDefault(catTpl => catTpl.TemplateKey == "NZPIM_2006_3")
                    ?.TemplateId ?? Guid.Empty;

            // When the catalog or template key is not installed, Guid.Empty is used instead of
            // failing, so the import continues without a resolvable default.
            var defaultCatalogId = TemplateCatalogProvider.Instance
                    .CatalogHeaders
                    .FirstOrDefault(header => header.CatalogName == "NZPIM_NZPIM-2006-3_NZ_ENG_SEC")
                    ?.CAT_PK ?? Guid.Empty;

            // Exchange Model Setup
            model.DefaultNodCatalogId = model.DefaultLatCatalogId = model.DefaultSecCatalogId = defaultCatalogId;
            // Nodes, laterals and sections all share the same template and catalog.
            model.DefaultNodTemplateId =
                model.DefaultLatTemplateId =
                    model.DefaultSecTemplateId =
                        defaultTemplateId;
        }
    }
}
