/*
 * Adapts the generic measurement handler to SECMES rows: it matches an existing row by reference
 * id, measurement type and method, and it accepts a reference that names either a section
 * inspection or a section. New rows are added to the context under a given key.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQData;
using System;
using System.Linq;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging.MQEntities
{
    public class MQEFSectionMeasurement : MQEFMeasurement<SECMES, MQSectionMeasurement>
    {
        public MQEFSectionMeasurement(CMD_op operation) : base(operation)
        {
        }

        protected override SECMES queryObject(WCUSEREntities context, MQSectionMeasurement mqmes)
        {
            return querySecMesTypeMethod(context, mqmes.ref_id, mqmes.typeMes, mqmes.method).FirstOrDefault();
        }

        /// <summary>
        /// The inspection is checked first; a guid matching either kind of parent is accepted.
        /// </summary>
        protected override bool FindRelatedObject(WCUSEREntities context, Guid guid)
        {
            var secinp = querySectionInspection(context, guid).FirstOrDefault();
            if (secinp != null)
            {
                return true;
            }

            var section = querySection(context, guid).FirstOrDefault();
            return section != null;
        }

        protected override void AddNew(WCUSEREntities context, Guid pk)
        {
            // efEntity is the base class's working entity, so later steps act on this new row.
            efEntity = new SECMES() { MES_PK = pk };
            context.SECMES.AddObject(efEntity);
        }
    }
}
