/*
 * Wraps the JOBREPSTAT entity in the JobRepStatus business class, with its ten field names as
 * constants, and with constructors and a GetObjects wrapper that pass everything to BaseObjects.
 */
using System;
using System.ComponentModel;

using System.Linq.Expressions;
using System.Data.SqlClient;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
	[Serializable]
	[DataContract]
	[DefaultProperty("Name")]
	public sealed class JobRepStatus : BaseObjects<JobRepStatus, JOBREPSTAT>
	{
		#region Constants
		/// <summary>
		/// Each value is the entity field name; for example JRS_JOBREPPOS_FK holds
		/// "JRS_JobRepPos_FK".
		/// </summary>
		public const string JRS_PK = "JRS_PK";
		public const string JRS_JOBREPPOS_FK = "JRS_JobRepPos_FK";
		public const string JRS_STATUS = "JRS_Status";
		public const string JRS_DATE = "JRS_Date";
		public const string JRS_EDITOR = "JRS_Editor";
		public const string JRS_MEMO = "JRS_Memo";
		public const string JRS_SORTORDER = "JRS_SortOrder";
		public const string JRS_SYSDATA = "JRS_SysData";
		public const string JRS_DELETED = "JRS_Deleted";
		public const string JRS_TIMESTAMP = "JRS_TimeStamp";
		#endregion

		#region Constructors
		/// <summary>
		/// Each constructor only hands its argument to the base class.
		/// </summary>
		public JobRepStatus() : base() { }
		public JobRepStatus(JOBREPSTAT obj) : base(obj) { }
		public JobRepStatus(JOBREPSTAT[] obj) : base(obj) { }
		public JobRepStatus(System.Exception err) : base(err) { }
		#endregion

		#region Public Static Methods
		/// <summary>
		/// Forwards criteria, ordering and paging unchanged to the inherited GetObjects and returns
		/// JOBREPSTAT entities, not JobRepStatus wrappers.
		/// </summary>
		public static JOBREPSTAT[] JOBREPSTATS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
		{ return GetObjects(ent, criteria, orderBy, skip, take); }
		#endregion
	}
}
