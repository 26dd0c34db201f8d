/*
 * Holds one V4_4 inspection record as a flat set of settable properties. They are declared here in
 * full rather than inherited from another inspection type. PacpName attributes carry the external
 * field name wherever it differs from the property name. Nullable dates, numbers and codes let
 * absent values stay null, while IsImperial starts as true.
 */
using System;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Entities
{
    public class LacpInspectionsV4_4
    {
        /// <summary>
        /// The attribute holds the external spelling, underscores included; the property name only
        /// has to be a valid identifier.
        /// </summary>
        [PacpName("InspectionID")]
        public int InspectionId { get; set; }

        [PacpName("PACPInspectionID")]
        public int PacpInspectionId { get; set; }

        [PacpName("Surveyed_By")]
        public string SurveyedBy { get; set; }

        [PacpName("Certificate_Number")]
        public string CertificateNumber { get; set; }

        public string Owner { get; set; }
        public string Customer { get; set; }

        [PacpName("Drainage_Area")]
        public string DrainageArea { get; set; }

        [PacpName("PO_Number")]
        public string PoNumber { get; set; }

        [PacpName("Pipe_Segment_Reference")]
        public string PipeSegmentReference { get; set; }

        [PacpName("Lateral_Segment_Reference")]
        public string LateralSegmentReference { get; set; }
        /// <summary>
        /// Date and Time are separate nullable DateTime values, so either can be absent without the
        /// other.
        /// </summary>
        public DateTime? Date { get; set; }
        public DateTime? Time { get; set; }
        public string Street { get; set; }
        public string City { get; set; }

        [PacpName("Location_Details")]
        public string LocationDetails { get; set; }

        [PacpName("Upstream_MH")]
        public string UpstreamMh { get; set; }

        [PacpName("Downstream_MH")]
        public string DownstreamMh { get; set; }

        [PacpName("Sewer_Use")]
        public string SewerUse { get; set; }
        public string Direction { get; set; }
        public decimal? Size { get; set; }
        public string Material { get; set; }

        [PacpName("Lining_Method")]
        public string LiningMethod { get; set; }

        [PacpName("Length_Surveyed")]
        public decimal? LengthSurveyed { get; set; }

        [PacpName("Media_Label")]
        public string MediaLabel { get; set; }
        public string Purpose { get; set; }

        /// <summary>
        /// The external name contains a hyphen, which no C# identifier can hold, so it can only be
        /// expressed through the attribute.
        /// </summary>
        [PacpName("Pre-Cleaning")]
        public string PreCleaning { get; set; }

        [PacpName("Date_Cleaned")]
        public DateTime? DateCleaned { get; set; }
        public string Weather { get; set; }

        [PacpName("Location_Code")]
        public string LocationCode { get; set; }

        [PacpName("Year_Laid")]
        public string YearLaid { get; set; }

        [PacpName("Additional_Info")]
        public string AdditionalInfo { get; set; }

        [PacpName("Sheet_Number")]
        public int? SheetNumber { get; set; }

        [PacpName("Property_Line")]
        public decimal? PropertyLine { get; set; }

        [PacpName("Clean_Out")]
        public string CleanOut { get; set; }

        [PacpName("Clean_Out_Rim_Invert")]
        public decimal? CleanOutRimInvert { get; set; }

        [PacpName("Tap_Location")]
        public decimal? TapLocation { get; set; }

        [PacpName("Building_Address")]
        public string BuildingAddress { get; set; }

        /// <summary>
        /// This is a nullable int rather than a bool, so values other than zero and one can pass
        /// through.
        /// </summary>
        [PacpName("Reverse_Setup")]
        public int? ReverseSetup { get; set; }

        /// <summary>
        /// These three fields match the ones InspectionsV4_4 adds, because this class has no base
        /// to inherit them from.
        /// </summary>
        public decimal? PressureValue { get; set; }
        public String WorkOrder { get; set; }

        public String Project { get; set; }
        /// <summary>
        /// A new instance counts as imperial until this is set to false, and it carries no PacpName
        /// attribute.
        /// </summary>
        public bool IsImperial { get; set; } = true;
    }
}
