using System;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Entities
{
    /// <summary>
    /// The MACP Inspection row contains the general Manhole inspection information.
    /// </summary>
    public class MacpInspectionsV4_2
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
        /// Owner of the manhole.
        /// </summary>
        [PacpName("Owner")]
        public string Owner { get; set; }

        /// <summary>
        /// Agency the inspection is done for
        /// </summary>
        [PacpName("Customer")]
        public string Customer { get; set; }

        /// <summary>
        /// Drainage area in which the inspection was taken.
        /// </summary>
        [PacpName("Drainage_Area")]
        public string DrainageArea { get; set; }

        /// <summary>
        /// The number of the sheet related to the inspection.
        /// </summary>
        [PacpName("Sheet_Number")]
        public int? SheetNumber { get; set; }

        /// <summary>
        /// The purchase order number related to the inspection.
        /// </summary>
        [PacpName("PO_Number")]
        public string PoNumber { get; set; }

        /// <summary>
        /// The date the inspection was conducted.
        /// </summary>
        [PacpName("Date")]
        public DateTime? Date { get; set; }

        /// <summary>
        /// The time the inspection was conducted.
        /// </summary>
        [PacpName("Time")]
        public DateTime? Time { get; set; }

        /// <summary>
        /// The street name where the inspection was conducted.
        /// </summary>
        [PacpName("Street")]
        public string Street { get; set; }

        /// <summary>
        /// The city where the inspection was conducted.
        /// </summary>
        [PacpName("City")]
        public string City { get; set; }

        /// <summary>
        /// Description of the inspection location. Including pointers from one manhole to the next.
        /// </summary>
        [PacpName("Location_Details")]
        public string LocationDetails { get; set; }

        /// <summary>
        /// Number provided by the owner of record for this manhole
        /// </summary>
        [PacpName("Manhole_Number")]
        public string ManholeNumber { get; set; }

        /// <summary>
        /// The distance between the top edge of the top cover and the invert
        /// </summary>
        [PacpName("Rim_to_Invert")]
        public decimal? RimToInvert { get; set; }

        /// <summary>
        /// The distance between the ground surface and the invert
        /// </summary>
        [PacpName("Grade_to_Invert")]
        public decimal? GradeToInvert { get; set; }

        /// <summary>
        /// The distance between the top edge of the top cover and the ground surface
        /// </summary>
        [PacpName("Rim_to_Grade")]
        public decimal? RimToGrade { get; set; }

        /// <summary>
        /// The primary function of the MH
        /// </summary>
        [PacpName("MH_Use")]
        public string MhUse { get; set; }

        /// <summary>
        /// The year of original construction 
        /// </summary>
        [PacpName("Year_Built")]
        public string YearBuilt { get; set; }
        /// <summary>
        /// The year of the last major renewal such as lining
        /// </summary>
        [PacpName("Year_Renewed")]
        public string YearRenewed { get; set; }
        /// <summary>
        /// The label for the media
        /// </summary>
        [PacpName("Media_Label")]
        public string MediaLabel { get; set; }
        /// <summary>
        /// The purpose of the inspection
        /// </summary>
        [PacpName("Purpose")]
        public string Purpose { get; set; }
        /// <summary>
        /// Condition of the inspection. H = Highly Significant, M = Granged Significant, L = Low Significant
        /// </summary>
        [PacpName("Category")]
        public string Category { get; set; }
        /// <summary>
        /// The cleaning condition of the MH during inspection 
        /// </summary>
        [PacpName("Pre-Cleaning")]
        public string PreCleaning { get; set; }
        /// <summary>
        /// Last cleaning date
        /// </summary>
        [PacpName("Date_Cleaned")]
        public DateTime? DateCleaned { get; set; }
        /// <summary>
        /// The weather at the time of inspection
        /// </summary>
        [PacpName("Weather")]
        public string Weather { get; set; }
        /// <summary>
        /// The location code conventionally followed to group manholes
        /// </summary>
        [PacpName("Location_Code")]
        public string LocationCode { get; set; }
        /// <summary>
        /// Additional information about the inspection
        /// </summary>
        [PacpName("Additional_Info")]
        public string AdditionalInfo { get; set; }
        /// <summary>
        /// Surface Type = Asphalt (Optional)
        /// </summary>
        [PacpName("Surface_Type_Asphalt")]
        public bool SurfaceTypeAsphalt { get; set; }
        /// <summary>
        /// Surface Type = Concrete or Pavement (Optional)
        /// </summary>
        [PacpName("Surface_Type_ConcretePavement")]
        public bool SurfaceTypeConcretePavement { get; set; }
        /// <summary>
        /// Surface Type = Concrete Collar (Optional)
        /// </summary>
        [PacpName("Surface_Type_ConcreteCollar")]
        public bool SurfaceTypeConcreteCollar { get; set; }
        /// <summary>
        /// Surface Type = Grass or Dirt (Optional)
        /// </summary>
        [PacpName("Surface_Type_GrassDirt")]
        public bool SurfaceTypeGrassDirt { get; set; }
        /// <summary>
        /// Surface Type = Gravel (Optional)
        /// </summary>
        [PacpName("Surface_Type_Gravel")]
        public bool SurfaceTypeGravel { get; set; }
        /// <summary>
        /// Surface Type = Other (Optional)
        /// </summary>
        [PacpName("Surface_Type_Other")]
        public bool SurfaceTypeOther { get; set; }

        /// <summary>
        /// The potential for receiving runoff
        /// </summary>
        [PacpName("Potential_for_Runoff")]
        public string PotentialFomRunoff { get; set; }

        /// <summary>
        /// The type of access used to perform the inspection
        /// </summary>
        [PacpName("Access_Type")]
        public string AccessType { get; set; }

        /// <summary>
        /// The north coordinate in NAD 83 State Plane
        /// </summary>
        [PacpName("Northing")]
        public decimal? Northing { get; set; }

        /// <summary>
        /// The east coordinate in NAD 83 State Plane
        /// </summary>
        [PacpName("Easting")]
        public decimal? Easting { get; set; }

        /// <summary>
        /// The elevation above sea level
        /// </summary>
        [PacpName("Elevation")]
        public decimal? Elevation { get; set; }

        /// <summary>
        /// The coordinate system used for the Northing, Easting and Elevation fields.
        /// </summary>
        [PacpName("Coordinate_System")]
        public string CoordinateSystem { get; set; }

        /// <summary>
        /// The accuracy of the GPS device that collected the field inside an inspection.
        /// </summary>
        [PacpName("GPS_Accuracy")]
        public string GpsAccuracy { get; set; }

        /// <summary>
        /// A value indicating the inspection status.
        /// </summary>
        [PacpName("Inspection_Status")]
        public string InspectionStatus { get; set; }

        /// <summary>
        /// For documenting and potential need for observation of surcharge condition.
        /// </summary>
        [PacpName("Evidence_Surcharge")]
        public bool EvidenceSurcharge { get; set; }

        /// <summary>
        /// Is the Exchange using the imperial standards.
        /// </summary>
        [PacpName("IsImperial")]
        public bool IsImperial { get; set; }

        /// <summary>
        /// Type of cover frame
        /// </summary>
        [PacpName("Cover_Shape")]
        public string CoverShape { get; set; }

        /// <summary>
        /// Manhole Cover size
        /// </summary>
        [PacpName("Cover_Size")]
        public decimal? CoverSize { get; set; }

        /// <summary>
        /// Cover size added from version 4.2
        /// </summary>
        [PacpName("Cover_Size_Width")]
        public decimal? CoverSizeWidth { get; set; }

        /// <summary>
        /// Material of the cover
        /// </summary>
        [PacpName("Cover_Material")]
        public string CoverMaterial { get; set; }

        /// <summary>
        /// Whether the cover is solid or not. 0 = Not Solid, 1 = Solid
        /// </summary>
        [PacpName("Cover_Type_Solid")]
        public bool? CoverTypeSolid { get; set; }

        /// <summary>
        /// Whether the cover is vented or not 0 = Not Vented, 1 = Vented
        /// </summary>
        [PacpName("Cover_Type_Vented")]
        public bool? CoverTypeVented { get; set; }
        /// <summary>
        /// Like Solid and Vented, this is a nullable flag, so three states can be stored: null when
        /// the field was not recorded, false for a cover that is not gasketed, and true for one
        /// that is. Code that reads it must not treat null as false, or an unrecorded cover is
        /// reported as not gasketed. The PacpName attribute carries the exchange field name, so the
        /// name string has to stay exactly as written even if the property is renamed.
        /// </summary>
        [PacpName("Cover_Type_Gasketed")]
        public bool? CoverTypeGasketed { get; set; }
        /// <summary>
        /// Nullable flag for a bolted cover, read the same way as the other cover type flags: null
        /// means not recorded, false means not bolted, true means bolted. It stays separate from
        /// Cover_Condition_BoltsMissing, which records the state of the bolts rather than whether
        /// the cover is a bolted type. Keep the attribute string unchanged, because it is the
        /// column name used in the exchange and not the C# property name.
        /// </summary>
        [PacpName("Cover_Type_Bolted")]
        public bool? CoverTypeBolted { get; set; }
        /// <summary>
        /// Whether the cover is Inner type M or not
        /// </summary>
        [PacpName("Cover_Type_Inner_Cover")]
        public bool? CoverTypeInnerCover { get; set; }
        /// <summary>
        /// Nullable flag for a locking cover. Null stands for "not recorded" and must not be folded
        /// into false when the record is written or compared. The cover type flags are independent
        /// properties rather than one enumeration, so a single cover may carry several of them at
        /// once, for example vented, bolted and locking together. Any code that derives one cover
        /// type from these flags has to handle more than one being true, and also all of them being
        /// null.
        /// </summary>
        [PacpName("Cover_Type_Locking")]
        public bool? CoverTypeLocking { get; set; }

        /// <summary>
        ///  Cover hole diameter
        /// </summary>
        [PacpName("Hole_Diameter")]
        public string HoleDiameter { get; set; }

        /// <summary>
        /// Number of cover holes
        /// </summary>
        [PacpName("Hole_Number")]
        public string HoleNumber { get; set; }

        /// <summary>
        /// Cover contact area with the frame bearing area
        /// </summary>
        [PacpName("Cover_Bearing_Surface_Dia")]
        public string CoverBearingSurfaceDia { get; set; }

        /// <summary>
        /// Cover fit
        /// </summary>
        [PacpName("Cover_Frame_Fit")]
        public string CoverFrameFit { get; set; }

        /// <summary>
        /// Cover condition sound. 0 = Not Sound, 1 = Sound
        /// </summary>
        [PacpName("Cover_Condition_Sound")]
        public bool? CoverConditionSound { get; set; }

        /// <summary>
        /// Cover condition is broken or not. 0 = Not Broken, 1 = Broken.
        /// </summary>
        [PacpName("Cover_Condition_Broken")]
        public bool? CoverConditionBroken { get; set; }

        /// <summary>
        /// Cover condition is corroded or not. 0 = Not Corroded, 1 = Corroded
        /// </summary>
        [PacpName("Cover_Condition_Corroded")]
        public bool? CoverConditionCorroded { get; set; }

        /// <summary>
        /// Cover condition is cracked or not. 0 = Not Cracked, 1 = Cracked
        /// </summary>
        [PacpName("Cover_Condition_Cracked")]
        public bool? CoverConditionCracked { get; set; }

        /// <summary>
        /// Cover bolts condition is missing or not. 0 = Bolts Not Missing, 1 = Bolts Missing
        /// </summary>
        [PacpName("Cover_Condition_BoltsMissing")]
        public bool? CoverConditionBoltsMissing { get; set; }

        /// <summary>
        /// Cover condition is missing or not.0 = Cover is Not Missing, 1 = Cover is Missing
        /// </summary>
        [PacpName("Cover_Condition_Missing")]
        public bool? CoverConditionMissing { get; set; }

        /// <summary>
        /// The type of cover insert. "None", "Plastic", "Rubber", "Cement cast iron", "Steel", "Stainless Steel", "Aluminum", "Fiberglass", or “Other”
        /// </summary>
        [PacpName("Cover_Insert_Type")]
        public string CoverInsertType { get; set; }

        /// <summary>
        /// The condition of the insert. 0 = Not Sound, 1 = Sound
        /// </summary>
        [PacpName("Insert_Condition_Sound")]
        public bool? InsertConditionSound { get; set; }

        /// <summary>
        /// The insert condition is poorly fitting or not. 0 = Not Poorly Fitting, 1 = Poorly Fitting
        /// </summary>
        [PacpName("Insert_Condition_PoorlyFitting")]
        public bool? InsertConditionPoorlyFitting { get; set; }

        /// <summary>
        /// The insert is cracked or not. 0 = Not Cracked, 1 = Cracked
        /// </summary>
        [PacpName("Insert_Condition_Cracked")]
        public bool? InsertConditionCracked { get; set; }

        /// <summary>
        /// The insert is leaking or not. 0 = Not Leaking, 1 = Leaking
        /// </summary>
        [PacpName("Insert_Condition_Leaking")]
        public bool? InsertConditionLeaking { get; set; }

        /// <summary>
        /// Nullable flag recording whether the cover insert has fallen, in the same 0 and 1 sense
        /// as the other insert condition flags above it: 1 means the insert fell. The value is null
        /// when nothing was recorded. It can still be set when Cover_Insert_Type is "None", because
        /// the property is not tied to the insert type. Code that reads the two together should
        /// decide what that combination means rather than assume it cannot occur.
        /// </summary>
        [PacpName("Insert_Condition_InsertFell")]
        public bool? InsertConditionInsertFell { get; set; }

        /// <summary>
        /// The material of the ring. "None", "Bricks", "Concrete", or “Other”
        /// </summary>
        [PacpName("Adjustment_Ring_Type")]
        public string AdjustmentRingType { get; set; }

        /// <summary>
        /// The condition of the ring. 0 = Not Sound, 1 = Sound
        /// </summary>
        [PacpName("Ring_Condition_Sound")]
        public bool? RingConditionSound { get; set; }

        /// <summary>
        /// The ring is cracked or not. 0 = Not Cracked, 1 = Cracked
        /// </summary>
        [PacpName("Ring_Condition_Cracked")]
        public bool? RingConditionCracked { get; set; }

        /// <summary>
        /// The ring is broken or not. 0 = Not Broken, 1 = Broken
        /// </summary>
        [PacpName("Ring_Condition_Broken")]
        public bool? RingConditionBroken { get; set; }

        /// <summary>
        /// The ring is corroded or not. 0 = Not Corroded, 1 = Corroded
        /// </summary>
        [PacpName("Ring_Condition_Corroded")]
        public bool? RingConditionCorroded { get; set; }

        /// <summary>
        /// The ring is leaking or not. 0 = Not Leaking, 1 = Leaking
        /// </summary>
        [PacpName("Ring_Condition_Leaking")]
        public bool? RingConditionLeaking { get; set; }

        /// <summary>
        /// The poor install condition is seemed or not. 0 = Not Poor Installed, 1 = Poor Installed
        /// </summary>
        [PacpName("Ring_Condition_PoorInstall")]
        public bool? RingConditionPoorInstall { get; set; }

        /// <summary>
        /// The distance from the frame bearing surface to the grade
        /// </summary>
        [PacpName("Adjustment_Ring_Height")]
        public string AdjustmentRingHeight { get; set; }

        /// <summary>
        /// The material of which the frame is constructed. "Cast Iron", "Concrete", or “Other”
        /// </summary>
        [PacpName("Frame_Material")]
        public string FrameMaterial { get; set; }

        /// <summary>
        /// Width of frame bearing surface
        /// </summary>
        [PacpName("Frame_Bearing_Surface_Width")]
        public string FrameBearingSurfaceWidth { get; set; }

        /// <summary>
        /// Depth of frame bearing surface
        /// </summary>
        [PacpName("Frame_Bearing_Surface_Depth")]
        public string FrameBearingSurfaceDepth { get; set; }

        /// <summary>
        /// Diameter of manhole cover as it is seated on the frame bearing surface
        /// </summary>
        [PacpName("Frame_Clear_Open_Diam")]
        public string FrameClearOpenDiam { get; set; }

        /// <summary>
        /// The condition of the frame. 0 = Not Sound, 1 = Sound
        /// </summary>
        [PacpName("Frame_Condition_Sound")]
        public bool? FrameConditionSound { get; set; }

        /// <summary>
        /// The frame is cracked or not. 0 = Not Cracked, 1 = Cracked
        /// </summary>
        [PacpName("Frame_Condition_Cracked")]
        public bool? FrameConditionCracked { get; set; }

        /// <summary>
        /// The frame is broken or not. 0 = Not Broken, 1 = Broken
        /// </summary>
        [PacpName("Frame_Condition_Broken")]
        public bool? FrameConditionBroken { get; set; }

        /// <summary>
        /// The frame is missing or not. 0 = Not Missing, 1 = Missing
        /// </summary>
        [PacpName("Frame_Condition_Missing")]
        public bool? FrameConditionMissing { get; set; }

        /// <summary>
        /// The frame is corroded or not. 0 = Not Corroded, 1 = Corroded
        /// </summary>
        [PacpName("Frame_Condition_Corroded")]
        public bool? FrameConditionCorroded { get; set; }

        /// <summary>
        /// The frame is coated or not. 0 = Not Coated, 1 = Coated
        /// </summary>
        [PacpName("Frame_Condition_Coated")]
        public bool? FrameConditionCoated { get; set; }

        /// <summary>
        /// The condition of the sealing surface. 0 = Not Sound, 1 = Sound
        /// </summary>
        [PacpName("Seal_Condition_Sound")]
        public bool? SealConditionSound { get; set; }

        /// <summary>
        /// The sealing surface is cracked or not. 0 = Not Cracked, 1 = Cracked
        /// </summary>
        [PacpName("Seal_Condition_Cracked")]
        public bool? SealConditionCracked { get; set; }

        /// <summary>
        /// The sealing surface is loose or not. 0 = Not Loose, 1 = Loose
        /// </summary>
        [PacpName("Seal_Condition_Loose")]
        public bool? SealConditionLoose { get; set; }

        /// <summary>
        /// The sealing surface is offset or not. 0 = Not Offset, 1 = Offset
        /// </summary>
        [PacpName("Seal_Condition_Offset")]
        public bool? SealConditionOffset { get; set; }

        /// <summary>
        /// The horizontal distance from the manhole cover hole to a line at the center of the manhole bearing 
        /// surface parallel to the direction of travel. 0 indicates cover directly over center bearing. + 
        /// indicates cover to the "right" of center bearing . – indicates cover to the “left” of center bearing
        /// </summary>
        [PacpName("Frame_Offset_Distance")]
        public decimal? FrameOffsetDistance { get; set; }

        /// <summary>
        /// Inflow from the frame seal. "None", "Weeping", "Dripping", or “Other”
        /// </summary>
        [PacpName("Frame_Seal_Inflow")]
        public string FrameSealInflow { get; set; }

        /// <summary>
        /// The distance between the top of the cover frame and the top of the ring
        /// </summary>
        [PacpName("Frame_Depth")]
        public string FrameDepth { get; set; }

        /// <summary>
        /// The material of mortar adjustment units. "None", "Masonry units", "Precast cylindrical units", or “Other”
        /// </summary>
        [PacpName("Chimney_Material1")]
        public string ChimneyMaterial1 { get; set; }

        /// <summary>
        /// The material of the concrete casting. "None", "Brick", "Precast cylindrical units", or “Other”
        /// </summary>
        [PacpName("Chimney_Material2")]
        public string ChimneyMaterial2 { get; set; }

        /// <summary>
        /// Whether the concrete casting is installed or not. 0 = Not Installed, 1 = Installed
        /// </summary>
        [PacpName("Chimney_InI")]
        public string ChimneyInI { get; set; }

        /// <summary>
        /// Minimum diameter not considering any projections into the opening
        /// </summary>
        [PacpName("Chimney_Clear_Opening")]
        public decimal? ChimneyClearOpening { get; set; }

        /// <summary>
        /// Depth of chimney cone
        /// </summary>
        [PacpName("Chimney_Depth")]
        public string ChimneyDepth { get; set; }

        /// <summary>
        /// Interior lining material of chimney cone. "None", "Epoxy", "Concrete liner", "Liner plate (cured in place)", or “Other”
        /// </summary>
        [PacpName("Chimney_Lining_Interior")]
        public string ChimneyLiningInterior { get; set; }

        /// <summary>
        /// Exterior lining material of chimney cone. “None”, "Chemical grout", or “Cementitious Grout”
        /// </summary>
        [PacpName("Chimney_Lining_Exterior")]
        public string ChimneyLiningExterior { get; set; }

        /// <summary>
        /// The type of cone. "Ecc." for eccentric or “Conc.” for concentric
        /// </summary>
        [PacpName("Cone_Type")]
        public string ConeType { get; set; }

        /// <summary>
        /// Masonry units. "None", "Concrete 1/2", "Brick 1/2", or “Other”
        /// </summary>
        [PacpName("Cone_Material")]
        public string ConeMaterial { get; set; }

        /// <summary>
        /// Depth of the cone
        /// </summary>
        [PacpName("Cone_Depth")]
        public string ConeDepth { get; set; }

        /// <summary>
        /// Interior lining material for cone. "None", "Epoxy", "Concrete liner", "Liner plate (cured in place)" or “Other”
        /// </summary>
        [PacpName("Cone_Lining_Interior")]
        public string ConeLiningInterior { get; set; }

        /// <summary>
        /// Exterior lining material for the cone "None", "Chemical grout", or “Cementitious Grout”
        /// </summary>
        [PacpName("Cone_Lining_Exterior")]
        public string ConeLiningExterior { get; set; }

        /// <summary>
        /// The diameter of the barrel or throat of the flat-topped cone
        /// </summary>
        [PacpName("Wall_Diam")]
        public decimal? WallDiam { get; set; }

        /// <summary>
        /// Internal width
        /// </summary>
        [PacpName("Wall_BySize")]
        public decimal? WallBySize { get; set; }

        /// <summary>
        /// Masonry units. "None", "Concrete 1/2", "Brick 1/2", or “Other”
        /// </summary>
        [PacpName("Wall_Material")]
        public string WallMaterial { get; set; }

        /// <summary>
        /// Depth of wall
        /// </summary>
        [PacpName("Wall_Depth")]
        public string WallDepth { get; set; }

        /// <summary>
        /// Interior lining material for wall. "None", "Epoxy", "Concrete liner", "Liner plate (cured in place)" or “Other”
        /// </summary>
        [PacpName("Wall_Lining_Interior")]
        public string WallLiningInterior { get; set; }

        /// <summary>
        /// Exterior lining material for wall. "None", "Chemical grout", or “Cementitious Grout”
        /// </summary>
        [PacpName("Wall_Lining_Exterior")]
        public string WallLiningExterior { get; set; }

        /// <summary>
        /// Bench Present? - X (No), PL (Proposed Lined), AL (Already Lined), O (Other)
        /// </summary>
        [PacpName("Bench_Present")]
        public string BenchPresent { get; set; }

        /// <summary>
        /// Bench Material - X (None), C (Concrete), B (Brick), RC (Rubble Concrete), S (Stone), O (Other)
        /// </summary>
        [PacpName("Bench_Material")]
        public string BenchMaterial { get; set; }

        /// <summary>
        /// Bench Lining type (if present). X (None), E (Epoxy liner), CL (Concrete liner), L (Liner Plate - cured in place), O (Other)
        /// </summary>
        [PacpName("Bench_Lining")]
        public string BenchLining { get; set; }

        /// <summary>
        /// The presence of a channel. Yes(1) or No(0)
        /// </summary>
        [PacpName("Channel_Installed")]
        public bool ChannelInstalled { get; set; }

        /// <summary>
        /// The channel material. "Plastic", "Metal", “Concrete”, “Ceramic”.
        /// </summary>
        [PacpName("Channel_Material")]
        public string ChannelMaterial { get; set; }

        /// <summary>
        /// The channel type. "Straight" or “Curved”.
        /// </summary>
        [PacpName("Channel_Type")]
        public string ChannelType { get; set; }

        /// <summary>
        /// The top height of the channel. "Full", "Even" or “Other”.
        /// </summary>
        [PacpName("Channel_Exposure")]
        public string ChannelExposure { get; set; }

        /// <summary>
        /// The mas number of steps the inspection.
        /// </summary>
        [PacpName("Step_Number")]
        public int? StepNumber { get; set; }

        /// <summary>
        /// The material the steps are made from.
        /// </summary>
        [PacpName("Step_Material")]
        public string StepMaterial { get; set; }

        /// <summary>
        /// The image reference for the inspection
        /// </summary>
        [PacpName("Image_Reference")]
        public string ImageReference { get; set; }
    }
}
