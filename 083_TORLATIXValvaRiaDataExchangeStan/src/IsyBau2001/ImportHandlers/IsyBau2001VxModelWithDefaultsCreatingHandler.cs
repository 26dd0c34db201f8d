/*
 * Starts an IsyBau 2001 import by placing a new Valvaria import model and an empty media model in
 * the context. Before that, the model gets default template and catalog ids for sections, laterals
 * and nodes. The template is found by key in the template catalog provider, and the catalogs are
 * found by name among that template's assigned catalogs.
 */
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.ImportHandlers
{
    /// <summary>
    /// Handler that replaces any Valvaria and media model in the context with new ones.
    /// </summary>
    public class IsyBau2001VxModelWithDefaultsCreatingHandler : DataExchangeHandler
    {
        //#region ---Constructors/dtaros/init---

        public IsyBau2001VxModelWithDefaultsCreatingHandler(DataExchangeHandler successor)
            : base(successor)
        {
        }

        //#endregion

        //#region ---Request handling---

        private DataExchangeContext m_context;

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // Kept in a field so that FillDefaultInfo can read the context.
            m_context = context;
            var model = new ValvariaModelImport();

            // Defaults are filled before the model goes into the context, so later handlers see
            // them already set.
            FillDefaultInfo(model);

            context.SetValvariaModel(model);
            context.SetMediaModel(new MediaImportModel());
        }

        //#endregion

        //#region ---WÌNCAN.model seDefaults---
        private void FillDefaultInfo(ValvariaModelImport model)
        {
            var identifikation = m_context.GetStandardModel<Identifikation>();

            // Sections and laterals are given the same catalog name, so both end up with the same
            // catalog id.
            SetDefaultValues(model, "ISYBAU-2001", "DIN31051_ISYBAU-2001_D_DEU_SEC", "DIN31051_ISYBAU-2001_D_DEU_SEC", "DIN31051_ISYBAU-2001_D_DEU_NOD");
        }
        //#endregion

        //#region ---Private/static methods---
        private static void SetDefaultValues(ValvariaModelImport model, string template,
            string catalogSec, string catalogLat, string catalogNod)
        {
            // Takes the id of the first template file whose key matches; with no match
            // FirstOrDefault gives the default value of the id type.
            var templateId = TemplateCatalogProvider.Instance.TemplateFiles
                .Where(x => x.TemplateKey == template)
                .Select(x => x.TemplateId)
                .FirstOrDefault();
            // One template id serves as the default for all three object kinds.
            model.DefaultSecTemplateId = templateId;
            model.DefaultLatTemplateId = templateId;
            model.DefaultNodTemplateId = templateId;

            var template2 = TemplateCatalogProvider.GetWCTemplate(templateId);
            // Each catalog is matched by exact name; a name that is not found gives the default id
            // value.
            model.DefaultSecCatalogId = template2.AssignedCatalogs.Where(x => x.Name == catalogSec).Select(x => x.Id).FirstOrDefault();
            model.DefaultLatCatalogId = template2.AssignedCatalogs.Where(x => x.Name == catalogLat).Select(x => x.Id).FirstOrDefault();
            model.DefaultNodCatalogId = template2.AssignedCatalogs.Where(x => x.Name == catalogNod).Select(x => x.Id).FirstOrDefault();
        }
        //#endregion
    }
}
