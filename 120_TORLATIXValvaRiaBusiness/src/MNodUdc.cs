using System;
using System.IO;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Collections;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Data.Entity.Core.Objects;
using System.Reflection;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Objects.DataClasses;
using TORLATIX.ValvaRia.Data.EF;
using static TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES;

using System.Data.Entity;
using System.Data.Entity.Core;
namespace TORLATIX.ValvaRia.Business {

  [Serializable]
  [DataContract]
  [System.ComponentModel.DefaultProperty("Name")]
  public sealed class MNodUdc : BaseObjects {
    #region constants
    public const string OBJECT_NAME = "MNodUdc";
    public const string TABLE_NAME = "MNODUDC";
    public const string UDC_PK = "UDC_PK";
    /// <summary>The Entity SQL pieces the static reads are put together from (the node class definitions, alias T0).</summary>
    private static class QSystem {
      public const string SQL_SELECT = "SELECT VALUE T0 FROM ";
      public const string SQL_TOP = "WCMETAEntities." + TABLE_NAME + " AS T0";
      public const string SQL_ALL = SQL_TOP;
      public const string SQL_FROM = " FROM ";
      public const string SQL_WHERE = " WHERE ";
      public const string SQL_ORDERBY = " ORDER BY ";
      public const string SQL_SELECT_STRING = "SELECT VALUE COUNT(0) FROM WCMETAEntities.";
      public const string SQL_COUNT_END = "";
    }
    public const string UDC_DESCRIPTION = "UDC_Description";
    public const string UDC_ISSYSTEM = "UDC_IsSystem";
    public const string UDC_SORTORDER = "UDC_SortOrder";
    public const string UDC_SYSDATA = "UDC_SysData";
    public const string UDC_DELETED = "UDC_Deleted";
    public const string UDC_TIMESTAMP = "UDC_TimeStamp";
    #endregion
    #region fields
    private MNODUDC[] m_object = null;
    #endregion

    #region public methods
    public MNodUdc(string description = "New User Defined Class") : base(true) {
      m_object = null;
      m_object = new MNODUDC[1];
      m_object[0] = new MNODUDC();
      m_object[0].UDC_PK = Guid.NewGuid();
      m_object[0].UDC_Description = description;
      CreateEntityKey();
      ObjectState = new ObjectState(true, 1);
    }
    public MNodUdc(Guid? pk) : base(false) {
      m_object = null;
      if (pk != null) {
        m_object = new MNODUDC[1];
        m_object[0] = new MNODUDC();
        m_object[0].UDC_PK = (Guid)pk;
        CreateEntityKey();
        ObjectState = new ObjectState(true, 1);
      }
    }
    public static MNODUDC FindByDescription(WCMETAEntities ent, String description) {
      MNODUDC data_obj = null;
      // Pending entries in the context are searched first, so a class added but not yet saved is
      // found by description before the database is queried.
      var added = from o in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted) where o.Entity.GetType().Equals(typeof(MNODUDC)) select o;
      IEnumerable<ObjectStateEntry> e = added;
      foreach (var o in e) {
        data_obj = (MNODUDC)o.Entity;
        if (data_obj.UDC_Description == (description)) {
          // An entry deleted in this context but not yet saved is reported as gone.
          if (o.State == EntityState.Deleted) return null;
          else return data_obj;
        }
      }
      // Falls back to the stored rows only when no tracked entry has the same description; the
      // first database match wins when descriptions repeat.
      return ent.MNODUDC.FirstOrDefault(r => r.UDC_Description == (description));
    }
    /// <summary>
    /// Delete the record, or set to Deleted when supported.
    /// Then call the TriggerDelete event to perform cascade
    /// Delete options (recomended):
    /// Options = 2 : Perform a Delete (database should support CASCADE)
    /// Options = 0 : Alter 'Deleted' Field (when present in this table)
    /// </summary>
    /// <param name="ent"></param>
    /// <param name="obj"></param>
    /// <param name="undoPoint"></param>
    /// <param name="user"></param>
    /// <param name="workstation"></param>
    /// <param name="options"></param>
    /// <param name="reference"></param>
    /// <returns></returns>
    public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null) {
      // Options 2 and above delete without undo; options 0 and 1 go through the undo path, so 1
      // behaves like 0 here, not like 2.
      if (options > 1) { // Without Undo
        return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
      }
        else
      {
        return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
      }
    }
    public MNODUDF[] MNODUDFS(string criteria = null, string orderBy = null, int skip = 0, int take = 0) {
      // Without a registered select callback no query is possible and null is returned instead of
      // an empty array.
      if (OnSelectCallBack != null) {
        if (!string.IsNullOrEmpty(criteria)) criteria = "(" + criteria + ") and ";
        // Appends the class key to any caller criteria, so only fields belonging to this class are
        // listed; a criteria of "A=1" becomes "(A=1) and " followed by the key filter.
        criteria = criteria + MNodUdf.UDF_CLASS_FK + " = '" + PrimaryKey + "'";
        return (MNODUDF[])OnSelectCallBack(typeof(MNODUDF), new object[] { criteria, orderBy, skip, take });
      } else return null;
    }
    public MNodUdf NewUdf(string caption = "New User Defined Field", string dataType = "UKN", bool seekFirst = false) {
      if (OnNewCallBack != null) {
        var obj = (MNodUdf)OnNewCallBack(typeof(MNodUdf), new object[] { "", caption, dataType, PrimaryKey, seekFirst });
        // The new field is tied to this class only when the callback returned a valid object; an
        // invalid one is returned unchanged.
        if (IsValid(obj)) {
          obj.Data.UDF_Class_FK = PrimaryKey;
        }
        return obj;
      } else return null;
    }
    #endregion
    #region implement BaseObject
    #region Name
    [DataMember] public override string Name {
      get {
        return typeof(MNODUDC).Name;
      }
      set {
      }
    }
    #endregion
    #region NameGuid
    [DataMember] public override Guid? NameGuid {
      get {
        // Looks up a WCMETAGuid field whose name matches the table name; null is returned when no
        // such field exists.
        FieldInfo field = typeof(WCMETAGuid).GetField(Name);
        if (field != null) return new Guid(field.GetValue(typeof(WCMETAGuid)).ToString());
        else return null;
      }
      set {
      }
    }
    #endregion
    #region EntityKey
    /// <summary>
    /// Get or set the EntityKey object for this instance (value in Object[0])
    /// </summary>
    [DataMember] [Browsable(false)] public override EntityKey EntityKey {
      get {
        // The bare catch covers a null array, an empty array and a null first element, falling
        // back to the base key in each case.
        try { return m_object[0].EntityKey; } catch { }
        return base.EntityKey;
      }
      set {
        try { m_object[0].EntityKey = value; } catch { }
      }
    }
    #endregion
    #region EntityState
    /// <summary>
    /// Get or set the state of the EntityObject
    /// Possible values (Unchanged,Added,Deleted,Modified)
    /// </summary>
    [DataMember] [Browsable(false)] [ReadOnly(true)] public override EntityState EntityState {
      get {
        try { return m_object[0].EntityState; } catch { }
        return base.EntityState;
      }
      set {
      }
    }
    #endregion
    #region Object
    /// <summary>
    /// Return the object(s) in use as an untyped object[]
    /// </summary>
    [Browsable(false)] public override object[] Object {
      get {
        return m_object;
      }
      set {
      }
    }
    #endregion
    #region Data
    /// <summary>
    /// Reference to an Array, use in Single QicklyAdd() operations
    /// </summary>
    /// <remarks>Same as Object[0]</remarks>
    [DataMember] public MNODUDC Data {
      get {
        try {
          if (m_object != null) return (MNODUDC)m_object[0];
        } catch { }
        return (MNODUDC)null;
      }
      set {
        try {
          if (m_object != null) m_object[0] = value;
        } catch { }
      }
    }
    #endregion
    #region DataSet
    /// <summary>
    /// Reference to an Array, use in multi row QuicklyAdd() operations (sample:Directory.QuickAdd())
    /// </summary>
    [DataMember] public MNODUDC[] DataSet {
      get {
        return m_object;
      }
      set {
        m_object = value;
      }
    }
    #endregion
    #region PrimaryKey
    /// <summary>
    /// Setting the key also rebuilds the EntityKey, so the key and the tracked entity stay
    /// consistent; failures on an empty instance are ignored.
    /// </summary>
    [DataMember] public override System.Guid PrimaryKey { get { try { return m_object[0].UDC_PK; } catch { } return Guid.Empty; } set { try { m_object[0].UDC_PK = value; CreateEntityKey(); } catch { } } }
    #endregion
    #region SortOrder
    [DataMember] public override int SortOrder {
      get {
        // A null UDC_SortOrder makes the cast throw, which is reported as 0.
        try { return (int)m_object[0].UDC_SortOrder; } catch (Exception) { return 0; }
      }
      set {
        // Unlike most setters here, this one is not guarded and throws when no row is held.
        m_object[0].UDC_SortOrder = (System.Int32)value;
      }
    }
    #endregion
    #region SysData
    [DataMember] public override decimal? SysData {
      get {
        decimal? d;
        try {
          d = m_object[0].UDC_SysData; return (decimal)d;
        } catch (Exception) {
          d = null; return d;
        }
      }
      set {
        m_object[0].UDC_SysData = (System.Decimal?)value;
      }
    }
    #endregion
    #region Deleted
    [DataMember] public override System.DateTime? Deleted { get { try { return m_object[0].UDC_Deleted; } catch { } return null; } set { try { m_object[0].UDC_Deleted = (System.DateTime?)value; } catch { } } }
    #endregion
    #region Found
    /// <summary>
    /// A record counts as found only when it holds data and is not marked for insertion.
    /// </summary>
    [DataMember] public override bool Found { get { return Data != null && !Insertable; } set { base.Found = value; } }
    #endregion
    #region TimeStamp
    [DataMember] public override System.DateTime? TimeStamp { get { try { return m_object[0].UDC_TimeStamp; } catch { } return null; } set { try { m_object[0].UDC_TimeStamp = (System.DateTime?)value; } catch { } } }
    #endregion
    #region Indexed properties
    /// <summary>
    /// Return/Set the index based value member (if exists) of the data object
    /// </summary>
    /// <param name="fieldNo">Numeric index of the field</param>
    /// <returns>The contets of the field</returns>
    /// <example>MNodUdc.Data["TimeStamp"] = DateTime.Now;</example>
    public override object this[int fieldNo] {
      get {
        switch (fieldNo) {
          case 1: return m_object[0].UDC_PK;
          case 2: return m_object[0].UDC_Description;
          case 3: return m_object[0].UDC_IsSystem;
          case 4: return m_object[0].UDC_SortOrder;
          case 5: return m_object[0].UDC_SysData;
          case 6: return m_object[0].UDC_Deleted;
          case 7: return m_object[0].UDC_TimeStamp;
          default:
            throw new Exception("Field " + fieldNo.ToString() + " not found");
        }
      }
      set {
        try {
          switch (fieldNo) {
            case 1: m_object[0].UDC_PK = (System.Guid)value; break;
            // Descriptions are passed through CoreLib.ToString with a limit of 100, matching the
            // column size used for UDC_Description.
            case 2: m_object[0].UDC_Description = ValvaRiaBusiness.CoreLib.ToString(value, 100); break;
            case 3: m_object[0].UDC_IsSystem = (System.Boolean?)value; break;
            case 4: m_object[0].UDC_SortOrder = (System.Int32?)value; break;
            case 5: m_object[0].UDC_SysData = (System.Decimal?)value; break;
            case 6: m_object[0].UDC_Deleted = (System.DateTime?)value; break;
            case 7: m_object[0].UDC_TimeStamp = (System.DateTime?)value; break;
            default:
              throw new Exception("Field " + fieldNo.ToString() + " not found");
          }
        } catch (Exception ex) {
          throw ex;
        }
      }
    }
    /// <summary>
    /// Return/Set the member value member (if exists) of the data object
    /// </summary>
    /// <param name="fieldName">Name of the field</param>
    /// <returns>The contets of the field</returns>
    /// <example>MNodUdc.Data["TimeStamp"] = DateTime.Now;</example>
    public override object this[string fieldName] {
      get {
        // Name lookup is case-insensitive because the name is upper-cased before matching; a null
        // name throws.
        switch (fieldName.ToUpper()) {
          case UDC_PK: return m_object[0].UDC_PK;
          case "UDC_DESCRIPTION": return m_object[0].UDC_Description;
          case "UDC_ISSYSTEM": return m_object[0].UDC_IsSystem;
          case "UDC_SORTORDER": return m_object[0].UDC_SortOrder;
          case "UDC_SYSDATA": return m_object[0].UDC_SysData;
          case "UDC_DELETED": return m_object[0].UDC_Deleted;
          case "UDC_TIMESTAMP": return m_object[0].UDC_TimeStamp;
        }
        throw new Exception("Field '" + fieldName + "' not found");
      }
      set {
        try {
          switch (fieldName.ToUpper()) {
            case UDC_PK: m_object[0].UDC_PK = (System.Guid)value; break;
            case "UDC_DESCRIPTION": m_object[0].UDC_Description = ValvaRiaBusiness.CoreLib.ToString(value, 100); break;
            case "UDC_ISSYSTEM": m_object[0].UDC_IsSystem = (System.Boolean?)value; break;
            case "UDC_SORTORDER": m_object[0].UDC_SortOrder = (System.Int32?)value; break;
            case "UDC_SYSDATA": m_object[0].UDC_SysData = (System.Decimal?)value; break;
            case "UDC_DELETED": m_object[0].UDC_Deleted = (System.DateTime?)value; break;
            // ROW_TIMESTAMP is accepted as an alias only when setting; reading it throws "not
            // found".
            case "ROW_TIMESTAMP":
            case "UDC_TIMESTAMP": m_object[0].UDC_TimeStamp = (System.DateTime?)value; break;
            default:
              throw new Exception("Field '" + fieldName + "' not found");
          }
        } catch (Exception ex) {
          throw ex;
        }
      }
    }
    #endregion
    #region others
    public static class SortOrderBy {
      public const string Default = "T0." + UDC_SORTORDER;
      public const string Description = "T0." + UDC_DESCRIPTION;
    }
    public MNodUdc() : base(true) {
      m_object = null;
      m_object = new MNODUDC[1];
      m_object[0] = new MNODUDC();
      ObjectState = new ObjectState(true, 1);
    }
    public MNodUdc(MNODUDC obj) : base(false) {
      m_object = null;
      m_object = new MNODUDC[1];
      m_object[0] = obj;
      // A null record gives a state with zero rows, while the array still holds one null slot.
      if (obj == null) ObjectState = new ObjectState(true, 0);
      else {
        // A record attached from a context already has a key, which is kept; a detached one gets a
        // key built from its primary key.
        if (EntityKey == null) CreateEntityKey();
        ObjectState = new ObjectState(true, 1);
      }
    }
    public MNodUdc(MNODUDC[] obj) : base(false) {
      m_object = null;
      m_object = obj;
      // The state row count follows the array length, so an empty array gives 0.
      if (obj == null) ObjectState = new ObjectState(true, 0);
      else ObjectState = new ObjectState(true, obj.Length);
    }
    public MNodUdc(Exception err) : base(false) {
      m_object = null;
      m_object = new MNODUDC[1];
      // The error instance holds a single null slot so that the guarded accessors return null
      // instead of failing on a null array.
      m_object[0] = null;
      ObjectState = new ObjectState(err);
    }
    /// <summary>
    /// Query MNODUDC Table, return as an array
    /// </summary>
    /// <param name="ent">An instace of WCMETAEntities</param>
    /// <param name="criteria">Where criteria (sample: UDC_Description Like '%STRING% or use string.Format(DB_LIKE, string))</param>
    /// <param name="orderBy">Sort order (for available parameters see MNODUDC table constants,Sample:Select,OrderBy</param>
    /// <param name="skip">How many rows will be skipped (0 or not especified will process all rows)</param>
    /// <param name="take">How many rows will be teken, when((skip==take)&&(skip>0)) the rows from 'skip' to 'take' will be teken</param>
    /// <returns>A typed array containg the results of the query</returns>
    public static MNODUDC[] MNODUDCS(WCMETAEntities ent, string criteria, string orderBy, int skip, int take) {
      // Skip and Take need a stable order, so the primary key is the default sort whenever paging
      // is asked for without an order.
      if (string.IsNullOrEmpty(orderBy) && ((skip > 0) || (take > 0))) orderBy = UDC_PK;
      var str = QSystem.SQL_SELECT;
      // A negative take selects the TOP form; equal negative skip and take, for example -5 and -5,
      // reset both to 0, otherwise take -5 becomes 5 and skip is kept.
      if (take < 0) {
        if (skip == take) skip = take = 0;
        else take *= -1;
        str = str + QSystem.SQL_TOP;
        if (!string.IsNullOrEmpty(criteria)) str = str + QSystem.SQL_WHERE + criteria + " ";
      } else {
        str = str + QSystem.SQL_ALL;
        if (!string.IsNullOrEmpty(criteria)) str = str + QSystem.SQL_WHERE + criteria + " ";
        str = str + " ";
      }
      if (!string.IsNullOrEmpty(orderBy)) str = str + QSystem.SQL_ORDERBY + orderBy;
      ObjectQuery<MNODUDC> query = new ObjectQuery<MNODUDC>(str, ent, BaseObjects.MergeOption);
      // With skip 10 and take 5, rows 11 to 15 come back; with take 0 and skip 10, every row after
      // the tenth comes back; with both 0 the whole result is returned.
      if ((skip >= 0) && (take > 0)) return query.Skip(skip).Take(take).ToArray();
      else if (skip > 0) return query.Skip(skip).ToArray();
      return query.ToArray();
    }
    /// <summary>
    /// Query MNODUDC Table, return the row who match with the primary key
    /// </summary>
    /// <param name="ent">An instace of WCMETAEntities</param>
    /// <param name="pk">Value of the primary key</param>
    /// <returns>Return the especified record or null if not found</returns>
    public static MNODUDC FindByPK(WCMETAEntities ent, Guid pk) {
      object obj = null;
      // The key is built as "WCMETAEntities.MNODUDC" with UDC_PK, and TryGetObjectByKey checks the
      // context before querying the store, so a null result means no such row exists.
      if (ent.TryGetObjectByKey(new System.Data.Entity.Core.EntityKey(typeof(WCMETAEntities).Name + "." + typeof(MNODUDC).Name, UDC_PK, pk), out obj)) return (MNODUDC)obj;
      else return null;
    }
    public static int MaxSortOrder(WCMETAEntities ent) {
      // This probe only tests whether the table holds any row; with no rows the count, which is 0,
      // is returned so callers start numbering from there.
      var query = new ObjectQuery<MNODUDC>(QSystem.SQL_SELECT + QSystem.SQL_TOP + "0 *" + QSystem.SQL_FROM + TABLE_NAME, ent, System.Data.Entity.Core.Objects.MergeOption.NoTracking);
      var qry = query.Top("1");
      if (qry.Count() == 0) {
        return ent.MNODUDC.Count();
      } else return (int)ent.MNODUDC.Max(r => r.UDC_SortOrder);
    }

    public static int Count(WCMETAEntities ent, string criteria) {
      string str = QSystem.SQL_SELECT_STRING + TABLE_NAME;
      if (!string.IsNullOrEmpty(criteria)) str = str + QSystem.SQL_WHERE + criteria + " ";
      str = str + QSystem.SQL_COUNT_END;
      ObjectQuery<int> query = new ObjectQuery<int>(str, ent, System.Data.Entity.Core.Objects.MergeOption.NoTracking);
      // The count query always yields exactly one row, so index 0 is safe to read.
      return query.ToArray()[0];
    }
    public static MNodUdc Cast(MNODUDC obj) {
      return new MNodUdc(obj);
    }
    public override string ToString() {
      return Name;
    }
    /// <summary>
    /// This hides object.GetType rather than overriding it, so a call through an object reference
    /// still returns the runtime type.
    /// </summary>
    public new System.Type GetType() {
      return typeof(MNodUdc);
    }
    public override System.Reflection.PropertyInfo[] GetFieldProperties() {
      PropertyInfo[] props = typeof(MNODUDC).GetProperties();
      // Only the table columns carry the "UDC_" prefix, so navigation and framework properties are
      // left out.
      return props.Where(r => r.Name.StartsWith("UDC_")).ToArray();
    }
    private void CreateEntityKey() {
      System.Data.Entity.Core.EntityKey key = new System.Data.Entity.Core.EntityKey();
      key.EntityContainerName = typeof(WCMETAEntities).Name.ToString();
      key.EntitySetName = typeof(MNODUDC).Name;
      // The key uses the current PrimaryKey, so a key set later requires this to run again, as the
      // PrimaryKey setter does.
      key.EntityKeyValues = new System.Data.Entity.Core.EntityKeyMember[] { new System.Data.Entity.Core.EntityKeyMember(UDC_PK, PrimaryKey) };
      EntityKey = key;
    }
    #endregion
    #region overrides
    internal override int MaxSortOrder(ObjectContext ent) {
      return MaxSortOrder((WCMETAEntities)ent);
    }
    #endregion
    #endregion
  }
}
