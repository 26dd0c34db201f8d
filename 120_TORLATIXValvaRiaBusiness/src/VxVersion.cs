/*
 * Wraps VXVERSION rows, with their version, date, type, creator and memo columns, in the
 * BaseObjects container. VXVERSIONS forwards criteria, order and paging to GetObjects.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using TORLATIX.ValvaRia.Data.EF;
using System.Data.Entity.Core.Objects;

namespace TORLATIX.ValvaRia.Business
{
	[Serializable, DataContract, DefaultProperty("Name")] 
	public sealed partial class VxVersion : BaseObjects<VxVersion, VXVERSION>
	{
		#region fields
		/// <summary>
		/// Column names for criteria and orderBy strings.
		/// </summary>
		public const string VX_PK = "VX_PK";
		public const string VX_VERSION = "VX_Version";
		public const string VX_DATE = "VX_Date";
		public const string VX_TYPE = "VX_Type";
		public const string VX_CREATOR = "VX_Creator";
		public const string VX_MEMO = "VX_Memo";
		public const string VX_TIMESTAMP = "VX_TimeStamp";
		#endregion

		#region constructors
		/// <summary>
		/// Returns a new ObjectState(true, 1) regardless of its arguments, leaving the context
		/// unchanged.
		/// </summary>
		public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = default(Guid?))
		{
			return new ObjectState(true, 1);
		}
		public VxVersion() : base() { }
		public VxVersion(VXVERSION obj) : base(obj) { }
		public VxVersion(VXVERSION[] obj) : base(obj) { }
		public VxVersion(System.Exception err) : base(err) { }
		/// <summary>
		/// Skip and take are forwarded unchanged, so what zero values mean is decided by
		/// GetObjects.
		/// </summary>
		public static VXVERSION[] VXVERSIONS(WCSYSEntities ent, string criteria, string orderBy, int skip, int take)
		{
			return VxVersion.GetObjects(ent, criteria, orderBy, skip, take);
		}
        #endregion
	}
}
