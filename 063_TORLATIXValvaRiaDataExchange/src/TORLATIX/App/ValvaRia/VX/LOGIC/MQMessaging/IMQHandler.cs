/*
 * Caches lookup data that message handling reuses: sort-order counters seeded from the highest
 * sort order of non-deleted NODE and SECTION rows in the current project's database, and a
 * dictionary of non-deleted jobs. Each value loads on first request and is reused until
 * ClearSortOrderData resets it.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging.MQEntities;
using TORLATIX.ValvaRia.Data.EF;
using NetMQ;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging
{
    public class MQHandlerTickStatus
    {
        int m_lastNodeSortOrder;
        int m_lastSectionSortOrder;
        Dictionary<Guid, MQJob> m_dictJobs;
        public int GetNodeSortOrder()
        {
            if (m_lastNodeSortOrder == 0)
            {
                // Zero means "not loaded". A max of 3 makes the counter 4, so this call returns 4
                // and the next returns 5. With no rows it starts at 1.
                m_lastNodeSortOrder = TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.Entity.NODE.Where(x=>x.OBJ_Deleted == null).Max(x => x.OBJ_SortOrder) ?? 0;
                m_lastNodeSortOrder++;
            }
            // Post-increment gives each caller a distinct value until the next clear.
            return m_lastNodeSortOrder++;
        }
        public int GetSectionSortOrder()
        {
            if (m_lastSectionSortOrder == 0)
            {
                m_lastSectionSortOrder = TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.Entity.SECTION.Where(x => x.OBJ_Deleted == null).Max(x => x.OBJ_SortOrder) ?? 0;
                m_lastSectionSortOrder++;
            }
            return m_lastSectionSortOrder++;
        }
        public void ClearSortOrderData()
        {
            m_lastNodeSortOrder = 0;
            m_lastSectionSortOrder = 0;
            // Null makes the next Jobs call query the database again.
            m_dictJobs = null;
        }
        public Dictionary<Guid, MQJob> Jobs()
        {
            if (m_dictJobs == null)
            {
                // ToList runs the query before the rows are wrapped in MQJob. ToDictionary throws
                // if two jobs share a JOB_PK.
                m_dictJobs = TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.Entity.JOB
                    .Where(itemJob => itemJob.JOB_Deleted == null)
                    .ToList()
                    .Select(job => new MQJob(job))
                    .ToDictionary(job => job.JOB_PK);
            }
            return m_dictJobs;
        }
    }
    public interface IMQHandler : TORLATIX.ValvaRia.DataExchange.MQMessaging.IMQHandler
    {
        void Lock(bool setLock = true);
        void Publish(string projectPK, string command, string subcommand = null, string payload = null);
        string DefaultNodeUnit { get; }
        string DefaultSectionUnit { get; }
        MQHandlerTickStatus TickStatus { get; set; }
    }
}
