/*
 * Wraps rows of the POINT entity in the shared BaseObjects machinery and adds point-specific
 * behaviour on top. A new point gets its own key and coordinates in memory. Lookups by coordinate
 * check the context's pending changes before they query the database. Deletion is routed by option
 * bits, and the link to a GeoObject is read and written through the POINT_GeoObject_FK value.
 * SortOrderBy supplies ready-made ordering text for the POINTS query.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;

using System.Runtime.Serialization;
using System.ComponentModel;

namespace TORLATIX.ValvaRia.Business
{
    #region Object Context
    using TORLATIX.ValvaRia.Data.EF;

    #endregion

    [Serializable()]
    [DataContract()]
    [DefaultProperty("Name")]
    public sealed class _Point : BaseObjects<_Point, POINT>
    {
        #region Member

        /// <summary>
        /// String forms of the POINT property names, so criteria and ordering text can refer to
        /// columns without spelling them out by hand.
        /// </summary>
        public const string POINT_PK = "POINT_PK";
        public const string POINT_GEOOBJECT_FK = "POINT_GeoObject_FK";
        public const string POINT_POLYLINE_FK = "POINT_Polyline_FK";
        public const string POINT_TYPE = "POINT_Type";
        public const string POINT_GRIDSYSTEM = "POINT_GridSystem";
        public const string POINT_HEIGHTSYSTEM = "POINT_HeightSystem";
        public const string POINT_X = "POINT_X";
        public const string POINT_X_REFERENCE = "POINT_X_Reference";
        public const string POINT_Y = "POINT_Y";
        public const string POINT_Y_REFERENCE = "POINT_Y_Reference";
        public const string POINT_Z = "POINT_Z";
        public const string POINT_Z_REFERENCE = "POINT_Z_Reference";
        public const string POINT_XY_ACC = "POINT_XY_Acc";
        public const string POINT_Z_ACC = "POINT_Z_Acc";
        public const string POINT_VERTICALDATUM = "POINT_VerticalDatum";
        public const string POINT_ATTRIBUTE = "POINT_Attribute";
        public const string POINT_DIFFERENCE = "POINT_Difference";
        public const string POINT_ARCTYPE = "POINT_ArcType";
        public const string POINT_ARCREFERENCE = "POINT_ArcReference";
        public const string POINT_MEMO = "POINT_Memo";
        public const string POINT_FOREIGN_REF = "POINT_Foreign_REF";
        public const string POINT_SORTORDER = "POINT_SortOrder";
        public const string POINT_SYSDATA = "POINT_SysData";
        public const string POINT_DELETED = "POINT_Deleted";
        public const string POINT_TIMESTAMP = "POINT_TimeStamp";

        public static class SortOrderBy
        {
            /// <summary>
            /// Each column is qualified with the alias T0. For example, Point expands to
            /// "T0.POINT_X, T0.POINT_Y, T0.POINT_Z", which orders by X, then Y, then Z.
            /// </summary>
            public const string Default = "T0." + _Point.POINT_SORTORDER;
            public const string Type = "T0." + _Point.POINT_TYPE;
            public const string Point = "T0." + _Point.POINT_X + ", T0." + _Point.POINT_Y + ", T0." + _Point.POINT_Z;
        }

        #endregion

        #region Constructor(s) und Destruktor

        /// <summary>
        /// Builds a one-element array holding a fresh POINT with a new Guid key and the given
        /// coordinates. Type defaults to "UKN", and the key is assigned before CreateEntityKey and
        /// the ObjectState are set up.
        /// </summary>
        public _Point(decimal? x = null, decimal? y = null, decimal? z = null, string type = "UKN") : base(true)
        {
            m_object = new POINT[1];
            m_object[0] = new POINT();
            m_object[0].POINT_PK = Guid.NewGuid();
            m_object[0].POINT_X = x;
            m_object[0].POINT_Y = y;
            m_object[0].POINT_Z = z;
            m_object[0].POINT_Type = type;
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }

        // Suche in _ADDED und _MODIFIED
        public static POINT FindByPoint(WCUSEREntities ent, decimal? x, decimal? y, decimal? z)
        {
            // Tracked entries are searched first because a query on ent.POINT runs against the
            // database and does not return entities that are added but not yet saved. Coordinates
            // use C# lifted equality, so a null coordinate matches only null. For example,
            // searching (1.5, 2, null) matches a tracked point with X=1.5, Y=2 and Z unset.
            foreach (ObjectStateEntry oEntry in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(POINT))))
            {
                var item = (POINT)oEntry.Entity;
                if (item.POINT_X == x && item.POINT_Y == y && item.POINT_Z == z)
                {
                    // The first matching entry ends the search. A match that is pending deletion
                    // yields null, so the stale database row is not returned by the query below.
                    return (oEntry.State == EntityState.Deleted ? null : item);
                }
            }

            // The database fallback is unordered, so if several rows share the coordinates, any
            // one of them may come back; if none match, the result is null.
            return ent.POINT.FirstOrDefault(r => r.POINT_X == x && r.POINT_Y == y && r.POINT_Z == z);
        }

        // Gibt Objekte anhand adden GeoObject-FK und dem Koordinaten-Triple an.
        public static POINT FindByGeoObjectAndPoint(WCUSEREntities ent, Guid geoObject, decimal? x, decimal? y, decimal? z)
        {
            // Works the same way as FindByPoint, but a tracked point must also carry the given
            // GeoObject key.
            foreach (ObjectStateEntry oEntry in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(POINT))))
            {
                var item = (POINT)oEntry.Entity;
                if (item.POINT_GeoObject_FK != null && item.POINT_GeoObject_FK == geoObject && item.POINT_X == x && item.POINT_Y == y && item.POINT_Z == z)
                {
                    return (oEntry.State == EntityState.Deleted ? null : item);
                }
            }

            return ent.POINT.FirstOrDefault(r => r.POINT_GeoObject_FK == geoObject && r.POINT_X == x && r.POINT_Y == y && r.POINT_Z == z);
        }

        /// <summary>The point of a polyline and geographic object at the coordinates, looked up as FindByGeoObjectAndPoint.</summary>
        public static POINT FindByPolylineAndGeoObjectAndPoint(WCUSEREntities ent, Guid polyline, Guid geoObject, decimal? x, decimal? y, decimal? z)
        {
            // Unlike the exact-type test in the two lookups above, `is` also accepts types derived
            // from POINT.
            foreach (ObjectStateEntry oEntry in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Deleted).Where(r => r.Entity is POINT))
            {
                var item = (POINT)oEntry.Entity;
                if (item.POINT_Polyline_FK == polyline && item.POINT_GeoObject_FK == geoObject && item.POINT_X == x && item.POINT_Y == y && item.POINT_Z == z)
                    return oEntry.State == EntityState.Deleted ? null : item;
            }
            return ent.POINT.FirstOrDefault(r => r.POINT_Polyline_FK == polyline && r.POINT_GeoObject_FK == geoObject && r.POINT_X == x && r.POINT_Y == y && r.POINT_Z == z);
        }

        #endregion

        #region Persistence API

        /// <summary>
        /// Bit 4 is checked before bit 2, so options 6 goes to DeleteCollection, options 2 goes to
        /// Delete, and options 0 or 1 falls through to DeleteUndo.
        /// </summary>
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options)
        {
            if ((options & 4) > 0) return BaseObjects.DeleteCollection(ent, obj, undoPoint, user, workstation, options);
            if ((options & 2) > 0) return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options);
            return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options);
        }

        public override DOCU[] DOCUMENTS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            return base.DOCUMENTS(criteria, orderBy, skip, take);
        }

        public override DocuX AddDocument(Docu obj, Boolean exclusive)
        {
            return base.AddDocument(obj, exclusive);
        }

        // Fremdschlüsselverwaltung

        public void SetGeoObjecte(GeoObject obj)
        {
            // Does nothing when this wrapper fails IsValid. An argument that fails IsValid clears
            // the link instead of leaving the old key in place.
            if (IsValid(this))
            {
                if (IsValid(obj))
                {
                    Data.POINT_GeoObject_FK = obj.PrimaryKey;
                }
                else
                {
                    Data.POINT_GeoObject_FK = null;
                }
            }
        }
 
        public GeoObject GetGeoObject()
        {
            // Returns null unless a find callback is registered and the point has a GeoObject key.
            // The callback resolves the key, and a found object whose Deleted value is set is
            // treated as absent.
            if (OnFindCallBack != null && _Point.IsValid(this))
            {
                if (Data.POINT_GeoObject_FK != null)
                {
                    var obj = OnFindCallBack(typeof(GeoObject), (Guid)Data.POINT_GeoObject_FK);
                    return (obj.Deleted == null ? (GeoObject) obj : null);
                }
            }

            return null;
        }
 
        #endregion

        public _Point() : base()
        {
        }

        public _Point(POINT obj) : base(obj)
        {
        }

        public _Point(POINT[] obj) : base(obj)
        {
        }

        public _Point(Exception err) : base(err)
        {
        }

        /// <summary>
        /// Passes the filter, ordering text (for example SortOrderBy.Point), skip and take straight
        /// to the shared GetObjects query for POINT.
        /// </summary>
        public static POINT[] POINTS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            return BaseObjects<_Point, POINT>.GetObjects(ent, criteria, orderBy, skip, take);
        }
    }
}
