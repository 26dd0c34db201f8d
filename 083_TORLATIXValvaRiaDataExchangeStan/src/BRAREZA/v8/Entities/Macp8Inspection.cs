/*
 * Holds one manhole inspection as a flat set of settable properties, each tagged with a PacpName
 * string that gives the field name paired with that value. Nothing here reads, validates or
 * converts values; the class only carries them, so any checking or mapping belongs to the code
 * that fills or reads the properties. Nullable dates, times, integers and decimals stay null when
 * a value is absent, the many bool flags fall back to false, and strings to null. Properties may
 * be set in any order, since none depends on another.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Entities
{
    using System;
    using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;

    /// <summary>
    /// The single Inspection region spans every property. The Location, Manhole attributes and
    /// Other information groups inside it are marked only by plain comments, so the region does not
    /// separate them. A new property needs its own PacpName string if it is to carry a paired field
    /// name, and renaming a property leaves that string unchanged.
    /// </summary>
    public class Macp8Inspection
    {
        #region Inspection
        /// <summary>
        /// The identifier is a non-nullable Guid, so it can never be null; an instance that was
        /// never assigned one still holds the default Guid, and nothing in this class rejects it.
        /// </summary>
        [PacpName("InspectionID")]
        public Guid InspectionId { get; set; }

        [PacpName("Surveyed_By")]
        public string SurveyedBy { get; set; }

        [PacpName("Certificate_Number")]
        public string CertificateNumber { get; set; }

        [PacpName("Reviewed_By")]
        public string ReviewedBy { get; set; }

        [PacpName("Reviewer_Certificate_Number")]
        public string ReviewerCertificateNumber { get; set; }

        [PacpName("Owner")]
        public string Owner { get; set; }

        [PacpName("Customer")]
        public string Customer { get; set; }

        [PacpName("PO_Number")]
        public string PoNumber { get; set; }

        [PacpName("Work_Order_Number")]
        public string WorkOrder { get; set; }

        [PacpName("Media_Label")]
        public string MediaLabel { get; set; }

        [PacpName("Project")]
        public string Project { get; set; }

        /// <summary>
        /// Date and time are two separate nullable properties, so either can be present without the
        /// other; joining them, for example by adding InspectionTime to InspectionDate, is left to
        /// the caller.
        /// </summary>
        [PacpName("Inspection_Date")]
        public DateTime? InspectionDate { get; set; }

        [PacpName("Inspection_Time")]
        public TimeSpan? InspectionTime { get; set; }

        /// <summary>
        /// Null means no sheet number was given; zero or negative numbers are not rejected here.
        /// </summary>
        [PacpName("Sheet_Number")]
        public int? SheetNumber { get; set; }

        [PacpName("Weather")]
        public string Weather { get; set; }

        [PacpName("PreCleaning")]
        public string PreCleaning { get; set; }

        /// <summary>
        /// DateCleaned is independent of PreCleaning: neither is required or cleared when the other
        /// is set.
        /// </summary>
        [PacpName("Date_Cleaned")]
        public DateTime? DateCleaned { get; set; }

        [PacpName("Purpose_of_Survey")]
        public string Purpose { get; set; }

        [PacpName("InspectionLevel")]
        public string InspectionLevel { get; set; }

        [PacpName("Inspection_Status")]
        public string InspectionStatus { get; set; }

        // Location
        [PacpName("Consequence_Of_Failure")]
        public string ConsequenceOfFailure { get; set; }

        [PacpName("Drainage_Area")]
        public string DrainageArea { get; set; }

        [PacpName("Manhole_Number")]
        public string ManholeNumber { get; set; }

        [PacpName("Street")]
        public string Street { get; set; }

        [PacpName("City")]
        public string City { get; set; }

        [PacpName("Location_Code")]
        public string LocationCode { get; set; }

        /// <summary>
        /// Each surface type is its own bool rather than one choice, so several can be true
        /// together, such as asphalt and concrete collar. Because the flags are not nullable, a
        /// type that was not recorded and one recorded as absent both read as false.
        /// </summary>
        [PacpName("Surface_Type_Asphalt")]
        public bool SurfaceTypeAsphalt { get; set; }

        [PacpName("Surface_Type_ConcretePavement")]
        public bool SurfaceTypeConcretePavement { get; set; }

        [PacpName("Surface_Type_ConcreteCollar")]
        public bool SurfaceTypeConcreteCollar { get; set; }

        [PacpName("Surface_Type_GrassDirt")]
        public bool SurfaceTypeGrassDirt { get; set; }

        [PacpName("Surface_Type_Gravel")]
        public bool SurfaceTypeGravel { get; set; }

        [PacpName("Surface_Type_Other")]
        public bool SurfaceTypeOther { get; set; }

        [PacpName("Inflow_Potential_from_Runoff")]
        public string InflowPotentialFromRunoff { get; set; }

        [PacpName("Location_Details")]
        public string LocationDetails { get; set; }

        // Manhole attributes
        [PacpName("MH_Use")]
        public string MhUse { get; set; }

        [PacpName("Access_Type")]
        public string AccessType { get; set; }

        /// <summary>
        /// Years are plain nullable ints with no range check, so a YearRenewed earlier than
        /// YearConstructed is not prevented here.
        /// </summary>
        [PacpName("Year_Constructed")]
        public int? YearConstructed { get; set; }

        [PacpName("Year_Renewed")]
        public int? YearRenewed { get; set; }

        [PacpName("Evidence_Surcharge")]
        public string EvidenceSurcharge { get; set; }

        /// <summary>
        /// Rim and grade depths are stored as text, so whatever was supplied is kept exactly as
        /// written. Any arithmetic between them needs parsing first, and this class neither parses
        /// nor cross-checks them.
        /// </summary>
        [PacpName("Rim_to_Invert")]
        public string RimToInvert { get; set; }

        [PacpName("Rim_to_Lowest")]
        public string RimToLowest { get; set; }

        [PacpName("Rim_to_Grade")]
        public string RimToGrade { get; set; }

        [PacpName("Grade_to_Invert")]
        public string GradeToInvert { get; set; }

        [PacpName("Rim_to_Grade_Exposed")]
        public string RimToGradeExposed { get; set; }

        /// <summary>
        /// The coordinate values are strings kept as given; the class does not tie them to
        /// CoordinateSystem or VerticalDatum or check that they are numbers.
        /// </summary>
        [PacpName("Northing")]
        public string Northing { get; set; }

        [PacpName("Easting")]
        public string Easting { get; set; }

        [PacpName("Elevation")]
        public string Elevation { get; set; }

        [PacpName("Coordinate_System")]
        public string CoordinateSystem { get; set; }

        [PacpName("Vertical_Datum")]
        public string VerticalDatum { get; set; }

        [PacpName("GPS_Accuracy")]
        public string GpsAccuracy { get; set; }

        [PacpName("Additional_Info")]
        public string AdditionalInfo { get; set; }

        /// <summary>
        /// Cover types are independent flags like the surface types, so one cover can be marked
        /// both bolted and locking. False stands for both "no" and "not recorded".
        /// </summary>
        [PacpName("Cover_Type_Bolted")]
        public bool CoverTypeBolted { get; set; }

        [PacpName("Cover_Type_Gasketed")]
        public bool CoverTypeGasketed { get; set; }

        [PacpName("Cover_Type_Hatch_Double")]
        public bool CoverTypeHatchDouble { get; set; }

        [PacpName("Cover_Type_Hatch_Single")]
        public bool CoverTypeHatchSingle { get; set; }

        [PacpName("Cover_Type_Inner_Cover")]
        public bool CoverTypeInnerCover { get; set; }

        [PacpName("Cover_Type_Lamphole")]
        public bool CoverTypeLamphole { get; set; }

        [PacpName("Cover_Type_Locking")]
        public bool CoverTypeLocking { get; set; }

        [PacpName("Cover_Type_Removable_Center")]
        public bool CoverTypeRemovableCenter { get; set; }

        [PacpName("Cover_Type_Solid")]
        public bool CoverTypeSolid { get; set; }

        [PacpName("Cover_Type_Vented_Grate")]
        public bool CoverTypeVentedGrate { get; set; }

        [PacpName("Cover_Type_Vented_Holes")]
        public bool CoverTypeVentedHoles { get; set; }

        /// <summary>
        /// Cover and frame sizes from here on are strings. Meanwhile FrameOffsetDistance,
        /// ChimneyClearOpening, WallDiam and WallBySize are nullable decimals, so code that moves
        /// values in or out has to handle both kinds.
        /// </summary>
        [PacpName("Cover_Shape")]
        public string CoverShape { get; set; }

        [PacpName("Cover_Size")]
        public string CoverSize { get; set; }

        [PacpName("Center_Cover_Size")]
        public string CenterCoverSize { get; set; }

        [PacpName("Cover_Size_Width")]
        public string CoverSizeWidth { get; set; }

        [PacpName("Cover_Material")]
        public string CoverMaterial { get; set; }

        [PacpName("Hole_Diameter")]
        public string HoleDiameter { get; set; }

        [PacpName("Hole_Number")]
        public string HoleNumber { get; set; }

        [PacpName("Cover_Bearing_Surface_Dia")]
        public string CoverBearingSurfaceDia { get; set; }

        [PacpName("Cover_Bearing_Surface_Width")]
        public string CoverBearingSurfaceWidth { get; set; }

        [PacpName("Cover_Frame_Fit")]
        public string CoverFrameFit { get; set; }

        /// <summary>
        /// The defect flags and the Sound flag sit side by side with no rule linking them, so Sound
        /// and Broken can both be true at once. The same holds for the insert, ring, frame and seal
        /// condition groups below.
        /// </summary>
        [PacpName("Cover_Condition_BoltsMissing")]
        public bool CoverConditionBoltsMissing { get; set; }

        [PacpName("Cover_Condition_Broken")]
        public bool CoverConditionBroken { get; set; }

        [PacpName("Cover_Condition_Corroded")]
        public bool CoverConditionCorroded { get; set; }

        [PacpName("Cover_Condition_Cracked")]
        public bool CoverConditionCracked { get; set; }

        [PacpName("Cover_Condition_Missing")]
        public bool CoverConditionMissing { get; set; }

        [PacpName("Cover_Condition_Restraint_Defective")]
        public bool CoverConditionRestraintDefective { get; set; }

        [PacpName("Cover_Condition_Restraint_Missing")]
        public bool CoverConditionRestraintMissing { get; set; }

        [PacpName("Cover_Condition_Sound")]
        public bool CoverConditionSound { get; set; }

        [PacpName("Cover_Insert_Material")]
        public string CoverInsertMaterial { get; set; }

        [PacpName("Insert_Condition_Cracked")]
        public bool InsertConditionCracked { get; set; }

        [PacpName("Insert_Condition_Corroded")]
        public bool InsertConditionCorroded { get; set; }

        [PacpName("Insert_Condition_InsertFell")]
        public bool InsertConditionInsertFell { get; set; }

        [PacpName("Insert_Condition_Leaking")]
        public bool InsertConditionLeaking { get; set; }

        [PacpName("Insert_Condition_PoorlyFitting")]
        public bool InsertConditionPoorlyFitting { get; set; }

        [PacpName("Insert_Condition_Sound")]
        public bool InsertConditionSound { get; set; }

        [PacpName("Adjustment_Ring_Type")]
        public string AdjustmentRingType { get; set; }

        [PacpName("Adjustment_Ring_Material")]
        public string AdjustmentRingMaterial { get; set; }

        [PacpName("Ring_Condition_Broken")]
        public bool RingConditionBroken { get; set; }

        [PacpName("Ring_Condition_Corroded")]
        public bool RingConditionCorroded { get; set; }

        [PacpName("Ring_Condition_Cracked")]
        public bool RingConditionCracked { get; set; }

        [PacpName("Ring_Condition_Leaking")]
        public bool RingConditionLeaking { get; set; }

        [PacpName("Ring_Condition_PoorInstall")]
        public bool RingConditionPoorInstall { get; set; }

        [PacpName("Ring_Condition_Sound")]
        public bool RingConditionSound { get; set; }

        /// <summary>
        /// Ring height is text like the other component dimensions, so units or ranges are not
        /// enforced.
        /// </summary>
        [PacpName("Adjustment_Ring_Height")]
        public string AdjustmentRingHeight { get; set; }

        [PacpName("Frame_Material")]
        public string FrameMaterial { get; set; }

        [PacpName("Frame_Bearing_Surface_Width")]
        public string FrameBearingSurfaceWidth { get; set; }

        [PacpName("Frame_Bearing_Surface_Depth")]
        public string FrameBearingSurfaceDepth { get; set; }

        [PacpName("Frame_Clear_Open_Diam")]
        public string FrameClearOpenDiam { get; set; }

        [PacpName("Frame_Clear_Open_Width")]
        public string FrameClearOpenWidth { get; set; }

        [PacpName("Frame_Condition_Broken")]
        public bool FrameConditionBroken { get; set; }

        [PacpName("Frame_Condition_Coated")]
        public bool FrameConditionCoated { get; set; }

        [PacpName("Frame_Condition_Corroded")]
        public bool FrameConditionCorroded { get; set; }

        [PacpName("Frame_Condition_Cracked")]
        public bool FrameConditionCracked { get; set; }

        [PacpName("Frame_Condition_Missing")]
        public bool FrameConditionMissing { get; set; }

        [PacpName("Frame_Condition_Sound")]
        public bool FrameConditionSound { get; set; }

        [PacpName("Frame_Condition_Loose")]
        public bool FrameConditionLoose { get; set; }

        [PacpName("Seal_Condition_Cracked")]
        public bool SealConditionCracked { get; set; }

        [PacpName("Seal_Condition_Loose")]
        public bool SealConditionLoose { get; set; }

        [PacpName("Seal_Condition_Missing")]
        public bool SealConditionMissing { get; set; }

        [PacpName("Seal_Condition_Offset")]
        public bool SealConditionOffset { get; set; }

        [PacpName("Seal_Condition_Sound")]
        public bool SealConditionSound { get; set; }

        /// <summary>
        /// Unknown is a separate flag, not the absence of the others: an unknown seal is shown by
        /// setting it, while all seal flags false leaves the seal condition blank.
        /// </summary>
        [PacpName("Seal_Condition_Unknown")]
        public bool SealConditionUnknown { get; set; }

        /// <summary>
        /// As a nullable decimal this holds only numbers; null means no offset was given, and 0 is
        /// a recorded zero, distinct from null.
        /// </summary>
        [PacpName("Frame_Offset_Distance")]
        public decimal? FrameOffsetDistance { get; set; }

        [PacpName("Frame_Seal_Inflow")]
        public string FrameSealInflow { get; set; }

        [PacpName("Frame_Depth")]
        public string FrameDepth { get; set; }

        /// <summary>
        /// ChimneyPresent is text rather than bool, so it keeps whatever answer was supplied. The
        /// chimney fields after it are neither cleared nor required because of its value;
        /// BenchPresent and ChannelInstalled relate to their groups in the same way.
        /// </summary>
        [PacpName("Chimney_Present")]
        public string ChimneyPresent { get; set; }

        /// <summary>
        /// Two fixed material slots are available, and a third material has no place without a new
        /// property.
        /// </summary>
        [PacpName("Chimney_Material1")]
        public string ChimneyMaterial1 { get; set; }

        [PacpName("Chimney_Material2")]
        public string ChimneyMaterial2 { get; set; }

        [PacpName("Chimney_InI")]
        public string ChimneyInI { get; set; }

        [PacpName("Chimney_Clear_Opening")]
        public decimal? ChimneyClearOpening { get; set; }

        [PacpName("Chimney_Depth")]
        public string ChimneyDepth { get; set; }

        [PacpName("Chimney_Lining_Interior")]
        public string ChimneyLiningInterior { get; set; }

        [PacpName("Chimney_Lining_Exterior")]
        public string ChimneyLiningExterior { get; set; }

        [PacpName("Chimney_Condition")]
        public string ChimneyCondition { get; set; }

        [PacpName("Cone_Type")]
        public string ConeType { get; set; }

        [PacpName("Cone_Material")]
        public string ConeMaterial { get; set; }

        [PacpName("Cone_Depth")]
        public string ConeDepth { get; set; }

        [PacpName("Cone_Lining_Interior")]
        public string ConeLiningInterior { get; set; }

        [PacpName("Cone_Lining_Exterior")]
        public string ConeLiningExterior { get; set; }

        [PacpName("Cone_Condition")]
        public string ConeCondition { get; set; }

        /// <summary>
        /// Both wall sizes are nullable decimals, so either may be set alone; no relation between
        /// them is checked.
        /// </summary>
        [PacpName("Wall_Diam")]
        public decimal? WallDiam { get; set; }

        [PacpName("Wall_BySize")]
        public decimal? WallBySize { get; set; }

        [PacpName("Wall_Material")]
        public string WallMaterial { get; set; }

        [PacpName("Wall_Depth")]
        public string WallDepth { get; set; }

        [PacpName("Wall_Lining_Interior")]
        public string WallLiningInterior { get; set; }

        [PacpName("Wall_Lining_Exterior")]
        public string WallLiningExterior { get; set; }

        [PacpName("Wall_Condition")]
        public string WallCondition { get; set; }

        [PacpName("Bench_Present")]
        public string BenchPresent { get; set; }

        [PacpName("Bench_Material")]
        public string BenchMaterial { get; set; }

        [PacpName("Bench_Lining")]
        public string BenchLining { get; set; }

        [PacpName("Bench_Condition")]
        public string BenchCondition { get; set; }

        [PacpName("Channel_Installed")]
        public string ChannelInstalled { get; set; }

        [PacpName("Channel_Material")]
        public string ChannelMaterial { get; set; }

        [PacpName("Channel_Type")]
        public string ChannelType { get; set; }

        [PacpName("Channel_Exposure")]
        public string ChannelExposure { get; set; }

        [PacpName("Channel_Condition")]
        public string ChannelCondition { get; set; }

        /// <summary>
        /// StepNumber is a nullable int where null means not given; StepMaterial is kept whether or
        /// not a step count is present.
        /// </summary>
        [PacpName("Step_Number")]
        public int? StepNumber { get; set; }

        [PacpName("Step_Material")]
        public string StepMaterial { get; set; }

        // Other information 
        [PacpName("AdditionalComponentInformation")]
        public string AdditionalComponentInformation { get; set; }

        /// <summary>
        /// Free text with no length or format limit applied here.
        /// </summary>
        [PacpName("Other_Manhole_Appurtenances")]
        public string OtherManholeAppurtenances { get; set; }

        /// <summary>
        /// Defaults to false when not set. The class applies no unit conversion based on it, so
        /// every string and decimal keeps the value it was given whichever way the flag is set.
        /// </summary>
        [PacpName("IsImperial")]
        public bool IsImperial { get; set; }
        #endregion
    }
}
