/*
 * Wraps NODMP measurement-point records in BaseObjects. Two constructors each build one new record
 * with a fresh Guid key, either by sort number or by X/Y/Z values. Each then creates the entity
 * key and sets the object state. The two finders look first at entities already tracked by the
 * given context and query the NODMP set only when nothing tracked matches, so unsaved additions,
 * edits and deletions in that context take priority. Delete routes to the base delete or
 * undo-capable delete depending on the options value.
 */
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.ComponentModel;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace TORLATIX.ValvaRia.Business
{
    [Serializable]
    [DataContract]
    [DefaultProperty("Name")]
    public sealed class NodeMesPoint : BaseObjects<NodeMesPoint, NODMP>
    {
        #region Constant

        //-------------------------------------------------------------------------------------------------------//

        public const string MP_PK = "MP_PK";
        public const string MP_MEASUREMENT_FK = "MP_Measurement_FK";
        public const string MP_KEY = "MP_Key";
        public const string MP_STATE = "MP_State";
        public const string MP_X_VALUE = "MP_X_Value";
        /// <summary>
        /// Each axis has a raw and a smoothed field name, in X, Y, Z order.
        /// </summary>
        public const string MP_X_VALUESMOOTHED = "MP_X_ValueSmoothed";
        public const string MP_Y_VALUE = "MP_Y_Value";
        public const string MP_Y_VALUESMOOTHED = "MP_Y_ValueSmoothed";
        public const string MP_Z_VALUE = "MP_Z_Value";
        public const string MP_Z_VALUESMOOTHED = "MP_Z_ValueSmoothed";
        public const string MP_ADDEDVALUE = "MP_AddedValue";
        public const string MP_GELCOUNTER = "MP_GelCounter";
        public const string MP_SORTORDER = "MP_SortOrder";
        public const string MP_SYSDATA = "MP_SysData";
        public const string MP_DELETED = "MP_Deleted";
        public const string MP_TIMESTAMP = "MP_TimeStamp";

        //-------------------------------------------------------------------------------------------------------//
        #endregion

        #region Standart Methoden

        public NodeMesPoint(int number, int? state = null) : base(true)
        {
            // The wrapper keeps its record in a one-element array, so every assignment below goes
            // through index 0.
            m_object = new[] { new NODMP() };
            m_object[0].MP_PK = Guid.NewGuid();
            m_object[0].MP_SortOrder = number;
            m_object[0].MP_State = state;

            // The key is created only after MP_PK is assigned, and the object state is set
            // afterwards.
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);

            // Only this constructor sets m_control; the X/Y/Z constructor leaves it at its
            // default.
            m_control = 1;
        }

        /// <summary>
        /// Because a parameterless constructor also exists, new NodeMesPoint() binds to that one
        /// and creates no record. An int literal such as new NodeMesPoint(5) binds to the
        /// sort-number constructor, giving MP_SortOrder 5 rather than X 5. MP_SortOrder and
        /// MP_Measurement_FK stay unset here.
        /// </summary>
        public NodeMesPoint(decimal? x = null, decimal? y = null, decimal? z = null, int? state = null)
            : base(true)
        {
            m_object = new[] { new NODMP() };
            m_object[0].MP_PK = Guid.NewGuid();
            m_object[0].MP_X_Value = x;
            m_object[0].MP_Y_Value = y;
            m_object[0].MP_Z_Value = z;
            m_object[0].MP_State = state;

            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// A null state matches a point in any state, while a value matches only that exact state.
        /// For example, state 2 finds the point with number 3 only if its MP_State is 2. The first
        /// tracked match wins even if several entries fit.
        /// </summary>
        public static NODMP FindByMeasurementAndNumberAndOrState(WCUSEREntities ent, Guid measurement, int number, int? state)
        {
            // A point deleted in this context but not yet saved gives null.
            var mp = ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted)
                .Where(r => (r.Entity).GetType().Equals(typeof(NODMP)))
                .FirstOrDefault(r =>
                    ((NODMP)r.Entity).MP_Measurement_FK == measurement &&
                    ((NODMP)r.Entity).MP_SortOrder == number &&
                    (state != null && ((NODMP)r.Entity).MP_State == state || state == null));
            // When a tracked entity matches, the database is never queried. In-memory values
            // therefore override stored ones, and a pending delete hides any stored row.
            return mp != null ? (mp.State == EntityState.Deleted ? null : (NODMP)mp.Entity) :
                ent.NODMP.FirstOrDefault(r =>
                r.MP_Measurement_FK == measurement &&
                r.MP_SortOrder == number &&
                (state == null || state == r.MP_State));
        }

        /// <summary>
        /// Matches on all three coordinates with no state filter. Null compares equal to null in
        /// the tracked check, so x 1.5 with y and z null finds a tracked point whose Y and Z are
        /// also null.
        /// </summary>
        public static NODMP FindByMeasurementAndPoint(WCUSEREntities ent, Guid measurement, decimal? x, decimal? y, decimal? z)
        {
            var mp = ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted)
                .Where(r => (r.Entity).GetType().Equals(typeof(NODMP)))
                .FirstOrDefault(r =>
                    ((NODMP)r.Entity).MP_Measurement_FK == measurement &&
                    ((NODMP)r.Entity).MP_X_Value == x &&
                    ((NODMP)r.Entity).MP_Y_Value == y &&
                    ((NODMP)r.Entity).MP_Z_Value == z);
            return mp != null ? (mp.State == EntityState.Deleted ? null : (NODMP)mp.Entity) :
                ent.NODMP.FirstOrDefault(r =>
                r.MP_Measurement_FK == measurement &&
                r.MP_X_Value == x &&
                r.MP_Y_Value == y &&
                r.MP_Z_Value == z);
        }

        /// <summary>
        /// Hides the inherited Delete only for calls made through NodeMesPoint. Options of 2 or
        /// more go to BaseObjects.Delete; 1, 0 or a negative value go to BaseObjects.DeleteUndo.
        /// </summary>
        public static new ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
        {
            return options > 1 ? BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference) :
                BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
        }

        public NodeMesPoint()
        {
        }

        public NodeMesPoint(NODMP obj) : base(obj)
        {
        }

        public NodeMesPoint(NODMP[] obj) : base(obj)
        {
        }

        public NodeMesPoint(Exception err) : base(err)
        {
        }

        //-------------------------------------------------------------------------------------------------------//

        #endregion

        #region Statische Auflistungsmethoden

        public static NODMP[] NODMPS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            // Arguments are passed straight to the base GetObjects without any check here.
            return GetObjects(ent, criteria, orderBy, skip, take);
        }

        //-------------------------------------------------------------------------------------------------------//

        #endregion
    }
}
