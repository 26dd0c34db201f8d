/*
 * Wraps HOSTDIR rows, which hold connection settings for a host entry, in a business object with
 * static query, lookup and delete helpers. New entries are built in memory with a fresh key, and
 * SetConnection and GetConnection move settings between the row and a ConnectionInfo, encrypting
 * the password on the way in and decrypting it on the way out. The lookups check entities already
 * tracked by the context before querying the database, so pending changes take precedence.
 * Mandator, user lists and user links are reached only through the OnFind, OnSelect and OnNew
 * callbacks, and each of these helpers yields null when its callback is unset.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.ComponentModel;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Runtime.Serialization;
using System.Data.Entity;

namespace TORLATIX.ValvaRia.Business
{
  [Serializable]
  [DataContract()]
  [DefaultProperty("Name")]
  public sealed class HostDir : BaseObjects<HostDir, HOSTDIR>
  {
    #region Constants

    /// <summary>
    /// Column names of the HOSTDIR table, kept as strings so they can be used in criteria and order
    /// texts.
    /// </summary>
    public const string HDIR_PK = "HDIR_PK";
    public const string HDIR_MANDATOR_FK = "HDIR_Mandator_FK";
    public const string HDIR_KEY = "HDIR_Key";
    public const string HDIR_TYPE = "HDIR_Type";
    public const string HDIR_DESCRIPTION = "HDIR_Description";
    public const string HDIR_GLOBALVISIBLE = "HDIR_GlobalVisible";
    public const string HDIR_WEBVISIBLE = "HDIR_WebVisible";
    public const string HDIR_ISDEFAULT = "HDIR_IsDefault";
    public const string HDIR_USAGE = "HDIR_Usage";
    public const string HDIR_STATUS = "HDIR_Status";
    public const string HDIR_WORKSTATION_ID = "HDIR_Workstation_ID";
    public const string HDIR_PROXY = "HDIR_Proxy";
    public const string HDIR_SERVICETYPE = "HDIR_ServiceType";
    public const string HDIR_AUTHENTICATION = "HDIR_Authentication";
    public const string HDIR_SERVERORPATH = "HDIR_ServerOrPath";
    public const string HDIR_PORT = "HDIR_Port";
    public const string HDIR_SERVICE = "HDIR_Service";
    public const string HDIR_SERVICEOPTION = "HDIR_ServiceOption";
    public const string HDIR_PROCESS = "HDIR_Process";
    public const string HDIR_ROOTDIRECTORY = "HDIR_RootDirectory";
    public const string HDIR_USER = "HDIR_User";
    public const string HDIR_PASSWORD = "HDIR_Password";
    public const string HDIR_ENCRYPTED = "HDIR_Encrypted";
    public const string HDIR_GUID_REF = "HDIR_GUID_REF";
    public const string HDIR_ORDINAL_ID = "HDIR_Ordinal_ID";
    public const string HDIR_CREATIONDATE = "HDIR_CreationDate";
    public const string HDIR_LASTDATE = "HDIR_LastDate";
    public const string HDIR_OWNER = "HDIR_Owner";
    public const string HDIR_LASTUSED = "HDIR_LastUsed";
    public const string HDIR_LASTUSEDBY = "HDIR_LastUsedBy";
    public const string HDIR_LASTPROCESS = "HDIR_LastProcess";
    public const string HDIR_SORTORDER = "HDIR_SortOrder";
    public const string HDIR_SYSDATA = "HDIR_SysData";
    public const string HDIR_DELETED = "HDIR_Deleted";
    public const string HDIR_TIMESTAMP = "HDIR_TimeStamp";
    public const string V_HDIR_DATASOURCE = "V_HDIR_DataSource";

    #endregion

    #region SortOrderBy

    /// <summary>
    /// Ready-made orderBy texts; they refer to the table through the alias T0, so they only fit
    /// queries that use that alias.
    /// </summary>
    public static class SortOrderBy
    {
      public const string Default = "T0.HDIR_SortOrder";
      public const string NameType = "T0.HDIR_Key, T0.HDIR_Type";
      public const string TypeName = "T0.HDIR_Type, T0.HDIR_Key";
    }
    #endregion

    #region Static Accessors & Conversions

    [System.ComponentModel.ReadOnly(true)]
    public static HOSTDIR Empty
    {
      get
      {
        return new HOSTDIR() { HDIR_PK = System.Guid.Empty, HDIR_Key = "<none>" };
      }
    }
    #endregion

    #region Constructors

    public HostDir() { }
    /// <summary>
    /// Create a new Insert DataObject
    /// </summary>
    public HostDir(string key = "New Host Entry", string type = "UKN") : base(true)
    {
      // Holds exactly one row with a fresh Guid primary key; CreateEntityKey is called only after
      // that key is assigned.
      m_object = new HOSTDIR[1];
      m_object[0] = new HOSTDIR();
      m_object[0].HDIR_PK = System.Guid.NewGuid();
      m_object[0].HDIR_Key = key;
      m_object[0].HDIR_Type = type;

      CreateEntityKey();

      base.ObjectState = new ObjectState(true, 1);
    }

    public HostDir(HOSTDIR obj) : base(obj) { }
    public HostDir(HOSTDIR[] obj) : base(obj) { }
    public HostDir(System.Exception err) : base(err) { }
    #endregion

    #region Database Methods


    public static HOSTDIR[] HOSTDIRS(WCSYSEntities ent, string criteria, string orderBy, int skip, int take)
    {
      return GetObjects(ent, criteria, orderBy, skip, take);
    }

    public static HOSTDIR[] HOSTDIRSSpecial(WCSYSEntities ent, string criteria, string orderBy, int skip, int take, bool emptyItem = false)
    {
      // With emptyItem the placeholder is put first: three stored rows give four elements, with
      // Empty at index 0.
      if (emptyItem)
        return Enumerable.Repeat(Empty, 1).Concat(HOSTDIRS(ent, criteria, orderBy, skip, take).AsEnumerable()).ToArray();
      else
        return HOSTDIRS(ent, criteria, orderBy, skip, take);
    }

    public static HOSTDIR[] HOSTDIRSByUser(WCSYSEntities ent, User user, string criteria, string orderBy)
    {
      // Loads every matching row once with skip and take set to 0, then filters in memory.
      HOSTDIR[] dirs = HOSTDIRS(ent, criteria, orderBy, 0, 0);
      // User level 9 sees every row. Anyone else sees only rows they own, rows marked globally
      // visible, and rows linked to them by a HOSTUX entry.
      if (user.UserLevel != 9)
      {
        //--- get all Hostlines where user is assigned
        HOSTUX[] huxs = HostUX.HOSTUXS(ent, "T0.HUX_User_FK = GUID '" + user.PrimaryKey.ToString() + "'", null, 0, 0);
        return dirs.Where(r1 => r1.HDIR_Owner == user.UserName || r1.HDIR_GlobalVisible == true || huxs.Select(r2 => r2.HUX_HostDir_FK).Contains(r1.HDIR_PK)).ToArray();
      }
      else
        return dirs;
    }

    public static HOSTDIR FindByKey(WCSYSEntities ent, string key)
    {
      if (string.IsNullOrEmpty(key))
        return null;

      // Tracked HOSTDIR entities are scanned first, in every state, and the key is compared
      // case-insensitively; the first match decides the result.
      foreach (var state in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(HOSTDIR))))
      {
        var obj = (HOSTDIR)state.Entity;

        if (key.Equals(obj.HDIR_Key, StringComparison.OrdinalIgnoreCase))
        {
          // A match that is marked for deletion counts as not found, even if the row still exists
          // in the database.
          if (state.State.HasFlag(EntityState.Deleted))
            return null;
          else
            return obj;
        }
      }

      // Only reached when no tracked entity matches; it queries the store with the same key
      // comparison.
      return ent.HOSTDIR.FirstOrDefault(r => r.HDIR_Key.Equals(key, StringComparison.OrdinalIgnoreCase));
    }

    public static HOSTDIR FindByServerAndServiceAndProcess(WCSYSEntities ent, string serverOrPath, string service, string process)
    {
      // Both server and service are required; an empty value returns null without looking anything
      // up.
      if (string.IsNullOrEmpty(serverOrPath) || string.IsNullOrEmpty(service))
        return null;

      foreach (var state in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(HOSTDIR))))
      {
        var obj = (HOSTDIR)state.Entity;

        if (serverOrPath.Equals(obj.HDIR_ServerOrPath, StringComparison.OrdinalIgnoreCase) &&
            service.Equals(obj.HDIR_Service, StringComparison.OrdinalIgnoreCase))
        {
          // An empty process acts as a wildcard, so the first tracked entry with the same server
          // and service is returned.
          if (string.IsNullOrEmpty(process) || process.Equals(obj.HDIR_Process, StringComparison.OrdinalIgnoreCase))
          {
            if (state.State.HasFlag(EntityState.Deleted))
              return null;
            else
              return obj;
          }
        }
      }

      // The database fallback applies the same rule: the process is compared only when one was
      // given.
      if (string.IsNullOrEmpty(process))
        return ent.HOSTDIR.FirstOrDefault(r => r.HDIR_ServerOrPath.Equals(serverOrPath, StringComparison.OrdinalIgnoreCase)
                                            && r.HDIR_Service.Equals(service, StringComparison.OrdinalIgnoreCase));
      else
        return ent.HOSTDIR.FirstOrDefault(r => r.HDIR_ServerOrPath.Equals(serverOrPath, StringComparison.OrdinalIgnoreCase)
                                            && r.HDIR_Service.Equals(service, StringComparison.OrdinalIgnoreCase)
                                            && r.HDIR_Process.Equals(process, StringComparison.OrdinalIgnoreCase));
    }

    public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
    {
      // Options above 1 use the plain delete. Options 0 or 1, or any negative value, go through
      // DeleteUndo with the same arguments.
      if (options > 1)
        return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);

      return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
    }

    #endregion

    #region Public interface

    public void SetConnection(string serviceType, string serverOrPath, string service, string process,
                              string userName, string password, int? authentication, bool? encrypted, string options,
                              Guid? workstationID = null)
    {
      if (IsValid(this))
      {
        m_object[0].HDIR_ServiceType = serviceType;
        // Service, process and user are stored as null when empty. The authentication value is
        // normalized with ToInt(0) before it is stored.
        m_object[0].HDIR_Authentication = (int?)authentication.ToInt(0);
        m_object[0].HDIR_ServerOrPath = serverOrPath;
        m_object[0].HDIR_Service = service.NullIfEmptyString();
        m_object[0].HDIR_Process = process.NullIfEmptyString();
        m_object[0].HDIR_User = userName.NullIfEmptyString();

        // Only the encrypted form is stored, and an empty password clears the column to null.
        if (!string.IsNullOrEmpty(password))
          m_object[0].HDIR_Password = ValvaRiaBusiness.CryptoLib.EncryptString(password, null);
        else
          m_object[0].HDIR_Password = null;

        m_object[0].HDIR_Encrypted = encrypted.ToBool();
        m_object[0].HDIR_Workstation_ID = workstationID;
      }
    }

    /// <summary>
    /// Get ConnectionInfo
    /// </summary>
    public TORLATIX.Data.ConnectionInfo GetConnection()
    {
      if (IsValid(this))
      {
        TORLATIX.Data.ConnectionInfo conInfo = new TORLATIX.Data.ConnectionInfo();
        conInfo.DatabaseTypeText = m_object[0].HDIR_ServiceType;
        conInfo.Authentication = (TORLATIX.Data.AuthenticationType)m_object[0].HDIR_Authentication.ToInt(0);

        conInfo.ServerOrPath = m_object[0].HDIR_ServerOrPath;
        conInfo.Service = m_object[0].HDIR_Service;
        // The process column is the field that maps to the database name.
        conInfo.DatabaseName = m_object[0].HDIR_Process;
        conInfo.UserName = m_object[0].HDIR_User;

        // A null or empty stored password becomes an empty string, not null, so consumers get a
        // non-null Password.
        if (!string.IsNullOrEmpty(m_object[0].HDIR_Password))
          conInfo.Password = ValvaRiaBusiness.CryptoLib.DecryptString(m_object[0].HDIR_Password, null);
        else
          conInfo.Password = ""; 
        conInfo.Encrypted = m_object[0].HDIR_Encrypted.ToBool();
        return conInfo;
      }

      // An invalid object yields null instead of an empty ConnectionInfo.
      return null;
    }

    public void SetMandator(Mandator obj)
    {
      if (IsValid(this))
      {
        // Passing an invalid mandator clears the foreign key, which detaches the entry.
        if (IsValid(obj))
          Data.HDIR_Mandator_FK = obj.PrimaryKey;
        else
          Data.HDIR_Mandator_FK = null;
      }
    }

    public Mandator GetMandator()
    {
      if (OnFindCallBack != null)
        if (IsValid(this))
          if (Data.HDIR_Mandator_FK.HasValue)
          {
            BaseObjects obj = OnFindCallBack(typeof(Mandator), Data.HDIR_Mandator_FK.Value);

            // A mandator whose Deleted value is set is treated as absent.
            if (!obj.Deleted.HasValue)
              return (Mandator)obj;
          }

      return null;
    }

    public USER[] USERS(string criteria = null, String orderBy = null, int skip = 0, int take = 0)
    {
      if (OnSelectCallBack != null)
      {
        HOSTUX[] _hostux = (HOSTUX[])OnSelectCallBack(typeof(HostUX), "(T0.HUX_HostDir_FK = GUID '" + PrimaryKey + "')", "", 0, 0);

        if (_hostux.Length > 0)
        {
          // Builds an OR list of the linked user keys and nests it inside any extra criteria. For
          // criteria X and links A and B the text becomes "(X) AND ((T0.USER_PK = GUID 'A') OR
          // (T0.USER_PK = GUID 'B') )". The Substring call cuts the trailing "OR ".
          string _criteria = string.IsNullOrEmpty(criteria) ? "" : "(" + criteria + ") AND (";
          foreach (HOSTUX _ux in _hostux)
            _criteria += "(T0.USER_PK = GUID '" + _ux.HUX_User_FK + "') OR ";

          if (_criteria != "")
            _criteria = _criteria.Substring(0, _criteria.Length - 3);

          if (!string.IsNullOrEmpty(criteria))
            _criteria += ")";

          return (USER[])OnSelectCallBack(typeof(User), _criteria, orderBy, skip, take);
        }
      }

      // Null is returned both when the callback is unset and when no users are linked.
      return null;
    }

    public HostUX AddUser(User user)
    {
      if (OnNewCallBack != null)
        if (IsValid(user))
          return (HostUX)OnNewCallBack(typeof(HostUX), "", PrimaryKey, user.PrimaryKey, true);

      return null;
    }
    #endregion
  }
}
