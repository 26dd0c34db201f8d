using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Import
{
    internal static class ParticipantBuilder
    {
        /// <summary>
        /// INS_Job_FK.Value throws if the inspection has no job when a participant name is given.
        /// </summary>
        internal static void CreateParticipant(string name, SECINSP inspection, ValvariaModelImport vxModel, string participantType)
        {
            Create(name, vxModel, participantType, (jobpx) => jobpx.JPX_Job_FK = inspection.INS_Job_FK.Value);
        }
        internal static void CreateParticipant(string name, NODINSP inspection, ValvariaModelImport vxModel, string participantType)
        {
            Create(name, vxModel, participantType, (jobpx) => jobpx.JPX_Job_FK = inspection.INS_Job_FK.Value);
        }

        /// <summary>
        /// Creates the participant once per name and type, then links it to a job once per
        /// participant, type and job.
        /// </summary>
        private static void Create(string name, ValvariaModelImport vxModel, string participantType, Action<JOBPX> assignJob)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                return;
            }

            PARTICIPANT vxParticipant = vxModel.Participants
                .FirstOrDefault(p => p.P_Name1.Equals(name) && p.P_Type.Equals(participantType));

            if (vxParticipant == null)
            {
                vxParticipant = new PARTICIPANT()
                {
                    P_PK = Guid.NewGuid(),
                    P_Type = participantType,
                    P_Name1 = name
                };
                vxModel.Participants.Add(vxParticipant);
            }

            // An existing link is reused only if it has the same participant, type and job.
            JOBPX vxJobProbe = new JOBPX();
            assignJob(vxJobProbe);
            JOBPX vxJobPx = vxModel.Jobpxs
                .FirstOrDefault(j => j.JPX_Participant_REF.Equals(vxParticipant.P_PK)
                    && j.JPX_Type.Equals(participantType)
                    && j.JPX_Job_FK.Equals(vxJobProbe.JPX_Job_FK));

            if (vxJobPx == null)
            {
                vxJobPx = new JOBPX()
                {
                    JPX_PK = Guid.NewGuid(),
                    JPX_Type = participantType,
                    JPX_Participant_REF = vxParticipant.P_PK
                };
                // The job is set only on new links.
                assignJob(vxJobPx);
                vxModel.Jobpxs.Add(vxJobPx);

            }
        }
    }
}
