/*
 * Turns a sewer inspection record (SECINSP) and the model it belongs to into V6 export rows: a
 * main-line inspection, a lateral inspection, their ten-slot custom-field rows and their media
 * rows. Each mapper reads the inspection's SECTION and looks up nodes, jobs, operators and
 * participants by key in the shared ValvariaModelExport. It takes export ids from
 * PublicKeyMapping, keyed by entity type plus primary key. The two inspection mappers set
 * m_isImperial first and then use it for the unit flag and for depth rounding, so the field holds
 * whatever unit choice the latest call made. Lookups that find nothing fall back to empty strings,
 * null or a fixed certificate text rather than throwing.
 */
using System;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.BRAREZA;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Creators
{
    internal class PacpInspectionCreatorV6
    {
        /// <summary>
        /// Source of every lookup here: jobs, nodes, sections, operators, participants and the job-
        /// and section-level participant links; the mappers only read from it.
        /// </summary>
        private ValvariaModelExport m_model;
        /// <summary>
        /// Unit choice of the inspection being mapped, overwritten at the start of MapInspection
        /// and MapLacpInspection and read afterwards by the depth rounding and by ChooseFormat.
        /// </summary>
        private bool m_isImperial;
        /// <summary>
        /// Indexed by entity type and primary key to get the id written to the export; custom-field
        /// and media rows query it with the SECINSP type and the inspection key, just as the
        /// inspection row does, which is how their InspectionId lines up with it.
        /// </summary>
        private readonly PublicKeyMapping m_keyMapping;

        public PacpInspectionCreatorV6(ValvariaModelExport mModel, PublicKeyMapping keyMapping)
        {
            m_model = mModel;
            m_keyMapping = keyMapping;
        }
        
        /// <summary>
        /// Builds one main-line inspection row from the inspection and its SECTION, whose members
        /// are read without a null check. The unit flag is settled before any rounding, and node
        /// fields stay unset when a section end has no node reference or the node is not in the
        /// model.
        /// </summary>
        public InspectionsV6 MapInspection(SECINSP inspection)
        {
            var section = inspection.SECTION;
            var upstreamNode = GetNode(section.OBJ_FromNode_REF);
            var downStreamNode = GetNode(section.OBJ_ToNode_REF);
            // A missing job leaves Project and WorkOrder empty, as in the lateral mapping.
            var jobEntity = m_model.Jobs.FirstOrDefault(f => f.JOB_PK == inspection.INS_Job_FK);
            // Must run before the node blocks below, which pass m_isImperial to RoundDecimal2.
            m_isImperial = CheckIsImperial(inspection);
            var insp = new InspectionsV6
            {
                Project = jobEntity?.JOB_Description,
                WorkOrder = jobEntity?.JOB_Number,
                InspectionId = this.m_keyMapping[inspection.GetType(), inspection.INS_PK],
                SurveyedBy = this.OperatorKey(inspection.INS_Operator_REF),
                CertificateNumber = OperatorNr(inspection.INS_Operator_REF),
                Customer = Customer(inspection.INS_Job_FK, inspection.INS_PK),
                Owner = section.OBJ_Ownership,
                DrainageArea = section.OBJ_DrainageArea,
                PoNumber = section.OBJ_CityKey,
                PipeSegmentReference = section.OBJ_Key,
                Date = inspection.INS_StartDate,
                Time = inspection.INS_StartTime,
                Street = section.OBJ_Street,
                City = section.OBJ_City,
                LocationDetails = section.OBJ_Locality
            };

            // The upstream key and its three depth values are filled only when the from-node
            // resolves; otherwise they keep the defaults of InspectionsV6, and the downstream
            // block works the same way.
            if (upstreamNode != null)
            {
                insp.UpstreamMh = upstreamNode.OBJ_Key;
                insp.UpRimToInvert = ExportConverter.RoundDecimal2(upstreamNode.OBJ_DepthToInvert, m_isImperial);
                insp.UpGradeToInvert = ExportConverter.RoundDecimal2(upstreamNode.OBJ_GradeToInvert, m_isImperial);
                insp.UpRimToGrade = ExportConverter.RoundDecimal2(upstreamNode.OBJ_RimToGrade, m_isImperial);
            }

            if (downStreamNode != null)
            {
                insp.DownstreamMh = downStreamNode.OBJ_Key;
                insp.DownRimToInvert = ExportConverter.RoundDecimal2(downStreamNode.OBJ_DepthToInvert, m_isImperial);
                insp.DownGradeToInvert = ExportConverter.RoundDecimal2(downStreamNode.OBJ_GradeToInvert, m_isImperial);
                insp.DownRimToGrade = ExportConverter.RoundDecimal2(downStreamNode.OBJ_RimToGrade, m_isImperial);
            }

            insp.SewerUse = section.OBJ_Usage.SewerUseToLabel();
            insp.Direction = inspection.INS_InspectionDir.DirectionLabel();
            insp.FlowControl = inspection.INS_Drainage.MapFlowControlToLabel();
            insp.Height = section.OBJ_Size1;
            insp.Width = section.OBJ_Size2;
            insp.Shape = section.OBJ_Shape.MapShapeToLabel();
            insp.Material = section.OBJ_Material.MaterialToLabel();
            insp.LiningMethod = section.OBJ_LiningType.LiningTypeToLabel();
            insp.PipeJointLength = section.OBJ_PipeJointLength;
            insp.TotalLength = ExportConverter.RoundDecimal2(section.OBJ_Length, true);
            insp.LengthSurveyed = ExportConverter.RoundDecimal2(inspection.INS_InspectedLength, true);
            // Only the year of the construction and renewal dates is exported, as four digits; a
            // missing date gives an empty string rather than null.
            insp.YearLaid = section.OBJ_ConstructionDate.HasValue ? section.OBJ_ConstructionDate.Value.ToString("yyyy") : string.Empty;
            insp.YearRenewed = section.OBJ_RenewDate.HasValue ? section.OBJ_RenewDate.Value.ToString("yyyy") : string.Empty;
            insp.MediaLabel = inspection.INS_VideoRef;
            insp.Purpose = inspection.INS_Purpose.MapPurposeToLabel();
            insp.SewerCategory = section.OBJ_FinalCategory;
            insp.PreCleaning = inspection.INS_Cleaned.MapPreCleaning();
            insp.DateCleaned = inspection.INS_CleanedDate; 
            insp.Weather = inspection.INS_Weather.MapWeatherToLabel();
            insp.LocationCode = section.OBJ_Situation.SituationToLabel();
            insp.AdditionalInfo = inspection.INS_Memo;
            insp.ReverseSetup = inspection.INS_ReverseSetup;
            insp.SheetNumber = inspection.INS_SheetNumber;
            insp.IsImperial = m_isImperial;
            insp.PressureValue = inspection.INS_Pressure;
            // Position comes from the inspection's WKT shape: Y becomes northing, X easting and Z
            // elevation.
            insp.Northing = ShapeWKTHelper.GetY(inspection.INS_Shape_WKT);
            insp.Easting = ShapeWKTHelper.GetX(inspection.INS_Shape_WKT);
            insp.Elevation = ShapeWKTHelper.GetZ(inspection.INS_Shape_WKT);

            // Coordinate system and GPS accuracy come from the section's geo description and the
            // inspection's position accuracy, but only when the row does not already hold a
            // non-blank value.
            if (String.IsNullOrWhiteSpace(insp.CoordinateSystem))
                insp.CoordinateSystem = section.OBJ_Geo_ProcessDescription;
            if (String.IsNullOrWhiteSpace(insp.GpsAccuracy))
                insp.GpsAccuracy = inspection.INS_Geo_PositionAccuracy.MapGpsAccuracyToLabel();

            return insp;
        }

        /// <summary>
        /// Builds the lateral inspection row. Unlike MapInspection, it works out units from the
        /// section's unit text, records no node depths, and points PipeSegmentReference at the
        /// parent main line of the lateral.
        /// </summary>
        public LacpInspectionsV6 MapLacpInspection(SECINSP inspection)
        {
            var section = inspection.SECTION;
            var upstreamNode = GetNode(section.OBJ_FromNode_REF);
            var downStreamNode = GetNode(section.OBJ_ToNode_REF);
            var jobEntity = m_model.Jobs.FirstOrDefault(f => f.JOB_PK == inspection.INS_Job_FK);
            // An explicit flag on the inspection wins; otherwise any section unit other than "m"
            // counts as imperial, so "ft" gives true, "m" gives false and a null unit also gives
            // true.
            m_isImperial = inspection.INS_IsImperial ?? section.OBJ_Unit != "m";
            SECTION mainSection = null;
            // mainSection stays null when the lateral names no parent section or the parent is not
            // among the model's sections.
            if (section.OBJ_Section_REF.HasValue)
            {
                mainSection = m_model.Sections.FirstOrDefault(t => t.OBJ_PK == section.OBJ_Section_REF.Value);
            }

            // With a parent found, its OBJ_Key is used; without one, the lateral's own OBJ_Number
            // takes its place.
            var pipeSegment = mainSection != null ? mainSection.OBJ_Key : section.OBJ_Number;
            var insp = new LacpInspectionsV6
            {
                Project = jobEntity?.JOB_Description,
                WorkOrder = jobEntity?.JOB_Number,
                InspectionId = this.m_keyMapping[inspection.GetType(), inspection.INS_PK],
                SurveyedBy = this.OperatorKey(inspection.INS_Operator_REF),
                CertificateNumber = OperatorNr(inspection.INS_Operator_REF),
                Owner = section.OBJ_Ownership,
                Customer = Customer(inspection.INS_Job_FK, inspection.INS_PK),
                DrainageArea = section.OBJ_DrainageArea,
                PoNumber = section.OBJ_CityKey,
                LateralSegmentReference = section.OBJ_Key,
                PipeSegmentReference = pipeSegment,
                Date = inspection.INS_StartDate,
                Time = inspection.INS_StartTime,
                Street = section.OBJ_Street,
                City = section.OBJ_City,
                LocationDetails = section.OBJ_Locality
            };

            if (upstreamNode != null)
                insp.UpstreamMh = upstreamNode.OBJ_Key;

            if (downStreamNode != null)
                insp.DownstreamMh = downStreamNode.OBJ_Key;

            insp.SewerUse = section.OBJ_Usage.SewerUseToLabel();
            insp.Direction = inspection.INS_InspectionDir.DirectionLabel();
            insp.Size = section.OBJ_Size1;
            insp.Material = section.OBJ_Material.MaterialToLabel();
            insp.LiningMethod = section.OBJ_LiningType.LiningTypeToLabel();
            // Lengths are copied as stored, without the RoundDecimal2 step used for the main-line
            // row.
            insp.TotalLength = section.OBJ_Length;
            insp.LengthSurveyed = inspection.INS_InspectedLength;
            insp.YearLaid = section.OBJ_ConstructionDate.HasValue ? section.OBJ_ConstructionDate.Value.ToString("yyyy") : string.Empty;
            insp.MediaLabel = inspection.INS_VideoRef;
            insp.Purpose = inspection.INS_Purpose.MapPurposeToLabel();
            insp.PreCleaning = inspection.INS_Cleaned.MapPreCleaning();
            insp.DateCleaned = inspection.INS_CleanedDate;
            insp.Weather = inspection.INS_Weather.MapWeatherToLabel();
            insp.LocationCode = section.OBJ_Situation.SituationToLabel();
            insp.AdditionalInfo = inspection.INS_Memo;
            insp.ReverseSetup = inspection.INS_ReverseSetup;
            insp.SheetNumber = inspection.INS_SheetNumber;
            insp.IsImperial = m_isImperial;
            insp.PressureValue = inspection.INS_Pressure;
            insp.CleanOut = section.OBJ_CleanOut;
            insp.CleanOutRimInvert = section.OBJ_CleanOutRimInvert;
            insp.PropertyLine = section.OBJ_PropertyLine;
            insp.TapLocation = section.OBJ_TapLocation;
            insp.StartManhole = inspection.INS_StartManhole;
            insp.BuildingAddress = section.OBJ_District;
            if (jobEntity != null)
            {
                insp.WorkOrder = jobEntity.JOB_Number;
                insp.Project = jobEntity.JOB_Description;
            }
            // Same WKT handling as the main-line row: Y to northing, X to easting, Z to elevation.
            insp.Northing = ShapeWKTHelper.GetY(inspection.INS_Shape_WKT);
            insp.Easting = ShapeWKTHelper.GetX(inspection.INS_Shape_WKT);
            insp.Elevation = ShapeWKTHelper.GetZ(inspection.INS_Shape_WKT);
            if (String.IsNullOrWhiteSpace(insp.CoordinateSystem))
                insp.CoordinateSystem = section.OBJ_Geo_ProcessDescription;
            if (String.IsNullOrWhiteSpace(insp.GpsAccuracy))
                insp.GpsAccuracy = inspection.INS_Geo_PositionAccuracy.MapGpsAccuracyToLabel();
            
            return insp;
        }

        /// <summary>
        /// Copies the ten spare text fields into a custom-field row whose CustomId and InspectionId
        /// are both the inspection's mapped id, giving one custom-field row per inspection.
        /// </summary>
        public virtual PacpCustomField MapPacpCustomField(SECINSP inspection)
        {
            var customField = new PacpCustomField
            {
                CustomId = this.m_keyMapping[inspection.GetType(), inspection.INS_PK],
                InspectionId = this.m_keyMapping[inspection.GetType(), inspection.INS_PK],
                CustomFieldOne = inspection.INS_Spare1,
                CustomFieldTwo = inspection.INS_Spare2,
                CustomFieldThree = inspection.INS_Spare3,
                CustomFieldFour = inspection.INS_Spare4,
                CustomFieldFive = inspection.INS_Spare5,
                CustomFieldSix = inspection.INS_Spare6,
                CustomFieldSeven = inspection.INS_Spare7,
                CustomFieldEight = inspection.INS_Spare8,
                CustomFieldNine = inspection.INS_Spare9,
                CustomFieldTen = inspection.INS_Spare10
            };

            return customField;
        }

        /// <summary>
        /// Builds the same row as MapPacpCustomField from the same spare fields; being virtual, it
        /// can be overridden separately from that method.
        /// </summary>
        public virtual PacpCustomField MapPacpCustomLabel(SECINSP inspection)
        {
            var customField = new PacpCustomField
            {
                CustomId = this.m_keyMapping[inspection.GetType(), inspection.INS_PK],
                InspectionId = this.m_keyMapping[inspection.GetType(), inspection.INS_PK],
                CustomFieldOne = inspection.INS_Spare1,
                CustomFieldTwo = inspection.INS_Spare2,
                CustomFieldThree = inspection.INS_Spare3,
                CustomFieldFour = inspection.INS_Spare4,
                CustomFieldFive = inspection.INS_Spare5,
                CustomFieldSix = inspection.INS_Spare6,
                CustomFieldSeven = inspection.INS_Spare7,
                CustomFieldEight = inspection.INS_Spare8,
                CustomFieldNine = inspection.INS_Spare9,
                CustomFieldTen = inspection.INS_Spare10
            };

            return customField;
        }

        /// <summary>
        /// Lateral counterpart of MapPacpCustomField, filling a LacpCustomField the same way with
        /// both ids set to the inspection's mapped id.
        /// </summary>
        public virtual LacpCustomField MapLacpCustomField(SECINSP inspection)
        {
            var customField = new LacpCustomField
            {
                CustomId = this.m_keyMapping[inspection.GetType(), inspection.INS_PK],
                InspectionId = this.m_keyMapping[inspection.GetType(), inspection.INS_PK],
                CustomFieldOne = inspection.INS_Spare1,
                CustomFieldTwo = inspection.INS_Spare2,
                CustomFieldThree = inspection.INS_Spare3,
                CustomFieldFour = inspection.INS_Spare4,
                CustomFieldFive = inspection.INS_Spare5,
                CustomFieldSix = inspection.INS_Spare6,
                CustomFieldSeven = inspection.INS_Spare7,
                CustomFieldEight = inspection.INS_Spare8,
                CustomFieldNine = inspection.INS_Spare9,
                CustomFieldTen = inspection.INS_Spare10
            };

            return customField;
        }

        /// <summary>
        /// The document's record reference is looked up as a SECINSP key, so it must point at an
        /// inspection for the ids to join; a null reference is looked up under Guid.Empty.
        /// VideoLocation is always the fixed folder name "InspectionMedia".
        /// </summary>
        public virtual PacpMediaInspections MapInspectionMedia(DOCU doc)
        {
            var mediaInsp = new PacpMediaInspections
            {
                InspectionId = this.m_keyMapping[typeof(SECINSP), doc.DOC_Record_REF ?? Guid.Empty],
                MediaId = this.m_keyMapping[doc.GetType(), doc.DOC_PK],
                VideoName = doc.DOC_FileName,
                VideoLocation = "InspectionMedia"
            };

            return mediaInsp;
        }
        /// <summary>
        /// Same mapping as MapInspectionMedia, producing a lateral media row.
        /// </summary>
        public virtual LacpMediaInspections MapLacpInspectionMedia(DOCU doc)
        {
            var mediaInsp = new LacpMediaInspections
            {
                InspectionId = this.m_keyMapping[typeof(SECINSP), doc.DOC_Record_REF ?? Guid.Empty],
                MediaId = this.m_keyMapping[doc.GetType(), doc.DOC_PK],
                VideoName = doc.DOC_FileName,
                VideoLocation = "InspectionMedia"
            };

            return mediaInsp;
        }

        /// <summary>
        /// Returns null both for a missing id and for an id with no matching node, so callers need
        /// only one null check.
        /// </summary>
        public NODE GetNode(Guid? nodeId)
        {
            if (!nodeId.HasValue)
                return null;
            return m_model.Nodes.FirstOrDefault(f => f.OBJ_PK == nodeId.Value);
        }
        
        /// <summary>
        /// Tries the job's participant link of type "CLI" first, then the inspection's own "CLI"
        /// link found by insPk. The first participant reached has its P_Name1 passed through
        /// SubstringSafe(0, 30), and an empty string comes back when neither chain reaches a
        /// participant.
        /// </summary>
        private string Customer(Guid? jobFk, Guid insPk)
        {

            var customer = this.m_model.Jobpxs.FirstOrDefault(f => f.JPX_Job_FK == jobFk && f.JPX_Type == "CLI");
            // A job link whose participant is not in the model falls through to the
            // inspection-level link instead of returning.
            if (customer != null)
            {
                var jobpxCustomer = this.m_model.Participants.FirstOrDefault(f => f.P_PK == customer.JPX_Participant_REF);
                if (jobpxCustomer != null)
                    return jobpxCustomer.P_Name1.SubstringSafe(0, 30);
            }

            var secCustomer = m_model.Secpx.FirstOrDefault(f => f.OPX_Record_REF == insPk && f.OPX_Type == "CLI");
            if (secCustomer != null)
            {
                var secpxCustomer = m_model.Participants.FirstOrDefault(f => f.P_PK == secCustomer.OPX_Participant_REF);
                if (secpxCustomer != null)
                    return secpxCustomer.P_Name1.SubstringSafe(0, 30);
            }
            
            return string.Empty;
        }

        /// <summary>
        /// Supplies SurveyedBy; no reference or no matching operator gives an empty string.
        /// </summary>
        private string OperatorKey(Guid? insOperatorRef)
        {
            if (!insOperatorRef.HasValue)
                return string.Empty;

            var op = m_model.Operators.FirstOrDefault(f => f.OP_PK == insOperatorRef.Value);
            if (op == null)
                return string.Empty;

            return op.OP_Key;
        }
        
        /// <summary>
        /// Supplies CertificateNumber; no reference or an unknown operator gives "000-000" rather
        /// than an empty string, while a found operator's OP_CertificateNo is returned as stored.
        /// </summary>
        private string OperatorNr(Guid? insOperatorRef)
        {
            if (!insOperatorRef.HasValue)
                return "000-000";

            var op = m_model.Operators.FirstOrDefault(f => f.OP_PK == insOperatorRef.Value);
            if (op == null)
                return "000-000";

            return op.OP_CertificateNo;
        }

        /// <summary>
        /// Reads m_isImperial left by the latest mapping call: metric pads to two digits (5 gives
        /// "05"), imperial uses no padding (5 gives "5"), and null gives an empty string.
        /// </summary>
        private string ChooseFormat(decimal? val)
        {
            if (!val.HasValue)
                return String.Empty;
            if (!m_isImperial)
                return string.Format("{0:00}", val);
            return string.Format("{0:0}", val);
        }
        
        /// <summary>
        /// An explicit INS_IsImperial wins. Failing that, the inspection counts as imperial only
        /// when its template reference equals the fixed GUID below, and no flag plus no template
        /// means metric.
        /// </summary>
        private bool CheckIsImperial(SECINSP secInspection)
        {
            if (secInspection.INS_IsImperial != null)
                return secInspection.INS_IsImperial.Value;
            if (secInspection.INS_Template_REF != null)
            {
                return secInspection.INS_Template_REF == Guid.Parse("BAF77BEE-01AB-42BE-A121-3FF47D32AA90");
            }
            return false;
        }
    }
}
