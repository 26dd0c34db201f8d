/*
 * Holds a job's key and its two zero-point settings, copied from a JOB entity, so that MQNodInsp
 * can look jobs up in a dictionary.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.Core;
using System;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging.MQEntities
{
    /// <summary>
    /// A modell for better comparing in tests
    /// </summary>
    public class MQJob : WCEntityObjectBase
    {
        public MQJob()
        {

        }

        /// <summary>
        /// Copies only these three fields.
        /// </summary>
        public MQJob(JOB job)
        {
            JOB_PK = job.JOB_PK;
            JOB_NodeObsZeroPoint = job.JOB_NodeObsZeroPoint;
            JOB_NodeEntryZeroPoint = job.JOB_NodeEntryZeroPoint;
        }

        public Guid JOB_PK { get; set; }

        public int? JOB_NodeObsZeroPoint { get; set; }

        public int? JOB_NodeEntryZeroPoint { get; set; }
    }
}
