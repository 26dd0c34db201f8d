/*
 * Maps a section-measurement message onto a SECMES row: finds an existing row by reference id,
 * measurement type and method, treats a guid as related when it matches a section inspection or a
 * section, and adds new rows under a given key.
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
		public MQEFSectionMeasurement(CMD_op operation)
			: base(operation)
		{
		}

		protected override SECMES queryObject(WCUSEREntities context, MQSectionMeasurement mqmes)
		{
			// Yields null when no row matches all three keys.
			return querySecMesTypeMethod(context, mqmes.ref_id, mqmes.typeMes, mqmes.method).FirstOrDefault();
		}

		protected override bool FindRelatedObject(WCUSEREntities context, Guid guid)
		{
			if (querySectionInspection(context, guid).FirstOrDefault() != null)
				return true;

			if (querySection(context, guid).FirstOrDefault() != null)
				return true;

			return false;
		}

		protected override void AddNew(WCUSEREntities context, Guid pk)
		{
			efEntity = new SECMES { MES_PK = pk };
			// The new row is only added to the context here; nothing is saved.
			context.SECMES.AddObject(efEntity);
		}
	}
}
