/*
 * Holds one observation record with several kinds of data: a position along the run, codes and
 * qualifier values, video counters, clock positions, grades and scores, and references to other
 * records. The constructor starts the SECOBSMM and SECOBS_MD collections as empty HashSets. Both
 * child classes point back here through their own required keys, while this class points up to
 * SECINSP through OBS_Inspection_FK. Properties are plain auto-properties with no checks, so rules
 * about which codes and values go together sit outside the class.
 */
namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    using System;
    using System.Collections.Generic;
    
    public class SECOBS
    {
        public SECOBS()
        {
            this.SECOBSMM = new HashSet<SECOBSMM>();
            this.SECOBS_MD = new HashSet<SECOBS_MD>();
        }
    
        public System.Guid OBS_PK { get; set; }
        /// <summary>
        /// Non-nullable, so every observation carries an inspection key, whereas a SECMES may have
        /// none.
        /// </summary>
        public System.Guid OBS_Inspection_FK { get; set; }
        public Nullable<System.Guid> OBS_StartPoint_REF { get; set; }
        public Nullable<System.Guid> OBS_EndPoint_REF { get; set; }
        public Nullable<int> OBS_ReverseInsp { get; set; }
        /// <summary>
        /// Distance and DistanceToGo are separate decimals, and neither is computed from the other.
        /// A pair of 12.5 and 87.5 sums to a length of 100 only if the caller writes it so.
        /// </summary>
        public Nullable<decimal> OBS_Distance { get; set; }
        public Nullable<decimal> OBS_DistanceToGo { get; set; }
        public string OBS_Class { get; set; }
        public string OBS_OpCode { get; set; }
        public string OBS_Observation { get; set; }
        /// <summary>
        /// Video counter, frame rate, time frame and the string time counter are stored
        /// independently; nothing converts one into another.
        /// </summary>
        public Nullable<int> OBS_VideoCtr { get; set; }
        public Nullable<int> OBS_FrameRate { get; set; }
        public Nullable<int> OBS_TimeFrame { get; set; }
        public string OBS_TimeCtr { get; set; }
        /// <summary>
        /// Clock positions are plain nullable ints with no range check, so any integer is accepted.
        /// </summary>
        public Nullable<int> OBS_ClockPos1 { get; set; }
        public Nullable<int> OBS_ClockPos2 { get; set; }
        public string OBS_Char1 { get; set; }
        public string OBS_Char2 { get; set; }
        /// <summary>
        /// Only C1 and C2 are decimals; the Q, U and O values are strings, so only the C values
        /// hold numbers directly.
        /// </summary>
        public Nullable<decimal> OBS_C1_Value { get; set; }
        public Nullable<decimal> OBS_C2_Value { get; set; }
        public string OBS_Q1_Value { get; set; }
        public string OBS_Q2_Value { get; set; }
        public string OBS_Q3_Value { get; set; }
        public string OBS_U1_Value { get; set; }
        public string OBS_U2_Value { get; set; }
        public string OBS_U3_Value { get; set; }
        public string OBS_O1_Value { get; set; }
        public string OBS_O2_Value { get; set; }
        public string OBS_O3_Value { get; set; }
        public string OBS_CD_Code1 { get; set; }
        public string OBS_CD_Code2 { get; set; }
        public Nullable<decimal> OBS_ContDefectLength { get; set; }
        public Nullable<long> OBS_Control { get; set; }
        public Nullable<bool> OBS_AtJoint { get; set; }
        public Nullable<bool> OBS_AtLining { get; set; }
        public Nullable<decimal> OBS_Altitude { get; set; }
        public Nullable<decimal> OBS_BendClkH { get; set; }
        public Nullable<decimal> OBS_JointAngle { get; set; }
        public Nullable<decimal> OBS_TangentAngle { get; set; }
        public string OBS_Shape_WKT { get; set; }
        public Nullable<decimal> OBS_WaterLevel { get; set; }
        public string OBS_MaterialChange { get; set; }
        public string OBS_ShapeChange { get; set; }
        public string OBS_DimChange { get; set; }
        public Nullable<System.Guid> OBS_Report_REF { get; set; }
        public Nullable<System.Guid> OBS_LateralSection_REF { get; set; }
        public Nullable<System.Guid> OBS_Entry_REF { get; set; }
        public Nullable<System.Guid> OBS_ConnectedNode_REF { get; set; }
        public string OBS_Severity { get; set; }
        public Nullable<decimal> OBS_RateValue { get; set; }
        public string OBS_RateText { get; set; }
        public Nullable<System.DateTime> OBS_RateDate { get; set; }
        public string OBS_RateVisa { get; set; }
        public string OBS_Priority { get; set; }
        public string OBS_Demand { get; set; }
        public Nullable<System.DateTime> OBS_DemandDate { get; set; }
        public string OBS_Observer { get; set; }
        /// <summary>
        /// The H, S and O groups each pair a decimal grade and score with text forms of both; this
        /// class does not keep the numeric and text forms in step.
        /// </summary>
        public Nullable<decimal> OBS_GradeH { get; set; }
        public Nullable<decimal> OBS_ScoreH { get; set; }
        public string OBS_GradeHText { get; set; }
        public string OBS_ScoreHText { get; set; }
        public Nullable<decimal> OBS_GradeS { get; set; }
        public Nullable<decimal> OBS_ScoreS { get; set; }
        public string OBS_GradeSText { get; set; }
        public string OBS_ScoreSText { get; set; }
        public Nullable<decimal> OBS_GradeO { get; set; }
        public Nullable<decimal> OBS_ScoreO { get; set; }
        public string OBS_GradeOText { get; set; }
        public string OBS_ScoreOText { get; set; }
        public Nullable<System.Guid> OBS_Class_REF { get; set; }
        public Nullable<System.Guid> OBS_Code_REF { get; set; }
        /// <summary>
        /// Held as a long; the class defines no flag values and checks none.
        /// </summary>
        public Nullable<long> OBS_CodeTypeFlags { get; set; }
        /// <summary>
        /// Ten spare string columns, unlike the sixteen mixed-type spares on SECINSP.
        /// </summary>
        public string OBS_Spare1 { get; set; }
        public string OBS_Spare2 { get; set; }
        public string OBS_Spare3 { get; set; }
        public string OBS_Spare4 { get; set; }
        public string OBS_Spare5 { get; set; }
        public string OBS_Spare6 { get; set; }
        public string OBS_Spare7 { get; set; }
        public string OBS_Spare8 { get; set; }
        public string OBS_Spare9 { get; set; }
        public string OBS_Spare10 { get; set; }
        public string OBS_GAEBStatus { get; set; }
        public string OBS_MERGEStatus { get; set; }
        public string OBS_WORKStatus { get; set; }
        public string OBS_OtherRef { get; set; }
        public string OBS_ID { get; set; }
        public string OBS_Foreign_REF { get; set; }
        public string OBS_Memo { get; set; }
        public Nullable<int> OBS_SortOrder { get; set; }
        public Nullable<decimal> OBS_SysData { get; set; }
        public Nullable<System.DateTime> OBS_Deleted { get; set; }
        public Nullable<System.DateTime> OBS_TimeStamp { get; set; }
        public Nullable<bool> OBS_SoilVisible { get; set; }
        public Nullable<bool> OBS_InRoofSlab { get; set; }
        public string OBS_ScoringValue { get; set; }
        public string OBS_JointVisible { get; set; }
        public string OBS_Component { get; set; }
    
        /// <summary>
        /// The only parent navigation; it and OBS_Inspection_FK are set separately, and nothing
        /// here makes them agree.
        /// </summary>
        public virtual SECINSP OBS_Inspection_FKNavigation { get; set; }
        public virtual ICollection<SECOBSMM> SECOBSMM { get; set; }
        public virtual ICollection<SECOBS_MD> SECOBS_MD { get; set; }
    }
}
