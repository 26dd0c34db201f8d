using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities
{
    /// <summary>
    /// PACP inspection
    /// </summary>
    public class PacpInspection
    {
        /// <summary>
        /// Gets or sets Inspection_Status.
        /// </summary>
        [PacpName("Inspection_Status")]
        public string InspectionStatus { get; set; }
        /// <summary>
        /// Gets or sets Reviewed_by.
        /// </summary>
        [PacpName("Reviewed_by")]
        public string ReviewedBy { get; set; }
        /// <summary>
        /// Gets or sets InspectionID.
        /// </summary>
        [PacpName("InspectionID")]
        public int InspectionId { get; set; }
        /// <summary>
        /// Gets or sets Drainage_Area.
        /// </summary>
        [PacpName("Drainage_Area")]
        public string DrainageArea { get; set; }
        /// <summary>
        /// Gets or sets PO_Number.
        /// </summary>
        [PacpName("PO_Number")]
        public string PoNumber { get; set; }
        /// <summary>
        /// Gets or sets Pipe_Segment_Reference.
        /// </summary>
        [PacpName("Pipe_Segment_Reference")]
        public string PipeSegmentReference { get; set; }
        /// <summary>
        /// Gets or sets Location_Details.
        /// </summary>
        [PacpName("Location_Details")]
        public string LocationDetails { get; set; }
        /// <summary>
        /// Gets or sets Upstream_MH.
        /// </summary>
        [PacpName("Upstream_MH")]
        public string UpstreamMh { get; set; }
        /// <summary>
        /// Gets or sets Up_Rim_to_Invert.
        /// </summary>
        [PacpName("Up_Rim_to_Invert")]
        public string UpRimToInvert { get; set; }
        /// <summary>
        /// Gets or sets Up_Grade_to_Invert.
        /// </summary>
        [PacpName("Up_Grade_to_Invert")]
        public string UpGradeToInvert { get; set; }
        /// <summary>
        /// Gets or sets Up_Rim_to_Grade.
        /// </summary>
        [PacpName("Up_Rim_to_Grade")]
        public string UpRimToGrade { get; set; }
        /// <summary>
        /// Gets or sets Downstream_MH.
        /// </summary>
        [PacpName("Downstream_MH")]
        public string DownstreamMh { get; set; }
        /// <summary>
        /// Gets or sets Down_Rim_to_Invert.
        /// </summary>
        [PacpName("Down_Rim_to_Invert")]
        public string DownRimToInvert { get; set; }
        /// <summary>
        /// Gets or sets Down_Rim_to_Grade.
        /// </summary>
        [PacpName("Down_Rim_to_Grade")]
        public string DownRimToGrade { get; set; }
        /// <summary>
        /// Gets or sets Sewer_Use.
        /// </summary>
        [PacpName("Sewer_Use")]
        public string SewerUse { get; set; }
        /// <summary>
        /// Gets or sets Lining_Method.
        /// </summary>
        [PacpName("Lining_Method")]
        public string LiningMethod { get; set; }
        /// <summary>
        /// Gets or sets Length_Surveyed.
        /// </summary>
        [PacpName("Length_Surveyed")]
        public string LengthSurveyed { get; set; }
        /// <summary>
        /// Gets or sets Surveyed_By.
        /// </summary>
        [PacpName("Surveyed_By")]
        public string SurveyedBy { get; set; }
        /// <summary>
        /// Gets or sets Certificate_Number.
        /// </summary>
        [PacpName("Certificate_Number")]
        public string CertificateNumber { get; set; }
        /// <summary>
        /// Gets or sets Owner.
        /// </summary>
        public string Owner { get; set; }
        /// <summary>
        /// Gets or sets Customer.
        /// </summary>
        public string Customer { get; set; }
        /// <summary>
        /// Gets or sets Date.
        /// </summary>
        public string Date { get; set; }
        /// <summary>
        /// Gets or sets Inspection_Date.
        /// </summary>
        [PacpName("Inspection_Date")]
        public DateTime? InspectionDate { get; set; }
        /// <summary>
        /// Gets or sets Inspection_Time.
        /// </summary>
        [PacpName("Inspection_Time")]
        public DateTime? InspectionTime { get; set; }
        /// <summary>
        /// Gets or sets Time.
        /// </summary>
        public string Time { get; set; }
        /// <summary>
        /// Gets or sets Street.
        /// </summary>
        public string Street { get; set; }
        /// <summary>
        /// Gets or sets City.
        /// </summary>
        public string City { get; set; }
        /// <summary>
        /// Gets or sets Down_Grade_to_Invert.
        /// </summary>
        [PacpName("Down_Grade_to_Invert")]
        public string DownGradeToInvert { get; set; }
        /// <summary>
        /// Gets or sets Direction.
        /// </summary>
        public string Direction { get; set; }
        /// <summary>
        /// Gets or sets Flow_Control.
        /// </summary>
        [PacpName("Flow_Control")]
        public string FlowControl { get; set; }
        /// <summary>
        /// Gets or sets Height.
        /// </summary>
        public string Height { get; set; }
        /// <summary>
        /// Gets or sets Width.
        /// </summary>
        public string Width { get; set; }
        /// <summary>
        /// Gets or sets Shape.
        /// </summary>
        public string Shape { get; set; }
        /// <summary>
        /// Gets or sets Material.
        /// </summary>
        public string Material { get; set; }
        /// <summary>
        /// Gets or sets Pipe_Joint_Length.
        /// </summary>
        [PacpName("Pipe_Joint_Length")]
        public string PipeJointLength { get; set; }
        /// <summary>
        /// Gets or sets Total_Length.
        /// </summary>
        [PacpName("Total_Length")]
        public string TotalLength { get; set; }
        /// <summary>
        /// Gets or sets Year_Laid.
        /// </summary>
        [PacpName("Year_Laid")]
        public string YearLaid { get; set; }
        /// <summary>
        /// Gets or sets Year_Renewed.
        /// </summary>
        [PacpName("Year_Renewed")]
        public string YearRenewed { get; set; }
        /// <summary>
        /// Gets or sets Year_Constructed.
        /// </summary>
        [PacpName("Year_Constructed")]
        public string YearConstructed { get; set; }
        /// <summary>
        /// Gets or sets Media_Label.
        /// </summary>
        [PacpName("Media_Label")]
        public string MediaLabel { get; set; }
        /// <summary>
        /// Gets or sets Purpose.
        /// </summary>
        public string Purpose { get; set; }
        /// <summary>
        /// Gets or sets Sewer_Category.
        /// </summary>
        [PacpName("Sewer_Category")]
        public string SewerCategory { get; set; }
        /// <summary>
        /// Gets or sets Pre_Cleaning.
        /// </summary>
        [PacpName("Pre-Cleaning")]
        public string PreCleaning { get; set; }
        /// <summary>
        /// Gets or sets PreCleaning.
        /// </summary>
        [PacpName("PreCleaning")]
        public string PreCleaning2 { get; set; }
        /// <summary>
        /// Gets or sets Date_Cleaned.
        /// </summary>
        [PacpName("Date_Cleaned")]
        public DateTime? DateCleaned { get; set; }
        /// <summary>
        /// Gets or sets Weather.
        /// </summary>
        public string Weather { get; set; }
        /// <summary>
        /// Gets or sets Location_Code.
        /// </summary>
        [PacpName("Location_Code")]
        public string LocationCode { get; set; }
        /// <summary>
        /// Gets or sets Additional_Info.
        /// </summary>
        [PacpName("Additional_Info")]
        public string AdditionalInfo { get; set; }
        /// <summary>
        /// Gets or sets Reverse_Setup.
        /// </summary>
        [PacpName("Reverse_Setup")]
        public Int32? ReverseSetup { get; set; }
        /// <summary>
        /// Gets or sets Sheet_Number.
        /// </summary>
        [PacpName("Sheet_Number")]
        public Int32? SheetNumber { get; set; }
        /// <summary>
        /// Gets or sets IsImperial.
        /// </summary>
        public bool IsImperial { get; set; }
        /// <summary>
        /// Gets or sets PressureValue.
        /// </summary>
        public string PressureValue { get; set; }
        /// <summary>
        /// Gets or sets Pressure_Value.
        /// </summary>
        [PacpName("Pressure_Value")]
        public Decimal? PressureValue2 { get; set; }
        /// <summary>
        /// Gets or sets WorkOrder.
        /// </summary>
        public string WorkOrder { get; set; }
        /// <summary>
        /// Gets or sets Project.
        /// </summary>
        public string Project { get; set; }
        /// <summary>
        /// Gets or sets MH_Coordinate_System.
        /// </summary>
        [PacpName("MH_Coordinate_System")]
        public string MHCoordinateSystem { get; set; }
        /// <summary>
        /// Gets or sets Elevation.
        /// </summary>
        public Decimal? Elevation { get; set; }
        /// <summary>
        /// Gets or sets Easting.
        /// </summary>
        public Decimal? Easting { get; set; }
        /// <summary>
        /// Gets or sets Northing.
        /// </summary>
        public Decimal? Northing { get; set; }
        /// <summary>
        /// Gets or sets GPS_Accuracy.
        /// </summary>
        [PacpName("GPS_Accuracy")]
        public string GpsAccuracy { get; set; }
        /// <summary>
        /// Gets or sets Reviewer_Certificate_Number.
        /// </summary>
        [PacpName("Reviewer_Certificate_Number")]
        public string ReviewerCertificateNumber { get; set; }
        /// <summary>
        /// Gets or sets Inspection_Technology_Used_CCTV.
        /// </summary>
        [PacpName("Inspection_Technology_Used_CCTV")]
        public Boolean? InspectionTechnologyUsedCctv { get; set; }
        /// <summary>
        /// Gets or sets Inspection_Technology_Used_Laser.
        /// </summary>
        [PacpName("Inspection_Technology_Used_Laser")]
        public Boolean? InspectionTechnologyUsedLaser { get; set; }
        /// <summary>
        /// Gets or sets Inspection_Technology_Used_Sonar.
        /// </summary>
        [PacpName("Inspection_Technology_Used_Sonar")]
        public Boolean? InspectionTechnologyUsedSonar { get; set; }
        /// <summary>
        /// Gets or sets Inspection_Technology_Used_Sidewall.
        /// </summary>
        [PacpName("Inspection_Technology_Used_Sidewall")]
        public Boolean? InspectionTechnologyUsedSidewall { get; set; }
        /// <summary>
        /// Gets or sets Inspection_Technology_Used_Zoom.
        /// </summary>
        [PacpName("Inspection_Technology_Used_Zoom")]
        public Boolean? InspectionTechnologyUsedZoom { get; set; }
        /// <summary>
        /// Gets or sets Inspection_Technology_Used_Other.
        /// </summary>
        [PacpName("Inspection_Technology_Used_Other")]
        public Boolean? InspectionTechnologyUsedOther { get; set; }
        /// <summary>
        /// Gets or sets Consequence_Of_Failure.
        /// </summary>
        [PacpName("Consequence_Of_Failure")]
        public string ConsequenceOfFailure { get; set; }
        /// <summary>
        /// Gets or sets Coating_Method.
        /// </summary>
        [PacpName("Coating_Method")]
        public string CoatingMethod { get; set; }
        /// <summary>
        /// Gets or sets Up_Northing.
        /// </summary>
        [PacpName("Up_Northing")]
        public Decimal? UpNorthing { get; set; }
        /// <summary>
        /// Gets or sets Up_Easting.
        /// </summary>
        [PacpName("Up_Easting")]
        public Decimal? UpEasting { get; set; }
        /// <summary>
        /// Gets or sets Up_Elevation.
        /// </summary>
        [PacpName("Up_Elevation")]
        public Decimal? UpElevation { get; set; }
        /// <summary>
        /// Gets or sets Down_Northing.
        /// </summary>
        [PacpName("Down_Northing")]
        public Decimal? DownNorthing { get; set; }
        /// <summary>
        /// Gets or sets Down_Easting.
        /// </summary>
        [PacpName("Down_Easting")]
        public Decimal? DownEasting { get; set; }
        /// <summary>
        /// Gets or sets Down_Elevation.
        /// </summary>
        [PacpName("Down_Elevation")]
        public Decimal? DownElevation { get; set; }
        /// <summary>
        /// Gets or sets Pipe_Use.
        /// </summary>
        [PacpName("Pipe_Use")]
        public string PipeUse { get; set; }
        /// <summary>
        /// Gets or sets Vertical_Datum.
        /// </summary>
        [PacpName("Vertical_Datum")]
        public string VerticalDatum { get; set; }
    }
}
