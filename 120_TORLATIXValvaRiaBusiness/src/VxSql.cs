/*
 * Wraps VXSQL rows in the BaseObjects container, keeping the column names as constants. VXSQLS is
 * a pass-through that hands criteria, order, skip and take to GetObjects.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using TORLATIX.ValvaRia.Data.EF;
using System.Data.Entity.Core.Objects;


namespace TORLATIX.ValvaRia.Business
{
	[Serializable, DataContract, DefaultProperty("Name")] 
	public sealed partial class VxSql : BaseObjects<VxSql, VXSQL>
	{
		#region fields
		/// <summary>
		/// Column names of VXSQL, for use in the criteria and orderBy strings passed to VXSQLS.
		/// </summary>
		public const string VX_PK = "VX_PK";
		public const string VX_TABLE_FK = "VX_Table_FK";
		public const string VX_CONFIG_FK = "VX_Config_FK";
		public const string VX_NAME = "VX_Name";
		public const string VX_DATE = "VX_Date";
		public const string VX_DESCRIPTION = "VX_Description";
		public const string VX_CREATIONORDER = "VX_CreationOrder";
		public const string VX_TYPE = "VX_Type";
		public const string VX_SQL = "VX_SQL";
		public const string VX_TIMESTAMP = "VX_TimeStamp";
		#endregion

		#region constructors
		public VxSql() : base() { }
		public VxSql(VXSQL obj) : base(obj) { }
		public VxSql(VXSQL[] obj) : base(obj) { }
		public VxSql(System.Exception err) : base(err) { }
		public static VXSQL[] VXSQLS(WCSYSEntities ent, string criteria, string orderBy, int skip, int take)
		{
			return VxSql.GetObjects(ent, criteria, orderBy, skip, take);
		}
        #endregion
	}
}
