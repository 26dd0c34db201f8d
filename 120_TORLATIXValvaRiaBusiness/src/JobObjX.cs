/*
 * Wraps the JOBOBJX entity, which links a job and an object under a type string, in
 * BaseObjects<JobObjX, JOBOBJX>. Two constructors create new rows, one with only a type and one
 * with the job and object references too. A lookup checks pending inserts and deletes in the
 * context before querying the store. Delete and paged listing forward to the base class.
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
	public sealed class JobObjX : BaseObjects<JobObjX, JOBOBJX>
	{
		public const String JOX_PK = "JOX_PK";
		public const String JOX_TYPE = "JOX_Type";
		public const String JOX_JOB_REF = "JOX_Job_REF";
		public const String JOX_OBJECT_REF = "JOX_Object_REF";
		public const String JOX_TIMESTAMP = "JOX_TimeStamp";

		/// <summary>
		/// Only the key and type are set; JOX_Job_REF and JOX_Object_REF keep their defaults until
		/// the caller assigns them.
		/// </summary>
		public JobObjX(String type) : base(true) // New!
		{
			m_object = (new JOBOBJX[1]
			{
				new JOBOBJX
				{
					JOX_PK = Guid.NewGuid(),
					JOX_Type = type
				}
			});
			CreateEntityKey();
			ObjectState = new ObjectState(true, 1); // new!
		}

		public JobObjX(String type, Guid job, Guid _object ) : base(true) // New!
		{
			m_object = (new JOBOBJX[1]
			{
				new JOBOBJX
				{
					JOX_PK = Guid.NewGuid(),
					JOX_Type = type,
					JOX_Job_REF = job,
					JOX_Object_REF = _object
				}
			});
			CreateEntityKey();
			ObjectState = new ObjectState(true, 1); // new!
		}

		/// <summary>
		/// Despite its name, this matches on type, job and object. It returns null for an empty
		/// type or for a tracked match that is pending deletion.
		/// </summary>
		public static JOBOBJX FindByByJobAndGroupAndProcess(WCUSEREntities ent, String type, Guid job, Guid _object)
		{
			if (String.IsNullOrEmpty(type))
			{
				return null;
			}
			foreach (var stateEntry in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(JOBOBJX))))
			{
				JOBOBJX obj = (JOBOBJX)stateEntry.Entity;
				// In memory, the type comparison ignores case, so "a" finds a row typed "A"; the
				// store query passes the same predicate.
				if (obj.JOX_Type.Equals(type, StringComparison.OrdinalIgnoreCase) && obj.JOX_Job_REF == job && obj.JOX_Object_REF == _object)
				{
					if (stateEntry.State == System.Data.Entity.EntityState.Deleted)
					{
						return null;
					}
					return obj;
				}
			}
			return (ent.JOBOBJX.FirstOrDefault(r => r.JOX_Type.Equals(type, StringComparison.OrdinalIgnoreCase) && r.JOX_Job_REF == job && r.JOX_Object_REF == _object));
		}

		public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, String user, String workstation, int options)
		{
			return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, null);
		}

		public JobObjX()
		{
		}

		public JobObjX(JOBOBJX obj) : base(obj)
		{
		}

		public JobObjX(JOBOBJX[] obj) : base(obj)
		{

		}

		public JobObjX(Exception err) : base(err)
		{

		}

		public static JOBOBJX[] JOBOBJXS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
		{
			return GetObjects(ent, criteria, orderBy, skip, take);
		}
	}
}
