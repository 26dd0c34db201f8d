/*
 * Checks and scores one MACP inspection record, whose fields describe a manhole's cover, insert,
 * adjustment rings, frame, seal, chimney, cone, walls, bench, channel and pipe connections. The
 * static key lists name the JSON keys that each group rule reads, and Fields describes every
 * accepted key with its type, requirement level and limits. NormalizeCodes upper-cases the code
 * fields that later comparisons match against upper-case literals, so it has to run before scoring
 * and validation for lower-case input to match. CalculateInspectionScores turns defect flags,
 * measurements and connection conditions into ten ST and OM counters. The validation methods add
 * errors to a ValidationOutput, reading both the typed fields and the raw JObject and branching on
 * Inspection_Status and InspectionLevel.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvteVik
{
    public class MACPInspection : Inspection
    {
        /// <summary>
        /// Keys that must be present in the JSON whenever the inspection counts as completed.
        /// RunAdditionalValidationsForCompletedInspection reports each absent key as
        /// MISSING_REQUIRED_VALUE and names the current status in the message.
        /// </summary>
        public static readonly List<string> AdditionalMandatoryFieldsBasedOnStatus = new List<string> { "InspectionID", "Access_Type", "Adjustment_Ring_Type" };

        /// <summary>
        /// Keys required on a completed inspection only when InspectionLevel is exactly 1. Any
        /// other level, null included, selects FieldsRequiredForLevel2 instead.
        /// </summary>
        public static readonly List<string> FieldsRequiredForLevel1 = new List<string> { "Chimney_Condition", "Wall_Condition" };

        /// <summary>
        /// Keys required on a completed inspection whose InspectionLevel is anything but 1. The six
        /// Surface_Type flags are listed here only as keys that must exist. A separate level 2
        /// check also demands that at least one of them is 1.
        /// </summary>
        public static readonly List<string> FieldsRequiredForLevel2 = new List<string> { "PreCleaning", "Location_Code", "Surface_Type_Asphalt", "Surface_Type_ConcretePavement", "Surface_Type_ConcreteCollar", "Surface_Type_GrassDirt", "Surface_Type_Gravel", "Surface_Type_Other", "MH_Use", "Evidence_Surcharge", "Rim_to_Invert", "Rim_to_Grade", "Grade_to_Invert", "Cover_Insert_Material", "Chimney_Present", "Cone_Type", "Wall_Material", "Wall_Depth", "Bench_Present", "Channel_Installed", "Step_Number", "Cover_Bearing_Surface_Dia" };

        /// <summary>
        /// Cover flags checked as a group. None may be 1 when Cover_Condition_Missing is 1, and at
        /// least one must be 1 on a completed inspection when it is 0. Cover_Condition_Missing is
        /// left out of the list, so the group check never tests the flag that drives it.
        /// Cover_Condition_Sound is in the list but is skipped by the Sound exclusivity check.
        /// </summary>
        public static readonly List<string> CoverConditionFields = new List<string> { "Cover_Condition_BoltsMissing", "Cover_Condition_Broken", "Cover_Condition_Corroded", "Cover_Condition_Cracked", "Cover_Condition_Restraint_Defective", "Cover_Condition_Restraint_Missing", "Cover_Condition_Sound" };

        /// <summary>
        /// Insert flags, read from the JSON to decide whether any insert condition was chosen. The
        /// Sound exclusivity check uses its own list with Insert_Condition_Sound removed, so Sound
        /// is never tested against itself.
        /// </summary>
        public static readonly List<string> InsertConditionFields = new List<string> { "Insert_Condition_Corroded", "Insert_Condition_Cracked", "Insert_Condition_InsertFell", "Insert_Condition_Leaking", "Insert_Condition_PoorlyFitting", "Insert_Condition_Sound" };

        /// <summary>
        /// Frame flags for the missing and at-least-one rules. Frame_Condition_Missing is not
        /// included. The Sound exclusivity check skips both Frame_Condition_Sound and
        /// Frame_Condition_Coated, so Coated may be 1 together with Sound.
        /// </summary>
        public static readonly List<string> FrameConditionFields = new List<string> { "Frame_Condition_Broken", "Frame_Condition_Coated", "Frame_Condition_Corroded", "Frame_Condition_Cracked", "Frame_Condition_Loose", "Frame_Condition_Sound" };

        /// <summary>
        /// Seal flags, group-checked only when InspectionLevel is 2. The list includes
        /// Seal_Condition_Unknown but not Seal_Condition_Missing, which is passed separately as the
        /// driving flag.
        /// </summary>
        public static readonly List<string> SealConditionFields = new List<string> { "Seal_Condition_Cracked", "Seal_Condition_Loose", "Seal_Condition_Offset", "Seal_Condition_Sound", "Seal_Condition_Unknown" };

        /// <summary>
        /// Ring flags. When Adjustment_Ring_Type is "N", every key here must be present and 0. When
        /// the type is "A" or "S", at least one must be 1.
        /// </summary>
        public static readonly List<string> RingConditionFields = new List<string> { "Ring_Condition_Broken", "Ring_Condition_Corroded", "Ring_Condition_Cracked", "Ring_Condition_Leaking", "Ring_Condition_PoorInstall", "Ring_Condition_Sound" };

        /// <summary>
        /// The eleven Cover_Type boolean keys that Fields also declares, kept together as one named
        /// group.
        /// </summary>
        public static readonly List<string> CoverTypeFields = new List<string> { "Cover_Type_Bolted", "Cover_Type_Gasketed", "Cover_Type_Hatch_Double", "Cover_Type_Hatch_Single", "Cover_Type_Inner_Cover", "Cover_Type_Lamphole", "Cover_Type_Locking", "Cover_Type_Removable_Center", "Cover_Type_Solid", "Cover_Type_Vented_Grate", "Cover_Type_Vented_Holes" };

        /// <summary>
        /// Surface flags for the level 2 rule that at least one is 1. Their order differs from
        /// Fields and from FieldsRequiredForLevel2, which does not matter because the rule only
        /// uses Any over the collected values.
        /// </summary>
        public static readonly List<string> SurfaceTypeFields = new List<string> { "Surface_Type_Other", "Surface_Type_Gravel", "Surface_Type_Asphalt", "Surface_Type_GrassDirt", "Surface_Type_ConcreteCollar", "Surface_Type_ConcretePavement" };

        /// <summary>
        /// Keys that must be absent from the JSON when Adjustment_Ring_Type is "N".
        /// </summary>
        public static readonly List<string> AdjustmentRingFields = new List<string> { "Adjustment_Ring_Height", "Adjustment_Ring_Material" };

        /// <summary>
        /// Frame keys required at level 2 when Frame_Condition_Missing is 0. Frame_Clear_Open_Diam
        /// and Frame_Clear_Open_Width are checked by separate statements after the loop over this
        /// list.
        /// </summary>
        public static readonly List<string> FrameFields = new List<string>
        {
            { "Frame_Material"},
            { "Frame_Bearing_Surface_Width"},
            { "Frame_Bearing_Surface_Depth"}
        };

        /// <summary>
        /// Status codes that mark an inspection as not completed. StatusNotCompleted matches them
        /// exactly and case-sensitively, so any other value and null both count as completed.
        /// </summary>
        public static readonly List<string> InspectionStatusNotCompletedCode = new List<string> { "BM", "NA", "NF", "NE", "NI", "NO", "SD", "SL" };

        /// <summary>
        /// Validation table for every accepted JSON key. Each entry gives the key, two display
        /// labels (some of the second ones are empty), a FieldType, a Required level and optional
        /// limits such as maxLength, minValue, maxValue, maxDecimals, acceptableValues drawn from
        /// Constants, or requiredIfPresent. The requiredIfPresent lists tie Northing, Easting and
        /// Coordinate_System to each other, and Elevation to Vertical_Datum.
        /// </summary>
        public static readonly List<ValidationField> Fields = new List<ValidationField>
        {
            { new ValidationField("InspectionID", "Inspección ID", "InspectionID", FieldType.Key, Required.Optional) },
            { new ValidationField("Surveyed_By", "Inspeccionado por", "Inspecté par", FieldType.Text, Required.Conditional, maxLength:64) },
            { new ValidationField("Certificate_Number", "numero de certificado de la persona que reviso", "Numéro de certificat", FieldType.Text, Required.Conditional, maxLength:64) },
            { new ValidationField("Reviewed_By", "revisado por", "Vérifié par", FieldType.Text, Required.Optional, maxLength:64) },
            { new ValidationField("Reviewer_Certificate_Number", "numero de certificado de la persona que reviso", "Numéro de certificat du vérificateur", FieldType.Text, Required.Optional, maxLength:64) },
            { new ValidationField("Owner", "Dueño", "Propriétaire", FieldType.Text, Required.Optional, maxLength:64) },
            { new ValidationField("Customer", "Cliente", "Client", FieldType.Text, Required.Optional, maxLength:64) },
            { new ValidationField("PO_Number", "numero de la orden", "Numéro du bon de commande", FieldType.Text, Required.Optional, maxLength:64) },
            { new ValidationField("Work_Order_Number", "orden de trabajo", "Numéro du bon de travail", FieldType.Text, Required.Optional, maxLength:64) },
            { new ValidationField("Media_Label", "etiqueta de dispositivo de media", "Numéro du média", FieldType.Text, Required.Optional, maxLength:64) },
            { new ValidationField("Project", "proyecto", "Projet", FieldType.Text, Required.Optional, maxLength:64) },
            { new ValidationField("Inspection_Date", "fecha inspección", "Date", FieldType.Date, Required.Conditional) },
            { new ValidationField("Inspection_Time", "hora inspección", "Heure", FieldType.Time, Required.Optional) },
            { new ValidationField("Sheet_Number", "numero de hoja", "Numéro de feuille", FieldType.Integer, Required.Optional, minValue:0) },
            { new ValidationField("Weather", "tiempo", "Conditions météorologiques", FieldType.Text, Required.Optional, acceptableValues:Constants.WeatherCodes) },
            { new ValidationField("PreCleaning", "limpieza previa", "Nettoyage", FieldType.Text, Required.Optional, acceptableValues:Constants.MACPPreCleaningCodes) },
            { new ValidationField("Date_Cleaned", "fecha de limpieza", "Date de nettoyage", FieldType.Date, Required.Optional) },
            { new ValidationField("Purpose_of_Survey", "propósito", "But de l'inspection", FieldType.Text, Required.Conditional, acceptableValues:Constants.PurposeOfSurveyCodes) },
            { new ValidationField("InspectionLevel", "nivel de inspección", "Niveau de l'inspection", FieldType.Text, Required.Conditional, acceptableValues:Constants.MACPInspectionLevelsCodes) },
            { new ValidationField("Inspection_Status", "estado de la inspección", "Statut de l'inspection", FieldType.Text, Required.Conditional, acceptableValues:Constants.MACPInspectionStatusCodes) },
            { new ValidationField("Consequence_Of_Failure", "consecuencia de falla", "Conséquence de défaillance", FieldType.Text, Required.Optional, maxLength:4) },
            { new ValidationField("Drainage_Area", "área de drenado", "Bassin de drainage", FieldType.Text, Required.Optional, maxLength:64) },
            { new ValidationField("Manhole_Number", "numero de boca de entrada", "Numéro du regard/point d'accès", FieldType.Text, Required.Optional, maxLength:25) },
            { new ValidationField("Street", "calle", "Rue (numéro civique et nom)", FieldType.Text, Required.Optional, maxLength:64) },
            { new ValidationField("City", "ciudad", "Municipalité", FieldType.Text, Required.Optional, maxLength:64) },
            { new ValidationField("Location_Code", "código de ubicación", "Localisation", FieldType.Text, Required.Optional, acceptableValues:Constants.LocationCodes) },
            { new ValidationField("Surface_Type_Asphalt", "superficie- asfalto", "Type de surface - Asphalte", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Surface_Type_ConcretePavement", "superficie-concreto /pavimento", "Type de surface - Béton", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Surface_Type_ConcreteCollar", "superficie-cuello de concreto", "Type de surface - Collier de béton", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Surface_Type_GrassDirt", "superficie-pasto/tierra", "Type de surface - Gazon/Terre", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Surface_Type_Gravel", "superficie-grava", "Type de surface - Gravier", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Surface_Type_Other", "superficie-otro", "Type de surface - Autre", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Inflow_Potential_from_Runoff", "potencial de infiltración", "Potentiel de captage des eaux de ruissellement", FieldType.Text, Required.Optional, acceptableValues:Constants.MACPRunoffCodes) },
            { new ValidationField("Location_Details", "detalles de la ubicación", "Détails supplémentaires sur la localisation", FieldType.Text, Required.Optional, maxLength:255) },
            { new ValidationField("MH_Use", "uso", "Type d'égout", FieldType.Text, Required.Optional, acceptableValues:Constants.MACPMHUseCodes) },
            { new ValidationField("Access_Type", "tipo de acceso", "Type d'accès", FieldType.Text, Required.Optional, acceptableValues:Constants.MACPAccessCodes) },
            { new ValidationField("Year_Constructed", "Año Construido", "Année de construction", FieldType.Integer, Required.Optional, minValue:1900, maxValue:9999) },
            { new ValidationField("Year_Renewed", "Año renovado", "Année de réfection", FieldType.Integer, Required.Optional, minValue:1900, maxValue:9999) },
            { new ValidationField("Evidence_Surcharge", "Evidencia Recargo", "Trace de refoulement", FieldType.Text, Required.Optional, acceptableValues:Constants.MACPEOSCICodes) },
            { new ValidationField("Rim_to_Invert", "borde a invertido", "Distance cadre/radier (sortie)", FieldType.Decimal, Required.Optional, minValue:0, maxValue:999.999m, maxDecimals:3) },
            { new ValidationField("Rim_to_Lowest", "borde al punto mas profundo", "", FieldType.Decimal, Required.Optional, minValue:0, maxValue:999.999m, maxDecimals:3) },
            { new ValidationField("Rim_to_Grade", "Borde a la superficie", "Distance cadre/niveau du sol (sortie)", FieldType.Decimal, Required.Optional, maxValue:999.999m, maxDecimals:3) },
            { new ValidationField("Grade_to_Invert", "borde a la inversión", "Distance niveau du sol/radier (sortie)", FieldType.Decimal, Required.Optional, minValue:0, maxValue:999.999m, maxDecimals:3) },
            { new ValidationField("Rim_to_Grade_Exposed", "borde a  la superficie expuesta", "Distance cadre/niveau du sol exposée", FieldType.Decimal, Required.Optional, minValue:0, maxValue:999.999m, maxDecimals:3) },
            { new ValidationField("Northing", "Norte", "Ordonnée", FieldType.Text, Required.Optional, maxLength:50, requiredIfPresent:new string[]{"Easting","Coordinate_System"}) },
            { new ValidationField("Easting", "Este", "Abscisse", FieldType.Text, Required.Optional, maxLength:50, requiredIfPresent:new string[]{"Northing","Coordinate_System"}) },
            { new ValidationField("Elevation", "Elevación", "Élévation", FieldType.Text, Required.Optional, maxLength:50, requiredIfPresent:new string[]{"Vertical_Datum"}) },
            { new ValidationField("Coordinate_System", "sistema de coordenadas", "Système de coordonnées", FieldType.Text, Required.Optional, maxLength:50, requiredIfPresent:new string[]{"Northing","Easting"}) },
            { new ValidationField("Vertical_Datum", "Dato vertical", "Niveau de référence (élévation)", FieldType.Text, Required.Optional, maxLength:50, requiredIfPresent:new string[]{"Elevation"}) },
            { new ValidationField("GPS_Accuracy", "GPS_Precisión", "Précision du GPS", FieldType.Text, Required.Optional, acceptableValues:Constants.GPSAccuracyCodes) },
            { new ValidationField("Additional_Info", "información adicional", "Informations additionnelles", FieldType.Text, Required.Optional, maxLength:255) },
            { new ValidationField("Cover_Type_Bolted", "Tipo_cubierta_atornillada", "Type de tampon - Boulonné", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Cover_Type_Gasketed", "Tipo_cubierta_empaquetada", "Type de tampon - Garniture", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Cover_Type_Hatch_Double", "Tipo_cubierta_Puerta_Doble", "Type de tampon - Trappe (double)", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Cover_Type_Hatch_Single", "Tipo_cubierta_Puerta_Simple", "Type de tampon - Trappe (simple)", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Cover_Type_Inner_Cover", "Tipo_de_cubierta_cubierta_interior", "Type de tampon - Couvercle intérieur", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Cover_Type_Lamphole", "Tipo_cuebierta_Agujero", "Type de tampon - Trou de lumière", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Cover_Type_Locking", "Tipo_de_cubierta_bloqueo", "Type de tampon - Verrouillé", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Cover_Type_Removable_Center", "Cover_Type_Removable_Center", "Type de tampon - Tampon central amovible", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Cover_Type_Solid", "Tipo_de_cubierta_sólida", "Type de tampon - Sans ouverture", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Cover_Type_Vented_Grate", "Rejilla_tipo_cubierta ventilada, ranuras", "", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Cover_Type_Vented_Holes", "Tipo_de_cubierta_ventilada agujereada", "Type de tampon - Ventilé (fentes)", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Cover_Shape", "Forma_de_cubierta", "Forme du tampon", FieldType.Text, Required.Optional, acceptableValues:Constants.MACPCoverShapeCodes) },
            { new ValidationField("Cover_Size", "Tamaño_cubierta", "Dimension du tampon", FieldType.Decimal, Required.Optional, minValue:0) },
            { new ValidationField("Center_Cover_Size", "Tamaño_de_cubierta_centro", "Dimension du tampon central", FieldType.Decimal, Required.Optional, minValue:0) },
            { new ValidationField("Cover_Size_Width", "Ancho_tamaño_cubierta", "Dimension du tampon - Largeur", FieldType.Decimal, Required.Optional, minValue:0) },
            { new ValidationField("Cover_Material", "material cubierta", "Matériau du tampon", FieldType.Text, Required.Optional, acceptableValues:Constants.MACPCoverMaterialCodes) },
            { new ValidationField("Hole_Diameter", "diámetro agujero", "Diamètre des trous (d'aération)", FieldType.Text, Required.Optional, acceptableValues:Constants.MACPHoleDiaCodes) },
            { new ValidationField("Hole_Number", "numero agujeros", "Nombre de trous (d'aération)", FieldType.Integer, Required.Optional, minValue:0) },
            { new ValidationField("Cover_Bearing_Surface_Dia", "Cubierta_rodamiento_superficie_diámetro", "Diamètre de la surface d'appui du tampon", FieldType.Decimal, Required.Optional, minValue:0) },
            { new ValidationField("Cover_Bearing_Surface_Width", "Cubierta_rodamiento_superficie_ancho", "Largeur de la surface d'appui du tampon", FieldType.Decimal, Required.Optional, minValue:0) },
            { new ValidationField("Cover_Frame_Fit", "encaje de la cubierta", "Ajustement du tampon et du cadre", FieldType.Text, Required.Optional, acceptableValues:Constants.MACPCoverFrameFitCodes) },
            { new ValidationField("Cover_Condition_BoltsMissing", "Condición de la cubierta faltan tornillos", "État du tampon - Boulons manquants", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Cover_Condition_Broken", "condición de la cubierta rota", "État du tampon - Brisé", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Cover_Condition_Corroded", "corroída", "État du tampon - Corrodé (piqué de rouille)", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Cover_Condition_Cracked", "agrietada", "État du tampon - Fissuré", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Cover_Condition_Missing", "desaparecida", "État du tampon - Manquant", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Cover_Condition_Restraint_Defective", "restricción defectuosa", "État du tampon - Dispositif de restriction d'accès défectueux", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Cover_Condition_Restraint_Missing", "restricción desaparecida", "État du tampon - Dispositif de restriction d'accès manquant", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Cover_Condition_Sound", "en buena condición", "État du tampon - Bon état", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Cover_Insert_Material", "material del encaje", "Type de cuvette", FieldType.Text, Required.Optional, acceptableValues:Constants.MACPCoverInsertMaterialCodes) },
            { new ValidationField("Insert_Condition_Cracked", "encaje agrietado", "État de la cuvette de rétention - Fissurée", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Insert_Condition_Corroded", "encaje corroído", "État de la cuvette de rétention - Corrodée", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Insert_Condition_InsertFell", "encaje caído", "État de la cuvette de rétention - Tombée", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Insert_Condition_Leaking", "encaje goteando", "État de la cuvette de rétention - Non étanche", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Insert_Condition_PoorlyFitting", "encaje no encaja correctamente", "État de la cuvette de rétention - Mal ajustée", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Insert_Condition_Sound", "encaje en buena condición", "État de la cuvette de rétention - Bon état", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Adjustment_Ring_Type", "tipo de anillo de ajuste", "Type d'anneau d'ajustement", FieldType.Text, Required.Optional, minValue:0, acceptableValues:Constants.MACPAdjustmentRingTypeCodes) },
            { new ValidationField("Adjustment_Ring_Material", "material del anillo de ajuste", "Matériau de l'anneau d'ajustement", FieldType.Text, Required.Optional, acceptableValues:Constants.MACPARFRMaterialCodes) },
            { new ValidationField("Ring_Condition_Broken", "condición anillo roto", "État de l'anneau d'ajustement - Brisé", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Ring_Condition_Corroded", "condición anillo corroído", "État de l'anneau d'ajustement - Corrodé", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Ring_Condition_Cracked", "condición anillo agrietado", "État de l'anneau d'ajustement - Fissuré", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Ring_Condition_Leaking", "condición anillo goteando", "État de l'anneau d'ajustement - Non étanche", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Ring_Condition_PoorInstall", "condición anillo - mala instalación", "État de l'anneau d'ajustement - Mauvaise installation", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Ring_Condition_Sound", "condición anillo en buenas condiciones", "État de l'anneau d'ajustement - Bon état", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Adjustment_Ring_Height", "altura del anillo de ajuste", "Hauteur de l'anneau d'ajustement", FieldType.Decimal, Required.Optional) },
            { new ValidationField("Frame_Material", "material del marco", "Matériau du cadre", FieldType.Text, Required.Optional, acceptableValues:Constants.MACPARFRMaterialCodes) },
            { new ValidationField("Frame_Bearing_Surface_Width", "Ancho_de_superficie_de_marco", "Largeur de la surface d'appui du cadre", FieldType.Decimal, Required.Optional, minValue:0) },
            { new ValidationField("Frame_Bearing_Surface_Depth", "Ancho_de_superficie_de_marco_profundidad", "Profondeur de la surface d'appui du cadre", FieldType.Decimal, Required.Optional, minValue:0) },
            { new ValidationField("Frame_Clear_Open_Diam", "marco- diámetro abertura", "Diamètre de l'ouverture du cadre", FieldType.Decimal, Required.Optional, minValue:0) },
            { new ValidationField("Frame_Clear_Open_Width", "marco-ancho abertura", "Largeur de l'ouverture du cadre", FieldType.Decimal, Required.Optional, minValue:0) },
            { new ValidationField("Frame_Condition_Broken", "condición marco roto", "État du cadre - Brisé", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Frame_Condition_Coated", "condición marco revestido", "État du cadre - Enduit", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Frame_Condition_Corroded", "condición marco corroído", "État du cadre - Corrodé", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Frame_Condition_Cracked", "condición marco agrietado", "État du cadre - Fissuré", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Frame_Condition_Missing", "condición marco - desaparecido", "État du cadre - Manquant", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Frame_Condition_Sound", "condición marco  - buena condición", "État du cadre - Bon état", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Frame_Condition_Loose", "condición marco - suelto", "", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Seal_Condition_Cracked", "condición sello agrietado", "État de la garniture du cadre - Fissurée", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Seal_Condition_Loose", "condición sello suelto", "État de la garniture du cadre - Détachée", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Seal_Condition_Missing", "condición sello desaparecido", "État de la garniture du cadre - Manquante", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Seal_Condition_Offset", "condición sello compensado", "État de la garniture du cadre - Déplacée", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Seal_Condition_Sound", "condición sello en buenas condiciones", "État de la garniture du cadre - Bon état", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Seal_Condition_Unknown", "condición sello desconocido", "", FieldType.Boolean, Required.Optional) },
            { new ValidationField("Frame_Offset_Distance", "distancia de compensación", "Décalage horizontal cadre/cheminée", FieldType.Decimal, Required.Optional, minValue:0, maxValue:999) },
            { new ValidationField("Frame_Seal_Inflow", "afluencia en el sello", "Infiltration par la garniture du cadre", FieldType.Text, Required.Optional, acceptableValues:Constants.MACPInflowCodes) },
            { new ValidationField("Frame_Depth", "profundidad del marco", "Profondeur du cadre", FieldType.Decimal, Required.Optional, minValue:0) },
            { new ValidationField("Chimney_Present", "chimenea presente", "Cheminée présente?", FieldType.Text, Required.Optional, acceptableValues:Constants.MACPChimneyPresentCodes) },
            { new ValidationField("Chimney_Material1", "material 1 chimenea", "Premier matériau de la cheminée", FieldType.Text, Required.Optional, acceptableValues:Constants.MACPChimneyMaterialCodes) },
            { new ValidationField("Chimney_Material2", "material 2 chimenea", "Second matériau de la cheminée", FieldType.Text, Required.Optional, acceptableValues:Constants.MACPChimneyMaterialCodes) },
            { new ValidationField("Chimney_InI", "infiltración chimenea", "Infiltrations dans la cheminée", FieldType.Text, Required.Optional, acceptableValues:Constants.MACPInflowCodes) },
            { new ValidationField("Chimney_Clear_Opening", "abertura de la chimenea", "Ouverture de la cheminée", FieldType.Decimal, Required.Optional, minValue:0) },
            { new ValidationField("Chimney_Depth", "profundidad de la chimenea", "Profondeur de la cheminée", FieldType.Decimal, Required.Optional, minValue:0, maxValue:999.999m, maxDecimals:3) },
            { new ValidationField("Chimney_Lining_Interior", "revestimiento interior chimenea", "Revêtement intérieur de la cheminée", FieldType.Text, Required.Optional, acceptableValues:Constants.MACPLiningCodes) },
            { new ValidationField("Chimney_Lining_Exterior", "revestimiento exterior chimenea", "Revêtement extérieur de la cheminée", FieldType.Text, Required.Optional, acceptableValues:Constants.MACPLiningCodes) },
            { new ValidationField("Chimney_Condition", "condición chimenea", "État de la cheminée", FieldType.Text, Required.Optional, acceptableValues:Constants.MACPComponentConditionCodes) },
            { new ValidationField("Cone_Type", "tipo de cono", "Type de réducteur", FieldType.Text, Required.Optional, acceptableValues:Constants.MACPConeTypeCodes) },
            { new ValidationField("Cone_Material", "material del cono", "Matériau du réducteur", FieldType.Text, Required.Optional, acceptableValues:Constants.MACPCNWACHMaterialCodes) },
            { new ValidationField("Cone_Depth", "profundidad del cono", "Profondeur du réducteur", FieldType.Decimal, Required.Optional, minValue:0, maxValue:999.999m, maxDecimals:3) },
            { new ValidationField("Cone_Lining_Interior", "revestimiento interior del cono", "Revêtement intérieur du réducteur", FieldType.Text, Required.Optional, acceptableValues:Constants.MACPLiningCodes) },
            { new ValidationField("Cone_Lining_Exterior", "revestimiento exterior del cono", "Revêtement extérieur du réducteur", FieldType.Text, Required.Optional, acceptableValues:Constants.MACPLiningCodes) },
            { new ValidationField("Cone_Condition", "condición del cono", "État du réducteur", FieldType.Text, Required.Optional, acceptableValues:Constants.MACPComponentConditionCodes) },
            { new ValidationField("Wall_Diam", "diámetro de la pared", "Diamètre de la chambre (longueur)", FieldType.Decimal, Required.Optional, minValue:0, maxValue:9999) },
            { new ValidationField("Wall_BySize", "tamaño pared", "Dimension complémentaire de la chambre (largeur)", FieldType.Decimal, Required.Optional, minValue:0, maxValue:9999) },
            { new ValidationField("Wall_Material", "material pared", "Matériau de la chambre", FieldType.Text, Required.Optional, acceptableValues:Constants.MACPCNWACHMaterialCodes) },
            { new ValidationField("Wall_Depth", "profundidad de la pared", "Profondeur de la chambre", FieldType.Decimal, Required.Optional, minValue:0, maxValue:999.999m, maxDecimals:3) },
            { new ValidationField("Wall_Lining_Interior", "revestimiento interior de la pared", "Revêtement intérieur de la chambre",  FieldType.Text, Required.Optional, acceptableValues:Constants.MACPLiningCodes) },
            { new ValidationField("Wall_Lining_Exterior", "revestimiento exterior de la pared", "Revêtement extérieur de la chambre",  FieldType.Text, Required.Optional, acceptableValues:Constants.MACPLiningCodes) },
            { new ValidationField("Wall_Condition", "condición de la pared", "État de la chambre", FieldType.Text, Required.Optional, acceptableValues:Constants.MACPComponentConditionCodes) },
            { new ValidationField("Bench_Present", "banco presente", "Banquette présente?", FieldType.Text, Required.Optional, acceptableValues:Constants.MACPBenchPresentCodes) },
            { new ValidationField("Bench_Material", "material del banco", "Matériau de la banquette", FieldType.Text, Required.Optional, acceptableValues:Constants.MACPBenchMaterialCodes) },
            { new ValidationField("Bench_Lining", "revestimiento del banco", "Revêtement de la banquette", FieldType.Text, Required.Optional, acceptableValues:Constants.MACPLiningCodes) },
            { new ValidationField("Bench_Condition", "condición del banco", "État de la banquette", FieldType.Text, Required.Optional, acceptableValues:Constants.MACPComponentConditionCodes) },
            { new ValidationField("Channel_Installed", "canal instalado", "Cunette installée?", FieldType.Text, Required.Optional, acceptableValues:Constants.MACPEOSCICodes) },
            { new ValidationField("Channel_Material", "material del canal", "Matériau de la cunette", FieldType.Text, Required.Optional, acceptableValues:Constants.MACPCNWACHMaterialCodes) },
            { new ValidationField("Channel_Type", "tipo del canal", "Type de cunette", FieldType.Text, Required.Optional, acceptableValues:Constants.MACPChannelTypeCodes) },
            { new ValidationField("Channel_Exposure", "exposición del canal", "Ouverture de la cunette", FieldType.Text, Required.Optional, acceptableValues:Constants.MACPChannelExposureCodes) },
            { new ValidationField("Channel_Condition", "condición del canal", "État de la cunette", FieldType.Text, Required.Optional, acceptableValues:Constants.MACPComponentConditionCodes) },
            { new ValidationField("Step_Number", "numero de escalones", "Nombre d'échelons du regard", FieldType.Integer, Required.Optional, minValue:0) },
            { new ValidationField("Step_Material", "material de los escalones", "Matériau des échelons", FieldType.Text, Required.Optional, acceptableValues:Constants.MACPStepMaterialCodes) },
            { new ValidationField("AdditionalComponentInformation", "información adicional del componente", "Informations additionnelles sur les composantes", FieldType.Text, Required.Optional, maxLength:255) },
            { new ValidationField("Other_Manhole_Appurtenances", "profundidad del sumidero", "", FieldType.Text, Required.Optional, maxLength:255) },
            { new ValidationField("IsImperial", "es imperial", "Unités impériales", FieldType.Boolean, Required.Optional) }
        };

        /// <summary>
        /// Typed copies of the keys that the scoring and the rule checks read directly. Keys not
        /// declared here are read from the raw JObject instead, for example Cone_Material and
        /// Channel_Type.
        /// </summary>
        public decimal? Frame_Depth;
        public decimal? Center_Cover_Size;
        public decimal? Cover_Size;
        public int? Step_Number;
        public string Cover_Shape;
        public string Inflow_Potential_from_Runoff;
        /// <summary>
        /// Plain bool flags cannot tell an absent key from 0. The checks that depend on whether a
        /// key exists therefore read inspectionJson rather than these fields.
        /// </summary>
        public bool Cover_Condition_Missing;
        public bool Cover_Condition_Restraint_Defective;
        public bool Cover_Condition_Cracked;
        public bool Cover_Condition_Corroded;
        public bool Cover_Condition_Broken;
        public bool Cover_Condition_BoltsMissing;
        public bool Cover_Condition_Restraint_Missing;
        public bool Cover_Condition_Sound;
        public bool Insert_Condition_Cracked;
        public bool Insert_Condition_Corroded;
        public bool Insert_Condition_InsertFell;
        public bool Insert_Condition_Leaking;
        public bool Insert_Condition_PoorlyFitting;
        public bool Insert_Condition_Sound;
        public bool Ring_Condition_Broken;
        public bool Ring_Condition_Corroded;
        public bool Ring_Condition_Cracked;
        public bool Ring_Condition_Leaking;
        public bool Ring_Condition_PoorInstall;
        public bool Ring_Condition_Sound;
        public bool Frame_Condition_Broken;
        public bool Frame_Condition_Coated;
        public bool Frame_Condition_Corroded;
        public bool Frame_Condition_Cracked;
        public bool Frame_Condition_Missing;
        public bool Frame_Condition_Sound;
        public bool Frame_Condition_Loose;
        public bool Seal_Condition_Cracked;
        public bool Seal_Condition_Loose;
        public bool Seal_Condition_Missing;
        public bool Seal_Condition_Offset;
        public bool Seal_Condition_Sound;
        public bool Seal_Condition_Unknown;
        /// <summary>
        /// Nullable, so the level 2 hole checks treat null like false through the comparison !=
        /// true.
        /// </summary>
        public bool? Cover_Type_Solid;
        public decimal? Cover_Size_Width;
        public string Adjustment_Ring_Type;
        public string Adjustment_Ring_Material;
        public decimal? Adjustment_Ring_Height;
        public string Frame_Seal_Inflow;
        public string Frame_Material;
        public decimal? Frame_Bearing_Surface_Width;
        public decimal? Frame_Bearing_Surface_Depth;
        public decimal? Frame_Clear_Open_Diam;
        public string Hole_Diameter;
        public string Cover_Insert_Material;
        public string Cover_Frame_Fit;
        public int? Hole_Number;
        public decimal? Frame_Clear_Open_Width;
        public decimal? Wall_Diam;
        public decimal? Frame_Offset_Distance;
        public string Chimney_InI;
        public decimal? Chimney_Clear_Opening;
        public string Chimney_Present;
        public decimal? Chimney_Depth;
        public string Chimney_Material1;
        public string Channel_Installed;
        public string Channel_Material;
        public string Cone_Type;
        public string Bench_Present;
        public decimal? Cover_Bearing_Surface_Dia;
        public decimal? Cover_Bearing_Surface_Width;
        public decimal? Wall_BySize;

        /// <summary>
        /// Compared only with 1 and 2. A null or other value skips both level-specific blocks, but
        /// in the completed branch it still selects the level 2 required-key list.
        /// </summary>
        public int? InspectionLevel;

        /// <summary>
        /// Pipe connections. They are counted for scoring when Pipe_Condition is "D" and checked by
        /// RunConnectionValidations for a gap-free Pipe_Number sequence starting at 1.
        /// </summary>
        public List<MACPConnection> Connections;

        /// <summary>
        /// Set to true at the start of CalculateInspectionScores. The ten counters below are only
        /// ever incremented, never reset here, so each call to that method adds to the totals
        /// already held.
        /// </summary>
        public bool ScoresCalculated;
        public int InspectionCountST1;
        public int InspectionCountST2;
        public int InspectionCountST3;
        public int InspectionCountST4;
        public int InspectionCountST5;
        public int InspectionCountOM1;
        public int InspectionCountOM2;
        public int InspectionCountOM3;
        public int InspectionCountOM4;
        public int InspectionCountOM5;

        /// <summary>
        /// Starts Connections as an empty list, so Count and Where in this class work on a freshly
        /// built instance before any connection is added.
        /// </summary>
        public MACPInspection() : base()
        {
            Connections = new List<MACPConnection>();
        }

        /// <summary>
        /// Upper-cases the code fields that this class later compares with literals such as "N",
        /// "Y", "C", "R" or "IS". String equality is case-sensitive, so without this a lower-case
        /// "n" would not match the "N" branches. Inflow_Potential_from_Runoff is not upper-cased
        /// here.
        /// </summary>
        public override void NormalizeCodes()
        {
            // Runs the shared normalization first, then the MACP-specific fields.
            base.NormalizeCodes();

            // The null-conditional call leaves a null code as null, so later checks such as
            // Cover_Shape == null keep their meaning.
            Cover_Shape = Cover_Shape?.ToUpper();
            Adjustment_Ring_Type = Adjustment_Ring_Type?.ToUpper();
            Adjustment_Ring_Material = Adjustment_Ring_Material?.ToUpper();
            Frame_Seal_Inflow = Frame_Seal_Inflow?.ToUpper();
            Frame_Material = Frame_Material?.ToUpper();
            Hole_Diameter = Hole_Diameter?.ToUpper();
            Cover_Insert_Material = Cover_Insert_Material?.ToUpper();
            Cover_Frame_Fit = Cover_Frame_Fit?.ToUpper();
            Chimney_InI = Chimney_InI?.ToUpper();
            Chimney_Present = Chimney_Present?.ToUpper();
            Chimney_Material1 = Chimney_Material1?.ToUpper();
            Channel_Installed = Channel_Installed?.ToUpper();
            Channel_Material = Channel_Material?.ToUpper();
            Cone_Type = Cone_Type?.ToUpper();
            Bench_Present = Bench_Present?.ToUpper();
        }

        /// <summary>
        /// True only for a non-null status found in InspectionStatusNotCompletedCode.
        /// RunAdditionalValidations negates it, so a null status is validated as completed.
        /// </summary>
        public bool StatusNotCompleted()
        {
            return Inspection_Status != null && InspectionStatusNotCompletedCode.Contains(Inspection_Status);
        }

        public override string Prefix()
        {
            return "MACP";
        }

        /// <summary>
        /// Returns 1 for imperial records and 0.3 for metric ones, switching on the IsImperial
        /// flag.
        /// </summary>
        public override decimal MinDistanceForContinuousDefects()
        {
            return IsImperial ? 1 : 0.3m;
        }

        /// <summary>
        /// Adds this inspection's own defects to the ST and OM counters. Component flag groups add
        /// at most one ST and one OM count each, at their worst grade, through
        /// UpdateGradeCountsWith. Frame offset, runoff, cover fit, inflow and connection rules add
        /// counts directly, so one record can raise several counters.
        /// </summary>
        public void CalculateInspectionScores()
        {
            // Marked before any counting, so the flag is true even when no defect adds a count.
            ScoresCalculated = true;

            ///////////// OM2 
            if (Hole_Number.HasValue && Inflow_Potential_from_Runoff != null)
            {
                // Needs both Hole_Number and Inflow_Potential_from_Runoff. With zero holes, or a
                // runoff code other than S, P or I, nothing is counted. For example, Hole_Number 4
                // with runoff "P" adds one to InspectionCountOM4.
                if (Hole_Number > 0)
                {
                    if (Inflow_Potential_from_Runoff == "S")
                        InspectionCountOM3++; // All seams
                    else if (Inflow_Potential_from_Runoff == "P")
                        InspectionCountOM4++; // Partial seams
                    else if (Inflow_Potential_from_Runoff == "I")
                        InspectionCountOM5++; // Unsealed
                }
            }

            ///////////// OM5A
            if (Cover_Frame_Fit == "R" || Cover_Frame_Fit == "U" || Cover_Frame_Fit == "O") //Rocking | Unseated | Oscillating
            {
                // A cover fit of R, U or O counts in both families at once, adding one to ST5 and
                // one to OM5.
                InspectionCountST5++;
                InspectionCountOM5++;
            }

            /////////////// Condition Grading ////////////////
            int highestSTGrade = 0;
            // Each component block computes its worst ST and OM grade with Math.Max, so several
            // flags in one group still yield a single count. The two variables are reset to 0
            // before every group.
            int highestOMGrade = 0;

            ////// Cover Condition //////
            if (Cover_Condition_Restraint_Defective)
            {
                // A defective restraint raises both families to at least 2. For example,
                // Restraint_Defective together with Cracked gives ST 4 and OM 2, adding one to ST4
                // and one to OM2.
                highestOMGrade = Math.Max(2, highestOMGrade);
                highestSTGrade = Math.Max(2, highestSTGrade);
            }
            if (Cover_Condition_Cracked)
            {
                highestSTGrade = Math.Max(4, highestSTGrade);
            }
            if (Cover_Condition_Corroded)
            {
                highestSTGrade = Math.Max(4, highestSTGrade);
            }
            if (Cover_Condition_Broken)
            {
                // Broken and Missing both reach ST 5, the top grade, so either one makes any lower
                // cover ST flag irrelevant to the count.
                highestSTGrade = Math.Max(5, highestSTGrade);
            }
            if (Cover_Condition_Missing)
            {
                highestSTGrade = Math.Max(5, highestSTGrade);
            }
            if (Cover_Condition_BoltsMissing)
            {
                highestOMGrade = Math.Max(2, highestOMGrade);
            }
            if (Cover_Condition_Restraint_Missing)
            {
                highestOMGrade = Math.Max(3, highestOMGrade);
            }

            // Records the cover group's worst grades. A group with no flags set returns early
            // inside UpdateGradeCountsWith and adds nothing.
            UpdateGradeCountsWith(highestSTGrade, highestOMGrade);

            ////// Insert Condition //////
            highestOMGrade = 0;
            // Reset so the insert group is graded on its own and the cover grades do not carry
            // over.
            highestSTGrade = 0;
            if (Insert_Condition_Corroded)
            {
                highestSTGrade = Math.Max(3, highestSTGrade);
            }
            if (Insert_Condition_PoorlyFitting)
            {
                highestOMGrade = Math.Max(3, highestOMGrade);
            }
            if (Insert_Condition_Cracked)
            {
                highestOMGrade = Math.Max(3, highestOMGrade);
            }
            if (Insert_Condition_InsertFell)
            {
                // InsertFell and Leaking give OM 5. Corroded is the only insert flag that sets an
                // ST grade here (3). Insert_Condition_Sound adds nothing.
                highestOMGrade = Math.Max(5, highestOMGrade);
            }
            if (Insert_Condition_Leaking)
            {
                highestOMGrade = Math.Max(5, highestOMGrade);
            }

            UpdateGradeCountsWith(highestSTGrade, highestOMGrade);

            ////// Ring Condition //////
            highestOMGrade = 0;
            // Reset before grading the ring group.
            highestSTGrade = 0;
            if (Ring_Condition_Corroded)
            {
                highestSTGrade = Math.Max(3, highestSTGrade);
            }
            if (Ring_Condition_Cracked)
            {
                highestSTGrade = Math.Max(3, highestSTGrade);
            }
            if (Ring_Condition_PoorInstall)
            {
                highestSTGrade = Math.Max(3, highestSTGrade);
            }
            if (Ring_Condition_Broken)
            {
                highestSTGrade = Math.Max(5, highestSTGrade);
            }
            if (Ring_Condition_Leaking)
            {
                // Leaking is the only ring flag that sets an OM grade. Broken outranks Corroded,
                // Cracked and PoorInstall on the ST side, 5 against 3.
                highestOMGrade = Math.Max(5, highestOMGrade);
            }

            UpdateGradeCountsWith(highestSTGrade, highestOMGrade);

            ////// Frame Condition //////
            highestOMGrade = 0;
            // Reset before grading the frame group. Only ST grades are set here, so the OM value
            // passed on stays 0.
            highestSTGrade = 0;
            if (Frame_Condition_Cracked)
            {
                highestSTGrade = Math.Max(4, highestSTGrade);
            }
            if (Frame_Condition_Broken)
            {
                highestSTGrade = Math.Max(5, highestSTGrade);
            }
            if (Frame_Condition_Missing)
            {
                highestSTGrade = Math.Max(5, highestSTGrade);
            }
            if (Frame_Condition_Corroded)
            {
                // Corroded contributes the lowest grade, 1. Because of Math.Max it only counts
                // when Cracked, Broken and Missing are all false, since those set 4 or 5.
                highestSTGrade = Math.Max(1, highestSTGrade);
            }

            UpdateGradeCountsWith(highestSTGrade, highestOMGrade);

            ////// Seal Condition //////
            highestOMGrade = 0;
            // Reset before grading the seal group, where every flag but Sound and Unknown raises
            // OM to 3.
            highestSTGrade = 0;
            if (Seal_Condition_Offset)
            {
                highestOMGrade = Math.Max(3, highestOMGrade);
                highestSTGrade = Math.Max(3, highestSTGrade);
            }
            if (Seal_Condition_Missing)
            {
                highestOMGrade = Math.Max(3, highestOMGrade);
                highestSTGrade = Math.Max(3, highestSTGrade);
            }
            if (Seal_Condition_Cracked)
            {
                highestOMGrade = Math.Max(3, highestOMGrade);
                // Cracked and Loose raise ST to 4, while Offset and Missing stop at 3. Any mix of
                // seal flags therefore gives OM 3 and ST 3 or 4.
                highestSTGrade = Math.Max(4, highestSTGrade);
            }
            if (Seal_Condition_Loose)
            {
                highestOMGrade = Math.Max(3, highestOMGrade);
                highestSTGrade = Math.Max(4, highestSTGrade);
            }

            UpdateGradeCountsWith(highestSTGrade, highestOMGrade);

            // Frame offset
            if (Frame_Offset_Distance.HasValue)
            {
                // Thresholds switch with IsImperial: up to 1 (imperial) or 25 (metric) counts ST1,
                // up to 4 or 102 counts ST3, and above that counts ST5. For example, a metric
                // offset of 60 is above 25 and at most 102, so ST3 gains one.
                if (Frame_Offset_Distance <= (IsImperial ? 1 : 25))
                {
                    InspectionCountST1++;
                }
                else if (Frame_Offset_Distance <= (IsImperial ? 4 : 102))
                {
                    InspectionCountST3++;
                }
                else
                {
                    InspectionCountST5++;
                }
            }

            // Frame Seal Inflow
            if (Frame_Seal_Inflow == "IS")
            {
                // Frame seal inflow maps IS, IW, ID to OM2, OM3, OM4, and IR or IG to OM5. Any
                // other value, null included, adds nothing.
                InspectionCountOM2++;
            }
            else if (Frame_Seal_Inflow == "IW")
            {
                InspectionCountOM3++;
            }
            else if (Frame_Seal_Inflow == "ID")
            {
                InspectionCountOM4++;
            }
            else if (Frame_Seal_Inflow == "IR" || Frame_Seal_Inflow == "IG")
            {
                InspectionCountOM5++;
            }

            // Chimney Inflow
            if (Chimney_InI == "IS")
            {
                // Chimney inflow uses the same mapping independently of the frame seal. If both
                // are "IR", OM5 gains two.
                InspectionCountOM2++;
            }
            else if (Chimney_InI == "IW")
            {
                InspectionCountOM3++;
            }
            else if (Chimney_InI == "ID")
            {
                InspectionCountOM4++;
            }
            else if (Chimney_InI == "IR" || Chimney_InI == "IG")
            {
                InspectionCountOM5++;
            }

            // Each connection whose Pipe_Condition is exactly "D" adds one to OM3. Three such
            // connections add 3.
            InspectionCountOM3 += Connections.Where(c => c.Pipe_Condition == "D").Count();
        }

        /// <summary>
        /// Turns one group's worst grades into at most one ST and one OM increment. Grades outside
        /// 1..5 fall through every branch and add nothing.
        /// </summary>
        private void UpdateGradeCountsWith(int highestSTGrade, int highestOMGrade)
        {
            // A group with no flagged defects changes no counter.
            if (highestSTGrade == 0 && highestOMGrade == 0) return;

            // The ST and OM chains are independent, so a call with (4, 2) adds to both ST4 and
            // OM2.
            if (highestSTGrade == 1) InspectionCountST1++;
            else if (highestSTGrade == 2) InspectionCountST2++;
            else if (highestSTGrade == 3) InspectionCountST3++;
            else if (highestSTGrade == 4) InspectionCountST4++;
            else if (highestSTGrade == 5) InspectionCountST5++;

            if (highestOMGrade == 1) InspectionCountOM1++;
            else if (highestOMGrade == 2) InspectionCountOM2++;
            else if (highestOMGrade == 3) InspectionCountOM3++;
            else if (highestOMGrade == 4) InspectionCountOM4++;
            else if (highestOMGrade == 5) InspectionCountOM5++;
        }

        /// <summary>
        /// Extends the shared condition checks with two MACP rules: a not-completed status may not
        /// carry conditions, and both ends of a continuous defect must share MH_Component_ID.
        /// </summary>
        public override void RunConditionValidations(ValidationOutput output)
        {
            // The shared checks run first, so their errors come before the MACP ones in the
            // output.
            base.RunConditionValidations(output);

            // One error for the whole list, with the count in the message. For example, status
            // "NA" with 2 conditions reports "found 2".
            if (StatusNotCompleted() && Conditions.Count > 0)
            {
                output.AddError("MACP_Inspections", InspectionID, "Inspection_Status", Inspection_Status,
                    "INVALID_VALUE", $"Inspection must not have conditions if status is not completed (found {Conditions.Count}).");
            }

            // Entries that are null are skipped, not reported.
            foreach (MACPCondition condition in Conditions)
            {
                if (condition != null)
                {
                    // Check matching conditions have the same MH Component ID
                    if ((condition.Continuous ?? "").StartsWith("F") && condition.match != null)
                    {
                        // Applies only to conditions whose Continuous code starts with "F" and
                        // that have a linked match. A null Continuous is treated as an empty
                        // string and so skipped. If the match is not an MACPCondition, the as cast
                        // yields null and the IDs are compared against null.
                        if (condition.MH_Component_ID != (condition.match as MACPCondition)?.MH_Component_ID)
                        {
                            output.AddError("MACP_Conditions", condition.ConditionID, "MH_Component_ID", condition.MH_Component_ID,
                                "INVALID_VALUE", $"MH_Component_ID must be the same for the start and end of a continuous defect.");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks the connection list of this inspection. A not-completed status may not have any
        /// connections, and Pipe_Number values sorted ascending must run 1, 2, 3, … without gaps.
        /// At most one sequence error is reported per call.
        /// </summary>
        public void RunConnectionValidations(ValidationOutput output)
        {
            // Runs before the empty-list return, so the status rule is checked even when the
            // sequence check is skipped.
            if (StatusNotCompleted() && Connections.Count > 0)
            {
                output.AddError("MACP_Inspections", InspectionID, "Inspection_Status", Inspection_Status,
                    "INVALID_VALUE", $"Inspection must not have connections if status is not completed (found {Connections.Count}).");
            }

            /////////////////////////////
            // MACP Connections

            if (Connections == null || Connections.Count == 0) return;

            // Check the Connection Sequence (must be ordered)
            MACPConnection[] connectionsOrdered = Connections.OrderBy(c => c.Pipe_Number).ToArray();

            // OrderBy places null Pipe_Number values first. If any is null the sequence check is
            // abandoned and relies on errors reported elsewhere for the missing number.
            if (connectionsOrdered.Any(c => !c.Pipe_Number.HasValue)) return; // if there are any with a missing Pipe_Number, stop the validations because the errors are already reported.

            // When the smallest number is not 1, only that error is reported and the gap loop is
            // skipped. For example, numbers 2 and 3 give a single error on the connection holding
            // 2.
            if (connectionsOrdered[0].Pipe_Number != 1)
            {
                output.AddError("MACP_Connections", connectionsOrdered[0].ConnectionID, "Pipe_Number", connectionsOrdered[0].Pipe_Number.ToString(),
                    "INVALID_VALUE", $"Pipe_Number must be 1 for the first Connection.");

            }
            else
            {
                // Compares each number with the previous one plus 1. For numbers 1, 2, 4 the check
                // fails at 4, and the message says it must be 3.
                for (int i = 1; i < connectionsOrdered.Length; i++)
                {
                    // Duplicates also fail here. For 1, 1, 2 the second 1 is reported because 1 is
                    // not 1 + 1.
                    if (connectionsOrdered[i].Pipe_Number != connectionsOrdered[i - 1].Pipe_Number + 1)
                    {
                        output.AddError("MACP_Connections", connectionsOrdered[i].ConnectionID, "Pipe_Number", connectionsOrdered[i].Pipe_Number.ToString(),
                            "INVALID_VALUE", $"Pipe_Number must be {connectionsOrdered[i - 1].Pipe_Number + 1} in order to continue the sequence.");
                        // Stops at the first break in the sequence, so later gaps are not reported
                        // in the same call.
                        break;
                    }
                }
            }

        }

        /// <summary>
        /// Runs the status-dependent checks, then rules that apply to every status. These cover the
        /// missing flags of the condition groups, Sound exclusivity, unit-dependent decimal limits,
        /// cover shape and size, and adjustment rings. Presence is judged on inspectionJson and
        /// values on the typed fields.
        /// </summary>
        public override void RunAdditionalValidations(JObject inspectionJson, ValidationOutput output)
        {
            // Computed once and captured by the local CheckConditionFields, which uses it to
            // require a chosen flag only on completed inspections.
            bool completed = !StatusNotCompleted();

            if (completed)
            {
                // Completed and not-completed inspections get disjoint sets of extra rules. The
                // shared rules below run in both cases.
                RunAdditionalValidationsForCompletedInspection(inspectionJson, output);
            }
            else
            {
                RunAdditionalValidationsForNonCompletedInspection(inspectionJson, output);
            }

            // Validate all fields of each condition must be 0 if the Condition_Missing is 1 and some must be 1 otherwize; 
            CheckConditionFields(CoverConditionFields, Cover_Condition_Missing, "Cover_Condition");
            // The local function is declared at the end of this method. C# allows the call before
            // its declaration because local functions are visible throughout their enclosing
            // method.
            CheckConditionFields(FrameConditionFields, Frame_Condition_Missing, "Frame_Condition");
            
            // With Seal_Condition_Sound set, Cracked and Unknown must be 0. Loose, Offset and
            // Missing are not tested against Sound here.
            if (Seal_Condition_Sound)
            {
                if (Seal_Condition_Cracked)
                {
                    output.AddError("MACP_Inspections", InspectionID, "Seal_Condition_Cracked", "1", "INVALID_VALUE",
                        $"Seal_Condition_Cracked must be 0(false) when Seal_Condition_Sound is 1.");
                }

                if (Seal_Condition_Unknown)
                {
                    output.AddError("MACP_Inspections", InspectionID, "Seal_Condition_Unknown", "1", "INVALID_VALUE",
                        $"Seal_Condition_Unknown must be 0(false) when Seal_Condition_Sound is 1.");
                }
            }

            // Seal group rules apply only at level 2. At other levels, seal flags may all be 0
            // even when Seal_Condition_Missing is 0.
            if (InspectionLevel == 2)
            {
                CheckConditionFields(SealConditionFields, Seal_Condition_Missing, "Seal_Condition");
            }

            // Frame_Seal_Inflow must be present unless the frame or the seal is flagged missing.
            // The reported value is the literal "1".
            if (!Frame_Condition_Missing && !Seal_Condition_Missing && !inspectionJson.Has("Frame_Seal_Inflow"))
            {
                output.AddError("MACP_Inspections", InspectionID, "Frame_Seal_Inflow", "1", "INVALID_VALUE",
                    $"Frame_Seal_Inflow must be present unless Frame_Condition_Missing or Seal_Condition_Missing are 1.");
            }

            // Sound is read from the typed field, while the other cover flags are read from the
            // JSON. Any other flag at 1 raises one error, however many are set. For example, Sound
            // 1 and Corroded 1 gives one error on Cover_Condition_Sound.
            if (Cover_Condition_Sound && CoverConditionFields.Any(field => field != ("Cover_Condition_Sound") && inspectionJson[field] != null && inspectionJson[field].Value<bool>()))
            {
                output.AddError("MACP_Inspections", InspectionID, "Cover_Condition_Sound", "1", "INVALID_VALUE",
                    $"Cover_Condition_Sound cannot be 1 when another Cover_Condition field is 1.");
            }

            // Same rule for the frame, except that Frame_Condition_Coated may be 1 beside Sound.
            // Sound with Coated passes, while Sound with Loose fails.
            if (Frame_Condition_Sound && FrameConditionFields.Any(field => (field != ("Frame_Condition_Sound") && field != ("Frame_Condition_Coated")) && inspectionJson[field] != null && inspectionJson[field].Value<bool>()))
            {
                output.AddError("MACP_Inspections", InspectionID, "Frame_Condition_Sound", "1", "INVALID_VALUE",
                    $"Frame_Condition_Sound cannot be 1 when another Frame_Condition field other than Coated is 1.");
            }

            // Each measurement is passed to ValidateDecimalValue with a limit, a second number and
            // a unit label, and the choice depends on IsImperial. Imperial mostly uses 99.9 with
            // 3, the ring height uses 999 with 3, and the wall sizes use 999.9 with 1. Metric uses
            // 0 throughout, with 9999 or 999 as the limit.
            if (IsImperial)
            {
                ValidateDecimalValue(Adjustment_Ring_Height, "Adjustment_Ring_Height", 999, 3, "imperial", output);
                ValidateDecimalValue(Center_Cover_Size, "Center_Cover_Size", 99.9m, 3, "imperial", output);
                ValidateDecimalValue(Chimney_Clear_Opening, "Chimney_Clear_Opening", 99.9m, 3, "imperial", output);
                ValidateDecimalValue(Cover_Bearing_Surface_Dia, "Cover_Bearing_Surface_Dia", 99.9m, 3, "imperial", output);
                ValidateDecimalValue(Cover_Bearing_Surface_Width, "Cover_Bearing_Surface_Width", 99.9m, 3, "imperial", output);
                ValidateDecimalValue(Cover_Size_Width, "Cover_Size_Width", 99.9m, 3, "imperial", output);
                ValidateDecimalValue(Cover_Size, "Cover_Size", 99.9m, 3, "imperial", output);
                ValidateDecimalValue(Frame_Bearing_Surface_Depth, "Frame_Bearing_Surface_Depth", 99.9m, 3, "imperial", output);
                ValidateDecimalValue(Frame_Bearing_Surface_Width, "Frame_Bearing_Surface_Width", 99.9m, 3, "imperial", output);
                ValidateDecimalValue(Frame_Clear_Open_Diam, "Frame_Clear_Open_Diam", 99.9m, 3, "imperial", output);
                ValidateDecimalValue(Frame_Clear_Open_Width, "Frame_Clear_Open_Width", 99.9m, 3, "imperial", output);
                ValidateDecimalValue(Frame_Depth, "Frame_Depth", 99.9m, 3, "imperial", output);
                ValidateDecimalValue(Frame_Offset_Distance, "Frame_Offset_Distance", 99.9m, 3, "imperial", output);
                ValidateDecimalValue(Wall_BySize, "Wall_BySize", 999.9m, 1, "imperial", output);
                ValidateDecimalValue(Wall_Diam, "Wall_Diam", 999.9m, 1, "imperial", output);
            }
            else
            {
                // The metric branch gives Frame_Bearing_Surface_Depth,
                // Frame_Bearing_Surface_Width, Frame_Depth, Frame_Offset_Distance and
                // Adjustment_Ring_Height the smaller 999 limit, and the remaining sizes 9999.
                ValidateDecimalValue(Adjustment_Ring_Height, "Adjustment_Ring_Height", 999, 0, "metric", output);
                ValidateDecimalValue(Center_Cover_Size, "Center_Cover_Size", 9999, 0, "metric", output);
                ValidateDecimalValue(Chimney_Clear_Opening, "Chimney_Clear_Opening", 9999, 0, "metric", output);
                ValidateDecimalValue(Cover_Bearing_Surface_Dia, "Cover_Bearing_Surface_Dia", 9999, 0, "metric", output);
                ValidateDecimalValue(Cover_Bearing_Surface_Width, "Cover_Bearing_Surface_Width", 9999, 0, "metric", output);
                ValidateDecimalValue(Cover_Size_Width, "Cover_Size_Width", 9999, 0, "metric", output);
                ValidateDecimalValue(Cover_Size, "Cover_Size", 9999, 0, "metric", output);
                ValidateDecimalValue(Frame_Bearing_Surface_Depth, "Frame_Bearing_Surface_Depth", 999, 0, "metric", output);
                ValidateDecimalValue(Frame_Bearing_Surface_Width, "Frame_Bearing_Surface_Width", 999, 0, "metric", output);
                ValidateDecimalValue(Frame_Clear_Open_Diam, "Frame_Clear_Open_Diam", 9999, 0, "metric", output);
                ValidateDecimalValue(Frame_Clear_Open_Width, "Frame_Clear_Open_Width", 9999, 0, "metric", output);
                ValidateDecimalValue(Frame_Depth, "Frame_Depth", 999, 0, "metric", output);
                ValidateDecimalValue(Frame_Offset_Distance, "Frame_Offset_Distance", 999, 0, "metric", output);
                ValidateDecimalValue(Wall_BySize, "Wall_BySize", 9999, 0, "metric", output);
                ValidateDecimalValue(Wall_Diam, "Wall_Diam", 9999, 0, "metric", output);
            }

            // Cover_Shape
            if (Cover_Shape == null && InspectionLevel == 2 && !Cover_Condition_Missing.Equals(true))
            {
                // Cover_Shape is needed at level 2 unless the cover is flagged missing.
                // Equals(true) on the bool gives the same result as testing the flag directly.
                output.AddError("MACP_Inspections", InspectionID, "Cover_Shape", "null", "MISSING_REQUIRED_VALUE",
                        $"Cover_Shape is required when inspection level is 2 and Cover_Condition_Missing is 0.");
            }

            // Cover_Size_Width, Cover_Bearing_Surface_Width
            if (Cover_Shape != "C")
            {
                // A null Cover_Shape also enters this block, because null != "C". So at level 1, a
                // present Cover_Size with no shape and no Cover_Size_Width is an error.
                if (InspectionLevel == 1 && inspectionJson.Has("Cover_Size") && !inspectionJson.Has("Cover_Size_Width"))
                {
                    output.AddError("MACP_Inspections", InspectionID, "Cover_Size_Width", "null", "MISSING_REQUIRED_VALUE",
                        $"Cover_Size_Width is required when inspection level is 1, Cover_Shape is not 'C' and the Cover_Size is present.");
                }
                // At level 2 with a present cover and a shape other than "C", null included,
                // Cover_Bearing_Surface_Width must be present in the JSON.
                if (InspectionLevel == 2 && !Cover_Condition_Missing.Equals(true) && !inspectionJson.Has("Cover_Bearing_Surface_Width"))
                {
                    output.AddError("MACP_Inspections", InspectionID, "Cover_Bearing_Surface_Width", "null", "MISSING_REQUIRED_VALUE",
                        $"Cover_Bearing_Surface_Width is required when InspectionLevel is 2, Cover_Condition_Missing is 0(false) and Cover_Shape is not 'C'.");
                }
            }

            // Adjusment_Ring_Type
            if (Adjustment_Ring_Type == "N")
            {
                // Type "N" at level 2 forbids a material value. The loop below also forbids the
                // height and material keys at any level, so a level 2 record with a material gets
                // two errors for it.
                if (InspectionLevel == 2 && Adjustment_Ring_Material != null)
                {
                    output.AddError("MACP_Inspections", InspectionID, "Adjustment_Ring_Material", Adjustment_Ring_Material, "INVALID_VALUE",
                        $"Adjustment_Ring_Material must be null when Adjustment_Ring_Type is 'N' and Inspection Level is 2.");
                }

                // Key presence is what counts here, so a key sent with any value is reported.
                foreach (string field in AdjustmentRingFields)
                {
                    if (inspectionJson.Has(field))
                    {
                        output.AddError("MACP_Inspections", InspectionID, field, "null", "INVALID_VALUE",
                            $"{field} must be null when Adjustment_Ring_Type is {Adjustment_Ring_Type}.");
                    }
                }

                // Each ring flag must be present and 0. A missing key also fails, because a null
                // token counts as an error here, unlike in the other group checks.
                foreach (string field in RingConditionFields)
                {
                    // The indexer returns null for an absent key, so the short-circuit avoids
                    // calling Value on null. The reported value is then null as well.
                    if (inspectionJson[field] == null || inspectionJson[field].Value<bool>())
                    {
                        output.AddError("MACP_Inspections", InspectionID, field, inspectionJson[field]?.Value<string>(), "INVALID_VALUE",
                            $"{field} must be 0 when Adjustment_Ring_Type is 'N'.");
                    }
                }
            }
            else if (Adjustment_Ring_Type?.ToUpper() != "N" && InspectionLevel == 2 && Adjustment_Ring_Material == null)
            {
                // A null type also reaches this branch, because null?.ToUpper() is null, which is
                // not "N". So at level 2, a record with neither type nor material gets this error.
                output.AddError("MACP_Inspections", InspectionID, "Adjustment_Ring_Material", Adjustment_Ring_Material, "INVALID_VALUE",
                    $"Adjustment_Ring_Material can't be null when Inspection Level is 2 and Adjustment_Ring_Type is not 'N'.");
            }

            // Shared rule for one flag group. When the driving missing flag is 1, every group key
            // set to 1 is reported. When it is 0 and the inspection is completed, at least one
            // group key must be 1. A bool argument converts to a non-null bool?, so HasValue is
            // always true for the calls in this method.
            void CheckConditionFields(List<string> conditionFields, bool? conditionMissingValue, string conditionName)
            {
                // Absent keys count as false, so a group sent with no keys is treated as having
                // nothing chosen.
                List<bool> conditionFieldValues = new List<bool>();
                foreach (string field in conditionFields)
                {
                    conditionFieldValues.Add(inspectionJson[field] != null && inspectionJson[field].Value<bool>());
                }
                bool someConditionChosen = conditionFieldValues.Any(element => element);

                if (conditionMissingValue.HasValue)
                {
                    if (conditionMissingValue == true)
                    {
                        // Each offending key is reported separately. For example,
                        // Cover_Condition_Missing 1 with Broken and Cracked both 1 gives two
                        // errors.
                        foreach (string field in conditionFields)
                        {
                            if (inspectionJson[field] != null && inspectionJson[field].Value<bool>())
                            {
                                output.AddError("MACP_Inspections", InspectionID, field, inspectionJson[field]?.Value<string>(), "INVALID_VALUE",
                                    $"{field} must be 0 when {conditionName}_Missing is 1.");
                            }
                        }
                    }
                    else if (conditionMissingValue == false && completed && !someConditionChosen)
                    {
                        // The error is filed under the missing flag, not under a group key. For
                        // example, a completed record with Frame_Condition_Missing 0 and all frame
                        // flags 0 reports Frame_Condition_Missing.
                        output.AddError("MACP_Inspections", InspectionID, $"{conditionName}_Missing", "null", "MISSING_REQUIRED_VALUE",
                            $"At least one {conditionName} field must be 1 when {conditionName}_Missing is 0.");
                    }
                }
            }
        }

        /// <summary>
        /// Rejects fields that must be absent for particular not-completed statuses. NE appears in
        /// both lists, so an NE record is tested against the rim measurements and against the
        /// location and cover keys. Other not-completed codes get no checks from this method.
        /// </summary>
        private void RunAdditionalValidationsForNonCompletedInspection(JObject inspectionJson, ValidationOutput output)
        {
            // Rim and grade measurements are forbidden for NO and NE. Each present key gets its
            // own error, carrying the sent value.
            if(Inspection_Status == "NO" || Inspection_Status == "NE")
            {
                List<string> unnecessaryFieldsForStatus_NO_NE = new List<string>();
                unnecessaryFieldsForStatus_NO_NE.Add("Rim_to_Invert");
                unnecessaryFieldsForStatus_NO_NE.Add("Rim_to_Lowest");
                unnecessaryFieldsForStatus_NO_NE.Add("Rim_to_Grade");
                unnecessaryFieldsForStatus_NO_NE.Add("Grade_to_Invert");
                unnecessaryFieldsForStatus_NO_NE.Add("Rim_to_Grade_Exposed");

                foreach (string field in unnecessaryFieldsForStatus_NO_NE)
                {
                    if (inspectionJson.Has(field))
                    {
                        output.AddError("MACP_Inspections", InspectionID, field, inspectionJson[field]?.Value<string>(), "INVALID_VALUE", $"{field} must not be present when Inspection_Status is 'NO' or 'NE'.");
                    }
                }
            }

            // Coordinates, GPS accuracy and cover description keys are forbidden for NE and NF.
            // For example, an NF record with Northing and Cover_Size gives two errors.
            if (Inspection_Status == "NE" || Inspection_Status == "NF")
            {
                List<string> unnecessaryFieldsForStatus_NE_NF = new List<string>();
                unnecessaryFieldsForStatus_NE_NF.Add("Northing");
                unnecessaryFieldsForStatus_NE_NF.Add("Easting");
                unnecessaryFieldsForStatus_NE_NF.Add("Elevation");
                unnecessaryFieldsForStatus_NE_NF.Add("Coordinate_System");
                unnecessaryFieldsForStatus_NE_NF.Add("Vertical_Datum");
                unnecessaryFieldsForStatus_NE_NF.Add("GPS_Accuracy");
                unnecessaryFieldsForStatus_NE_NF.Add("Cover_Shape");
                unnecessaryFieldsForStatus_NE_NF.Add("Cover_Size");
                unnecessaryFieldsForStatus_NE_NF.Add("Center_Cover_Size");
                unnecessaryFieldsForStatus_NE_NF.Add("Cover_Size_Width");
                unnecessaryFieldsForStatus_NE_NF.Add("Cover_Material");

                foreach (string field in unnecessaryFieldsForStatus_NE_NF)
                {
                    if (inspectionJson.Has(field))
                    {
                        output.AddError("MACP_Inspections", InspectionID, field, inspectionJson[field]?.Value<string>(), "INVALID_VALUE", $"{field} must not be present when Inspection_Status is 'NF' or 'NE'.");
                    }
                }
            }
        }

        /// <summary>
        /// Rules for completed inspections, including those with a null status. It requires the
        /// status-based keys, applies level-specific presence rules, and checks ring, insert,
        /// channel and frame consistency. Several rules read the typed field while others test key
        /// presence, so an explicitly sent null can behave differently between them.
        /// </summary>
        private void RunAdditionalValidationsForCompletedInspection(JObject inspectionJson, ValidationOutput output)
        {
            // When Inspection_Status == Completed all of AdditionalMandatoryFieldsBasedOnStatus must be present 
            foreach (string field in AdditionalMandatoryFieldsBasedOnStatus)
            {
                // Every key in AdditionalMandatoryFieldsBasedOnStatus is checked, and all absent
                // keys are reported, not just the first.
                if (!inspectionJson.Has(field))
                {
                    output.AddError("MACP_Inspections", InspectionID, field, inspectionJson[field]?.Value<string>(), "MISSING_REQUIRED_VALUE", $"{field} is required when Inspection_Status is {Inspection_Status}.");
                }
            }

            // Fields based on Inspection Level 2
            if (InspectionLevel == 2)
            {
                // The hole and cover material rules only apply when the cover is present.
                if (!Cover_Condition_Missing)
                {
                    // A null Cover_Type_Solid counts as not solid, so a level 2 record that omits
                    // it needs Hole_Diameter and Hole_Number.
                    if (Cover_Type_Solid != true)
                    {
                        if (Hole_Diameter == null)
                        {
                            output.AddError("MACP_Inspections", InspectionID, "Hole_Diameter", "null", "MISSING_REQUIRED_VALUE",
                                $"Hole_Diameter is required when inspection level is 2 and Cover_Type_Solid/Cover_Condition_Missing are not in use.");
                        }
                        if (!Hole_Number.HasValue)
                        {
                            output.AddError("MACP_Inspections", InspectionID, "Hole_Number", "null", "MISSING_REQUIRED_VALUE",
                                $"Hole_Number is required when inspection level is 2 and Cover_Type_Solid/Cover_Condition_Missing are not in use.");
                        }
                    }

                    // Unlike the hole rules, Cover_Material is required for solid covers too, as
                    // long as the cover is not missing.
                    if (!inspectionJson.Has("Cover_Material"))
                    {
                        output.AddError("MACP_Inspections", InspectionID, "Cover_Material", "null", "MISSING_REQUIRED_VALUE",
                            $"Cover_Material is required when inspection level is 2 and Cover_Condition_Missing is 0(false).");
                    }
                }

                // Cover_Size_Width
                if (Cover_Shape != null && Cover_Shape != "C" && !inspectionJson.Has("Cover_Size_Width"))
                {
                    // Requires Cover_Size_Width only when a shape is given and is not "C". A null
                    // shape skips this level 2 rule, unlike the shared check in
                    // RunAdditionalValidations.
                    output.AddError("MACP_Inspections", InspectionID, "Cover_Size_Width", "null", "MISSING_REQUIRED_VALUE",
                        $"Cover_Size_Width is required when inspection level is 2 and Cover_Shape is not 'C'.");
                }
               
                // Cone_Material, Cone_Depth
                if (Cone_Type != "N")
                {
                    // A null Cone_Type also counts as not "N", so a level 2 record without a cone
                    // type needs Cone_Material and Cone_Depth.
                    if (!inspectionJson.Has("Cone_Material"))
                    {
                        output.AddError("MACP_Inspections", InspectionID, "Cone_Material", "null", "MISSING_REQUIRED_VALUE",
                            $"Cone_Material is required when inspection level is 2 and Cone_Type is not 'N'.");
                    }
                    if (!inspectionJson.Has("Cone_Depth"))
                    {
                        output.AddError("MACP_Inspections", InspectionID, "Cone_Depth", "null", "MISSING_REQUIRED_VALUE",
                            $"Cone_Depth is required when inspection level is 2 and Cone_Type is not 'N'.");
                    }
                }

                // Bench_Material
                if(Bench_Present != "N" && !inspectionJson.Has("Bench_Material"))
                {
                    // Bench_Material is required unless Bench_Present is exactly "N". A null
                    // Bench_Present also requires it.
                    output.AddError("MACP_Inspections", InspectionID, "Bench_Material", "null", "MISSING_REQUIRED_VALUE",
                            $"Bench_Material is required when inspection level is 2 and Bench_Present is not 'N'.");
                }

                // Step_Material
                if (Step_Number != 0)
                {
                    // With a nullable int, null != 0 is true, so a level 2 record that omits
                    // Step_Number still needs Step_Material. Only an explicit 0 lifts the rule.
                    if (!inspectionJson.Has("Step_Material"))
                    {
                        output.AddError("MACP_Inspections", InspectionID, "Step_Material", null, "MISSING_REQUIRED_VALUE", $"Step_Material must be present when InspectionLevel is 2 and Step_Number is not 0.");
                    }
                }

                // Channel_Material, Channel_Type, Channel_Exposure
                if (Channel_Installed == "Y")
                {
                    // Only an explicit "Y" requires the three channel detail keys. A null
                    // Channel_Installed requires none of them here.
                    List<string> channelFieldsNotNullable = new List<string>();
                    channelFieldsNotNullable.Add("Channel_Material");
                    channelFieldsNotNullable.Add("Channel_Type");
                    channelFieldsNotNullable.Add("Channel_Exposure");

                    foreach (string field in channelFieldsNotNullable)
                    {
                        if (!inspectionJson.Has(field))
                        {
                            output.AddError("MACP_Inspections", InspectionID, field, null, "MISSING_REQUIRED_VALUE",
                                $"{field} must be present when InspectionLevel is 2 and Channel_Installed is 'Y'.");
                        }
                    }
                }

                // Chimney_Material1, Chimney_Depth
                if (Chimney_Present == "Y")
                {
                    // Material is tested through the typed field, so a null value is reported.
                    // Depth is tested through HasValue, so a missing or null depth is reported
                    // too.
                    if (Chimney_Material1 == null)
                    {
                        output.AddError("MACP_Inspections", InspectionID, "Chimney_Material1", "null", "MISSING_REQUIRED_VALUE",
                            $"Chimney_Material1 is required when inspection level is 2 and Chimney_Present is 'Y'.");
                    }

                    if (!Chimney_Depth.HasValue)
                    {
                        output.AddError("MACP_Inspections", InspectionID, "Chimney_Depth", "null", "MISSING_REQUIRED_VALUE",
                            $"Chimney_Depth is required when inspection level is 2 and Chimney_Present is 'Y'.");
                    }
                }

                // Surface_Type_Asphalt, Surface_Type_ConcretePavement, Surface_Type_ConcreteCollar, Surface_Type_GrassDirt, Surface_Type_Gravel, Surface_Type_Other
                List<bool> surfaceTypeFields = new List<bool>();
                // Absent keys count as false. One error is filed under the name "Surface_Type" if
                // all six flags are 0 or absent.
                foreach (string field in SurfaceTypeFields)
                {
                    surfaceTypeFields.Add(inspectionJson[field] != null && inspectionJson[field].Value<bool>());
                }
                if (!surfaceTypeFields.Any(element => element))
                {
                    output.AddError("MACP_Inspections", InspectionID, "Surface_Type", "null", "MISSING_REQUIRED_VALUE",
                        $"At least one Surface_Type field must be 1 when insection level is 2.");
                }
            }

            // Fields based on Inspection Level 1 but not in Level 2
            if (InspectionLevel == 1)
            {
                // Cone_Condition
                if (Cone_Type != "N" && !inspectionJson.Has("Cone_Condition"))
                {
                    // Level 1 asks for condition keys instead of materials. A null Cone_Type,
                    // Channel_Installed or Bench_Present also counts as not "N", so the matching
                    // condition key is required.
                    output.AddError("MACP_Inspections", InspectionID, "Cone_Condition", "null", "MISSING_REQUIRED_VALUE",
                        $"Cone_Condition is required when inspection level is 1 and Cone_Type is not 'N'.");
                }

                // Channel_Condition
                if (Channel_Installed != "N" && !inspectionJson.Has("Channel_Condition"))
                {
                    output.AddError("MACP_Inspections", InspectionID, "Channel_Condition", "null", "MISSING_REQUIRED_VALUE",
                        $"Channel_Condition is required when inspection level is 1 and Channel_Installed is not 'N'.");
                }

                // Bench_Condition
                if (Bench_Present != "N" && !inspectionJson.Has("Bench_Condition"))
                {
                    output.AddError("MACP_Inspections", InspectionID, "Bench_Condition", "null", "MISSING_REQUIRED_VALUE",
                        $"Bench_Condition is required when inspection level is 1 and Bench_Present is not 'N'.");
                }
            }

            // Applies to both levels
            if (!Cover_Condition_Missing && Cover_Frame_Fit == null)
            {
                // Applies at every level, null included. A present cover must have a fit code, and
                // it is that code that CalculateInspectionScores later grades for R, U and O.
                output.AddError("MACP_Inspections", InspectionID, "Cover_Frame_Fit", "null", "MISSING_REQUIRED_VALUE",
                    $"Cover_Frame_Fit is required when Cover_Condition_Missing is 0.");
            }

            // Fields based on Inspection Levels
            List<string> fieldsBasedOnInspectionLevels = InspectionLevel == 1 ? FieldsRequiredForLevel1 : FieldsRequiredForLevel2;
            // The level 1 list is chosen only for level 1. Any other level, null included, checks
            // the level 2 list, and the message then shows whatever InspectionLevel holds.
            foreach(string field in fieldsBasedOnInspectionLevels)
            {
                if (!inspectionJson.Has(field))
                {
                    output.AddError("MACP_Inspections", InspectionID, field, "null", "MISSING_REQUIRED_VALUE", 
                        $"{field} is required when inspection level is {InspectionLevel}.");
                }
            }

            // Adjustment_Ring_Fields
            if (Adjustment_Ring_Type == "A" || Adjustment_Ring_Type == "S")
            { 
                // Adjustment_Ring_Type "A" or "S" needs at least one ring flag set to 1. The error
                // is filed under Adjustment_Ring_Type, not under a ring flag.
                List<bool> ringConditionFields = new List<bool>();
                foreach(string field in RingConditionFields)
                {
                    ringConditionFields.Add(inspectionJson[field] != null && inspectionJson[field].Value<bool>());
                }
                if (!ringConditionFields.Any(element => element))
                {
                    output.AddError("MACP_Inspections", InspectionID, "Adjustment_Ring_Type", Adjustment_Ring_Type, "MISSING_REQUIRED_VALUE",
                        $"At least one Ring_Condition field must be 1 when Adjustment_Ring_Type is {Adjustment_Ring_Type}.");
                }
            }

            // The ring flags other than Sound, each of which must be 0 when Ring_Condition_Sound
            // is 1. Each offending flag gets its own error.
            List<string> countableRingCondition = new List<string>{"Ring_Condition_Broken", "Ring_Condition_Corroded", "Ring_Condition_Cracked", "Ring_Condition_Leaking", "Ring_Condition_PoorInstall"};

            if(Ring_Condition_Sound)
            {
                foreach(string field in countableRingCondition)
                {
                    if(inspectionJson[field] != null && inspectionJson[field].Value<bool>())
                    {
                        output.AddError("MACP_Inspections", InspectionID, field, "true", "INVALID_VALUE",
                            $"{field} must be 0 (false) when Ring_Condition_Sound is 1.");
                    }
                }
            }
           
            // Collected once and used by both insert rules below, with absent keys counting as
            // false.
            List<bool> insertConditionFields = new List<bool>();
            foreach(string field in InsertConditionFields)
            {
                insertConditionFields.Add(inspectionJson[field] != null && inspectionJson[field].Value<bool>());
            }
            // Insert_Condition_Sound counts as a chosen condition here, so a record with only
            // Sound set satisfies the at-least-one rules.
            bool someInsertConditionChosen = insertConditionFields.Any(element => element);

            // The material-dependent insert rules run only when the key is present. When it is
            // absent, only the level 2 rule after this block applies.
            if (inspectionJson.Has("Cover_Insert_Material"))
            {
                // Material "N" forbids every insert flag, Sound included. A single error is filed
                // under Cover_Insert_Material.
                if (Cover_Insert_Material == "N")
                {
                    if(someInsertConditionChosen)
                    {
                        output.AddError("MACP_Inspections", InspectionID, "Cover_Insert_Material", "null", "MISSING_REQUIRED_VALUE",
                            $"All Insert_Condition fields must be 0 when Cover_Insert_Material is N.");
                    }
                }
                else
                {
                    // Insert flags other than Sound, checked one by one for exclusivity with
                    // Insert_Condition_Sound.
                    List<string> countableCondition = new List<string> { "Insert_Condition_Cracked", "Insert_Condition_Corroded", "Insert_Condition_InsertFell", "Insert_Condition_Leaking", "Insert_Condition_PoorlyFitting" };
                    // At level 2 with nothing chosen, this error and the one from the later level
                    // 2 block both apply. A present non-"N" material therefore yields two errors
                    // for the same gap.
                    if (!someInsertConditionChosen && InspectionLevel == 2)
                    {
                        output.AddError("MACP_Inspections", InspectionID, "Insert_Condition_Fields", "null", "MISSING_REQUIRED_VALUE",
                            $"At least one Insert_Condition field must be 1 when Cover_Insert_Material is M, P or Z.");
                    }
                    // Sound exclusivity for inserts runs at every level, but only when a non-"N"
                    // material key is present.
                    if(Insert_Condition_Sound)
                    {
                        foreach(string field in countableCondition)
                        {
                            if(inspectionJson[field] != null && inspectionJson[field].Value<bool>())
                            {
                                output.AddError("MACP_Inspections", InspectionID, field, "true", "INVALID_VALUE",
                                    $"{field} must be 0 (false) when Insert_Condition_Sound is 1.");
                            }
                        }
                    }
                }
            }

            // A null or absent material also counts as not "N" through the null-conditional call.
            // So at level 2 with no insert material and no flags, at least one insert condition is
            // still required.
            if (InspectionLevel == 2)
            {
                if (Cover_Insert_Material?.ToUpper() != "N" && !someInsertConditionChosen)
                {
                    output.AddError("MACP_Inspections", InspectionID, "Insert_Condition_Fields", "null", "MISSING_REQUIRED_VALUE",
                        $"At least one Insert_Condition field must be 1 when inspection level is 2.");
                }
            }

            // Channel_Material
            if (Channel_Installed == "N" && inspectionJson.Has("Channel_Material"))
            {
                // A channel material key is rejected when Channel_Installed is "N", at any level.
                // The typed value is reported and may be null if the key was sent empty.
                output.AddError("MACP_Inspections", InspectionID, "Channel_Material", Channel_Material, "INVALID_VALUE",
                    $"Channel_Material must not have a value when Channel_Installed is 'N'.");
            }
            
            // Frame_Material, Frame_Bearing_Surface_Width, Frame_Bearing_Surface_Depth, Frame_Clear_Open_Diam, Frame_Clear_Open_Width
            if (InspectionLevel == 2 && !Frame_Condition_Missing)
            {
                // All three FrameFields keys are checked, and each absent one is reported.
                foreach (string field in FrameFields)
                {
                    if (!inspectionJson.Has(field))
                    {
                        output.AddError("MACP_Inspections", InspectionID, field, "null", "MISSING_REQUIRED_VALUE",
                            $"{field} is required when Frame_Condition_Missing is 0 and InspectionLevel is 2.");
                    }
                }
                // The two clear-opening sizes follow the same rule but are checked outside the
                // FrameFields list. Each gets its own error when absent.
                if(!inspectionJson.Has("Frame_Clear_Open_Diam"))
                {
                    output.AddError("MACP_Inspections", InspectionID, "Frame_Clear_Open_Diam", "null", "MISSING_REQUIRED_VALUE",
                        $"Frame_Clear_Open_Diam is required when Frame_Condition_Missing is 0 and InspectionLevel is 2.");
                }
                if(!inspectionJson.Has("Frame_Clear_Open_Width"))
                {
                    output.AddError("MACP_Inspections", InspectionID, "Frame_Clear_Open_Width", "null", "MISSING_REQUIRED_VALUE",
                        $"Frame_Clear_Open_Width is required when Frame_Condition_Missing is 0 and InspectionLevel is 2.");
                }
            }
        }
    }
}
