/*
 * Holds the header data of one inspection as a flat set of mutable properties; most are tagged
 * with a PacpName string and several are left untagged. PACP keeps these in its LacpInspections
 * list, alongside condition, media, custom field and rating lists whose entries carry an
 * InspectionID value of their own. Some facts appear twice in different forms, such as a string
 * Date beside a DateTime InspectionDate, so a maintainer must choose which member to read or fill.
 * No logic or validation runs here.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities
{
    using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
    using System;

    public class LacpInspection
    {
        [PacpName("Inspection_Status")]
        public string InspectionStatus { get; set; }

        [PacpName("Reviewed_by")]
        public string ReviewedBy { get; set; }

        /// <summary>
        /// InspectionId and PacpInspectionId are both plain int, so either one reads as 0 when
        /// never set, and nothing here ties one to the other.
        /// </summary>
        [PacpName("InspectionID")]
        public int InspectionId { get; set; }

        [PacpName("PACPInspectionID")]
        public int PacpInspectionId { get; set; }

        [PacpName("Drainage_Area")]
        public string DrainageArea { get; set; }

        [PacpName("PO_Number")]
        public string PoNumber { get; set; }

        [PacpName("Pipe_Segment_Reference")]
        public string PipeSegmentReference { get; set; }

        [PacpName("Lateral_Segment_Reference")]
        public string LateralSegmentReference { get; set; }

        [PacpName("Location_Details")]
        public string LocationDetails { get; set; }

        [PacpName("Upstream_MH")]
        public string UpstreamMh { get; set; }

        /// <summary>
        /// This is a nullable decimal, so an absent value stays null rather than 0.
        /// </summary>
        [PacpName("Rim_Invert")]
        public decimal? RimInvert { get; set; }

        [PacpName("Downstream_MH")]
        public string DownstreamMh { get; set; }

        [PacpName("Sewer_Use")]
        public string SewerUse { get; set; }

        [PacpName("Lining_Method")]
        public string LiningMethod { get; set; }

        [PacpName("Length_Surveyed")]
        public string LengthSurveyed { get; set; }

        [PacpName("Surveyed_By")]
        public string SurveyedBy { get; set; }

        [PacpName("Certificate_Number")]
        public string CertificateNumber { get; set; }

        public string Owner { get; set; }

        public string Customer { get; set; }

        /// <summary>
        /// Date and Time are untagged strings that sit beside the nullable DateTime properties
        /// InspectionDate and InspectionTime. Nothing here copies a value from one form to the
        /// other.
        /// </summary>
        public string Date { get; set; }

        [PacpName("Inspection_Date")]
        public DateTime? InspectionDate { get; set; }

        [PacpName("Inspection_Time")]
        public DateTime? InspectionTime { get; set; }

        public string Time { get; set; }

        /// <summary>
        /// The setter is internal, so only code in this assembly can assign Street; outside callers
        /// can only read it.
        /// </summary>
        public string Street { get; internal set; }

        public string City { get; set; }

        public string Direction { get; set; }

        public string Size { get; set; }

        public string Material { get; set; }

        [PacpName("Total_Length")]
        public string TotalLength { get; set; }

        [PacpName("Year_Laid")]
        public string YearLaid { get; set; }

        [PacpName("Year_Renewed")]
        public string YearRenewed { get; set; }

        [PacpName("Year_Constructed")]
        public string YearConstructed { get; set; }

        [PacpName("Media_Label")]
        public string MediaLabel { get; set; }

        public string Purpose { get; set; }

        [PacpName("Sewer_Category")]
        public string SewerCategory { get; set; }

        /// <summary>
        /// Two string properties carry the tags Pre-Cleaning (with a hyphen) and PreCleaning
        /// (without). They are separate values, and nothing here merges them.
        /// </summary>
        [PacpName("Pre-Cleaning")]
        public string PreCleaning { get; set; }

        [PacpName("PreCleaning")]
        public string PreCleaning2 { get; set; }

        [PacpName("Date_Cleaned")]
        public DateTime? DateCleaned { get; set; }

        public string Weather { get; set; }

        [PacpName("Location_Code")]
        public string LocationCode { get; set; }

        [PacpName("Additional_Info")]
        public string AdditionalInfo { get; set; }

        [PacpName("Reverse_Setup")]
        public int? ReverseSetup { get; set; }

        [PacpName("Sheet_Number")]
        public int? SheetNumber { get; set; }

        /// <summary>
        /// This is a plain bool with no PacpName tag, so it is false until set and an inspection
        /// reads as not imperial by default.
        /// </summary>
        public bool IsImperial { get; set; }

        /// <summary>
        /// PressureValue is an untagged string, while PressureValue2 is the decimal? tagged
        /// Pressure_Value, so setting one does not change the other.
        /// </summary>
        public string PressureValue { get; set; }

        [PacpName("Pressure_Value")]
        public decimal? PressureValue2 { get; set; }

        public string WorkOrder { get; set; }

        public string Project { get; set; }

        [PacpName("Coordinate_System")]
        public string CoordinateSystem { get; set; }

        public decimal? Elevation { get; set; }

        public decimal? Easting { get; set; }

        public decimal? Northing { get; set; }

        [PacpName("GPS_Accuracy")]
        public string GpsAccuracy { get; set; }

        [PacpName("Reviewer_Certificate_Number")]
        public string ReviewerCertificateNumber { get; set; }

        /// <summary>
        /// The six technology flags are nullable, so each has three states: true, false, or null
        /// when not recorded.
        /// </summary>
        [PacpName("Inspection_Technology_Used_CCTV")]
        public bool? InspectionTechnologyUsedCctv { get; set; }

        [PacpName("Inspection_Technology_Used_Laser")]
        public bool? InspectionTechnologyUsedLaser { get; set; }

        [PacpName("Inspection_Technology_Used_Sonar")]
        public bool? InspectionTechnologyUsedSonar { get; set; }

        [PacpName("Inspection_Technology_Used_Sidewall")]
        public bool? InspectionTechnologyUsedSidewall { get; set; }

        [PacpName("Inspection_Technology_Used_Zoom")]
        public bool? InspectionTechnologyUsedZoom { get; set; }

        [PacpName("Inspection_Technology_Used_Other")]
        public bool? InspectionTechnologyUsedOther { get; set; }

        [PacpName("Consequence_Of_Failure")]
        public string ConsequenceOfFailure { get; set; }

        /// <summary>
        /// The access point coordinates are nullable decimals, like the untagged Elevation, Easting
        /// and Northing above, so each one can be absent on its own.
        /// </summary>
        [PacpName("Access_Point_Northing")]
        public decimal? AccessPointNorthing { get; set; }

        [PacpName("Access_Point_Easting")]
        public decimal? AccessPointEasting { get; set; }

        [PacpName("Access_Point_Elevation")]
        public decimal? AccessPointElevation { get; set; }

        [PacpName("Pipe_Use")]
        public string PipeUse { get; set; }

        [PacpName("StartManhole")]
        public string StartManhole { get; set; }

        [PacpName("Property_Line")]
        public decimal? PropertyLine { get; set; }

        [PacpName("Access_Point")]
        public string AccessPoint { get; set; }

        [PacpName("Tap_Location")]
        public decimal? TapLocation { get; set; }

        [PacpName("Vertical_Datum")]
        public string VerticalDatum { get; set; }
    }
}
