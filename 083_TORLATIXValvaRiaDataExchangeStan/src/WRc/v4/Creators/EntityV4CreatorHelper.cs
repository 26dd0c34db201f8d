/*
 * Builds WRc v4 export records from a ValvariaModelExport snapshot: survey headers for pipe
 * sections and for manholes, and the observation rows beneath them. Each header builder finds its
 * related rows by key with FirstOrDefault, then copies and formats their fields into one output
 * object. All observation builders share private helpers. These normalise the video time counter
 * and pick the dimension and percentage values from the Q1–Q3 quantity strings, according to which
 * static code list holds the observation code. The only state is the model given to the
 * constructor and the read-only use of the static code lists, so the Create methods can be called
 * in any order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.WRc.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.WRc.v4.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.WRc.v4.Exntities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.WRc.v4.Creators
{
    public class EntityV4CreatorHelper
    {
        /// <summary>
        /// Every lookup searches this snapshot, and it is never reassigned after construction.
        /// </summary>
        private readonly ValvariaModelExport _valvariaModelExport;

        public EntityV4CreatorHelper(ValvariaModelExport modelExport)
        {
	        _valvariaModelExport = modelExport;
        }

        public SurveyHeaderV4 CreateSurveyHeader(SECINSP inspection)
        {
	        // The lookups chain: section and job come from the inspection's keys, the
	        // job-participant link from the job, the participant from that link, and both nodes
	        // from the section. When a row is missing, the ?. operators below carry null forward
	        // instead of throwing.
	        SECTION section = _valvariaModelExport.Sections.FirstOrDefault(i => i.OBJ_PK == inspection.INS_Section_FK);
	        JOB job = _valvariaModelExport.Jobs.FirstOrDefault(i => i.JOB_PK == inspection.INS_Job_FK);
	        // Only the first link found for the job is used, so a job with several participants
	        // reports a single client.
	        JOBPX jobx = _valvariaModelExport.Jobpxs.FirstOrDefault(i => i.JPX_Job_FK == job?.JOB_PK);
	        OPERATOR op = _valvariaModelExport.Operators.FirstOrDefault(i => i.OP_PK == inspection.INS_Operator_REF);
	        PARTICIPANT p = _valvariaModelExport.Participants.FirstOrDefault(i => i.P_PK == jobx?.JPX_Participant_REF);
	        NODE fromNode = _valvariaModelExport.Nodes.FirstOrDefault(i => i.OBJ_PK == section?.OBJ_FromNode_REF);
	        NODE toNode = _valvariaModelExport.Nodes.FirstOrDefault(i => i.OBJ_PK == section?.OBJ_ToNode_REF);

	        // Inspection direction 2 swaps the start and finish node keys and depths and gives
	        // "U"; direction 1 gives "D" and keeps from/to order; any other value gives an empty
	        // direction with from/to order. Depths use "00.00", so 1.5 becomes "01.50", and a
	        // missing section interpolates to an empty string. Sizes use "#####", so 225.0 gives
	        // "225" and 0 gives "". Lengths use "0.0". YearConstructed is "Z" when there is no
	        // construction date.
	        SurveyHeaderV4 result = new SurveyHeaderV4
	        {
		        Client = p?.P_Name1,
		        NameOfSurveyor = op?.OP_Key,
		        ClientsJobRef = job?.JOB_Number,
		        ContractorsJobRef = job?.JOB_ContractNumber,
		        DrainageArea = section?.OBJ_DrainageArea,
		        DivisionDistrict = section?.OBJ_District,
		        Date = inspection.INS_StartDate?.ToString("yyyy-MM-dd"),
		        Time = inspection.INS_StartTime?.ToString("HH:mm"),
		        PipelineLengthRef = section?.OBJ_Key,
		        LocationStreet = section?.OBJ_Street,
		        LocationTown = section?.OBJ_City,
		        LocationTypeCode = section?.OBJ_Situation,
		        StartNodeRef = (inspection.INS_InspectionDir == 2) ? toNode?.OBJ_Key : fromNode?.OBJ_Key,
		        DepthAtStartNode = (inspection.INS_InspectionDir == 2) ? $"{section?.OBJ_ToNodeDepth:00.00}" : $"{section?.OBJ_FromNodeDepth:00.00}",
		        FinishNodeRef = (inspection.INS_InspectionDir == 2) ? fromNode?.OBJ_Key : toNode?.OBJ_Key,
		        DepthAtFinishNode = (inspection.INS_InspectionDir == 2) ? $"{section?.OBJ_FromNodeDepth:00.00}" : $"{section?.OBJ_ToNodeDepth:00.00}",
		        UseOfDrainSewer = section?.OBJ_Usage,
		        TypeOfDrainSewer = section?.OBJ_SectionType,
		        Direction = (inspection.INS_InspectionDir == 1) ? "D" : (inspection.INS_InspectionDir == 2) ? "U" : string.Empty,
		        HeightDiameter = $"{section?.OBJ_Size1:#####}",
		        Width = $"{section?.OBJ_Size2:#####}",
		        Shape = section?.OBJ_Shape,
		        Material = section?.OBJ_Material,
		        LiningMaterial = section?.OBJ_LiningMaterial,
		        LiningType = section?.OBJ_LiningType,
		        Precleaned = inspection.INS_CleanedMethod,
		        GeneralRemarks = inspection.INS_Memo,
		        CriticalDrainSewer = section?.OBJ_Importance,
		        PurposeOfInspection = inspection.INS_Purpose,
		        FlowControlMeasures = inspection.INS_Drainage,
		        Weather = inspection.INS_Weather,
		        Temperature = inspection.INS_Temperature,
		        PipeUnitLength = $"{section?.OBJ_PipeLength:0.0}",
		        ExpectedLength = $"{section?.OBJ_Length:0.0}",
		        YearConstructed = section?.OBJ_ConstructionDate == null ? "Z" : $"{section?.OBJ_ConstructionDate?.Year}",
		        MethodOfInspection = inspection.INS_Method,
		        Standard = inspection.INS_Standard,
		        VideoImageStorage = inspection.INS_VideoType,
		        VideoImageLocationSystem = inspection.INS_VideoMedia,
		        VideoImageVolume = inspection.INS_VideoRef,
		        PhotographicStorage = inspection.INS_PhotoMedia,
		        PhotographicVolume = inspection.INS_PhotoRef,
		        ClientDefined1 = inspection.INS_Spare1,
		        ClientDefined2 = inspection.INS_Spare2,
		        ClientDefined3 = inspection.INS_Spare3,
	        };

	        return result;
        }

        /// <summary>
        /// The inspection's node must exist in the model, because nod is dereferenced directly here
        /// and in the initializer. Job, operator, participant and node parts may be missing and
        /// then yield null fields.
        /// </summary>
        public NodeSurveyHeaderV4 CreateNodeSurveyHeader(NODINSP inspection)
        {
	        NODE nod = _valvariaModelExport.Nodes.FirstOrDefault(i => i.OBJ_PK == inspection.INS_Node_FK);
	        JOB job = _valvariaModelExport.Jobs.FirstOrDefault(i => i.JOB_PK == inspection.INS_Job_FK);
	        JOBPX jobx = _valvariaModelExport.Jobpxs.FirstOrDefault(i => i.JPX_Job_FK == job?.JOB_PK);
	        OPERATOR op = _valvariaModelExport.Operators.FirstOrDefault(i => i.OP_PK == inspection.INS_Operator_REF);
	        PARTICIPANT p = _valvariaModelExport.Participants.FirstOrDefault(i => i.P_PK == jobx?.JPX_Participant_REF);
	        // Cover and access details come from the node's first part of type "COV" and of type
	        // "ACC" respectively.
	        NODPART manholeCoverNode = _valvariaModelExport.NodeParts.FirstOrDefault(i => i.NOP_Node_FK == nod.OBJ_PK && i.NOP_Type == "COV");
	        NODPART accessCoverNode = _valvariaModelExport.NodeParts.FirstOrDefault(i => i.NOP_Node_FK == nod.OBJ_PK && i.NOP_Type == "ACC");

	        // Grid coordinates from the node's WKT shape are zero-padded to six digits. Cover and
	        // access sizes use "#00", so 5 becomes "05" and 600 stays "600". Precleaned
	        // interpolates the cleaned value, giving "" when it is null. YearConstructed falls
	        // back to "Z".
	        NodeSurveyHeaderV4 result = new NodeSurveyHeaderV4
	        {
		        Client = p?.P_Name1,
		        NameOfSurveyor = op?.OP_Key,
		        ClientsJobRef = job?.JOB_Number,
		        ContractorsJobRef = job?.JOB_ContractNumber,
		        DrainageArea = nod.OBJ_Drainage,
		        DivisionDistrict = nod.OBJ_District,
		        Date = inspection.INS_StartDate?.ToString("yyyy-MM-dd"),
		        Time = inspection.INS_StartTime?.ToString("HH:mm"),
		        ManholeRef = nod.OBJ_Key,
		        NationalGridRef = new NationalGridRef
		        {
			        NationalGridRefX = string.Format("{0:000000}", ShapeWKTHelper.GetX(nod.OBJ_Shape_WKT)),
			        NationalGridRefY = string.Format("{0:000000}", ShapeWKTHelper.GetY(nod.OBJ_Shape_WKT))
		        },
		        LocationStreet = nod.OBJ_Street,
		        LocationTown = nod.OBJ_City,
		        LocationTypeCode = nod.OBJ_Situation,
		        LandOwnership = nod.OBJ_Ownership,
		        VerticalRef = inspection.INS_AxialRef,
		        CircumferentialRef = GetCircumferentialRef(inspection),
		        UseOfManhole = nod.OBJ_Usage,
		        GeneralRemarks = inspection.INS_Memo,

		        ShapeOfCover = manholeCoverNode?.NOP_Shape,
		        MaterialOfCover = manholeCoverNode?.NOP_Material,
		        WidthOfCover = manholeCoverNode?.NOP_Size1?.ToString("#00"),
		        BreadthOfCover = manholeCoverNode?.NOP_Size2?.ToString("#00"),
		        ShapeOfAccess = accessCoverNode?.NOP_Shape,
		        WidthOfAccess = accessCoverNode?.NOP_Size1?.ToString("#00"),
		        BreadthOfAccess = accessCoverNode?.NOP_Size2?.ToString("#00"),
		        Material = manholeCoverNode?.NOP_Material,
		        TypeOfSteps = accessCoverNode?.NOP_Material2,
		        MaterialOfSteps = accessCoverNode?.NOP_StepsMaterial,
		        Precleaned = $"{inspection.INS_Cleaned}",

		        Critical = nod.OBJ_Importance,
		        PurposeOfInspection = inspection.INS_Purpose,
		        FlowControlMeasures = inspection.INS_Drainage,
		        Weather = inspection.INS_Weather,
		        Temperature = inspection.INS_Temperature,
		        ChamberUnitLength = $"{nod.OBJ_Unit:0.0}",
		        YearConstructed = nod.OBJ_ConstructionDate?.Year.ToString() ?? "Z",
		        MethodOfInspection = inspection.INS_Method,
		        Standard = inspection.INS_Standard,
		        VideoImageStorage = inspection.INS_VideoType,
		        VideoImageLocationSystem = inspection.INS_VideoMedia,
		        VideoImageVolume = inspection.INS_VideoRef,
		        PhotographicStorage = inspection.INS_PhotoMedia,
		        PhotographicVolume = inspection.INS_PhotoRef,
		        ClientDefined1 = inspection.INS_Spare1,
		        ClientDefined2 = inspection.INS_Spare2,
		        ClientDefined3 = inspection.INS_Spare3,
		        NodeType = nod.OBJ_NodeType,
		        LocationPlanImageFileName = string.Empty,
	        };

	        return result;
        }

        /// <summary>
        /// Distance uses "##0.0", so 12.34 becomes "12.3" and 0 becomes "0.0". Each photo becomes
        /// one PhotographRefs entry in enumeration order; an empty sequence gives an empty list.
        /// Joint is "J" only when OBS_AtJoint is true, and null for false or null. Clock positions
        /// use "00", so 3 becomes "03".
        /// </summary>
        public Observation CreateObservation(IObservation observation, IEnumerable<IObservationMedia> photos)
        {
	        Observation result = new Observation
	        {
		        VideoRef = GetObservationVideoRef(observation),
		        Distance = $"{observation.OBS_Distance:##0.0}",
		        PhotographRefs = photos.Select(i => new PhotographRefs
		        {
			        PhotographRef = i.OMM_FileName
		        }).ToList(),
		        ContinuousDefect = observation.OBS_CD_Code1,
		        Code = observation.OBS_OpCode,
		        Joint = observation.OBS_AtJoint == true ? "J" : null,
		        Material = observation.OBS_Char2,
		        Band = observation.OBS_Char1,
		        Dimension1 = GetObservationDimension1(observation),
		        Dimension2 = GetObservationDimension2(observation),
		        Percentage = GetObservationPercentage(observation),
		        ClockRefAtFrom = $"{observation.OBS_ClockPos1:00}",
		        ClockRefTo = $"{observation.OBS_ClockPos2:00}",
		        Remarks = observation.OBS_Memo
	        };

	        return result;
        }

        /// <summary>
        /// Produces a minimal row with the fixed code "VVR" that shares the observation's video
        /// reference and distance and carries the media file name in Remarks. All other fields stay
        /// unset.
        /// </summary>
        public Observation CreateVideoObservation(IObservation observation, IObservationMedia media)
        {
	        Observation result = new Observation
	        {
		        VideoRef = GetObservationVideoRef(observation),
		        Distance = $"{observation.OBS_Distance:##0.0}",
		        Code = "VVR",
		        Remarks = media.OMM_FileName
	        };

	        return result;
        }

        public Observation CreateNodeSurveyObservation(NODOBS observation, IEnumerable<NODOBSMM> photos)
        {
	        // Runs the shared observation mapping first, so that only the video reference differs
	        // for node observations.
	        Observation result = CreateObservation(observation, photos);

	        // Replaces the time-counter result with the node observation's video counter. A null
	        // counter interpolates to an empty string.
	        result.VideoRef = $"{observation.OBS_VideoCtr}";

	        return result;
        }

        /// <summary>
        /// A blank counter becomes "0:00:00".
        /// </summary>
        private string GetObservationVideoRef(IObservation obs)
        {
	        if (string.IsNullOrWhiteSpace(obs.OBS_TimeCtr))
	        {
		        return "0:00:00";
	        }

	        // Takes the first one-digit-hour H:MM:SS run found anywhere in the text, so
	        // "1:02:03.500" gives "1:02:03" and "00:01:23" gives "0:01:23".
	        Match match = Regex.Match(obs.OBS_TimeCtr, "([0-9]{1}[:][0-9]{2}[:][0-9]{2})");
	        if (match.Success)
	        {
		        return match.Groups[1].Value;
	        }

	        // Text without such a run is returned unchanged.
	        return obs.OBS_TimeCtr;
        }

        /// <summary>
        /// Normalises the radial reference to at least two characters: blank gives "00", "3" gives
        /// "03", and longer values pass through as they are.
        /// </summary>
        private string GetCircumferentialRef(NODINSP inspection)
        {
	        if (string.IsNullOrWhiteSpace(inspection.INS_RadialRef))
	        {
		        return "00";
	        }

	        if (inspection.INS_RadialRef.Length == 1)
	        {
		        return $"0{inspection.INS_RadialRef}";
	        }

	        return inspection.INS_RadialRef;
        }

        //Size1 - Numeric:Q1
        private static string[] CodesWithNumericQ1 = {
	        "CNC",
	        "CUZ",
	        "CX",
	        "CXI",
	        "CB",
	        "CBI",
	        "CXD",
	        "CXDI",
	        "CXP",
	        "CXPI",
	        "CXZ",
	        "DI",
	        "JD",
	        "JN",
	        "JNC",
	        "JX",
	        "JXB",
	        "JXD",
	        "JXP",
	        "JXZ",
	        "PC",
        };

        /// <summary>
        /// Checks run in priority order. Q1 is used when the code is in CodesWithNumericQ1 and Q1
        /// parses. Q2 is used when the code is MM or SC and Q2 parses. Raw Q1 is used when the code
        /// is not a percentage code. Otherwise the result is empty.
        /// </summary>
        private string GetObservationDimension1(IObservation obs)
        {
	        // Parsing uses the invariant culture, so the decimal separator is "." whatever the
	        // machine culture. An unparseable Q1 falls through to the later checks instead of
	        // failing.
	        if (!string.IsNullOrWhiteSpace(obs.OBS_Q1_Value) && CodesWithNumericQ1.Contains(obs.OBS_OpCode) && double.TryParse(obs.OBS_Q1_Value, NumberStyles.Number, CultureInfo.InvariantCulture, out double dimension1Q1))
	        {
		        // The "####" format rounds to a whole number and drops zero, so "150.4" gives
		        // "150" and "0" gives "".
		        return dimension1Q1.ToString("####");
	        }

	        // For MM and SC the first dimension comes from Q2. For example, code "MM" with Q2
	        // "300" gives "300".
	        if (!string.IsNullOrWhiteSpace(obs.OBS_Q2_Value) && CodesWithDiam1Diam2.Contains(obs.OBS_OpCode) && double.TryParse(obs.OBS_Q2_Value, NumberStyles.Number, CultureInfo.InvariantCulture, out double dimension1Q2))
	        {
		        return dimension1Q2.ToString("####");
	        }

	        //Size1 - Q1 numeric cell excluding those with Q1 percentage
	        if (!string.IsNullOrWhiteSpace(obs.OBS_Q1_Value) && !CodesWithPercentValue.Contains(obs.OBS_OpCode))
	        {
		        // Q1 for a percentage code is left to GetObservationPercentage, so it never
		        // appears as a dimension as well.
		        return obs.OBS_Q1_Value ?? "";
	        }

	        return string.Empty;
        }

        //Size2 - Numeric:Q3 codes values: MM | SC
        private static string[] CodesWithDiam1Diam2 = {
	        "MM",
	        "SC",
        };

        //Size2 - Q2 numeric cell excluding those with Q2 lining intrusion
        private static string[] CodesWithInstrusion = {
	        "CXI",
	        "CXB",
	        "CXBI",
	        "CXD",
	        "CXDI",
	        "CXP",
	        "CXPI",
        };

        /// <summary>
        /// MM and SC take their second dimension from Q3. Other codes take raw Q2 unless it is a
        /// lining-intrusion value.
        /// </summary>
        private string GetObservationDimension2(IObservation obs)
        {
	        // If Q3 does not parse for MM or SC, the next check can return raw Q2, which for those
	        // codes already fed Dimension1.
	        if (!string.IsNullOrWhiteSpace(obs.OBS_Q3_Value) && CodesWithDiam1Diam2.Contains(obs.OBS_OpCode) && double.TryParse(obs.OBS_Q3_Value, NumberStyles.Number, CultureInfo.InvariantCulture, out double dimension2Q3))
	        {
		        return dimension2Q3.ToString("####");
	        }

	        // Intrusion codes keep Q2 out of Dimension2 because GetObservationPercentage reports
	        // it instead.
	        if (!string.IsNullOrWhiteSpace(obs.OBS_Q2_Value) && !CodesWithInstrusion.Contains(obs.OBS_OpCode))
	        {
		        return obs.OBS_Q2_Value ?? "";
	        }

	        return string.Empty;
        }

        //Percentage - Numeric:Q1
	    private static string[] CodesWithPercentValue = {
	        "D",
	        "DH",
	        "DV",
	        "DEC",
	        "DECJ",
	        "DEE",
	        "DEEJ",
	        "DEF",
	        "DEFJ",
	        "DEG",
	        "DEGJ",
	        "DER",
	        "DERJ",
	        "DES",
	        "DESJ",
	        "DEX",
	        "DEXJ",
	        "DEZ",
	        "DEZJ",
	        "FW",
	        "FWC",
	        "FWCS",
	        "FWT",
	        "FWTF",
	        "INGF",
	        "INGFJ",
	        "INGG",
	        "INGGJ",
	        "INGP",
	        "INGPJ",
	        "INGS",
	        "INGSJ",
	        "INGZ",
	        "INGZJ",
	        "OBB",
	        "OBBJ",
	        "OBC",
	        "OBI",
	        "OBIJ",
	        "OBM",
	        "OBMJ",
	        "OBP",
	        "OBS",
	        "OBX",
	        "OBXJ",
	        "OBZ",
	        "OBZJ",
	        "RM",
	        "RMJ",
	        "SO",
	        "WL",
	        "WLC",
	        "WLT",
	        "GZ",
	        "HS",
	        "ME",
	        "OD"
        };
	    
        //Percentage - Numeric:Q2
        private string GetObservationPercentage(IObservation obs)
        {
	        // Percentage codes take Q1 rounded with "0", so "7.6" gives "8". Unlike the "####"
	        // dimensions, zero still prints as "0".
	        if (!string.IsNullOrWhiteSpace(obs.OBS_Q1_Value) && CodesWithPercentValue.Contains(obs.OBS_OpCode) && double.TryParse(obs.OBS_Q1_Value, NumberStyles.Number, CultureInfo.InvariantCulture, out double percentageQ1))
	        {
		        return percentageQ1.ToString("0");
	        }

	        // Intrusion codes take their percentage from Q2 when it parses, using the same
	        // invariant-culture rules.
	        if (!string.IsNullOrWhiteSpace(obs.OBS_Q2_Value) && CodesWithInstrusion.Contains(obs.OBS_OpCode) && double.TryParse(obs.OBS_Q2_Value, NumberStyles.Number, CultureInfo.InvariantCulture, out double percentageQ2))
	        {
		        return percentageQ2.ToString("0");
	        }

	        // Codes in neither list, or values that do not parse, produce an empty percentage.
	        return string.Empty;
        }
    }
}
