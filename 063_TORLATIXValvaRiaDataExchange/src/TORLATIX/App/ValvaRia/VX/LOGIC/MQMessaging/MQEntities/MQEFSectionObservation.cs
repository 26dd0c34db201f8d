/*
 * Handles section observation messages by loading an existing SECOBS in Modify, and needCommit is
 * true only when that lookup found one.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQData;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging.MQEntities
{
    public class MQEFSectionObservation : MQEFEntity
    {

        SECOBS secobs = null;

        public MQEFSectionObservation(CMD_op operation) : base(operation)
        {
        }

        protected override bool needCommit()
        {
            return (secobs != null);
        }

        public override EntityObject theObject()
        {
            return secobs;
        }

        protected override bool Modify(WCUSEREntities context)
        {
            // Queries the context directly and skips soft-deleted rows, whose OBS_Deleted is set,
            // so a deleted observation counts as not found.
            secobs = context.SECOBS.FirstOrDefault(obs => obs.OBS_PK == m_id && obs.OBS_Deleted == null);
            return secobs != null;
        }

        protected override MQEntity getMQEntity()
        {
            return new MQSectionObservation();
        }
    }
}
