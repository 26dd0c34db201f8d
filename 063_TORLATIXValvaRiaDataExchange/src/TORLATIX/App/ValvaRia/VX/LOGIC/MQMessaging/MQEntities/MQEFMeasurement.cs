/*
 * Maps MQ measurement messages onto Entity Framework objects for node and section measurements. A
 * generic base pairs an entity type Tef with a message type Tmq, supplies a fresh Tmq as the
 * message entity and needs a commit only once efEntity is set. Its lookup hooks default to no
 * match, an accepted related key and a no-op insert; two subclasses override them for NODMES and
 * SECMES.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.MQ;
using System;
using System.Linq;
using System.Data.Entity.Core.Objects.DataClasses;
using TORLATIX.ValvaRia.MQData;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging.MQEntities
{
    public partial class MQEFMeasurement<Tef, Tmq>: MQEFEntity
        where Tef: EntityObject, new()
        where Tmq: MQEntity, IMQMeasurement, new()
    {
        public MQEFMeasurement(CMD_op operation) : base(operation) { }
        protected override bool needCommit()
        {
            // efEntity is non-null after either AddNew override, so a commit follows a pending
            // insert.
            return (efEntity != null);
        }
        public override EntityObject theObject()
        {
            return efEntity;
        }
        protected virtual Tef queryObject(WCUSEREntities context, Tmq mqmes)
        {
            // With no override, no existing measurement is ever found.
            return null;
        }
        protected virtual bool FindRelatedObject(WCUSEREntities context, Guid guid)
        {
            // With no override, every related key is accepted.
            return true;
        }
        protected virtual void AddNew(WCUSEREntities context, Guid pk)
        {
            
        }
        protected override MQEntity getMQEntity()
        {
            return new Tmq();
        }
    }

    public class MQEFNodeMeasurement : MQEFMeasurement<NODMES, MQNodeMeasurement>
    {
        public MQEFNodeMeasurement(CMD_op operation) : base(operation) { }
        
        protected override NODMES queryObject(WCUSEREntities context, MQNodeMeasurement mqmes)
        {
            // Matches on ref_id, typeMes and method together and yields null when no row matches.
            return queryNodMesTypeMethod(context, mqmes.ref_id, mqmes.typeMes, mqmes.method).FirstOrDefault();
        }
        protected override bool FindRelatedObject(WCUSEREntities context, Guid guid)
        {
            NODE node = queryNode(context, guid).FirstOrDefault();
            if (node != null)
            {
                return true;
            }
            return false;
        }
        protected override void AddNew(WCUSEREntities context, Guid pk)
        {
            // Only the key is set here; every other column keeps its default.
            efEntity = new NODMES()
            {
                MES_PK = pk
            };

            // AddObject only queues the insert in the context; it reaches the database when the
            // context saves changes.
            context.NODMES.AddObject(efEntity);
        }
    }

    public class MQEFSectionMeasurement : MQEFMeasurement<SECMES, MQSectionMeasurement>
    {
        public MQEFSectionMeasurement(CMD_op operation) : base(operation){ }
        
        protected override SECMES queryObject(WCUSEREntities context, MQSectionMeasurement mqmes)
        {
            return querySecMesTypeMethod(context, mqmes.ref_id, mqmes.typeMes, mqmes.method).FirstOrDefault();
        }
        protected override bool FindRelatedObject(WCUSEREntities context, Guid guid)
        {
            // The key counts as related if it names a section inspection or, failing that, a
            // section; a hit on the inspection skips the section query.
            SECINSP secins = querySectionInspection(context, guid).FirstOrDefault();
            if (secins != null)
            {
                return true;
            }
            
            SECTION section = querySection(context, guid).FirstOrDefault();
            if (section != null)
            {
                return true;
            }
            
            return false;
        }
        protected override void AddNew(WCUSEREntities context, Guid pk)
        {
            efEntity = new SECMES()
            {
                MES_PK = pk
            };

            context.SECMES.AddObject(efEntity);
        }
    }
}
