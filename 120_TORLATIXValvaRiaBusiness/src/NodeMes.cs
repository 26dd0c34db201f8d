/*
 * Wraps NODMES measurement rows, held in an entity array, and links them to their measurement
 * points. The defaulted constructor builds a single new row with a fresh GUID key. The static
 * finders search the context's changed entries first and query the NODMES set only if none match,
 * so unsaved edits in the same context win over stored rows. Point selection and creation go
 * through OnSelectCallBack and OnNewCallBack, filtered by this object's PrimaryKey, and return
 * null when no callback is set. Delete can hand each point to OnDeleteCallBack before the
 * measurement itself goes through the base delete.
 */
#region

using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;

#endregion

namespace TORLATIX.ValvaRia.Business
{
    [Serializable]
    [DataContract]
    [DefaultProperty("Name")]
    public sealed class NodeMes : BaseObjects<NodeMes, Data.EF.NODMES>
    {
        //Name of the attributes from the database
        public const string MES_PK = "MES_PK";
        public const string MES_JOB_FK = "MES_Job_FK";
        public const string MES_INSPECTION_FK = "MES_Inspection_FK";
        public const string MES_BUILDING_FK = "MES_Building_FK";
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
        public const string MES_POINT_REF = "MES_Point_REF";

        public const string MES_QUALITY = "MES_Quality";
        public const string MES_TXTVALUES = "MES_TxtValues";
        public const string MES_BINVALUES = "MES_BinValues";
        public const string MES_CORRECTIONVALUE = "MES_CorrectionValue";
        public const string MES_MEMO = "MES_Memo";
        public const string MES_SORTORDER = "MES_SortOrder";
        public const string MES_SYSDATA = "MES_SysData";
        public const string MES_DELETED = "MES_Deleted";
        public const string MES_TIMESTAMP = "MES_TimeStamp";
        public const string V_MES_INITIALIZED = "V_MES_Initialized";
        public const string V_MES_EXECUTED = "V_MES_Executed";
        public const string V_MES_CANCELLED = "V_MES_Cancelled";

        #region Constructor

        /// <summary>
        /// New Database-Object for [NODMES]
        /// </summary>
        /// <param name="name">default name</param>
        /// <param name="type">default type</param>
        /// <param name="date">default date</param>
        public NodeMes(string name = "New Measurement", string type = "UKN", DateTime? date = null)
            : base(true)
        {
            // The array always holds exactly one entity here. The GUID key is assigned before
            // CreateEntityKey runs, so that call sees a populated MES_PK. Calling new NodeMes()
            // with no arguments does not reach this constructor, because C# prefers the
            // parameterless overload further down.
            m_object = new Data.EF.NODMES[1];
            m_object[0] = new Data.EF.NODMES();
            m_object[0].MES_PK = Guid.NewGuid();
            m_object[0].MES_Name = name;
            m_object[0].MES_Type = type;
            m_object[0].MES_Date = date;
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }

        #endregion

        #region FindByNameAndOrTypeAndOrDate

        /// <summary>
        /// Returns null when name, type and date are all empty. Otherwise each empty criterion
        /// matches anything, names and types compare case-insensitively, and a date must match
        /// exactly, time included. For example, name "flow" with no type or date matches a row
        /// named "Flow" of any type or date.
        /// </summary>
        public static Data.EF.NODMES FindByNameAndOrTypeAndOrDate(Data.EF.WCUSEREntities ent, string name, string type, DateTime? date)
        {
            if (string.IsNullOrEmpty(name) && string.IsNullOrEmpty(type) && !date.HasValue)
            {
                return null;
            }

            // Only Added, Modified and Deleted entries are scanned, so an Unchanged tracked entity
            // is found by the database query below instead. The exact-type test skips entries of
            // other entity types.
            foreach (var found in
                ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState
                      .Added | System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Deleted)
                   .Where(r => r.Entity.GetType().Equals(typeof(Data.EF.NODMES))))
            {
                var obj = (Data.EF.NODMES)found.Entity;
                if (string.IsNullOrEmpty(name) || name.Equals(obj.MES_Name, StringComparison.OrdinalIgnoreCase))
                {
                    if (string.IsNullOrEmpty(type) || type.Equals(obj.MES_Type, StringComparison.OrdinalIgnoreCase))
                    {
                        // With no date given, the date test passes. With a date given, a row whose
                        // MES_Date is null never matches.
                        if ((date.HasValue ? (date == obj.MES_Date) : true))
                        {
                            // A match deleted in this context gives null; any other match found
                            // in the tracked entries is returned before the database is queried, so unsaved edits take
                            // precedence over stored rows.
                            return found.State == System.Data.Entity.EntityState.Deleted ? null : obj;
                        }
                    }
                }
            }

            // This fallback filters on stored column values. A tracked entity whose edits no
            // longer match can therefore still be returned from this step.
            return ent.NODMES.FirstOrDefault(r =>
                    (string.IsNullOrEmpty(name) || name.Equals(r.MES_Name, StringComparison.OrdinalIgnoreCase)) && (string.IsNullOrEmpty(type) || type.Equals(r.MES_Type, StringComparison.OrdinalIgnoreCase)) && (date == null ? true : date == r.MES_Date));
        }

        #endregion

        #region FindByInspectionAndNameAndOrTypeAndOrDate

        /// <summary>
        /// Same search as FindByNameAndOrTypeAndOrDate, but a row must also belong to the given
        /// inspection in both the tracked pass and the database pass. The inspection alone is not
        /// enough: at least one of name, type or date is still required.
        /// </summary>
        public static Data.EF.NODMES FindByInspectionAndNameAndOrTypeAndOrDate(Data.EF.WCUSEREntities ent, Guid inspection, string name, string type, DateTime? date)
        {
            if (string.IsNullOrEmpty(name) && string.IsNullOrEmpty(type) && !date.HasValue)
            {
                return null;
            }

            foreach (var found in
                ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState
                      .Added | System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Deleted)
                   .Where(r => r.Entity.GetType().Equals(typeof(Data.EF.NODMES))))
            {
                var obj = (Data.EF.NODMES)found.Entity;
                // The inspection key is tested before the other criteria. Rows from other
                // inspections are skipped even when name, type and date all match.
                if (inspection == obj.MES_Inspection_FK)
                {
                    if (string.IsNullOrEmpty(name) || name.Equals(obj.MES_Name, StringComparison.OrdinalIgnoreCase))
                    {
                        if (string.IsNullOrEmpty(type) || type.Equals(obj.MES_Type, StringComparison.OrdinalIgnoreCase))
                        {
                            if ((date.HasValue ? (date == obj.MES_Date) : true))
                            {
                                return found.State == System.Data.Entity.EntityState.Deleted ? null : obj;
                            }
                        }
                    }
                }
            }

            return ent.NODMES.FirstOrDefault(r =>
                r.MES_Inspection_FK == inspection && (string.IsNullOrEmpty(name) || name.Equals(r.MES_Name, StringComparison.OrdinalIgnoreCase)) && (string.IsNullOrEmpty(type) || type.Equals(r.MES_Type, StringComparison.OrdinalIgnoreCase)) && (date == null ? true : date == r.MES_Date));
        }

        #endregion

        #region Delete

        /// <summary>
        /// Options above 1 take the direct delete path, and 0, 1 or negative values go to
        /// DeleteUndo. Example: options 2 is above 1 and has bit 2 set, so each point is passed on
        /// with options 10 (2 | 8) before the measurement is deleted. Options 4 deletes the
        /// measurement without touching its points.
        /// </summary>
        public static new ObjectState Delete(System.Data.Entity.Core.Objects.ObjectContext ent, BaseObjects obj,
                                             DateTime undoPoint, string user, string workstation, int options,
                                             Guid? reference = null)
        {
            if (options > 1)
            {
                if ((options & 2) != 0)
                {
                    // Points are selected by a criteria string built from the measurement's
                    // primary key, with -1 passed for both skip and take.
                    foreach (var x in NodeMesPoint.NODMPS((Data.EF.WCUSEREntities)ent, "T0.MP_Measurement_FK = GUID'" + obj.PrimaryKey.ToString() + "'", null, -1, -1))
                    {
                        // Each point row is wrapped in a NodeMesPoint and handed to the callback
                        // with bit 8 added. All of this happens before the measurement itself is
                        // deleted.
                        obj.OnDeleteCallBack(new NodeMesPoint(x), options | 8, reference);
                    }
                }

                // The new modifier hides the inherited Delete. A call made through a base-typed
                // reference therefore does not reach this cascade.
                return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
            }
            else
            {
                return DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
            }
        }

        #endregion

        #region NODMPS

        /// <summary>
        /// The callback receives the point type and its arguments in the order criteria, orderBy,
        /// skip, take. The default skip and take of 0 are passed through unchanged. A result that
        /// is not a NODMP array makes the cast throw, while a null result passes through as null.
        /// </summary>
        public Data.EF.NODMP[] NODMPS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            if (OnSelectCallBack != null)
            {
                // A null or empty criteria gets no AND prefix. Concatenating onto a null string
                // yields just the measurement filter.
                if (!string.IsNullOrEmpty(criteria))
                {
                    criteria = "(" + criteria + ") AND ";
                }

                // The measurement filter is always appended, so a caller's criteria can only
                // narrow the result to points of this measurement. For example "A" becomes "(A) AND
                // (T0.MP_Measurement_FK = GUID '...')".
                criteria += "(T0.MP_Measurement_FK = GUID '" + this.PrimaryKey.ToString() + "')";

                return (Data.EF.NODMP[])OnSelectCallBack(typeof(NodeMesPoint), new object[] { criteria, orderBy, skip, take });
            }
            return null;
        }

        #endregion

        #region NewMesPoint

        /// <summary>
        /// The callback receives an empty string, the number, the state, this measurement's key and
        /// seekFirst, in that order. The result is cast to NodeMesPoint, so any other type throws.
        /// </summary>
        public NodeMesPoint NewMesPoint(int number, int? state = null, bool seekFirst = false)
        {
            if (OnNewCallBack != null)
            {
                var n = (NodeMesPoint)OnNewCallBack(typeof(NodeMesPoint), new object[] { string.Empty, number, state, this.PrimaryKey, seekFirst });

                // The point's MP_Measurement_FK is set to this measurement only when IsValid
                // accepts n. Otherwise n is returned unchanged.
                if (IsValid(n))
                {
                    n.Data.MP_Measurement_FK = this.PrimaryKey;
                }

                return n;
            }
            else
                return null;
        }

        #endregion

        #region Public Constructor

        /// <summary>
        /// This overload is the one chosen for new NodeMes(). The defaulted constructor above, with
        /// its GUID key, name, type and date setup, only runs when at least one argument is passed.
        /// </summary>
        public NodeMes()
            : base()
        { }
        public NodeMes(Data.EF.NODMES obj)
            : base(obj)
        { }
        public NodeMes(Data.EF.NODMES[] obj)
            : base(obj)
        { }
        public NodeMes(Exception err)
            : base(err)
        { }

        #endregion

        #region Static GetObjects

        /// <summary>
        /// Forwards criteria, orderBy, skip and take unchanged to GetObjects, with no checks of its
        /// own.
        /// </summary>
        public static Data.EF.NODMES[] NODMESS(Data.EF.WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }

        #endregion
    }
}
