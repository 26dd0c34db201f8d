/*
 * Holds a node inspection's key, node and job references, copied from a NODINSP entity. It works
 * out whether the entry and observation zero points lie at the bottom from the inspection's job,
 * found in a dictionary of MQJob values.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.SDK.GIS;
using System;
using System.Collections.Generic;
using TORLATIX.Core;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging.MQEntities
{
    /// <summary>
    /// A modell for better comparing in tests
    /// </summary>
    public class MQNodInsp : WCEntityObjectBase
    {
        public MQNodInsp()
        {

        }

        public MQNodInsp(NODINSP nodinsp)
        {
            // Fills the matching properties through the inherited CopyProperties.
            CopyProperties(nodinsp);
        }

        public Guid INS_PK { get; set; }

        public Guid INS_Node_FK { get; set; }

        public Guid? INS_Job_FK { get; set; }

        public bool NodeEntryZeroPointBottom(Dictionary<Guid, MQJob> jobs)
        {
            // A null job reference is looked up as Guid.Empty, and when no job matches the lookup
            // result is ignored and the helper receives null, so its default rule decides.
            jobs.TryGetValue(INS_Job_FK ?? Guid.Empty, out var foundjob);
            return ZeroPointBottomHelper.ZeroPointBottom_Default(foundjob?.JOB_NodeEntryZeroPoint);
        }

        public bool NodeObsZeroPointBottom(Dictionary<Guid, MQJob> jobs)
        {
            jobs.TryGetValue(INS_Job_FK ?? Guid.Empty, out var foundjob);
            // Same lookup as above, but uses the job's observation zero point.
            return ZeroPointBottomHelper.ZeroPointBottom_Default(foundjob?.JOB_NodeObsZeroPoint);
        }
    }
}
