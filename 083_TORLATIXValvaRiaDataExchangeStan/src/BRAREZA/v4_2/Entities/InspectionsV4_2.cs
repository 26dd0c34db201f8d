using System;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Entities
{
    /// <summary>
    /// The PACP Inspection row contains the general pipe segment inspection information.
    /// </summary>
    public class InspectionsV4_2
    {
        /// <summary>
        /// The unique ID number for each inspection event.
        /// </summary>
        [PacpName("InspectionID")]
        public int InspectionId { get; set; }

        /// <summary>
        /// Name of the surveyor performing the work.
        /// </summary>
        [PacpName("Surveyed_By")]
        public string SurveyedBy { get; set; }

        /// <summary>
        /// Certificate of the operator if any.
        /// </summary>
        [PacpName("Certificate_Number")]
        public string CertificateNumber { get; set; }

        /// <summary>
        /// Owner of the pipe.
        /// </summary>
        public string Owner { get; set; }

        /// <summary>
        /// Agency the inspection is done for
        /// </summary>
        public string Customer { get; set; }

        /// <summary>
        /// Drainage area in which the inspection was taken.
        /// </summary>
        [PacpName("Drainage_Area")]
        public string DrainageArea { get; set; }

        /// <summary>
        /// The number of the contract related to the inspection.
        /// </summary>
        [PacpName("PO_Number")]
        public string PoNumber { get; set; }

        /// <summary>
        /// Reference of the pipe segment.
        /// </summary>
        [PacpName("Pipe_Segment_Reference")]
        public string PipeSegmentReference { get; set; }

        /// <summary>
        /// The date the inspection was conducted.
        /// </summary>
        public DateTime? Date { get; set; }

        /// <summary>
        /// The time the inspection was conducted.
        /// </summary>
        public DateTime? Time { get; set; }

        /// <summary>
        /// The street name where the inspection was conducted.
        /// </summary>
        public string Street { get; set; }

        /// <summary>
        /// The city where the inspection was conducted.
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// Description of the inspection location. Including pointers from one pipe to the next.
        /// </summary>
        [PacpName("Location_Details")]
        public string LocationDetails { get; set; }

        /// <summary>
        /// Upstream end reference of the pipe segment (MH_ID). ConnectionID of the upstream manhole.
        /// </summary>
        [PacpName("Upstream_MH")]
        public string UpstreamMh { get; set; }

        /// <summary>
        /// The distance between the top edge of the top cover and the invert.
        /// </summary>
        [PacpName("Up_Rim_to_Invert")]
        public decimal? UpRimToInvert { get; set; }

        /// <summary>
        /// The distance between the ground surface and the invert.
        /// </summary>
        [PacpName("Up_Grade_to_Invert")]
        public decimal? UpGradeToInvert { get; set; }

        /// <summary>
        /// The distance between the top edge of the top cover and the ground surface.
        /// </summary>
        [PacpName("Up_Rim_to_Grade")]
        public decimal? UpRimToGrade { get; set; }

        /// <summary>
        /// Downstream end reference of the pipe segment (MH_ID). ConnectionID of the downstream manhole.
        /// </summary>
        [PacpName("Downstream_MH")]
        public string DownstreamMh { get; set; }

        /// <summary>
        /// The distance between the top edge of the top cover and the invert.
        /// </summary>
        [PacpName("Down_Rim_to_Invert")]
        public decimal? DownRimToInvert { get; set; }

        /// <summary>
        /// The distance between the ground surface and the invert.
        /// </summary>
        [PacpName("Down_Grade_to_Invert")]
        public decimal? DownGradeToInvert { get; set; }

        /// <summary>
        /// The distance between the top edge of the top cover and the ground surface.
        /// </summary>
        [PacpName("Down_Rim_to_Grade")]
        public decimal? DownRimToGrade { get; set; }

        /// <summary>
        /// The primary function of the pipe.
        /// </summary>
        [PacpName("Sewer_Use")]
        public string SewerUse { get; set; }

        /// <summary>
        /// Specifies the direction the camera is traveling. "downstream", "upstream", or “other”
        /// </summary>
        public string Direction { get; set; }

        /// <summary>
        /// Indicates whether a flow control device is present.
        /// </summary>
        [PacpName("Flow_Control")]
        public string FlowControl { get; set; }

        /// <summary>
        /// The height of the pipe or barrel of the segment.
        /// </summary>
        public decimal? Height { get; set; }

        /// <summary>
        /// The width of the pipe or barrel of the segment.
        /// </summary>
        public decimal? Width { get; set; }

        /// <summary>
        /// The pipe shape. "Ellipse", "Rectangular", "Horshoe”, or “Other”
        /// </summary>
        public string Shape { get; set; }

        /// <summary>
        /// The material the pipe was constructed from.
        /// </summary>
        public string Material { get; set; }

        /// <summary>
        /// The material used for lining. Including "None", "Lining", "Lining Obs.", "Reconstruction" and 
        /// </summary>
        [PacpName("Lining_Method")]
        public string LiningMethod { get; set; }

        /// <summary>
        /// The nominal pipe segment length.
        /// </summary>
        [PacpName("Pipe_Joint_Length")]
        public string PipeJointLength { get; set; }

        /// <summary>
        /// The total length of the pipe segment.
        /// </summary>
        [PacpName("Total_Length")]
        public decimal? TotalLength { get; set; }

        /// <summary>
        /// The length surveyed.
        /// </summary>
        [PacpName("Length_Surveyed")]
        public decimal? LengthSurveyed { get; set; }

        /// <summary>
        /// The year the pipe segment was laid.
        /// </summary>
        [PacpName("Year_Laid")]
        public string YearLaid { get; set; }

        /// <summary>
        /// The year the pipe segment was renewed.
        /// </summary>
        [PacpName("Year_Renewed")]
        public string YearRenewed { get; set; }

        /// <summary>
        /// The label of the media.
        /// </summary>
        [PacpName("Media_Label")]
        public string MediaLabel { get; set; }

        /// <summary>
        /// The purpose of the inspection. Including "Initial", "Decommission", "Repair Verification”, etc.
        /// </summary>
        public string Purpose { get; set; }

        /// <summary>
        /// Identifies one of three types of sewer category -H, M, L.
        /// </summary>
        [PacpName("Sewer_Category")]

        public string SewerCategory { get; set; }

        /// <summary>
        /// Specifies the pre-cleaning condition. "Good", "Fair" or “Poor”.
        /// </summary>
        [PacpName("Pre-Cleaning")]
        public string PreCleaning { get; set; }

        /// <summary>
        /// The date the pipe segment was last cleaned.
        /// </summary>
        [PacpName("Date_Cleaned")]
        public DateTime? DateCleaned { get; set; }

        /// <summary>
        /// The weather during the inspection.
        /// </summary>
        public string Weather { get; set; }

        /// <summary>
        /// Categorizing together pipe segments for rehabilitation, business archiving process. e.g. MJH1, X for automatic generation.
        /// previously: Inspection Location
        /// </summary>
        [PacpName("Location_Code")]
        public string LocationCode { get; set; }

        /// <summary>
        /// Additional information e.g. Flushing Distance, Pipe Segment Details, User Notes.
        /// </summary>
        [PacpName("Additional_Info")]
        public string AdditionalInfo { get; set; }

        /// <summary>
        /// Indicate that the reverse setup has been used or not. "0" means not used and "1" means reverse setup has been used
        /// </summary>
        [PacpName("Reverse_Setup")]
        public int? ReverseSetup { get; set; }

        /// <summary>
        /// Additional information of Sheet Number
        /// </summary>
        [PacpName("Sheet_Number")]
        public int? SheetNumber { get; set; }

        /// <summary>
        /// Is the Exchange using the imperial standards.
        /// </summary>
        public bool IsImperial { get; set; } = true;
    }
}
