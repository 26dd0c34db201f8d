/*
 * Copies the fields of an identification file onto the first project of the Valvaria import model
 * held in the context. Each text field is passed through TrimSafe, and where that yields null the
 * project's existing value is kept, so a missing element does not clear data. The creation date is
 * copied only when its Specified flag is set.
 */
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.ImportHandlers.Creators
{
    /// <summary>
    /// Fills the project from the identification file
    /// </summary>
    public class IsyBau2001FromFileZfCreator : IsyBauCommonBaseCreator
    {

        //#region ---Private fields---

        private readonly ValvariaModelImport m_model;

        //#endregion

        //#region ---Constructors/dtors/init---

        /// <summary>
        /// Zf Importer Constructor
        /// </summary>
        public IsyBau2001FromFileZfCreator(DataExchangeContext context) : base(context)
        {
            // The model is read once at construction, so the handler that stores it in the context
            // must run before this creator is built.
            m_model = context.GetValvariaModel<ValvariaModelImport>();
        }

        //#endregion

        internal PROJECT FillProject(Identifikation identifikation)
        {
            // Only the first project is filled; First throws if the model has no projects.
            var project = m_model.Projects.First();

            // For example, " Kaserne " is stored as "Kaserne", while a null value leaves
            // PRJ_ObjectDescription as it was.
            project.PRJ_ObjectDescription = identifikation.Liegenschaftsbezeichnung.TrimSafe() ?? project.PRJ_ObjectDescription;
            project.PRJ_ObjectNumber = identifikation.Liegenschaftsnummer.TrimSafe() ?? project.PRJ_ObjectNumber;
            project.PRJ_ObjectID = identifikation.Liegenschaftskennnummer.TrimSafe() ?? project.PRJ_ObjectID;
            project.PRJ_OfficeId = identifikation.Aktenzeichen.TrimSafe() ?? project.PRJ_OfficeId;
            project.PRJ_Perimeter = identifikation.Zustaendigkeitsbereich.TrimSafe() ?? project.PRJ_Perimeter;
            // The date has no null check of its own, so the Specified flag alone decides whether
            // the file's date replaces the project's date.
            project.PRJ_Date = identifikation.ErstellungsdatumSpecified ? identifikation.Erstellungsdatum : project.PRJ_Date;
            project.PRJ_AdminManager = identifikation.BezeichnungNutzer.TrimSafe() ?? project.PRJ_AdminManager; 
            project.PRJ_AdminOffice = identifikation.Bearbeitung.TrimSafe() ?? project.PRJ_AdminOffice;
            project.PRJ_Competence = identifikation.Tam.TrimSafe() ?? project.PRJ_Competence;
            project.PRJ_AdminExecute = identifikation.Dienststelle.TrimSafe() ?? project.PRJ_AdminExecute;
            project.PRJ_AdminNo = identifikation.Bauamtsnummer.TrimSafe() ?? project.PRJ_AdminNo;
            project.PRJ_Memo = identifikation.Text.TrimSafe() ?? project.PRJ_Memo;
            return project;
        }
    }
}
