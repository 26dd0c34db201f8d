/*
 * Builds PACP and LACP export records for standard version 7 from SECINSP inspections and their
 * SECTION. Each mapping override first calls the common creator's version and then overwrites
 * fields with V7 columns. Fields that V7 does not carry are set to null, and their newer
 * counterparts are filled instead. The certificate number is cut to 15 characters. For PACP,
 * coordinates come from the section's from and to nodes, which are looked up through the base
 * GetNode.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v7.Creators
{
    internal class PipelineAssessmentInspectionV7Creator : PipelineAssessmentInspectionCreator
    {
        public PipelineAssessmentInspectionV7Creator(ValvariaModelExport mModel, PublicKeyMapping keyMapping) : base(mModel, keyMapping)
        {
        }

        /// <summary>
        /// The base result is kept for anything not assigned below, so the order matters: base
        /// mapping first, V7 overrides second.
        /// </summary>
        public override PacpInspection MapInspection(SECINSP inspection)
        {
            var result = base.MapInspection(inspection);
            var section = inspection.SECTION;

            // Either lookup may return null. The coordinate blocks below check for it and leave
            // the base values in place.
            var upNode = GetNode(section.OBJ_FromNode_REF);
            var downNode = GetNode(section.OBJ_ToNode_REF);

            result.LiningMethod = section.OBJ_LiningType;
            result.SewerCategory = null; // V7 has no SewerCategory
            result.ReviewedBy = inspection.INS_ReviewedBy;
            result.ReviewerCertificateNumber = inspection.INS_ReviewerCertificateNumber;
            result.InspectionTechnologyUsedCctv = inspection.V_INS_CCTV;
            result.InspectionTechnologyUsedLaser = inspection.V_INS_Laser;
            result.InspectionTechnologyUsedSonar = inspection.V_INS_Sonar;
            result.InspectionTechnologyUsedSidewall = inspection.V_INS_Sidewall;
            result.InspectionTechnologyUsedZoom = inspection.V_INS_Zoom;
            result.InspectionTechnologyUsedOther = inspection.V_INS_Other;
            result.InspectionStatus = inspection.INS_State;
            result.ConsequenceOfFailure = inspection.INS_ConsequenceOfFailure;
            result.CoatingMethod = section.OBJ_CoatingMethod;

            // Legacy fields are cleared and the V7 fields are filled in their place: Date/Time
            // become InspectionDate/InspectionTime, PreCleaning becomes PreCleaning2, and
            // PressureValue becomes PressureValue2.
            result.Date = null;
            result.InspectionDate = inspection.INS_StartDate;
            result.Time = null;
            result.InspectionTime = inspection.INS_StartTime;
            result.PreCleaning2 = inspection.INS_CleanedMethod;
            result.PreCleaning = null;
            result.PressureValue = null; // Old List of values
            result.PressureValue2 = inspection.INS_Pressure;
            result.DateCleaned = inspection.INS_CleanedDate;
            result.SewerUse = null;
            result.YearLaid = null;
            result.LocationCode = section.OBJ_Situation;
            result.Purpose = inspection.INS_Purpose;
            result.Weather = inspection.INS_Weather;
            result.Material = section.OBJ_Material;
            result.Shape = section.OBJ_Shape;
            result.FlowControl = inspection.INS_Drainage;
            // This trims the value the base mapping produced, not a SECINSP column. For example, a
            // 20-character number keeps characters 0–14.
            result.CertificateNumber = result.CertificateNumber.SubstringSafe(0, 15);
            result.PipeUse = section.OBJ_Usage;
            result.VerticalDatum = section.OBJ_VerticalDatum;
            result.MHCoordinateSystem = section.OBJ_Geo_ProcessDescription;

            // Northing takes the Y of the node's WKT shape, Easting takes X, and Elevation takes
            // Z. The upstream end uses the from-node and the downstream end uses the to-node.
            if (upNode != null)
            {
                result.UpNorthing = upNode.V_OBJ_Shape_WKT_Y;
                result.UpEasting = upNode.V_OBJ_Shape_WKT_X;
                result.UpElevation = upNode.V_OBJ_Shape_WKT_Z;
            }

            if (downNode != null)
            {
                result.DownNorthing = downNode.V_OBJ_Shape_WKT_Y;
                result.DownEasting = downNode.V_OBJ_Shape_WKT_X;
                result.DownElevation = downNode.V_OBJ_Shape_WKT_Z;
            }

            return result;
        }

        /// <summary>
        /// The ten spare inspection columns fill the ten custom fields in order, overwriting
        /// whatever the base mapping set.
        /// </summary>
        public override PacpCustomField MapPacpCustomField(SECINSP inspection)
        {
            var result = base.MapPacpCustomField(inspection);

            result.CustomFieldOne = inspection.INS_Spare1;
            result.CustomFieldTwo = inspection.INS_Spare2;
            result.CustomFieldThree = inspection.INS_Spare3;
            result.CustomFieldFour = inspection.INS_Spare4;
            result.CustomFieldFive = inspection.INS_Spare5;
            result.CustomFieldSix = inspection.INS_Spare6;
            result.CustomFieldSeven = inspection.INS_Spare7;
            result.CustomFieldEight = inspection.INS_Spare8;
            result.CustomFieldNine = inspection.INS_Spare9;
            result.CustomFieldTen = inspection.INS_Spare10;

            return result;
        }

        /// <summary>
        /// This uses the same spare-column mapping as the PACP custom fields, applied to the LACP
        /// record.
        /// </summary>
        public override LacpCustomField MapLacpCustomField(SECINSP inspection)
        {
            var result = base.MapLacpCustomField(inspection);

            result.CustomFieldOne = inspection.INS_Spare1;
            result.CustomFieldTwo = inspection.INS_Spare2;
            result.CustomFieldThree = inspection.INS_Spare3;
            result.CustomFieldFour = inspection.INS_Spare4;
            result.CustomFieldFive = inspection.INS_Spare5;
            result.CustomFieldSix = inspection.INS_Spare6;
            result.CustomFieldSeven = inspection.INS_Spare7;
            result.CustomFieldEight = inspection.INS_Spare8;
            result.CustomFieldNine = inspection.INS_Spare9;
            result.CustomFieldTen = inspection.INS_Spare10;

            return result;
        }

        /// <summary>
        /// This mirrors MapInspection for LACP records. Unlike the PACP version, it does not set
        /// lining, coating, shape, flow control, coordinate system or node coordinates, so those
        /// keep their base values.
        /// </summary>
        public override LacpInspection MapLacpInspection(SECINSP inspection)
        {
            var result = base.MapLacpInspection(inspection);

            var section = inspection.SECTION;
            GetNode(section.OBJ_FromNode_REF);
            GetNode(section.OBJ_ToNode_REF);

            result.SewerCategory = null; // V7 has no SewerCategory
            result.ReviewedBy = inspection.INS_ReviewedBy;
            result.ReviewerCertificateNumber = inspection.INS_ReviewerCertificateNumber;
            result.InspectionTechnologyUsedCctv = inspection.V_INS_CCTV;
            result.InspectionTechnologyUsedLaser = inspection.V_INS_Laser;
            result.InspectionTechnologyUsedSonar = inspection.V_INS_Sonar;
            result.InspectionTechnologyUsedSidewall = inspection.V_INS_Sidewall;
            result.InspectionTechnologyUsedZoom = inspection.V_INS_Zoom;
            result.InspectionTechnologyUsedOther = inspection.V_INS_Other;
            result.InspectionStatus = inspection.INS_State;
            result.ConsequenceOfFailure = inspection.INS_ConsequenceOfFailure;

            result.Date = null;
            result.InspectionDate = inspection.INS_StartDate;
            result.Time = null;
            result.InspectionTime = inspection.INS_StartTime;
            result.PreCleaning2 = inspection.INS_CleanedMethod;
            result.PreCleaning = null;
            result.PressureValue = null; // Old List of values
            result.PressureValue2 = inspection.INS_Pressure;
            result.DateCleaned = inspection.INS_CleanedDate;
            result.SewerUse = null;
            result.YearLaid = null;
            result.LocationCode = section.OBJ_Situation;
            result.Purpose = inspection.INS_Purpose;
            result.Weather = inspection.INS_Weather;
            result.Material = section.OBJ_Material;
            // The 15-character cut applies to LACP records as well.
            result.CertificateNumber = result.CertificateNumber.SubstringSafe(0, 15);
            result.PipeUse = section.OBJ_Usage;
            result.VerticalDatum = section.OBJ_VerticalDatum;

            return result;
        }

        /// <summary>
        /// The ratings overrides add nothing for V7 and return the base mapping unchanged.
        /// </summary>
        public override PacpRating MapPacpRaitings(SECSTAT secStat)
        {
            return base.MapPacpRaitings(secStat);
        }

        public override LacpRating MapLacpRaitings(SECSTAT secStat)
        {
            return base.MapLacpRaitings(secStat);
        }
    }
}
