/*
 * Wraps one or more SECMES entities, which are measurement records, for the business layer on top
 * of BaseObjects<SecMes, SECMES>, and exposes string constants matching the entity's column names.
 * The static finders look for a match in two places: first among entities added to the context but
 * not yet saved, then in the stored SECMES set. Delete either cascades to the measurement's SECMP
 * points through the object's delete callback before the base delete, or hands the call to
 * DeleteUndo. The instance methods SECMPS and NewMesPoint reach child points only through
 * OnSelectCallBack and OnNewCallBack, and return null when the callback is not set.
 */
using System;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using System.Runtime.Serialization;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.ComponentModel;
using System.Dynamic;

namespace TORLATIX.ValvaRia.Business
{
    [Serializable()]
    [DataContract()]
    [DefaultProperty("Name")]
    public sealed class SecMes : BaseObjects<SecMes, SECMES>
    {
        #region ReadOnly Properties

        /// <summary>
        /// Each value equals a SECMES property name (the constructor sets MES_PK, MES_Name,
        /// MES_Type and MES_Date), so callers can refer to columns by these strings.
        /// </summary>
        public const string MES_PK = "MES_PK";
        public const string MES_JOB_FK = "MES_Job_FK";
        public const string MES_INSPECTION_FK = "MES_Inspection_FK";
        public const string MES_SOCKET_FK = "MES_Socket_FK";

        public const string MES_TYPE = "MES_Type";
        public const string MES_NAME = "MES_Name";
        public const string MES_METHOD = "MES_Method";
        public const string MES_NUMBER = "MES_Number";
        public const string MES_DATE = "MES_Date";
        public const string MES_DESCRIPTION = "MES_Description";
        public const string MES_VISA = "MES_Visa";

        public const string MES_X_AXIS = "MES_X_Axis";
        public const string MES_X_STARTREF = "MES_X_StartRef";
        public const string MES_X_ENDREF = "MES_X_EndRef";
        public const string MES_X_AXISFROM = "MES_X_AxisFrom";
        public const string MES_X_AXISTO = "MES_X_AxisTo";
        public const string MES_X_AXISUNIT = "MES_X_AxisUnit";
        public const string MES_X_DIM = "MES_X_Dim";
        public const string MES_X_COLOR = "MES_X_Color";

        public const string MES_Y_AXIS = "MES_Y_Axis";
        public const string MES_Y_STARTREF = "MES_Y_StartRef";
        public const string MES_Y_ENDREF = "MES_Y_EndRef";
        public const string MES_Y_AXISFROM = "MES_Y_AxisFrom";
        public const string MES_Y_AXISTO = "MES_Y_AxisTo";
        public const string MES_Y_AXISUNIT = "MES_Y_AxisUnit";
        public const string MES_Y_DIM = "MES_Y_Dim";
        public const string MES_Y_COLOR = "MES_Y_Color";

        public const string MES_Z_AXIS = "MES_Z_Axis";
        public const string MES_Z_STARTREF = "MES_Z_StartRef";
        public const string MES_Z_ENDREF = "MES_Z_EndRef";
        public const string MES_Z_AXISFROM = "MES_Z_AxisFrom";
        public const string MES_Z_AXISTO = "MES_Z_AxisTo";
        public const string MES_Z_AXISUNIT = "MES_Z_AxisUnit";
        public const string MES_Z_DIM = "MES_Z_Dim";
        public const string MES_Z_COLOR = "MES_Z_Color";

        public const string MES_STARTPOINT = "MES_StartPoint";
        public const string MES_ENDPOINT = "MES_EndPoint";
        public const string MES_CONTROL = "MES_Control";
        public const string MES_REASON = "MES_Reason";
        public const string MES_WATERLEVEL = "MES_WaterLevel";
        public const string MES_WEATHER = "MES_Weather";
        public const string MES_EQUIPMENT_REF = "MES_Equipment_REF";
        public const string MES_PROCEDURE = "MES_Procedure";
        public const string MES_SLOWDOWNDURATION = "MES_SlowDownDuration";
        public const string MES_TESTVALUE = "MES_TestValue";
        public const string MES_TESTDURATION = "MES_TestDuration";
        public const string MES_ALLOWEDLOSS = "MES_AllowedLoss";
        public const string MES_MINALLOWED = "MES_MinAllowed";
        public const string MES_TIMESTART = "MES_TimeStart";
        public const string MES_TIMESLOWDOWN = "MES_TimeSlowDown";
        public const string MES_TIMETESTSTART = "MES_TimeTestStart";
        public const string MES_TIMETESTEND = "MES_TimeTestEnd";
        public const string MES_TIMEEND = "MES_TimeEnd";
        public const string MES_PRECISION = "MES_Precision";
        public const string MES_GELACTIVE = "MES_GelActive";
        public const string MES_GELAMOUNT = "MES_GelAmount";
        public const string MES_QUALITY = "MES_Quality";
        public const string MES_CORRECTIONVALUE = "MES_CorrectionValue";
        public const string MES_TXTVALUES = "MES_TxtValues";
        public const string MES_BINVALUES = "MES_BinValues";
        public const string MES_MEMO = "MES_Memo";


        public const string MES_POINT_REF = "MES_Point_REF";

        public const string MES_SORTORDER = "MES_SortOrder";
        public const string MES_SYSDATA = "MES_SysData";
        public const string MES_DELETED = "MES_Deleted";
        public const string MES_TIMESTAMP = "MES_TimeStamp";

        public const string V_MES_INITIALIZED = "V_MES_Initialized";
        public const string V_MES_EXECUTED = "V_MES_Executed";
        public const string V_MES_CANCELLED = "V_MES_Cancelled";
        #endregion

        #region Constructors


        /// <summary>
        /// Builds a single new SECMES with a fresh Guid key. CreateEntityKey is called only after
        /// MES_PK has been assigned.
        /// </summary>
        public SecMes(string name = "New Measurement",  string type = "UKN", DateTime? date = null) : base(true)
		{
			m_object = new SECMES[1];
			m_object[0] = new SECMES();
            m_object[0].MES_PK = Guid.NewGuid();

            m_object[0].MES_Name = name;
            m_object[0].MES_Type = type;
            m_object[0].MES_Date = date;

            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }
        /// <summary>
        /// Each argument that is given must match: name and type ignore case, and date must be
        /// equal. If all three are empty the method returns null rather than matching any row; for
        /// example, name "Pressure" with no type or date matches the first row named "pressure" in
        /// any case.
        /// </summary>
        public static SECMES FindByNameAndOrTypeAndOrDate(WCUSEREntities ent, string name, string type, DateTime? date)
        {
            if (string.IsNullOrEmpty(name) && string.IsNullOrEmpty(type) && date.HasValue == false)
            {
                return null;
            }

            // Pending additions are not yet in the store, so the query at the end would miss them.
            // They are checked here first, and the first match is returned.
            foreach (var state in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added).Where(r => r.Entity.GetType().Equals(typeof(SECMES))))
            {
                var r = (SECMES)state.Entity;
                if (string.IsNullOrEmpty(name) || name.Equals(r.MES_Name, StringComparison.OrdinalIgnoreCase))
                {
                    if (string.IsNullOrEmpty(type) || type.Equals(r.MES_Type, StringComparison.OrdinalIgnoreCase))
                    {
                        if (date.HasValue == false || date == r.MES_Date)
                        {
                            return state.State == EntityState.Unchanged ? null : r;
                        }
                    }
                }
            }

            // No match among the added entities, so the first stored row meeting the same
            // conditions is returned, or null if there is none.
            return ent.SECMES.FirstOrDefault(r =>
                (string.IsNullOrEmpty(name) || name.Equals(r.MES_Name, StringComparison.OrdinalIgnoreCase))
                && (string.IsNullOrEmpty(type) || type.Equals(r.MES_Type, StringComparison.OrdinalIgnoreCase))
                && (date.HasValue == false || date == r.MES_Date));
        }
        /// <summary>
        /// Same lookup as above, but a row must also belong to the given inspection. The inspection
        /// alone is not enough: with name, type and date all empty, the method returns null.
        /// </summary>
        public static SECMES FindByInspectionAndNameAndOrTypeAndOrDate(WCUSEREntities ent, Guid inspection, string name, string type, DateTime? date)
        {
            if (string.IsNullOrEmpty(name) && string.IsNullOrEmpty(type) && date.HasValue == false)
            {
                return null;
            }

            foreach (var state in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added).Where(r => r.Entity.GetType().Equals(typeof(SECMES))))
            {
                var r = (SECMES)state.Entity;
                if (r.MES_Inspection_FK == inspection && (string.IsNullOrEmpty(name) || name.Equals(r.MES_Name, StringComparison.OrdinalIgnoreCase)))
                {
                    if (string.IsNullOrEmpty(type) || type.Equals(r.MES_Type, StringComparison.OrdinalIgnoreCase))
                    {
                        if (date.HasValue == false || date == r.MES_Date)
                        {
                            return state.State == EntityState.Unchanged ? null : r;
                        }
                    }
                }
            }

            return ent.SECMES.FirstOrDefault(r =>
                r.MES_Inspection_FK == inspection && (string.IsNullOrEmpty(name) || name.Equals(r.MES_Name, StringComparison.OrdinalIgnoreCase))
                && (string.IsNullOrEmpty(type) || type.Equals(r.MES_Type, StringComparison.OrdinalIgnoreCase))
                && (date.HasValue == false || date == r.MES_Date));
        }
        /// <summary>
        /// Options 0 and 1 go to DeleteUndo. Larger values use the base delete, and bit 2 adds a
        /// cascade over this measurement's points first. For example, 3 cascades, while 4 deletes
        /// without a cascade.
        /// </summary>
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
        {
            if (options > 1)
            {
                if ((options & 2) != 0)
                {
                    //Cascade 
                    foreach (SECMP mp in SecMesPoint.SECMPS((WCUSEREntities)ent, "T0.MP_Measurement_FK = GUID'" + obj.PrimaryKey + "'", null, -1, -1))
                    {
                        // Each child point is deleted with bit 8 added to the options, so 2
                        // becomes 10 and 3 becomes 11, while the parent keeps its own options for
                        // the base delete.
                        obj.OnDeleteCallBack(new SecMesPoint(mp), options | 8, reference);
                    }
                }
                return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
            }
            else
            {
                return DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
            }

        }

        /// <summary>
        /// Returns only points whose MP_Measurement_FK is this object's key. orderBy, skip and take
        /// are passed to the select callback unchanged.
        /// </summary>
        public SECMP[] SECMPS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            if (OnSelectCallBack != null)
            {
                // Any caller criteria are kept and joined with AND. For example, "X" becomes "(X)
                // AND (T0.MP_Measurement_FK = GUID '…')".
                if (!string.IsNullOrEmpty(criteria))
                {
                    criteria = "(" + criteria + ") AND ";
                }
                // When no criteria were given, appending to the empty or null string leaves only
                // this key filter.
                criteria += "(T0.MP_Measurement_FK = GUID '" + PrimaryKey.ToString() + "')";

                // The callback's result is cast to SECMP[], so it must return that array type for
                // SecMesPoint selections.
                return (SECMP[])OnSelectCallBack(typeof(SecMesPoint), new object[] { criteria, orderBy, skip, take });
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Creates a point through the new callback, passing an empty name, the number, state, this
        /// key and seekFirst, in that order.
        /// </summary>
        public SecMesPoint NewMesPoint(int number, int? state = null, bool seekFirst = false)
        {
            if (OnNewCallBack != null)
            {
                var mp = (SecMesPoint)OnNewCallBack(typeof(SecMesPoint), new object[] {
                    "",
                    number,
                    state,
                    PrimaryKey,
                    seekFirst
                });

                // The foreign key is set on the entity again only when the callback produced a
                // valid object. An invalid one is still returned to the caller as is.
                if (IsValid(mp))
                {
                    mp.Data.MP_Measurement_FK = PrimaryKey;
                }

                return mp;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Leaves the wrapped entity array unset; the other constructors below are the ones that
        /// supply data.
        /// </summary>
        public SecMes()
        {
        }
        /// <summary>
        /// Wraps an existing entity that has already been loaded or created.
        /// </summary>
        public SecMes(SECMES obj) : base(obj)
        {
        }
        /// <summary>
        /// Wraps several existing entities in one object.
        /// </summary>
        public SecMes(SECMES[] obj) : base(obj)
        {

        }
        /// <summary>
        /// Wraps an exception, so a failure can be returned in place of a measurement.
        /// </summary>
        public SecMes(Exception err) : base(err)
        {
        }
        #endregion

        /// <summary>
        /// Static query over stored SECMES rows; criteria, orderBy, skip and take are passed
        /// unchanged to GetObjects.
        /// </summary>
        public static SECMES[] SECMESS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
    }
}
