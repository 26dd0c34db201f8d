/*
 * Lazily loads every JOB row whose JOB_Deleted is null from the current project's user database,
 * wraps each as MQJob and caches them keyed by JOB_PK. ClearSortOrderData drops the cache, so the
 * next Jobs call queries the database again.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging.MQEntities;
using static TORLATIX.ValvaRia.WCProject;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging
{
    public  class MQHandlerJobHelper
    {
        Dictionary<Guid, MQJob> m_dictJobs;

        public void ClearSortOrderData()
        {
          m_dictJobs = null;
        }

        public Dictionary<Guid,MQJob> Jobs()
        {
            if (m_dictJobs == null)
            {
                // ToList runs the query first, so the MQJob wrapping happens in memory.
                // ToDictionary throws if two jobs share a JOB_PK.
                m_dictJobs = CurrentProject.UserDatabase.Entity.JOB
                    .Where(itemJob => itemJob.JOB_Deleted == null)
                    .ToList()
                    .Select(job => new MQJob (job))
                    .ToDictionary(job => job.JOB_PK);
        }
            return m_dictJobs;
    }
    }
}
