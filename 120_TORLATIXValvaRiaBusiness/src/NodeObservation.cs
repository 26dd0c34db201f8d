/*
 * Wraps one Entity Framework MDL.NODOBS record as a business object. It provides column-name
 * constants, constructors, lookups, depth bookkeeping, and access to linked multimedia,
 * participants, documents and a report reference. The static finders first scan entities already
 * tracked by the context's ObjectStateManager, so unsaved additions and pending deletions are
 * seen, and query the database only when nothing tracked matched. Access to related records goes
 * through the inherited OnSelectCallBack, OnNewCallBack and OnFindCallBack; each method that uses
 * one returns null when it is unset. SetDepth keeps the parent inspection's inspected length and
 * the node's depth-to-invert in step with the observation depths, and announces changes through
 * Messaging.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Data;
using System.Data.Common;
using System.ComponentModel;
using System.ServiceModel;
using System.Runtime.Serialization;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using MDL = TORLATIX.ValvaRia.Data.EF;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Binds the generic BaseObjects base to MDL.NODOBS; the attributes let instances be serialized
    /// and data-contract serialized, with Name as the default property.
    /// </summary>
    [Serializable]
    [DataContract, DefaultProperty("Name")]
    public sealed class NodeObservation : BaseObjects<NodeObservation, MDL.NODOBS>
    {
        #region Attribute Identifiers
        /// <summary>
        /// Each identifier's value is its own name in mixed case, the same spelling as the OBS_
        /// properties used on MDL.NODOBS below, such as OBS_PK, OBS_Depth and OBS_OpCode.
        /// </summary>
        public const string OBS_PK = "OBS_PK";
        public const string OBS_INSPECTION_FK = "OBS_Inspection_FK";
        public const string OBS_DEPTH = "OBS_Depth";
        public const string OBS_DEPTHTOGO = "OBS_DepthToGo";
        public const string OBS_CLOCKPOS1 = "OBS_ClockPos1";
        public const string OBS_CLOCKPOS2 = "OBS_ClockPos2";
        public const string OBS_CLASS = "OBS_Class";
        public const string OBS_OPCODE = "OBS_OpCode";
        public const string OBS_OBSERVATION = "OBS_Observation";
        public const string OBS_VIDEOCTR = "OBS_VideoCtr";
        public const string OBS_FRAMERATE = "OBS_FrameRate";
        public const string OBS_TIMEFRAME = "OBS_TimeFrame";
        public const string OBS_TIMECTR = "OBS_TimeCtr";
        public const string OBS_CHAR1 = "OBS_Char1";
        public const string OBS_CHAR2 = "OBS_Char2";
        public const string OBS_C1_VALUE = "OBS_C1_Value";
        public const string OBS_C2_VALUE = "OBS_C2_Value";
        public const string OBS_Q1_VALUE = "OBS_Q1_Value";
        public const string OBS_Q2_VALUE = "OBS_Q2_Value";
        public const string OBS_Q3_VALUE = "OBS_Q3_Value";
        public const string OBS_U1_VALUE = "OBS_U1_Value";
        public const string OBS_U2_VALUE = "OBS_U2_Value";
        public const string OBS_U3_VALUE = "OBS_U3_Value";
        public const string OBS_O1_VALUE = "OBS_O1_Value";
        public const string OBS_O2_VALUE = "OBS_O2_Value";
        public const string OBS_O3_VALUE = "OBS_O3_Value";
        public const string OBS_CD_CODE1 = "OBS_CD_Code1";
        public const string OBS_CD_CODE2 = "OBS_CD_Code2";
        public const string OBS_CONTDEFECTLENGTH = "OBS_ContDefectLength";
        public const string OBS_CONTROL = "OBS_Control";
        public const string OBS_ATJOINT = "OBS_AtJoint";
        public const string OBS_ATLINING = "OBS_AtLining";
        public const string OBS_ATSTEP = "OBS_AtStep";
        public const string OBS_ALTITUDE = "OBS_Altitude";
        public const string OBS_BENDCLKH = "OBS_BendClkH";
        public const string OBS_JOINTANGLE = "OBS_JointAngle";
        public const string OBS_TANGENTANGLE = "OBS_TangentAngle";
        public const string OBS_SHAPE_WKT = "OBS_Shape_WKT";
        public const string OBS_WATERLEVEL = "OBS_WaterLevel";
        public const string OBS_MATERIALCHANGE = "OBS_MaterialChange";
        public const string OBS_SHAPECHANGE = "OBS_ShapeChange";
        public const string OBS_DIMCHANGE = "OBS_DimChange";
        public const string OBS_PART_REF = "OBS_Part_REF";
        public const string OBS_PARTTYPE = "OBS_PartType";
        public const string OBS_REPORT_REF = "OBS_Report_REF";
        public const string OBS_ENTRY_REF = "OBS_Entry_REF";
        public const string OBS_SEVERITY = "OBS_Severity";
        public const string OBS_RATEVALUE = "OBS_RateValue";
        public const string OBS_RATETEXT = "OBS_RateText";
        public const string OBS_RATEDATE = "OBS_RateDate";
        public const string OBS_RATEVISA = "OBS_RateVisa";
        public const string OBS_PRIORITY = "OBS_Priority";
        public const string OBS_DEMAND = "OBS_Demand";
        public const string OBS_DEMANDDATE = "OBS_DemandDate";
        public const string OBS_OBSERVER = "OBS_Observer";
        public const string OBS_GRADEH = "OBS_GradeH";
        public const string OBS_SCOREH = "OBS_ScoreH";
        public const string OBS_GRADEHTEXT = "OBS_GradeHText";
        public const string OBS_SCOREHTEXT = "OBS_ScoreHText";
        public const string OBS_GRADES = "OBS_GradeS";
        public const string OBS_SCORES = "OBS_ScoreS";
        public const string OBS_GRADESTEXT = "OBS_GradeSText";
        public const string OBS_SCORESTEXT = "OBS_ScoreSText";
        public const string OBS_GRADEO = "OBS_GradeO";
        public const string OBS_SCOREO = "OBS_ScoreO";
        public const string OBS_GRADEOTEXT = "OBS_GradeOText";
        public const string OBS_SCOREOTEXT = "OBS_ScoreOText";
        public const string OBS_CLASS_REF = "OBS_Class_REF";
        public const string OBS_CODE_REF = "OBS_Code_REF";
        public const string OBS_CODETYPEFLAGS = "OBS_CodeTypeFlags";
        public const string OBS_SPARE1 = "OBS_Spare1";
        public const string OBS_SPARE2 = "OBS_Spare2";
        public const string OBS_SPARE3 = "OBS_Spare3";
        public const string OBS_SPARE4 = "OBS_Spare4";
        public const string OBS_SPARE5 = "OBS_Spare5";
        public const string OBS_SPARE6 = "OBS_Spare6";
        public const string OBS_SPARE7 = "OBS_Spare7";
        public const string OBS_SPARE8 = "OBS_Spare8";
        public const string OBS_SPARE9 = "OBS_Spare9";
        public const string OBS_SPARE10 = "OBS_Spare10";
        public const string OBS_GAEBSTATUS = "OBS_GAEBStatus";
        public const string OBS_MERGESTATUS = "OBS_MERGEStatus";
        public const string OBS_WORKSTATUS = "OBS_WORKStatus";
        public const string OBS_DISTANCE = "OBS_Distance";
        public const string OBS_OTHERREF = "OBS_OtherRef";
        public const string OBS_ID = "OBS_ID";
        public const string OBS_FOREIGN_REF = "OBS_Foreign_REF";
        public const string OBS_MEMO = "OBS_Memo";
        public const string OBS_SORTORDER = "OBS_SortOrder";
        public const string OBS_SYSDATA = "OBS_SysData";
        public const string OBS_DELETED = "OBS_Deleted";
        public const string OBS_TIMESTAMP = "OBS_TimeStamp";
        /// <summary>
        /// A separate group with a V_ prefix: six picture slots, clip, component, open continuous
        /// defect, several scan kinds, and X/Y/Z variants of the shape WKT.
        /// </summary>
        public const string V_OBS_PICTURE1 = "V_OBS_Picture1";
        public const string V_OBS_PICTURE2 = "V_OBS_Picture2";
        public const string V_OBS_PICTURE3 = "V_OBS_Picture3";
        public const string V_OBS_PICTURE4 = "V_OBS_Picture4";
        public const string V_OBS_PICTURE5 = "V_OBS_Picture5";
        public const string V_OBS_PICTURE6 = "V_OBS_Picture6";
        public const string V_OBS_CLIP = "V_OBS_Clip";
        public const string V_OBS_COMPONENT = "V_OBS_Component";
        public const string V_OBS_OPENCONTDEFECT = "V_OBS_OpenContDefect";
        public const string V_OBS_SCAN = "V_OBS_Scan";
        public const string V_OBS_LASERSCAN = "V_OBS_LaserScan";
        public const string V_OBS_TALLADOR = "V_OBS_TallaDor";
        public const string V_OBS_SONARSCAN = "V_OBS_SonarScan";
        public const string V_OBS_CLEVERSCAN = "V_OBS_CleverScan";
        public const string V_OBS_SHAPE_WKT_X = "V_OBS_Shape_WKT_X";
        public const string V_OBS_SHAPE_WKT_Y = "V_OBS_Shape_WKT_Y";
        public const string V_OBS_SHAPE_WKT_Z = "V_OBS_Shape_WKT_Z";
        #endregion

        /// <summary>
        /// Builds a new, unsaved observation around a fresh MDL.NODOBS entity. OBS_PK gets a new
        /// Guid before CreateEntityKey runs, so the key value is in place when that call is made.
        /// </summary>
        public NodeObservation(decimal? depth = null, string opCode = null)
            : base(true)
        {
            m_object = new MDL.NODOBS[] { new MDL.NODOBS() };
            this.Data.OBS_PK = Guid.NewGuid();
            // A missing depth becomes 0, so new NodeObservation() starts at depth 0 with a null op
            // code.
            this.Data.OBS_Depth = depth.HasValue ? depth : 0;
            this.Data.OBS_OpCode = opCode;
            this.CreateEntityKey();
            this.ObjectState = new ObjectState(true);
        }

        /// <summary>
        /// Returns the first observation, across all inspections, whose depth equals depth and
        /// whose op code equals opCode ignoring case. A null depth or an empty opCode acts as a
        /// wildcard, so with both unset any observation matches.
        /// </summary>
        public static MDL.NODOBS FindByDepthAndOrOpCode(MDL.WCUSEREntities ent, decimal? depth, string opCode)
        {
            MDL.NODOBS obs = null;
            // Deleted entries are included on purpose: if the first tracked match is pending
            // deletion, the method returns null and never reaches the database query. With several
            // tracked matches, enumeration order decides which one wins.
            foreach (ObjectStateEntry entry in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(r => (r.Entity.GetType().Equals(typeof(MDL.NODOBS)))))
            {
                obs = (MDL.NODOBS)entry.Entity;
                // opCode.Equals(null) is false, so a record with a null OBS_OpCode only matches
                // when opCode is empty. Example: depth 2.5 and opCode "bca" match a tracked record
                // with depth 2.5 and "BCA".
                if ((!depth.HasValue || obs.OBS_Depth == depth) &&
                    (String.IsNullOrEmpty(opCode) || opCode.Equals(obs.OBS_OpCode, StringComparison.OrdinalIgnoreCase))) return entry.State == EntityState.Deleted ? null : obs;
            }
            // Reached only when no tracked entity matched; the same wildcard rules are expressed
            // as conditional terms inside the query.
            obs = ent.NODOBS.FirstOrDefault(r => ((depth.HasValue ? r.OBS_Depth == depth : true) &&
               (String.IsNullOrEmpty(opCode) ? true : opCode.Equals(r.OBS_OpCode, StringComparison.OrdinalIgnoreCase))));

            return obs;
        }

        /// <summary>
        /// Same two-stage search as FindByDepthAndOrOpCode, but the inspection key must always
        /// match; only depth and opCode can act as wildcards.
        /// </summary>
        public static MDL.NODOBS FindByInspectionAndDepthAndOrOpCode(MDL.WCUSEREntities ent, Guid inspection, decimal? depth, string opCode)
        {
            MDL.NODOBS obs = null;
            foreach (ObjectStateEntry entry in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(r => (r.Entity.GetType().Equals(typeof(MDL.NODOBS)))))
            {
                obs = (MDL.NODOBS)entry.Entity;
                if (obs.OBS_Inspection_FK == inspection &&
                   (!depth.HasValue || obs.OBS_Depth == depth) &&
                   (String.IsNullOrEmpty(opCode) || opCode.Equals(obs.OBS_OpCode, StringComparison.OrdinalIgnoreCase))) return entry.State == EntityState.Deleted ? null : obs;
            }
            // The inspection filter stays fixed, while the depth and opCode terms reduce to true
            // when their argument is unset.
            obs = ent.NODOBS.FirstOrDefault(r => ((r.OBS_Inspection_FK == inspection) &&
               ((depth.HasValue ? r.OBS_Depth == depth : true) &&
               (String.IsNullOrEmpty(opCode) ? true : opCode.Equals(r.OBS_OpCode, StringComparison.OrdinalIgnoreCase)))));

            return obs;
        }

        /// <summary>
        /// Finds an observation by an exact second key: inspection, depth, op code, observation
        /// text and memo, with the three strings compared ignoring case. Nothing here is a
        /// wildcard; a null depth matches only a record whose depth is also null in the tracked
        /// scan.
        /// </summary>
        public static MDL.NODOBS FindByInspectionAnd2ndKey(MDL.WCUSEREntities ent, Guid inspection, decimal? depth, string opCode, string text, string memo)
        {
            MDL.NODOBS obs = null;
            // Null strings become "", so the Equals calls in the tracked scan never run on null.
            // As a result, a record with a null column matches neither a null nor an empty
            // argument there, because "".Equals(null) is false.
            if (opCode == null) opCode = ""; if (text == null) text = ""; if (memo == null) memo = "";
            foreach (ObjectStateEntry entry in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(r => (r.Entity.GetType().Equals(typeof(MDL.NODOBS)))))
            {
                obs = (MDL.NODOBS)entry.Entity;
                if (obs.OBS_Inspection_FK == inspection && obs.OBS_Depth == depth && opCode.Equals(obs.OBS_OpCode, StringComparison.OrdinalIgnoreCase) && text.Equals(obs.OBS_Observation, StringComparison.OrdinalIgnoreCase) && memo.Equals(obs.OBS_Memo, StringComparison.OrdinalIgnoreCase)) return entry.State == EntityState.Deleted ? null : obs;
            }
            // Here Equals is called on the record's columns rather than on the arguments.
            obs = ent.NODOBS.FirstOrDefault(r => r.OBS_Inspection_FK == inspection && r.OBS_Depth == depth && r.OBS_OpCode.Equals(opCode, StringComparison.OrdinalIgnoreCase) && r.OBS_Observation.Equals(text, StringComparison.OrdinalIgnoreCase) && r.OBS_Memo.Equals(memo, StringComparison.OrdinalIgnoreCase));

            return obs;
        }

        /// <summary>
        /// Hides the base static Delete. Any options value above 1 performs a real deletion, and 0,
        /// 1 or a negative value goes to DeleteUndo instead. Bit 2 also cascades to linked
        /// multimedia. Example: options 3 has bit 2 set, so each child is deleted with options 11
        /// (3 | 8) before the observation. Options 4 skips the cascade but still calls
        /// BaseObjects.Delete.
        /// </summary>
        public static new ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
        {
            if (options > 1)
            {

                if ((options & 2) != 0)
                {
                    // Selects every multimedia record whose OMM_Observation_FK equals the
                    // observation's key, written as a GUID literal in the criteria string; -1, -1
                    // is passed through as skip and take.
                    foreach (MDL.NODOBSMM mm in NodeObsMM.NODOBSMMS((MDL.WCUSEREntities)ent, "T0.OMM_Observation_FK = GUID'" + obj.PrimaryKey.ToString() + "'", null, -1, -1))
                    {
                        obj.OnDeleteCallBack(new NodeObsMM(mm), (options | 8), reference);
                    }
                }
                // Children are handed to OnDeleteCallBack first, so the observation itself is
                // deleted last.
                return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
            }
            else
            {
                return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
            }
        }

        /// <summary>
        /// Stores a new depth and keeps the aggregates in step. The inspected length becomes the
        /// spread between the lowest and highest depth among the other live observations plus this
        /// one. Depth-to-invert is raised if exceeded, and OBS_DepthToGo is refreshed. Example:
        /// siblings at 0 and 12.5, new depth 15 and depth-to-invert 14 give length 15, invert 15
        /// and DepthToGo 0.
        /// </summary>
        public void SetDepth(decimal depth)
        {
            decimal? toGo = null;
            if (this.Data != null)
            {
                // A saved observation always updates the aggregates. A new one does so only if its
                // inspection reference is already loaded; otherwise only OBS_Depth is set.
                if (this.EntityState != EntityState.Added || this.Data.NODINSPReference.IsLoaded)
                {
                    // Both loads must come before the queries below, because they aggregate over
                    // the in-memory collection of the inspection's observations.
                    if (!this.Data.NODINSPReference.IsLoaded) this.Data.NODINSPReference.Load();
                    if (!this.Data.NODINSP.NODOBS.IsLoaded) this.Data.NODINSP.NODOBS.Load();
                    // Deleted observations, those without a depth, and this observation itself
                    // (matched by OBS_PK) are excluded, so its old depth no longer counts. An
                    // empty set yields null.
                    decimal? from = this.Data.NODINSP.NODOBS.Where(item => ((item.OBS_Deleted == null) && (item.OBS_Depth != null) && (item.OBS_PK != this.Data.OBS_PK))).OrderBy(item => item.OBS_Depth).Select(item => item.OBS_Depth).FirstOrDefault();
                    decimal? upto = this.Data.NODINSP.NODOBS.Where(item => ((item.OBS_Deleted == null) && (item.OBS_Depth != null) && (item.OBS_PK != this.Data.OBS_PK))).OrderByDescending(item => item.OBS_Depth).Select(item => item.OBS_Depth).FirstOrDefault();
                    // With no siblings, from and upto both equal depth and the length is 0. A
                    // depth outside the current range stretches it: siblings 3 to 8 with new depth
                    // 1 give 1 to 8, length 7.
                    if (!from.HasValue || from > depth) from = depth;
                    if (!upto.HasValue || upto < depth) upto = depth;
                    toGo = upto - from;
                    // The value is assigned, and the message spread, only when it was null or
                    // actually changes, which avoids redundant change notifications.
                    if (this.Data.NODINSP.INS_InspectedLength == null || toGo != this.Data.NODINSP.INS_InspectedLength)
                    {
                        this.Data.NODINSP.INS_InspectedLength = toGo;
                        Messaging.SpreadMessage(this, Messages.BusinessObjectChanged, this.Data.NODINSP);
                    }
                    // Depth-to-invert only ever grows here; a smaller depth leaves it untouched.
                    if (this.Data.NODINSP.NODE.OBJ_DepthToInvert == null || depth > this.Data.NODINSP.NODE.OBJ_DepthToInvert)
                    {
                        this.Data.NODINSP.NODE.OBJ_DepthToInvert = depth;
                        Messaging.SpreadMessage(this, Messages.BusinessObjectChanged, this.Data.NODINSP.NODE);
                    }
                }
                // Assigned after the aggregates, which read only other observations, so the
                // ordering does not affect them.
                this.Data.OBS_Depth = depth;
                // Skipped for new observations. For saved ones the inspection was loaded above, so
                // the navigation is available. Example: invert 15 and depth 12.5 give 2.5; a null
                // invert gives null.
                if (this.EntityState != EntityState.Added)
                {
                    this.Data.OBS_DepthToGo = this.Data.NODINSP.NODE.OBJ_DepthToInvert - depth;
                }
            }
        }

        /// <summary>
        /// Stores the time counter under the same condition as SetDepth's aggregate update. For a
        /// new observation whose inspection reference isn't loaded, OBS_TimeCtr stays unchanged.
        /// The loads run before the value is set.
        /// </summary>
        public void SetTimeCtr(string timeCtr)
        {
            if (this.Data != null)
            {
                if (this.ObjectState.EntityState != EntityState.Added || this.Data.NODINSPReference.IsLoaded)
                {
                    if (!this.Data.NODINSPReference.IsLoaded) this.Data.NODINSPReference.Load();
                    if (!this.Data.NODINSP.NODOBS.IsLoaded) this.Data.NODINSP.NODOBS.Load();
                    this.Data.OBS_TimeCtr = timeCtr;
                }
            }
        }

        /// <summary>
        /// Returns this observation's multimedia records, narrowed by an optional extra criteria
        /// string. Example: criteria "T0.OMM_Type = 'CLI'" becomes "(T0.OMM_Type = 'CLI') AND
        /// (T0.OMM_Observation_FK = GUID '&lt;key&gt;')". The += runs even when criteria is empty,
        /// leaving only the key clause.
        /// </summary>
        public MDL.NODOBSMM[] NODOBSMMS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            if (OnSelectCallBack != null)
            {
                if (!String.IsNullOrEmpty(criteria)) criteria = "(" + criteria + ") AND "; criteria += "(T0.OMM_Observation_FK = GUID '" + PrimaryKey.ToString() + "')";
                return (MDL.NODOBSMM[])OnSelectCallBack(typeof(NodeObsMM), new object[] { criteria, orderBy, skip, take });
            }
            return null;
        }

        /// <summary>
        /// Asks the new-object callback for a multimedia record, passing an empty string, the file
        /// name, the type, this key and seekFirst. The foreign key is set again only if the result
        /// is valid, but the result is returned either way.
        /// </summary>
        public NodeObsMM NewMultiMediaFile(string fileName = "New Multi Media File", string type = "UKN", bool seekFirst = false)
        {
            if (OnNewCallBack != null)
            {
                NodeObsMM res = (NodeObsMM)OnNewCallBack(typeof(NodeObsMM), new object[] { "", fileName, type, PrimaryKey, seekFirst });
                if (IsValid(res))
                {
                    res.Data.OMM_Observation_FK = this.PrimaryKey;
                }
                return res;
            }
            return null;
        }

        /// <summary>
        /// Returns the first multimedia record of type 'PI1' for this observation. With several
        /// matches, the callback's order decides which comes first, since orderBy is empty. Returns
        /// null with no match or no callback.
        /// </summary>
        public NodeObsMM GetPicture1()
        {
            if (OnSelectCallBack != null)
            {
                string strCommand = "(T0.OMM_Observation_FK = GUID '" + PrimaryKey.ToString() + "') AND (T0.OMM_Type = 'PI1')";
                MDL.NODOBSMM[] items = (MDL.NODOBSMM[])OnSelectCallBack(typeof(NodeObsMM), new object[] { strCommand, "", 0, 0 });
                if (items.Length > 0) return new NodeObsMM(items[0]);
            }
            return null;
        }

        /// <summary>
        /// Same lookup as GetPicture1 for type 'SCA'.
        /// </summary>
        public NodeObsMM GetScan()
        {
            if (OnSelectCallBack != null)
            {
                string strCommand = "(T0.OMM_Observation_FK = GUID '" + PrimaryKey.ToString() + "') AND (T0.OMM_Type = 'SCA')";
                MDL.NODOBSMM[] items = (MDL.NODOBSMM[])OnSelectCallBack(typeof(NodeObsMM), new object[] { strCommand, "", 0, 0 });
                if (items.Length > 0) return new NodeObsMM(items[0]);
            }
            return null;
        }

        /// <summary>
        /// Same lookup as GetPicture1 for type 'PI2'.
        /// </summary>
        public NodeObsMM GetPicture2()
        {
            if (OnSelectCallBack != null)
            {
                string strCommand = "(T0.OMM_Observation_FK = GUID '" + PrimaryKey.ToString() + "') AND (T0.OMM_Type = 'PI2')";
                MDL.NODOBSMM[] items = (MDL.NODOBSMM[])OnSelectCallBack(typeof(NodeObsMM), new object[] { strCommand, "", 0, 0 });
                if (items.Length > 0) return new NodeObsMM(items[0]);
            }
            return null;
        }

        /// <summary>
        /// Same lookup as GetPicture1 for type 'CLI'.
        /// </summary>
        public NodeObsMM GetClip()
        {
            if (OnSelectCallBack != null)
            {
                string strCommand = "(T0.OMM_Observation_FK = GUID '" + PrimaryKey.ToString() + "') AND (T0.OMM_Type = 'CLI')";
                MDL.NODOBSMM[] items = (MDL.NODOBSMM[])OnSelectCallBack(typeof(NodeObsMM), new object[] { strCommand, "", 0, 0 });
                if (items.Length > 0) return new NodeObsMM(items[0]);
            }
            return null;
        }

        /// <summary>
        /// Forwards all four arguments unchanged to N_PARTICIPANTS.
        /// </summary>
        public MDL.PARTICIPANT[] PARTICIPANTS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            return this.N_PARTICIPANTS(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Forwards to N_AddParticipantAs; the type defaults to "UKN".
        /// </summary>
        public NodePX AddParticipantAs(Participant participant, string asType = "UKN")
        {
            return this.N_AddParticipantAs(participant, asType);
        }

        /// <summary>
        /// Overrides that only call the base, so the base behaviour applies unchanged.
        /// </summary>
        public override MDL.DOCU[] DOCUMENTS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            return base.DOCUMENTS(criteria, orderBy, skip, take);
        }

        public override DocuX AddDocument(Docu obj, bool exclusive)
        {
            return base.AddDocument(obj, exclusive);
        }

        /// <summary>
        /// Stores the report's key in OBS_Report_REF. An invalid or null report clears the
        /// reference, and nothing changes when this object itself is not valid.
        /// </summary>
        public void SetRehabilitation(NodeReport obj)
        {
            if (BaseObjects.IsValid(this))
            {
                if (BaseObjects.IsValid(obj))
                {
                    this.Data.OBS_Report_REF = obj.PrimaryKey;
                }
                else
                {
                    this.Data.OBS_Report_REF = null;
                }
            }
        }

        /// <summary>
        /// Resolves OBS_Report_REF through OnFindCallBack. Returns null when no callback is set,
        /// this object is invalid, the reference is null, or the found report has Deleted set.
        /// </summary>
        public NodeReport GetRehabilitation()
        {
            if (this.OnFindCallBack != null && BaseObjects.IsValid(this))
            {
                if (this.Data.OBS_Report_REF != null)
                {
                    BaseObjects o = this.OnFindCallBack(typeof(NodeReport), (Guid)this.Data.OBS_Report_REF);
                    if (o.Deleted == null) return (NodeReport)o;
                }
            }
            return null;
        }

        public void SetStartPoint(_Point obj)
        {
        }

        public _Point GetStartPoint()
        {
            return null;
        }

        public void SetEndPoint(_Point obj)
        {
        }

        public _Point GetEndPoint()
        {
            return null;
        }

        /// <summary>
        /// These constructors wrap an existing entity, an entity array, or an error by passing it
        /// straight to the base.
        /// </summary>
        public NodeObservation() : base() { }
        public NodeObservation(MDL.NODOBS obj) : base(obj) { }
        public NodeObservation(MDL.NODOBS[] obj) : base(obj) { }
        public NodeObservation(Exception err) : base(err) { }

        #region Get Methods
        /// <summary>
        /// Fetches raw entities through the generic base query; criteria and orderBy refer to
        /// columns through the T0 alias, as in SortOrderBy.
        /// </summary>
        public static MDL.NODOBS[] NODOBSS(MDL.WCUSEREntities ent, string criteria, string orderBy, int skip, int take) { return BaseObjects<NodeObservation, MDL.NODOBS>.GetObjects(ent, criteria, orderBy, skip, take); }
        #endregion

        /// <summary>
        /// Ready-made orderBy strings in the T0 alias form; for example, ClassOpCode sorts by class
        /// and then by op code.
        /// </summary>
        public static class SortOrderBy
        {
            public const string Default = "T0.OBS_SortOrder";
            public const string Depth = "T0.OBS_Depth";
            public const string ClassOpCode = "T0.OBS_Class, T0.OBS_OpCode";
        }
    }
}
