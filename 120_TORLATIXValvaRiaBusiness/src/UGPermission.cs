/*
 * Gives UGROUP_PERMISSION rows a business wrapper built on BaseObjects. The constants name the
 * row's columns for criteria strings, the constructors pass a row, a row array or an exception to
 * the base, and UGROUP_PERMISSIONS loads rows through the base GetObjects.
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
	#region UGROUP_PERMISSION

	[Serializable]
	[DataContract]
	[DefaultProperty("Name")]
	public sealed class UGPermission : BaseObjects<UGPermission, UGROUP_PERMISSION>
	{
		#region constants

		/// <summary>
		/// Column names of UGROUP_PERMISSION, for use inside the criteria and orderBy strings that
		/// UGROUP_PERMISSIONS accepts.
		/// </summary>
		public const string UGP_PK = "UGP_PK";
		public const string UGP_USERGROUP_FK = "UGP_UserGroup_FK";
		public const string UGP_KEYTYPE = "UGP_KeyType";
		public const string UGP_VALUE = "UGP_Value";
		public const string UGP_SORTORDER = "UGP_SortOrder";
		public const string UGP_SYSDATA = "UGP_SysData";
		public const string UGP_DELETED = "UGP_Deleted";
		public const string UGP_TIMESTAMP = "UGP_TimeStamp";

		#endregion

		#region constructors

		public UGPermission()
		{
		}

		public UGPermission(UGROUP_PERMISSION obj) : base(obj)
		{
		}

		public UGPermission(UGROUP_PERMISSION[] obj) : base(obj)
		{
		}

		public UGPermission(Exception err) : base(err)
		{
		}

		#endregion

		#region static methods

		/// <summary>
		/// criteria, orderBy, skip and take go to GetObjects unchanged; filters in this document
		/// name columns through the T0 alias.
		/// </summary>
		public static UGROUP_PERMISSION[] UGROUP_PERMISSIONS(WCSYSEntities ent, string criteria, string orderBy, int skip, int take)
		{
			return BaseObjects<UGPermission, UGROUP_PERMISSION>.GetObjects(ent, criteria, orderBy, skip, take);
		}

		#endregion
	}

	#endregion
}
