/*
 * Wraps VXBUILD rows, each pairing a build number with a date, in the BaseObjects container. The
 * numbered constructor creates one new row keyed by a fresh Guid. FindByNumber looks in the
 * context's tracked entities before querying the store, and VXBUILDS passes criteria, order and
 * paging to GetObjects.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using TORLATIX.ValvaRia.Data.EF;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;

namespace TORLATIX.ValvaRia.Business
{
	[Serializable, DataContract, DefaultProperty("Name")] 
	public sealed partial class VxBuild : BaseObjects<VxBuild, VXBUILD>
	{
		#region fields
		public const string BLD_PK = "BLD_PK";
		public const string BLD_NUMBER = "BLD_Number";
		public const string BLD_DATE = "BLD_Date";
		public const string BLD_TIMESTAMP = "BLD_TimeStamp";
		#endregion

		#region constructors
		/// <summary>
		/// The entity key is created only after the row's fields are filled.
		/// </summary>
		public VxBuild(int number, DateTime date) : base(true)
		{
			m_object = new VXBUILD[1];
			m_object[0] = new VXBUILD();
			m_object[0].BLD_PK = System.Guid.NewGuid();
			m_object[0].BLD_Number = number;
			m_object[0].BLD_Date = date;
			CreateEntityKey();
			ObjectState = new ObjectState(true, 1);
		}
		public static VXBUILD FindByNumber(WCSYSEntities ent, int number)
		{
			// This works like SysDAT.FindByType: the first tracked row with this number wins, and
			// if that row is pending deletion the result is null.
			foreach (ObjectStateEntry entry in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where((r) => r.Entity.GetType().Equals(typeof(VXBUILD))))
			{
				var e = (VXBUILD)entry.Entity;
				if (e.BLD_Number == number)
				{
					if (entry.State == EntityState.Deleted)
						return null;
					return e;
				}
			}
			return ent.VXBUILD.FirstOrDefault((r) => r.BLD_Number == number);
		}
		public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = default(Guid?))
		{
			// Returns a new ObjectState(true, 1) without using its arguments or touching the
			// context.
			return new ObjectState(true, 1);
		}
		public VxBuild() : base() { }
		public VxBuild(VXBUILD obj) : base(obj) { }
		public VxBuild(VXBUILD[] obj) : base(obj) { }
		public VxBuild(System.Exception err) : base(err) { }
		public static VXBUILD[] VXBUILDS(WCSYSEntities ent, string criteria, string orderBy, int skip, int take)
		{
			return VxBuild.GetObjects(ent, criteria, orderBy, skip, take);
		}
        #endregion
	}
}
