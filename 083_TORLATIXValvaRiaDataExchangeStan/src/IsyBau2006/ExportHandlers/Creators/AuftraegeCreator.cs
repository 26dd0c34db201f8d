/*
 * Builds the one-entry job lists of the IsyBau 2006 export from a single JOB row. GetAuftraege and
 * GetStammAuftraege both copy the description, contract identifier, date and job kind. They look
 * up participants in the model's Jobpxs by job key and role code, and the inherited
 * GetParticipantName turns each match into a name.
 */
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;


namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ExportHandlers.Creators
{
    public class AuftraegeCreator : IsyBau2006BaseCreator
    {
        /// <summary>
        /// Export model taken from the context once in the constructor; every participant lookup
        /// below reads from it.
        /// </summary>
        private readonly ValvariaModelExport m_model;

        public AuftraegeCreator(DataExchangeContext context)
            : base(context)
        {
            m_model = context.GetValvariaModel<ValvariaModelExport>();
        }

        /// <summary>
        /// Returns a list holding exactly one entry built from job; kodierSystem is written as its
        /// decimal text.
        /// </summary>
        internal List<AuftragType> GetAuftraege(JOB job, int kodierSystem)
        {
            var auftragType = new AuftragType();
            var auftragsList = new List<AuftragType> { auftragType };
            auftragType.Auftragsbezeichnung = job.JOB_Description ?? string.Empty;
            auftragType.Auftragsnummer = job.JOB_Key ?? string.Empty;
            // A null or empty contract number falls back to the fixed identifier "000001".
            auftragType.Auftragskennung = string.IsNullOrEmpty(job.JOB_ContractNumber) ? "000001" : job.JOB_ContractNumber;
            // The date and its Specified flag are set only together, so with no JOB_Date the date
            // is left out.
            if (job.JOB_Date.HasValue)
            {
                auftragType.Auftragsdatum = job.JOB_Date.Value;
                auftragType.AuftragsdatumSpecified = true;
            }
            int type;
            // A numeric JOB_Type above 3 maps to "1", and any other number is kept as text: "2"
            // stays "2", "7" becomes "1". Non-numeric or null text gives "1".
            if (int.TryParse(job.JOB_Type, out type))
            {
                auftragType.Auftragsart = type > 3 ? "1" : type.ToString();
            }
            else
            {
                auftragType.Auftragsart = "1";
            }
            auftragType.Inspektionszweck = job.JOB_Purpose;
            auftragType.Kodiersystem = kodierSystem.ToString();
            // The contractor is the first Jobpx with role "CON" for this job; with none, null is
            // handed to GetParticipantName.
            auftragType.Auftragnehmer = GetParticipantName(m_model.Jobpxs.FirstOrDefault(x => x.JPX_Type == "CON" && x.JPX_Job_FK == job.JOB_PK));
            auftragType.Systemname = job.JOB_SystemName;
            auftragType.Version = job.JOB_Version;
            if (job.JOB_EndDate.HasValue)
            {
                auftragType.InspektionsdatumEnde = job.JOB_EndDate.Value;
                auftragType.InspektionsdatumEndeSpecified = true;
            }
            return auftragsList;
        }

        /// <summary>
        /// Master-data variant that differs from GetAuftraege in two ways: the date is always
        /// marked specified, and a non-numeric JOB_Type falls back to "3" instead of "1".
        /// </summary>
        internal List<StammAuftragType> GetStammAuftraege(JOB job)
        {
            var auftragType = new StammAuftragType();
            var auftragsList = new List<StammAuftragType> { auftragType };
            auftragType.Auftragsbezeichnung = job.JOB_Description ?? string.Empty;
            // Unlike GetAuftraege there is no empty-string fallback here, so a null JOB_Key stays
            // null.
            auftragType.Auftragsnummer = job.JOB_Key;
            auftragType.Auftragskennung = string.IsNullOrEmpty(job.JOB_ContractNumber) ? "000001" : job.JOB_ContractNumber;
            // With no JOB_Date, today's date is written.
            auftragType.Auftragsdatum = job.JOB_Date ?? DateTime.Today;
            auftragType.AuftragsdatumSpecified = true;
            int type;
            if (int.TryParse(job.JOB_Type, out type))
            {
                auftragType.Auftragsart = type > 3 ? "1" : type.ToString();
            }
            else
            {
                auftragType.Auftragsart = "3";
            }
            // Four roles are resolved the same way, each by its own code: CON, MAN, CAR and OCC.
            auftragType.Auftragnehmer = GetParticipantName(m_model.Jobpxs.FirstOrDefault(x => x.JPX_Type == "CON" && x.JPX_Job_FK == job.JOB_PK));
            auftragType.Bauueberwachung = GetParticipantName(m_model.Jobpxs.FirstOrDefault(x => x.JPX_Type == "MAN" && x.JPX_Job_FK == job.JOB_PK));
            auftragType.Qualitaetsueberwachung = GetParticipantName(m_model.Jobpxs.FirstOrDefault(x => x.JPX_Type == "CAR" && x.JPX_Job_FK == job.JOB_PK));
            auftragType.Objektbetreuung = GetParticipantName(m_model.Jobpxs.FirstOrDefault(x => x.JPX_Type == "OCC" && x.JPX_Job_FK == job.JOB_PK));
            return auftragsList;
        }
    }
}
