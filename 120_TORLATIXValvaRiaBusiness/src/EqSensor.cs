using System;
using System.Data.Entity;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Entity.Core.Objects;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business 
{
    /// <summary>
    /// EqSensor business object
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract()]
    [System.ComponentModel.DefaultProperty("Name")]
    public sealed class EqSensor : BaseObjects<EqSensor, EQSENS>
    {

        #region Columns

        public static class SortOrderBy
        {
            public const string Default = "T0.ES_SortOrder";
            public const string KeyType = "T0.ES_Key, T0.ES_Type";
            public const string TypeKey = "T0.ES_Type, T0.ES_Key";
        }

        public const string ES_PK                   = "ES_PK";
        public const string ES_EQUIPMENT_FK         = "ES_Equipment_FK";
        public const string ES_KEY                  = "ES_Key";
        public const string ES_TYPE                 = "ES_Type";
        public const string ES_DESCRIPTION          = "ES_Description";
        public const string ES_SENSOR               = "ES_Sensor";
        public const string ES_RANGE                = "ES_Range";
        public const string ES_MAXPRESSURE          = "ES_MaxPressure";
        public const string ES_MINPRESSURE          = "ES_MinPressure";
        public const string ES_PRECISION            = "ES_Precision";
        public const string ES_IMMERSE              = "ES_Immerse";
        public const string ES_MANHOLEIMMERSE       = "ES_ManholeImmerse";
        public const string ES_MEMO                 = "ES_Memo";
        public const string ES_SORTORDER            = "ES_SortOrder";
        public const string ES_SYSDATA              = "ES_SysData";
        public const string ES_DELETED              = "ES_Deleted";
        public const string ES_TIMESTAMP            = "ES_TimeStamp";

        #endregion

        #region Constructors

        public EqSensor() : base() { }
        public EqSensor(EQSENS obj) : base(obj) { }
        public EqSensor(EQSENS[] obj) : base(obj) { }
        public EqSensor(Exception err) : base(err) { }
        /// <summary>
        /// Creates an unsaved sensor with a fresh key. ES_Equipment_FK is left unset here and is
        /// set by Equipment.NewEqSensor.
        /// </summary>
        public EqSensor(string key = "New Sensor", string type = "UKN")
            : base(true)
        {
            m_object = new EQSENS[] { new EQSENS() };
            m_object[0].ES_PK = Guid.NewGuid();
            m_object[0].ES_Key = key;
            m_object[0].ES_Type = type;
            CreateEntityKey();
            this.ObjectState = new ObjectState(true, 1);
        }

        #endregion

        #region Static Database Access

        /// <summary>
        /// Get all requested objects
        /// </summary>
        /// <param name="ent">Entity context</param>
        /// <param name="criteria">Search criteria (without WHERE)</param>
        /// <param name="orderBy">Sort order (without ORDER BY)</param>
        /// <param name="skip">Object count to be skipped</param>
        /// <param name="take">Maximum object count</param>
        /// <returns>Filtered sorted objects</returns>
        public static EQSENS[] EQSENSS(WCMETAEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Get object by key and/or type from database or context
        /// </summary>
        /// <param name="ent">Entity context</param>
        /// <param name="key">Object key</param>
        /// <param name="type">Object type</param>
        /// <returns>Found object or null if not found</returns>
        public static EQSENS FindByKeyAndOrType(WCMETAEntities ent, string key, string type)
        {
            // Tracked entities are searched first. With key and type both empty, the first tracked
            // sensor of any equipment matches.
            foreach (var item in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(EQSENS))))
            {
                EQSENS obj = (EQSENS)item.Entity;
                if ((string.IsNullOrEmpty(key)  || key.Equals(obj.ES_Key, StringComparison.OrdinalIgnoreCase))
                &&  (string.IsNullOrEmpty(type) || type.Equals(obj.ES_Type, StringComparison.OrdinalIgnoreCase)))
                {
                    return item.State == EntityState.Deleted ? null : obj;
                }
            }
            // An empty key or type acts as a wildcard. Because no equipment is filtered here, the
            // result can belong to any equipment.
            return ent.EQSENS.FirstOrDefault(r => (string.IsNullOrEmpty(key) || r.ES_Key.Equals(key, StringComparison.OrdinalIgnoreCase)) 
                                               && (string.IsNullOrEmpty(type) || r.ES_Type.Equals(type, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// Get object by equipment and key and/or type from database or context
        /// </summary>
        /// <param name="ent">Entity context</param>
        /// <param name="equipment">Equipment object</param>
        /// <param name="key">Object key</param>
        /// <param name="type">Object type</param>
        /// <returns>Found object or null if not found</returns>
        public static EQSENS FindByEquipmentAndKeyAndOrType(WCMETAEntities ent, Guid equipment, string key, string type)
        {
            foreach (var item in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(EQSENS))))
            {
                EQSENS obj = (EQSENS)item.Entity;
                // The equipment must match exactly. Only key and type may be wildcards.
                if (obj.ES_Equipment_FK == equipment)
                {
                    if ((string.IsNullOrEmpty(key)    || key.Equals(obj.ES_Key, StringComparison.OrdinalIgnoreCase))
                    &&  (string.IsNullOrEmpty(type)   || type.Equals(obj.ES_Type, StringComparison.OrdinalIgnoreCase)))
                    {
                        return item.State == EntityState.Deleted ? null : obj;
                    }
                }
            }
            // The database fallback applies the same equipment filter and the same wildcard rules
            // as the tracked-entity search.
            return ent.EQSENS.FirstOrDefault(r => r.ES_Equipment_FK == equipment
                                               && (string.IsNullOrEmpty(key)  || r.ES_Key.Equals(key, StringComparison.OrdinalIgnoreCase))
                                               && (string.IsNullOrEmpty(type) || r.ES_Type.Equals(type, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// Delete operation on object
        /// </summary>
        /// <param name="ent">Entity context</param>
        /// <param name="obj">Object to be deleted</param>
        /// <param name="undoPoint">UTC time point for undo</param>
        /// <param name="user">User who called the operation</param>
        /// <param name="workstation">Workstation where the operation was called</param>
        /// <param name="options">
        /// 0: Undo prepare - no databse access<br/>
        /// 1: Mark object for database deletation<br/>
        /// 2: Mark and all dependecies for database deletation<br/>
        /// 4: Do not save database changes<br/>
        /// 8: Do not create complex places, only simple<br/>
        /// 16: Do not check for renewal</param>
        /// <param name="reference">Object reference primary key, which caused (Examples: parent object for deletation of child's)</param>
        /// <returns>Deleted object</returns>
        public static new ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null) // Deletion
        {
            // As in Equipment.Delete, values 0 and 1 only prepare undo. Sensors have no child
            // cascade, so flag 2 has no extra effect here.
            if (options > 1)
            {
                return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
            }
            else
            {
                return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
            }
        }
        #endregion
    }
}
