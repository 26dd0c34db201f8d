/*
 * Links the default contractor participant from the meta database to a default job in the user
 * database. The assignment returns without change if either is missing. Otherwise it deletes the
 * job's existing "CON" link, creates a new one and commits. If the new link can't be created, it
 * rolls back instead.
 */
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using System.Linq;

namespace TORLATIX.ValvaRia.LOGIC
{
    public class ParticipantJobAssignment
    {
        private readonly UserDatabase m_userDatabase;
        private readonly MetaDatabase m_metaDatabase;

        public ParticipantJobAssignment(UserDatabase userDatabase, MetaDatabase metaDatabase)
        {
            m_userDatabase = userDatabase;
            m_metaDatabase = metaDatabase;
        }

        public void AssignDefaultContractorToDefaultJob()
        {
            var contractor = GetDefaultContractor();
            if (contractor is null)
                return;

            var job = GetDefaultJob();
            if (job is null)
                return;

            // Only the first "CON" link is deleted, and the delete is committed together with the
            // insert.
            var jobPX = job.JOBPX.FirstOrDefault(t => t.JPX_Type == "CON");
            if (jobPX is not null)
            {
                m_userDatabase.Delete(jobPX);
            }
            var newJobPX = m_userDatabase.NewJobPX(job.JOB_PK, contractor.P_PK, "CON");
            // Rollback runs before any commit, so the pending delete above is not committed on
            // this path.
            if (newJobPX is null)
            {
                m_userDatabase.Rollback();
                return;
            }

            m_userDatabase.Insert(newJobPX);
            m_userDatabase.Commit(true);
        }

        private PARTICIPANT? GetDefaultContractor()
        {
            // Deleted participants are excluded, and the first active participant flagged default
            // with type "CON" is used.
            var contractor = m_metaDatabase.Entity.PARTICIPANT.Where(p => p.P_Deleted == null)
                .Where(t => t.P_IsDefault == true && t.P_Type == "CON")
                .FirstOrDefault();
            return contractor;
        }

        private JOB? GetDefaultJob()
        {
            // A non-deleted "TVI" job flagged default is preferred. Otherwise any non-deleted
            // "TVI" job is used, and null results if none exists.
            var defaultTviJob = m_userDatabase.Entity.JOB.Where(item => item.JOB_Deleted == null && item.JOB_IsDefault != null && (bool)item.JOB_IsDefault && item.JOB_Type == "TVI")
                .FirstOrDefault();

            if (defaultTviJob is not null)
                return defaultTviJob;

            var validCurves = m_userDatabase.Entity.JOB.Where(item => item.JOB_Deleted == null && item.JOB_Type == "TVI")
                .FirstOrDefault();

            return validCurves;
        }
    }
}
