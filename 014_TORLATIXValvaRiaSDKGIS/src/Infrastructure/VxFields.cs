using System;

namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure;

/// <summary>
/// Database field names for observations, objects (pipes and manholes), inspections, components and
/// measurements; renaming a value changes which column is read or written.
/// </summary>
public class VxFields
{
    #region Observations

    /// <summary>
    /// Inspection direction codes as stored: upstream is 2, downstream is 1.
    /// </summary>
    public const int INSPECTION_DIRECTION_UPSTREAM = 2; // Inspektionsrichtung : upstream
    public const int INSPECTION_DIRECTION_DOWNSTREAM = 1; // Inspektionsrichtung : downstream

    /// <summary>
    /// Observation fields, all with the OBS_ prefix apart from the POD and PID entries below.
    /// </summary>
    public const String OBS_PK = "OBS_PK";
    public const String OBS_Distance = "OBS_Distance";
    public const String OBS_CodeTypeFlags = "OBS_CodeTypeFlags";        // Code, erster Buchstabe Standard,Zusatzcode,Zustand
    public const String OBS_OpCode = "OBS_OpCode";
    public const String OBS_Observation = "OBS_Observation";
    public const String OBS_ClockPos1 = "OBS_ClockPos1";
    public const String OBS_ClockPos2 = "OBS_ClockPos2";
    /// <summary>
    /// Clock and angle values here are the kind of input passed to TransitionTo as clockValue and
    /// jointAngleValue.
    /// </summary>
    public const String OBS_BendClkH = "OBS_BendClkH";
    public const String OBS_JointAngle = "OBS_JointAngle";
    public const String OBS_GradeH = "OBS_GradeH";
    public const String OBS_GradeS = "OBS_GradeS";
    public const String OBS_GradeO = "OBS_GradeO";
    public const String OBS_ScoreO = "OBS_ScoreO";
    public const String OBS_RateValue = "OBS_RateValue";                // Spare18
    public const String OBS_Memo = "OBS_Memo";
    public const String OBS_Shape_WKT = "OBS_Shape_WKT";
    public const String PODParentClkH = "PODParentClkH";  // override for display in PipeDistanceOverview
    public const String PIDJob = "PIDJob";
    public const String PIDJobDate = "PIDJobDate";
    /// <summary>
    /// A sort order of -1 marks the observation at the end of the pipe.
    /// </summary>
    public const String PIDSortOrder = "PIDSortOrder";          // -1 = end of pipe
    #endregion

    #region Object (Haltung/Schacht)

    /// <summary>
    /// Object fields shared by pipes and manholes.
    /// </summary>
    public const String OBJ_PK = "OBJ_PK";
    public const String OBJ_Key = "OBJ_Key";
    public const String OBJ_Type = "OBJ_Type";
    public const String OBJ_Size1 = "OBJ_Size1";
    public const String OBJ_Shape_WKT = "OBJ_Shape_WKT";
    public const String OBJ_Material = "OBJ_Material";
    public const String OBJ_Spare1 = "OBJ_Spare1";
    public const String OBJ_Spare2 = "OBJ_Spare2";
    public const String OBJ_Spare3 = "OBJ_Spare3";
    public const String OBJ_Spare4 = "OBJ_Spare4";
    public const String OBJ_Spare5 = "OBJ_Spare5";
    public const String OBJ_Spare6 = "OBJ_Spare6";
    public const String OBJ_Spare7 = "OBJ_Spare7";
    public const String OBJ_Spare8 = "OBJ_Spare8";
    public const String OBJ_Spare9 = "OBJ_Spare9";
    public const String OBJ_Spare10 = "OBJ_Spare10";
    public const String OBJ_Spare14 = "OBJ_Spare14";
    public const String OBJ_Street = "OBJ_Street";
    public const String OBJ_City = "OBJ_City";
    public const String OBJ_District = "OBJ_District";
    public const String OBJ_Locality = "OBJ_Locality";
    public const String OBJ_Group = "OBJ_Group";
    public const String OBJ_AssetNumber = "OBJ_AssetNumber";
    public const String OBJ_GroupNo = "OBJ_GroupNo";
    public const String OBJ_Usage = "OBJ_Usage";
    public const String OBJ_Ownership = "OBJ_Ownership";
    public const String OBJ_Memo = "OBJ_Memo";
    public const String OBJ_DepthToInvert = "OBJ_DepthToInvert";

    #region Database Only: will be recalculated on change
    /// <summary>
    /// Values in this region are recalculated from other fields on change, so writes to them do not
    /// last.
    /// </summary>
    public const String OBJ_System = "OBJ_System";                    // dn or dnxdn, inside view of object, e.g. dn001, DN150x150
    public const String OBJ_NodeType = "OBJ_NodeType";                    // stored in database, not supported in C#
    #endregion

    //
    //  ReadOnly-Felder: wird während des Lesens/Speichers in Datenbank je nach Relevanz angepasst
    //
    public const String OBJ_Number = "OBJ_Number";                    // number of node or pipe (00001)
    public const String ProtectedGeometryChangeSource = "ProtectedGeometryChangeSource";
    public const String OBJ_Shape = "OBJ_Shape";                    // read-only field from database
    public const String OBJ_Size2 = "OBJ_Size2";                    // OnSave, if Type = Rectangular OnSave = Height
    /// <summary>
    /// Values in OBJ_Size fields are scaled by this factor, 1.0 for mm and 25.4 for inches.
    /// </summary>
    public const String OBJ_Unit = "OBJ_Unit";                    // conversion factor: 1.0 german (mm), 25.4 imperial (inch)
    /// <summary>
    /// Length is kept in metres or feet regardless of OBJ_Unit.
    /// </summary>
    public const String OBJ_Length = "OBJ_Length";                    // related to m/feet, not to OBJ_Unit: CMP analysis could be inconsistent with label textes

    // Not supported by Access Version
    public const String OBJ_FromNode_REF = "OBJ_FromNode_REF";
    public const String OBJ_ToNode_REF = "OBJ_ToNode_REF";
    public const String OBJ_FlowDir = "OBJ_FlowDir";                   // flow direction, e.g. 1, -1
    public const String OBJ_SortOrder = "OBJ_SortOrder";                   // -1 etc. to force a compare-position in object-list
    public const String OBJ_SectionType = "OBJ_SectionType";                   // according to \Database\Lookup\SectionTypes.tsv
    /// <summary>
    /// These two names are lower camel case, unlike the other object fields.
    /// </summary>
    public const String NodeFromKey = "nodeFromKey";                    // ValvaRia-Developer Stil
    public const String NodeToKey = "nodeToKey";                    // ValvaRia-Developer Stil

    // Only in ValvaRia Datbase
    public const String OBJ_FromNodeDepth = "OBJ_FromNodeDepth";              // OBJ_FromNode_Depth
    public const String OBJ_ToNodeDepth = "OBJ_ToNodeDepth";                // Ziel

    //
    //  Outdated Database-Fields
    //
    public const String OBJ_ToNodeInvert = "OBJ_ToNodeInvert";               // Ziel
    public const String OBJ_FromNodeInvert = "OBJ_FromNodeInvert";             // Start
    public const String OBJ_Profile = "OBJ_Profile";                   // nicht unterstützer Sektionsname (z.B. UNKNOWN)
    /// <summary>
    /// These outdated names are kept so older databases can still be mapped onto their replacement
    /// fields.
    /// </summary>
    public const String OBJ_WasteWaterType = "OBJ_WasteWaterType";               // now OBJ_Spare1 = OBJ_Usage
    public const String OBJ_Drainage = "OBJ_Drainage";                   // now OBJ_Spare2 = OBJ_Ownership
    public const String OBJ_ConstructionDate = "OBJ_ConstructionDate";             // now OBJ_Spare4
    public const String OBJ_RenewDate = "OBJ_RenewDate";                   // now OBJ_Spare5
    public const String OBJ_PipeLength = "OBJ_PipeLength";                 // now OBJ_Spare5
    public const String OBJ_DrainageArea = "OBJ_DrainageArea";              // now OBJ_Spare3
    #endregion

    #region CMP
    public const String OBJ_PLRSuffix = "OBJ_PLRSuffix";
    /// <summary>
    /// Both real and CMP length feed OBJ_Length.
    /// </summary>
    public const String OBJ_RealLength = "OBJ_RealLength";                // goes into OBJ_Length
    public const String OBJ_CMPLength = "OBJ_CMPLength";                 // goes into OBJ_Length
    public const String OBJ_Offset = "OBJ_Offset";                    // goes into custom fields
    #endregion

    #region Inspection Session
    public const String INS_PK = "INS_PK";
    public const String INS_Shape_WKT = "INS_Shape_WKT";
    #endregion

    #region Component
    public const String GEA_PK = "GEA_PK";
    public const String GEA_InspectionRequired = "GEA_InspectionRequired";
    #endregion

    #region MesswertZaehlerEinzel
    public const String MES_PK = "MES_PK";
    public const String MES_Inspection_FK = "MES_Inspection_FK";
    public const String MES_Type = "MES_Type";
    public const String MES_Method = "MES_Method";
    public const String MES_Date = "MES_Date";
    public const String MES_TxtValues = "MES_TxtValues";
    #endregion
}
