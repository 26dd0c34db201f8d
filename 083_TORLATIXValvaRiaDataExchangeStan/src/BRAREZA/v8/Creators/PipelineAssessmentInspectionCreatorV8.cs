/*
 * Converts stored inspection records into the objects written for version 8 of the exchange
 * format: pipe inspections, lateral inspections, their custom fields, structural and operational
 * ratings, and media entries. Each Map method takes one entity (an inspection, a statistic row or
 * a document) and builds a new export object from its fields and from those of the linked section
 * and nodes. Measurements are formatted through the inspection's template. Inherited helpers
 * resolve nodes, operators, customers and direction labels. The key mapping turns stored integer
 * codes into export keys, and no Map method changes the fields, so calls can come in any order.
 */
using TORLATIX.ValvaRia.CommonBase;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Infrastructure;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.Template.Conversion;
using EvteVik;
using System;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using WcTemplate = TORLATIX.ValvaRia.Template.WCTemplate;
// ReSharper disable UnusedVariable
// ReSharper disable InconsistentNaming

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Creators
{
    /// <summary>
    /// Adds the v8 mapping methods on top of the shared PipelineAssessmentInspectionCreator; the
    /// model and key mapping passed to the base constructor are also kept here for direct use.
    /// </summary>
    internal class PipelineAssessmentInspectionCreatorV8 : PipelineAssessmentInspectionCreator
    {
        /// <summary>
        /// Export model, used here for the job lookup and for finding the parent pipe section of a
        /// lateral.
        /// </summary>
        private ValvariaModelExport m_model;
        /// <summary>
        /// Turns an entity type plus an integer code into the key written to the export; used for
        /// the reverse-setup value.
        /// </summary>
        private readonly PublicKeyMapping m_keyMapping;

        public PipelineAssessmentInspectionCreatorV8(ValvariaModelExport mModel, PublicKeyMapping keyMapping)
            : base(mModel, keyMapping)
        {
            m_model = mModel;
            m_keyMapping = keyMapping;
        }

        /// <summary>
        /// Builds the pipe inspection record from the inspection, its section, and the section's
        /// from (upstream) and to (downstream) nodes. Plain fields are copied as they are, while
        /// sizes, lengths, depths and pressure go through the template formatters; the up and down
        /// point data come from node coordinates when present.
        /// </summary>
        public Pacp8Inspection MapInspection(SECINSP inspection)
        {

            // A null template reference is replaced by Guid.Empty before the catalog lookup, so
            // the lookup always receives a Guid.
            var template = Template.TemplateCatalogProvider.GetWCTemplate(inspection.INS_Template_REF ?? Guid.Empty);

            var section = inspection.SECTION;
            // Either node may be null; every later use of node and node2 guards against that.
            var node = GetNode(section.OBJ_FromNode_REF);
            var node2 = GetNode(section.OBJ_ToNode_REF);

            m_model.Jobs.FirstOrDefault(f => f.JOB_PK == inspection.INS_Job_FK);

            // IsImperial takes INS_IsImperial when it is set; otherwise it is true unless the
            // section unit is exactly "m", so a unit of "ft" and a null unit both give true. The
            // years are taken from the construction and renewal dates and stay null when those
            // dates are null.
            var pr = new Pacp8Inspection
            {
                InspectionId = inspection.INS_PK,
                LiningMethod = section.OBJ_LiningType,
                SurveyedBy = OperatorKey(inspection.INS_Operator_REF),
                Owner = section.OBJ_Ownership,
                Customer = GetCustomerName(inspection.V_INS_Customer),
                DrainageArea = section.OBJ_DrainageArea,
                PoNumber = inspection.INS_ContractNumber,
                PipeSegmentReference = section.OBJ_Key,
                Street = section.OBJ_Street,
                City = section.OBJ_City,
                LocationDetails = section.OBJ_Locality,
                ConsequenceOfFailure = Brareza8DecimalFormatter.FormatToString(section.OBJ_CoF, 3),
                GpsAccuracy = section.OBJ_Geo_PositionAccuracy,

                Direction = DirectionLabel(inspection.INS_InspectionDir),
                Height = GetFormatted(template, "OBJ_Size1", "detail_s", section.OBJ_Size1),
                Width = GetFormatted(template, "OBJ_Size2", "detail_s", section.OBJ_Size2),
                PipeJointLength = section.OBJ_PipeJointLength,
                TotalLength = GetFormatted(template, "OBJ_Length", "detail_s", section.OBJ_Length),
                LengthSurveyed = GetFormatted(template, "INS_InspectedLength", "detail_s_inspection", inspection.INS_InspectedLength),
                YearConstructed = section.OBJ_ConstructionDate?.Year,
                YearRenewed = section.OBJ_RenewDate?.Year,
                MediaLabel = inspection.INS_VideoRef,
                AdditionalInfo = inspection.INS_Memo,
                SheetNumber = inspection.INS_SheetNumber,
                IsImperial = inspection.INS_IsImperial ?? section.OBJ_Unit != "m",
            };
            // The stored reverse-setup integer becomes an export key through the key mapping,
            // indexed by the inspection's runtime type; when it is null the property keeps its
            // default.
            if (inspection.INS_ReverseSetup != null)
                pr.ReverseSetup = m_keyMapping[inspection.GetType(), (int)inspection.INS_ReverseSetup];
            pr.Project = inspection.INS_ProjectNo;
            pr.WorkOrder = inspection.INS_OrderNumber;
            pr.ReviewedBy = inspection.INS_ReviewedBy;
            pr.ReviewerCertificateNumber = inspection.INS_ReviewerCertificateNumber;
            pr.InspectionTechnologyUsedCctv = inspection.V_INS_CCTV;
            pr.InspectionTechnologyUsedLaser = inspection.V_INS_Laser;
            pr.InspectionTechnologyUsedSonar = inspection.V_INS_Sonar;
            pr.InspectionTechnologyUsedSidewall = inspection.V_INS_Sidewall;
            pr.InspectionTechnologyUsedZoom = inspection.V_INS_Zoom;
            pr.InspectionTechnologyUsedOther = inspection.V_INS_Other;
            pr.InspectionStatus = inspection.INS_State;
            pr.CoatingMethod = section.OBJ_CoatingMethod;
            // A missing start date becomes DateTime.MinValue rather than null.
            pr.InspectionDate = inspection.V_INS_DateOfStart ?? DateTime.MinValue;
            // The start time is stored as a DateTime; subtracting DateTime.MinValue yields a
            // TimeSpan that also counts whole days, and a null value gives a zero TimeSpan.
            var time = inspection.V_INS_TimeOfStart == null ? new TimeSpan() : (inspection.V_INS_TimeOfStart - DateTime.MinValue) ?? new TimeSpan();
            // Only hours, minutes and seconds are kept, which drops the day count and any
            // fraction: a stored time of day of 14:05:30.250 becomes 14:05:30.
            pr.InspectionTime = new TimeSpan(time.Hours, time.Minutes, time.Seconds);
            pr.PreCleaning = inspection.INS_CleanedMethod;
            // Pressure is formatted using the template's INS_Pressure entry in the
            // detail_s_inspection group, the same group used for the inspected length.
            pr.PressureValue = Brareza8DecimalFormatter.Format(inspection.INS_Pressure, template, "detail_s_inspection", "INS_Pressure");
            pr.DateCleaned = inspection.INS_CleanedDate;
            pr.LocationCode = section.OBJ_Situation;
            pr.Purpose = inspection.INS_Purpose;
            pr.Weather = inspection.INS_Weather;
            pr.Material = section.OBJ_Material;
            pr.Shape = section.OBJ_Shape;
            pr.FlowControl = inspection.INS_Drainage;
            // The operator reference is used twice: OperatorKey supplies SurveyedBy and OperatorNr
            // supplies the certificate number.
            pr.CertificateNumber = OperatorNr(inspection.INS_Operator_REF);
            pr.PipeUse = section.OBJ_Usage;
            pr.VerticalDatum = section.OBJ_VerticalDatum;
            // The manhole coordinate system is taken from the section's geo process description.
            pr.MHCoordinateSystem = section.OBJ_Geo_ProcessDescription;

            // Because && binds tighter than ||, this is true when X and Y are both present, or
            // when Z is present; a null node makes every term null, so the result is false.
            var hasGeoDetails = node?.V_OBJ_Shape_WKT_X != null && node?.V_OBJ_Shape_WKT_Y != null || node?.V_OBJ_Shape_WKT_Z != null;
            // Without node coordinates, SetUpPointFromMetadata is called with the section instead.
            if (!hasGeoDetails)
                pr.SetUpPointFromMetadata(section);
            // Depths and offsets come from the section's from-side fields, while rim-to-grade
            // comes from the node itself.
            if (node != null)
            {
                pr.UpstreamMh = node.OBJ_Key;
                pr.UpRimToInvert = GetFormatted(template, "OBJ_FromNodeDepth", "detail_s", section.OBJ_FromNodeDepth);
                pr.UpGradeToInvert = GetFormatted(template, "OBJ_FromOffset", "detail_s", section.OBJ_FromOffset);
                pr.UpRimToGrade = GetFormatted(template, "OBJ_RimToGrade", "detail_s", node.OBJ_RimToGrade);
                // Coordinates are written with the invariant culture, so the decimal separator is
                // always a period; northing takes Y and easting takes X.
                if (hasGeoDetails)
                {
                    pr.UpNorthing = node.V_OBJ_Shape_WKT_Y?.ToString(CultureInfo.InvariantCulture);
                    pr.UpEasting = node.V_OBJ_Shape_WKT_X?.ToString(CultureInfo.InvariantCulture);
                    pr.UpElevation = node.V_OBJ_Shape_WKT_Z?.ToString(CultureInfo.InvariantCulture);
                }
            }
            // The same test is repeated for the downstream node, reusing the variable; the
            // section's to-side fields and node2 take the place of the from-side ones.
            hasGeoDetails = node2?.V_OBJ_Shape_WKT_X != null && node2?.V_OBJ_Shape_WKT_Y != null || node2?.V_OBJ_Shape_WKT_Z != null;
            if (!hasGeoDetails)
                pr.SetDownPointFromMetadata(section);
            if (node2 != null)
            {
                pr.DownstreamMh = node2.OBJ_Key;
                pr.DownRimToInvert = GetFormatted(template, "OBJ_ToNodeDepth", "detail_s", section.OBJ_ToNodeDepth);
                pr.DownGradeToInvert = GetFormatted(template, "OBJ_ToOffset", "detail_s", section.OBJ_ToOffset);
                pr.DownRimToGrade = GetFormatted(template, "OBJ_RimToGrade", "detail_s", node2.OBJ_RimToGrade);
                if (hasGeoDetails)
                {
                    pr.DownNorthing = node2.V_OBJ_Shape_WKT_Y?.ToString(CultureInfo.InvariantCulture);
                    pr.DownEasting = node2.V_OBJ_Shape_WKT_X?.ToString(CultureInfo.InvariantCulture);
                    pr.DownElevation = node2.V_OBJ_Shape_WKT_Z?.ToString(CultureInfo.InvariantCulture);
                }
            }
            return pr;
        }

        /// <summary>
        /// Builds the custom-field row for a pipe inspection. CustomId and InspectionId both take
        /// the inspection key, which gives one row per inspection, and the ten spare fields are
        /// copied in order.
        /// </summary>
        public CustomFieldV8 MapPacpCustomField(SECINSP inspection)
        {
            return new CustomFieldV8
            {
                CustomId = inspection.INS_PK,
                InspectionId = inspection.INS_PK,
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
        /// Same mapping as for pipe inspections, used for lateral inspections.
        /// </summary>
        public CustomFieldV8 MapLacpCustomField(SECINSP inspection)
        {
            return new CustomFieldV8
            {
                CustomId = inspection.INS_PK,
                InspectionId = inspection.INS_PK,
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
        /// Builds the lateral inspection record. Unlike the pipe mapping, it reads only the from
        /// node, takes the upstream and downstream names from the section's connection point names,
        /// and links the lateral to its parent pipe section.
        /// </summary>
        public Lacp8Inspection MapLacpInspection(SECINSP inspection)
        {
            var templateCatalog = TemplateCatalogProvider.Instance;
            // The template is fetched through the catalog instance with a second null argument; as
            // in the pipe mapping, a null reference becomes Guid.Empty.
            var template = templateCatalog.GetWCTemplate(inspection.INS_Template_REF ?? Guid.Empty, null);

            var section = inspection.SECTION;
            var node = GetNode(section.OBJ_FromNode_REF);

            var lacp = new Lacp8Inspection();
            SECTION pipeSection = null;
            // The model's sections are searched for the parent only when the lateral has a section
            // reference; FirstOrDefault leaves pipeSection null when no section matches.
            if (section.OBJ_Section_REF != null)
            {
                pipeSection = m_model.Sections.FirstOrDefault(t => t.OBJ_PK == section.OBJ_Section_REF);

            }
            // The pipe segment reference prefers the parent section's key and falls back to this
            // section's number when there is no parent or its key is null.
            var sectionKey = pipeSection?.OBJ_Key ?? section.OBJ_Number;
            lacp.InspectionId = inspection.INS_PK;
            // PacpInspectionId takes the section's primary key here, not an inspection key.
            lacp.PacpInspectionId = section.OBJ_PK;
            lacp.IsImperial = inspection.INS_IsImperial ?? section.OBJ_Unit != "m";
            lacp.ReviewedBy = inspection.INS_ReviewedBy;
            lacp.ReviewerCertificateNumber = inspection.INS_ReviewerCertificateNumber;
            lacp.InspectionTechnologyUsedCctv = inspection.V_INS_CCTV;
            lacp.InspectionTechnologyUsedLaser = inspection.V_INS_Laser;
            lacp.InspectionTechnologyUsedSonar = inspection.V_INS_Sonar;
            lacp.InspectionTechnologyUsedSidewall =inspection.V_INS_Sidewall;
            lacp.InspectionTechnologyUsedZoom = inspection.V_INS_Zoom;
            lacp.InspectionTechnologyUsedOther = inspection.V_INS_Other;
            lacp.InspectionStatus = inspection.INS_State;
            lacp.ConsequenceOfFailure = Brareza8DecimalFormatter.FormatToString(section.OBJ_CoF, 3);
            lacp.InspectionDate = inspection.V_INS_DateOfStart ?? DateTime.MinValue;
            // Start date and time follow the same rules as in the pipe mapping: the date falls
            // back to MinValue, and only hours, minutes and seconds are kept.
            var stime = inspection.V_INS_TimeOfStart == null ? new TimeSpan() : (inspection.V_INS_TimeOfStart - DateTime.MinValue) ?? new TimeSpan();
            lacp.InspectionTime = new TimeSpan(stime.Hours, stime.Minutes, stime.Seconds);
            lacp.PreCleaning = inspection.INS_CleanedMethod;
            lacp.DateCleaned = inspection.INS_CleanedDate;
            lacp.PressureValue = Brareza8DecimalFormatter.Format(inspection.INS_Pressure, template, "detail_s_inspection", "INS_Pressure");
            lacp.LocationCode = section.OBJ_Situation;
            lacp.PurposeOfSurvey = inspection.INS_Purpose;
            lacp.Weather = inspection.INS_Weather;
            lacp.Material = section.OBJ_Material;
            // The ?. skips SubstringSafe when OperatorNr returns null; otherwise the number is
            // passed through SubstringSafe(0,15).
            lacp.CertificateNumber = OperatorNr(inspection.INS_Operator_REF)?.SubstringSafe(0,15);
            lacp.PipeUse = section.OBJ_Usage;
            lacp.VerticalDatum = section.OBJ_VerticalDatum;
            lacp.SurveyedBy = OperatorKey(inspection.INS_Operator_REF);
            lacp.Owner = section.OBJ_Ownership;
            lacp.Customer = GetCustomerName(inspection.V_INS_Customer);
            lacp.DrainageArea = section.OBJ_DrainageArea;
            lacp.PoNumber = inspection.INS_ContractNumber;
            lacp.LateralSegmentReference = section.OBJ_Key;
            lacp.PipeSegmentReference = sectionKey;
            lacp.Street = section.OBJ_Street;
            lacp.City = section.OBJ_City;
            lacp.LocationDetails = section.OBJ_Locality;
            lacp.Direction = DirectionLabel(inspection.INS_InspectionDir);
            lacp.Size = GetFormatted(template, "OBJ_Size1", "detail_s", section.OBJ_Size1);
            lacp.LiningMethod = section.OBJ_LiningType;
            lacp.TotalLength = GetFormatted(template, "OBJ_Length", "detail_s", section.OBJ_Length);
            lacp.LengthSurveyed = GetFormatted(template, "INS_InspectedLength", "detail_s_inspection", inspection.INS_InspectedLength);
            // Years are written as four-digit strings here, so a construction date in the year
            // 1987 gives "1987", and a null date gives an empty string.
            lacp.YearRenewed = section.OBJ_RenewDate?.ToString("yyyy") ?? string.Empty;
            lacp.YearConstructed = section.OBJ_ConstructionDate?.ToString("yyyy") ?? string.Empty;
            lacp.MediaLabel = inspection.INS_VideoRef;
            lacp.AdditionalInfo = inspection.INS_Memo;
            lacp.SheetNumber = inspection.INS_SheetNumber;
            // Rim-to-invert, property line and tap location are formatted from detail_s template
            // entries named after their section fields.
            lacp.RimInvert = Brareza8DecimalFormatter.Format(section.OBJ_CleanOutRimInvert, template, "detail_s", "OBJ_CleanOutRimInvert");
            lacp.StartManhole = inspection.INS_StartManhole;
            lacp.PropertyLine = Brareza8DecimalFormatter.Format(section.OBJ_PropertyLine, template, "detail_s", "OBJ_PropertyLine");
            lacp.TapLocation = Brareza8DecimalFormatter.Format(section.OBJ_TapLocation, template, "detail_s", "OBJ_TapLocation");
            lacp.UpstreamMh = section.OBJ_FromConnectionPointName;
            lacp.DownstreamMh = section.OBJ_ToConnectionPointName;
            if (inspection.INS_ReverseSetup != null)
                lacp.ReverseSetup = m_keyMapping[inspection.GetType(), (int)inspection.INS_ReverseSetup];
            // Uses the same coordinate test as the pipe's upstream node, that is X and Y together
            // or Z alone; otherwise SetAccessPointFromMetadata is called with the section.
            var hasGeoDetails = node?.V_OBJ_Shape_WKT_X != null && node?.V_OBJ_Shape_WKT_Y != null || node?.V_OBJ_Shape_WKT_Z != null;
            if (!hasGeoDetails)
                lacp.SetAccessPointFromMetadata(section);
            // AccessPoint and the node-based coordinate system and accuracy are set only when the
            // from node exists.
            if (node != null)
            {
                lacp.AccessPoint = node.OBJ_Key;
                if(hasGeoDetails)
                {
                    lacp.AccessPointNorthing = node.V_OBJ_Shape_WKT_Y?.ToString(CultureInfo.InvariantCulture);
                    lacp.AccessPointEasting = node.V_OBJ_Shape_WKT_X?.ToString(CultureInfo.InvariantCulture);
                    lacp.AccessPointElevation = node.V_OBJ_Shape_WKT_Z?.ToString(CultureInfo.InvariantCulture);
                }
                lacp.CoordinateSystem = node.OBJ_Geo_ProcessDescription;
                lacp.GpsAccuracy = node.OBJ_Geo_PositionAccuracy;
            }
            lacp.Project = inspection.INS_ProjectNo;
            lacp.WorkOrder = inspection.INS_OrderNumber;

            // When the node gave nothing, or there is no node, the section's values fill in; a
            // blank or whitespace value counts as missing.
            if(string.IsNullOrWhiteSpace(lacp.CoordinateSystem))
                 lacp.CoordinateSystem = section.OBJ_Geo_ProcessDescription;
            if(string.IsNullOrWhiteSpace(lacp.GpsAccuracy))
                lacp.GpsAccuracy = section.OBJ_Geo_PositionAccuracy;

            return lacp;
        }

        /// <summary>
        /// Builds a pipe rating from one statistic row. Type "STR" fills the structural fields, and
        /// "OPE" fills the operational ones plus likelihood of failure and risk. Both cases set the
        /// shared overall and quick ratings. Any other type returns an empty rating with default
        /// values. Null numbers become 0 and null quick scores become an empty string.
        /// </summary>
        public Pacp8Rating MapPacpRaitings(SECSTAT secStat)
        {
            var rating = new Pacp8Rating();
            switch (secStat.STA_Type)
            {
                case "STR":
                    rating = new Pacp8Rating
                    {
                        RatingId = secStat.STA_PK,
                        InspectionId = secStat.SECINSP.INS_PK,
                        StGradeScore1 = secStat.STA_GradeScore1 ?? 0,
                        StGradeScore2 = secStat.STA_GradeScore2 ?? 0,
                        StGradeScore3 = secStat.STA_GradeScore3 ?? 0,
                        StGradeScore4 = secStat.STA_GradeScore4 ?? 0,
                        StGradeScore5 = secStat.STA_GradeScore5 ?? 0,
                        StPipeRating = secStat.STA_TotalScore ?? 0,
                        OverallPipeRating = secStat.STA_PeakScore ?? 0,
                        StQuickRating = secStat.STA_QuickScore ?? string.Empty,
                        PacpQuickRating = secStat.STA_FinalQuickScore ?? string.Empty,
                        StPipeRatingsIndex = secStat.STA_MeanScore ?? 0,
                        OverallPipeRatingsIndex = secStat.STA_HighestGrade ?? 0
                    };
                    break;
                case "OPE":
                    rating = new Pacp8Rating
                    {
                        RatingId = secStat.STA_PK,
                        InspectionId = secStat.SECINSP.INS_PK,
                        OmGradeScore1 = secStat.STA_GradeScore1 ?? 0,
                        OmGradeScore2 = secStat.STA_GradeScore2 ?? 0,
                        OmGradeScore3 = secStat.STA_GradeScore3 ?? 0,
                        OmGradeScore4 = secStat.STA_GradeScore4 ?? 0,
                        OmGradeScore5 = secStat.STA_GradeScore5 ?? 0,
                        OmPipeRating = secStat.STA_TotalScore ?? 0,
                        OverallPipeRating = secStat.STA_PeakScore ?? 0,
                        OmQuickRating = secStat.STA_QuickScore ?? string.Empty,
                        PacpQuickRating = secStat.STA_FinalQuickScore ?? string.Empty,
                        OmPipeRatingsIndex = secStat.STA_MeanScore ?? 0,
                        OverallPipeRatingsIndex = secStat.STA_HighestGrade ?? 0,
                        LoFPacp = secStat.STA_LoF ?? 0,
                        Risk = secStat.V_STA_Risk ?? null
                    };
                    break;
            }
            return rating;
        }

        /// <summary>
        /// Lateral counterpart of the rating mapping; here both the STR and the OPE case also carry
        /// likelihood of failure and risk, and an unknown type again gives an empty rating.
        /// </summary>
        public Lacp8Rating MapLacpRaitings(SECSTAT secStat)
        {
            var rating = new Lacp8Rating();
            switch (secStat.STA_Type)
            {
                case "STR":
                    rating = new Lacp8Rating
                    {
                        RatingId = secStat.STA_PK,
                        InspectionId = secStat.SECINSP.INS_PK,
                        StGradeScore1 = secStat.STA_GradeScore1 ?? 0,
                        StGradeScore2 = secStat.STA_GradeScore2 ?? 0,
                        StGradeScore3 = secStat.STA_GradeScore3 ?? 0,
                        StGradeScore4 = secStat.STA_GradeScore4 ?? 0,
                        StGradeScore5 = secStat.STA_GradeScore5 ?? 0,
                        StPipeRating = secStat.STA_TotalScore ?? 0,
                        OverallPipeRating = secStat.STA_PeakScore ?? 0,
                        StQuickRating = secStat.STA_QuickScore ?? string.Empty,
                        LacpQuickRating = secStat.STA_FinalQuickScore ?? string.Empty,
                        StPipeRatingsIndex = secStat.STA_MeanScore ?? 0,
                        OverallPipeRatingsIndex = secStat.STA_HighestGrade ?? 0,
                        LoFLacp = secStat.STA_LoF ?? 0,
                        Risk = secStat.V_STA_Risk ?? null
                    };
                    break;
                case "OPE":
                    rating = new Lacp8Rating
                    {
                        RatingId = secStat.STA_PK,
                        InspectionId = secStat.SECINSP.INS_PK,
                        OmGradeScore1 = secStat.STA_GradeScore1 ?? 0,
                        OmGradeScore2 = secStat.STA_GradeScore2 ?? 0,
                        OmGradeScore3 = secStat.STA_GradeScore3 ?? 0,
                        OmGradeScore4 = secStat.STA_GradeScore4 ?? 0,
                        OmGradeScore5 = secStat.STA_GradeScore5 ?? 0,
                        OmPipeRating = secStat.STA_TotalScore ?? 0,
                        OverallPipeRating = secStat.STA_PeakScore ?? 0,
                        OmQuickRating = secStat.STA_QuickScore ?? string.Empty,
                        LacpQuickRating = secStat.STA_FinalQuickScore ?? string.Empty,
                        OmPipeRatingsIndex = secStat.STA_MeanScore ?? 0,
                        OverallPipeRatingsIndex = secStat.STA_HighestGrade ?? 0,
                        LoFLacp = secStat.STA_LoF ?? 0,
                        Risk = secStat.V_STA_Risk ?? null
                    };
                    break;
            }
            return rating;
        }

        /// <summary>
        /// Links a document to its inspection. A document without a record reference gets
        /// Guid.Empty as its inspection id, and every entry gets the fixed location
        /// InspectionMedia.
        /// </summary>
        public PacpInspectionMedia MapInspectionMedia(DOCU doc)
        {
            return new PacpInspectionMedia
            {
                InspectionId = doc.DOC_Record_REF ?? Guid.Empty,
                MediaId = doc.DOC_PK,
                FileName = doc.DOC_FileName,
                FileLocation = "InspectionMedia"
            };
        }

        /// <summary>
        /// Identical mapping for lateral inspections, returning the same media type.
        /// </summary>
        public PacpInspectionMedia MapLacpInspectionMedia(DOCU doc)
        {
            return new PacpInspectionMedia
            {
                InspectionId = doc.DOC_Record_REF ?? Guid.Empty,
                MediaId = doc.DOC_PK,
                FileName = doc.DOC_FileName,
                FileLocation = "InspectionMedia"
            };
        }
    }
}
