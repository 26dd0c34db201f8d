/*
 * Wraps USER entity rows as business objects and finds users in several ways. USERSToLevel and
 * USERSNoAdmins take a WCSYSEntities context, load enabled groups and enabled users, join them on
 * the group key and sort by user key. FindByKey and FindByUserGroupAndKey check the context's
 * tracked entities before they query the database. Instance methods reach related records only
 * through the base OnSelectCallBack, OnNewCallBack and OnFindCallBack hooks, building criteria
 * strings that filter on this user's primary key; the select and new helpers return null when
 * their hook is not set. The cached m_userGroup feeds UserLevel and is kept apart from the group
 * key stored in the row.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.ComponentModel;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
	#region USER

	[Serializable]
	[DataContract]
	[DefaultProperty("Name")]
	public sealed class User : BaseObjects<User, USER>
	{
		#region constants

		/// <summary>
		/// Ready-made orderBy strings that use the T0 alias, as the criteria strings in this class
		/// do.
		/// </summary>
		public static class SortOrderBy
		{
			public const string Default = "T0.USER_SortOrder";
			public const string Name = "T0.USER_Key";
			public const string Description = "T0.USER_Description";
		}
		/// <summary>
		/// Column names of USER, for building criteria and orderBy strings.
		/// </summary>
		public const string USER_PK = "USER_PK";
		public const string USER_USERGROUP_FK = "USER_UserGroup_FK";
		public const string USER_KEY = "USER_Key";
		public const string USER_FULLNAME = "USER_FullName";
		public const string USER_DESCRIPTION = "USER_Description";
		public const string USER_PASSWORD = "USER_Password";
		public const string USER_LANGUAGE = "USER_Language";
		public const string USER_PICTUREFILE = "USER_PictureFile";
		public const string USER_PICTUREIMAGE = "USER_PictureImage";
		public const string USER_ISSYSTEM = "USER_IsSystem";
		public const string USER_DISABLED = "USER_Disabled";
		public const string USER_WEBACCESS = "USER_WebAccess";
		public const string USER_LANG_REF = "USER_Lang_REF";
		public const string USER_SORTORDER = "USER_SortOrder";
		public const string USER_SYSDATA = "USER_SysData";
		public const string USER_DELETED = "USER_Deleted";
		public const string USER_TIMESTAMP = "USER_TimeStamp";
		#endregion

		#region members

		/// <summary>
		/// Cached group object read by UserGroup and UserLevel; SetUserGroup writes only the row's
		/// foreign key and leaves this field unchanged.
		/// </summary>
		private UserGroup m_userGroup;

        public UserGroup UserGroup
		{
				get { return m_userGroup; }
				set { m_userGroup = value; }
		}
   
        

        
        /// <summary>
        /// Returns the row's USER_Key, or null when no row is loaded.
        /// </summary>
        [ReadOnly(true)]
		public string UserName
		{
			get
			{
				if (Data != null)
				{
					return Data.USER_Key;
				}
				else
					return null;
			}
			// The empty setter discards any assignment, so the name can only change through
			// Data.USER_Key.
			set { }
		}

		/// <summary>
		/// Level of the cached group; it falls back to 1 when no group is cached or the group has
		/// no row.
		/// </summary>
		[ReadOnly(true)]
		public int UserLevel
		{
			get
			{
				if (m_userGroup == null)
					return 1;

				if (m_userGroup.Data == null)
					return 1;

				// UG_Level is converted through CoreLib.ToInt, with 0 passed as its second
				// argument.
				return CoreLib.ToInt(m_userGroup.Data.UG_Level, 0);
			}
			set { }
		}

		#region ProjectFolders

		[ReadOnly(true)]
		public static USER Empty { get { return new USER() { USER_PK = Guid.Empty, USER_Key = "<none>" }; } }

		#endregion

		#endregion

		#region methods

		/// <summary>
		/// Builds a new, unsaved user holding a single row with a fresh Guid key; base(true) is
		/// used instead of the row constructors.
		/// </summary>
		public User(string key = "New User", string password = null, string description = null)
			: base(true)
		{
			m_object = new USER[1];

			m_object[0] = new USER();

			m_object[0].USER_PK = Guid.NewGuid();
			m_object[0].USER_Key = key;
			m_object[0].USER_Password = password;
			m_object[0].USER_Description = description;

			// Runs after USER_PK is assigned, so it sees the new Guid.
			CreateEntityKey();

			ObjectState = new ObjectState(true, 1);
		}

		/// <summary>
		/// Get only USERS whitch level is higher or same as requared parameter
		/// </summary>
		/// <param name="level">minimum level you want see in Users listbox</param>
		/// <param name="ent">Entity Framework DataBase connection</param>
		/// <param name="emptyItem">to indicate an empty item - usefull for comboBox items</param>
		/// <returns></returns>
		public static USER[] USERSToLevel(WCSYSEntities ent, int level, bool emptyItem = false)
		{
			//first get the users groups
			UGROUP[] usersGroups = null;
			// The sign of level picks the direction: level -5 gives groups with UG_Level <= 5, and
			// level 5 gives groups with UG_Level >= 5; disabled groups are left out either way.
			if (level < 0)
				usersGroups = UserGroup.UGROUPS(ent, "(T0.UG_Level <= " + (-level).ToString() + ") AND (T0.UG_Disabled = false)", null, 0, 0);
			else
				usersGroups = UserGroup.UGROUPS(ent, "(T0.UG_Level >= " + level.ToString() + ") AND (T0.UG_Disabled = false)", null, 0, 0);

			// All enabled users are loaded; the join below then keeps only those whose group FK
			// matches one of the selected groups.
			USER[] users = User.USERS(ent, "(T0.USER_Disabled = false)", null, 0, 0);

			// The placeholder is put ahead of the sorted list, so it stays first whatever its key.
			if (emptyItem)
			{
				return Enumerable.Repeat<USER>(Empty, 1)
				.Concat(
					usersGroups
					.Join(
					users,
					ug => ug.UG_PK,
					u => u.USER_UserGroup_FK,
					(ug, u) => new { ug, u }
					)
					.OrderBy(c => c.u.USER_Key)
					.Select(c => c.u)
				)
				.ToArray();
			}
			else
			{
				return usersGroups
				.Join(
				users,
				ug => ug.UG_PK,
				u => u.USER_UserGroup_FK,
				(ug, u) => new { ug, u }
				)
				.OrderBy(c => c.u.USER_Key)
				.Select(c => c.u)
				.ToArray();
			}
		}

		/// <summary>
		/// Same join and sort as USERSToLevel, but with a fixed group filter of UG_Level below 9.
		/// </summary>
		public static USER[] USERSNoAdmins(WCSYSEntities ent, bool emptyItem = false)
		{
			//first get the users groups
			UGROUP[] usersGroups = UserGroup.UGROUPS(ent, "(T0.UG_Level < " + 9.ToString() + ") AND (T0.UG_Disabled = false)", null, 0, 0);

			USER[] users = User.USERS(ent, "(T0.USER_Disabled = false)", null, 0, 0);

			if (emptyItem)
			{
				return Enumerable.Repeat<USER>(Empty, 1)
				.Concat(
					usersGroups
					.Join(
					users,
					ug => ug.UG_PK,
					u => u.USER_UserGroup_FK,
					(ug, u) => new { ug, u }
					)
					.OrderBy(c => c.u.USER_Key)
					.Select(c => c.u)
				)
				.ToArray();
			}
			else
			{
				return usersGroups
				.Join(
				users,
				ug => ug.UG_PK,
				u => u.USER_UserGroup_FK,
				(ug, u) => new { ug, u }
				)
				.OrderBy(c => c.u.USER_Key)
				.Select(c => c.u)
				.ToArray();
			}
		}

		/// <summary>
		/// Looks first at USER entities tracked by the context in any state, so a user that was
		/// added or changed but not yet saved is still found. A tracked match in the Deleted state
		/// gives null even while the row still exists in the database.
		/// </summary>
		public static USER FindByKey(WCSYSEntities ent, string key)
		{
			USER item;

			foreach (ObjectStateEntry change in
				ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted)
				.Where(r => r.Entity.GetType().Equals(typeof(USER))))
			{
				item = (USER)change.Entity;

				if (item.USER_Key == key)
				{
					if (change.State == EntityState.Deleted)
						return null;
					else
						return item;
				}
			}

			// Only when no tracked entity has the key is the database queried; it returns null
			// when nothing matches.
			return ent.USER.FirstOrDefault(r => r.USER_Key == key);
		}

		/// <summary>
		/// Same lookup as FindByKey, but a match must have both the group FK and the key.
		/// </summary>
		public static USER FindByUserGroupAndKey(WCSYSEntities ent, Guid userGroup, string key)
		{
			USER item;

			foreach (ObjectStateEntry change in
								ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted)
				.Where(r => r.Entity.GetType().Equals(typeof(USER))))
			{
				item = (USER)change.Entity;

				if ((item.USER_UserGroup_FK == userGroup) && (item.USER_Key == key))
				{
					if (change.State == EntityState.Deleted)
					{
						return null;
					}
					else
						return item;
				}
			}

			return ent.USER.FirstOrDefault(r => (r.USER_UserGroup_FK == userGroup) && (r.USER_Key == key));
		}

		#region ProjectUX

		/// <summary>
		/// options of 0 or 1 go to DeleteUndo; any larger value goes to plain Delete.
		/// </summary>
		public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
		{
			if (options > 1) //delete WITHOUT undo
			{
				return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
			}
			else
			{
				return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
			}
		}

		#endregion

		#region ProjectDir

		/// <summary>
		/// Loads this user's ProjectUX link rows, then selects the ProjectDir rows they point to.
		/// Example: criteria "X" with two links yields "(X) AND ((T0.PDIR_PK = GUID 'a') OR
		/// (T0.PDIR_PK = GUID 'b') )".
		/// </summary>
		public PROJDIR[] PROJDIRS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
		{
			if (OnSelectCallBack != null)
			{
				//load object from database and append criteria from local client

				PROJUX[] dirs = (PROJUX[])OnSelectCallBack(typeof(ProjectUX), "(T0.PUX_User_FK = GUID '" + this.PrimaryKey.ToString() + "')", "", 0, 0);

				// When the user has no links, the method falls through and returns null rather
				// than an empty array.
				if (dirs.Length > 0)
				{
					// With caller criteria, an opening bracket is left unclosed so that the OR
					// list can be grouped inside it; the bracket is closed below.
					string crit = string.IsNullOrEmpty(criteria) ? "" : "(" + criteria + ") AND (";

					foreach (PROJUX dir in dirs)
					{
						crit += "(T0.PDIR_PK = GUID '" + dir.PUX_ProjectDir_FK.ToString() + "') OR ";
					}

					// Cuts the trailing "OR " that the loop leaves after the last term.
					if (crit != "")
						crit = crit.Substring(0, crit.Length - 3);

					// Closes the bracket opened above, but only when caller criteria were given.
					if (!string.IsNullOrEmpty(criteria))
						crit += ")";

					return (PROJDIR[])OnSelectCallBack(typeof(ProjectDir), crit, orderBy, skip, take);
				}
			}

			return null;
		}

		/// <summary>
		/// Returns null unless a new-object hook is set and projDir is valid; the hook receives the
		/// directory key and then this user's key.
		/// </summary>
		public ProjectUX AddProjectDir(ProjectDir projDir)
		{
			if ((OnNewCallBack != null) && IsValid(projDir))
			{
				return (ProjectUX)OnNewCallBack(typeof(ProjectUX), "", projDir.PrimaryKey, this.PrimaryKey, true);
			}

			return null;
		}

		#endregion

		#region MetaDir

		/// <summary>
		/// Same scheme as PROJDIRS, with MetaUX links selecting MetaDir rows through MDIR_PK.
		/// </summary>
		public METADIR[] METADIRS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
		{
			if (OnSelectCallBack != null)
			{
				//load user metadirs
				METAUX[] dirs = (METAUX[])OnSelectCallBack(typeof(MetaUX), "(T0.MUX_User_FK = GUID '" + this.PrimaryKey.ToString() + "')", "", 0, 0);

				if (dirs.Length > 0)
				{
					string crit = string.IsNullOrEmpty(criteria) ? "" : "(" + criteria + ") AND (";

					foreach (METAUX dir in dirs)
					{
						crit += "(T0.MDIR_PK = GUID '" + dir.MUX_MetaDir_FK.ToString() + "') OR ";
					}

					if (crit != "")
						crit = crit.Substring(0, crit.Length - 3);


					if (!string.IsNullOrEmpty(criteria))
						crit += ")";

					return (METADIR[])OnSelectCallBack(typeof(MetaDir), crit, orderBy, skip, take);
				}
			}

			return null;
		}

		public MetaUX AddMetaDir(MetaDir metaDir)
		{
			if ((OnNewCallBack != null) && IsValid(metaDir))
			{
				return (MetaUX)OnNewCallBack(typeof(MetaUX), "", metaDir.PrimaryKey, this.PrimaryKey, true);
			}

			return null;
		}

		#endregion

		#region CatalogDir

		/// <summary>
		/// Same scheme as PROJDIRS, with CatalogUX links selecting CatalogDir rows through CDIR_PK.
		/// </summary>
		public CATDIR[] CATDIRS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
		{
			if (OnSelectCallBack != null)
			{
				CATUX[] dirs = (CATUX[])OnSelectCallBack(typeof(CatalogUX), "(T0.CUX_User_FK = GUID '" + this.PrimaryKey.ToString() + "')", "", 0, 0);

				if (dirs.Length > 0)
				{
					string crit = string.IsNullOrEmpty(criteria) ? "" : "(" + criteria + ") AND (";

					foreach (CATUX dir in dirs)
					{
						crit += "(T0.CDIR_PK = GUID '" + dir.CUX_CatalogDir_FK.ToString() + "') OR ";
					}

					if (crit != "")
						crit = crit.Substring(0, crit.Length - 3);

					if (!string.IsNullOrEmpty(criteria))
						crit += ")";

					return (CATDIR[])OnSelectCallBack(typeof(CatalogDir), crit, orderBy, skip, take);
				}
			}

			return null;
		}

		public CatalogUX AddCatalogDir(CatalogDir catDir)
		{
			if ((OnNewCallBack != null) && IsValid(catDir))
			{
				return (CatalogUX)OnNewCallBack(typeof(CatalogUX), "", catDir.PrimaryKey, this.PrimaryKey, true);
			}

			return null;
		}
		#endregion

		#region HostDir

		/// <summary>
		/// Same scheme as PROJDIRS, with HostUX links selecting HostDir rows through HDIR_PK.
		/// </summary>
		public HOSTDIR[] HOSTDIRS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
		{
			if (OnSelectCallBack != null)
			{
				//load user hostdirs
				HOSTUX[] dirs = (HOSTUX[])OnSelectCallBack(typeof(HostUX), "(T0.HUX_User_FK = GUID '" + this.PrimaryKey.ToString() + "')", "", 0, 0);

				if (dirs.Length > 0)
				{
					string crit = string.IsNullOrEmpty(criteria) ? "" : "(" + criteria + ") AND (";

					foreach (HOSTUX dir in dirs)
					{
						crit += "(T0.HDIR_PK = GUID '" + dir.HUX_HostDir_FK.ToString() + "') OR ";
					}

					if (crit != "")
						crit = crit.Substring(0, crit.Length - 3);


					if (!string.IsNullOrEmpty(criteria))
						crit += ")";

					return (HOSTDIR[])OnSelectCallBack(typeof(HostDir), crit, orderBy, skip, take);
				}
			}

			return null;
		}

		public HostUX AddHostDir(HostDir hostDir)
		{
			if ((OnNewCallBack != null) && IsValid(hostDir))
			{
				return (HostUX)OnNewCallBack(typeof(HostUX), "", hostDir.PrimaryKey, this.PrimaryKey, true);
			}

			return null;
		}
		#endregion

		#region UserGroup

		/// <summary>
		/// Looks up the group named by the row's foreign key through OnFindCallBack. The result is
		/// returned only when its Deleted value is null; otherwise the method gives null.
		/// </summary>
		public UserGroup GetUserGroup()
		{
			if (IsValid(this))
			{
				// The group FK has to be set: if it is null, .Value throws
				// InvalidOperationException.
				Guid? ugkey = this.Data.USER_UserGroup_FK;

				BaseObjects obj = OnFindCallBack(typeof(UserGroup), ugkey.Value);

				if (obj.Deleted == null)
					return (UserGroup)obj;
			}

			return null;
		}

		/// <summary>
		/// Only sets the row's foreign key, and only when both objects are valid; the cached
		/// UserGroup property is not touched.
		/// </summary>
		public void SetUserGroup(UserGroup obj)
		{
			if (IsValid(this) && IsValid(obj))
			{
				this.Data.USER_UserGroup_FK = obj.PrimaryKey;
			}
		}

		#endregion

		#region Initialize

		public INI[] INIS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
		{
			if (OnSelectCallBack != null)
			{
				// The caller's criteria are bracketed and ANDed with the filter for this user.
				if (!string.IsNullOrEmpty(criteria))
					criteria = "(" + criteria + ") AND ";

				// When criteria is null or empty, only the user filter remains; appending to a
				// null string gives just the filter.
				criteria += "(T0.INI_User_FK = GUID '" + this.PrimaryKey.ToString() + "')";


				return (INI[])OnSelectCallBack(typeof(Initialize), criteria, orderBy, skip, take);
			}

			return null;
		}

		/// <summary>
		/// The new Initialize is returned even when it is not valid; only a valid one gets
		/// INI_Program_FK set to this user's key.
		/// </summary>
		public Initialize NewInitialize(string section = "New Section", string key = "New Section Key", bool seekFirst = false)
		{
			if (OnNewCallBack != null)
			{

				Initialize ini = (Initialize)OnNewCallBack(typeof(Initialize), "", section, key, null, this.PrimaryKey, seekFirst);

				if (BaseObjects.IsValid(ini))
				{
					ini.Data.INI_Program_FK = this.PrimaryKey;
				}

				return ini;
			}

			return null;
		}

		#endregion

		#region Language

		/// <summary>
		/// Builds its criteria the same way INIS does, but filters on LANG_User_FK.
		/// </summary>
		public LANG[] LANGS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
		{
			if (OnSelectCallBack != null)
			{
				if (!string.IsNullOrEmpty(criteria))
					criteria = "(" + criteria + ") AND ";

				criteria += "(T0.LANG_User_FK = GUID '" + this.PrimaryKey.ToString() + "')";


				return (LANG[])OnSelectCallBack(typeof(Language), criteria, orderBy, skip, take);
			}

			return null;
		}

		/// <summary>
		/// Works like NewInitialize: a valid result gets LANG_Program_FK set to this user's key.
		/// </summary>
		public Language NewLanguage(string langType = "UKN", string section = "New Language Section", string key = "New Language Section Key", bool seekFirst = false)
		{
			if (OnNewCallBack != null)
			{

				Language lang = (Language)OnNewCallBack(typeof(Language), "", langType, section, key, null, this.PrimaryKey, seekFirst);

				if (BaseObjects.IsValid(lang))
				{
					lang.Data.LANG_Program_FK = this.PrimaryKey;
				}

				return lang;
			}

			return null;
		}

		#endregion

		#region constructors

		public User()
		{
		}

		public User(USER obj)
			: base(obj)
		{
		}

		public User(USER[] obj)
			: base(obj)
		{
		}

		public User(Exception err)
			: base(err)
		{
		}

		#endregion

		#endregion

		#region static methods

		/// <summary>
		/// Passes all its arguments unchanged to the base GetObjects; USERSToLevel and
		/// USERSNoAdmins call it with an enabled-user filter.
		/// </summary>
		public static USER[] USERS(WCSYSEntities ent, string criteria, string orderBy, int skip, int take)
		{
			return BaseObjects<User, USER>.GetObjects(ent, criteria, orderBy, skip, take);
		}

		#endregion
	}

	#endregion
}
