/*
 * Plain data shapes for a Cityworks TV inspection and its observations, with no behaviour of their
 * own. TvInspectionBase holds the inspection's header fields. TvObservation holds one observation,
 * plus a link to a local SECOBS record that JSON serialization leaves out.
 */
using System;
using TORLATIX.ValvaRia.Data.EF;
using Newtonsoft.Json;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model
{
    /// <summary>
    /// Class representing inspection base fields. Not intendted to used directly.
    /// </summary>
    public class TvInspectionBase
    {
        /// <summary>
        /// Every property of TvInspectionBase is a reference type or a nullable value type. A field
        /// the source omits therefore stays null instead of turning into zero or false.
        /// </summary>
        public string CertificateNumber { get; set; }
        public string City { get; set; }
        /// <summary>
        /// CondRating is decimal?, while HydRating, OmRating, RootRating and StructRating are
        /// double?. Code that compares or combines these ratings has to convert between the two
        /// types.
        /// </summary>
        public decimal? CondRating { get; set; }
        public string CounterStart { get; set; }
        public string CounterStop { get; set; }
        public string Customer { get; set; }
        public DateTime? DateCleaned { get; set; }
        public string Deterioration { get; set; }
        /// <summary>
        /// Several text fields have a numeric partner: Deterioration and DeterScore, GroundCond and
        /// GroundCondScore, PrecipType and PrecipTypeScore, Spot and SpotScore. Each half is set on
        /// its own, so either one can be null while the other has a value.
        /// </summary>
        public double? DeterScore { get; set; }
        public decimal? Diameter { get; set; }
        public string DownLocation { get; set; }
        public string DownMh { get; set; }
        public string DownType { get; set; }
        public string DrainageArea { get; set; }
        public decimal? DwnDepth { get; set; }
        public int? DyeId { get; set; }
        public string FlowControl { get; set; }
        public double? FlowDepth { get; set; }
        public string ForemanRecomnd { get; set; }
        public string GroundCond { get; set; }
        public double? GroundCondScore { get; set; }
        public double? HydRating { get; set; }
        public int? InspCustFieldCatId { get; set; }
        public string InspectedBy { get; set; }
        /// <summary>
        /// The inspector is carried both as a name string and as an int? id. The two are
        /// independent and nothing here keeps them in step.
        /// </summary>
        public int? InspectedBySid { get; set; }
        public double? JointLength { get; set; }
        public string JointType { get; set; }
        public string LiningMethod { get; set; }
        public string Location { get; set; }
        public string MapNumber { get; set; }
        public string MasterTapeNum { get; set; }
        public string Material { get; set; }
        public string ObservationSum { get; set; }
        /// <summary>
        /// The observation method used to conduct the inspection. For example, CCTV video, SSET, or OTHER.
        /// </summary>
        public CityworksEnums.TvObservationMethod? ObservMethod { get; set; } = null;
        public double? OmRating { get; set; }
        public string Owner { get; set; }
        public string PipeId { get; set; }
        public decimal? PipeLength { get; set; }
        public string PipeType { get; set; }
        public string PoNumber { get; set; }
        public string PrecipType { get; set; }
        public double? PrecipTypeScore { get; set; }
        public string PreCleaning { get; set; }
        public string RehabStatus { get; set; }
        public string RepairsMade { get; set; }
        public bool? ReverseSetup { get; set; }
        /// <summary>
        /// The rim-to-grade and rim-to-invert values come in D and U pairs that mirror the DownMh
        /// and UpMh ends. Like DwnDepth and UpDepth, they are decimal? and may be null.
        /// </summary>
        public decimal? RimToGradeD { get; set; }
        public decimal? RimToGradeU { get; set; }
        public decimal? RimToInvertD { get; set; }
        public decimal? RimToInvertU { get; set; }
        public double? RootRating { get; set; }
        public string SewerCategory { get; set; }
        public string SewerUse { get; set; }
        public string Shape { get; set; }
        public int? SmokeId { get; set; }
        public string Spot { get; set; }
        public double? SpotScore { get; set; }
        public string Street { get; set; }
        public double? StructRating { get; set; }
        public string SuperAprvlComnts { get; set; }
        public string SurfaceType { get; set; }
        public string TapeLibraryNum { get; set; }
        public decimal? TotalLength { get; set; }
        public DateTime? TvDate { get; set; }
        public string TvId { get; set; }
        public string TvReason { get; set; }
        /// <summary>
        /// Whether the asset's Total Observation Rating (OM_RATING) has been updated based on the results of this TV inspection.
        /// </summary>
        public bool? UpdateMap { get; set; }
        public decimal? UpDepth { get; set; }
        public string UpLocation { get; set; }
        public string UpMh { get; set; }
        public string UpType { get; set; }
        public string VideoLocation { get; set; }
        public string VideoTapeNum { get; set; }
        public string VtrFormat { get; set; }
        public decimal? Width { get; set; }
        public string WorkOrderId { get; set; }
        public decimal? YearLaid { get; set; }
        public decimal? YearRenewed { get; set; }
        /// <summary>
        /// From here on the names use underscores. With Newtonsoft's default settings the property
        /// name becomes the JSON key, so renaming one of these changes the field name that is read
        /// or written.
        /// </summary>
        public string Coating_Method { get; set; }
        public string Consequence_Of_Failure { get; set; }
        /// <summary>
        /// The easting, northing and elevation values for both ends are kept as strings, unlike the
        /// decimal depths above. No numeric check is made on them here.
        /// </summary>
        public string Down_Easting { get; set; }
        public string Down_Elevation { get; set; }
        public string Down_Northing { get; set; }
        public string GPS_Accuracy { get; set; }
        public string Inspection_Status { get; set; }
        /// <summary>
        /// IsImperial is bool?, so an inspection can be neither imperial nor metric. Null means the
        /// unit system was not given.
        /// </summary>
        public bool? IsImperial { get; set; }
        public string Location_Code { get; set; }
        public string Location_Details { get; set; }
        public string MH_Coordinate_System { get; set; }
        /// <summary>
        /// Pressure_Value is one of the few decimal? fields in the underscored group; the other
        /// values in that group, besides the bool? and int? ones, are strings.
        /// </summary>
        public decimal? Pressure_Value { get; set; }
        public string Project { get; set; }
        public int? ReviewedBySid { get; set; }
        public string Reviewer_Certificate_Number { get; set; }
        public string Up_Easting { get; set; }
        public string Up_Elevation { get; set; }
        public string Up_Northing { get; set; }
        public string Vertical_Datum { get; set; }
        public string Weather { get; set; } 
    }

    /// <summary>
    /// Class representing an observation in Cityworks
    /// </summary>
    public class TvObservation
    {
        /// <summary>
        /// Cause is a non-nullable enum. An observation that never sets it reads as the enum's zero
        /// value rather than null.
        /// </summary>
        public CityworksEnums.TvObservationCause Cause { get; set; }
        public string CctvCode { get; set; }
        /// <summary>
        /// The clock positions and the distances from each end are decimal? and may be null.
        /// Continuous and Joint are plain strings, not flags.
        /// </summary>
        public decimal? ClockAtOrFrom { get; set; }
        public decimal? ClockTo { get; set; }
        public string Continuous { get; set; }
        public decimal? DistFromDown { get; set; }
        public decimal? DistFromUp { get; set; }
        public string Joint { get; set; }
        /// <summary>
        /// TvObsvAttachment has its own ObservationId string property of the same type.
        /// </summary>
        public string ObservationId { get; set; }
        public string ObservDesc { get; set; }
        public double? ObservDescScore { get; set; }
        public string ObservPos { get; set; }
        public string ObservRemarks { get; set; }
        public string ObservType { get; set; }
        public string TapeRead { get; set; }
        /// <summary>
        /// TvId has the same string type as TvInspectionBase.TvId.
        /// </summary>
        public string TvId { get; set; }
        public string TvImage { get; set; }
        public string TvTape { get; set; }
        /// <summary>
        /// The two dimension values and the percentage are double?, so an observation without a
        /// measurement keeps null rather than 0.
        /// </summary>
        public double? ValueDimension1 { get; set; }
        public double? ValueDimension2 { get; set; }
        public double? ValuePercent { get; set; }
        public string Grade { get; set; }
        public string VCR_Time { get; set; }

        /// <summary>
        /// JsonIgnore keeps the local SECOBS record out of anything Newtonsoft serializes or
        /// deserializes. A TvObservation read from JSON therefore has VxObservation null until code
        /// sets it.
        /// </summary>
        [JsonIgnore]
        public SECOBS VxObservation { get; set; }
    }
}
