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
    /// EqOpX business object
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract()]
    [System.ComponentModel.DefaultProperty("Name")]
    public sealed class EqOpX : BaseObjects<EqOpX, EQOPX>
    {

        #region Columns

        public const string EOX_PK                  = "EOX_PK";
        public const string EOX_EQUIPMENT_FK        = "EOX_Equipment_FK";
        public const string EOX_OPERATOR_FK         = "EOX_Operator_FK";
        public const string EOX_TYPE                = "EOX_Type";
        public const string EOX_TIMESTAMP           = "EOX_TimeStamp";

        #endregion

        #region Constructors

        public EqOpX() : base() { }
        public EqOpX(EQOPX obj) : base(obj) { }
        public EqOpX(EQOPX[] obj) : base(obj) { }
        public EqOpX(Exception err) : base(err) { }
        /// <summary>
        /// Creates an unsaved link between an equipment and an operator with a new primary key.
        /// asType is stored as EOX_Type.
        /// </summary>
        public EqOpX(Guid equipment, Guid _operator, string asType = "UKN")
            : base(true)
        {
            m_object = new EQOPX[] { new EQOPX() };
            m_object[0].EOX_PK = Guid.NewGuid();
            m_object[0].EOX_Equipment_FK = equipment;
            m_object[0].EOX_Operator_FK = _operator;
            m_object[0].EOX_Type = asType;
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
        public static EQOPX[] EQOPXS(WCMETAEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Get object by equipment and operator from context
        /// </summary>
        /// <param name="ent">Entity context</param>
        /// <param name="equipment">EQ_PK</param>
        /// <param name="_operator">OP_PK</param>
        /// <returns>Found object or null if not found</returns>
        public static EQOPX FindByEquipmentAndOperator(WCMETAEntities ent, Guid equipment, Guid _operator)
        {
            // Only Added and Deleted tracked entries are checked. A pending deletion returns null
            // before the database is asked, so a removed link is not found again.
            foreach (var item in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(EQOPX))))
            {
                EQOPX obj = (EQOPX)item.Entity;
                if (   obj.EOX_Equipment_FK == equipment
                    && obj.EOX_Operator_FK == _operator)
                {
                    return item.State == EntityState.Deleted ? null : obj;
                }
            }
            // The database is queried only if no pending added or deleted link matches.
            return ent.EQOPX.FirstOrDefault(r => r.EOX_Equipment_FK == equipment && r.EOX_Operator_FK == _operator);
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
            // Links are always deleted with flag 8 added, whatever the caller passed.
            return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options | 8, reference);
        }

        #endregion
    }
}
