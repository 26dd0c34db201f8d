/*
 * Holds one manhole inspection record as a flat set of public auto-properties, each tagged with a
 * PacpName attribute whose string is the field name paired with that property. There is no logic:
 * values are only stored and read through the accessors, with no validation, no defaults beyond
 * the CLR ones and no required order of assignment. Unassigned text and nullable properties stay
 * null, while non-nullable Boolean and Int32 properties start at false and 0. For that reason a
 * reader can tell "never set" from "explicitly false or zero" only on the nullable properties.
 */
using System;

using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v7.Entities
{
    /// <summary>
    /// Every member is an independent get/set property, so any property can be set in any order and
    /// setting one never changes another. The attribute strings do not follow one pattern: most use
    /// underscores (Surveyed_By), some are run together (PreCleaning, WorkOrder), and some are
    /// uppercase (TAP_ID). A new property must therefore carry its exact field name in the
    /// attribute, because that name cannot be rebuilt from the property name.
    /// </summary>
    public class MacpInspection
    {
        #region MACP 7.0

        /// <summary>
        /// Non-nullable, so a record whose identifier was never assigned reads as 0 rather than
        /// null, and 0 cannot be told apart from a real identifier of 0.
        /// </summary>
        [PacpName("InspectionID")]
        public Int32 InspectionId { get; set; }

        /// <summary>
        /// The attribute string differs from the property name by underscores and casing, so
        /// renaming the property leaves the paired field name unchanged, while editing the
        /// attribute string changes the pairing.
        /// </summary>
        [PacpName("Surveyed_By")]
        public String SurveyedBy { get; set; }

        [PacpName("Reviewed_By")]
        public String ReviewedBy { get; set; }

        [PacpName("Reviewer_Certificate_Number")]
        public String ReviewerCertificateNumber { get; set; }

        [PacpName("Certificate_Number")]
        public String CertificateNumber { get; set; }

        [PacpName("Owner")]
        public String Owner { get; set; }

        [PacpName("Customer")]
        public String Customer { get; set; }

        [PacpName("Drainage_Area")]
        public String DrainageArea { get; set; }

        /// <summary>
        /// Nullable, unlike InspectionId, so a missing sheet number stays null instead of
        /// collapsing to 0.
        /// </summary>
        [PacpName("Sheet_Number")]
        public Int32? SheetNumber { get; set; }

        [PacpName("PO_Number")]
        public String PoNumber { get; set; }

        /// <summary>
        /// Kept as raw text next to the typed InspectionDate below; the two are separate
        /// properties, and assigning one neither parses into nor updates the other.
        /// </summary>
        [PacpName("Date")]
        public String Date { get; set; }

        [PacpName("Inspection_Date")]
        public DateTime? InspectionDate { get; set; }

        /// <summary>
        /// Raw text form of the time; InspectionTime below is the typed counterpart and is likewise
        /// not kept in sync with it.
        /// </summary>
        [PacpName("Time")]
        public String Time { get; set; }

        /// <summary>
        /// Typed as a full DateTime?, so a time-only value still carries a date part, and that date
        /// part is whatever the assigning code put there.
        /// </summary>
        [PacpName("Inspection_Time")]
        public DateTime? InspectionTime { get; set; }

        [PacpName("Street")]
        public String Street { get; set; }

        [PacpName("City")]
        public String City { get; set; }

        [PacpName("Location_Details")]
        public String LocationDetails { get; set; }

        [PacpName("Manhole_Number")]
        public String ManholeNumber { get; set; }

        /// <summary>
        /// Depth measurements such as this one are held as text with no unit or numeric parsing.
        /// Whether they are imperial or metric is recorded only in the separate IsImperial flag, so
        /// comparing or summing them requires parsing first.
        /// </summary>
        [PacpName("Rim_to_Invert")]
        public String RimToInvert { get; set; }

        [PacpName("Grade_to_Invert")]
        public String GradeToInvert { get; set; }

        [PacpName("Rim_to_Grade")]
        public String RimToGrade { get; set; }

        [PacpName("Rim_to_Grade_Exposed")]
        public String RimToGradeExposed { get; set; }

        [PacpName("MH_Use")]
        public String MhUse { get; set; }

        [PacpName("Year_Constructed")]
        public String YearConstructed { get; set; }

        [PacpName("Year_Renewed")]
        public String YearRenewed { get; set; }

        [PacpName("Media_Label")]
        public String MediaLabel { get; set; }

        [PacpName("Purpose")]
        public String Purpose { get; set; }

        [PacpName("Category")]
        public String Category { get; set; }

        [PacpName("PreCleaning")]
        public String PreCleaning { get; set; }

        /// <summary>
        /// Typed date, unlike the text Date field, so it is null when no cleaning date was
        /// recorded.
        /// </summary>
        [PacpName("Date_Cleaned")]
        public DateTime? DateCleaned { get; set; }

        [PacpName("Weather")]
        public String Weather { get; set; }

        [PacpName("Location_Code")]
        public String LocationCode { get; set; }

        [PacpName("Additional_Info")]
        public String AdditionalInfo { get; set; }

        /// <summary>
        /// The surface-type flags are plain non-nullable Booleans, each defaulting to false.
        /// Nothing makes them mutually exclusive, so several can be true at once, and an unreported
        /// surface reads the same as one reported as absent.
        /// </summary>
        [PacpName("Surface_Type_Asphalt")]
        public Boolean SurfaceTypeAsphalt { get; set; }

        [PacpName("Surface_Type_ConcretePavement")]
        public Boolean SurfaceTypeConcretePavement { get; set; }

        [PacpName("Surface_Type_ConcreteCollar")]
        public Boolean SurfaceTypeConcreteCollar { get; set; }

        [PacpName("Surface_Type_GrassDirt")]
        public Boolean SurfaceTypeGrassDirt { get; set; }

        [PacpName("Surface_Type_Gravel")]
        public Boolean SurfaceTypeGravel { get; set; }

        [PacpName("Surface_Type_Other")]
        public Boolean SurfaceTypeOther { get; set; }

        [PacpName("Inflow_Potential_from_Runoff")]
        public String InflowPotentialFromRunoff { get; set; }

        [PacpName("AdditionalComponentInfo")]
        public String AdditionalComponentInfo { get; set; }

        [PacpName("Access_Type")]
        public String AccessType { get; set; }

        /// <summary>
        /// Northing, Easting and Elevation are nullable decimals, so a missing coordinate stays
        /// null rather than 0. A 0 value is therefore a real coordinate.
        /// </summary>
        [PacpName("Northing")]
        public Decimal? Northing { get; set; }

        [PacpName("Easting")]
        public Decimal? Easting { get; set; }

        [PacpName("Elevation")]
        public Decimal? Elevation { get; set; }

        [PacpName("Coordinate_System")]
        public String CoordinateSystem { get; set; }

        [PacpName("Vertical_Datum")]
        public String VerticalDatum { get; set; }

        [PacpName("GPS_Accuracy")]
        public String GpsAccuracy { get; set; }

        [PacpName("Inspection_Status")]
        public String InspectionStatus { get; set; }

        /// <summary>
        /// Lowercase string is the same System.String type as the String used elsewhere; the
        /// spelling difference has no effect.
        /// </summary>
        [PacpName("Evidence_Surcharge")]
        public string EvidenceSurcharge { get; set; }

        /// <summary>
        /// Defaults to false when never set, so an unassigned record reads as non-imperial; the
        /// text measurements above carry no unit of their own.
        /// </summary>
        [PacpName("IsImperial")]
        public Boolean IsImperial { get; set; }

        [PacpName("Cover_Shape")]
        public String CoverShape { get; set; }

        [PacpName("Center_Cover_Size")]
        public String CenterCoverSize { get; set; }

        [PacpName("Cover_Size")]
        public String CoverSize { get; set; }

        [PacpName("Cover_Size_Width")]
        public String CoverSizeWidth { get; set; }

        [PacpName("Cover_Material")]
        public String CoverMaterial { get; set; }

        /// <summary>
        /// Unlike the surface-type flags, the cover-type flags are nullable. This gives three
        /// states: true, false, and null for not recorded.
        /// </summary>
        [PacpName("Cover_Type_Solid")]
        public Boolean? CoverTypeSolid { get; set; }

        [PacpName("Cover_Type_Vented")]
        public Boolean? CoverTypeVented { get; set; }

        [PacpName("Cover_Type_Gasketed")]
        public Boolean? CoverTypeGasketed { get; set; }

        [PacpName("Cover_Type_Bolted")]
        public Boolean? CoverTypeBolted { get; set; }

        [PacpName("Cover_Type_Inner_Cover")]
        public Boolean? CoverTypeInnerCover { get; set; }

        [PacpName("Cover_Type_Locking")]
        public Boolean? CoverTypeLocking { get; set; }

        [PacpName("Cover_Type_Hatch_Single")]
        public Boolean? CoverTypeHatchSingle { get; set; }

        [PacpName("Cover_Type_Hatch_Double")]
        public Boolean? CoverTypeHatchDouble { get; set; }

        [PacpName("Cover_Type_Removable_Center")]
        public Boolean? CoverTypeRemovableCenter { get; set; }

        [PacpName("Cover_Type_Lamphole")]
        public Boolean? CoverTypeLamphole { get; set; }

        [PacpName("Hole_Diameter")]
        public String HoleDiameter { get; set; }

        [PacpName("Hole_Number")]
        public String HoleNumber { get; set; }

        [PacpName("Cover_Bearing_Surface_Dia")]
        public String CoverBearingSurfaceDia { get; set; }

        [PacpName("Cover_Bearing_Surface_Width")]
        public String CoverBearingSurfaceWidth { get; set; }

        [PacpName("Cover_Frame_Fit")]
        public String CoverFrameFit { get; set; }

        /// <summary>
        /// Condition flags in each group, such as Sound alongside Cracked or Broken, are
        /// independent nullable Booleans. Nothing prevents contradictory combinations such as both
        /// Sound and Cracked being true, so any consistency rule has to live in the code that fills
        /// or reads them.
        /// </summary>
        [PacpName("Cover_Condition_Sound")]
        public Boolean? CoverConditionSound { get; set; }

        [PacpName("Cover_Condition_Cracked")]
        public Boolean? CoverConditionCracked { get; set; }

        [PacpName("Cover_Condition_Broken")]
        public Boolean? CoverConditionBroken { get; set; }


        [PacpName("Cover_Condition_Corroded")]
        public Boolean? CoverConditionCorroded { get; set; }


        [PacpName("Cover_Condition_BoltsMissing")]
        public Boolean? CoverConditionBoltsMissing { get; set; }


        [PacpName("Cover_Condition_Missing")]
        public Boolean? CoverConditionMissing { get; set; }


        [PacpName("Cover_Condition_Restraint_Missing")]
        public Boolean? CoverConditionRestraintMissing { get; set; }

        [PacpName("Cover_Condition_Restraint_Defective")]
        public Boolean? CoverConditionRestraintDefective { get; set; }

        /// <summary>
        /// Stored as free text; no set of allowed values is enforced here.
        /// </summary>
        [PacpName("Cover_Insert_Type")]
        public String CoverInsertType { get; set; }

        [PacpName("Insert_Condition_Sound")]
        public Boolean? InsertConditionSound { get; set; }


        [PacpName("Insert_Condition_PoorlyFitting")]
        public Boolean? InsertConditionPoorlyFitting { get; set; }

        [PacpName("Insert_Condition_Cracked")]
        public Boolean? InsertConditionCracked { get; set; }

        [PacpName("Insert_Condition_Leaking")]
        public Boolean? InsertConditionLeaking { get; set; }

        [PacpName("Insert_Condition_InsertFell")]
        public Boolean? InsertConditionInsertFell { get; set; }

        [PacpName("Insert_Condition_Corroded")]
        public Boolean? InsertConditionCorroded { get; set; }

        /// <summary>
        /// Type, material and height of the adjustment ring are text, while its condition is split
        /// into the nullable flags that follow.
        /// </summary>
        [PacpName("Adjustment_Ring_Type")]
        public String AdjustmentRingType { get; set; }

        [PacpName("Adjustment_Ring_Material")]
        public String AdjustmentRingMaterial { get; set; }

        [PacpName("Ring_Condition_Sound")]
        public Boolean? RingConditionSound { get; set; }


        [PacpName("Ring_Condition_Cracked")]
        public Boolean? RingConditionCracked { get; set; }

        [PacpName("Ring_Condition_Broken")]
        public Boolean? RingConditionBroken { get; set; }

        [PacpName("Ring_Condition_Corroded")]
        public Boolean? RingConditionCorroded { get; set; }

        [PacpName("Ring_Condition_Leaking")]
        public Boolean? RingConditionLeaking { get; set; }

        [PacpName("Ring_Condition_PoorInstall")]
        public Boolean? RingConditionPoorInstall { get; set; }

        [PacpName("Adjustment_Ring_Height")]
        public String AdjustmentRingHeight { get; set; }

        /// <summary>
        /// Frame dimensions in this group are text, while FrameOffsetDistance further down is a
        /// nullable decimal, so the two kinds need different handling when read.
        /// </summary>
        [PacpName("Frame_Material")]
        public String FrameMaterial { get; set; }

        [PacpName("Frame_Bearing_Surface_Width")]
        public String FrameBearingSurfaceWidth { get; set; }

        [PacpName("Frame_Bearing_Surface_Depth")]
        public String FrameBearingSurfaceDepth { get; set; }

        [PacpName("Frame_Clear_Open_Width")]
        public String FrameClearOpenWidth { get; set; }

        [PacpName("Frame_Clear_Open_Diam")]
        public String FrameClearOpenDiam { get; set; }

        [PacpName("Frame_Condition_Sound")]
        public Boolean? FrameConditionSound { get; set; }

        [PacpName("Frame_Condition_Cracked")]
        public Boolean? FrameConditionCracked { get; set; }

        [PacpName("Frame_Condition_Broken")]
        public Boolean? FrameConditionBroken { get; set; }

        [PacpName("Frame_Condition_Missing")]
        public Boolean? FrameConditionMissing { get; set; }

        [PacpName("Frame_Condition_Corroded")]
        public Boolean? FrameConditionCorroded { get; set; }

        [PacpName("Frame_Condition_Coated")]
        public Boolean? FrameConditionCoated { get; set; }

        [PacpName("Seal_Condition_Sound")]
        public Boolean? SealConditionSound { get; set; }

        [PacpName("Seal_Condition_Cracked")]
        public Boolean? SealConditionCracked { get; set; }

        [PacpName("Seal_Condition_Loose")]
        public Boolean? SealConditionLoose { get; set; }

        [PacpName("Seal_Condition_Offset")]
        public Boolean? SealConditionOffset { get; set; }

        [PacpName("Seal_Condition_Missing")]
        public Boolean? SealConditionMissing { get; set; }

        /// <summary>
        /// Nullable decimal, so an unrecorded offset is null rather than 0.
        /// </summary>
        [PacpName("Frame_Offset_Distance")]
        public Decimal? FrameOffsetDistance { get; set; }

        [PacpName("Frame_Seal_Inflow")]
        public String FrameSealInflow { get; set; }

        [PacpName("Frame_Depth")]
        public String FrameDepth { get; set; }

        [PacpName("Chimney_Present")]
        public String ChimneyPresent { get; set; }

        /// <summary>
        /// Two separate text slots hold chimney materials; nothing orders them or requires the
        /// second to be empty when the first is.
        /// </summary>
        [PacpName("Chimney_Material1")]
        public String ChimneyMaterial1 { get; set; }

        [PacpName("Chimney_Material2")]
        public String ChimneyMaterial2 { get; set; }

        /// <summary>
        /// Paired with Chimney_InI; the mixed casing in both names is kept exactly as written.
        /// </summary>
        [PacpName("Chimney_InI")]
        public String ChimneyInI { get; set; }

        /// <summary>
        /// Numeric, unlike ChimneyDepth below, which stays as text.
        /// </summary>
        [PacpName("Chimney_Clear_Opening")]
        public Decimal? ChimneyClearOpening { get; set; }

        [PacpName("Chimney_Depth")]
        public String ChimneyDepth { get; set; }

        [PacpName("Chimney_Lining_Interior")]
        public String ChimneyLiningInterior { get; set; }

        [PacpName("Chimney_Lining_Exterior")]
        public String ChimneyLiningExterior { get; set; }

        [PacpName("Chimney_Condition")]
        public String ChimneyCondition { get; set; }

        /// <summary>
        /// Uppercase identifier field; the attribute string, not the property's casing, gives the
        /// paired name.
        /// </summary>
        [PacpName("TAP_ID")]
        public String TapId { get; set; }

        [PacpName("Cone_Type")]
        public String ConeType { get; set; }

        [PacpName("Cone_Material")]
        public String ConeMaterial { get; set; }

        [PacpName("Cone_Depth")]
        public String ConeDepth { get; set; }

        [PacpName("Cone_Lining_Interior")]
        public String ConeLiningInterior { get; set; }

        [PacpName("Cone_Lining_Exterior")]
        public String ConeLiningExterior { get; set; }

        [PacpName("Cone_Condition")]
        public String ConeCondition { get; set; }

        [PacpName("CHA_ID")]
        public String ChaId { get; set; }

        /// <summary>
        /// Both wall dimensions are nullable decimals, while WallDepth below is text.
        /// </summary>
        [PacpName("Wall_Diam")]
        public Decimal? WallDiam { get; set; }

        [PacpName("Wall_BySize")]
        public Decimal? WallBySize { get; set; }

        [PacpName("Wall_Material")]
        public String WallMaterial { get; set; }

        [PacpName("Wall_Depth")]
        public String WallDepth { get; set; }

        [PacpName("Wall_Lining_Interior")]
        public String WallLiningInterior { get; set; }

        [PacpName("Wall_Lining_Exterior")]
        public String WallLiningExterior { get; set; }

        [PacpName("Wall_Condition")]
        public String WallCondition { get; set; }

        /// <summary>
        /// Like the other uppercase identifier fields, held as free text with no format check.
        /// </summary>
        [PacpName("BEN_ID")]
        public String BenId { get; set; }

        [PacpName("Bench_Present")]
        public String BenchPresent { get; set; }

        [PacpName("Bench_Material")]
        public String BenchMaterial { get; set; }

        [PacpName("Bench_Lining")]
        public String BenchLining { get; set; }

        [PacpName("Bench_Condition")]
        public String BenchCondition { get; set; }

        [PacpName("CHN_ID")]
        public String ChnId { get; set; }

        [PacpName("Channel_Installed")]
        public String ChannelInstalled { get; set; }

        [PacpName("Channel_Material")]
        public String ChannelMaterial { get; set; }

        [PacpName("Channel_Type")]
        public String ChannelType { get; set; }

        [PacpName("Channel_Exposure")]
        public String ChannelExposure { get; set; }

        [PacpName("Channel_Condition")]
        public String ChannelCondition { get; set; }

        [PacpName("ACC_ID")]
        public String AccId { get; set; }

        /// <summary>
        /// Nullable count, so a missing step count is null rather than 0.
        /// </summary>
        [PacpName("Step_Number")]
        public Int32? StepNumber { get; set; }

        [PacpName("Step_Material")]
        public String StepMaterial { get; set; }

        /// <summary>
        /// Held as text even though the name suggests a number; no parsing happens here.
        /// </summary>
        [PacpName("PressureValue")]
        public String PressureValue { get; set; }

        [PacpName("Job_Standard")]
        public String JobStandard { get; set; }

        [PacpName("WorkOrder")]
        public String WorkOrder { get; set; }

        [PacpName("Project")]
        public String Project { get; set; }

        /// <summary>
        /// Declared with lowercase string, like the next property; the type is the same as String.
        /// </summary>
        [PacpName("InspectionLevel")]
        public string InspectionLevel { get; set; }

        /// <summary>
        /// Last property of the record, held as text with no enforced range or code list.
        /// </summary>
        [PacpName("Consequence_Of_Failure")]
        public string ConsequenceOfFailure { get; set; }

        #endregion
    }
}
