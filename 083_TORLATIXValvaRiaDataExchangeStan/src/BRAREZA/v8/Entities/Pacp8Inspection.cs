/*
 * Describes one PACP inspection header keyed by InspectionId, the same id that Pacp8Conditions
 * rows carry. Most physical measurements, such as sizes, lengths, rim and grade depths, northings,
 * eastings and elevations, are strings. This class therefore does no parsing or unit conversion,
 * and IsImperial is its only unit marker. Values that must always exist use non-nullable types:
 * InspectionId, InspectionDate, the six technology flags and IsImperial. Optional numbers and
 * dates are nullable. Most properties carry a PacpName label, while Owner, Customer, Project,
 * Weather, Direction, Street, City, Height, Width, Shape, Material and IsImperial have none.
 */
using System;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Entities
{
    public class Pacp8Inspection
    {
        /// <summary>
        /// InspectionId is a non-nullable Guid, so an inspection always carries an id value, even
        /// if one was never assigned.
        /// </summary>
        [PacpName("InspectionID")]
        public  Guid InspectionId { get; set; }

        /// <summary>
        /// The surveyor and reviewer each have a name and a certificate number as separate strings.
        /// </summary>
        [PacpName("Surveyed_by")]
        public  string SurveyedBy { get; set; }

        [PacpName("Certificate_Number")]
        public string CertificateNumber { get; set; }

        [PacpName("Reviewed_By")]
        public string ReviewedBy { get; set; }

        [PacpName("Reviewer_Certificate_Number")]
        public string ReviewerCertificateNumber { get; set; }

        public string Owner { get; set; }
        public string Customer { get; set; }

        [PacpName("PO_Number")]
        public string PoNumber { get; set; }

        /// <summary>
        /// The label says Work_Order_Number while the property is WorkOrder; the names are matched
        /// by the attribute, not the property name.
        /// </summary>
        [PacpName("Work_Order_Number")]
        public string WorkOrder { get; set; }

        [PacpName("Media_Label")]
        public string MediaLabel { get; set; }

        public  string Project { get; set; }

        /// <summary>
        /// InspectionDate is a non-nullable DateTime, so a missing date holds the type's default
        /// value rather than null, unlike InspectionTime and DateCleaned.
        /// </summary>
        [PacpName("Inspection_Date")]
        public DateTime InspectionDate { get; set; }

        /// <summary>
        /// The time of day is stored apart from InspectionDate as a nullable TimeSpan.
        /// </summary>
        [PacpName("Inspection_Time")]
        public TimeSpan? InspectionTime { get; set; }

        [PacpName("Sheet_Number")]
        public int? SheetNumber { get; set; }
		public string Weather { get; set; }

        [PacpName("PreCleaning")]
        public string PreCleaning { get; set; }

        [PacpName("Date_Cleaned")]
        public DateTime? DateCleaned { get; set; }

        [PacpName("Flow_Control")]
        public string FlowControl { get; set; }

        /// <summary>
        /// Purpose is labelled Purpose_of_Survey, while Direction beside it has no label.
        /// </summary>
        [PacpName("Purpose_of_Survey")]
        public  string Purpose { get; set; }
        public   string Direction { get; set; }

        /// <summary>
        /// The six technology flags are plain bools, so any flag not set reads false and none can
        /// be null.
        /// </summary>
        [PacpName("Inspection_Technology_Used_CCTV")]
        public  bool InspectionTechnologyUsedCctv { get; set; }

        [PacpName("Inspection_Technology_Used_Laser")]
        public  bool InspectionTechnologyUsedLaser { get; set; }

        [PacpName("Inspection_Technology_Used_Sonar")]
        public   bool InspectionTechnologyUsedSonar { get; set; }

        [PacpName("Inspection_Technology_Used_Sidewall")]
        public   bool InspectionTechnologyUsedSidewall { get; set; }

        [PacpName("Inspection_Technology_Used_Zoom")]
        public  bool InspectionTechnologyUsedZoom { get; set; }

        [PacpName("Inspection_Technology_Used_Other")]
        public  bool InspectionTechnologyUsedOther { get; set; }

        [PacpName("Inspection_Status")]
        public  string InspectionStatus { get; set; }

        [PacpName("Consequence_Of_Failure")]
        public  string ConsequenceOfFailure { get; set; }

        /// <summary>
        /// PressureValue is one of the few numeric measurements; a missing value stays null.
        /// </summary>
        [PacpName("Pressure_Value")]
        public  decimal? PressureValue { get; set; }

        [PacpName("Drainage_Area")]
        public string DrainageArea { get; set; }

        [PacpName("Pipe_Segment_Reference")]
        public string PipeSegmentReference { get; set; }

        public string Street { get; set; }

        public string City { get; set; }
        [PacpName("Location_Code")]
        public string LocationCode { get; set; }

        [PacpName("Location_Details")]
        public string LocationDetails { get; set; }

        [PacpName("Pipe_Use")]
        public string PipeUse { get; set; }
		/// <summary>
		/// Height and Width are strings with no PacpName label, like Shape and Material.
		/// </summary>
		public string Height { get; set; }
        public string Width { get; set; }
		public string Shape { get; set; }
        public string Material { get; set; }

        [PacpName("Lining_Method")]
        public string LiningMethod { get; set; }

        [PacpName("Coating_Method")]
        public string CoatingMethod { get; set; }

        /// <summary>
        /// Joint length, total length and surveyed length are strings, so arithmetic on them needs
        /// parsing first.
        /// </summary>
        [PacpName("Pipe_Joint_Length")]
        public string PipeJointLength { get; set; }

        [PacpName("Total_Length")]
        public string TotalLength { get; set; }

        [PacpName("Length_Surveyed")]
        public string LengthSurveyed { get; set; }

        /// <summary>
        /// Construction and renewal years are nullable ints.
        /// </summary>
        [PacpName("Year_Constructed")]
        public int? YearConstructed { get; set; }

        [PacpName("Year_Renewed")]
        public int? YearRenewed { get; set; }

        /// <summary>
        /// The seven upstream manhole fields, from number to elevation, are mirrored one for one by
        /// the downstream group below.
        /// </summary>
        [PacpName("Upstream_MH_Number")]
        public string UpstreamMh { get; set; }

        [PacpName("Up_Rim_to_Invert")]
        public string UpRimToInvert { get; set; }

        [PacpName("Up_Rim_to_Grade")]
        public string UpRimToGrade { get; set; }

        [PacpName("Up_Grade_to_Invert")]
        public string UpGradeToInvert { get; set; }

        [PacpName("Up_Northing")]
        public string UpNorthing { get; set; }

        [PacpName("Up_Easting")]
        public string UpEasting { get; set; }

        [PacpName("Up_Elevation")]
        public string UpElevation { get; set; }

        [PacpName("Downstream_MH_Number")]
        public string DownstreamMh { get; set; }

        [PacpName("Down_Rim_to_Invert")]
        public string DownRimToInvert { get; set; }

        [PacpName("Down_Rim_to_Grade")]
        public string DownRimToGrade { get; set; }

        [PacpName("Down_Grade_to_Invert")]
        public string DownGradeToInvert { get; set; }

        [PacpName("Down_Northing")]
        public string DownNorthing { get; set; }

        [PacpName("Down_Easting")]
        public string DownEasting { get; set; }

        [PacpName("Down_Elevation")]
        public string DownElevation { get; set; }

        /// <summary>
        /// The coordinate system, vertical datum and GPS accuracy apply to the northing, easting
        /// and elevation strings of both manholes.
        /// </summary>
        [PacpName("MH_Coordinate_System")]
        public string MHCoordinateSystem { get; set; }

        [PacpName("Vertical_Datum")]
        public string VerticalDatum { get; set; }

        [PacpName("GPS_Accuracy")]
        public string GpsAccuracy { get; set; }

        [PacpName("Additional_Info")]
        public string AdditionalInfo { get; set; }

        /// <summary>
        /// ReverseSetup is a nullable Guid, unlike the non-nullable InspectionId.
        /// </summary>
        [PacpName("Reverse_Setup")]
        public  Guid? ReverseSetup { get; set; }
		/// <summary>
		/// IsImperial has no PacpName label and defaults to false; the measurement strings carry no
		/// units of their own.
		/// </summary>
		public  bool IsImperial { get; set; }
    }
}
