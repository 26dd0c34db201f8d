/*
 * Wraps NODREP entity records in the shared BaseObjects layer, adding a constructor for new
 * records, lookups by method, type and date, and typed links to related records. Each lookup scans
 * the entries the context already tracks before it queries the store, so unsaved additions and
 * pending deletions are taken into account. Each link setter copies a related object's primary key
 * into one REP_*_REF column, and each getter turns that key back into an object through
 * OnFindCallBack, hiding objects whose Deleted value is set. The participant and document members
 * pass their work on to inherited implementations.
 */
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace TORLATIX.ValvaRia.Business
{
  [Serializable]
  [DataContract]
  [System.ComponentModel.DefaultProperty("Name")]
  public sealed class NodeReport : BaseObjects<NodeReport, NODREP>
  {
    #region Static stuff

    #region PropertyField Names and SortOrderBy
    /// <summary>
    /// Column names of the NODREP record, also used to build the SortOrderBy strings below.
    /// </summary>
    public const string
        REP_PK = "REP_PK",
        REP_TECHASST_REF = "REP_TechAsst_REF",
        REP_NODE_REF = "REP_Node_REF",
        REP_JOB_REF = "REP_Job_REF",
        REP_KEY = "REP_Key",
        REP_TYPE = "REP_Type",
        REP_METHODGROUP = "REP_MethodGroup",
        REP_METHOD = "REP_Method",
        REP_METHODCODE = "REP_MethodCode",
        REP_SYSTEM = "REP_System",
        REP_DATE = "REP_Date",
        REP_TIME = "REP_Time",
        REP_OPERATOR_REF = "REP_Operator_REF",
        REP_EQUIPMENT_REF = "REP_Equipment_REF",
        REP_BUDGET = "REP_Budget",
        REP_STATE = "REP_State",
        REP_STATEDATE = "REP_StateDate",
        REP_MATERIALGROUP = "REP_MaterialGroup",
        REP_MATERIAL = "REP_Material",
        REP_TIMEUSED = "REP_TimeUsed",
        REP_WATERCONSUMPTION = "REP_WaterConsumption",
        REP_WARRANTY = "REP_Warranty",
        REP_SLUDGEAMOUNT = "REP_SludgeAmount",
        REP_MEMO = "REP_Memo",
        REP_SORTORDER = "REP_SortOrder",
        REP_SYSDATA = "REP_SysData",
        REP_DELETED = "REP_Deleted",
        REP_TIMESTAMP = "REP_TimeStamp"
    ;
    /// <summary>
    /// Each string qualifies its columns with the "T0." alias, e.g. MethodType becomes
    /// "T0.REP_Method, T0.REP_Type", sorting by method first and type second; TypeMethod reverses
    /// that order.
    /// </summary>
    public static class SortOrderBy
    {
      public const string Default = "T0." + REP_SORTORDER;
      public const string MethodType = "T0." + REP_METHOD + ", T0." + REP_TYPE;
      public const string TypeMethod = "T0." + REP_TYPE + ", T0." + REP_METHOD;
    }

    #endregion PropertyField Names and SortOrderBy

    /// <summary>
    /// Builds a one-element entity array holding a fresh NODREP with a new Guid key and the given
    /// method, type and date. CreateEntityKey runs only after REP_PK and the other fields are
    /// assigned.
    /// </summary>
    public NodeReport(string method = "New Method", string type = "UKN", DateTime? date = null) : base(true)
    {
      m_object = new NODREP[1];
      m_object[0] = new NODREP();
      m_object[0].REP_PK = Guid.NewGuid();
      m_object[0].REP_Method = method;
      m_object[0].REP_Type = type;
      m_object[0].REP_Date = date;

      CreateEntityKey();
      ObjectState = new ObjectState(true, 1);
    }

    /// <summary>
    /// Finds one report matching all given filters, where a null or empty method or type, or a null
    /// date, matches anything. Tracked NODREP entries in any of the four listed states are checked
    /// first, so a report added but not yet saved can be found. The first tracked match decides the
    /// result: if its entry is Deleted the method returns null instead of going on to the store.
    /// Only when nothing tracked matches is the database queried.
    /// </summary>
    public static NODREP FindByMethodAndTypeAndDate(WCUSEREntities ent, string method, string type, DateTime? date)
    {
      // now lets find the local object first ....
      foreach (ObjectStateEntry osentry in ((ObjectContext)ent).ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged |
            EntityState.Added |
            EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(NODREP))))
      {
        // The Where filter checks the exact runtime type, so the cast cannot fail.
        NODREP entity = (NODREP)osentry.Entity;

        // Comparisons ignore case, so method "flush" matches a stored "FLUSH"; a null field on the
        // entity just fails to match. A null date skips the date test, while a given date must
        // equal REP_Date exactly, including its time part.
        if (String.IsNullOrEmpty(method) ? true : method.Equals(entity.REP_Method, StringComparison.OrdinalIgnoreCase))
          if (String.IsNullOrEmpty(type) ? true : type.Equals(entity.REP_Type, StringComparison.OrdinalIgnoreCase))
            if (date.HasValue ? date == entity.REP_Date : true)
              return (osentry.State == EntityState.Deleted ? null : entity);
      }

      // Same filters as the local scan, written as an expression so the query can run against the
      // store.
      Expression<Func<NODREP, bool>> lmbda = r => (String.IsNullOrEmpty(method) ? true : r.REP_Method.Equals(method, StringComparison.OrdinalIgnoreCase)) &&
                                            (String.IsNullOrEmpty(type) ? true : r.REP_Type.Equals(type, StringComparison.OrdinalIgnoreCase)) &&
                                            (date == null ? true : r.REP_Date == date);

      // Returns null when no stored row matches. A database query does not return Added entities
      // that are not yet saved, which is why the tracked entries are scanned first.
      return ent.NODREP.FirstOrDefault(lmbda);
    }
    /// <summary>
    /// Same search as FindByMethodAndTypeAndDate, limited to reports whose REP_Node_REF equals the
    /// given node.
    /// </summary>
    public static NODREP FindByNodeAndMethodAndTypeAndDate(WCUSEREntities ent, Guid node, string method, string type, DateTime? date)
    {
      // now lets find the local object first ....
      foreach (ObjectStateEntry osentry in ((ObjectContext)ent).ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged |
            EntityState.Added |
            EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(NODREP))))
      {
        NODREP entity = (NODREP)osentry.Entity;

        // A report with no node reference never matches, since a null reference is not equal to
        // any Guid.
        if (entity.REP_Node_REF == node)
        {
          if (String.IsNullOrEmpty(method) ? true : method.Equals(entity.REP_Method, StringComparison.OrdinalIgnoreCase))
            if (String.IsNullOrEmpty(type) ? true : type.Equals(entity.REP_Type, StringComparison.OrdinalIgnoreCase))
              if (date.HasValue ? date == entity.REP_Date : true)
                return (osentry.State == EntityState.Deleted ? null : entity);
        }
      }

      // The node condition comes first, and the optional filters are joined to it with AND.
      Expression<Func<NODREP, bool>> lmbda = r => r.REP_Node_REF == node &&
                                            (String.IsNullOrEmpty(method) ? true : r.REP_Method.Equals(method, StringComparison.OrdinalIgnoreCase)) &&
                                            (String.IsNullOrEmpty(type) ? true : r.REP_Type.Equals(type, StringComparison.OrdinalIgnoreCase)) &&
                                            (date == null ? true : r.REP_Date == date);

      return ent.NODREP.FirstOrDefault(lmbda);
    }
    /// <summary>
    /// Same search limited to reports whose REP_TechAsst_REF equals the given key; a report with a
    /// null reference is skipped.
    /// </summary>
    public static NODREP FindByTechAssetAndMethodAndTypeAndDate(WCUSEREntities ent, Guid techasset, string method, string type, DateTime? date)
    {
      // now lets find the local object first ....
      foreach (ObjectStateEntry osentry in ((ObjectContext)ent).ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged |
            EntityState.Added |
            EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(NODREP))))
      {
        // The Where filter checks the exact runtime type, so the cast cannot fail.
        NODREP entity = (NODREP)osentry.Entity;

        if (entity.REP_TechAsst_REF == techasset)
        {
          if (String.IsNullOrEmpty(method) ? true : method.Equals(entity.REP_Method, StringComparison.OrdinalIgnoreCase))
            if (String.IsNullOrEmpty(type) ? true : type.Equals(entity.REP_Type, StringComparison.OrdinalIgnoreCase))
              if (date.HasValue ? date == entity.REP_Date : true)
                return (osentry.State == EntityState.Deleted ? null : entity);
        }
      }

      // The asset condition is required; method, type and date stay optional, as in the local
      // scan.
      Expression<Func<NODREP, bool>> lmbda = r => r.REP_TechAsst_REF == techasset &&
                                            (String.IsNullOrEmpty(method) ? true : r.REP_Method.Equals(method, StringComparison.OrdinalIgnoreCase)) &&
                                            (String.IsNullOrEmpty(type) ? true : r.REP_Type.Equals(type, StringComparison.OrdinalIgnoreCase)) &&
                                            (date == null ? true : r.REP_Date == date);

      return ent.NODREP.FirstOrDefault(lmbda);
    }
    /// <summary>
    /// Same search limited to reports whose REP_Job_REF equals the given key; a report with a null
    /// reference is skipped.
    /// </summary>
    public static NODREP FindByJobAndMethodAndTypeAndDate(WCUSEREntities ent, Guid job, string method, string type, DateTime? date)
    {
      // now lets find the local object first ....
      foreach (ObjectStateEntry osentry in ((ObjectContext)ent).ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged |
            EntityState.Added |
            EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(NODREP))))
      {
        // The Where filter checks the exact runtime type, so the cast cannot fail.
        NODREP entity = (NODREP)osentry.Entity;

        if (entity.REP_Job_REF == job)
        {
          if (String.IsNullOrEmpty(method) ? true : method.Equals(entity.REP_Method, StringComparison.OrdinalIgnoreCase))
            if (String.IsNullOrEmpty(type) ? true : type.Equals(entity.REP_Type, StringComparison.OrdinalIgnoreCase))
              if (date.HasValue ? date == entity.REP_Date : true)
                return (osentry.State == EntityState.Deleted ? null : entity);
        }
      }

      // The job condition is required; method, type and date stay optional, as in the local scan.
      Expression<Func<NODREP, bool>> lmbda = r => r.REP_Job_REF == job &&
                                            (String.IsNullOrEmpty(method) ? true : r.REP_Method.Equals(method, StringComparison.OrdinalIgnoreCase)) &&
                                            (String.IsNullOrEmpty(type) ? true : r.REP_Type.Equals(type, StringComparison.OrdinalIgnoreCase)) &&
                                            (date == null ? true : r.REP_Date == date);

      return ent.NODREP.FirstOrDefault(lmbda);
    }

    #endregion Static stuff

    #region non static stuff

    #region User Functions

    /// <summary>
    /// Static entry point that passes every argument to DeleteUndo unchanged and returns its
    /// result.
    /// </summary>
    public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, String user, String workstation, int options)
    {
      return DeleteUndo(ent, obj, undoPoint, user, workstation, options);
    }
    /// <summary>
    /// Does nothing when this report is not valid. Passing an object that is not valid clears the
    /// link instead of keeping the old key.
    /// </summary>
    public void SetTechAsset(TechAsset obj)
    {
      if (IsValid(this))
      {
        if (IsValid(obj))
          Data.REP_TechAsst_REF = obj.PrimaryKey;
        else
          Data.REP_TechAsst_REF = null;
      }
    }
    /// <summary>
    /// Returns null when no callback is set, when this report is not valid, when no asset key is
    /// stored, or when the resolved object has a Deleted value.
    /// </summary>
    public TechAsset GetTechAsset()
    {
      if (OnFindCallBack != null)
        if (IsValid(this))
          if (Data.REP_TechAsst_REF.HasValue)
          {
            BaseObjects obj = OnFindCallBack(typeof(TechAsset), (Guid)Data.REP_TechAsst_REF);

            if (!obj.Deleted.HasValue)
              return (TechAsset)obj;
          }

      return null;
    }
    /// <summary>
    /// Does nothing when this report is not valid; an object that is not valid clears REP_Job_REF.
    /// </summary>
    public void SetJob(Job obj)
    {
      if (IsValid(this))
      {
        if (IsValid(obj))
          Data.REP_Job_REF = obj.PrimaryKey;
        else
          Data.REP_Job_REF = null;
      }
    }
    /// <summary>
    /// Resolves REP_Job_REF through OnFindCallBack and returns null in the same cases as
    /// GetTechAsset.
    /// </summary>
    public Job GetJob()
    {
      if (OnFindCallBack != null)
        if (IsValid(this))
          if (Data.REP_Job_REF.HasValue)
          {
            BaseObjects obj = OnFindCallBack(typeof(Job), (Guid)Data.REP_Job_REF);

            if (!obj.Deleted.HasValue)
              return (Job)obj;
          }

      return null;
    }
    /// <summary>
    /// Does nothing when this report is not valid; an object that is not valid clears REP_Node_REF.
    /// </summary>
    public void SetNode(Node obj)
    {
      if (IsValid(this))
      {
        if (IsValid(obj))
          Data.REP_Node_REF = obj.PrimaryKey;
        else
          Data.REP_Node_REF = null;
      }
    }
    /// <summary>
    /// Resolves REP_Node_REF through OnFindCallBack and returns null in the same cases as
    /// GetTechAsset.
    /// </summary>
    public Node GetNode()
    {
      if (OnFindCallBack != null)
        if (IsValid(this))
          if (Data.REP_Node_REF.HasValue)
          {
            BaseObjects obj = OnFindCallBack(typeof(Node), (Guid)Data.REP_Node_REF);

            if (!obj.Deleted.HasValue)
              return (Node)obj;
          }

      return null;
    }
    /// <summary>
    /// Does nothing when this report is not valid; an object that is not valid clears
    /// REP_Operator_REF.
    /// </summary>
    public void SetOperator(_Operator obj)
    {
      if (IsValid(this))
      {
        if (IsValid(obj))
          Data.REP_Operator_REF = obj.PrimaryKey;
        else
          Data.REP_Operator_REF = null;
      }
    }
    /// <summary>
    /// Resolves REP_Operator_REF through OnFindCallBack and returns null in the same cases as
    /// GetTechAsset.
    /// </summary>
    public _Operator GetOperator()
    {
      if (OnFindCallBack != null)
        if (IsValid(this))
          if (Data.REP_Operator_REF.HasValue)
          {
            BaseObjects obj = OnFindCallBack(typeof(_Operator), (Guid)Data.REP_Operator_REF);

            if (!obj.Deleted.HasValue)
              return (_Operator)obj;
          }

      return null;
    }
    /// <summary>
    /// Does nothing when this report is not valid; an object that is not valid clears
    /// REP_Equipment_REF.
    /// </summary>
    public void SetEqupment(Equipment obj)
    {
      if (IsValid(this))
      {
        if (IsValid(obj))
          Data.REP_Equipment_REF = obj.PrimaryKey;
        else
          Data.REP_Equipment_REF = null;
      }
    }
    /// <summary>
    /// Resolves REP_Equipment_REF through OnFindCallBack and returns null in the same cases as
    /// GetTechAsset.
    /// </summary>
    public Equipment GetEquipment()
    {
      if (OnFindCallBack != null)
        if (IsValid(this))
          if (Data.REP_Equipment_REF.HasValue)
          {
            BaseObjects obj = OnFindCallBack(typeof(Equipment), (Guid)Data.REP_Equipment_REF);

            if (!obj.Deleted.HasValue)
              return (Equipment)obj;
          }

      return null;
    }

    #endregion User Functions

    #region Generated API Entity Related Functions

    /// <summary>
    /// Passes the criteria, sort string, skip and take unchanged to the inherited GetObjects, using
    /// the context as an ObjectContext.
    /// </summary>
    public static NODREP[] NODREPS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
    {
      return GetObjects((ObjectContext)ent, criteria, orderBy, skip, take);
    }

    #region Call Generated API

    /// <summary>
    /// Passes its arguments to the inherited N_PARTICIPANTS; the default values shown here are what
    /// that call receives when the caller leaves them out.
    /// </summary>
    public PARTICIPANT[] PARTICIPANTS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
    {
      return N_PARTICIPANTS(criteria, orderBy, skip, take);
    }
    /// <summary>
    /// Passes the participant and role to N_AddParticipantAs; the role defaults to "UKN", the same
    /// default the new-record constructor uses for type.
    /// </summary>
    public NodePX AddParticipantAs(Participant participant, string asType = "UKN")
    {
      return N_AddParticipantAs(participant, asType);
    }
    /// <summary>
    /// Override that only calls the base implementation with the same arguments.
    /// </summary>
    public override DOCU[] DOCUMENTS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
    {
      return base.DOCUMENTS(criteria, orderBy, skip, take);
    }
    /// <summary>
    /// Override that only calls the base implementation with the same arguments.
    /// </summary>
    public override DocuX AddDocument(Docu obj, bool exclusive)
    {
      return base.AddDocument(obj, exclusive);
    }

    #endregion Call Generated API
    #endregion Generated API Entity Related Functions

    #endregion non static stuff

    #region Constructors and Destructors ....

    /// <summary>
    /// Builds a wrapper without entity data.
    /// </summary>
    public NodeReport() : base() { }
    /// <summary>
    /// Wraps an entity that already exists, e.g. one returned by the Find methods.
    /// </summary>
    public NodeReport(NODREP obj) : base(obj) { }
    /// <summary>
    /// Wraps an array of entities, e.g. the result of NODREPS.
    /// </summary>
    public NodeReport(NODREP[] obj) : base(obj) { }
    /// <summary>
    /// Builds a wrapper that carries an error.
    /// </summary>
    public NodeReport(Exception err) : base(err) { }

    #endregion Constructors and Destructors ....
  }
}
