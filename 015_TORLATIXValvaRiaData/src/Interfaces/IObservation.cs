/*
 * Describes one coded observation within an inspection: a distance, opcode and class, paired and
 * tripled value fields, grades and scores, and picture and clip flags. ParentInspection leads back
 * up the tree, OBS_Inspection_FK holds an inspection key, and AssociatedMedia leads down to
 * IObservationMedia. Every V_ member is settable, unlike some of the inspection's V_INS_ members.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TORLATIX.ValvaRia.Data.Interfaces
{

    public interface IObservation
    {
        /// <summary>
        /// ParentInspection and Type are get-only and marked IgnoreDataMember; AssociatedMedia,
        /// below, carries no such mark.
        /// </summary>
        [IgnoreDataMember]
        IObjectInspection ParentInspection { get; }
        [IgnoreDataMember]
        ObjectType Type { get; }

        /// <summary>
        /// Every implementation still has to provide this member. Each IObservationMedia also
        /// carries OMM_Observation_FK, a Guid that can be compared with OBS_PK.
        /// </summary>
        [Obsolete("With the new model, entity ojbects are usually detached and therefore do not return linked objects")]
        IEnumerable<IObservationMedia> AssociatedMedia { get; }
        bool V_IsDummyObservation { get; set; }
        bool V_OBS_Clip { get; set; }
        /// <summary>
        /// There are six Picture flags but photo numbers only for the first two, in
        /// V_OBS_Photo1Number and V_OBS_Photo2Number.
        /// </summary>
        bool V_OBS_Picture1 { get; set; }
        bool V_OBS_Picture2 { get; set; }
        bool V_OBS_Picture3 { get; set; }
        bool V_OBS_Picture4 { get; set; }
        bool V_OBS_Picture5 { get; set; }
        bool V_OBS_Picture6 { get; set; }
        bool V_OBS_CleverScan { get; set; }
        int? V_OBS_Photo1Number { get; set; }
        int? V_OBS_Photo2Number { get; set; }
        Guid OBS_PK { get; set; }
        Guid OBS_Inspection_FK { get; set; }
        /// <summary>
        /// OBS_Distance and V_OBS_Distance are separate nullable decimals, so the two can differ.
        /// The same holds for OBS_ContDefectLength and V_OBS_ContDefectLength.
        /// </summary>
        decimal? OBS_Distance { get; set; }
        string OBS_Class { get; set; }
        string OBS_OpCode { get; set; }
        string OBS_Observation { get; set; }
        int? OBS_VideoCtr { get; set; }
        int? OBS_FrameRate { get; set; }
        int? OBS_TimeFrame { get; set; }
        string OBS_TimeCtr { get; set; }
        /// <summary>
        /// Clock positions (int?), Char1 and Char2 (string) and the C values (decimal?) come in
        /// pairs, while the Q, U and O values come in threes, all as strings.
        /// </summary>
        int? OBS_ClockPos1 { get; set; }
        int? OBS_ClockPos2 { get; set; }
        string OBS_Char1 { get; set; }
        string OBS_Char2 { get; set; }
        decimal? OBS_C1_Value { get; set; }
        decimal? OBS_C2_Value { get; set; }
        string OBS_Q1_Value { get; set; }
        string OBS_Q2_Value { get; set; }
        string OBS_Q3_Value { get; set; }
        string OBS_U1_Value { get; set; }
        string OBS_U2_Value { get; set; }
        string OBS_U3_Value { get; set; }
        string OBS_O1_Value { get; set; }
        string OBS_O2_Value { get; set; }
        string OBS_O3_Value { get; set; }
        string OBS_CD_Code1 { get; set; }
        string OBS_CD_Code2 { get; set; }
        decimal? OBS_ContDefectLength { get; set; }
        long? OBS_Control { get; set; }
        bool? OBS_AtJoint { get; set; }
        bool? OBS_AtLining { get; set; }
        decimal? OBS_Altitude { get; set; }
        decimal? OBS_BendClkH { get; set; }
        decimal? OBS_JointAngle { get; set; }
        decimal? OBS_TangentAngle { get; set; }
        string OBS_Shape_WKT { get; set; }
        decimal? OBS_WaterLevel { get; set; }
        string OBS_MaterialChange { get; set; }
        string OBS_ShapeChange { get; set; }
        string OBS_DimChange { get; set; }
        Guid? OBS_Report_REF { get; set; }
        Guid? OBS_Entry_REF { get; set; }
        string OBS_Severity { get; set; }
        decimal? OBS_RateValue { get; set; }
        string OBS_RateText { get; set; }
        DateTime? OBS_RateDate { get; set; }
        string OBS_RateVisa { get; set; }
        string OBS_Priority { get; set; }
        string OBS_Demand { get; set; }
        DateTime? OBS_DemandDate { get; set; }
        string OBS_Observer { get; set; }
        decimal? OBS_GradeH { get; set; }
        decimal? OBS_ScoreH { get; set; }
        decimal? OBS_GradeS { get; set; }
        decimal? OBS_ScoreS { get; set; }
        decimal? OBS_GradeO { get; set; }
        decimal? OBS_ScoreO { get; set; }
        /// <summary>
        /// OBS_Code_REF is a Guid? and OBS_CodeTypeFlags a long?, matching the types
        /// IDdmsCatalogHelper returns from GetOpCodeKey and GetOpCodeTypeFlags.
        /// </summary>
        Guid? OBS_Class_REF { get; set; }
        Guid? OBS_Code_REF { get; set; }
        long? OBS_CodeTypeFlags { get; set; }
        /// <summary>
        /// Observation spares are ten strings only, with no date, decimal or bool slots.
        /// </summary>
        string OBS_Spare1 { get; set; }
        string OBS_Spare2 { get; set; }
        string OBS_Spare3 { get; set; }
        string OBS_Spare4 { get; set; }
        string OBS_Spare5 { get; set; }
        string OBS_Spare6 { get; set; }
        string OBS_Spare7 { get; set; }
        string OBS_Spare8 { get; set; }
        string OBS_Spare9 { get; set; }
        string OBS_Spare10 { get; set; }
        string OBS_GAEBStatus { get; set; }
        string OBS_MERGEStatus { get; set; }
        string OBS_WORKStatus { get; set; }
        string OBS_OtherRef { get; set; }
        string OBS_ID { get; set; }
        string OBS_Foreign_REF { get; set; }
        string OBS_Memo { get; set; }
        int? OBS_SortOrder { get; set; }
        decimal? OBS_SysData { get; set; }
        DateTime? OBS_Deleted { get; set; }
        DateTime? OBS_TimeStamp { get; set; }
        decimal? V_OBS_Distance { get; set; }
        decimal? V_OBS_DistanceToGo { get; set; }
        bool V_OBS_OpenContDefect { get; set; }
        decimal? V_OBS_ContDefectLength { get; set; }
    }
}
