/*
 * Finds or creates participant rows in the shared import model and links them to jobs or
 * manufacturer equipment. The first CreatorParticipant overload matches on type and first name
 * and, for a found or new participant, ensures one JOBPX link to the job through CreateJobpx. The
 * second builds a "MUF" participant from a structure's manufacturer address and type, matching
 * existing ones through their equipment brand, and adds an equipment row when a type is given.
 */
using System;
using System.Linq;

using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ImportHandlers.Creators
{
    internal class ParticipantCreator
    {
        private readonly DataExchangeContext m_context;
        private readonly ValvariaModelImport m_valvariaModel;

        public ParticipantCreator(DataExchangeContext context)
        {
            m_context = context;
            m_valvariaModel = m_context.GetValvariaModel<ValvariaModelImport>();
        }

        public PARTICIPANT CreatorParticipant(string type, string name1, JOB job)
        {
            var participant = m_valvariaModel.Participants.FirstOrDefault(x => x.P_Type == type && x.P_Name1 == name1);
            if (participant != null)
            {
                CreateJobpx(type, job, participant);
                return participant;
            }

            participant = new PARTICIPANT
            {
                P_PK = Guid.NewGuid(),
                P_Type = type,
                P_Name1 = name1
            };
            // Linking before the participant is added is harmless, since CreateJobpx only reads
            // and writes Jobpxs.
            CreateJobpx(type, job, participant);
            m_valvariaModel.Participants.Add(participant);

            return participant;
        }

        public PARTICIPANT CreatorParticipant(BauwerkType bauwerk)
        {
            // Returns null only when both manufacturer fields are null or empty.
            if (string.IsNullOrEmpty(bauwerk.Hersteller_Typ) && string.IsNullOrEmpty(bauwerk.AdresseHersteller))
                return null;

            // Left join, so each participant yields one row per equipment, or one row with null
            // equipment. A participant without equipment matches only when Hersteller_Typ is null,
            // because e?.EQ_Brand is then null; the address must also match exactly.
            var participant = m_valvariaModel.Participants.GroupJoin(m_valvariaModel.Equipments, p => (Guid?)p.P_PK, e => e.EQ_Participant_REF, (p, tmpEq) => new { p, tmpEq }).SelectMany(a => a.tmpEq.DefaultIfEmpty(), (a, e) => new { a, e })
                .Where(a => a.e?.EQ_Brand == bauwerk.Hersteller_Typ && a.a.p.P_Type == "MUF" && a.a.p.P_Address1 == bauwerk.AdresseHersteller).Select(a => a.a.p).FirstOrDefault();
            if (participant == null)
            {
                // The name joins address and type with a space and trims it, so a missing address
                // with type "X1" gives "X1".
                participant = new PARTICIPANT
                {
                    P_PK = Guid.NewGuid(),
                    P_Type = "MUF",
                    P_Name1 = string.Format("{0} {1}", bauwerk.AdresseHersteller, bauwerk.Hersteller_Typ).Trim(),
                    P_Address1 = bauwerk.AdresseHersteller
                };
                m_valvariaModel.Participants.Add(participant);

                // Without a type no equipment is added, so by the join above such a participant is
                // found again only while Hersteller_Typ is null.
                if (!string.IsNullOrEmpty(bauwerk.Hersteller_Typ))
                {
                    var Equipment = new EQUIPMENT
                    {
                        EQ_PK = Guid.NewGuid(),
                        EQ_Key = bauwerk.Hersteller_Typ,
                        EQ_Participant_REF = participant.P_PK,
                        EQ_Brand = bauwerk.Hersteller_Typ,
                        EQ_Type = "UKN"
                    };

                    m_valvariaModel.Equipments.Add(Equipment);
                }
            }

            return participant;
        }

        /// <summary>
        /// Returns the existing link for this participant and job, or adds one. The type is used
        /// only on creation, so a later call with another type gets the first link unchanged.
        /// </summary>
        private JOBPX CreateJobpx(string type, JOB job, PARTICIPANT participant)
        {
            JOBPX newJobpx = m_valvariaModel.Jobpxs.FirstOrDefault(x => x.JPX_Participant_REF == participant.P_PK && x.JPX_Job_FK == job.JOB_PK);

            if (newJobpx != null)
                return newJobpx;

            newJobpx = new JOBPX();
            newJobpx.JPX_PK = Guid.NewGuid();
            newJobpx.JPX_Participant_REF = participant.P_PK;
            newJobpx.JPX_Job_FK = job.JOB_PK;
            newJobpx.JPX_Type = type;
            m_valvariaModel.Jobpxs.Add(newJobpx);

            return newJobpx;
        }
    }

}
