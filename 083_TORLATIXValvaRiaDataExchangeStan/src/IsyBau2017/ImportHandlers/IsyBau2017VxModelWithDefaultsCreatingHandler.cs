/*
 * Starts an ISYBAU 2017 import by creating an empty ValvaRia import model and media model and
 * storing both in the context. Before storing, it reads the coding system of the first job in the
 * parsed identification and whether the file describes a strand project. From these it chooses a
 * default template and the section, lateral and node catalogues from the template catalogue.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;
using TORLATIX.ValvaRia.Template;
using System;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2017.ImportHandlers
{
    /// <summary>
    /// Import handler that creates an empty ValvaRia model and media model and fills in the default
    /// templates and catalogues for sections, laterals and nodes from the coding system in the
    /// file.
    /// </summary>
    public class IsyBau2017VxModelWithDefaultsCreatingHandler : DataExchangeHandler
    {
        /// <summary>
        /// Context of the current request, kept so FillDefaultInfo can read the parsed
        /// identification; reset at the start of each request.
        /// </summary>
        private DataExchangeContext m_context;

        public IsyBau2017VxModelWithDefaultsCreatingHandler(DataExchangeHandler successor, ImportDatabaseProvider importDatabaseProvider) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // Stored before FillDefaultInfo, which reads the standard model through this field.
            m_context = context;
            var model = new ValvariaModelImport();
            this.FillDefaultInfo(model);
            context.SetValvariaModel(model);
            context.SetMediaModel(new MediaImportModel());
        }

        private void FillDefaultInfo(ValvariaModelImport model)
        {
            var identificationModel = m_context.GetStandardModel<Identifikation>();

            // Starts from the identification's own strand-project check, but any facility with a
            // non-empty LISAGUID turns it off.
            bool isStrangProject = identificationModel.IsStrangProject();

            if (identificationModel.Datenkollektive.Stammdatenkollektiv?.Any(
                        t => t.AbwassertechnischeAnlage.Any(
                            x => !String.IsNullOrEmpty(x.LISAGUID))) == true)
            {
                isStrangProject = false;
            }

            // Used when there is no condition data. If there is, the first job's coding system
            // replaces it; with no jobs that is null, which lands in the default branch and so
            // behaves like "10".
            string catalogKod = "10";

            if (identificationModel.Datenkollektive.Zustandsdatenkollektiv != null)
                catalogKod = identificationModel.Datenkollektive.Zustandsdatenkollektiv
                    .Where(x => x.Auftraege != null).SelectMany(x => x.Auftraege)
                    .Select(x => x.Kodiersystem).FirstOrDefault();

            // Codes 4 and 5 pick DIN31051 catalogues regardless of project type; 9, 10 and
            // anything else use EN13508 catalogues, with the Austria template for strand projects.
            switch (catalogKod)
            {
                case "4":
                    SetDefaultValues(model, "ISYBAU-2001", "DIN31051_ISYBAU-2001_D_DEU_SEC", "DIN31051_ISYBAU-2001_D_DEU_SEC", "DIN31051_ISYBAU-2001_D_DEU_NOD");
                    break;
                case "5":
                    SetDefaultValues(model, "ISYBAU-96", "DIN31051_ISYBAU-96_D_DEU_SEC", "DIN31051_ISYBAU-96_D_DEU_SEC", "DIN31051_ISYBAU-96_D_DEU_NOD");
                    break;
                case "9":
                    if (isStrangProject)
                        SetDefaultValues(model, "ISYBAU-2013-Austria", "EN13508_ISYBAU-2013_D_DEU_SEC", "EN13508_ISYBAU-2013_D_DEU_SEC", "EN13508_ISYBAU-2013_D_DEU_NOD");
                    else
                        SetDefaultValues(model, "ISYBAU-2013", "EN13508_ISYBAU-2013_D_DEU_SEC", "EN13508_ISYBAU-2013_D_DEU_SEC", "EN13508_ISYBAU-2013_D_DEU_NOD");
                    break;
                case "10":
                    if (isStrangProject)
                        SetDefaultValues(model, "ISYBAU-2013-Austria", "EN13508_ISYBAU-2017_D_DEU_SEC", "EN13508_ISYBAU-2017_D_DEU_SEC", "EN13508_ISYBAU-2017_D_DEU_NOD");
                    else
                        SetDefaultValues(model, "ISYBAU-2017", "EN13508_ISYBAU-2017_D_DEU_SEC", "EN13508_ISYBAU-2017_D_DEU_SEC", "EN13508_ISYBAU-2017_D_DEU_NOD");
                    break;
                // Same result as "10", e.g. a null code or "2" ends up with the 2017 template and
                // catalogues.
                default:
                    if (isStrangProject)
                        SetDefaultValues(model, "ISYBAU-2013-Austria", "EN13508_ISYBAU-2017_D_DEU_SEC", "EN13508_ISYBAU-2017_D_DEU_SEC", "EN13508_ISYBAU-2017_D_DEU_NOD");
                    else
                        SetDefaultValues(model, "ISYBAU-2017", "EN13508_ISYBAU-2017_D_DEU_SEC", "EN13508_ISYBAU-2017_D_DEU_SEC", "EN13508_ISYBAU-2017_D_DEU_NOD");
                    break;
            }
        }

        /// <summary>
        /// Looks up the template by key and sets it for sections, laterals and nodes, then finds
        /// each catalogue by name among those assigned to that template.
        /// </summary>
        private static void SetDefaultValues(
            ValvariaModelImport model,
            string template,
            string catalogSec,
            string catalogLat,
            string catalogNod)
        {
            // If no template has this key, FirstOrDefault gives the default value of TemplateId,
            // and that value is set on all three.
            var templateId =
                TemplateCatalogProvider.Instance.TemplateFiles.Where(x => x.TemplateKey == template)
                    .Select(x => x.TemplateId).FirstOrDefault();

            model.DefaultSecTemplateId = templateId;
            model.DefaultLatTemplateId = templateId;
            model.DefaultNodTemplateId = templateId;

            // One template definition serves all three catalogue lookups; sections and laterals
            // are passed the same name, so they get the same id.
            var templateSecDefinition = TemplateCatalogProvider.GetWCTemplate(templateId);

            // A catalogue name not assigned to the template yields the default value of Id rather
            // than an error.
            model.DefaultSecCatalogId = templateSecDefinition.AssignedCatalogs.Where(x => x.Name == catalogSec).Select(x => x.Id)
                .FirstOrDefault();
            model.DefaultLatCatalogId = templateSecDefinition.AssignedCatalogs.Where(x => x.Name == catalogLat).Select(x => x.Id)
                .FirstOrDefault();
            model.DefaultNodCatalogId = templateSecDefinition.AssignedCatalogs.Where(x => x.Name == catalogNod).Select(x => x.Id)
                .FirstOrDefault();
        }
    }
}
