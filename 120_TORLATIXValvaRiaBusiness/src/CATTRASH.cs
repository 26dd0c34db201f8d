using System;
using System.Linq;
using System.ServiceModel;
using System.Runtime.Serialization;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Data.Entity.SqlServer;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Common;
using System.ComponentModel;
using System.IO;
using System.Data.Entity.Core.Metadata.Edm;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
  /// <summary>
  /// Wraps one trash record. Each record points to a deleted row by the GUIDs of its table and
  /// record, together with the undo point, user and workstation, so the row can be restored later.
  /// </summary>
  [Serializable]
  [DataContract]
  [DefaultProperty("Name")]
  public sealed class CatTrash : BaseTrashObjects<CatTrash, CATTRASH>
  {

    #region Column Store Names

    /// <summary>
    /// Store column names of CATTRASH, also used by SortOrderBy.
    /// </summary>
    public const string T_PK = "T_PK";
    public const string T_TYPE = "T_Type";
    public const string T_UNDOPOINT = "T_UndoPoint";
    public const string T_USER = "T_User";
    public const string T_WORKSTATION = "T_Workstation";
    public const string T_MEMO = "T_Memo";
    public const string T_TABLEDIR_REF = "T_TableDir_REF";
    public const string T_RECORD_REF = "T_Record_REF";
    public const string T_REFERENCE_REF = "T_Reference_REF";
    public const string T_STATE = "T_State";
    public const string T_SYSDATA = "T_SysData";
    public const string T_TIMESTAMP = "T_TimeStamp";

    #endregion

    #region Public Constructors 1/2

    /// <summary>
    /// This CONSTRUCTOR creates a database record for undo table purposes.
    /// </summary>
    /// <param name="tableDir">GUID of database table.</param>
    /// <param name="record">GUID of database record.</param>
    public CatTrash(Guid tableDir, Guid record, DateTime undoPoint, string user = null, string workstation = null, string type = "UKN", string memo = null, string state = "UKN", Guid? reference = null)
      : base(true)
    {
      //
      // Create a new database table data record.
      //
      this.m_object = new CATTRASH[] { new CATTRASH() };
      // The primary key must be set before CreateEntityKey builds the entity key from it.
      this.m_object[0].T_PK = Guid.NewGuid();
      this.m_object[0].T_Type = type;
      this.m_object[0].T_UndoPoint = undoPoint;
      this.m_object[0].T_User = user;
      this.m_object[0].T_Workstation = workstation;
      // Table and record GUIDs are the pair FindCatTrashByTableDirAndRecord searches on.
      this.m_object[0].T_TableDir_REF = tableDir;
      this.m_object[0].T_Record_REF = record;
      this.m_object[0].T_Memo = memo;
      this.m_object[0].T_State = state;
      // An optional link to another record. It is stored as given, including null.
      this.m_object[0].T_Reference_REF = reference;
      //
      // Create the entitykey.
      //
      this.CreateEntityKey();
      //
      // The object is NEW.
      //
      this.ObjectState = new ObjectState(true, 1);
    }

    #endregion

    #region Static Methods from CATTRASH

    /// <summary>
    /// Finds the trash record for a deleted row by the GUIDs of its table and record. Tracked
    /// entries in the context are checked before the database, so an unsaved trash record is found.
    /// </summary>
    public static CATTRASH FindCatTrashByTableDirAndRecord(WCCATEntities ent, Guid tableDir, Guid record)
    {
      foreach (ObjectStateEntry state in ((IObjectContextAdapter)ent).ObjectContext.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(CATTRASH))))
      {
        CATTRASH current = (CATTRASH)state.Entity;
        if (current.T_TableDir_REF == tableDir && current.T_Record_REF == record)
        {
          if (state.State == EntityState.Deleted) return null;
          return current;

        }
      }
      // Returns the first stored match, or null.
      return ent.CATTRASH.FirstOrDefault(r => r.T_TableDir_REF == tableDir && r.T_Record_REF == record);
    }

    /// <summary>
    /// This instance/static method inserts an object from the undo stack in the object context and database. If NO static method found the T instance is taken instead.
    /// </summary>
    /// <param name="ent">The object context.</param>
    /// <param name="obj">The BaseObject or derived object instance which is added to the object context. If the instance is null then the static add procedure for the object is evaluated.</param>
    /// <param name="undoPoint">Standard UndoPoint.</param>
    /// <param name="user">Name of user.</param>
    /// <param name="workstation">Name of workstation.</param>
    /// <param name="options">Options see BaseObject.AddOptions.</param>
		/// <returns>ObjectState instance.</returns>
    public static ObjectState UndoDelete(WCCATEntities ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options)
    {
      // Starts as a success with one record. The branches below only downgrade it, so a CatTrash
      // instance passed in is reported as done without changes.
      ObjectState state = new ObjectState(true, 1);
      try
      {
        // An instance that fails IsLegal is reported through the catch block, not thrown to the
        // caller.
        if (!BaseObjects.IsLegal(obj)) throw new Exception("UndoDelete");
        // Trash records themselves are never restored.
        if (!obj.GetType().Equals(typeof(CatTrash)))
        {
          //
          // Determine the most recent entity object from the object context or database.
          //
          object dataObject = ((IObjectContextAdapter)ent).ObjectContext.GetObjectByKey(obj.EntityKey);
          if (dataObject != null)
          { // The entity object is loaded.
            // Clearing Deleted before the values are copied is what marks the restored row as
            // live.
            obj.Deleted = null;
            //
            // Stream the instance data object in the data object.
            //
            ((IObjectContextAdapter)ent).ObjectContext.ApplyCurrentValues<object>(obj.Name, obj.Object[0]);
            // The reported entity state is the one after the values were copied, typically
            // Modified.
            state.EntityState = ((EntityObject)dataObject).EntityState;
            //
            // Remove related trash data.
            //
            CATTRASH catTrash = FindCatTrashByTableDirAndRecord(ent, obj.NameGuid.Value, obj.PrimaryKey);
            if (catTrash != null)
            {
              ((IObjectContextAdapter)ent).ObjectContext.DeleteObject(catTrash);
            }
          }
          else
          { // The entity object is NOT loaded.
            // Nothing was found under the key, so nothing was restored. This is reported as not
            // found with zero records.
            state.NotFoundException = true;
            state.Records = 0;
          }
        }
      }
      catch (Exception ex)
      {
        // Any failure turns the result into a failed state carrying the exception message and,
        // when there is one, the inner message. Nothing is rethrown.
        state.Executed = false;
        state.Records = 0;
        state.Exception = ex.Message;
        if (ex.InnerException != null) state.InnerException = ex.InnerException.Message;
      }
      return state;
    }

    /// <summary>
    /// This instance/static method deletes an object with UndoPoint in the object context and database.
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
      // Flag 8 is always added to the caller's options, whatever they contain.
      return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options | 8, reference);
    }

    #endregion

    #region Public Constructors 2/2

    /// <summary>
    /// Standard CONSTRUCTOR.
    /// </summary>
    public CatTrash()
    {
    }

    /// <summary>
    /// Standard CONSTRUCTOR with a parameter for database data object.
    /// </summary>
    /// <param name="obj">A instance of a database object.</param>
    public CatTrash(CATTRASH obj)
      : base(obj)
    {
    }

    /// <summary>
    /// Standard CONSTRUCTOR with a parameter for database data object.
    /// </summary>
    /// <param name="obj">An Array of instances.</param>
    public CatTrash(CATTRASH[] obj)
      : base(obj)
    {
    }
    
    /// <summary>
    /// Standard CONSTRUCTOR with a parameter for Exceptions.
    /// </summary>
    /// <param name="err">Exception message.</param>
    public CatTrash(Exception err)
      : base(err)
    {
    }
        
    #endregion

    #region Custome Methods

    /// <summary>
    /// Returns one page of CATTRASH rows, using the given criteria, order, skip and take.
    /// </summary>
    public static CATTRASH[] CATTRASHS(WCCATEntities ent, string criteria, string orderBy, int skip, int take)
    {
      return CatTrash.GetObjects(ent, criteria, orderBy, skip, take);
    }

    #endregion

		#region Common Enums

		/// <summary>
		/// Ready-made order-by strings with columns qualified by the alias "T0", for example
		/// "T0.T_UndoPoint" for Default.
		/// </summary>
		public static class SortOrderBy
		{
			public const string Default = "T0." + T_UNDOPOINT;
			/// <summary>
			/// Sorts by type first, then undo point, then user.
			/// </summary>
			public const string TypeUser = "T0." + T_TYPE + ", T0." + T_UNDOPOINT + ", T0." + T_USER;
			/// <summary>
			/// Sorts by user first, then undo point, then type.
			/// </summary>
			public const string UserType = "T0." + T_USER + ", T0." + T_UNDOPOINT + ", T0." + T_TYPE;
		}

		#endregion

	}
}
