/*
 * Starts the import output by creating an empty Valvaria import model with default template and
 * catalog ids, and stores it on the context together with a new, empty media model. The defaults
 * depend on the Country of the Hansen standard model already on the context, so the parsing
 * handler must have run first. Each id is looked up by key in TemplateCatalogProvider.Instance and
 * falls back to Guid.Empty when no entry matches.
 */
using System;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.Template;

using TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.ImportHandlers
{
    internal class HansenVxModelWithDefaultsCreatingHandler : DataExchangeHandler
    {
        private readonly ImportDatabaseProvider m_importDatabaseProvider;

        public HansenVxModelWithDefaultsCreatingHandler(DataExchangeHandler successor, ImportDatabaseProvider importDatabaseProvider)
            : base(successor)
        {
            // The provider is required at construction, so a null argument fails here rather than
            // later during handling.
            if (importDatabaseProvider == null)
            {
                throw new ArgumentNullException("importDatabaseProvider");
            }
            m_importDatabaseProvider = importDatabaseProvider;
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            var model = new ValvariaModelImport();
            FillDefaultCatalogsInfo(model, context);
            context.SetValvariaModel(model);
            context.SetMediaModel(new MediaImportModel());
        }

        private void FillDefaultCatalogsInfo(ValvariaModelImport model, DataExchangeContext context)
        {
            string templateSecKey;
            string catalogSecKey;
            string templateLatKey;
            string catalogLatKey;
            string templateNodKey;
            string catalogNodKey;
            var country = context.GetStandardModel<HansenStandardModel>().Country;

            // NZ and AUS use one template key and one catalog key for Sec, Lat and Nod alike. Any
            // other country, including a null Country, falls to default and gets a separate key
            // for each.
            switch (country)
            {
                case "NZ":
                    templateSecKey = templateLatKey = templateNodKey = "NZPIM_2006_3";
                    catalogSecKey = catalogLatKey = catalogNodKey = "NZPIM_NZPIM-2006-3_NZ_ENG_SEC";
                    break;
                case "AUS":
                    templateSecKey = templateLatKey = templateNodKey = "WSA-2008";
                    catalogSecKey = catalogLatKey = catalogNodKey = "WSA_05-2008_AUS_ENG_SEC";
                    break;
                default:
                    templateSecKey = "PACP-6";
                    templateLatKey = "LACP-6";
                    templateNodKey = "MACP-6-Level1";
                    catalogSecKey = "BRAREZA_PACP-6_USA_ENG_SEC";
                    catalogLatKey = "BRAREZA_LACP-6_USA_ENG_LAT";
                    catalogNodKey = "BRAREZA_MACP-6_USA_ENG_NOD";
                    break;
            }

            // FirstOrDefault takes the first template whose TemplateKey matches exactly. If none
            // matches, ?. yields null and ?? substitutes Guid.Empty, so a missing template leaves
            // an empty id instead of throwing.
            model.DefaultSecTemplateId = TemplateCatalogProvider.Instance.TemplateFiles
                .FirstOrDefault(catTpl => catTpl.TemplateKey == templateSecKey)
                ?.TemplateId ?? Guid.Empty;
            // Catalogs are matched by CatalogName rather than by a key property, and the id is
            // taken from CAT_PK.
            model.DefaultSecCatalogId = TemplateCatalogProvider.Instance.CatalogHeaders
                .FirstOrDefault(header => header.CatalogName == catalogSecKey)
                ?.CAT_PK ?? Guid.Empty;

            // For NZ and AUS these lookups use the same keys as the Sec lookups above. As a
            // result, all three template ids are equal, and so are all three catalog ids.
            model.DefaultLatTemplateId = TemplateCatalogProvider.Instance.TemplateFiles
                .FirstOrDefault(catTpl => catTpl.TemplateKey == templateLatKey)
                ?.TemplateId ?? Guid.Empty;
            model.DefaultLatCatalogId = TemplateCatalogProvider.Instance.CatalogHeaders
                .FirstOrDefault(header => header.CatalogName == catalogLatKey)
                ?.CAT_PK ?? Guid.Empty;

            model.DefaultNodTemplateId = TemplateCatalogProvider.Instance.TemplateFiles
                .FirstOrDefault(catTpl => catTpl.TemplateKey == templateNodKey)
                ?.TemplateId ?? Guid.Empty;
            model.DefaultNodCatalogId = TemplateCatalogProvider.Instance.CatalogHeaders
                .FirstOrDefault(header => header.CatalogName == catalogNodKey)
                ?.CAT_PK ?? Guid.Empty;
        }
    }
}
