using System;
using System.Linq;
using System.Data.Entity;
using System.ComponentModel;
using System.Runtime.Serialization;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.Data;
using System.Data.Entity.Core.Objects;

namespace TORLATIX.ValvaRia.Business {

  /// <summary>
  /// Wraps entities of the 'NODBLDG' entity set.
  /// To create a new 'NODBLDG', use the constructor taking a key and a type.
  /// </summary>
  [Serializable]
  [DataContract, DefaultProperty("Name")]
  public sealed class NodeBuilding : BaseObjects<NodeBuilding, NODBLDG> {

    #region Properties
    /// <summary>
    /// These names match the entity's property names as text, for use in criteria and orderBy
    /// strings. Renaming a property without changing its constant breaks those strings only at run
    /// time.
    /// </summary>
    public const string NOB_PK = "NOB_PK";
    public const string NOB_NODE_FK = "NOB_Node_FK";
    public const string NOB_BUILDING_REF = "NOB_Building_REF";
    public const string NOB_KEY = "NOB_Key";
    public const string NOB_TYPE = "NOB_Type";
    public const string NOB_NUMBER = "NOB_Number";
    public const string NOB_MANUFACTURER_REF = "NOB_Manufacturer_REF";
    public const string NOB_BUILDINGTYPE = "NOB_BuildingType";
    public const string NOB_BUILDINGCLASS = "NOB_BuildingClass";
    public const string NOB_INVENTORYNUMBER = "NOB_InventoryNumber";
    public const string NOB_FUNCTION = "NOB_Function";
    public const string NOB_OBJECT = "NOB_Object";
    public const string NOB_OBJECTTYPE = "NOB_ObjectType";
    public const string NOB_TOPCOVERSIZE1 = "NOB_TopCoverSize1";
    public const string NOB_TOPCOVERSIZE2 = "NOB_TopCoverSize2";
    public const string NOB_TOPCOVERHEIGHT = "NOB_TopCoverHeight";
    public const string NOB_BOTTOMCOVERSIZE1 = "NOB_BottomCoverSize1";
    public const string NOB_BOTTOMCOVERSIZE2 = "NOB_BottomCoverSize2";
    public const string NOB_BOTTOMCOVERHEIGHT = "NOB_BottomCoverHeight";
    public const string NOB_TOPSIZE1 = "NOB_TopSize1";
    public const string NOB_TOPSIZE2 = "NOB_TopSize2";
    public const string NOB_TOPHEIGHT = "NOB_TopHeight";
    public const string NOB_BOTTOMSIZE1 = "NOB_BottomSize1";
    public const string NOB_BOTTOMSIZE2 = "NOB_BottomSize2";
    public const string NOB_BOTTOMHEIGHT = "NOB_BottomHeight";
    public const string NOB_SENSORPOSITION = "NOB_SensorPosition";
    public const string NOB_MATERIAL = "NOB_Material";
    public const string NOB_PROTECTION = "NOB_Protection";
    public const string NOB_SEALING = "NOB_Sealing";
    public const string NOB_BYPASS = "NOB_Bypass";
    public const string NOB_CERTIFIACTE = "NOB_Certifiacte";
    public const string NOB_NUMBEROFCONES = "NOB_NumberOfCones";
    public const string NOB_COVER_REF = "NOB_Cover_REF";
    public const string NOB_ENTRY_REF = "NOB_Entry_REF";
    public const string NOB_POINT_REF = "NOB_Point_REF";
    public const string NOB_INFLOWHEIGHT = "NOB_InflowHeight";
    public const string NOB_OUTFLOWHEIGHT = "NOB_OutflowHeight";
    public const string NOB_CONSTRUCTIONDATE = "NOB_ConstructionDate";
    public const string NOB_CONSTRUCTIONDATETEXT = "NOB_ConstructionDateText";
    public const string NOB_RENEWDATE = "NOB_RenewDate";
    public const string NOB_STARTUPDATE = "NOB_StartupDate";
    public const string NOB_DATASTATE = "NOB_DataState";
    public const string NOB_MEMO = "NOB_Memo";
    public const string NOB_SURFACE = "NOB_Surface";
    public const string NOB_SURFACETANK = "NOB_SurfaceTank";
    public const string NOB_SURFACEEXTRA = "NOB_SurfaceExtra";
    public const string NOB_SURFACEOTHER = "NOB_SurfaceOther";
    public const string NOB_SURFACESENSOR = "NOB_SurfaceSensor";
    public const string NOB_VOLUME = "NOB_Volume";
    public const string NOB_VOLUMEEXTRA = "NOB_VolumeExtra";
    public const string NOB_VOLUMNOTHER = "NOB_VolumnOther";
    public const string NOB_INLETBRANCHES = "NOB_InletBranches";
    public const string NOB_INLETLISTS = "NOB_InletLists";
    public const string NOB_FOREIGN_REF = "NOB_Foreign_REF";
    public const string NOB_SORTORDER = "NOB_SortOrder";
    public const string NOB_SYSDATA = "NOB_SysData";
    public const string NOB_DELETED = "NOB_Deleted";
    public const string NOB_TIMESTAMP = "NOB_TimeStamp";
    #endregion

    /// <summary>
    /// Creates a new 'NODBLDG' with a new primary key.
    /// </summary>
    /// <param name="key">The key of the new building.</param>
    /// <param name="type">The type of the new building.</param>
    public NodeBuilding(string key = "New Building", string type = "UKN") : base(true) {
      // A new wrapper always holds exactly one entity.
      m_object = new NODBLDG[] { new NODBLDG() };
      // The primary key comes from Guid.NewGuid on the client, so a new building has a distinct
      // key before it is ever saved.
      m_object[0].NOB_PK = Guid.NewGuid();
      m_object[0].NOB_Key = key;
      m_object[0].NOB_Type = type;
      // The key, type and primary key are all set before the entity key is created, so it is built
      // from the new Guid rather than an empty one.
      CreateEntityKey();
      ObjectState = new ObjectState(true, 1);
    }

    /// <summary>
    /// Looks for a 'NODBLDG' of a node by type and, if given, by key. Comparisons ignore case.
    /// Entities tracked by the context are searched first, then the database.
    /// </summary>
    /// <param name="ent">The context.</param>
    /// <param name="node">The primary key of the node.</param>
    /// <param name="type">The building type.</param>
    /// <param name="key">The building key, or null/empty for any key.</param>
    /// <returns>The found 'NODBLDG', or null.</returns>
    public static NODBLDG FindByNodeAndTypeAndKey(WCUSEREntities ent, Guid node, string type, string key) {
      // A null or empty type returns null without reading the context or the database.
      if (string.IsNullOrEmpty(type)) return null;
      // Entities already tracked by the context are searched before the database, so an added or
      // modified building that is not yet saved is still found. Swapping this loop with the query
      // below would miss unsaved additions and return stale stored values for modified rows.
      foreach (var target in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted)
        .Where(r => r.Entity.GetType().Equals(typeof(NODBLDG)))) {
        NODBLDG tmp = (NODBLDG)target.Entity;
        // A null or empty key matches a building of any key. If several tracked entities match,
        // the first one the state manager yields is returned.
        if (tmp.NOB_Node_FK == node && type.Equals(tmp.NOB_Type, StringComparison.OrdinalIgnoreCase) &&
          (string.IsNullOrEmpty(key) || key.Equals(tmp.NOB_Key, StringComparison.OrdinalIgnoreCase))) {
            if (target.State == EntityState.Deleted) return null;
            return tmp;
        }
      }
      // Reached only when no tracked entity matches. Returns the first stored row for the node and
      // type, or null when there is none.
      return ent.NODBLDG.FirstOrDefault(r => r.NOB_Node_FK == node && r.NOB_Type.Equals(type, StringComparison.OrdinalIgnoreCase) &&
        (string.IsNullOrEmpty(key) || r.NOB_Key.Equals(key, StringComparison.OrdinalIgnoreCase)));
    }

    /// <summary>
    /// Deletes the object. Depending on the options, the object is finally deleted or deleted with undo.
    /// </summary>
    /// <param name="ent">The ent.</param>
    /// <param name="obj">The object.</param>
    /// <param name="undoPoint">The undo point.</param>
    /// <param name="user">The user.</param>
    /// <param name="workstation">The workstation.</param>
    /// <param name="options">Values above 1 delete finally, others delete with undo.</param>
    /// <param name="reference">The reference.</param>
    /// <returns></returns>
    public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint,
      string user, string workstation, int options, Guid? reference = null) {
      // Only options of 2 or more delete finally; 1, 0 and negative values take the undoable path.
      // Both paths receive options unchanged.
      if (options > 1) return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
      return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
    }

    /// <summary>
    /// Creates an empty 'NodeBuilding'.
    /// </summary>
    public NodeBuilding() {
    }

    /// <summary>
    /// Wraps a single 'NODBLDG'.
    /// </summary>
    /// <param name="obj">The 'NODBLDG' to wrap.</param>
    public NodeBuilding(NODBLDG obj) : base(obj) { }

    /// <summary>
    /// Wraps all 'NODBLDG' in the array.
    /// </summary>
    /// <param name="obj">Array of 'NODBLDG' to wrap.</param>
    public NodeBuilding(NODBLDG[] obj) : base(obj) { }

    public NodeBuilding(Exception err) : base(err) { }

    /// <summary>
    /// Returns a page of 'NODBLDG' matching the criteria.
    /// </summary>
    /// <param name="ent">The context.</param>
    /// <param name="criteria">The filter criteria.</param>
    /// <param name="orderBy">The sort order.</param>
    /// <param name="skip">The number of rows to skip.</param>
    /// <param name="take">The number of rows to take.</param>
    /// <returns>Array of matching 'NODBLDG'.</returns>
    public static NODBLDG[] NODBLDGS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take) {
      // Paging applies to the ordered, filtered result. For example, skip 40 and take 20 return
      // rows 41 to 60, or fewer when fewer rows remain.
      return GetObjects(ent, criteria, orderBy, skip, take);
    }
  }
}
