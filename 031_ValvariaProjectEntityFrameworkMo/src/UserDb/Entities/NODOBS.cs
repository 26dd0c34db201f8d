/*
 * Describes one observation made during a NODINSP inspection. It is located by depth, clock
 * positions and video counters, and it is coded by class, op code and a series of C, Q, U and O
 * value slots. It carries three parallel grade and score blocks, rating and demand fields, and
 * several reference Guids that have no navigation. Every observation must name its inspection
 * through OBS_Inspection_FK. It owns two child sets, NODOBSMM and NODOBS_MD, and each child points
 * back here through a required key.
 */
using System;
using System.Collections.Generic;

#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public partial class NODOBS
    {
        /// <summary>
        /// New observations start with empty NODOBSMM and NODOBS_MD sets, so children can be
        /// attached straight away. The public setters still allow these sets to be replaced.
        /// </summary>
        public NODOBS()
        {
            NODOBSMM = new HashSet<NODOBSMM>();
            NODOBS_MD = new HashSet<NODOBS_MD>();
        }

        public Guid OBS_PK { get; set; }
        /// <summary>
        /// This is a non-nullable Guid, so every observation holds an inspection key. It pairs with
        /// OBS_Inspection_FKNavigation, and NODINSP in turn exposes a NODOBS collection.
        /// </summary>
        public Guid OBS_Inspection_FK { get; set; }
        /// <summary>
        /// Depth and DepthToGo are stored separately, and neither is derived from the other here.
        /// Code that edits one does not update the other.
        /// </summary>
        public decimal? OBS_Depth { get; set; }
        public decimal? OBS_DepthToGo { get; set; }
        /// <summary>
        /// The two clock positions are independent nullable ints, so one can be set while the other
        /// stays null.
        /// </summary>
        public int? OBS_ClockPos1 { get; set; }
        public int? OBS_ClockPos2 { get; set; }
        public string OBS_Class { get; set; }
        public string OBS_OpCode { get; set; }
        public string OBS_Observation { get; set; }
        public int? OBS_VideoCtr { get; set; }
        public int? OBS_FrameRate { get; set; }
        public int? OBS_TimeFrame { get; set; }
        public string OBS_TimeCtr { get; set; }
        public string OBS_Char1 { get; set; }
        public string OBS_Char2 { get; set; }
        /// <summary>
        /// C1 and C2 are decimals, while the Q, U and O slots are strings. Only the C values can be
        /// compared or summed numerically without parsing first.
        /// </summary>
        public decimal? OBS_C1_Value { get; set; }
        public decimal? OBS_C2_Value { get; set; }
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
        public decimal? OBS_ContDefectLength { get; set; }
        public long? OBS_Control { get; set; }
        /// <summary>
        /// These nullable bools have three states, and null is distinct from false.
        /// </summary>
        public bool? OBS_AtJoint { get; set; }
        public bool? OBS_AtLining { get; set; }
        public bool? OBS_AtStep { get; set; }
        public decimal? OBS_Altitude { get; set; }
        public decimal? OBS_BendClkH { get; set; }
        public decimal? OBS_JointAngle { get; set; }
        public decimal? OBS_TangentAngle { get; set; }
        public string OBS_Shape_WKT { get; set; }
        public decimal? OBS_WaterLevel { get; set; }
        public string OBS_MaterialChange { get; set; }
        public string OBS_ShapeChange { get; set; }
        public string OBS_DimChange { get; set; }
        /// <summary>
        /// The part, report, entry, class and code references are bare Guids with no navigation
        /// property. OBS_PartType is stored separately next to the part Guid.
        /// </summary>
        public Guid? OBS_Part_REF { get; set; }
        public string OBS_PartType { get; set; }
        public Guid? OBS_Report_REF { get; set; }
        public Guid? OBS_Entry_REF { get; set; }
        public string OBS_Severity { get; set; }
        public decimal? OBS_RateValue { get; set; }
        public string OBS_RateText { get; set; }
        public DateTime? OBS_RateDate { get; set; }
        public string OBS_RateVisa { get; set; }
        public string OBS_Priority { get; set; }
        public string OBS_Demand { get; set; }
        public DateTime? OBS_DemandDate { get; set; }
        public string OBS_Observer { get; set; }
        /// <summary>
        /// Grades and scores come in H, S and O sets, each stored in both a numeric form and a text
        /// form. The two forms are independent, so changing a number does not refresh its text.
        /// </summary>
        public decimal? OBS_GradeH { get; set; }
        public decimal? OBS_ScoreH { get; set; }
        public string OBS_GradeHText { get; set; }
        public string OBS_ScoreHText { get; set; }
        public decimal? OBS_GradeS { get; set; }
        public decimal? OBS_ScoreS { get; set; }
        public string OBS_GradeSText { get; set; }
        public string OBS_ScoreSText { get; set; }
        public decimal? OBS_GradeO { get; set; }
        public decimal? OBS_ScoreO { get; set; }
        public string OBS_GradeOText { get; set; }
        public string OBS_ScoreOText { get; set; }
        public Guid? OBS_Class_REF { get; set; }
        public Guid? OBS_Code_REF { get; set; }
        public long? OBS_CodeTypeFlags { get; set; }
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
        public decimal? OBS_Distance { get; set; }
        public string OBS_OtherRef { get; set; }
        public string OBS_ID { get; set; }
        public string OBS_Foreign_REF { get; set; }
        public string OBS_Memo { get; set; }
        public int? OBS_SortOrder { get; set; }
        public decimal? OBS_SysData { get; set; }
        public DateTime? OBS_Deleted { get; set; }
        public DateTime? OBS_TimeStamp { get; set; }
        public bool? OBS_SoilVisible { get; set; }
        public bool? OBS_InRoofSlab { get; set; }
        public string OBS_ScoringValue { get; set; }
        public string OBS_JointVisible { get; set; }
        public string OBS_Component { get; set; }

        /// <summary>
        /// This is the object form of OBS_Inspection_FK. The two collections below are filled with
        /// the observation's children when they are loaded.
        /// </summary>
        public virtual NODINSP OBS_Inspection_FKNavigation { get; set; }
        public virtual ICollection<NODOBSMM> NODOBSMM { get; set; }
        public virtual ICollection<NODOBS_MD> NODOBS_MD { get; set; }
    }
}
