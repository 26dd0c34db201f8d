/*
 * Starts an ISYBAU 2013 import by creating an empty import model and media model and storing both
 * in the context. Before storing, it reads the parsed identification from the context and takes
 * the Kodiersystem of the first order found. That value chooses a template key and three catalogue
 * names: "4" and "5" select the older DIN31051 sets, and everything else selects the EN13508 2013
 * set, in its Austria variant when the identification is a Strang project. The chosen template and
 * catalogue ids are then resolved through TemplateCatalogProvider and written into the model.
 */
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2013.ImportHandlers
{
    /// <summary>
    /// Import step that builds an empty Valvaria model and media model and stores default template
    /// and catalogue ids in the model, chosen by the coding system of the file.
    /// </summary>
    public class IsyBau2013VxModelWithDefaultsCreatingHandler : DataExchangeHandler
    {
        /// <summary>
        /// Kept so FillDefaultInfo can read the standard model; it is set at the start of each
        /// HandleRequestInternal call.
        /// </summary>
        private DataExchangeContext m_context;

        public IsyBau2013VxModelWithDefaultsCreatingHandler(DataExchangeHandler successor,
                                                            ImportDatabaseProvider importDatabaseProvider)
            : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_context = context;

            // The defaults are filled before the model is put into the context, so the model is
            // stored with them already set.
            ValvariaModelImport model = new ValvariaModelImport();

            FillDefaultInfo(model);

            context.SetValvariaModel(model);

            context.SetMediaModel(new MediaImportModel());
        }
        private void FillDefaultInfo(ValvariaModelImport model)
        {
            var identification = m_context.GetStandardModel<IsyBauCommon.Entities.IdentifikationXml.Identifikation>();

            var isStrang = identification.IsStrangProject();

            // This default survives only when Zustandsdatenkollektiv is null. Otherwise it is
            // overwritten, with null when no order exists, and null lands in the default case.
            var kodiersystem = "9"; // Default value

            // Take Kodiersystem
            // First entry in auftraege:
            if (identification.Datenkollektive.Zustandsdatenkollektiv != null)
            {
                // Takes the first order across all Zustandsdatenkollektiv entries with non-null
                // Auftraege, so a file mixing coding systems is imported with the first one's
                // defaults.
                kodiersystem = identification.Datenkollektive.
                                              Zustandsdatenkollektiv.
                                              Where(x => x.Auftraege != null).
                                              SelectMany(x => x.Auftraege).
                                              Select(x => x.Kodiersystem).
                                              FirstOrDefault();
            }

            // This is an exact string match, so "04" or a null Kodiersystem goes to default, which
            // picks the same 2013 values as "9" and "10".
            switch (kodiersystem)
            {
                case "4":
                    SetDefaultValues(model,
                                     "ISYBAU-2001",
                                     "DIN31051_ISYBAU-2001_D_DEU_SEC",
                                     "DIN31051_ISYBAU-2001_D_DEU_SEC",
                                     "DIN31051_ISYBAU-2001_D_DEU_NOD");
                    break;

                case "5":
                    SetDefaultValues(model,
                                     "ISYBAU-96",
                                     "DIN31051_ISYBAU-96_D_DEU_SEC",
                                     "DIN31051_ISYBAU-96_D_DEU_SEC",
                                     "DIN31051_ISYBAU-96_D_DEU_NOD");
                    break;

                case "9":
                case "10":
                    // isStrang only switches the template key to the Austria variant; the
                    // catalogue names are identical in both branches.
                    if (isStrang)
                    {
                        SetDefaultValues(model,
                                         "ISYBAU-2013-Austria",
                                         "EN13508_ISYBAU-2013_D_DEU_SEC",
                                         "EN13508_ISYBAU-2013_D_DEU_SEC",
                                         "EN13508_ISYBAU-2013_D_DEU_NOD");
                    }
                    else
                    {
                        SetDefaultValues(model,
                                         "ISYBAU-2013",
                                         "EN13508_ISYBAU-2013_D_DEU_SEC",
                                         "EN13508_ISYBAU-2013_D_DEU_SEC",
                                         "EN13508_ISYBAU-2013_D_DEU_NOD");
                    }

                    break;

                default:
                    if (isStrang)
                    {
                        SetDefaultValues(model,
                                         "ISYBAU-2013-Austria",
                                         "EN13508_ISYBAU-2013_D_DEU_SEC",
                                         "EN13508_ISYBAU-2013_D_DEU_SEC",
                                         "EN13508_ISYBAU-2013_D_DEU_NOD");
                    }
                    else
                    {
                        SetDefaultValues(model,
                                         "ISYBAU-2013",
                                         "EN13508_ISYBAU-2013_D_DEU_SEC",
                                         "EN13508_ISYBAU-2013_D_DEU_SEC",
                                         "EN13508_ISYBAU-2013_D_DEU_NOD");
                    }

                    break;
            }
        }

        /// <summary>
        /// Sets the default templates and catalogs of the model.
        /// </summary>
        /// <param name="model"></param>
        /// <param name="template"></param>
        /// <param name="catalogSec"></param>
        /// <param name="catalogLat"></param>
        /// <param name="catalogNod"></param>
        private static void SetDefaultValues(ValvariaModelImport model,
                                             string template,
                                             string catalogSec,
                                             string catalogLat,
                                             string catalogNod)
        {
            // The first template file whose TemplateKey equals the key supplies the id. With no
            // match, FirstOrDefault gives the default value of the id type.
            var secTemplateId = TemplateCatalogProvider.Instance.TemplateFiles.Where(x => x.TemplateKey == template).
                Select(x => x.TemplateId).
                FirstOrDefault(); // ISYBAU

            // The same template id is stored for Sec, Lat and Nod.
            model.DefaultSecTemplateId = secTemplateId;
            model.DefaultLatTemplateId = secTemplateId;
            model.DefaultNodTemplateId = secTemplateId;

            // GetWCTemplate is called with whatever id was found, including the default value when
            // no template matched.
            var secTemplate = TemplateCatalogProvider.GetWCTemplate(secTemplateId);

            // Catalogue ids are looked up by exact name among the catalogues assigned to that one
            // template. Every caller passes the same name for Sec and Lat, so those two ids are
            // equal.
            model.DefaultSecCatalogId = secTemplate.AssignedCatalogs.
                                                    Where(x => x.Name == catalogSec).
                                                    Select(x => x.Id).
                                                    FirstOrDefault();
            model.DefaultLatCatalogId = secTemplate.AssignedCatalogs.
                                                    Where(x => x.Name == catalogLat).
                                                    Select(x => x.Id).
                                                    FirstOrDefault();
            model.DefaultNodCatalogId = secTemplate.AssignedCatalogs.
                                                    Where(x => x.Name == catalogNod).
                                                    Select(x => x.Id).
                                                    FirstOrDefault();
        }
    }
}
