/*
 * Wraps CATDIR entities in a business object whose single-element m_object array holds the row
 * being worked on. The static Find methods take a WCSYSEntities context and scan the entities its
 * ObjectStateManager already tracks before querying the database, so unsaved additions and pending
 * deletions take precedence over stored rows. Instance methods that reach other objects go through
 * the OnSelectCallBack, OnNewCallBack and OnFindCallBack delegates and return null when the
 * delegate they need is not set. Query filters and sort orders are built as text, using column
 * names from the constants below with the T0. alias.
 */
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Data.Entity.Core.Objects;
using System.Data.Entity;

namespace TORLATIX.ValvaRia.Business
{
	[DataContract, DefaultProperty("Name")]
	[Serializable()]
	public sealed class CatalogDir : BaseObjects<CatalogDir, CATDIR>
	{
		#region Constants

		/// <summary>
		/// Column names of CATDIR, joined with the T0. alias to build criteria and orderBy strings
		/// such as those in SortOrderBy.
		/// </summary>
		public const string CDIR_PK = "CDIR_PK";
		public const string CDIR_MANDATOR_FK = "CDIR_Mandator_FK";
		public const string CDIR_KEY = "CDIR_Key";
		public const string CDIR_BASETYPE = "CDIR_BaseType";
		public const string CDIR_CUSTOMTYPE = "CDIR_CustomType";
		public const string CDIR_COUNTRY = "CDIR_Country";
		public const string CDIR_LANGUAGE = "CDIR_Language";
		public const string CDIR_OBJECTTYPE = "CDIR_ObjectType";
		public const string CDIR_VERSION = "CDIR_Version";
		public const string CDIR_DESCRIPTION = "CDIR_Description";
		public const string CDIR_INSTALLED = "CDIR_Installed";
		public const string CDIR_VISIBLE = "CDIR_Visible";
		public const string CDIR_WEBVISIBLE = "CDIR_WebVisible";
		public const string CDIR_SHOWINSIDEBAR = "CDIR_ShowInSidebar";
		public const string CDIR_USAGE = "CDIR_Usage";
		public const string CDIR_STATUS = "CDIR_Status";
		public const string CDIR_OWNER = "CDIR_Owner";
		public const string CDIR_WORKSTATION_ID = "CDIR_Workstation_ID";
		public const string CDIR_DATABASETYPE = "CDIR_DatabaseType";
		public const string CDIR_AUTHENTICATION = "CDIR_Authentication";
		public const string CDIR_SERVERORPATH = "CDIR_ServerOrPath";
		public const string CDIR_PORT = "CDIR_Port";
		public const string CDIR_SERVICE = "CDIR_Service";
		public const string CDIR_DATABASE = "CDIR_Database";
		public const string CDIR_DATABASEOPTION = "CDIR_DatabaseOption";
		public const string CDIR_USER = "CDIR_User";
		public const string CDIR_PASSWORD = "CDIR_Password";
		public const string CDIR_ENCRYPTED = "CDIR_Encrypted";
		public const string CDIR_HOSTDIR_REF = "CDIR_HostDir_REF";
		public const string CDIR_ALTDATABASETYPE = "CDIR_AltDatabaseType";
		public const string CDIR_ALTAUTHENTICATION = "CDIR_AltAuthentication";
		public const string CDIR_ALTSERVERORPATH = "CDIR_AltServerOrPath";
		public const string CDIR_ALTPORT = "CDIR_AltPort";
		public const string CDIR_ALTSERVICE = "CDIR_AltService";
		public const string CDIR_ALTDATABASE = "CDIR_AltDatabase";
		public const string CDIR_ALTDATABASEOPTION = "CDIR_AltDatabaseOption";
		public const string CDIR_ALTUSER = "CDIR_AltUser";
		public const string CDIR_ALTPASSWORD = "CDIR_AltPassword";
		public const string CDIR_ALTENCRYPTED = "CDIR_AltEncrypted";
		public const string CDIR_ALTHOSTDIR_REF = "CDIR_AltHostDir_REF";
		public const string CDIR_PROFILE_REF = "CDIR_Profile_REF";
		public const string CDIR_GUID_REF = "CDIR_GUID_REF";
		public const string CDIR_ORDINAL_ID = "CDIR_Ordinal_ID";
		public const string CDIR_CREATIONDATE = "CDIR_CreationDate";
		public const string CDIR_LASTDATE = "CDIR_LastDate";
		public const string CDIR_LASTUSED = "CDIR_LastUsed";
		public const string CDIR_LASTUSEDBY = "CDIR_LastUsedBy";
		public const string CDIR_LASTPROCESS = "CDIR_LastProcess";
		public const string CDIR_LANG_REF = "CDIR_Lang_REF";
		public const string CDIR_SORTORDER = "CDIR_SortOrder";
		public const string CDIR_SYSDATA = "CDIR_SysData";
		public const string CDIR_DELETED = "CDIR_Deleted";
		public const string CDIR_TIMESTAMP = "CDIR_TimeStamp";

		public const string V_CDIR_DATASOURCE = "V_CDIR_DataSource";
		public const string V_CDIR_ALTDATASOURCE = "V_CDIR_AltDataSource";

		#endregion

		#region Common

		[ReadOnly(true)]
		public static CATDIR Empty
		{
			get
			{
				return new CATDIR { CDIR_PK = Guid.Empty, CDIR_Key = "<none>" };
			}
		}

		/// <summary>
		/// Passes through to the inherited Object property so that the value takes part in
		/// data-contract serialization through [DataMember].
		/// </summary>
		[DataMember]
		public object[] MiscData
		{
			get
			{
				return Object;
			}
			set
			{
				Object = value;
			}
		}

		/// <summary>
		/// Ready-made orderBy strings for CATDIRS. For example, NameType yields "T0.CDIR_Key,
		/// T0.CDIR_BaseType".
		/// </summary>
		public static class SortOrderBy
		{
			public const string Default = "T0." + CatalogDir.CDIR_SORTORDER;
			public const string NameType = "T0." + CatalogDir.CDIR_KEY + ", T0." + CatalogDir.CDIR_BASETYPE;
			public const string TypeName = "T0." + CatalogDir.CDIR_BASETYPE + ", T0." + CatalogDir.CDIR_KEY;
		}

		/// <summary>
		/// Creates a new, unsaved row with a fresh Guid primary key. CreateEntityKey runs only
		/// after every field is set, and ObjectState(true, 1) then marks the object as new with one
		/// row.
		/// </summary>
		public CatalogDir(string baseType = "Base Type", string customType = "Custom Type", string country = "UKN", string language = "UKN", string objectType = "UKN", string key = null)
			: base(true)
		{
			m_object = new CATDIR[1];
			m_object[0] = new CATDIR();
			m_object[0].CDIR_PK = Guid.NewGuid();
			m_object[0].CDIR_BaseType = baseType;
			m_object[0].CDIR_CustomType = customType;
			m_object[0].CDIR_Country = country;
			m_object[0].CDIR_Language = language;
			m_object[0].CDIR_ObjectType = objectType;
			// When no key is given, one is composed from the five type fields. With all defaults
			// the key becomes "Base Type_Custom Type_UKN_UKN_UKN".
			if (string.IsNullOrEmpty(key))
			{
				m_object[0].CDIR_Key = baseType + '_' + customType + '_' + country + '_' + language + '_' + objectType;
			}
			else
			{
				m_object[0].CDIR_Key = key;
			}
			CreateEntityKey();
			ObjectState = new ObjectState(true, 1);
		}

		/// <summary>
		/// Runs the same query as CATDIRS. When emptyItem is true, a new Empty placeholder is put
		/// in front, so the array has one more element than the query returned.
		/// </summary>
		public static CATDIR[] CATDIRSSpecial(WCSYSEntities ent, string criteria, string orderBy, int skip, int take, bool emptyItem = false)
		{
			if (emptyItem)
			{
				return Enumerable.Repeat(CatalogDir.Empty, 1).Concat(CATDIRS(ent, criteria, orderBy, skip, take)).ToArray();
			}
			else
			{
				return CATDIRS(ent, criteria, orderBy, skip, take);
			}
		}

		/// <summary>
		/// Loads every row that matches criteria. Users whose UserLevel is 9 get all of them. Other
		/// users get only the rows flagged visible plus the rows linked to them by a CATUX record.
		/// Note that orderBy comes before criteria here, the reverse of CATDIRS.
		/// </summary>
		public static CATDIR[] CATDIRSByUser(WCSYSEntities ent, User user, string orderBy, string criteria)
		{
			CATDIR[] cds = CATDIRS(ent, criteria, orderBy, 0, 0);
			if (user.UserLevel != 9)
			{
				CATUX[] cuxs = CatalogUX.CATUXS(ent, "T0." + CatalogUX.CUX_USER_FK + " = GUID '" + user.PrimaryKey.ToString() + "'", null, 0, 0);
				// A row passes if CDIR_Visible equals true or if its primary key is among the
				// user's CUX_CatalogDir_FK values.
				return cds.Where(r1 => (r1.CDIR_Visible == true) || cuxs.Select(r2 => r2.CUX_CatalogDir_FK).Contains(r1.CDIR_PK)).ToArray();
			}
			return cds;
		}

		/// <summary>
		/// Returns the distinct CDIR_BaseType values of all CATDIR rows, sorted by value. With
		/// emptyItem, an empty string is put in front.
		/// </summary>
		public static string[] CatalogBaseTypes(WCSYSEntities ent, string criteria, string orderBy, int skip, int take, bool emptyItem = false)
		{
			if (emptyItem)
			{
				return Enumerable.Repeat("", 1).Concat(from r in ent.CATDIR group r by r.CDIR_BaseType into g orderby g.Key select g.Key).ToArray();
			}
			else
			{
				return (from r in ent.CATDIR group r by r.CDIR_BaseType into g orderby g.Key select g.Key).ToArray();
			}
		}

		/// <summary>
		/// Looks up a key case-insensitively, checking tracked entities in every state first. A
		/// tracked match in the Deleted state returns null rather than falling through to the
		/// database, so a row whose deletion is pending is not found.
		/// </summary>
		public static CATDIR FindByKey(WCSYSEntities ent, string key)
		{
			if (string.IsNullOrEmpty(key))
			{
				return null;
			}
			foreach (ObjectStateEntry item in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(CATDIR))))
			{
				var tmp = (CATDIR)item.Entity;
				if (key.Equals(tmp.CDIR_Key, StringComparison.OrdinalIgnoreCase))
				{
					return item.State == EntityState.Deleted ? null : tmp;
				}
			}
			return ent.CATDIR.FirstOrDefault(r => r.CDIR_Key.Equals(key, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// Works like FindByKey, but when a version is given, both tracked and stored rows must
		/// also match CDIR_Version case-insensitively. An empty version means the key alone
		/// decides.
		/// </summary>
		public static CATDIR FindByKeyAndOrTypeAndOrVersion(WCSYSEntities ent, string key, string type, string version)
		{
			if (string.IsNullOrEmpty(key))
			{
				return null;
			}
			foreach (ObjectStateEntry item in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(CATDIR))))
			{
				var tmp = (CATDIR)item.Entity;
				if (key.Equals(tmp.CDIR_Key, StringComparison.OrdinalIgnoreCase))
				{
					// A tracked row with the right key but a different version is passed over, and
					// the search continues with later entries and then the database.
					if (string.IsNullOrEmpty(version) || version.Equals(tmp.CDIR_Version, StringComparison.OrdinalIgnoreCase))
					{
						return item.State == EntityState.Deleted ? null : tmp;
					}
				}
			}
			return string.IsNullOrEmpty(version) ? ent.CATDIR.FirstOrDefault(r => r.CDIR_Key.Equals(key, StringComparison.OrdinalIgnoreCase)) : ent.CATDIR.FirstOrDefault(r => r.CDIR_Key.Equals(key, StringComparison.OrdinalIgnoreCase) && r.CDIR_Version.Equals(version, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// Matches all five type fields together, each compared case-insensitively. If any of them
		/// is null or empty, it returns null without searching. Tracked Deleted matches return
		/// null, as in FindByKey.
		/// </summary>
		public static CATDIR FindByCatalog(WCSYSEntities ent, string baseType, string custType, string country, string language, string objType)
		{
			if (string.IsNullOrEmpty(baseType) || string.IsNullOrEmpty(custType) || string.IsNullOrEmpty(country) || string.IsNullOrEmpty(language) || string.IsNullOrEmpty(objType))
			{
				return null;
			}
			foreach (ObjectStateEntry item in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(CATDIR))))
			{
				var tmp = (CATDIR)item.Entity;
				if (baseType.Equals(tmp.CDIR_BaseType, StringComparison.OrdinalIgnoreCase) && custType.Equals(tmp.CDIR_CustomType, StringComparison.OrdinalIgnoreCase) && country.Equals(tmp.CDIR_Country, StringComparison.OrdinalIgnoreCase) && language.Equals(tmp.CDIR_Language, StringComparison.OrdinalIgnoreCase) && objType.Equals(tmp.CDIR_ObjectType, StringComparison.OrdinalIgnoreCase))
				{
					return item.State == EntityState.Deleted ? null : tmp;
				}
			}
			return ent.CATDIR.FirstOrDefault(r => r.CDIR_BaseType.Equals(baseType, StringComparison.OrdinalIgnoreCase) && r.CDIR_CustomType.Equals(custType, StringComparison.OrdinalIgnoreCase) && r.CDIR_Country.Equals(country, StringComparison.OrdinalIgnoreCase) && r.CDIR_Language.Equals(language, StringComparison.OrdinalIgnoreCase) && r.CDIR_ObjectType.Equals(objType, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// Options above 1 go to BaseObjects.Delete, and every other value goes to
		/// BaseObjects.DeleteUndo. Both receive identical arguments.
		/// </summary>
		public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
		{
			if (options > 1)
			{
				return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
			}
			return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
		}

		/// <summary>
		/// A thin wrapper over the inherited GetObjects. The calls in this file pass 0 for both
		/// skip and take.
		/// </summary>
		public static CATDIR[] CATDIRS(WCSYSEntities ent, string criteria, string orderBy, int skip, int take)
		{
			return GetObjects(ent, criteria, orderBy, skip, take);
		}

		#endregion Common

		#region Methods

		/// <summary>
		/// Writes the connection fields only when IsValid(this) holds, and otherwise does nothing.
		/// The optional arguments are converted by CoreLib.ToNull, ToInt and ToBool before they are
		/// stored.
		/// </summary>
		public void SetConnection(string dbType, string serverOrPath, string service, string database, string userName, string password, int? authentication, bool? encrypted, string options, Guid? workstationID = null)
		{
			if (IsValid(this))
			{
				m_object[0].CDIR_DatabaseType = dbType;
				m_object[0].CDIR_Authentication = CoreLib.ToInt(authentication);
				m_object[0].CDIR_ServerOrPath = null;
				m_object[0].CDIR_Service = CoreLib.ToNull(service);
				m_object[0].CDIR_Database = CoreLib.ToNull(database);
				m_object[0].CDIR_User = null;
				m_object[0].CDIR_Password = null;
				m_object[0].CDIR_Encrypted = CoreLib.ToBool(encrypted);
				m_object[0].CDIR_DatabaseOption = options;
				m_object[0].CDIR_Workstation_ID = workstationID;
			}
		}

		/// <summary>
		/// Combines the stored database type, authentication, service, database, encryption and
		/// options with the server, user and password passed in. Returns null when IsValid(this)
		/// fails.
		/// </summary>
		public ConnectionInfo GetConnection(string server, string user, string password)
		{
			if (IsValid(this))
			{
				var info = new ConnectionInfo();
				info.DatabaseTypeText = m_object[0].CDIR_DatabaseType;
				info.Authentication = (AuthenticationType)CoreLib.ToInt(m_object[0].CDIR_Authentication);
				info.ServerOrPath = server;
				info.Service = m_object[0].CDIR_Service;
				info.DatabaseName = m_object[0].CDIR_Database;
				info.UserName = user;
				// A null or empty password becomes "", so Password in the result is never null.
				if (!string.IsNullOrEmpty(password))
					info.Password = password;
				else
					info.Password = "";
				info.Encrypted = CoreLib.ToBool(m_object[0].CDIR_Encrypted);
				info.Options = m_object[0].CDIR_DatabaseOption;
				return info;
			}
			return null;
		}

		/// <summary>
		/// A Mandator that fails IsValid clears the foreign key instead of leaving the previous
		/// value in place.
		/// </summary>
		public void SetMandator(Mandator obj)
		{
			if (IsValid(this))
			{
				if (IsValid(obj))
				{
					Data.CDIR_Mandator_FK = obj.PrimaryKey;
				}
				else
				{
					Data.CDIR_Mandator_FK = null;
				}
			}
		}

		/// <summary>
		/// Resolves CDIR_Mandator_FK through OnFindCallBack. Returns null if the callback is unset,
		/// this object fails IsValid, the key has no value, or the object found has Deleted set.
		/// </summary>
		public Mandator GetMandator()
		{
			if (OnFindCallBack != null)
			{
				if (IsValid(this))
				{
					if (Data.CDIR_Mandator_FK.HasValue)
					{
						BaseObjects obj = OnFindCallBack(typeof(Mandator), Data.CDIR_Mandator_FK.Value);
						if (obj.Deleted == null)
						{
							return (Mandator)obj;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Works in two steps. It first selects the SYSCTX rows that point at this catalog, then
		/// selects the SYSTPL rows whose TPL_PK equals any of their CTX_Template_FK values, with
		/// the caller's criteria ANDed in front.
		/// </summary>
		public SYSTPL[] SYSTPLS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
		{
			if (OnSelectCallBack != null)
			{
				if (!String.IsNullOrEmpty(criteria))
				{
					// The parentheses keep an OR inside the caller's criteria from escaping the
					// AND that follows. For example, "A OR B" becomes "(A OR B) AND ".
					criteria = "(" + criteria + ") AND ";
				}
				SYSCTX[] ctxs = (SYSCTX[])OnSelectCallBack(typeof(SysCTX), "T0.CTX_CatalogDir_FK = GUID '" + PrimaryKey.ToString() + "'", "T0.CTX_IsStart DESC", 0, 0);
				if (ctxs.Length > 0)
				{
					string tmp = "";
					foreach (SYSCTX one in ctxs)
					{
						tmp += "(T0.TPL_PK = GUID '" + one.CTX_Template_FK.ToString() + "') OR ";
					}
					// The Substring call drops the four characters " OR " after the last term.
					criteria = criteria + "(" + tmp.Substring(0, tmp.Length - 4) + ")";
				}
				else
				{
					// With no contexts, the select still runs, filtered on TPL_PK equal to
					// Guid.Empty, rather than running without a template filter.
					criteria = criteria + "(T0.TPL_PK = GUID '" + System.Guid.Empty.ToString() + "')";
				}
				return (SYSTPL[])OnSelectCallBack(typeof(SysTemplate), criteria, orderBy, skip, take);
			}
			return null;
		}

		/// <summary>
		/// Selects the templates that refer to this catalog with TPL_Type 'STA' and wraps the first
		/// one through OnNewCallBack. Because orderBy is empty, with several matches the result is
		/// whichever row the select returns first.
		/// </summary>
		public SysTemplate StartTemplate()
		{
			if (OnSelectCallBack != null)
			{
				string criteria = "(T0.TPL_Catalog_REF = GUID '" + PrimaryKey.ToString() + "') AND (T0.TPL_Type = 'STA')";
				SYSTPL[] temp = (SYSTPL[])OnSelectCallBack(typeof(SysTemplate), criteria, "", 0, 0);
				if ((temp.Length > 0) && (OnNewCallBack != null))
				{
					return (SysTemplate)OnNewCallBack(typeof(SysTemplate), temp[0]);
				}
			}
			return null;
		}

		public SysTemplate ValvaRiaTemplate()
		{
			return null;
		}

		/// <summary>
		/// Gathers the user keys from this catalog's CatalogUX links and selects the USER rows
		/// matching any of them. When the caller gives criteria, they are ANDed in front of the key
		/// terms. Returns null when there are no links or no select callback.
		/// </summary>
		public USER[] USERS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
		{
			if (OnSelectCallBack != null)
			{
				CATUX[] uxs = (CATUX[])OnSelectCallBack(typeof(CatalogUX), "(T0." + CatalogUX.CUX_CATALOGDIR_FK + " = GUID '" + PrimaryKey.ToString() + "')", "", 0, 0);
				if (uxs.Length > 0)
				{
					string tmp = String.IsNullOrEmpty(criteria) ? "" : "(" + criteria + ") AND (";
					foreach (CATUX one in uxs)
					{
						tmp += "(T0.USER_PK = GUID '" + one.CUX_User_FK.ToString() + "') OR ";
					}
					// Cuts the last three characters, the "OR " after the final term, before any
					// closing parenthesis is added.
					if (tmp != "") tmp = tmp.Substring(0, tmp.Length - 3);
					if (!String.IsNullOrEmpty(criteria)) tmp += ")";
					return (USER[])OnSelectCallBack(typeof(User), tmp, orderBy, skip, take);
				}
			}
			return null;
		}

		/// <summary>
		/// Creates the link through OnNewCallBack, passing this catalog's key and the user's key.
		/// Returns null if the callback is unset or the user fails IsValid.
		/// </summary>
		public CatalogUX AddUser(User user)
		{
			if (OnNewCallBack != null)
			{
				if (IsValid(user))
				{
					return (CatalogUX)OnNewCallBack(typeof(CatalogUX), "", PrimaryKey, user.PrimaryKey, true);
				}
			}
			return null;
		}

		#endregion Methods

		#region Construktor

		/// <summary>
		/// These constructors pass straight to BaseObjects: one with no row, one wrapping an
		/// existing CATDIR, one wrapping several, and one carrying an Exception.
		/// </summary>
		public CatalogDir() :
			base()
		{
		}

		public CatalogDir(CATDIR obj) :
			base(obj)
		{
		}

		public CatalogDir(CATDIR[] obj) :
			base(obj)
		{
		}

		public CatalogDir(Exception err) :
			base(err)
		{
		}

		#endregion Construktor
	}
}
