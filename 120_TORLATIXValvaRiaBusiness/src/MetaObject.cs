/*
 * Wraps METAOBJ entity rows as a MetaObject business object and adds key lookups that search the
 * context's tracked entries before the database. A tracked match in any state decides the result,
 * with Deleted giving null, and only an unmatched key falls through to a FirstOrDefault query on
 * the METAOBJ set. Unlike MetaIndex, the constructor takes its primary key from the caller instead
 * of generating one.
 */
#region Using Directives
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Data.Entity.Core.Objects;
using BusinessData = TORLATIX.ValvaRia.Data.EF;
#endregion

namespace TORLATIX.ValvaRia.Business
{
  /// <summary>
  /// [EntityFramework generated business object]
  /// Business object class for METAOBJ
  /// </summary>
  [Serializable]
  [DataContract()]
  [DefaultProperty("Name")]
  public sealed class MetaObject : BaseObjects<MetaObject, BusinessData.METAOBJ>
  {
    #region Variables
    #endregion

    #region Property Names
    /// <summary>
    /// These strings equal the METAOBJ property names, and SortOrderBy puts T0. before
    /// OBJ_SortOrder and OBJ_Key, giving for example "T0.OBJ_Key".
    /// </summary>
    public const String OBJ_PK = "OBJ_PK";
    public const String OBJ_PROJDIR_REF = "OBJ_ProjDir_REF";
    public const String OBJ_KEY = "OBJ_Key";
    public const String OBJ_FOREIGN_REF = "OBJ_Foreign_REF";
    public const String OBJ_SORTORDER = "OBJ_SortOrder";
    public const String OBJ_SYSDATA = "OBJ_SysData";
    public const String OBJ_DELETED = "OBJ_Deleted";
    public const String OBJ_TIMESTAMP = "OBJ_TimeStamp";
    #endregion

    #region SortOrderBy
    public static class SortOrderBy
    {
      public const String Default = "T0." + OBJ_SORTORDER;
      public const String ObjIndex1 = "T0." + OBJ_KEY;
    }
    #endregion

    #region Constructors

    /// <summary>
    /// Builds one new, unsaved METAOBJ row from the caller's primary key, project reference and
    /// key, which defaults to "New Object". The key is stored as given, without any lookup for an
    /// existing row that already uses it.
    /// </summary>
    public MetaObject(Guid primaryKey, Guid projectId, String key = "New Object")
      : base(true)
    {
      m_object = new BusinessData.METAOBJ[] {new BusinessData.METAOBJ()};
      m_object[0].OBJ_PK = primaryKey;
      m_object[0].OBJ_ProjDir_REF = projectId;
      m_object[0].OBJ_Key = key;
      CreateEntityKey();
      ObjectState = new ObjectState(true, 1);
    }

    /// <summary>
    /// Returns the first row with this key across all projects, checking tracked entries first. A
    /// Deleted entry that is found first yields null, even if another tracked or stored row in a
    /// different project has the same key.
    /// </summary>
    public static BusinessData.METAOBJ FindByKey(BusinessData.WCMETAEntities ent, String key)
    {
      foreach (ObjectStateEntry objectStateEntry in (ent as ObjectContext).ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(BusinessData.METAOBJ))))
      {
        BusinessData.METAOBJ row = objectStateEntry.Entity as BusinessData.METAOBJ;
        if (row.OBJ_Key == key)
          return ((objectStateEntry.State == System.Data.Entity.EntityState.Deleted) ? null : row);
      }
      return System.Linq.Queryable.FirstOrDefault(ent.METAOBJ, r => r.OBJ_Key == key);
    }
    /// <summary>
    /// Uses the same two-step lookup narrowed to one project, so equal keys in different projects
    /// do not collide.
    /// </summary>
    public static BusinessData.METAOBJ FindByProjectAndKey(BusinessData.WCMETAEntities ent, Guid project, String key)
    {
      foreach (ObjectStateEntry objectStateEntry in (ent as ObjectContext).ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(BusinessData.METAOBJ))))
      {
        BusinessData.METAOBJ row = objectStateEntry.Entity as BusinessData.METAOBJ;
        if (row.OBJ_ProjDir_REF == project && row.OBJ_Key == key)
          return ((objectStateEntry.State == System.Data.Entity.EntityState.Deleted) ? null : row);
      }
      return System.Linq.Queryable.FirstOrDefault(ent.METAOBJ, r => r.OBJ_ProjDir_REF == project && r.OBJ_Key == key);
    }
    #endregion
    
    #region Undo/Redo
    /// <summary>
    /// Values of options above 1 select BaseObjects.Delete and anything else selects
    /// BaseObjects.DeleteUndo, the same routing as in MetaIndex.
    /// </summary>
    public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, String user, String workstation, Int32 options, Guid? reference = null)
    {
      if (options > 1)
        return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
      else
        return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
    }
    #endregion

    public MetaObject() {}
    public MetaObject(BusinessData.METAOBJ obj) : base(obj) {}
    public MetaObject(BusinessData.METAOBJ[] obj) : base(obj) {}
    public MetaObject(Exception err) : base(err) {}
    /// <summary>
    /// Returns METAOBJ rows from GetObjects with criteria, orderBy, skip and take passed through
    /// unchanged.
    /// </summary>
    public static BusinessData.METAOBJ[] METAOBJS(BusinessData.WCMETAEntities ent, String criteria, String orderBy, Int32 skip, Int32 take)
    {
      return GetObjects(ent, criteria, orderBy, skip, take);
    }
  }
}
