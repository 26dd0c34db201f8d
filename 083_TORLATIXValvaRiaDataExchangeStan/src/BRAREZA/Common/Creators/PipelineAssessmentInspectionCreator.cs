/*
 * Turns the exported inspection model into export rows of the Pacp and Lacp types: pipe
 * inspections, lateral inspections, their ten spare custom fields, their score rows and their
 * media documents. Each mapper reads one entity and resolves related sections, nodes, jobs,
 * operators and participants by linear FirstOrDefault searches over the ValvariaModelExport it was
 * given. It turns GUID keys into export ids through the shared PublicKeyMapping indexer, keyed by
 * entity type and key. Private switch helpers turn coded values into display labels. GetFormatted
 * turns measurements into text using a template precision, or else a unit flag set by the most
 * recent MapInspection or MapLacpInspection call.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.Template;
using System;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.Data;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Creators
{
    /// <summary>
    /// Has no abstract members in this code and every mapper is virtual, so a derived creator can
    /// replace a single mapping and still reuse the lookup, label and formatting helpers.
    /// </summary>
    internal abstract class PipelineAssessmentInspectionCreator
    {
        /// <summary>
        /// Every lookup in this class searches this model: jobs, sections, nodes, observations,
        /// operators, participants, locations and participant links.
        /// </summary>
        ValvariaModelExport m_model;
        /// <summary>
        /// Read by GetFormatted's fallback. Written at the start of MapInspection and
        /// MapLacpInspection, and it keeps its last value between calls, so it is false before the
        /// first map call.
        /// </summary>
        private bool m_isImperial;
        /// <summary>
        /// All mappers here share this table, so the id an inspection gets in its inspection row is
        /// the same id used in its custom-field, rating and media rows.
        /// </summary>
        private readonly PublicKeyMapping m_keyMapping;

        /// <summary>
        /// Only stores both references; nothing is checked, so a null argument first shows up as an
        /// exception when a mapper uses it.
        /// </summary>
        protected PipelineAssessmentInspectionCreator(ValvariaModelExport mModel, PublicKeyMapping keyMapping)
        {
            m_model = mModel;
            m_keyMapping = keyMapping;
        }

        /// <summary>
        /// Builds one pipe inspection row from an inspection and its section. inspection.SECTION
        /// must be loaded because its fields are read with no null check. The from node, the to
        /// node and the job are optional, and the fields they feed stay unset when they are
        /// missing.
        /// </summary>
        public virtual PacpInspection MapInspection(Data.EF.SECINSP inspection)
        {
            // The template only supplies per-field precisions to GetFormatted, which also accepts
            // a null template and then uses its unit-based fallback.
            var template = TemplateCatalogProvider.GetWCTemplate(inspection.INS_Template_REF.GetValueOrDefault());
            var section = inspection.SECTION;
            var fromNode = this.GetNode(section.OBJ_FromNode_REF);
            var toNode = this.GetNode(section.OBJ_ToNode_REF);
            var job = m_model.Jobs.FirstOrDefault(f => f.JOB_PK == inspection.INS_Job_FK);
            // Must come before the first GetFormatted call below, which reads this flag. An
            // explicit INS_IsImperial wins. Otherwise only a section unit of exactly "m" means
            // metric, so "ft", "M" or a null unit all count as imperial.
            m_isImperial = inspection.INS_IsImperial.HasValue ? inspection.INS_IsImperial.Value : section.OBJ_Unit != "m";
            // Customer tries the job's client link before the inspection's own client link. Date
            // and time stay empty strings when the inspection has no start values.
            var outList = new PacpInspection()
            {
                InspectionId = m_keyMapping[inspection.GetType(), inspection.INS_PK],
                SurveyedBy = OperatorKey(inspection.INS_Operator_REF),
                CertificateNumber = OperatorNr(inspection.INS_Operator_REF),
                Owner = section.OBJ_Ownership,
                Customer = Customer(inspection.INS_Job_FK, inspection.INS_PK),
                DrainageArea = section.OBJ_DrainageArea,
                PoNumber = section.OBJ_CityKey,
                PipeSegmentReference = section.OBJ_Key,
                Date = inspection.INS_StartDate.HasValue ? inspection.INS_StartDate.Value.ToString("yyyy-MM-dd") : string.Empty,
                Time = inspection.INS_StartTime.HasValue ? inspection.INS_StartTime.Value.ToString("HH:mm:ss") : string.Empty,
                Street = section.OBJ_Street,
                City = section.OBJ_City,
                LocationDetails = section.OBJ_Locality
            };

            // The from node supplies the upstream manhole. Its three depths are formatted under
            // the same template field names as the downstream ones, so both ends share one
            // precision.
            if (fromNode != null)
            {
                outList.UpstreamMh = fromNode.OBJ_Key;
                outList.UpRimToInvert = GetFormatted(template, "OBJ_DepthToInvert", "detail_s", fromNode.OBJ_DepthToInvert);
                outList.UpGradeToInvert = GetFormatted(template, "OBJ_GradeToInvert", "detail_s", fromNode.OBJ_GradeToInvert);
                outList.UpRimToGrade = GetFormatted(template, "OBJ_RimToGrade", "detail_s", fromNode.OBJ_RimToGrade);
            }

            // The to node supplies the downstream manhole and is formatted the same way; when
            // either node is missing, that end's fields are left unset.
            if (toNode != null)
            {
                outList.DownstreamMh = toNode.OBJ_Key;
                outList.DownRimToInvert = GetFormatted(template, "OBJ_DepthToInvert", "detail_s", toNode.OBJ_DepthToInvert);
                outList.DownGradeToInvert = GetFormatted(template, "OBJ_GradeToInvert", "detail_s", toNode.OBJ_GradeToInvert);
                outList.DownRimToGrade = GetFormatted(template, "OBJ_RimToGrade", "detail_s", toNode.OBJ_RimToGrade);
            }

            // An unmapped code gives a different result in each label helper: an empty string for
            // most, null for lining, "Not Known" for material and "Other" for shape.
            outList.SewerUse = this.SewerUseToLabel(section.OBJ_Usage);
            outList.Direction = this.DirectionLabel(inspection.INS_InspectionDir);
            outList.FlowControl = this.FlowContrlToLabel(inspection.INS_Drainage);
            // Height and width are section fields, so they are looked up in the section view
            // "detail_s".
            outList.Height = GetFormatted(template, "OBJ_Size1", "detail_s", section.OBJ_Size1);
            outList.Width = GetFormatted(template, "OBJ_Size2", "detail_s", section.OBJ_Size2);
            outList.Shape = this.ShapeToLabel(section.OBJ_Shape);
            outList.Material = this.MaterialToLabel(section.OBJ_Material);
            outList.LiningMethod = this.LiningTypeToLabel(section.OBJ_LiningType);
            outList.PipeJointLength = section.OBJ_PipeJointLength;
            outList.TotalLength = GetFormatted(template, "OBJ_Length", "detail_s", section.OBJ_Length);
            // Inspection-level measurements, such as surveyed length and pressure below, are
            // looked up in the "detail_s_inspection" view instead of the section view.
            outList.LengthSurveyed = GetFormatted(template, "INS_InspectedLength", "detail_s_inspection", inspection.INS_InspectedLength);
            // Both year columns are filled from the construction date as four-digit year text; a
            // missing date gives an empty string for each.
            outList.YearLaid = section.OBJ_ConstructionDate.HasValue ? section.OBJ_ConstructionDate.Value.ToString("yyyy") : string.Empty;
            outList.YearConstructed = section.OBJ_ConstructionDate.HasValue ? section.OBJ_ConstructionDate.Value.ToString("yyyy") : string.Empty;
            outList.YearRenewed = section.OBJ_RenewDate.HasValue ? section.OBJ_RenewDate.Value.ToString("yyyy") : string.Empty;
            outList.MediaLabel = inspection.INS_VideoRef;
            outList.Purpose = this.PurposeToLabel(inspection.INS_Purpose);
            outList.SewerCategory = section.OBJ_FinalCategory;
            outList.PreCleaning2 = inspection.INS_CleanedMethod;
            outList.DateCleaned = inspection.INS_CleanedDate;
            outList.Weather = this.WeatherToLabel(inspection.INS_Weather);
            outList.LocationCode = SituationToLabel(section.OBJ_Situation);
            outList.AdditionalInfo = inspection.INS_Memo;
            outList.ReverseSetup = inspection.INS_ReverseSetup;
            outList.SheetNumber = inspection.INS_SheetNumber;
            outList.IsImperial = m_isImperial;
            outList.PressureValue = GetFormatted(template, "INS_Pressure", "detail_s_inspection", inspection.INS_Pressure);
            // Work order and project stay unset when the inspection has no job, or when its job is
            // not in the model.
            if (job != null)
            {
                outList.WorkOrder = job.JOB_Number;
                outList.Project = job.JOB_Description;
            }
            // Coordinates come from the inspection's own WKT shape: Y goes to northing, X to
            // easting and Z to elevation.
            outList.Northing = ShapeWKTHelper.GetY(inspection.INS_Shape_WKT);
            outList.Easting = ShapeWKTHelper.GetX(inspection.INS_Shape_WKT);
            outList.Elevation = ShapeWKTHelper.GetZ(inspection.INS_Shape_WKT);
            outList.MHCoordinateSystem = inspection.INS_Geo_ProcessDescription;
            outList.GpsAccuracy = inspection.INS_Geo_PositionAccuracy;
            return outList;
        }

        /// <summary>
        /// Builds one lateral inspection row. It differs from MapInspection in three ways: it links
        /// to a parent pipe and to the mainline inspection, it takes access-point coordinates and
        /// default geo data from the from node, and it copies no node depths.
        /// </summary>
        public virtual LacpInspection MapLacpInspection(Data.EF.SECINSP inspection)
        {
            var template = TemplateCatalogProvider.GetWCTemplate(inspection.INS_Template_REF.GetValueOrDefault());

            SECTION section = inspection.SECTION;
            Data.EF.NODE fromNode = GetNode(section.OBJ_FromNode_REF);
            Data.EF.NODE toNode = GetNode(section.OBJ_ToNode_REF);

            Data.EF.JOB job = m_model.Jobs.FirstOrDefault(f => f.JOB_PK == inspection.INS_Job_FK);
            // Must come before GetFormatted is first called; the rule is the same as in
            // MapInspection, where only a section unit of "m" means metric.
            m_isImperial = inspection.INS_IsImperial.HasValue ? inspection.INS_IsImperial.Value : section.OBJ_Unit != "m";

            // The parent pipe is searched for only when the lateral section carries a section
            // reference.
            SECTION parentPipe = null;
            if (section.OBJ_Section_REF.HasValue)
            {
                parentPipe = m_model.Sections.FirstOrDefault(t => t.OBJ_PK == section.OBJ_Section_REF.Value);
            }

            // For example, a lateral whose OBJ_Section_REF points at a section keyed "P-12"
            // reports "P-12". A lateral with no reference, or whose referenced section is not in
            // the model, reports its own OBJ_Number.
            var pipeNumber = parentPipe != null ? parentPipe.OBJ_Key : section.OBJ_Number;
            // PacpInspectionId ties the lateral to the mainline inspection that recorded an
            // observation for it, or is 0 when none did. LateralSegmentReference is the lateral's
            // own key.
            var outList = new LacpInspection()
            {
                InspectionId = m_keyMapping[inspection.GetType(), inspection.INS_PK],
                PacpInspectionId = PACPInspectionId(section.OBJ_PK),
                SurveyedBy = this.OperatorKey(inspection.INS_Operator_REF),
                CertificateNumber = this.OperatorNr(inspection.INS_Operator_REF),
                Owner = section.OBJ_Ownership,
                Customer = Customer(inspection.INS_Job_FK, inspection.INS_PK),
                DrainageArea = section.OBJ_DrainageArea,
                PoNumber = section.OBJ_CityKey,
                LateralSegmentReference = section.OBJ_Key,
                PipeSegmentReference = pipeNumber,
                Date = inspection.INS_StartDate.HasValue ? inspection.INS_StartDate.Value.ToString("yyyy-MM-dd") : string.Empty,
                Time = inspection.INS_StartTime.HasValue ? inspection.INS_StartTime.Value.ToString("HH:mm:ss") : string.Empty,
                Street = section.OBJ_Street,
                City = section.OBJ_City,
                LocationDetails = section.OBJ_Locality
            };

            // The from node serves as the access point: its stored coordinates are copied, and its
            // coordinate system and GPS accuracy become the first choice for those two fields.
            if (fromNode != null)
            {
                outList.UpstreamMh = fromNode.OBJ_Key;
                outList.AccessPointNorthing = fromNode.V_OBJ_Shape_WKT_Y;
                outList.AccessPointEasting = fromNode.V_OBJ_Shape_WKT_X;
                outList.AccessPointElevation = fromNode.V_OBJ_Shape_WKT_Z;
                outList.CoordinateSystem = fromNode.OBJ_Geo_ProcessDescription;
                outList.GpsAccuracy = fromNode.OBJ_Geo_PositionAccuracy;
            }

            if (toNode != null)
            {
                outList.DownstreamMh = toNode.OBJ_Key;
            }

            // The lateral row has a single Size, formatted from OBJ_Size1; the second dimension
            // and the shape used for pipes are not written.
            outList.SewerUse = this.SewerUseToLabel(section.OBJ_Usage);
            outList.Direction = this.DirectionLabel(inspection.INS_InspectionDir);
            outList.Size = GetFormatted(template, "OBJ_Size1", "detail_s", section.OBJ_Size1);
            outList.Material = this.MaterialToLabel(section.OBJ_Material);
            outList.LiningMethod = this.LiningTypeToLabel(section.OBJ_LiningType);
            outList.TotalLength = GetFormatted(template, "OBJ_Length", "detail_s", section.OBJ_Length);
            outList.LengthSurveyed = GetFormatted(template, "INS_InspectedLength", "detail_s_inspection", inspection.INS_InspectedLength);
            outList.YearLaid = section.OBJ_ConstructionDate.HasValue ? section.OBJ_ConstructionDate.Value.ToString("yyyy") : string.Empty;
            outList.YearRenewed = section.OBJ_RenewDate.HasValue ? section.OBJ_RenewDate.Value.ToString("yyyy") : string.Empty;
            outList.MediaLabel = inspection.INS_VideoRef;
            outList.Purpose = PurposeToLabel(inspection.INS_Purpose);
            outList.SewerCategory = section.OBJ_FinalCategory;
            outList.PreCleaning2 = inspection.INS_CleanedMethod;
            outList.DateCleaned = inspection.INS_CleanedDate;
            outList.Weather = WeatherToLabel(inspection.INS_Weather);
            outList.LocationCode = SituationToLabel(section.OBJ_Situation);
            outList.AdditionalInfo = inspection.INS_Memo;
            outList.ReverseSetup = inspection.INS_ReverseSetup;
            outList.SheetNumber = inspection.INS_SheetNumber;
            outList.IsImperial = m_isImperial;
            outList.PressureValue = GetFormatted(template, "INS_Pressure", "detail_s_inspection", inspection.INS_Pressure);
            // Lateral-only fields are copied from the section and inspection unchanged, with no
            // label lookup or formatting.
            outList.RimInvert = section.OBJ_CleanOutRimInvert;
            outList.StartManhole = inspection.INS_StartManhole;
            outList.PropertyLine = section.OBJ_PropertyLine;
            outList.AccessPoint = section.OBJ_AccessPoint;
            outList.TapLocation = section.OBJ_TapLocation;
            if (job != null)
            {
                outList.WorkOrder = job.JOB_Number;
                outList.Project = job.JOB_Description;
            }
            // Northing, easting and elevation describe the inspection's own shape, separate from
            // the access-point coordinates taken from the from node.
            outList.Northing = ShapeWKTHelper.GetY(inspection.INS_Shape_WKT);
            outList.Easting = ShapeWKTHelper.GetX(inspection.INS_Shape_WKT);
            outList.Elevation = ShapeWKTHelper.GetZ(inspection.INS_Shape_WKT);
            // Must stay after the from-node block: the inspection's geo description is only a
            // fallback for when the node gave none, or gave only whitespace.
            if (string.IsNullOrWhiteSpace(outList.CoordinateSystem))
            {
                outList.CoordinateSystem = inspection.INS_Geo_ProcessDescription;
            }

            // Same fallback for GPS accuracy, which comes from the inspection only when the from
            // node is missing or its value is blank.
            if (string.IsNullOrWhiteSpace(outList.GpsAccuracy))
            {
                outList.GpsAccuracy = inspection.INS_Geo_PositionAccuracy;
            }

            return outList;
        }

        /// <summary>
        /// Copies the ten spare text fields unchanged. Both CustomId and InspectionId are the
        /// inspection's export id.
        /// </summary>
        public virtual PacpCustomField MapPacpCustomField(Data.EF.SECINSP inspection)
        {
            return new PacpCustomField()
            {
                CustomId = m_keyMapping[inspection.GetType(), inspection.INS_PK],
                InspectionId = m_keyMapping[inspection.GetType(), inspection.INS_PK],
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
        }

        /// <summary>
        /// Produces one score row from a SECSTAT. STA_Type picks which columns get filled: "STR"
        /// fills the St* columns and "OPE" the Om* columns, and both fill the overall and
        /// quick-rating columns. Any other type returns a row with no ids or scores set.
        /// secStat.SECINSP must be loaded, because its key is read without a null check.
        /// </summary>
        public virtual PacpRating MapPacpRaitings(Data.EF.SECSTAT secStat)
        {
            var secStatDisplayValue = new PacpRating();
            switch (secStat.STA_Type)
            {
                case "STR":
                    // Missing numeric scores become their type's default through
                    // GetValueOrDefault, and missing quick ratings become empty strings.
                    secStatDisplayValue = new PacpRating()
                    {
                        RatingId = m_keyMapping[secStat.GetType(), secStat.STA_PK],
                        InspectionId = m_keyMapping[secStat.SECINSP.GetType(), secStat.SECINSP.INS_PK],
                        StGradeScore1 = secStat.STA_GradeScore1.GetValueOrDefault(),
                        StGradeScore2 = secStat.STA_GradeScore2.GetValueOrDefault(),
                        StGradeScore3 = secStat.STA_GradeScore3.GetValueOrDefault(),
                        StGradeScore4 = secStat.STA_GradeScore4.GetValueOrDefault(),
                        StGradeScore5 = secStat.STA_GradeScore5.GetValueOrDefault(),
                        StPipeRating = secStat.STA_TotalScore.GetValueOrDefault(),
                        OverallPipeRating = secStat.STA_PeakScore.GetValueOrDefault(),
                        StQuickRating = secStat.STA_QuickScore ?? string.Empty,
                        PacpQuickRating = secStat.STA_FinalQuickScore ?? string.Empty,
                        StPipeRatingsIndex = secStat.STA_MeanScore.GetValueOrDefault(),
                        OverallPipeRatingsIndex = secStat.STA_HighestGrade.GetValueOrDefault()
                    };
                    break;
                case "OPE":
                    // Only this branch sets LoFPacp and Risk; the structural branch leaves them at
                    // their defaults.
                    secStatDisplayValue = new PacpRating()
                    {
                        RatingId = m_keyMapping[secStat.GetType(), secStat.STA_PK],
                        InspectionId = m_keyMapping[secStat.SECINSP.GetType(), secStat.SECINSP.INS_PK],
                        OmGradeScore1 = secStat.STA_GradeScore1.GetValueOrDefault(),
                        OmGradeScore2 = secStat.STA_GradeScore2.GetValueOrDefault(),
                        OmGradeScore3 = secStat.STA_GradeScore3.GetValueOrDefault(),
                        OmGradeScore4 = secStat.STA_GradeScore4.GetValueOrDefault(),
                        OmGradeScore5 = secStat.STA_GradeScore5.GetValueOrDefault(),
                        OmPipeRating = secStat.STA_TotalScore.GetValueOrDefault(),
                        OverallPipeRating = secStat.STA_PeakScore.GetValueOrDefault(),
                        OmQuickRating = secStat.STA_QuickScore ?? string.Empty,
                        PacpQuickRating = secStat.STA_FinalQuickScore ?? string.Empty,
                        OmPipeRatingsIndex = secStat.STA_MeanScore.GetValueOrDefault(),
                        OverallPipeRatingsIndex = secStat.STA_HighestGrade.GetValueOrDefault(),
                        LoFPacp = secStat.STA_LoF.GetValueOrDefault(),
                        Risk = secStat.V_STA_Risk.GetValueOrDefault()
                    };
                    break;
            }

            return secStatDisplayValue;
        }

        /// <summary>
        /// Same copy as MapPacpCustomField, but into the lateral custom-field type.
        /// </summary>
        public virtual LacpCustomField MapLacpCustomField(Data.EF.SECINSP inspection)
        {
            return new LacpCustomField()
            {
                CustomId = m_keyMapping[inspection.GetType(), inspection.INS_PK],
                InspectionId = m_keyMapping[inspection.GetType(), inspection.INS_PK],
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
        }

        /// <summary>
        /// Chooses its columns the same way as MapPacpRaitings, except that both branches also
        /// carry LoFLacp and Risk.
        /// </summary>
        public virtual LacpRating MapLacpRaitings(Data.EF.SECSTAT secStat)
        {
            var secStatDisplayValue = new LacpRating();
            switch (secStat.STA_Type)
            {
                case "STR":
                    secStatDisplayValue = new LacpRating()
                    {
                        RatingId = m_keyMapping[secStat.GetType(), secStat.STA_PK],
                        InspectionId = m_keyMapping[secStat.SECINSP.GetType(), secStat.SECINSP.INS_PK],
                        StGradeScore1 = secStat.STA_GradeScore1.GetValueOrDefault(),
                        StGradeScore2 = secStat.STA_GradeScore2.GetValueOrDefault(),
                        StGradeScore3 = secStat.STA_GradeScore3.GetValueOrDefault(),
                        StGradeScore4 = secStat.STA_GradeScore4.GetValueOrDefault(),
                        StGradeScore5 = secStat.STA_GradeScore5.GetValueOrDefault(),
                        StPipeRating = secStat.STA_TotalScore.GetValueOrDefault(),
                        OverallPipeRating = secStat.STA_PeakScore.GetValueOrDefault(),
                        StQuickRating = secStat.STA_QuickScore ?? string.Empty,
                        LacpQuickRating = secStat.STA_FinalQuickScore ?? string.Empty,
                        StPipeRatingsIndex = secStat.STA_MeanScore.GetValueOrDefault(),
                        OverallPipeRatingsIndex = secStat.STA_HighestGrade.GetValueOrDefault(),
                        LoFLacp = secStat.STA_LoF.GetValueOrDefault(),
                        Risk = secStat.V_STA_Risk.GetValueOrDefault()
                    };
                    break;
                case "OPE":
                    secStatDisplayValue = new LacpRating()
                    {
                        RatingId = m_keyMapping[secStat.GetType(), secStat.STA_PK],
                        InspectionId = m_keyMapping[secStat.SECINSP.GetType(), secStat.SECINSP.INS_PK],
                        OmGradeScore1 = secStat.STA_GradeScore1.GetValueOrDefault(),
                        OmGradeScore2 = secStat.STA_GradeScore2.GetValueOrDefault(),
                        OmGradeScore3 = secStat.STA_GradeScore3.GetValueOrDefault(),
                        OmGradeScore4 = secStat.STA_GradeScore4.GetValueOrDefault(),
                        OmGradeScore5 = secStat.STA_GradeScore5.GetValueOrDefault(),
                        OmPipeRating = secStat.STA_TotalScore.GetValueOrDefault(),
                        OverallPipeRating = secStat.STA_PeakScore.GetValueOrDefault(),
                        OmQuickRating = secStat.STA_QuickScore ?? string.Empty,
                        LacpQuickRating = secStat.STA_FinalQuickScore ?? string.Empty,
                        OmPipeRatingsIndex = secStat.STA_MeanScore.GetValueOrDefault(),
                        OverallPipeRatingsIndex = secStat.STA_HighestGrade.GetValueOrDefault(),
                        LoFLacp = secStat.STA_LoF.GetValueOrDefault(),
                        Risk = secStat.V_STA_Risk.GetValueOrDefault()
                    };
                    break;
            }

            return secStatDisplayValue;
        }

        /// <summary>
        /// A media row points at the inspection named by DOC_Record_REF. Its key is looked up under
        /// typeof(SECINSP), not the document's type, and a missing reference passes the default
        /// value to the mapping. VideoLocation is always the fixed folder name "InspectionMedia".
        /// </summary>
        public virtual PacpMediaInspections MapInspectionMedia(Data.EF.DOCU doc)
            => new PacpMediaInspections()
            {
                InspectionId = m_keyMapping[typeof(Data.EF.SECINSP), doc.DOC_Record_REF.GetValueOrDefault()],
                MediaId = m_keyMapping[doc.GetType(), doc.DOC_PK],
                VideoName = doc.DOC_FileName,
                VideoLocation = "InspectionMedia"
            };

        /// <summary>
        /// Lateral twin of MapInspectionMedia, with the same key lookups and the same fixed folder
        /// name.
        /// </summary>
        public virtual LacpMediaInspections MapLacpInspectionMedia(Data.EF.DOCU doc)
        => new LacpMediaInspections()
        {
            InspectionId = m_keyMapping[typeof(Data.EF.SECINSP), doc.DOC_Record_REF.GetValueOrDefault()],
            MediaId = m_keyMapping[doc.GetType(), doc.DOC_PK],
            VideoName = doc.DOC_FileName,
            VideoLocation = "InspectionMedia"
        };

        /// <summary>
        /// Finds the first section observation in the model whose OBS_LateralSection_REF is this
        /// lateral, and returns the export id of the inspection that observation belongs to. If
        /// several observations reference the lateral, the order of the collection decides. When
        /// none does, the result is 0.
        /// </summary>
        private int PACPInspectionId(Guid lateralPK)
        {
            var pacpInspID = 0;
            var mainLine = m_model.SectionObservations.FirstOrDefault(i => i.OBS_LateralSection_REF == lateralPK);
            if (mainLine != null)
            {
                pacpInspID = m_keyMapping[typeof(Data.EF.SECINSP), mainLine.OBS_Inspection_FK];
            }

            return pacpInspID;
        }

        /// <summary>
        /// Maps a one-letter location code to its label. Any other code, including null, gives an
        /// empty string.
        /// </summary>
        private string SituationToLabel(string objSituation)
        {
            switch (objSituation)
            {
                case "M":
                    return "Airport";
                case "H":
                    return "Alley";
                case "J":
                    return "Building";
                case "K":
                    return "Creek";
                case "I":
                    return "Ditch";
                case "D":
                    return "Easement/Right of Way";
                case "C":
                    return "Light Highway";
                case "B":
                    return "Main Highway - Suburban/Rural";
                case "A":
                    return "Main Highway - Urban";
                case "Z":
                    return "Other";
                case "G":
                    return "Parking Lot";
                case "L":
                    return "Railway";
                case "F":
                    return "Sidewalk";
                case "E":
                    return "Woods";
                case "Y":
                    return "Yard";
            }

            return "";
        }

        /// <summary>
        /// Weather is stored as digit text from "1" to "7". Any other value, including null, gives
        /// an empty string.
        /// </summary>
        private string WeatherToLabel(string insWeather)
        {
            switch (insWeather)
            {
                case "6":
                    return "Damp";
                case "1":
                    return "Dry";
                case "2":
                    return "Heavy Rain";
                case "3":
                    return "Light Rain";
                case "5":
                    return "Saturated";
                case "4":
                    return "Snow";
                case "7":
                    return "Very Dry";
            }

            return "";
        }

        /// <summary>
        /// Maps a one-letter purpose code; an unknown or null code gives an empty string, while "Z"
        /// gives "Not Known".
        /// </summary>
        private string PurposeToLabel(string insPurpose)
        {
            switch (insPurpose)
            {
                case "G":
                    return "Capital Improvement Program Assessment";
                case "B":
                    return "Infiltration/Inflow Investigation";
                case "A":
                    return "Maintenance Related";
                case "Z":
                    return "Not Known";
                case "C":
                    return "Post Rehabilitation Survey";
                case "E":
                    return "Pre-Acceptance";
                case "D":
                    return "Pre-Rehabilitation Survey";
                case "H":
                    return "Resurvey";
                case "V":
                    return "Reversal";
                case "F":
                    return "Routine Assessment";
            }

            return "";
        }

        /// <summary>
        /// Unlike most of the label helpers, an unmapped or null lining code returns null, so
        /// LiningMethod stays null rather than becoming empty.
        /// </summary>
        private string LiningTypeToLabel(string objLiningType)
        {
            switch (objLiningType)
            {
                case "CP":
                    return "Cured in Place";
                case "FF":
                    return "Fold and Form or Deform/Reform";
                case "ZZ":
                    return "Other";
                case "SN":
                    return "Segmented Panel";
                case "SP":
                    return "Segmented Pipe";
                case "SW":
                    return "Spiral Wound";
            }

            return null;
        }

        /// <summary>
        /// The default branch means an unknown or null material gives "Not Known", the same text as
        /// the explicit "XXX" code.
        /// </summary>
        private string MaterialToLabel(string objMaterial)
        {
            switch (objMaterial)
            {
                case "AC":
                    return "Asbestos Cement";
                case "BR":
                    return "Brick";
                case "CAS":
                    return "Cast Iron";
                case "CT":
                    return "Clay Tile";
                case "CP":
                    return "Concrete Pipe (non-reinforced)";
                case "CSB":
                    return "Concrete Segments (bolted)";
                case "CSU":
                    return "Concrete Segments (unbolted)";
                case "CMP":
                    return "Corrugated Metal Pipe";
                case "DIP":
                    return "Ductile Iron Pipe";
                case "FRP":
                    return "Fiberglass Reinforced Pipe";
                case "GRC":
                    return "Glass Reinforced Cement";
                case "XXX":
                    return "Not Known";
                case "ZZZ":
                    return "Other";
                case "OB":
                    return "Pitch Fiber (Orangeburg)";
                case "PSC":
                    return "Plastic/Steel Composite";
                case "PE":
                    return "Polyethylene";
                case "PP":
                    return "Polypropylene";
                case "PVC":
                    return "Polyvinyl Chloride";
                case "PCCP":
                    return "Pre-stressed Concrete Cylinder Pipe";
                case "RCP":
                    return "Reinforced Concrete Pipe";
                case "RPM":
                    return "Reinforced Plastic Pipe (Truss Pipe)";
                case "SB":
                    return "Segmented Block";
                case "SP":
                    return "Steel Pipe";
                case "TTE":
                    return "Transite Pipe";
                case "VCP":
                    return "Vitrified Clay Pipe";
                case "WD":
                    return "Wood";
                default:
                    return "Not Known";
            }
        }

        /// <summary>
        /// The default branch makes any unknown or null shape read "Other", the same as the
        /// explicit "Z" code.
        /// </summary>
        private string ShapeToLabel(string objShape)
        {
            switch (objShape)
            {
                case "A":
                    return "Arched";
                case "B":
                    return "Barrel";
                case "C":
                    return "Circular";
                case "E":
                    return "Egg Shaped";
                case "H":
                    return "Horseshoe";
                case "Z":
                    return "Other";
                case "O":
                    return "Oval";
                case "R":
                    return "Rectangular";
                case "S":
                    return "Square";
                case "T":
                    return "Trapezoidal";
                case "U":
                    return "U-Shaped";
                default:
                    return "Other";
            }
        }

        /// <summary>
        /// Maps a one-letter flow-control code; any other value, including null, gives an empty
        /// string.
        /// </summary>
        private string FlowContrlToLabel(string insDrainage)
        {
            switch (insDrainage)
            {
                case "B":
                    return "Bypassed";
                case "D":
                    return "De-Watered using Jetter";
                case "L":
                    return "Lift Station";
                case "N":
                    return "Not Controlled";
                case "P":
                    return "Plugged";
            }

            return "";
        }

        /// <summary>
        /// A null direction gives an empty string and 2 gives "U". Every other value gives "D", so
        /// both 1 and 0 come out as "D".
        /// </summary>
        protected string DirectionLabel(int? insInspectionDir)
        {
            if (!insInspectionDir.HasValue)
            {
                return string.Empty;
            }

            if (insInspectionDir == 2)
            {
                return "U";
            }

            return "D";
        }

        /// <summary>
        /// Maps a two-letter usage code; any other value, including null, gives an empty string.
        /// </summary>
        private string SewerUseToLabel(string objUsage)
        {
            switch (objUsage)
            {
                case "CB":
                    return "Combined";
                case "FM":
                    return "Force Main";
                case "ZZ":
                    return "Other";
                case "PR":
                    return "Processes";
                case "SS":
                    return "Sanitary";
                case "SW":
                    return "Stormwater";
            }

            return "";
        }

        /// <summary>
        /// A null id returns null without searching the model; otherwise the first node with a
        /// matching primary key is returned, or null when none matches.
        /// </summary>
        public NODE GetNode(Guid? nodeId)
        {
            if (!nodeId.HasValue) return null;
            return m_model.Nodes.FirstOrDefault(f => f.OBJ_PK == nodeId.Value);
        }

        /// <summary>
        /// Returns the location's LOC_CityKey, or an empty string when no key is given or no
        /// location in the model matches it.
        /// </summary>
        private string LocationCity(Guid? locPk)
        {
            if (!locPk.HasValue)
            {
                return string.Empty;
            }

            LOCATION location = m_model.Locations.FirstOrDefault(f => f.LOC_PK == locPk.Value);
            if (location == null)
            {
                return string.Empty;
            }

            return location.LOC_CityKey;
        }

        /// <summary>
        /// Resolves the customer name in two steps. First, the job's client link (type "CLI") to a
        /// participant; if that link, its participant reference or the participant is missing, it
        /// next tries the inspection's own client link. The name is cut to 30 characters by
        /// SubstringSafe, and it is an empty string when neither route finds a participant.
        /// </summary>
        private string Customer(Guid? jobFk, Guid insPk)
        {
            // The first job link of type "CLI" wins when a job has several client links.
            var jobCust = m_model.Jobpxs.FirstOrDefault(f => f.JPX_Job_FK == jobFk && f.JPX_Type == "CLI");
            if (jobCust != null)
            {
                if (jobCust.JPX_Participant_REF.HasValue)
                {
                    PARTICIPANT jobClient = m_model.Participants.FirstOrDefault(f =>
                        f.P_PK == jobCust.JPX_Participant_REF);

                    if (jobClient != null)
                    {
                        return (jobClient.P_Name1).SubstringSafe(0, 30);
                    }
                }
            }

            // The inspection-level link is matched on OPX_Record_REF against the inspection's own
            // primary key.
            var insCustomer = m_model.Secpx.FirstOrDefault(f => f.OPX_Record_REF == insPk && f.OPX_Type == "CLI");
            if (insCustomer != null)
            {
                PARTICIPANT inspClient = m_model.Participants.FirstOrDefault(f => f.P_PK == insCustomer.OPX_Participant_REF);
                if (inspClient != null)
                {
                    return (inspClient.P_Name1).SubstringSafe(0, 30);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// The name of the participant set as the inspection's customer, capped at 64 characters
        /// as PACP 8 takes it; empty when none is set or found.
        /// </summary>
        protected string GetCustomerName(Guid? participantRef)
        {
            // Takes the participant reference directly, so unlike Customer it does no search
            // through job or inspection client links.
            return m_model.Participants.FirstOrDefault(f => f.P_PK == participantRef)?.P_Name1.SubstringSafe(0, 64) ?? string.Empty;
        }

        /// <summary>
        /// Returns the operator's key, or an empty string when the inspection has no operator or
        /// the operator is not in the model.
        /// </summary>
        protected string OperatorKey(Guid? insOperatorRef)
        {
            if (!insOperatorRef.HasValue)
            {
                return string.Empty;
            }

            var op = m_model.Operators.FirstOrDefault(f => f.OP_PK == insOperatorRef.Value);
            if (op == null)
            {
                return string.Empty;
            }

            return op.OP_Key;
        }

        /// <summary>
        /// Uses the placeholder "000-000" when there is no operator reference or no matching
        /// operator. A found operator with no certificate number still returns that null value.
        /// </summary>
        protected string OperatorNr(Guid? insOperatorRef)
        {
            if (!insOperatorRef.HasValue)
            {
                return "000-000";
            }

            var op = m_model.Operators.FirstOrDefault(f => f.OP_PK == insOperatorRef.Value);
            if (op == null)
            {
                return "000-000";
            }

            return op.OP_CertificateNo;
        }

        /// <summary>
        /// Turns an optional decimal into text. It uses the column precision the template defines
        /// for this field in the named view when that precision is positive, and otherwise two
        /// decimals for metric or one for imperial, going by m_isImperial.
        /// </summary>
        protected string GetFormatted(WCTemplate template, string field, string viewName, decimal? value)
        {
            // A null value gives an empty string before the template is consulted at all.
            if (!value.HasValue)
            {
                return string.Empty;
            }

            // Takes the first view named viewName, then the first column whose bound name equals
            // field. A column bound through a reference is compared by the referenced display
            // property name instead of its own property name. A missing template, view, column or
            // restriction anywhere in the chain yields null.
            int? precision = template?.Views?.FirstOrDefault(view => view.Name == viewName)?.Columns?
                .FirstOrDefault(col => (col.BoundProperty.RefersTo != null ? col.BoundProperty.RefersTo.DisplayPropertyName : col.BoundProperty.PropertyName) == field)?
                .NumericRangeRestriction?.Precision;

            // A null, zero or negative precision skips this branch. For precision 3, a value of
            // 12.3456 gives "12.346" and 2.5 gives "2.500". The current culture decides the
            // decimal separator here and in both fallbacks.
            if (precision is > 0)
            {
                return value.Value.ToString($"f{precision.Value}");
            }
            else if (!m_isImperial)
            {
                // Metric fallback: the custom pattern rounds to two decimals and has no digit
                // before the point, so 12.3456 gives "12.35" and 0.5 gives ".50".
                return $"{value:.00}";
            }
            else
            {
                // Imperial fallback: one decimal with the same pattern style, so 12.3456 gives
                // "12.3" and 0.5 gives ".5".
                return $"{value:.0}";
            }
        }
    }
}
