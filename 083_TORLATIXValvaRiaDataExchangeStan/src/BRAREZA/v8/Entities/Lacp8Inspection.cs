/*
 * Holds the header data of one inspection: surveyor and reviewer, job references, date and
 * conditions, technology flags, location and pipe details, access point coordinates and manhole
 * names. Condition, media and custom field rows also carry an InspectionID Guid. The date and five
 * of the six technology flags are non-nullable, so they always hold a value, DateTime.MinValue or
 * false when never set. Optional values use nullable types or strings.
 */
using System;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Entities
{
    public class Lacp8Inspection
    {
        [PacpName("InspectionID")]
        public Guid InspectionId { get; set; }
        /// <summary>
        /// PacpInspectionId is optional and separate from InspectionId; nothing in this class ties
        /// the two together.
        /// </summary>
        [PacpName("PACPInspectionID")]
        public Guid? PacpInspectionId { get; set; }
        [PacpName("Surveyed_By")]
        public string SurveyedBy { get; set; }
        [PacpName("Certificate_Number")]
        public string CertificateNumber { get; set; }
        [PacpName("Reviewed_by")]
        public string ReviewedBy { get; set; }
        [PacpName("Reviewer_Certificate_Number")]
        public string ReviewerCertificateNumber { get; set; }
        public string Owner { get; set; }
        public string Customer { get; set; }
        [PacpName("PO_Number")]
        public string PoNumber { get; set; }
        [PacpName("Work_Order_Number")]
        public string WorkOrder { get; set; }
        [PacpName("Media_Label")]
        public string MediaLabel { get; set; }
        public string Project { get; set; }
        /// <summary>
        /// Date and time are split: the date is a non-nullable DateTime and the time a nullable
        /// TimeSpan, so a missing time stays null while an unset date becomes DateTime.MinValue.
        /// </summary>
        [PacpName("Inspection_Date")]
        public DateTime InspectionDate { get; set; }
        [PacpName("Inspection_Time")]
        public TimeSpan? InspectionTime { get; set; }
        [PacpName("Sheet_Number")]
        public int? SheetNumber { get; set; }
        public string Weather { get; set; }
        [PacpName("PreCleaning")]
        public string PreCleaning { get; set; }
        [PacpName("Date_Cleaned")]
        public DateTime? DateCleaned { get; set; }
        [PacpName("Purpose_of_Survey")]
        public string PurposeOfSurvey { get; set; }
        public string Direction { get; set; }
        [PacpName("Inspection_Technology_Used_CCTV")]
        public bool InspectionTechnologyUsedCctv { get; set; }
        [PacpName("Inspection_Technology_Used_Laser")]
        public bool InspectionTechnologyUsedLaser { get; set; }
        [PacpName("Inspection_Technology_Used_Sonar")]
        public bool InspectionTechnologyUsedSonar { get; set; }
        /// <summary>
        /// Sidewall is the only nullable technology flag, so only it can be left unknown rather
        /// than false.
        /// </summary>
        [PacpName("Inspection_Technology_Used_Sidewall")]
        public bool? InspectionTechnologyUsedSidewall { get; set; }
        [PacpName("Inspection_Technology_Used_Zoom")]
        public bool InspectionTechnologyUsedZoom { get; set; }
        [PacpName("Inspection_Technology_Used_Other")]
        public bool InspectionTechnologyUsedOther { get; set; }
        [PacpName("Inspection_Status")]
        public string InspectionStatus { get; set; }
        [PacpName("Consequence_Of_Failure")]
        public string ConsequenceOfFailure { get; set; }
        [PacpName("Pressure_Value")]
        public decimal? PressureValue { get; set; }
        [PacpName("Drainage_Area")]
        public string DrainageArea { get; set; }
        [PacpName("Pipe_Segment_Reference")]
        public string PipeSegmentReference { get; set; }
        [PacpName("Lateral_Segment_Reference")]
        public string LateralSegmentReference { get; set; }
        
        /// <summary>
        /// Street has an internal setter, so only code in the same assembly can assign it, unlike
        /// City and the other properties.
        /// </summary>
        public string Street { get; internal set; }
        public string City { get; set; }
        [PacpName("Location_Code")]
        public string LocationCode { get; set; }
        [PacpName("Location_Details")]
        public string LocationDetails { get; set; }
        [PacpName("Pipe_Use")]
        public string PipeUse { get; set; }
        public string Size { get; set; }
        public string Material { get; set; }
        [PacpName("Lining_Method")]
        public string LiningMethod { get; set; }
        /// <summary>
        /// Lengths and years are strings, while PropertyLine, TapLocation and RimInvert are
        /// nullable decimals, so only those three are numeric here.
        /// </summary>
        [PacpName("Total_Length")]
        public string TotalLength { get; set; }
        [PacpName("Length_Surveyed")]
        public string LengthSurveyed { get; set; }
        [PacpName("Year_Constructed")]
        public string YearConstructed { get; set; }
        [PacpName("Year_Renewed")]
        public string YearRenewed { get; set; }
        [PacpName("Property_Line")]
        public decimal? PropertyLine { get; set; }
        [PacpName("Access_Point")]
        public string AccessPoint { get; set; }
        [PacpName("Tap_Location")]
        public decimal? TapLocation { get; set; }
        [PacpName("Rim_Invert")]
        public decimal? RimInvert { get; set; }
        /// <summary>
        /// Northing, easting and elevation are kept as strings, so their format is not checked by
        /// this class.
        /// </summary>
        [PacpName("Access_Point_Northing")]
        public string AccessPointNorthing { get; set; }
        [PacpName("Access_Point_Easting")]
        public string AccessPointEasting { get; set; }
        [PacpName("Access_Point_Elevation")]
        public string AccessPointElevation { get; set; }
        [PacpName("Coordinate_System")]
        public string CoordinateSystem { get; set; }
        [PacpName("Vertical_Datum")]
        public string VerticalDatum { get; set; }
        [PacpName("GPS_Accuracy")]
        public string GpsAccuracy { get; set; }
        [PacpName("Downstream_MH")]
        public string DownstreamMh { get; set; }
        [PacpName("Upstream_MH")]
        public string UpstreamMh { get; set; }
        [PacpName("StartManhole")]
        public string StartManhole { get; set; }
        [PacpName("Additional_Info")]
        public string AdditionalInfo { get; set; }
        /// <summary>
        /// IsImperial has no PacpName attribute and is non-nullable, so it is false when never set.
        /// </summary>
        public bool IsImperial { get; set; }
        /// <summary>
        /// ReverseSetup is a nullable Guid, so it holds an identifier or null rather than a true or
        /// false value.
        /// </summary>
        [PacpName("Reverse_Setup")]
        public Guid? ReverseSetup { get; set; }
    }
}
