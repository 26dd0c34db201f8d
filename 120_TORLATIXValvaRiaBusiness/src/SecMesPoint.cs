/*
 * Creates and looks up SECMP measurement-point records through the BaseObjects base class and
 * chooses how they are deleted. The constructors build a one-element m_object array holding a new
 * SECMP with a fresh Guid key, numbered either through MP_SortOrder or by X, Y and Z values. Both
 * finders search the entities the context tracks first, including added and deleted ones, and
 * query the database only when none of them matches. Delete routes to one of two base deletion
 * methods depending on the options value.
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
    public sealed class SecMesPoint : BaseObjects<SecMesPoint, SECMP>
    {
        #region Property

        /// <summary>
        /// These string constants hold the property names of the SECMP entity, such as MP_SORTORDER
        /// for the MP_SortOrder property that stores the point number.
        /// </summary>
        public const string MP_PK = "MP_PK";
        public const string MP_MEASUREMENT_FK = "MP_Measurement_FK";
        public const string MP_KEY = "MP_Key";
        public const string MP_STATE = "MP_State";

        public const string MP_X_VALUE = "MP_X_Value";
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

        #endregion

        #region Constructors
        /// <summary>
        ///     Parameterlesser Konstruktor zur Erfüllung der Vorraussetzungen für
        ///     XML Serialisierung und Deserialisierung
        /// </summary>
        public SecMesPoint() : base() { }
        /// <summary>
        /// wird in den Unterklassen benötigt
        /// </summary>
        /// <param name="obj"></param>
        public SecMesPoint(SECMP obj) : base(obj) { }
        public SecMesPoint(SECMP[] obj) : base(obj) { }
        public SecMesPoint(Exception err) : base(err) { }

        /// <summary>
        /// Overload resolution decides which constructor runs: new SecMesPoint(5) binds here
        /// because an int argument matches int exactly, while new SecMesPoint(5m) goes to the
        /// coordinate constructor. The number is stored in MP_SortOrder, which
        /// FindByMeasurementAndNumberAndOrState compares.
        /// </summary>
        public SecMesPoint(int number, int? state = null) : base(true)
        {
            m_object = new SECMP[1];
            m_object[0] = new SECMP();
            m_object[0].MP_PK = Guid.NewGuid();
            m_object[0].MP_SortOrder = number;
            m_object[0].MP_State = state;
            this.CreateEntityKey();
            this.ObjectState = new ObjectState(true, 1);
            // Only this constructor sets m_control, here to 1; the coordinate constructor leaves
            // it at whatever the base class set.
            this.m_control = 1;
        }
        /// <summary>
        /// A call with no arguments binds to the parameterless constructor instead, so this one
        /// runs only when at least one coordinate or the state is passed.
        /// </summary>
        public SecMesPoint(decimal? x = null, decimal? y = null, decimal? z = null, int? state = null) : base(true)
        {
            m_object = new SECMP[1];
            m_object[0] = new SECMP();
            m_object[0].MP_PK = Guid.NewGuid();
            m_object[0].MP_X_Value = x;
            m_object[0].MP_Y_Value = y;
            m_object[0].MP_Z_Value = z;
            m_object[0].MP_State = state;
            this.CreateEntityKey();
            this.ObjectState = new ObjectState(true, 1);
        }
        #endregion

        #region AQS-Find-Methods
        /// <summary>
        /// The point number is matched against MP_SortOrder, and a null state matches any MP_State;
        /// state 2 matches only MP_State 2, not a null MP_State. If a tracked match is marked
        /// deleted, the method returns null without querying the database.
        /// </summary>
        public static SECMP FindByMeasurementAndNumberAndOrState(WCUSEREntities ent, Guid measurement, int number, int? state)
        {
            //SECMP Loop über Properties
            foreach (ObjectStateEntry item in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(SECMP))))
            {
                SECMP r = item.Entity as SECMP;
                //Foreign_REF
                if (r.MP_Measurement_FK == measurement)
                {
                    if (r.MP_SortOrder == number && (state == null || (state == r.MP_State)))
                    {
                        if (item.State == System.Data.Entity.EntityState.Deleted)
                            return null;
                        else
                            return r;
                    }
                }
            }
            return ent.SECMP.FirstOrDefault(r => r.MP_Measurement_FK == measurement && r.MP_SortOrder == number && (state == null || (state == r.MP_State)));
        }
        public static SECMP FindByMeasurementAndPoint(WCUSEREntities ent, Guid measurement, decimal? x, decimal? y, decimal? z)
        {
            //SecMP Loop über Properties
            foreach (ObjectStateEntry item in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(SECMP))))
            {
                SECMP r = item.Entity as SECMP;

                //Foreign_REF
                if (r.MP_Measurement_FK == measurement)
                {
                    // Nullable decimals are compared with lifted equality here: null matches only
                    // null, and values compare numerically, so 1.0 equals 1.00.
                    if (r.MP_X_Value == x && r.MP_Y_Value == y && r.MP_Z_Value == z)
                    {
                        if (item.State == System.Data.Entity.EntityState.Deleted)
                            return null;
                        else
                            return r;
                    }
                }
            }
            // This line is reached only when no tracked entity matched the measurement and all
            // three coordinates.
            return ent.SECMP.FirstOrDefault(r => r.MP_Measurement_FK == measurement && r.MP_X_Value == x && r.MP_Y_Value == y && r.MP_Z_Value == z);
        }
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
        {
            // Options above 1 go to BaseObjects.Delete, while 1, 0 and negative values go to
            // DeleteUndo; every argument, including reference, is passed through unchanged. For
            // example, options 2 calls Delete and options 1 calls DeleteUndo.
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

        #region Public Static Methods
        /// <summary>
        /// Hands the criteria, ordering and paging arguments straight to the base GetObjects.
        /// </summary>
        public static SECMP[] SECMPS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
        #endregion

        #region Public Methods


        #endregion
    }
}
