/*
 * Starts the import by putting a new empty import model and media model on the context. Default
 * template and catalog ids are chosen from the coding system given by the first order in the
 * source identification data. Codes "4" and "5" select older templates and DIN catalogs. Any other
 * value, or none at all, selects the 2006 template with EN catalogs, using the Austrian variant
 * for strand projects. Sections, laterals and nodes all get the same template id.
 */
using System;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ImportHandlers
{
    public class IsyBau2006VxModelWithDefaultsCreatingHandler : DataExchangeHandler
    {
        /// <summary>
        /// Set on each request so that FillDefaultInfo can read the standard model.
        /// </summary>
        private DataExchangeContext m_context;

        public IsyBau2006VxModelWithDefaultsCreatingHandler(DataExchangeHandler successor,
            ImportDatabaseProvider importDatabaseProvider)
            : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_context = context;
            var model = new ValvariaModelImport();
            FillDefaultInfo(model);
            context.SetValvariaModel(model);
            context.SetMediaModel(new MediaImportModel());
        }

        private void FillDefaultInfo(ValvariaModelImport model)
        {
            var identification = m_context.GetStandardModel<Identifikation>();
            var isStrang = identification.IsStrangProject();
            // "2" is kept only when there is no condition data collection. If the collection
            // exists but no order gives a code, FirstOrDefault returns null, and that also reaches
            // the default branch.
            var kodiersystem = "2";
            if (identification.Datenkollektive.Zustandsdatenkollektiv != null)
            {
                // Only the first order across all collections that have orders decides the coding
                // system.
                kodiersystem = identification.Datenkollektive.Zustandsdatenkollektiv
                   .Where(x => x.Auftraege != null)
                   .SelectMany(x => x.Auftraege)
                   .Select(x => x.Kodiersystem)
                   .FirstOrDefault();
            }

            switch (kodiersystem)
            {
                case "4":
                    SetDefaultValues(model, "ISYBAU-2001", "DIN31051_ISYBAU-2001_D_DEU_SEC", "DIN31051_ISYBAU-2001_D_DEU_SEC", "DIN31051_ISYBAU-2001_D_DEU_NOD");
                    break;
                case "5":
                    SetDefaultValues(model, "ISYBAU-96", "DIN31051_ISYBAU-96_D_DEU_SEC", "DIN31051_ISYBAU-96_D_DEU_SEC", "DIN31051_ISYBAU-96_D_DEU_NOD");
                    break;
                default:
                    SetDefaultValues(model, !isStrang ? "ISYBAU-2006" : "ISYBAU-2006-Austria",
                        "EN13508_ISYBAU-2006_D_DEU_SEC", "EN13508_ISYBAU-2006_D_DEU_SEC", "EN13508_ISYBAU-2006_D_DEU_NOD");
                    break;
            }
        }

        private static void SetDefaultValues(ValvariaModelImport model,
            string template,
            string catalogSec,
            string catalogLat,
            string catalogNod)
        {
            // The template is looked up by its key in the catalog provider. If no template
            // matches, FirstOrDefault gives the default Guid.
            Guid templateId = TemplateCatalogProvider.Instance.TemplateFiles.Where(x => x.TemplateKey == template).Select(x => x.TemplateId).FirstOrDefault();
            model.DefaultSecTemplateId = templateId;
            model.DefaultLatTemplateId = templateId;
            model.DefaultNodTemplateId = templateId;
            WCTemplate wcTemplate = TemplateCatalogProvider.GetWCTemplate(templateId);
            // Each catalog is matched by name among the template's assigned catalogs. Section and
            // lateral names are the same in every call above, so those two ids always come out
            // equal.
            model.DefaultSecCatalogId = wcTemplate.AssignedCatalogs.Where(x => x.Name == catalogSec).Select(x => x.Id).FirstOrDefault();
            model.DefaultLatCatalogId = wcTemplate.AssignedCatalogs.Where(x => x.Name == catalogLat).Select(x => x.Id).FirstOrDefault();
            model.DefaultNodCatalogId = wcTemplate.AssignedCatalogs.Where(x => x.Name == catalogNod).Select(x => x.Id).FirstOrDefault();
        }
    }
}
