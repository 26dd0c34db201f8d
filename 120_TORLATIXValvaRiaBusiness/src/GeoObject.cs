/*
 * Creates, looks up and extends GEOOBJ records through the BaseObjects base class. The
 * constructors fill a one-element m_object array with a new GEOOBJ that has a fresh Guid key, then
 * build the entity key and assign a new ObjectState(true, 1). The static finders first search
 * entities the context already tracks, including added and deleted ones, and query the database
 * only when none of them matches. POINTS and NewPoint pass point work to the OnSelectCallBack and
 * OnNewCallBack hooks, and both link points to this object through POINT_GeoObject_FK and its
 * primary key.
 */
using System;
using System.ComponentModel;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Runtime.Serialization;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
    [DefaultPropertyAttribute("Name")]
    [DataContract]
    [Serializable()]
    public sealed class GeoObject : BaseObjects<GeoObject, GEOOBJ>
    {
        #region Property

        /// <summary>
        /// These string constants hold the property names of the GEOOBJ entity; for example, GO_KEY
        /// holds the name of the GO_Key property that the finders below compare.
        /// </summary>
        public const string GO_PK = "GO_PK";
        public const string GO_TECHASST_REF = "GO_TechAsst_REF";
        public const string GO_TABLEDIR_REF = "GO_TableDir_REF";
        public const string GO_RECORD_REF = "GO_Record_REF";
        public const string GO_KEY = "GO_Key";
        public const string GO_TYPE = "GO_Type";
        public const string GO_OBJECTTYPE = "GO_ObjectType";
        public const string GO_GEOMETRYTYPE = "GO_GeometryType";
        public const string GO_AREATYPE = "GO_AreaType";
        public const string GO_PROTECTIONAREA = "GO_ProtectionArea";
        public const string GO_FLOODAREA = "GO_FloodArea";
        public const string GO_DATE = "GO_Date";
        public const string GO_OWNER = "GO_Owner";
        public const string GO_REGISTERNUMBER = "GO_RegisterNumber";
        public const string GO_GRIDSYSTEM = "GO_GridSystem";
        public const string GO_GPSACCURACY = "GO_GPSAccuracy";
        public const string GO_X_REFERENCE = "GO_X_Reference";
        public const string GO_Y_REFERENCE = "GO_Y_Reference";
        public const string GO_Z_REFERENCE = "GO_Z_Reference";
        public const string GO_XY_ACC = "GO_XY_Acc";
        public const string GO_Z_ACC = "GO_Z_Acc";
        public const string GO_GEOSOFTWARE = "GO_GEOSoftware";
        public const string GO_SHAPE_WKT = "GO_Shape_WKT";
        public const string GO_MEMO = "GO_Memo";
        public const string GO_CONTROL = "GO_Control";
        public const string GO_FOREIGN_REF = "GO_Foreign_REF";
        public const string GO_SORTORDER = "GO_SortOrder";
        public const string GO_SYSDATA = "GO_SysData";
        public const string GO_DELETED = "GO_Deleted";
        public const string GO_TIMESTAMP = "GO_TimeStamp";

        #endregion

        #region Constructors
        /// <summary>
        ///     Parameterlesser Konstruktor zur Erfüllung der Vorraussetzungen für
        ///     XML Serialisierung und Deserialisierung
        /// </summary>
        public GeoObject() : base() { }
        /// <summary>
        /// wird in den Unterklassen benötigt
        /// </summary>
        /// <param name="obj"></param>
        public GeoObject(GEOOBJ obj) : base(obj) { }
        public GeoObject(GEOOBJ[] obj) : base(obj) { }
        public GeoObject(Exception err) : base(err) { }

        /// <summary>
        /// A call with no arguments binds to the parameterless constructor, not to this one, so the
        /// defaults apply only when at least one argument is passed, as in new GeoObject("V7").
        /// </summary>
        public GeoObject(string key = "New Geo Object", string type = "UKN") : base(true)
        {
            m_object = new GEOOBJ[1];
            m_object[0] = new GEOOBJ();
            // Each new record gets its own Guid here, so two objects created with the same key and
            // type still have different primary keys.
            m_object[0].GO_PK = Guid.NewGuid();
            m_object[0].GO_Key = key;
            m_object[0].GO_Type = type;
            this.CreateEntityKey();
            this.ObjectState = new ObjectState(true, 1);
        }
        /// <summary>
        /// This works like the key/type constructor but also fills GO_TableDir_REF and
        /// GO_Record_REF, the pair that FindByTableDirAndRecordAndKeyAndOrType requires to match
        /// exactly.
        /// </summary>
        public GeoObject(Guid tableDir, Guid record, string key = "New Geo Object", string type = "UKN") : base(true)
        {
            m_object = new GEOOBJ[1];
            m_object[0] = new GEOOBJ();
            m_object[0].GO_PK = Guid.NewGuid();
            m_object[0].GO_TableDir_REF = tableDir;
            m_object[0].GO_Record_REF = record;
            m_object[0].GO_Key = key;
            m_object[0].GO_Type = type;
            this.CreateEntityKey();
            this.ObjectState = new ObjectState(true, 1);
        }
        #endregion

        #region AQS-Find-Methods
        /// <summary>
        /// Returns the first GEOOBJ whose GO_Key and GO_Type match while ignoring case, and treats
        /// a null or empty argument as matching anything; if both are empty it returns null at
        /// once. For example, key "A1" with type null matches a record whose GO_Key is "a1",
        /// whatever its type.
        /// </summary>
        public static GEOOBJ FindByKeyAndOrType(WCUSEREntities ent, string key, string type)
        {
            if (String.IsNullOrEmpty(key) && String.IsNullOrEmpty(type))
                return null;
            //Geo_Obj Loop über Properties
            foreach (ObjectStateEntry item in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(GEOOBJ))))
            {
                // Tracked entities are checked before the database, so records added or changed in
                // this context but not yet saved are found as well; only entries whose entity type
                // is exactly GEOOBJ are visited.
                GEOOBJ r = item.Entity as GEOOBJ;
                //Variable
                if ((String.IsNullOrEmpty(key) ? true : key.Equals(r.GO_Key, StringComparison.OrdinalIgnoreCase)))
                {
                    if ((String.IsNullOrEmpty(type) ? true : type.Equals(r.GO_Type, StringComparison.OrdinalIgnoreCase)))
                    {
                        // The first matching tracked entry decides the result: if it is marked
                        // deleted, null is returned without any database query, so a record
                        // removed in this context is not found again.
                        if (item.State == System.Data.Entity.EntityState.Deleted)
                            return null;
                        else
                            return r;
                    }
                }
            }
            return ent.GEOOBJ.FirstOrDefault(r => (String.IsNullOrEmpty(key) ? true : key.Equals(r.GO_Key, StringComparison.OrdinalIgnoreCase))
                && (String.IsNullOrEmpty(type) ? true : type.Equals(r.GO_Type, StringComparison.OrdinalIgnoreCase)));
        }
        /// <summary>
        /// Like FindByKeyAndOrType, except that a record must also carry exactly the given tableDir
        /// and record Guids before its key and type are compared; if key and type are both empty it
        /// still returns null.
        /// </summary>
        public static GEOOBJ FindByTableDirAndRecordAndKeyAndOrType(WCUSEREntities ent, Guid tableDir, Guid record, string key, string type)
        {
            if (String.IsNullOrEmpty(key) && String.IsNullOrEmpty(type))
                return null;
            //Geo_Obj Loop über Properties
            foreach (ObjectStateEntry item in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(GEOOBJ))))
            {
                GEOOBJ r = item.Entity as GEOOBJ;
                //Foreign_REF
                if (r.GO_TableDir_REF == tableDir && r.GO_Record_REF == record)
                {
                    //Variable
                    if ((String.IsNullOrEmpty(key) ? true : key.Equals(r.GO_Key, StringComparison.OrdinalIgnoreCase)))
                    {
                        if ((String.IsNullOrEmpty(type) ? true : type.Equals(r.GO_Type, StringComparison.OrdinalIgnoreCase)))
                        {
                            if (item.State == System.Data.Entity.EntityState.Deleted)
                                return null;
                            else
                                return r;
                        }
                    }
                }
            }
            return ent.GEOOBJ.FirstOrDefault(r => r.GO_TableDir_REF == tableDir && r.GO_Record_REF == record
                && (String.IsNullOrEmpty(key) ? true : key.Equals(r.GO_Key, StringComparison.OrdinalIgnoreCase))
                && (String.IsNullOrEmpty(type) ? true : type.Equals(r.GO_Type, StringComparison.OrdinalIgnoreCase)));
        }
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options)
        {
            return new ObjectState(true, 1); //liefer immer true
        }
        #endregion

        #region Public Static Methods
        /// <summary>
        /// Passes the criteria, ordering and paging arguments unchanged to the base GetObjects.
        /// </summary>
        public static GEOOBJ[] GEOOBJS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// POINT Elemente eines Geo-Objekts nachladen
        /// </summary>
        /// <param name="criteria"></param>
        /// <param name="orderBy"></param>
        /// <param name="skip"></param>
        /// <param name="take"></param>
        /// <returns></returns>
        public POINT[] POINTS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            // Without a select callback no points can be loaded, and the method returns null
            // rather than an empty array.
            if (this.OnSelectCallBack != null)
            {
                // Wrapping the caller's criteria in parentheses keeps an OR inside it from
                // escaping the key filter: "A OR B" becomes "(A OR B) AND ...", so B cannot match
                // points of other objects.
                if (!String.IsNullOrEmpty(criteria))
                    criteria = "(" + criteria + ") AND ";
                // Limits the caller's criteria to points of this object. For example, criteria "X
                // > 0" becomes "(X > 0) AND (T0.POINT_GeoObject_FK = GUID '<key>')". With no
                // criteria, only the key filter remains.
                criteria += @"(T0.POINT_GeoObject_FK = GUID '" + PrimaryKey.ToString() + @"')";

                // The callback receives the _Point type plus criteria, orderBy, skip and take, in
                // that order; its result is cast to POINT[], so it must return that array type or
                // null.
                return (POINT[])this.OnSelectCallBack(typeof(TORLATIX.ValvaRia.Business._Point), new object[] { criteria, orderBy, skip, take });
            }
            return null;
        }
        public _Point NewPoint(decimal x = 0, decimal y = 0, decimal z = 0, string type = "UKN", bool seekFirst = false)
        {
            if (this.OnNewCallBack != null)
            {
                // The callback receives the _Point type and an argument array made of an empty
                // string, the three coordinates, the type and seekFirst, in that order.
                var pt = (_Point)this.OnNewCallBack(typeof(TORLATIX.ValvaRia.Business._Point), new object[] { "", x, y, z, type, seekFirst });

                // Only a valid point is linked to this object, by setting POINT_GeoObject_FK to
                // the primary key that POINTS also filters on; an invalid point is still returned,
                // unlinked.
                if (IsValid(pt))
                {
                    pt.Data.POINT_GeoObject_FK = PrimaryKey;
                }
                return pt;
            }
            return null;
        }
        #endregion
    }
}
