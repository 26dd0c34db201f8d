/*
 * Builds the import model with its default template and catalog ids, chosen by the country of the
 * Infor model already in the context, and stores it in the context with a new empty media model.
 * The handler is built with a successor, which goes to the base class, and with an import database
 * provider. HandleRequestInternal fills the model before setting it, so whatever later reads the
 * context sees the default ids already in place.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.Template.Conversion;
using System;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.MacpInfor.Import
{
    public class InforVxModelWithDefaultsCreatingHandler : DataExchangeHandler
    {
        private readonly ImportDatabaseProvider m_importDatabaseProvider;

        /// <summary>
        /// The successor goes straight to the base class. A null provider throws
        /// ArgumentNullException at once, so the handler never exists without one.
        /// </summary>
        public InforVxModelWithDefaultsCreatingHandler(DataExchangeHandler successor, ImportDatabaseProvider importDatabaseProvider) : base(successor)
        {
            if (importDatabaseProvider == null)
                throw new ArgumentNullException("importDatabaseProvider");
            m_importDatabaseProvider = importDatabaseProvider;
        }

        /// <summary>
        /// The defaults are filled before SetValvariaModel, so the model stored in the context
        /// already carries them. The media model set alongside is always a fresh, empty one.
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            var importedModel = new ValvariaModelImport();
            FillDefaultCatalogsInfo(importedModel, context);
            context.SetValvariaModel(importedModel);
            context.SetMediaModel(new Base.Common.Entities.MediaImportModel());
        }

        private void FillDefaultCatalogsInfo(ValvariaModelImport model, DataExchangeContext context)
        {
            var dbInfo = m_importDatabaseProvider.GetSystemDatabase();
            // The country is read from the InforModel standard model held by the context, so that
            // model must be placed there before this handler runs.
            var country = context.GetStandardModel<Entities.InforModel>().Country;
            string templateSecKey;
            string catalogSecKey;
            string templateLatKey;
            string catalogLatKey;
            string templateNodKey;
            string catalogNodKey;
            // Matching is exact and case-sensitive. "NZ" and "AUS" use one template key and one
            // catalog key for all three of Sec, Lat and Nod. Any other value, including null or
            // "nz", falls to the default, which has a separate key for each kind.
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
                    catalogSecKey = "BRAREZA_PACP-6_USA_ENG_SEC";
                    templateLatKey = "LACP-6";
                    catalogLatKey = "BRAREZA_LACP-6_USA_ENG_LAT";
                    templateNodKey = "MACP-6-Level1";
                    catalogNodKey = "BRAREZA_MACP-6_USA_ENG_NOD";
                    break;

            }
            // Each id is the first template file or catalog header whose key or name matches
            // exactly, or Guid.Empty when none matches. For example, with country "AUS",
            // DefaultSecTemplateId is the TemplateId of the first template file keyed "WSA-2008".
            model.DefaultSecTemplateId =
                TemplateCatalogProvider.Instance.TemplateFiles.FirstOrDefault(
                    catTpl => catTpl.TemplateKey == templateSecKey)?.TemplateId ?? Guid.Empty;
            model.DefaultSecCatalogId =
                TemplateCatalogProvider.Instance.CatalogHeaders.FirstOrDefault(header => header.CatalogName == catalogSecKey)?.CAT_PK ?? Guid.Empty;
            model.DefaultLatTemplateId =
                TemplateCatalogProvider.Instance.TemplateFiles.FirstOrDefault(
                    catTpl => catTpl.TemplateKey == templateLatKey)?.TemplateId ?? Guid.Empty;
            model.DefaultLatCatalogId =
                TemplateCatalogProvider.Instance.CatalogHeaders.FirstOrDefault(header => header.CatalogName == catalogLatKey)?.CAT_PK ?? Guid.Empty;
            model.DefaultNodTemplateId =
               TemplateCatalogProvider.Instance.TemplateFiles.FirstOrDefault(
                   catTpl => catTpl.TemplateKey == templateNodKey)?.TemplateId ?? Guid.Empty;
            model.DefaultNodCatalogId =
                TemplateCatalogProvider.Instance.CatalogHeaders.FirstOrDefault(header => header.CatalogName == catalogNodKey)?.CAT_PK ?? Guid.Empty;

        }

    }
}
