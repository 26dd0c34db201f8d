/*
 * Wraps METAIDX entity rows as a MetaIndex business object and adds lookups that check the entity
 * context before the database. Each lookup first scans the entries the ObjectStateManager tracks
 * in the Added, Modified, Unchanged and Deleted states. That way rows created but not yet saved
 * are found, and a row marked for deletion yields null. Only when nothing tracked matches does it
 * run a FirstOrDefault query against the METAIDX set. The constructor builds one new row with a
 * generated key, Delete routes to the base delete or undo path by the options value, and METAIDXS
 * pages rows through GetObjects.
 */
#region Using Directives
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Data.Entity.Core.Objects;
using System.Linq.Expressions;
using System.Data.Entity;
using BusinessData = TORLATIX.ValvaRia.Data.EF;
#endregion

namespace TORLATIX.ValvaRia.Business
{
  /// <summary>
  /// [EntityFramework generated business object]
  /// Business object class for METAIDX
  /// </summary>
  [Serializable]
  [DataContract()]
  [DefaultProperty("Name")]
  public sealed class MetaIndex : BaseObjects<MetaIndex, BusinessData.METAIDX>
  {
    #region Variables
    #endregion

    #region Property Names
    /// <summary>
    /// Each constant spells a METAIDX property name exactly, and SortOrderBy builds its sort
    /// strings from them, so renaming an entity property means changing the matching string here.
    /// </summary>
    public const String MI_PK = "MI_PK";
    public const String MI_OBJECTIDX1 = "MI_ObjectIdx1";
    public const String MI_OBJECTIDX2 = "MI_ObjectIdx2";
    public const String MI_OBJECTIDX3 = "MI_ObjectIdx3";
    public const String MI_OBJECTIDX4 = "MI_ObjectIdx4";
    public const String MI_OBJECTIDX5 = "MI_ObjectIdx5";
    public const String MI_OBJECTIDX6 = "MI_ObjectIdx6";
    public const String MI_OBJECTIDX7 = "MI_ObjectIdx7";
    public const String MI_OBJECTIDX8 = "MI_ObjectIdx8";
    public const String MI_OBJECTIDX9 = "MI_ObjectIdx9";
    public const String MI_OBJECTIDXA = "MI_ObjectIdxA";
    public const String MI_OBJECTIDXB = "MI_ObjectIdxB";
    public const String MI_OBJECTIDXC = "MI_ObjectIdxC";
    public const String MI_OBJECTIDXD = "MI_ObjectIdxD";
    public const String MI_OBJECTIDXM = "MI_ObjectIdxM";
    public const String MI_OBJECTTABLEDIR_REF = "MI_ObjectTableDir_REF";
    public const String MI_OBJECT_REF = "MI_Object_REF";
    /// <summary>
    /// Index columns come in three groups: Object, Insp and Obs. The Obs group has only 1 to 5 plus
    /// A to D and M, and FindByObjectIndex reads only ObjectIdx1 to 5, A, B, C and D of the Object
    /// group.
    /// </summary>
    public const String MI_INSPIDX1 = "MI_InspIdx1";
    public const String MI_INSPIDX2 = "MI_InspIdx2";
    public const String MI_INSPIDX3 = "MI_InspIdx3";
    public const String MI_INSPIDX4 = "MI_InspIdx4";
    public const String MI_INSPIDX5 = "MI_InspIdx5";
    public const String MI_INSPIDX6 = "MI_InspIdx6";
    public const String MI_INSPIDX7 = "MI_InspIdx7";
    public const String MI_INSPIDX8 = "MI_InspIdx8";
    public const String MI_INSPIDX9 = "MI_InspIdx9";
    public const String MI_INSPIDXA = "MI_InspIdxA";
    public const String MI_INSPIDXB = "MI_InspIdxB";
    public const String MI_INSPIDXC = "MI_InspIdxC";
    public const String MI_INSPIDXD = "MI_InspIdxD";
    public const String MI_INSPIDXM = "MI_InspIdxM";
    public const String MI_INSPTABLEDIR_REF = "MI_InspTableDir_REF";
    public const String MI_INSP_REF = "MI_Insp_REF";
    public const String MI_OBSIDX1 = "MI_ObsIdx1";
    public const String MI_OBSIDX2 = "MI_ObsIdx2";
    public const String MI_OBSIDX3 = "MI_ObsIdx3";
    public const String MI_OBSIDX4 = "MI_ObsIdx4";
    public const String MI_OBSIDX5 = "MI_ObsIdx5";
    public const String MI_OBSIDXA = "MI_ObsIdxA";
    public const String MI_OBSIDXB = "MI_ObsIdxB";
    public const String MI_OBSIDXC = "MI_ObsIdxC";
    public const String MI_OBSIDXD = "MI_ObsIdxD";
    public const String MI_OBSIDXM = "MI_ObsIdxM";
    public const String MI_OBSTABLEDIR_REF = "MI_ObsTableDir_REF";
    public const String MI_OBS_REF = "MI_Obs_REF";
    public const String MI_PROJDIR_REF = "MI_ProjDir_REF";
    public const String MI_PROJECT_REF = "MI_Project_REF";
    public const String MI_PROJECTVERSION = "MI_ProjectVersion";
    public const String MI_PROJECTTYPE = "MI_ProjectType";
    public const String MI_PROJECTUSAGE = "MI_ProjectUsage";
    public const String MI_PROJECTSTATUS = "MI_ProjectStatus";
    public const String MI_DATABASEKEY = "MI_DatabaseKey";
    public const String MI_DATABASETYPE = "MI_DatabaseType";
    public const String MI_AUTHENTICATION = "MI_Authentication";
    public const String MI_SERVERORPATH = "MI_ServerOrPath";
    public const String MI_PORT = "MI_Port";
    public const String MI_SERVICE = "MI_Service";
    public const String MI_DATABASE = "MI_Database";
    public const String MI_DATABASEOPTION = "MI_DatabaseOption";
    public const String MI_USER = "MI_User";
    public const String MI_PASSWORD = "MI_Password";
    public const String MI_ENCRYPTED = "MI_Encrypted";
    public const String MI_HOSTDIR_REF = "MI_HostDir_REF";
    public const String MI_CONTROL = "MI_Control";
    public const String MI_FROMSOURCE = "MI_FromSource";
    public const String MI_INDEXCREATED = "MI_IndexCreated";
    public const String MI_INDEXUPDATED = "MI_IndexUpdated";
    public const String MI_INDEXACTIV = "MI_IndexActiv";
    public const String MI_ONREINDEX = "MI_OnReIndex";
    public const String MI_UPDATEDBY = "MI_UpdatedBy";
    public const String MI_FROMWORKSTATION = "MI_FromWorkstation";
    public const String MI_FOREIGN_REF = "MI_Foreign_REF";
    public const String MI_SORTORDER = "MI_SortOrder";
    public const String MI_SYSDATA = "MI_SysData";
    public const String MI_DELETED = "MI_Deleted";
    public const String MI_TIMESTAMP = "MI_TimeStamp";
    #endregion

    #region SortOrderBy
    /// <summary>
    /// These are orderBy strings that put the T0. prefix before a column name; for example, Default
    /// becomes "T0.MI_SortOrder".
    /// </summary>
    public static class SortOrderBy
    {
      public const String Default = "T0." + MI_SORTORDER;
      public const String ObjIndex1 = "T0." + MI_OBJECTIDX1;
      public const String InsIndex1 = "T0." + MI_INSPIDX1;
      public const String ObsIndex1 = "T0." + MI_OBSIDX1;
    }
    #endregion

    #region Constructors
    /// <summary>
    /// Builds a new, unsaved index row wrapped as a one-element array. The row gets a fresh primary
    /// key, the given object table directory and object reference, and objectIndex as ObjectIdx1,
    /// which defaults to "New Index". Every other column keeps the entity's default value.
    /// </summary>
    public MetaIndex(Guid tableDir, Guid objectId, String objectIndex = "New Index")
      : base(true)
    {
      m_object = new BusinessData.METAIDX[] {new BusinessData.METAIDX()};
      m_object[0].MI_PK = System.Guid.NewGuid();
      m_object[0].MI_ObjectTableDir_REF = tableDir;
      m_object[0].MI_Object_REF = objectId;
      m_object[0].MI_ObjectIdx1 = objectIndex;
      CreateEntityKey();
      ObjectState = new ObjectState(true, 1);
    }

    /// <summary>
    /// Finds the first index row whose Object index columns hold objectIndex, choosing the columns
    /// by the value's runtime type. DateTime checks ObjectIdxA, Int32 checks ObjectIdxB, and
    /// Decimal checks ObjectIdxC or ObjectIdxD. Anything else is cast to String and checked against
    /// ObjectIdx1 to 5, so the value must be one of these four types, since another type such as
    /// Int64 makes that cast throw InvalidCastException.
    /// </summary>
    public static BusinessData.METAIDX FindByObjectIndex(BusinessData.WCMETAEntities ent, Object objectIndex)
    {
      BusinessData.METAIDX row = null;
      // A null objectIndex skips both the context scan and the query, and the method returns null.
      if (objectIndex != null)
      {
        // Scans every METAIDX entity the context tracks in any of the four states, and the first
        // match decides the result. A row already marked Deleted returns null even though the
        // database still holds it until changes are saved, and a row added but not yet saved is
        // returned before any query runs.
        foreach (ObjectStateEntry objectStateEntry in (ent as ObjectContext).ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(BusinessData.METAIDX))))
        {
          row = objectStateEntry.Entity as BusinessData.METAIDX;
          if (objectIndex.GetType().Equals(typeof(DateTime)))
          {
            if (row.MI_ObjectIdxA == (DateTime) objectIndex)
              return ((objectStateEntry.State == System.Data.Entity.EntityState.Deleted) ? null : row);
          }
          else if (objectIndex.GetType().Equals(typeof(Int32)))
          {
            if (row.MI_ObjectIdxB == (Int32) objectIndex)
              return ((objectStateEntry.State == System.Data.Entity.EntityState.Deleted) ? null : row);
          }
          else if (objectIndex.GetType().Equals(typeof(Decimal)))
          {
            // For example, objectIndex 12.5m matches a row whose ObjectIdxC or ObjectIdxD equals
            // 12.5.
            if (row.MI_ObjectIdxC == (Decimal) objectIndex || row.MI_ObjectIdxD == (Decimal) objectIndex)
              return ((objectStateEntry.State == System.Data.Entity.EntityState.Deleted) ? null : row);
          }
          else
          {
            if (row.MI_ObjectIdx1 == (String) objectIndex || row.MI_ObjectIdx2 == (String) objectIndex || row.MI_ObjectIdx3 == (String) objectIndex || row.MI_ObjectIdx4 == (String) objectIndex || row.MI_ObjectIdx5 == (String) objectIndex)
              return ((objectStateEntry.State == System.Data.Entity.EntityState.Deleted) ? null : row);
          }
        }
        // Nothing tracked matched, so the same type rule is applied as a database query. The boxed
        // value is first unboxed into a typed local, so the lambda compares against a plain
        // DateTime, Int32, Decimal or String.
        if (objectIndex.GetType().Equals(typeof(DateTime)))
        {
          DateTime search = (DateTime) objectIndex;
          return System.Linq.Queryable.FirstOrDefault(ent.METAIDX, r => r.MI_ObjectIdxA == search);
        }
        if (objectIndex.GetType().Equals(typeof(Int32)))
        {
          Int32 search = (Int32) objectIndex;
          return System.Linq.Queryable.FirstOrDefault(ent.METAIDX, r => r.MI_ObjectIdxB == search);
        }
        if (objectIndex.GetType().Equals(typeof(Decimal)))
        {
          Decimal search = (Decimal) objectIndex;
          return System.Linq.Queryable.FirstOrDefault(ent.METAIDX, r => r.MI_ObjectIdxC == search || r.MI_ObjectIdxD == search);
        }
        else
        {
          String search = (String) objectIndex;
          return System.Linq.Queryable.FirstOrDefault(ent.METAIDX, r => r.MI_ObjectIdx1 == search || r.MI_ObjectIdx2 == search || r.MI_ObjectIdx3 == search || r.MI_ObjectIdx4 == search || r.MI_ObjectIdx5 == search);
        }
      }
      // This is reached only when objectIndex is null, because every non-null path returns above,
      // so row is still null here.
      return row;
    }
    
    /// <summary>
    /// Finds the index row identified by all six references at once: Object, Insp and Obs, each as
    /// a table directory plus a row reference. Tracked entries are scanned first, exactly as in
    /// FindByObjectIndex, so unsaved rows are found and a tracked Deleted match returns null.
    /// Otherwise the database is queried with the same six equalities, and null comes back when no
    /// row matches.
    /// </summary>
    public static BusinessData.METAIDX FindByObjectReference(BusinessData.WCMETAEntities ent, Guid objTableDir, Guid objRef, Guid insTableDir, Guid insRef, Guid obsTableDir, Guid obsRef)
    {
      BusinessData.METAIDX row;
      foreach (ObjectStateEntry objectStateEntry in (ent as ObjectContext).ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(BusinessData.METAIDX))))
      {
        row = objectStateEntry.Entity as BusinessData.METAIDX;
        if (row.MI_ObjectTableDir_REF == objTableDir && row.MI_Object_REF == objRef && row.MI_InspTableDir_REF == insTableDir && row.MI_Insp_REF == insRef && row.MI_ObsTableDir_REF == obsTableDir && row.MI_Obs_REF == obsRef)
          return ((objectStateEntry.State == System.Data.Entity.EntityState.Deleted) ? null : row);
      }
      return System.Linq.Queryable.FirstOrDefault(ent.METAIDX, r => r.MI_ObjectTableDir_REF == objTableDir && r.MI_Object_REF == objRef && r.MI_InspTableDir_REF == insTableDir && r.MI_Insp_REF == insRef && r.MI_ObsTableDir_REF == obsTableDir && r.MI_Obs_REF == obsRef);
    }
    #endregion
    
    #region Undo/Redo
    /// <summary>
    /// Routes by options: values above 1 go to BaseObjects.Delete, and every other value, including
    /// 0, 1 and negatives, goes to BaseObjects.DeleteUndo, with all other arguments passed through
    /// unchanged. For example, options 2 takes the Delete path and options 1 takes the DeleteUndo
    /// path.
    /// </summary>
    public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, String user, String workstation, Int32 options, Guid? reference = null)
    {
      if (options > 1)
        return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
      else
        return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
    }
    #endregion

    /// <summary>
    /// The remaining constructors hand an existing entity, an array of entities or an exception
    /// straight to the base class, and the parameterless one adds nothing of its own.
    /// </summary>
    public MetaIndex() {}
    public MetaIndex(BusinessData.METAIDX obj) : base(obj) {}
    public MetaIndex(BusinessData.METAIDX[] obj) : base(obj) {}
    public MetaIndex(Exception err) : base(err) {}
    /// <summary>
    /// Returns METAIDX rows from GetObjects, passing the criteria string, orderBy, skip and take
    /// through unchanged.
    /// </summary>
    public static BusinessData.METAIDX[] METAIDXS(BusinessData.WCMETAEntities ent, String criteria, String orderBy, Int32 skip, Int32 take)
    {
      return GetObjects(ent, criteria, orderBy, skip, take);
    }
  }
}
