/*
 * Maintains participants in a local meta database. It clears the default flag on every local
 * participant, and it repoints a user database's job-participant links to global participants. A
 * link is repointed when its local participant's key is unknown in the global database but its
 * name and responsible text match a global participant.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using System;
using System.Linq;

namespace TORLATIX.ValvaRia.LOGIC
{
    public class ParticipantDefault
    {
        private readonly MetaDatabase m_localMetaDatabase;

        public ParticipantDefault(MetaDatabase localMetaDatabase)
        {
            if (localMetaDatabase is null)
                throw new ArgumentNullException(nameof(localMetaDatabase));

            m_localMetaDatabase = localMetaDatabase;
        }

        public void ClearDefaultForAllParticipants()
        {
            // The != false test also catches null flags, so both null and true become false before
            // the single commit.
            foreach(var localParticipant in m_localMetaDatabase.Entity.PARTICIPANT.Where(participant => participant.P_IsDefault != false).ToList())
            {
                localParticipant.P_IsDefault = false;
            }

            m_localMetaDatabase.Commit(true);
        }

        public void RestoreAssignedParticipant(MetaDatabase globalMeta, UserDatabase? localUser)
        {
            // With no user database there is nothing to repoint.
            if (localUser is null)
                return;

            RestoreAssignedParticipant(globalMeta, localUser.Entity);
        }

        public void RestoreAssignedParticipant(MetaDatabase globalMeta, WCUSEREntities userContext)
        {
            // Maps each global key to "Name1 Responsible"; for example, name "X" and responsible
            // "Y" give "X Y".
            var participantMap = globalMeta.Entity.PARTICIPANT.ToDictionary(f => f.P_PK, f => string.Format("{0} {1}", f.P_Name1, f.P_Responsible));

            foreach (var jobpx in userContext.JOBPX)
            {
                var localParticipant = m_localMetaDatabase.Entity.PARTICIPANT.FirstOrDefault(f => f.P_PK == jobpx.JPX_Participant_REF);
                // A link is changed only when its local participant exists, that key is absent
                // globally, and a global participant has the same combined text. When several
                // match, the first in the map is taken.
                if (localParticipant is not null && !participantMap.ContainsKey(localParticipant.P_PK) && participantMap.ContainsValue(string.Format("{0} {1}", localParticipant.P_Name1, localParticipant.P_Responsible)))
                {
                    Guid replaceJPXGuid = participantMap.First(f => f.Value == string.Format("{0} {1}", localParticipant.P_Name1, localParticipant.P_Responsible)).Key;
                    jobpx.JPX_Participant_REF = replaceJPXGuid;
                }
            }

            // Saved once, after all links have been checked.
            userContext.SaveChanges(false);
        }
    }
}
