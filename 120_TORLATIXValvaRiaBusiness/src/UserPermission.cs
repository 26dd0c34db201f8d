/*
 * Gives USER_PERMISSION rows a business wrapper built on BaseObjects. The constants name the row's
 * columns for criteria strings, the constructors pass a row, a row array or an exception to the
 * base, and USER_PERMISSIONS loads rows through the base GetObjects.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.ComponentModel;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
	#region USER_PERMISSION

	[Serializable]
	[DataContract]
	[DefaultProperty("Name")]
	public sealed class UserPermission : BaseObjects<UserPermission, USER_PERMISSION>
	{
		#region constants

		/// <summary>
		/// Column names of USER_PERMISSION, for use inside the criteria and orderBy strings that
		/// USER_PERMISSIONS accepts.
		/// </summary>
		public const string USERP_PK = "USERP_PK";
		public const string USERP_USER_FK = "USERP_User_FK";
		public const string USERP_KEYTYPE = "USERP_KeyType";
		public const string USERP_VALUE = "USERP_Value";
		public const string USERP_SORTORDER = "USERP_SortOrder";
		public const string USERP_SYSDATA = "USERP_SysData";
		public const string USERP_DELETED = "USERP_Deleted";
		public const string USERP_TIMESTAMP = "USERP_TimeStamp";

		#endregion

		#region constructors

		public UserPermission()
		{
		}

		public UserPermission(USER_PERMISSION obj) : base(obj)
		{
		}

		public UserPermission(USER_PERMISSION[] obj) : base(obj)
		{
		}

		public UserPermission(Exception err) : base(err)
		{
		}

		#endregion

		#region static methods

		/// <summary>
		/// criteria, orderBy, skip and take go to GetObjects unchanged; filters in this document
		/// name columns through the T0 alias.
		/// </summary>
		public static USER_PERMISSION[] USER_PERMISSIONS(WCSYSEntities ent, string criteria, string orderBy, int skip, int take)
		{
			return BaseObjects<UserPermission, USER_PERMISSION>.GetObjects(ent, criteria, orderBy, skip, take);
		}

		#endregion
	}

	#endregion
}
