/*
 * Handles section inspection messages by loading an existing SECINSP by id in Modify; it never
 * creates one, so needCommit is true only when that lookup found a row.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQData;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging.MQEntities
{
    public class MQEFSectionInspection : MQEFEntity
    {

        SECINSP secinsp = null;


        public MQEFSectionInspection(CMD_op operation) : base(operation)
        {
        }

        protected override bool needCommit()
        {
            return (secinsp != null);
        }

        public override EntityObject theObject()
        {
            return secinsp;
        }

        protected override bool Modify(WCUSEREntities context)
        {
            // The query helper is inherited from the base class.
            secinsp = querySectionInspection(context, m_id).FirstOrDefault();
            return secinsp != null;
        }

        protected override MQEntity getMQEntity()
        {
            return new MQSectionInspection();
        }
    }
}
