/*
 * Holds one manhole inspection record as plain auto-properties with no logic of its own. It covers
 * header and location data, then findings for the cover, insert, adjustment ring, frame, seal,
 * chimney, cone, wall, bench, channel and steps. Every property inside the region carries a
 * PacpName attribute with a paired string, and the three properties after the region carry none.
 * MacpV4_4 keeps these records in its Inspections collection and reads their Project values to
 * find a project name. Nullability varies: some yes/no fields are plain bool and others bool?, and
 * some sizes are decimal? while similar ones are string.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using System;
using System.ComponentModel.DataAnnotations;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Entities
{
    public class MacpInspectionsV4_4
    {
        #region /* BRAREZA Definitions */

        /// <summary>
        /// Plain int, so a new instance has InspectionId 0 until it is set. The attribute string
        /// differs in case from the property name, and renaming the property leaves that string as
        /// it is.
        /// </summary>
        [PacpName("InspectionID")]
        public int InspectionId { get; set; }

        [PacpName("Surveyed_By")]
        public string SurveyedBy { get; set; }

        [PacpName("Certificate_Number")]
        public string CertificateNumber { get; set; }

        [PacpName("Owner")]
        public string Owner { get; set; }

        [PacpName("Customer")]
        public string Customer { get; set; }

        [PacpName("Drainage_Area")]
        public string DrainageArea { get; set; }

        /// <summary>
        /// Nullable, so a sheet number that was never given stays null rather than reading as 0.
        /// </summary>
        [PacpName("Sheet_Number")]
        public int? SheetNumber { get; set; }

        [PacpName("PO_Number")]
        public string PoNumber { get; set; }

        /// <summary>
        /// Date and Time are two separate DateTime? values, and nothing in this class combines them
        /// into one moment.
        /// </summary>
        [PacpName("Date")]
        public DateTime? Date { get; set; }

        [PacpName("Time")]
        public DateTime? Time { get; set; }

        [PacpName("Street")]
        public string Street { get; set; }

        [PacpName("City")]
        public string City { get; set; }

        [PacpName("Location_Details")]
        public string LocationDetails { get; set; }

        [PacpName("Manhole_Number")]
        public string ManholeNumber { get; set; }


        /// <summary>
        /// Rim, grade and invert distances are decimal? and carry no unit in their type. IsImperial
        /// is the one field here that relates to units.
        /// </summary>
        [PacpName("Rim_to_Invert")]
        public decimal? RimToInvert { get; set; }

        [PacpName("Grade_to_Invert")]
        public decimal? GradeToInvert { get; set; }

        [PacpName("Rim_to_Grade")]
        public decimal? RimToGrade { get; set; }

        [PacpName("MH_Use")]
        public string MhUse { get; set; }

        /// <summary>
        /// Year fields are strings, so a value is kept exactly as given and is not checked as a
        /// year in this class.
        /// </summary>
        [PacpName("Year_Built")]
        public string YearBuilt { get; set; }


        [PacpName("Year_Renewed")]
        public string YearRenewed { get; set; }

        [PacpName("Media_Label")]
        public string MediaLabel { get; set; }

        [PacpName("Purpose")]
        public string Purpose { get; set; }

        [PacpName("Category")]
        public string Category { get; set; }

        [PacpName("Pre-Cleaning")]
        public string PreCleaning { get; set; }

        [PacpName("Date_Cleaned")]
        public DateTime? DateCleaned { get; set; }

        [PacpName("Weather")]
        public string Weather { get; set; }

        [PacpName("Location_Code")]
        public string LocationCode { get; set; }

        [PacpName("Additional_Info")]
        public string AdditionalInfo { get; set; }

        /// <summary>
        /// The six surface flags are plain bool, so an unset flag reads false and can't be told
        /// apart from an explicit no. Nothing here stops more than one of them being true at once.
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

        /// <summary>
        /// Code refers to this field as PotentialFomRunoff, while its attribute string is
        /// Potential_for_Runoff. Changing either one leaves the other unchanged.
        /// </summary>
        [PacpName("Potential_for_Runoff")]
        public string PotentialFomRunoff { get; set; }

        [PacpName("Access_Type")]
        public string AccessType { get; set; }

        /// <summary>
        /// Northing, Easting and Elevation are decimal?, so a point without coordinates stays null
        /// instead of becoming 0, 0.
        /// </summary>
        [PacpName("Northing")]
        public decimal? Northing { get; set; }

        [PacpName("Easting")]
        public decimal? Easting { get; set; }

        [PacpName("Elevation")]
        public decimal? Elevation { get; set; }

        [PacpName("Coordinate_System")]
        public string CoordinateSystem { get; set; }

        [PacpName("GPS_Accuracy")]
        public string GpsAccuracy { get; set; }

        [PacpName("Inspection_Status")]
        public string InspectionStatus { get; set; }

        /// <summary>
        /// Plain bool, so it reads false until it is set.
        /// </summary>
        [PacpName("Evidence_Surcharge")]
        public bool EvidenceSurcharge { get; set; }


        /// <summary>
        /// Plain bool defaulting to false, so a new record reads as not imperial until this is set.
        /// </summary>
        [PacpName("IsImperial")]
        public bool IsImperial { get; set; }

        [PacpName("Cover_Shape")]
        public string CoverShape { get; set; }

        /// <summary>
        /// The cover size and its width are separate decimal? values, and either one may be null on
        /// its own.
        /// </summary>
        [PacpName("Cover_Size")]
        public decimal? CoverSize { get; set; }

        [PacpName("Cover_Size_Width")]
        public decimal? CoverSizeWidth { get; set; }

        [PacpName("Cover_Material")]
        public string CoverMaterial { get; set; }

        /// <summary>
        /// The cover type flags, like all the condition flags below, are bool?, so null (not
        /// recorded) stays distinct from false. This differs from the plain-bool surface flags
        /// above.
        /// </summary>
        [PacpName("Cover_Type_Solid")]
        public bool? CoverTypeSolid { get; set; }

        [PacpName("Cover_Type_Vented")]
        public bool? CoverTypeVented { get; set; }

        [PacpName("Cover_Type_Gasketed")]
        public bool? CoverTypeGasketed { get; set; }

        [PacpName("Cover_Type_Bolted")]
        public bool? CoverTypeBolted { get; set; }

        [PacpName("Cover_Type_Inner_Cover")]
        public bool? CoverTypeInnerCover { get; set; }

        [PacpName("Cover_Type_Locking")]
        public bool? CoverTypeLocking { get; set; }

        /// <summary>
        /// Hole diameter and hole number are strings, so no numeric range or format is enforced
        /// here.
        /// </summary>
        [PacpName("Hole_Diameter")]
        public string HoleDiameter { get; set; }

        [PacpName("Hole_Number")]
        public string HoleNumber { get; set; }

        [PacpName("Cover_Bearing_Surface_Dia")]
        public decimal? CoverBearingSurfaceDia { get; set; }

        [PacpName("Cover_Bearing_Surface_Dia_Width")]
        public decimal? CoverBearingSurfaceDiaWidth { get; set; }

        [PacpName("Cover_Frame_Fit")]
        public string CoverFrameFit { get; set; }

        /// <summary>
        /// Several condition flags, Sound among them, can be true at the same time, because nothing
        /// in this class relates them to one another.
        /// </summary>
        [PacpName("Cover_Condition_Sound")]
        public bool? CoverConditionSound { get; set; }

        [PacpName("Cover_Condition_Broken")]
        public bool? CoverConditionBroken { get; set; }

        [PacpName("Cover_Condition_Corroded")]
        public bool? CoverConditionCorroded { get; set; }

        [PacpName("Cover_Condition_Cracked")]
        public bool? CoverConditionCracked { get; set; }

        [PacpName("Cover_Condition_BoltsMissing")]
        public bool? CoverConditionBoltsMissing { get; set; }

        [PacpName("Cover_Condition_Missing")]
        public bool? CoverConditionMissing { get; set; }

        [PacpName("Cover_Insert_Type")]
        public string CoverInsertType { get; set; }

        [PacpName("Insert_Condition_Sound")]
        public bool? InsertConditionSound { get; set; }

        [PacpName("Insert_Condition_PoorlyFitting")]
        public bool? InsertConditionPoorlyFitting { get; set; }

        [PacpName("Insert_Condition_Cracked")]
        public bool? InsertConditionCracked { get; set; }

        [PacpName("Insert_Condition_Leaking")]
        public bool? InsertConditionLeaking { get; set; }

        [PacpName("Insert_Condition_InsertFell")]
        public bool? InsertConditionInsertFell { get; set; }

        [PacpName("Adjustment_Ring_Type")]
        public string AdjustmentRingType { get; set; }

        [PacpName("Ring_Condition_Sound")]
        public bool? RingConditionSound { get; set; }

        [PacpName("Ring_Condition_Cracked")]
        public bool? RingConditionCracked { get; set; }

        [PacpName("Ring_Condition_Broken")]
        public bool? RingConditionBroken { get; set; }

        [PacpName("Ring_Condition_Corroded")]
        public bool? RingConditionCorroded { get; set; }

        [PacpName("Ring_Condition_Leaking")]
        public bool? RingConditionLeaking { get; set; }

        [PacpName("Ring_Condition_PoorInstall")]
        public bool? RingConditionPoorInstall { get; set; }

        /// <summary>
        /// Adjustment ring height and the frame dimensions are strings, whereas FrameOffsetDistance
        /// and the wall sizes are decimal?. Moving a value between the two kinds needs a
        /// conversion.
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

        [PacpName("Frame_Condition_Sound")]
        public bool? FrameConditionSound { get; set; }

        [PacpName("Frame_Condition_Cracked")]
        public bool? FrameConditionCracked { get; set; }

        [PacpName("Frame_Condition_Broken")]
        public bool? FrameConditionBroken { get; set; }

        [PacpName("Frame_Condition_Missing")]
        public bool? FrameConditionMissing { get; set; }

        [PacpName("Frame_Condition_Corroded")]
        public bool? FrameConditionCorroded { get; set; }

        [PacpName("Frame_Condition_Coated")]
        public bool? FrameConditionCoated { get; set; }

        [PacpName("Seal_Condition_Sound")]
        public bool? SealConditionSound { get; set; }

        [PacpName("Seal_Condition_Cracked")]
        public bool? SealConditionCracked { get; set; }

        [PacpName("Seal_Condition_Loose")]
        public bool? SealConditionLoose { get; set; }

        [PacpName("Seal_Condition_Offset")]
        public bool? SealConditionOffset { get; set; }

        /// <summary>
        /// Nullable decimal, so an offset that was not measured stays null rather than 0.
        /// </summary>
        [PacpName("Frame_Offset_Distance")]
        public decimal? FrameOffsetDistance { get; set; }


        [PacpName("Frame_Seal_Inflow")]
        public string FrameSealInflow { get; set; }

        [PacpName("Frame_Depth")]
        public string FrameDepth { get; set; }

        /// <summary>
        /// Two separate chimney material slots. Nothing here orders them or requires the second one
        /// to be filled.
        /// </summary>
        [PacpName("Chimney_Material1")]
        public string ChimneyMaterial1 { get; set; }

        [PacpName("Chimney_Material2")]
        public string ChimneyMaterial2 { get; set; }

        [PacpName("Chimney_InI")]
        public string ChimneyInI { get; set; }

        /// <summary>
        /// ChimneyClearOpening is decimal?, while ChimneyDepth below is a string.
        /// </summary>
        [PacpName("Chimney_Clear_Opening")]
        public decimal? ChimneyClearOpening { get; set; }

        [PacpName("Chimney_Depth")]
        public string ChimneyDepth { get; set; }

        [PacpName("Chimney_Lining_Interior")]
        public string ChimneyLiningInterior { get; set; }

        [PacpName("Chimney_Lining_Exterior")]
        public string ChimneyLiningExterior { get; set; }


        /// <summary>
        /// All cone fields are strings, including ConeDepth, so no numeric check applies to them.
        /// </summary>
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


        /// <summary>
        /// WallDiam, WallBySize and WallDepth are decimal?, unlike the string depths used for the
        /// chimney and cone.
        /// </summary>
        [PacpName("Wall_Diam")]
        public decimal? WallDiam { get; set; }

        [PacpName("Wall_BySize")]
        public decimal? WallBySize { get; set; }

        [PacpName("Wall_Material")]
        public string WallMaterial { get; set; }

        [PacpName("Wall_Depth")]
        public decimal? WallDepth { get; set; }

        [PacpName("Wall_Lining_Interior")]
        public string WallLiningInterior { get; set; }

        [PacpName("Wall_Lining_Exterior")]
        public string WallLiningExterior { get; set; }

        /// <summary>
        /// BenchPresent is a string, unlike the bool ChannelInstalled, so its allowed values are
        /// not limited here.
        /// </summary>
        [PacpName("Bench_Present")]
        public string BenchPresent { get; set; }

        [PacpName("Bench_Material")]
        public string BenchMaterial { get; set; }

        [PacpName("Bench_Lining")]
        public string BenchLining { get; set; }

        /// <summary>
        /// Plain bool, so an unset value reads false.
        /// </summary>
        [PacpName("Channel_Installed")]
        public bool ChannelInstalled { get; set; }

        [PacpName("Channel_Material")]
        public string ChannelMaterial { get; set; }

        [PacpName("Channel_Type")]
        public string ChannelType { get; set; }

        [PacpName("Channel_Exposure")]
        public string ChannelExposure { get; set; }

        /// <summary>
        /// Nullable int, so a step count that was not recorded stays null instead of 0.
        /// </summary>
        [PacpName("Step_Number")]
        public int? StepNumber { get; set; }

        [PacpName("Step_Material")]
        public string StepMaterial { get; set; }

        #endregion

        /// <summary>
        /// These three properties sit outside the region and have no PacpName attribute.
        /// PressureValue is a non-nullable decimal, so it reads 0 until it is set.
        /// </summary>
        public decimal PressureValue { get; set; }
        public string WorkOrder { get; set; }
        /// <summary>
        /// MacpV4_4.GetProjectName returns the first Project value among its inspections that is
        /// not null, empty or whitespace.
        /// </summary>
        public string Project { get; set; }
    }
}
