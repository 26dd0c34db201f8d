/*
 * Wraps one inspection observation row (SECOBS) as a business object and keeps the distances of an
 * inspection and its section consistent when an observation moves. The creating constructor fills
 * a one-element entity array with a fresh key. The static finders check rows already tracked by
 * the context before they query the store. SetDistance recomputes the inspected length, the
 * section length and the distance to go from the sibling observations. Multimedia files, reports
 * and points are reached through the select, new and find callbacks, and the methods that use them
 * return null when the callback they need is not set.
 */
using System;
using System.Linq;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Mapping;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.IO;
using System.Drawing.Imaging;

using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// The entity rows sit in the m_object array held by the base class; the creating constructor
    /// below fills index 0, and the wrappers reach that row through Data.
    /// </summary>
    [Serializable()]
        [DataContract()]
        [DefaultProperty("Name")]
        public sealed class SecObservation : BaseObjects<SecObservation, Data.EF.SECOBS>
        {
            #region Fields
            /// <summary>
            /// Column-name constants that match SECOBS property names such as OBS_Distance and
            /// OBS_OpCode; SortOrderBy joins them with the T0 alias to build sort strings.
            /// </summary>
            public const String OBS_PK = "OBS_PK";
            public const String OBS_INSPECTION_FK = "OBS_Inspection_FK";
            public const String OBS_STARTPOINT_REF = "OBS_StartPoint_REF";
            public const String OBS_ENDPOINT_REF = "OBS_EndPoint_REF";
            public const String OBS_REVERSEINSP = "OBS_ReverseInsp";
            public const String OBS_DISTANCE = "OBS_Distance";
            public const String OBS_DISTANCETOGO = "OBS_DistanceToGo";
            public const String OBS_CLASS = "OBS_Class";
            public const String OBS_OPCODE = "OBS_OpCode";
            public const String OBS_OBSERVATION = "OBS_Observation";
            public const String OBS_VIDEOCTR = "OBS_VideoCtr";
            public const String OBS_FRAMERATE = "OBS_FrameRate";
            public const String OBS_TIMEFRAME = "OBS_TimeFrame";
            public const String OBS_TIMECTR = "OBS_TimeCtr";
            public const String OBS_CLOCKPOS1 = "OBS_ClockPos1";
            public const String OBS_CLOCKPOS2 = "OBS_ClockPos2";
            public const String OBS_CHAR1 = "OBS_Char1";
            public const String OBS_CHAR2 = "OBS_Char2";
            public const String OBS_C1_VALUE = "OBS_C1_Value";
            public const String OBS_C2_VALUE = "OBS_C2_Value";
            public const String OBS_Q1_VALUE = "OBS_Q1_Value";
            public const String OBS_Q2_VALUE = "OBS_Q2_Value";
            public const String OBS_Q3_VALUE = "OBS_Q3_Value";
            public const String OBS_U1_VALUE = "OBS_U1_Value";
            public const String OBS_U2_VALUE = "OBS_U2_Value";
            public const String OBS_U3_VALUE = "OBS_U3_Value";
            public const String OBS_O1_VALUE = "OBS_O1_Value";
            public const String OBS_O2_VALUE = "OBS_O2_Value";
            public const String OBS_O3_VALUE = "OBS_O3_Value";
            public const String OBS_CD_CODE1 = "OBS_CD_Code1";
            public const String OBS_CD_CODE2 = "OBS_CD_Code2";
            public const String OBS_CONTDEFECTLENGTH = "OBS_ContDefectLength";
            public const String OBS_CONTROL = "OBS_Control";
            public const String OBS_ATJOINT = "OBS_AtJoint";
            public const String OBS_ATLINING = "OBS_AtLining";
            public const String OBS_ALTITUDE = "OBS_Altitude";
            public const String OBS_BENDCLKH = "OBS_BendClkH";
            public const String OBS_JOINTANGLE = "OBS_JointAngle";
            public const String OBS_TANGENTANGLE = "OBS_TangentAngle";
            public const String OBS_SHAPE_WKT = "OBS_Shape_WKT";
            public const String OBS_WATERLEVEL = "OBS_WaterLevel";
            public const String OBS_MATERIALCHANGE = "OBS_MaterialChange";
            public const String OBS_SHAPECHANGE = "OBS_ShapeChange";
            public const String OBS_DIMCHANGE = "OBS_DimChange";
            public const String OBS_REPORT_REF = "OBS_Report_REF";
            public const String OBS_LATERALSECTION_REF = "OBS_LateralSection_REF";
            public const String OBS_ENTRY_REF = "OBS_Entry_REF";
            public const String OBS_CONNECTEDNODE_REF = "OBS_ConnectedNode_REF";
            public const String OBS_SEVERITY = "OBS_Severity";
            public const String OBS_RATEVALUE = "OBS_RateValue";
            public const String OBS_RATETEXT = "OBS_RateText";
            public const String OBS_RATEDATE = "OBS_RateDate";
            public const String OBS_RATEVISA = "OBS_RateVisa";
            public const String OBS_PRIORITY = "OBS_Priority";
            public const String OBS_DEMAND = "OBS_Demand";
            public const String OBS_DEMANDDATE = "OBS_DemandDate";
            public const String OBS_OBSERVER = "OBS_Observer";
            public const String OBS_GRADEH = "OBS_GradeH";
            public const String OBS_SCOREH = "OBS_ScoreH";
            public const String OBS_GRADEHTEXT = "OBS_GradeHText";
            public const String OBS_SCOREHTEXT = "OBS_ScoreHText";
            public const String OBS_GRADES = "OBS_GradeS";
            public const String OBS_SCORES = "OBS_ScoreS";
            public const String OBS_GRADESTEXT = "OBS_GradeSText";
            public const String OBS_SCORESTEXT = "OBS_ScoreSText";
            public const String OBS_GRADEO = "OBS_GradeO";
            public const String OBS_SCOREO = "OBS_ScoreO";
            public const String OBS_GRADEOTEXT = "OBS_GradeOText";
            public const String OBS_SCOREOTEXT = "OBS_ScoreOText";
            public const String OBS_CLASS_REF = "OBS_Class_REF";
            public const String OBS_CODE_REF = "OBS_Code_REF";
            public const String OBS_CODETYPEFLAGS = "OBS_CodeTypeFlags";
            public const String OBS_SPARE1 = "OBS_Spare1";
            public const String OBS_SPARE2 = "OBS_Spare2";
            public const String OBS_SPARE3 = "OBS_Spare3";
            public const String OBS_SPARE4 = "OBS_Spare4";
            public const String OBS_SPARE5 = "OBS_Spare5";
            public const String OBS_SPARE6 = "OBS_Spare6";
            public const String OBS_SPARE7 = "OBS_Spare7";
            public const String OBS_SPARE8 = "OBS_Spare8";
            public const String OBS_SPARE9 = "OBS_Spare9";
            public const String OBS_SPARE10 = "OBS_Spare10";
            public const String OBS_GAEBSTATUS = "OBS_GAEBStatus";
            public const String OBS_MERGESTATUS = "OBS_MERGEStatus";
            public const String OBS_WORKSTATUS = "OBS_WORKStatus";
            public const String OBS_OTHERREF = "OBS_OtherRef";
            public const String OBS_ID = "OBS_ID";
            public const String OBS_FOREIGN_REF = "OBS_Foreign_REF";
            public const String OBS_MEMO = "OBS_Memo";
            public const String OBS_SORTORDER = "OBS_SortOrder";
            public const String OBS_SYSDATA = "OBS_SysData";
            public const String OBS_DELETED = "OBS_Deleted";
            public const String OBS_TIMESTAMP = "OBS_TimeStamp";
            /// <summary>
            /// The V_ names match no entity property used in this class and are not read anywhere
            /// in it.
            /// </summary>
            public const String V_OBS_PICTURE1 = "V_OBS_Picture1";
            public const String V_OBS_PICTURE2 = "V_OBS_Picture2";
            public const String V_OBS_PICTURE3 = "V_OBS_Picture3";
            public const String V_OBS_PICTURE4 = "V_OBS_Picture4";
            public const String V_OBS_PICTURE5 = "V_OBS_Picture5";
            public const String V_OBS_PICTURE6 = "V_OBS_Picture6";
            public const String V_OBS_CLIP = "V_OBS_Clip";
            public const String V_OBS_COMPONENT = "V_OBS_Component";
            public const String V_OBS_OPENCONTDEFECT = "V_OBS_OpenContDefect";
            public const String V_OBS_SCAN = "V_OBS_Scan";
            public const String V_OBS_LASERSCAN = "V_OBS_LaserScan";
            public const String V_OBS_TALLADOR = "V_OBS_TallaDor";
            public const String V_OBS_SONARSCAN = "V_OBS_SonarScan";
            public const String V_OBS_SHAPE_WKT_X = "V_OBS_Shape_WKT_X";
            public const String V_OBS_SHAPE_WKT_Y = "V_OBS_Shape_WKT_Y";
            public const String V_OBS_SHAPE_WKT_Z = "V_OBS_Shape_WKT_Z";
            #endregion Fields

            #region Constructors
            /// <summary>
            /// Builds a new unsaved observation. A call to new SecObservation() with no arguments
            /// binds to the parameterless overload, not this one, because C# prefers the overload
            /// that needs no default values; pass at least one argument (null is enough) to reach
            /// this constructor.
            /// </summary>
            public SecObservation(Decimal? distance = null, String opCode = null)
                : base(true)
                {
                m_object = new Data.EF.SECOBS[1];
                m_object[0] = new Data.EF.SECOBS();
                // The key is set before CreateEntityKey is called, so that call runs against the
                // new Guid.
                m_object[0].OBS_PK = Guid.NewGuid();
                // A null distance is stored as 0, so an observation made here never starts with a
                // null distance; opCode is stored as given, without changing its case.
                if (distance == null)
                   m_object[0].OBS_Distance = (Decimal?)0; else
                   m_object[0].OBS_Distance = distance;
                m_object[0].OBS_OpCode = (opCode);
                CreateEntityKey();
                ObjectState = new ObjectState(true, 1);
                }

            /// <summary>
            /// These overloads wrap an existing entity, an entity array or an error through the
            /// base class and create nothing.
            /// </summary>
            public SecObservation() : base() { }
            public SecObservation(Data.EF.SECOBS obj) : base(obj) { }
            public SecObservation(Data.EF.SECOBS[] obj) : base(obj) { }
            public SecObservation(Exception err) : base(err) { }
            #endregion Constructors

        #region Object Collection
            /// <summary>
            /// Passes the criteria, sort order and paging values through unchanged to the base
            /// GetObjects query.
            /// </summary>
            public static Data.EF.SECOBS[] SECOBSS(Data.EF.WCUSEREntities ent, 
                                                    String criteria, 
                                                    String orderBy, 
                                                    int skip, 
                                                    int take)
            {
                return GetObjects(ent, criteria, orderBy, skip, take);
            }

            /// <summary>
            /// Returns the first observation whose distance and op code match, across all
            /// inspections. A null distance or an empty opCode matches anything, so (12.5, null)
            /// finds the first observation at 12.5 whatever its code. Returns null when nothing
            /// matches.
            /// </summary>
            public static Data.EF.SECOBS FindByDistanceAndOrOpCode(Data.EF.WCUSEREntities ent, Decimal? distance, String opCode)
            {
                // Upper-casing has no effect on the result, because every comparison below ignores
                // case.
                if (!String.IsNullOrEmpty(opCode))
                opCode = opCode.ToUpper();
                // Looks first at rows the context tracks as added, modified or unchanged, so an
                // observation created and not yet saved can be found; rows marked deleted are left
                // out.
                var objs = from r in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged).Where( r => r.Entity.GetType().Equals( typeof(Data.EF.SECOBS))) select (Data.EF.SECOBS)r.Entity;
                foreach( Data.EF.SECOBS obj in objs )
                   {
                   if (((distance == null) || (obj.OBS_Distance == distance)) && ((String.IsNullOrEmpty(opCode) || opCode.Equals(obj.OBS_OpCode, StringComparison.OrdinalIgnoreCase))))
                      return obj;
                   }
                // Only when no tracked row matches does the same test run against the store,
                // giving null when no row there matches either.
                return ent.SECOBS.FirstOrDefault( r => (((distance == null) || (r.OBS_Distance == distance)) && ((String.IsNullOrEmpty(opCode) || opCode.Equals(r.OBS_OpCode, StringComparison.OrdinalIgnoreCase)))));
            }

            /// <summary>
            /// Works like FindByDistanceAndOrOpCode, except that the inspection key must always
            /// match; only the distance and the op code act as wildcards.
            /// </summary>
            public static Data.EF.SECOBS FindByInspectionAndDistanceAndOrOpCode(Data.EF.WCUSEREntities ent, Guid inspection, Decimal? distance, String opCode)
            {
                if (!String.IsNullOrEmpty(opCode))
                opCode = opCode.ToUpper();
                var objs = from r in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged).Where(r => r.Entity.GetType().Equals(typeof(Data.EF.SECOBS))) select (Data.EF.SECOBS)r.Entity;
                foreach( Data.EF.SECOBS obj in objs )
                   {
                   if ((obj.OBS_Inspection_FK == inspection) && (((distance == null) || (obj.OBS_Distance == distance)) && ((String.IsNullOrEmpty(opCode) || opCode.Equals(obj.OBS_OpCode, StringComparison.OrdinalIgnoreCase)))))
                      return obj;
                   }
                return ent.SECOBS.FirstOrDefault( r => (((r.OBS_Inspection_FK == inspection) && ((distance == null) || (r.OBS_Distance == distance)) && ((String.IsNullOrEmpty(opCode) || opCode.Equals(r.OBS_OpCode, StringComparison.OrdinalIgnoreCase))))));
            }

            /// <summary>
            /// Needs an exact match on all five values; a null distance here matches only
            /// observations whose distance is null. Tracked rows are checked first, then the store.
            /// </summary>
            public static Data.EF.SECOBS FindByInspectionAnd2ndKey(Data.EF.WCUSEREntities ent, Guid inspection, Decimal? distance, String opCode, String text, String memo)
            {
                if (!String.IsNullOrEmpty(opCode))
                opCode = opCode.ToUpper();
                // Nulls become empty strings so that Equals can be called on them. After this, a
                // null argument matches only rows that hold an empty string, not rows whose column
                // is null, because Equals with a null value returns false.
                if (opCode == null) opCode = "";
                if (text == null) text = "";
                if (memo == null) memo = "";
                var objs = from r in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged).Where(r => r.Entity.GetType().Equals(typeof(Data.EF.SECOBS))) select (Data.EF.SECOBS)r.Entity;
                foreach( Data.EF.SECOBS obj in objs )
                   {
                   if ((obj.OBS_Inspection_FK == inspection) && 
                          (obj.OBS_Distance == distance) &&
                          (opCode.Equals(obj.OBS_OpCode, StringComparison.OrdinalIgnoreCase)) &&
                          (text.Equals(obj.OBS_Observation, StringComparison.OrdinalIgnoreCase)) &&
                          (memo.Equals(obj.OBS_Memo, StringComparison.OrdinalIgnoreCase)))
                      return obj;
                   }
                return ent.SECOBS.FirstOrDefault( r => (  (r.OBS_Inspection_FK == inspection) && 
                          (r.OBS_Distance == distance) &&
                          (opCode.Equals(r.OBS_OpCode, StringComparison.OrdinalIgnoreCase)) &&
                          (text.Equals(r.OBS_Observation, StringComparison.OrdinalIgnoreCase)) &&
                          (memo.Equals(r.OBS_Memo, StringComparison.OrdinalIgnoreCase))));
            }

        #endregion Object Collection

            #region Object Handling

            /// <summary>
            /// Options above 1 take the full delete path and options of 1 or less take DeleteUndo.
            /// Bit 2 also removes the multimedia rows. For example, options 3 deletes the
            /// multimedia and then the observation, options 4 deletes only the observation, and
            /// options 1 goes to DeleteUndo.
            /// </summary>
            public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, String user, String workstation, int options, Guid? reference = null)
            {
                if (options > 1)
                   { // must delete all references - i.e. do a deep delete
                   if ((options & 2) != 0)
                      { // must delete all the multimedia files referred to by the observation
                      // The context is cast to WCUSEREntities for this query, so a context of any
                      // other type throws here. The -1 skip and take values are passed through
                      // unchanged.
                      foreach (Data.EF.SECOBSMM oss in SecObsMM.SECOBSMMS((Data.EF.WCUSEREntities)ent, 
                                                  "T0.OMM_Observation_FK = GUID'" + obj.PrimaryKey.ToString() + "'", null, -1, -1))
                         {
                         // need to specify MASTER to force delete of child record
                         obj.OnDeleteCallBack( new SecObsMM(oss), (options | 8), reference );
                         }
                      }
                   // Every child has been handed to the delete callback before the observation
                   // itself is deleted.
                   return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
                   }
                else
                   return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
            }
            #endregion Object Handling

            #region Additional Object Specific Methods
            /// <summary>
            /// Moves this observation and updates the lengths that depend on it. Nothing happens
            /// when Data is null. A new observation whose inspection reference is not loaded gets
            /// only its distance set, and its distance to go is then left null.
            /// </summary>
            public void SetDistance(Decimal distance, Boolean alwaysUpdateSectionLength = false)
            {
                Decimal? tmp = null;
                Boolean up = false;
                if (Data != null)
                   {
                   Decimal? iMin = null;
                   Decimal? iMax;
                   if ((ObjectState.EntityState != EntityState.Added) || Data.SECINSPReference.IsLoaded)
                      {
                      // Lazily loads the inspection, its section and the sibling observations that
                      // the range scans below read.
                      if (!Data.SECINSPReference.IsLoaded) Data.SECINSPReference.Load();
                      if (!Data.SECINSP.SECTIONReference.IsLoaded) Data.SECINSP.SECTIONReference.Load();
                      if (!Data.SECINSP.SECOBS.IsLoaded) Data.SECINSP.SECOBS.Load();
                      tmp = distance;
                      // The smallest and largest distances of the other non-deleted observations
                      // that have a distance; this observation is excluded by key, so its old
                      // distance does not count. With no such rows, FirstOrDefault gives null.
                      iMin = Data.SECINSP.SECOBS.Where(item => ((!item.OBS_Deleted.HasValue) && (item.OBS_Distance.HasValue) && (item.OBS_PK != Data.OBS_PK))).OrderBy(item => item.OBS_Distance).Select(item => item.OBS_Distance).FirstOrDefault();
                      iMax = Data.SECINSP.SECOBS.Where(item => ((!item.OBS_Deleted.HasValue) && (item.OBS_Distance.HasValue) && (item.OBS_PK != Data.OBS_PK))).OrderByDescending(item => item.OBS_Distance).Select(item => item.OBS_Distance).FirstOrDefault();
                      // Widens the range to take in the new distance. For example, with siblings
                      // at 0 and 40 and a new distance of 55, iMin is 0 and iMax is 55, so tmp is
                      // 55.
                      if ((iMin == null) || ((iMin != null) && (iMin.Value > distance)))
                         iMin = distance;
                      if ((iMax == null) || ((iMax != null) && (iMax.Value < distance)))
                         iMax = distance;
                      tmp = iMax - iMin;
                      // The inspected length is written, and listeners notified, only when it was
                      // unset or has changed, so repeated calls with the same range send no
                      // message.
                      if ((!Data.SECINSP.INS_InspectedLength.HasValue) || (tmp != Data.SECINSP.INS_InspectedLength.Value))
                         { // we need a full section update
                         Data.SECINSP.INS_InspectedLength = tmp;
                         Messaging.SpreadMessage(this, Messages.BusinessObjectChanged, Data.SECINSP);
                         }
                      if (alwaysUpdateSectionLength)
                         { // check section length
                         if (!Data.SECINSP.SECTION.SECINSP.IsLoaded) Data.SECINSP.SECTION.SECINSP.Load();
                         // Scans the observations of every inspection of the section. Max and Min
                         // over nullable decimals skip nulls and return null for an empty
                         // sequence, which the checks below replace with the distance.
                         Decimal? iSecMax = Data.SECINSP.SECTION.SECINSP.SelectMany( t => t.SECOBS.Where (x => (!x.OBS_Deleted.HasValue) && ((x.OBS_PK != Data.OBS_PK)))).Max( t => t.OBS_Distance );
                         Decimal? iSecMin = Data.SECINSP.SECTION.SECINSP.SelectMany( t => t.SECOBS.Where (x => (!x.OBS_Deleted.HasValue) && ((x.OBS_PK != Data.OBS_PK)))).Min( t => t.OBS_Distance );
                         if ((iSecMax == null) || (distance > iSecMax))
                            iSecMax = distance;
                         if ((iSecMin == null) || (distance < iSecMin))
                            iSecMin = distance;
                         // The section minimum is clamped to at most 0, so the section length is
                         // measured from 0. For example, observations between 5 and 30 give min 0
                         // and a length of 30.
                         if (iSecMin > (Decimal?)0)
                            iSecMin = (Decimal?)0;
                         if (Data.SECINSP.SECTION.OBJ_Length != iSecMax - iSecMin)
                            {
                            up = true;
                            Data.SECINSP.SECTION.OBJ_Length = iSecMax - iSecMin;
                            Messaging.SpreadMessage(this, Messages.BusinessObjectChanged, Data.SECINSP.SECTION);
                            }
                         }
                      else
                         {
                         // Without the flag, the section length can only grow: it is set to the
                         // inspection span when it is null or smaller, and it never shrinks.
                         if ((Data.SECINSP.SECTION.OBJ_Length == null) || (tmp > Data.SECINSP.SECTION.OBJ_Length))
                            {
                            up = true;
                            Data.SECINSP.SECTION.OBJ_Length = tmp;
                            Messaging.SpreadMessage(this, Messages.BusinessObjectChanged, Data.SECINSP.SECTION);
                            }
                         }
                      }
                   // Assigned after the range scans, which ignore this row by key, and before the
                   // reorder loop.
                   Data.OBS_Distance = distance;
                   // When the section length changed and this observation is already persisted,
                   // every non-deleted inspection of the section reorders its observations; new
                   // observations skip this step.
                   if (up && (ObjectState.EntityState != EntityState.Added))
                      {
                      foreach (Data.EF.SECINSP inspection in Data.SECINSP.SECTION.SECINSP)
                         {
                         if (inspection.INS_Deleted == null)
                            (SecInspection.Cast(inspection)).ReOrderObservations();
                         }
                      }
                   // For example, a section length of 55, iMin 0 and a distance of 20 give 35. If
                   // the range block was skipped, iMin is still null and the result is null.
                   if ((Data.SECINSP != null) && (Data.SECINSP.SECTION.OBJ_Length != null))
                      Data.OBS_DistanceToGo = Data.SECINSP.SECTION.OBJ_Length - iMin - distance;
                   }
            }

            /// <summary>
            /// Stores the time counter only under the same condition SetDistance uses. For a new
            /// observation whose inspection reference is not loaded, the value is not stored and
            /// the call returns without error.
            /// </summary>
            public void SetTimeCtr(String timeCtr)
            {
                if (Data != null)
                {
                    if ((this.ObjectState.EntityState != EntityState.Added) || Data.SECINSPReference.IsLoaded)
                    {
                        if (!Data.SECINSPReference.IsLoaded) Data.SECINSPReference.Load();
                        if (!Data.SECINSP.SECOBS.IsLoaded) Data.SECINSP.SECOBS.Load();
                        Data.OBS_TimeCtr = timeCtr;
                    }
                }
            }
            #endregion Additional Object Specific Methods

            #region Multimedia File

            /// <summary>
            /// Limits any caller criteria to this observation's files. For example, criteria
            /// "T0.OMM_Type = 'PI1'" becomes "(T0.OMM_Type = 'PI1') AND (T0.OMM_Observation_FK =
            /// GUID '&lt;key&gt;')". Returns null when no select callback is set.
            /// </summary>
            public Data.EF.SECOBSMM[] SECOBSMMS(String criteria = null, String orderBy = null, int skip = 0, int take = 0)
            {
                if (OnSelectCallBack != null)
                   return (Data.EF.SECOBSMM[])OnSelectCallBack( typeof(SecObsMM), 
                                                (String.IsNullOrEmpty(criteria) ? "" : "(" + criteria + ") AND ") + "(T0.OMM_Observation_FK = GUID '" + PrimaryKey.ToString() + "')",
                                                orderBy,
                                                skip,
                                                take);
                return null;
            }

            /// <summary>
            /// The new callback creates the file record, and its foreign key is then pointed at
            /// this observation when the result is valid. The result is returned even when it is
            /// not valid; the method returns null when no new callback is set.
            /// </summary>
            public SecObsMM NewMultiMediaFile(String fileName = "New Multi Media File",
                                              String type = "UKN",
                                              Boolean seekFirst = false)
            {
                if (OnNewCallBack != null)
                   {
                   SecObsMM obj = (SecObsMM)OnNewCallBack(typeof(SecObsMM), "", fileName, type, PrimaryKey, seekFirst);
                   if (IsValid(obj))
                      {
                      obj.Data.OMM_Observation_FK = PrimaryKey;
                      }
                   return obj;
                   }
                return null;
            }

            /// <summary>
            /// Returns the first file of type PI1 for this observation, wrapped in a new SecObsMM.
            /// With an empty sort order, which row comes first when there are several depends on
            /// the select callback.
            /// </summary>
            public SecObsMM GetPicture1()
            {
                if (OnSelectCallBack != null)
                {
                    String criteria = "(T0.OMM_Observation_FK = GUID '" + PrimaryKey.ToString() + "') AND " +
                                      "(T0.OMM_Type = 'PI1')";
                    Data.EF.SECOBSMM[] objs = (Data.EF.SECOBSMM[])OnSelectCallBack(typeof(SecObsMM), criteria, "", 0, 0) ;
                    if (objs.Length > 0 )
                        return (new SecObsMM(objs[0]));
                }
                return null;
            }
            /// <summary>
            /// The same lookup as GetPicture1, for type PI2.
            /// </summary>
            public SecObsMM GetPicture2()
            {
                if (OnSelectCallBack != null)
                {
                    String criteria = "(T0.OMM_Observation_FK = GUID '" + PrimaryKey.ToString() + "') AND " +
                                      "(T0.OMM_Type = 'PI2')";
                    Data.EF.SECOBSMM[] objs = (Data.EF.SECOBSMM[])OnSelectCallBack(typeof(SecObsMM), criteria, "", 0, 0) ;
                    if (objs.Length > 0 )
                        return (new SecObsMM(objs[0]));
                }
                return null;
            }
            /// <summary>
            /// The same lookup, for the clip type CLI.
            /// </summary>
            public SecObsMM GetClip()
            {
                if (OnSelectCallBack != null)
                   {
                   String criteria = "(T0.OMM_Observation_FK = GUID '" + PrimaryKey.ToString() + "') AND " +
                                     "(T0.OMM_Type = 'CLI')";
                   Data.EF.SECOBSMM[] objs = (Data.EF.SECOBSMM[])OnSelectCallBack(typeof(SecObsMM), criteria, "", 0, 0) ;
                   if (objs.Length > 0 )
                      return(new SecObsMM(objs[0])) ;
                   }
                return null;
            }
            /// <summary>
            /// The same lookup, for the scan type SCA.
            /// </summary>
            public SecObsMM GetScan()
            {
                if (OnSelectCallBack != null)
                   {
                   String criteria = "(T0.OMM_Observation_FK = GUID '" + PrimaryKey.ToString() + "') AND " +
                                     "(T0.OMM_Type = 'SCA')";
                   Data.EF.SECOBSMM[] objs = (Data.EF.SECOBSMM[])OnSelectCallBack(typeof(SecObsMM), criteria, "", 0, 0) ;
                   if (objs.Length > 0 )
                      return(new SecObsMM(objs[0])) ;
                   }
                return null;
            }
            #endregion

            #region PARTICIPANT
            /// <summary>
            /// Hands the query straight to the base S_PARTICIPANTS helper.
            /// </summary>
            public Data.EF.PARTICIPANT[] PARTICIPANTS(String criteria = null, String orderBy = null, int skip = 0, int take = 0)
                {
                return S_PARTICIPANTS( criteria, orderBy, skip, take);
                }

            /// <summary>
            /// Hands the participant and role type straight to the base S_AddParticipantAs helper.
            /// </summary>
            public SecPX AddParticipantAs(Participant participant, String asType = "UKN")
                {
                return S_AddParticipantAs(participant, asType);
                }
            #endregion PARTICIPANTS

            #region DOCUMENT
            /// <summary>
            /// Forwards to the base implementation unchanged.
            /// </summary>
            public override Data.EF.DOCU[] DOCUMENTS(String criteria = null, String orderBy = null, int skip = 0, int take = 0)
                {
                return base.DOCUMENTS(criteria, orderBy, skip, take);
                }

            /// <summary>
            /// Forwards to the base implementation unchanged.
            /// </summary>
            public override DocuX AddDocument(Docu obj, Boolean exclusive)
                {
                return base.AddDocument(obj, exclusive);
                }
            #endregion DOCUMENT

            #region RELATED SECREPORT
            /// <summary>
            /// Returns the linked report only when the reference is set, the find callback is set,
            /// this object is valid and the found object has no deleted mark; in every other case
            /// it returns null.
            /// </summary>
            public SecReport GetRehabilitation()
            {
                if ((OnFindCallBack != null) && (IsValid(this)))
                {
                    if (Data.OBS_Report_REF.HasValue)
                    {
                        BaseObjects obj = OnFindCallBack(typeof(SecReport), Data.OBS_Report_REF.Value);
                        if (obj.Deleted == null)
                            return ( (SecReport)obj);
                    }
                }
                return null;
            }

            /// <summary>
            /// The else belongs to the inner if. An invalid or null report clears the reference,
            /// while an invalid observation leaves the reference untouched.
            /// </summary>
            public void SetRehabilitation(SecReport obj)
            {
                if (IsValid(this))
                    if (IsValid(obj))
                       Data.OBS_Report_REF = obj.PrimaryKey;
                    else
                       Data.OBS_Report_REF = null;
            }
            #endregion

            #region RELATED START POINT "_Point"
            /// <summary>
            /// Follows the same pattern as GetRehabilitation, using the start point reference and
            /// the _Point type.
            /// </summary>
            public _Point GetStartPoint()
            {
                if ((OnFindCallBack != null) && (IsValid(this)))
                    {
                        if (Data.OBS_StartPoint_REF.HasValue)
                        {
                            BaseObjects obj = OnFindCallBack(typeof(_Point), Data.OBS_StartPoint_REF.Value);
                            if (obj.Deleted == null)
                                return ((_Point)obj);
                        }
                    }
                return null;
            }

            /// <summary>
            /// As with SetRehabilitation, an invalid point clears the start reference, and nothing
            /// happens when this object is invalid.
            /// </summary>
            public void SetStartPoint(_Point obj)
            {
                if (IsValid(this))
                    if (IsValid(obj))
                       Data.OBS_StartPoint_REF = obj.PrimaryKey;
                    else
                       Data.OBS_StartPoint_REF = null;
            }
            #endregion

            #region RELATED END POINT "_Point"
            /// <summary>
            /// Follows the same pattern as GetStartPoint, using the end point reference.
            /// </summary>
            public _Point GetEndPoint()
            {
                if ((OnFindCallBack != null) && (IsValid(this)))
                    {
                        if (Data.OBS_EndPoint_REF.HasValue)
                        {
                            BaseObjects obj = OnFindCallBack(typeof(_Point), Data.OBS_EndPoint_REF.Value);
                            if (obj.Deleted == null)
                                return ((_Point)obj);
                        }
                    }
                return null;
            }

            /// <summary>
            /// An invalid point clears the end reference, and nothing happens when this object is
            /// invalid.
            /// </summary>
            public void SetEndPoint(_Point obj)
            {
                if (IsValid(this))
                    if (IsValid(obj))
                       Data.OBS_EndPoint_REF = obj.PrimaryKey;
                    else
                       Data.OBS_EndPoint_REF = null;
            }
            #endregion

            #region INFORM OBJECTS
            /// <summary>
            /// Sort strings prefixed with the T0 alias used in criteria, for example
            /// "T0.OBS_SortOrder". ClassOpCode sorts by class first and then by op code.
            /// </summary>
            public static class SortOrderBy
                {
                public const String Default = "T0." + SecObservation.OBS_SORTORDER;
                public const String Distance = "T0." + SecObservation.OBS_DISTANCE;
                public const String ClassOpCode = "T0." + SecObservation.OBS_CLASS + ", T0." + SecObservation.OBS_OPCODE;

                }
            #endregion INFORM OBJECTS
        }
}
