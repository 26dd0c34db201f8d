/*
 * Starts an import by putting a new, empty ValvaRia import model and media model into the context.
 * Any models already there are replaced. The one ISYBAU-96 template is looked up by key and its id
 * is set as the default for sections, laterals and nodes. Its assigned catalogs then provide a
 * catalog shared by sections and laterals and a separate one for nodes.
 */
using System;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ImportHandlers
{
    public class IsyBau0196VxModelWithDefaultsCreatingHandler : DataExchangeHandler
    {
        public IsyBau0196VxModelWithDefaultsCreatingHandler(DataExchangeHandler successor, 
            ImportDatabaseProvider importDatabaseProvider)
            : base(successor)
        {
        }
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            var model = new ValvariaModelImport();

            FillDefaultCatalogsInfo(model);

            context.SetValvariaModel(model);
            context.SetMediaModel(new MediaImportModel());
        }

        private void FillDefaultCatalogsInfo(ValvariaModelImport model)
        {
            //Valvaria Template key for ISYBAU96
            string templateKey = "ISYBAU-96";

            //ValvaRia Template cataloug key for ISYBAU96 SEC/LAT
            string catalogSecLatKey = "DIN31051_ISYBAU-96_D_DEU_SEC";

            //ValvaRia Template cataloug key for ISYBAU96 NOD
            string catalogNodKey = "DIN31051_ISYBAU-96_D_DEU_NOD";

            // If no template file has this key, FirstOrDefault yields the default Guid, and that
            // value is passed on as the template id.
            Guid templateId = TemplateCatalogProvider.Instance.TemplateFiles
                .Where(x => x.TemplateKey == templateKey)
                .Select(x => x.TemplateId)
                .FirstOrDefault();

            // Sections, laterals and nodes all share the same template.
            model.DefaultSecTemplateId = model.DefaultLatTemplateId = model.DefaultNodTemplateId = templateId;

            WCTemplate template = TemplateCatalogProvider.GetWCTemplate(templateId);

            // Sections and laterals share one catalog id; a catalog name that is not found yields
            // the default value.
            model.DefaultLatCatalogId = model.DefaultSecCatalogId
                = template.AssignedCatalogs.Where(x => x.Name == catalogSecLatKey)
                .Select(x => x.Id).FirstOrDefault();

            model.DefaultNodCatalogId = template.AssignedCatalogs.Where(x => x.Name == catalogNodKey)
                .Select(x => x.Id).FirstOrDefault();
        }
    }
}
