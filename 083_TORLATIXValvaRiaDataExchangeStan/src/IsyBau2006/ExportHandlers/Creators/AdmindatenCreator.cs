/*
 * Builds the IsyBau Admindaten element from the first project of the export model. The
 * Liegenschaft fields are always filled. The Verwaltung block is attached only when it holds
 * something, and Geometrie only when CRSHoehe text is present. The model is fetched once in the
 * constructor and read on each GetAdmindaten call.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ExportHandlers.Creators
{
    internal class AdmindatenCreator
    {
        private readonly ValvariaModelExport m_model;

        public AdmindatenCreator(DataExchangeContext context)
        {
            m_model = context.GetValvariaModel<ValvariaModelExport>();
        }

        internal AdmindatenType GetAdmindaten()
        {
            var admindaten = new AdmindatenType();
            admindaten.Liegenschaft = new LiegenschaftType();

            // First() throws InvalidOperationException when the model has no project, so such an
            // export stops here; any further projects are ignored.
            var project = m_model.Projects.First();

            // The empty-string fallbacks keep all three Liegenschaft values non-null, so these
            // elements are written even when the project fields are null.
            admindaten.Liegenschaft.Liegenschaftsnummer = project.PRJ_ObjectNumber ?? string.Empty;
            admindaten.Liegenschaft.Liegenschaftsbezeichnung = project.PRJ_ObjectDescription ?? string.Empty;
            admindaten.Liegenschaft.Liegenschaftsort = project.PRJ_ObjectID ?? string.Empty;

            var verwaltung = new VerwaltungType();

            verwaltung.DienststelleBaudurchfuehrung = project.PRJ_AdminExecute;
            verwaltung.DienststelleBauaufsicht = project.PRJ_AdminInspection;
            verwaltung.DienststelleHausverwaltend = project.PRJ_AdminManager;
            verwaltung.NummerDienststelleBaudurchfuehrung = project.PRJ_AdminNo;
            verwaltung.Wasserbehoerde = project.PRJ_AdminOffice;
            // The Specified flag is set only for a non-null date; XmlSerializer uses that flag to
            // decide whether the date element is written at all.
            var ablaufEinleitungsgenehmigung = project.PRJ_AdminPermission.ToIsyBauDateTime();
            if (ablaufEinleitungsgenehmigung != null)
            {
                verwaltung.AblaufEinleitungsgenehmigung = ablaufEinleitungsgenehmigung.Value;
                verwaltung.AblaufEinleitungsgenehmigungSpecified = true;
            }
            verwaltung.Kommentar = project.PRJ_Memo;
            verwaltung.Aktenzeichen = project.PRJ_OfficeId;
            verwaltung.Zustaendigkeitsbereich = project.PRJ_Perimeter;
            // TryParse accepts surrounding whitespace and a sign, and the stored text comes from
            // the parsed number: " 03" becomes "3", while "7" or "abc" leave Zustaendigkeit unset.
            if (int.TryParse(project.PRJ_AdminDuty, out var duty) && duty <= 5)
            {
                verwaltung.Zustaendigkeit = duty.ToString();
            }
            verwaltung.Abwasserbeseitigungspflicht = project.PRJ_AdminResponsible;
            verwaltung.DienststelleVerwaltend = project.PRJ_Competence;

            // When IsEmpty reports no content, Verwaltung stays null and the element is left out.
            if (!verwaltung.IsEmpty)
            {
                admindaten.Verwaltung = verwaltung;
            }

            // Whitespace-only text counts as absent here, so Geometrie stays null.
            if (!string.IsNullOrWhiteSpace(project.PRJ_ObjectUser))
            {
                admindaten.Geometrie = new AllgGeometrieType
                          {
                              CRSHoehe = project.PRJ_ObjectUser
                          };
            }
            return admindaten;
        }
    }
}
