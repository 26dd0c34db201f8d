using System;
using System.Linq;
using System.ServiceModel;
using System.Runtime.Serialization;
using System.Data.Entity.Core.Objects;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.ComponentModel;
using System.Data.Entity.Core.Metadata.Edm;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
  /// <summary>
  /// Wraps one log entry. Entries are looked up by key, and deleting one goes through the trash
  /// table unless the options ask otherwise.
  /// </summary>
  [Serializable]
  [DataContract]
  [DefaultProperty("Name")]

  public sealed class CatLog : BaseObjects<CatLog, CATLOG>
  {
    #region Column Store Names

    /// <summary>
    /// Store column names of CATLOG for building criteria and order-by strings.
    /// </summary>
    public const string L_PK = "L_PK";
    public const string L_DATABASE_REF = "L_Database_REF";
    public const string L_TABLEDIR_REF = "L_TableDir_REF";
    public const string L_RECORD_REF = "L_Record_REF";
    public const string L_REFERENCE_REF = "L_Reference_REF";
    public const string L_KEY = "L_Key";
    public const string L_TYPE = "L_Type";
    public const string L_STATUS = "L_Status";
    public const string L_DATETIME = "L_DateTime";
    public const string L_USER = "L_User";
    public const string L_WORKSTATION = "L_Workstation";
    public const string L_APPENDIX = "L_Appendix";
    public const string L_VERSION = "L_Version";
    public const string L_GUID = "L_GUID";
    public const string L_COUNT = "L_Count";
    public const string L_START = "L_Start";
    public const string L_MAX = "L_Max";
    public const string L_STEP = "L_Step";
    public const string L_RESULT = "L_Result";
    public const string L_MEMO = "L_Memo";
    public const string L_SORTORDER = "L_SortOrder";
    public const string L_SYSDATA = "L_SysData";
    public const string L_DELETED = "L_Deleted";
    public const string L_TIMESTAMP = "L_TimeStamp";

    #endregion

    #region Public Constructors 1/2

    /// <summary>
    /// This CONSTRUCTOR creates a new data object.
    /// </summary>
    /// <param name="key">Key of new data object.</param>
    /// <param name="type">Type of new data object.</param>
    public CatLog(string key = "New Catalog Log", string type = "UKN")
      : base(true)
    {
      //
      // Create a new database table data record.
      //
      this.m_object = new CATLOG[] { new CATLOG() };
      // Unlike the other creating constructors, no entity key is created here.
      this.m_object[0].L_PK = Guid.NewGuid();
      // The type defaults to "UKN" and the key to a placeholder text when the caller passes none.
      this.m_object[0].L_Type = type;
      this.m_object[0].L_Key = key;
      //
      // The object is NEW.
      //
      this.ObjectState = new ObjectState(true, 1);
    }

    #endregion

    #region Static Methods from CATLOG

    /// <summary>
    /// Finds a log entry by key, compared exactly and with case. Unchanged, added and modified
    /// entries in the context are checked first, so unsaved entries are found before the database
    /// is queried.
    /// </summary>
    public static CATLOG FindByKey(WCCATEntities ent, string key)
    {
      foreach (ObjectStateEntry state in ((IObjectContextAdapter)ent).ObjectContext.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(CATLOG))))
      {
        CATLOG current = (CATLOG)state.Entity;
        if (current.L_Key == key)
        {
          if (state.State == EntityState.Deleted) return null;
          return current;
        }
      }
      // Returns the first stored row with this key, or null. Several rows may share a key.
      return ent.CATLOG.FirstOrDefault(r => r.L_Key == key);
    }

    /// <summary>
    /// This instance/static method deletes an object in the object context and database.
    /// </summary>
    /// <param name="ent">The object context.</param>
    /// <param name="obj">The BaseObject or derived object instance which is deleted. If the instance is null then the static delete procedure for the object is evaluated.</param>
    /// <param name="undoPoint">Standard UndoPoint.</param>
    /// <param name="user">Name of user.</param>
    /// <param name="workstation">Name of workstation.</param>
    /// <param name="options">Options see BaseObject.DeleteOptions.</param>
    /// <param name="reference">Reference to a GUID of any database record or BaseObject instance.</param>
		/// <returns>ObjectState instance.</returns>
    public static new ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
    {
      // An options value of 0 or 1 writes a CatTrash entry so the entry can be restored. A value
      // of 2 or more deletes it outright.
      if (options > 1)
      { // Do NOT create CatTrash entry.
        return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
      }
      else
      { // Create CatTrash entry.
        return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
      }
    }

    #endregion

    #region Public Constructors 2/2

    /// <summary>
    /// Standard CONSTRUCTOR.
    /// </summary>
    public CatLog()
    {
    }

    /// <summary>
    /// Standard CONSTRUCTOR with a parameter for database data object.
    /// </summary>
    /// <param name="obj">A instance of a database object.</param>
    public CatLog(CATLOG obj)
      : base(obj)
    {
    }

    /// <summary>
    /// Standard CONSTRUCTOR with a parameter for database data object.
    /// </summary>
    /// <param name="obj">An Array of instances.</param>
    public CatLog(CATLOG[] obj)
      : base(obj)
    {
    }

    /// <summary>
    /// Standard CONSTRUCTOR with a parameter for Exceptions.
    /// </summary>
    /// <param name="err">Exception message.</param>
    public CatLog(Exception err)
      : base(err)
    {
    }
        
    #endregion

    #region Custome Methods

    /// <summary>
    /// Returns one page of CATLOG rows, using the given criteria, order, skip and take.
    /// </summary>
    public static CATLOG[] CATLOGS(WCCATEntities ent, string criteria, string orderBy, int skip, int take)
    {
      return CatLog.GetObjects(ent, criteria, orderBy, skip, take);
    }

    #endregion

  }
}
