/*
 * Copies identification and administrative data from the imported Identifikation standard model
 * onto a caller-supplied PROJECT and registers that project in the Valvaria import model. The
 * constructor resolves the import model from the context once. CreateProject reads the standard
 * model on each call and fills fields section by section, skipping the optional Admindaten
 * sections that are null. It returns the same instance it received.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;
using System.Globalization;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ImportHandlers.Creators
{
	public class ProjectCreator
    {
        private readonly DataExchangeContext m_context;
        private readonly ValvariaModelImport m_valvariaModel;
        public ProjectCreator(DataExchangeContext context)
        {
            m_context = context;
            // Resolved once here, so every project created through this instance is added to this
            // one model's Projects collection.
            m_valvariaModel = m_context.GetValvariaModel<ValvariaModelImport>();
        }
        /// <summary>
        /// Mutates the given project in place, and fields whose source section is absent keep their
        /// prior values. Datenkollektive and Admindaten are dereferenced without null checks, so
        /// both must be present.
        /// </summary>
        internal PROJECT CreateProject(PROJECT project)
        {
            var identifikation = m_context.GetStandardModel<Identifikation>();

            project.PRJ_Description = identifikation.Datenkollektive.Kommentar;
            project.PRJ_Date = identifikation.Datenkollektive.Erstellungsdatum.ToNullableDateTime();
            project.PRJ_Study = identifikation.Datenkollektive.Datenstatus;

            if (identifikation.Admindaten.Verwaltung != null)
            {
                project.PRJ_AdminExecute = identifikation.Admindaten.Verwaltung.DienststelleBaudurchfuehrung;
                project.PRJ_AdminInspection = identifikation.Admindaten.Verwaltung.DienststelleBauaufsicht;
                project.PRJ_AdminManager = identifikation.Admindaten.Verwaltung.DienststelleHausverwaltend;
                project.PRJ_AdminNo = identifikation.Admindaten.Verwaltung.NummerDienststelleBaudurchfuehrung;
                project.PRJ_AdminOffice = identifikation.Admindaten.Verwaltung.Wasserbehoerde;

                // The expiry value is copied only when its Specified flag is set, and it is stored
                // as an invariant-culture string.
                if (identifikation.Admindaten.Verwaltung.AblaufEinleitungsgenehmigungSpecified)
                {
                    project.PRJ_AdminPermission = identifikation.Admindaten.Verwaltung.AblaufEinleitungsgenehmigung.ToString(CultureInfo.InvariantCulture);
                }

                project.PRJ_Memo = identifikation.Admindaten.Verwaltung.Kommentar;
                project.PRJ_OfficeId = identifikation.Admindaten.Verwaltung.Aktenzeichen;
                project.PRJ_Perimeter = identifikation.Admindaten.Verwaltung.Zustaendigkeitsbereich;
                project.PRJ_AdminDuty = identifikation.Admindaten.Verwaltung.Zustaendigkeit;
                project.PRJ_AdminResponsible = identifikation.Admindaten.Verwaltung.Abwasserbeseitigungspflicht;
                project.PRJ_Competence = identifikation.Admindaten.Verwaltung.DienststelleVerwaltend;
            }

            if (identifikation.Admindaten.Liegenschaft != null)
            {
                project.PRJ_ObjectNumber = identifikation.Admindaten.Liegenschaft.Liegenschaftsnummer;
                project.PRJ_ObjectDescription = identifikation.Admindaten.Liegenschaft.Liegenschaftsbezeichnung;
                project.PRJ_ObjectID = identifikation.Admindaten.Liegenschaft.Liegenschaftsort;
            }
            else if (identifikation.Admindaten.Ordnungseinheiten?.Ordnungseinheiten?.Count > 0)
            {
                // This fallback applies only when Admindaten has no direct Liegenschaft. It picks
                // the first unit with type code "1" that carries a Liegenschaft, and the
                // description comes from the unit's Bezeichnung instead of a
                // Liegenschaftsbezeichnung.
                var array = identifikation.Admindaten.Ordnungseinheiten.Ordnungseinheiten.FirstOrDefault(t => t.TypOrdnungseinheit == "1" && t.Liegenschaft != null) as OrdnungseinheitType;
                if(array != null)
                {
                    project.PRJ_ObjectNumber = array.Liegenschaft.Liegenschaftsnummer;
                    project.PRJ_ObjectDescription = array.Bezeichnung;
                    project.PRJ_ObjectID = array.Liegenschaft.Liegenschaftsort;
                }
            }
            if (identifikation.Admindaten.Geometrie != null)
            {
                // Only the height reference system is taken from Geometrie.
                project.PRJ_ObjectUser = identifikation.Admindaten.Geometrie.CRSHoehe;
            }
            // Registered here, so callers need not add the returned project to the model
            // themselves.
            m_valvariaModel.Projects.Add(project);
            return project;
        }
    }
}
