/*
 * Holds one V6 manhole inspection as a flat set of settable properties: the survey header,
 * location and surface, coordinates, then cover, insert, adjustment ring, frame, seal, chimney,
 * cone, wall, bench, channel and step details. Unlike the other V6 entities, it derives from no
 * V4_4 type, so every field is declared here. Each property except the last three carries a
 * PacpName string. The class has no logic, validation or unit conversion, so values stay exactly
 * as assigned.
 */
using System;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Entities;
public class MacpInspectionsV6
{
    /// <summary>
    /// InspectionID is the only non-nullable int here, so an unset instance reads 0 rather than
    /// null.
    /// </summary>
    [PacpName("InspectionID")]
    public int InspectionId { get; set; }

    [PacpName("Surveyed_By")]
    public string? SurveyedBy { get; set; }

    [PacpName("Certificate_Number")]
    public string? CertificateNumber { get; set; }

    [PacpName("Owner")]
    public string? Owner { get; set; }

    [PacpName("Customer")]
    public string? Customer { get; set; }

    [PacpName("Drainage_Area")]
    public string? DrainageArea { get; set; }

    [PacpName("Sheet_Number")]
    public int? SheetNumber { get; set; }

    [PacpName("PO_Number")]
    public string? PoNumber { get; set; }

    /// <summary>
    /// Date and Time are two separate nullable DateTime values; nothing in this class merges them
    /// or keeps them consistent.
    /// </summary>
    [PacpName("Date")]
    public DateTime? Date { get; set; }

    [PacpName("Time")]
    public DateTime? Time { get; set; }

    [PacpName("Street")]
    public string? Street { get; set; }

    [PacpName("City")]
    public string City { get; set; }

    [PacpName("Location_Details")]
    public string? LocationDetails { get; set; }

    [PacpName("Manhole_Number")]
    public string? ManholeNumber { get; set; }

    /// <summary>
    /// Rim_to_Invert, Grade_to_Invert and Rim_to_Grade are three independent nullable decimals; the
    /// class does not derive one from the other two or check that they agree.
    /// </summary>
    [PacpName("Rim_to_Invert")]
    public decimal? RimToInvert { get; set; }

    [PacpName("Grade_to_Invert")]
    public decimal? GradeToInvert { get; set; }

    [PacpName("Rim_to_Grade")]
    public decimal? RimToGrade { get; set; }

    [PacpName("MH_Use")]
    public string? MhUse { get; set; }

    /// <summary>
    /// Year_Built and Year_Renewed are strings, so they hold the text given, not a parsed year.
    /// </summary>
    [PacpName("Year_Built")]
    public string? YearBuilt { get; set; }

    [PacpName("Year_Renewed")]
    public string? YearRenewed { get; set; }

    [PacpName("Media_Label")]
    public string? MediaLabel { get; set; }

    [PacpName("Purpose")]
    public string? Purpose { get; set; }

    [PacpName("Category")]
    public string? Category { get; set; }

    /// <summary>
    /// The tag "Pre-Cleaning" has a hyphen that the property name drops, so here the tag and the
    /// property name differ.
    /// </summary>
    [PacpName("Pre-Cleaning")]
    public string? PreCleaning { get; set; }

    [PacpName("Date_Cleaned")]
    public DateTime? DateCleaned { get; set; }

    [PacpName("Weather")]
    public string? Weather { get; set; }

    [PacpName("Location_Code")]
    public string? LocationCode { get; set; }

    [PacpName("Additional_Info")]
    public string? AdditionalInfo { get; set; }

    /// <summary>
    /// The six surface-type flags are non-nullable and start false, so "not recorded" and "not this
    /// surface" look the same. Several can be true at once, since nothing here enforces a single
    /// choice.
    /// </summary>
    [PacpName("Surface_Type_Asphalt")]
    public bool SurfaceTypeAsphalt { get; set; } = false;

    [PacpName("Surface_Type_ConcretePavement")]
    public bool SurfaceTypeConcretePavement { get; set; } = false;

    [PacpName("Surface_Type_ConcreteCollar")]
    public bool SurfaceTypeConcreteCollar { get; set; } = false;

    [PacpName("Surface_Type_GrassDirt")]
    public bool SurfaceTypeGrassDirt { get; set; } = false;

    [PacpName("Surface_Type_Gravel")]
    public bool SurfaceTypeGravel { get; set; } = false;

    [PacpName("Surface_Type_Other")]
    public bool SurfaceTypeOther { get; set; } = false;

    /// <summary>
    /// Tagged "Potential_for_Runoff", while the property is spelled PotentialFomRunoff, so code
    /// that looks it up by property name has to use that spelling as it stands.
    /// </summary>
    [PacpName("Potential_for_Runoff")]
    public string? PotentialFomRunoff { get; set; }

    [PacpName("Access_Type")]
    public string? AccessType { get; set; }

    /// <summary>
    /// This coordinate block repeats the Northing, Easting, Elevation, Coordinate_System and
    /// GPS_Accuracy tags from the V6 line inspection entity, with the same types.
    /// </summary>
    [PacpName("Northing")]
    public decimal? Northing { get; set; }

    [PacpName("Easting")]
    public decimal? Easting { get; set; }

    [PacpName("Elevation")]
    public decimal? Elevation { get; set; }

    [PacpName("Coordinate_System")]
    public string? CoordinateSystem { get; set; }

    [PacpName("GPS_Accuracy")]
    public string? GpsAccuracy { get; set; }

    [PacpName("Inspection_Status")]
    public string? InspectionStatus { get; set; }

    [PacpName("Evidence_Surcharge")]
    public string? EvidenceSurcharge { get; set; }

    /// <summary>
    /// IsImperial is a non-nullable bool, so an instance that never sets it reads false; the class
    /// converts no measurement whichever way it is set.
    /// </summary>
    [PacpName("IsImperial")]
    public bool IsImperial { get; set; }

    /// <summary>
    /// Cover_Size and Cover_Size_Width are separate nullable decimals; nothing here ties either of
    /// them to CoverShape.
    /// </summary>
    [PacpName("Cover_Shape")]
    public string? CoverShape { get; set; }

    [PacpName("Cover_Size")]
    public decimal? CoverSize { get; set; }

    [PacpName("Cover_Size_Width")]
    public decimal? CoverSizeWidth { get; set; }

    [PacpName("Cover_Material")]
    public string? CoverMaterial { get; set; }

    /// <summary>
    /// Unlike the surface flags, the cover type options are nullable bools, so each can be true,
    /// false or unset, and any mix of them may be true together.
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

    [PacpName("Cover_Type_Hatch_Single")]
    public bool? CoverTypeHatchSingle { get; set; }

    [PacpName("Cover_Type_Hatch_Double")]
    public bool? CoverTypeHatchDouble { get; set; }

    [PacpName("Cover_Type_Lamphole")]
    public bool? CoverTypeLamphole { get; set; }

    /// <summary>
    /// Hole_Diameter and Hole_Number are kept as strings, not numbers.
    /// </summary>
    [PacpName("Hole_Diameter")]
    public string? HoleDiameter { get; set; }

    [PacpName("Hole_Number")]
    public string? HoleNumber { get; set; }

    /// <summary>
    /// Bearing surface diameter and width follow the same pair of nullable decimals as the cover
    /// size fields.
    /// </summary>
    [PacpName("Cover_Bearing_Surface_Dia")]
    public decimal? CoverBearingSurfaceDia { get; set; }

    [PacpName("Cover_Bearing_Surface_Dia_Width")]
    public decimal? CoverBearingSurfaceDiaWidth { get; set; }

    [PacpName("Cover_Frame_Fit")]
    public string? CoverFrameFit { get; set; }

    /// <summary>
    /// The cover condition flags are independent nullable bools, so a record can mark Sound
    /// together with defect flags; no rule here prevents that.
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

    [PacpName("Cover_Condition_Restraint_Missing")]
    public bool? CoverConditionRestraintMissing { get; set; }

    [PacpName("Cover_Condition_Restraint_Defective")]
    public bool? CoverConditionRestraintDefective { get; set; }

    /// <summary>
    /// The insert type is one string, while its condition is spread over six nullable flags.
    /// </summary>
    [PacpName("Cover_Insert_Type")]
    public string? CoverInsertType { get; set; }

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

    [PacpName("Insert_Condition_Corroded")]
    public bool? InsertConditionCorroded { get; set; }

    [PacpName("Adjustment_Ring_Type")]
    public string? AdjustmentRingType { get; set; }

    /// <summary>
    /// The ring condition flags follow the same nullable, independent pattern as the cover and
    /// insert conditions.
    /// </summary>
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
    /// Ring height is a string, while the cover and bearing dimensions above are decimals, so
    /// height values are not numeric here.
    /// </summary>
    [PacpName("Adjustment_Ring_Height")]
    public string? AdjustmentRingHeight { get; set; }

    [PacpName("Adjustment_Ring_Material")]
    public string? AdjustmentRingMaterial { get; set; }

    [PacpName("Frame_Material")]
    public string? FrameMaterial { get; set; }

    /// <summary>
    /// Frame bearing width, bearing depth and clear opening are strings; Frame_Offset_Distance
    /// further down is the only decimal frame measurement.
    /// </summary>
    [PacpName("Frame_Bearing_Surface_Width")]
    public string? FrameBearingSurfaceWidth { get; set; }

    [PacpName("Frame_Bearing_Surface_Depth")]
    public string? FrameBearingSurfaceDepth { get; set; }

    [PacpName("Frame_Clear_Open_Diam")]
    public string? FrameClearOpenDiam { get; set; }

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

    /// <summary>
    /// The five seal condition flags are nullable bools, and Sound is not exclusive of the defect
    /// flags.
    /// </summary>
    [PacpName("Seal_Condition_Sound")]
    public bool? SealConditionSound { get; set; }

    [PacpName("Seal_Condition_Cracked")]
    public bool? SealConditionCracked { get; set; }

    [PacpName("Seal_Condition_Loose")]
    public bool? SealConditionLoose { get; set; }

    [PacpName("Seal_Condition_Offset")]
    public bool? SealConditionOffset { get; set; }

    [PacpName("Seal_Condition_Missing")]
    public bool? SealConditionMissing { get; set; }

    [PacpName("Frame_Offset_Distance")]
    public decimal? FrameOffsetDistance { get; set; }
    
    /// <summary>
    /// Frame_Seal_Inflow and Frame_Depth are strings, although Frame_Offset_Distance just above is
    /// a decimal.
    /// </summary>
    [PacpName("Frame_Seal_Inflow")]
    public string? FrameSealInflow { get; set; }

    [PacpName("Frame_Depth")]
    public string? FrameDepth { get; set; }

    /// <summary>
    /// Chimney material is split into two string slots, Material1 and Material2; the class applies
    /// no order or uniqueness between them.
    /// </summary>
    [PacpName("Chimney_Material1")]
    public string? ChimneyMaterial1 { get; set; }

    [PacpName("Chimney_Material2")]
    public string? ChimneyMaterial2 { get; set; }

    [PacpName("Chimney_InI")]
    public string? ChimneyInI { get; set; }

    /// <summary>
    /// Chimney_Clear_Opening is a decimal while Chimney_Depth is a string, so the two chimney
    /// measures differ in type.
    /// </summary>
    [PacpName("Chimney_Clear_Opening")]
    public decimal? ChimneyClearOpening { get; set; }

    [PacpName("Chimney_Depth")]
    public string? ChimneyDepth { get; set; }

    [PacpName("Chimney_Lining_Interior")]
    public string? ChimneyLiningInterior { get; set; }

    [PacpName("Chimney_Lining_Exterior")]
    public string? ChimneyLiningExterior { get; set; }

    /// <summary>
    /// All the cone fields are strings, including Cone_Depth.
    /// </summary>
    [PacpName("Cone_Type")]
    public string? ConeType { get; set; }

    [PacpName("Cone_Material")]
    public string? ConeMaterial { get; set; }

    [PacpName("Cone_Depth")]
    public string? ConeDepth { get; set; }

    [PacpName("Cone_Lining_Interior")]
    public string? ConeLiningInterior { get; set; }

    [PacpName("Cone_Lining_Exterior")]
    public string? ConeLiningExterior { get; set; }

    /// <summary>
    /// Wall_Diam, Wall_BySize and Wall_Depth are nullable decimals, making the wall the only
    /// component block here with both a numeric size and a numeric depth.
    /// </summary>
    [PacpName("Wall_Diam")]
    public decimal? WallDiam { get; set; }

    [PacpName("Wall_BySize")]
    public decimal? WallBySize { get; set; }

    [PacpName("Wall_Material")]
    public string? WallMaterial { get; set; }

    [PacpName("Wall_Depth")]
    public decimal? WallDepth { get; set; }

    [PacpName("Wall_Lining_Interior")]
    public string? WallLiningInterior { get; set; }

    [PacpName("Wall_Lining_Exterior")]
    public string? WallLiningExterior { get; set; }

    /// <summary>
    /// Bench_Present and Channel_Installed are strings, not bools, so they hold whatever code or
    /// text is given.
    /// </summary>
    [PacpName("Bench_Present")]
    public string? BenchPresent { get; set; }

    [PacpName("Bench_Material")]
    public string? BenchMaterial { get; set; }

    [PacpName("Bench_Lining")]
    public string? BenchLining { get; set; }

    [PacpName("Channel_Installed")]
    public string? ChannelInstalled { get; set; }

    [PacpName("Channel_Material")]
    public string? ChannelMaterial { get; set; }

    [PacpName("Channel_Type")]
    public string? ChannelType { get; set; }

    [PacpName("Channel_Exposure")]
    public string? ChannelExposure { get; set; }

    /// <summary>
    /// Step_Number is a nullable int, so zero steps and an unrecorded count stay distinct.
    /// </summary>
    [PacpName("Step_Number")]
    public int? StepNumber { get; set; }

    [PacpName("Step_Material")]
    public string? StepMaterial { get; set; }

    [PacpName("AdditionalComponentInfo")]
    public string? AdditionalComponentInfo { get; set; }

    /// <summary>
    /// PressureValue is a nullable decimal with no unit field of its own; IsImperial is the only
    /// unit-related property in the class.
    /// </summary>
    [PacpName("PressureValue")]
    public decimal? PressureValue { get; set; }

    /// <summary>
    /// WorkOrder, Project and InspectionLevel are the only properties with no PacpName attribute,
    /// so anything that selects properties by that attribute will not see them.
    /// </summary>
    public string? WorkOrder { get; set; }

    public string? Project { get; set; }

    public string? InspectionLevel { get; set; }

}
