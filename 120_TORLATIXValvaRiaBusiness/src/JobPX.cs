/*
 * Wraps the JOBPX entity, which ties a participant to a job under a type string, in
 * BaseObjects<JobPX, JOBPX>. The constructor creates the link row, and the lookup searches pending
 * inserts and deletes before querying the store, returning null for an empty type or a pending
 * deletion. Delete and paged listing forward to the base class.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Data.Entity.Core.Objects;
using TORLATIX.ValvaRia.Data.EF;
using System.ServiceModel;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Business
{
	[Serializable]
	[DataContract(IsReference = true)]
	[DefaultProperty("Name")]
	public sealed class JobPX : BaseObjects<JobPX, JOBPX>
	{
		/// <summary>
		/// Sets a fresh key, the job, the participant and the type ("UKN" when omitted), then fills
		/// m_object before CreateEntityKey and the state assignment.
		/// </summary>
		public JobPX(Guid job, Guid participant, String type = "UKN") : base(true) // New!
		{
			m_object = (new JOBPX[1]
			{
				new JOBPX
				{
					JPX_PK = Guid.NewGuid(),
					JPX_Job_FK = job,
					JPX_Participant_REF = participant,
					JPX_Type = type,
				}
			});
			CreateEntityKey();
			ObjectState = new ObjectState(true, 1); // new!
		}

		public const String JPX_PK = "JPX_PK";
		public const String JPX_JOB_FK = "JPX_Job_FK";
		public const String JPX_PARTICIPANT_REF = "JPX_Participant_REF";
		public const String JPX_TYPE = "JPX_Type";
		public const String JPX_TIMESTAMP = "JPX_TimeStamp";

		public static JOBPX FindByJobAndParticipant(WCUSEREntities ent, Guid job, Guid participant, String asType)
		{
			if (String.IsNullOrEmpty(asType))
			{
				return null;
			}
			foreach (var stateEntry in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(JOBPX))))
			{
				JOBPX obj = (JOBPX)stateEntry.Entity;
				// asType is the receiver, which the empty check above guarantees is non-null; case
				// is ignored, so "Owner" matches a stored "owner".
				if (obj.JPX_Job_FK == job && obj.JPX_Participant_REF == participant && asType.Equals(obj.JPX_Type, StringComparison.OrdinalIgnoreCase))
				{
					if (stateEntry.State == System.Data.Entity.EntityState.Deleted)
					{
						return null;
					}
					return obj;
				}				
			}
			return (ent.JOBPX.FirstOrDefault(r => r.JPX_Job_FK == job && r.JPX_Participant_REF == participant && r.JPX_Type.Equals(asType, StringComparison.OrdinalIgnoreCase)));
		}

		public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, String user, String workstation, int options)
		{
			return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, null);
		}		

		public JobPX()
		{
		}

		public JobPX(JOBPX obj) : base(obj)
		{
		}

		public JobPX(JOBPX[] obj) : base(obj)
		{

		}

		public JobPX(Exception err) : base(err)
		{

		}

		public static JOBPX[] JOBPXS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
		{
			return GetObjects(ent, criteria, orderBy, skip, take);
		}
	}
}
