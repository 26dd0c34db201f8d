/*
 * Defines how a lateral (LACP) inspection record is validated and how it reports itself to shared
 * inspection logic. A static field table describes each accepted JSON property with its type,
 * whether it is required and any limits or code list. The overrides give the table prefix "LACP"
 * and the pipe size used for intrusion checks. They also add one status-dependent rule: a "CI"
 * inspection must carry Pipe_Use, Size and Material even though the table marks them optional.
 * Condition validation is left entirely to the base class.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace EvteVik
{
    /// <summary>
    /// Extends the shared Inspection base, which supplies members such as Inspection_Status and
    /// InspectionID used below, and supplies only the LACP-specific parts.
    /// </summary>
    public class LACPInspection : Inspection
    {
        /// <summary>
        /// Fields checked by RunAdditionalValidations when Inspection_Status is "CI". Each of them
        /// is declared Required.OPTIONAL in Fields, so this list is the only place that makes them
        /// mandatory. Adding a name here makes it mandatory for that status without changing the
        /// table.
        /// </summary>
        public static readonly List<String> AdditionalMandatoryFieldsBasedOnStatus = new List<string>
        {
            "Pipe_Use", "Size", "Material"
        };
        /// <summary>
        /// Each entry pairs a property name with a Spanish and a French label, a FieldType and a
        /// Required flag, followed by optional positional limits. Some entries give a code list
        /// from Constants or a list of companion property names; for example, Access_Point_Northing
        /// names Access_Point_Easting and Coordinate_System, and Coordinate_System names both back.
        /// Pipe_Use carries a custom rule that fails only when Shape is present, is not "C" in any
        /// letter case, and Width is absent. So Shape "r" with no Width fails, while Shape "c" or
        /// no Shape passes.
        /// </summary>
        public static readonly List<ValidationField> Fields = new List<ValidationField>()
        {
            new ValidationField("InspectionID", "InspectionID", "InspectionID", FieldType.Guid, Required.REQUIRED),
            new ValidationField("PACPInspectionID", "PACPInspectionID", "PACPInspectionID", FieldType.Guid, Required.OPTIONAL),
            new ValidationField("Surveyed_By",  "Inspeccionado_Por",  "Inspecté par", FieldType.String, Required.REQUIRED, 64),
            new ValidationField("Certificate_Number",  "No._Certificado",  "Numéro de certificat", FieldType.String, Required.REQUIRED, 64),
            new ValidationField("Reviewed_By",  "Revisado Por",  "Vérifié par", FieldType.String, Required.OPTIONAL, 64),
            new ValidationField("Reviewer_Certificate_Number",  "Numero de certificado de la persona que reviso",  "Numéro de certificat du vérificateur", FieldType.String, Required.OPTIONAL, 64),
            new ValidationField("Owner", "Propietario_o_Dueño",  "Propriétaire", FieldType.String, Required.OPTIONAL, 64),
            new ValidationField("Customer", "Cliente",  "Client", FieldType.String, Required.OPTIONAL, 64),
            new ValidationField("PO_Number",  "No._Orden",  "Numéro du bon de commande", FieldType.String, Required.OPTIONAL, 64),
            new ValidationField("Work_Order_Number", "No._Orden_Trabajo", "Numéro du bon de travail", FieldType.String, Required.OPTIONAL, 64),
            new ValidationField("Media_Label", "Etiqueta_Video", "Numéro du média", FieldType.String, Required.OPTIONAL, 64),
            new ValidationField("Project", "Proyecto", "Projet", FieldType.String, Required.OPTIONAL, 64),
            new ValidationField("Inspection_Date", "Fecha", "Date", FieldType.Date, Required.REQUIRED),
            new ValidationField("Inspection_Time", "Hora", "Heure", FieldType.Time, Required.OPTIONAL),
            new ValidationField("Sheet_Number", "No._Página", "Numéro de feuille", FieldType.Int, Required.OPTIONAL, null, 0m, null),
            new ValidationField("Weather", "Estado_del_Tiempo", "Conditions météorologiques", FieldType.String, Required.OPTIONAL, null, null, null, null, null, null, Constants.WeatherCodes),
            new ValidationField("PreCleaning", "Limpieza_Previa", "Nettoyage", FieldType.String, Required.OPTIONAL, null, null, null, null, null, null, Constants.LACPPreCleaningCodes),
            new ValidationField("Date_Cleaned", "Fecha_Limpieza", "Date de nettoyage", FieldType.Date, Required.OPTIONAL),
            new ValidationField("Purpose_of_Survey", "Objetivo", "But de l'inspection", FieldType.String, Required.OPTIONAL, null, null, null, null, null, null, Constants.PurposeOfSurveyCodes),
            new ValidationField("Direction", "Dirección", "Sens de l'inspection", FieldType.String, Required.REQUIRED, null, null, null, null, null, null, Constants.SurveyDirectionCodes),
            new ValidationField("Inspection_Technology_Used_CCTV", "Tecnología CCTV Utilizada en la inspección", "Technologie d'inspection utilisée - Inspection télévisée par caméra autotractée", FieldType.Boolean, Required.OPTIONAL),
            new ValidationField("Inspection_Technology_Used_Laser", "Tecnología Laser Utilizada en la inspección", "Technologie d'inspection utilisée - Laser", FieldType.Boolean, Required.OPTIONAL),
            new ValidationField("Inspection_Technology_Used_Sonar", "Tecnología  Sonar Utilizada en la inspección", "Technologie d'inspection utilisée - Sonar", FieldType.Boolean, Required.OPTIONAL),
            new ValidationField("Inspection_Technology_Used_Sidewall", "Tecnología Pared Lateral Utilizada en la inspección", "Technologie d'inspection utilisée - Numérisation par balayage des parois", FieldType.Boolean, Required.OPTIONAL),
            new ValidationField("Inspection_Technology_Used_Zoom", "Tecnología Zoom Utilizada en la inspección", "Technologie d'inspection utilisée - Caméra à téléobjectif (zoom)", FieldType.Boolean, Required.OPTIONAL),
            new ValidationField("Inspection_Technology_Used_Other", "Tecnología Otra Utilizada en la inspección", "Technologie d'inspection utilisée - Autre", FieldType.Boolean, Required.OPTIONAL),
            new ValidationField("Inspection_Status", "Estado de la inspección", "Statut de l'inspection", FieldType.String, Required.REQUIRED, null, null, null, null, null, null, Constants.PACPLACPInspectionStatusCodes),
            new ValidationField("Consequence_Of_Failure", "consecuencia de fallo", "Conséquence de défaillance", FieldType.String, Required.OPTIONAL, 4),
            new ValidationField("Pressure_Value", "Valor_Presión", "Pression d'essai", FieldType.Decimal, Required.OPTIONAL, null, 0m, null, null, null, null, null, 3),
            new ValidationField("Drainage_Area", "Área_de_Drenaje", "Bassin de drainage", FieldType.String, Required.OPTIONAL, 64),
            new ValidationField("Pipe_Segment_Reference", "No._Referencia_de_Segmento", "Numéro de la section de conduite", FieldType.String, Required.OPTIONAL, 64),
            new ValidationField("Lateral_Segment_Reference", "No._Referencia_Acometida", "Numéro de la section de branchement", FieldType.String, Required.REQUIRED, 64),
            new ValidationField("Street", "Calle", "Rue", FieldType.String, Required.REQUIRED, 64),
            new ValidationField("City", "Ciudad", "Municipalité", FieldType.String, Required.REQUIRED, 64),
            new ValidationField("Location_Code", "Código_de_Ubicación", "Localisation", FieldType.String, Required.OPTIONAL, null, null, null, null, null, null, Constants.LocationCodes),
            new ValidationField("Location_Details", "Detalles_de_Ubicación", "Détails supplémentaires sur la localisation", FieldType.String, Required.OPTIONAL, 255),
            new ValidationField("Pipe_Use", "Uso", "Type d'égout", FieldType.String, Required.OPTIONAL, null, null, null, null,
            val: new CustomValidation(
                o => !o.Has("Shape") || o.Has("Width") || o.Value<string>("Shape")?.ToUpper() == "C",
                "MISSING_REQUIRED_VALUE", "is required when Shape is not circular"),
            acceptableValues: Constants.PipeUseCodes),
            new ValidationField("Size", "Tamaño", "Dimension", FieldType.Int, Required.OPTIONAL, null, 0m, null),
            new ValidationField("Material", "Material", "Matériau", FieldType.String, Required.OPTIONAL, null, null, null, null, null, null, Constants.LACPMaterialCodes),
            new ValidationField("Lining_Method", "Revestimiento", "Type de revêtement", FieldType.String, Required.OPTIONAL, null, null, null, null, null, null, Constants.LACPLiningMethodCodes),
            new ValidationField("Total_Length", "Longitud_Total", "Longueur totale", FieldType.Decimal, Required.OPTIONAL, null, 0m, null, null, null, null, null, 3),
            new ValidationField("Length_Surveyed", "Longitud_Inspeccionada", "Longueur inspectée", FieldType.Decimal, Required.OPTIONAL, null, 0m, null, null, null, null, null, 3),
            new ValidationField("Year_Constructed", "Año_Construcción", "Année de construction", FieldType.Int, Required.OPTIONAL, null, 1000m, 9999m),
            new ValidationField("Year_Renewed", "", "Année de réfection", FieldType.Int, Required.OPTIONAL, null, 1000m, 9999m),
            new ValidationField("Property_Line", "Límite_Propiedad", "Limite de propriété", FieldType.Decimal, Required.OPTIONAL, null, 0m, null, null, null, null, null, 3),
            new ValidationField("Access_Point", "Estructura_Limpieza", "Numéro du point d'accès", FieldType.String, Required.OPTIONAL, 25),
            new ValidationField("Tap_Location", "Ubicación_Conexión", "Localisation du raccordement", FieldType.Decimal, Required.OPTIONAL, null, 0m, null, null, null, null, null, 3),
            new ValidationField("Rim_Invert", "Estructura_Limpieza_a_Solera", "Distance cadre/radier", FieldType.Decimal, Required.OPTIONAL, null, 0m, 999.999m, null, null, null, null, 3),
            new ValidationField("Access_Point_Northing", "Latitud", "Ordonnée du point d'accès", FieldType.String, Required.OPTIONAL, 50, null, null, null, null, new string[] { "Access_Point_Easting", "Coordinate_System" }),
            new ValidationField("Access_Point_Easting", "Longitud", "Abscisse du point d'accès", FieldType.String, Required.OPTIONAL, 50, null, null, null, null, new string[] { "Access_Point_Northing", "Coordinate_System" }),
            new ValidationField("Access_Point_Elevation", "Elevación", "Élévation du point d'accès", FieldType.String, Required.OPTIONAL, 50, null, null, null, null, new string[] { "Vertical_Datum" }),
            new ValidationField("Coordinate_System", "Sistema_de_Coordenadas", "Système de coordonnées", FieldType.String, Required.OPTIONAL, 50, null, null, null, null, new string[] { "Access_Point_Northing", "Access_Point_Easting" }),
            new ValidationField("Vertical_Datum", "", "Niveau de référence", FieldType.String, Required.OPTIONAL, 50, null, null, null, null, new string[] { "Access_Point_Elevation" }),
            new ValidationField("GPS_Accuracy", "Precisión_del_GPS", "Précision du GPS", FieldType.String, Required.OPTIONAL, null, null, null, null, null, null, Constants.GPSAccuracyCodes),
            new ValidationField("Downstream_MH", "No._Pozo_Aguas_Abajo", "Numéro du regard aval", FieldType.String, Required.OPTIONAL, 25),
            new ValidationField("Upstream_MH", "No._Pozo_Aguas_Arriba", "Numéro du regard amont", FieldType.String, Required.OPTIONAL, 25),
            new ValidationField("StartManhole", "PozoInicio", "Regard de départ", FieldType.String, Required.OPTIONAL, null, null, null, null, null, null, Constants.LACPStartManholeCodes),
            new ValidationField("Additional_Info", "Información_Adicional", "Informations additionnelles", FieldType.String, Required.OPTIONAL, 255),
            new ValidationField("IsImperial", "IsImperial", "IsImpérial", FieldType.Boolean, Required.REQUIRED),
            new ValidationField("Reverse_setup", "Dirección_Opuesta", "Reprise en sens inverse", FieldType.Guid, Required.OPTIONAL),
        };

        /// <summary>
        /// Nullable so that a missing pipe size can be told apart from zero; the public field also
        /// mirrors the optional Size entry in the table.
        /// </summary>
        public int? Size = null;

        /// <summary>
        /// Gives the shared intrusion logic this inspection's pipe size. A null Size becomes 0
        /// through GetValueOrDefault, so callers never receive null.
        /// </summary>
        public override int SizeForIntrusion()
        {
            return Size.GetValueOrDefault();
        }

        /// <summary>
        /// Tags this inspection type with "LACP"; the error table name used below,
        /// "LACP_Inspections", begins with the same text.
        /// </summary>
        public override string Prefix()
        {
            return "LACP";
        }

        /// <summary>
        /// Adds the status-dependent requirement on top of the table-driven checks. It reads
        /// presence from the raw JSON rather than from typed members, because the rule is about
        /// whether the property was supplied at all.
        /// </summary>
        public override void RunAdditionalValidations(JObject inspectionJson, ValidationOutput output)
        {
            // Exact, case-sensitive comparison, so only the value "CI" triggers the extra
            // requirements; any other status skips this whole block.
            if(this.Inspection_Status == "CI")
            {
                // Every listed field is checked, and no early exit occurs, so each missing field
                // gets its own error. For example, a CI inspection that supplies only Size gets
                // two errors, one for Pipe_Use and one for Material.
                foreach(var f in LACPInspection.AdditionalMandatoryFieldsBasedOnStatus)
                {
                    // Presence is decided by the Has extension on the JSON object, the same helper
                    // the Pipe_Use rule uses.
                    if(!inspectionJson.Has(f))
                    {
                        // Records the error against the "LACP_Inspections" table and this
                        // InspectionID, with the MISSING_REQUIRED_VALUE code that the Pipe_Use
                        // rule also uses. The indexer with the null-conditional operator yields
                        // null when the property is absent, so no exception is thrown there.
                        output.AddError("LACP_Inspections", this.InspectionID, f, inspectionJson[f]?.Value<string>(), "MISSING_REQUIRED_VALUE", $"{f} is required when Inspection_Status is CI.");
                    }
                }
            }
        }

        /// <summary>
        /// LACP adds no condition checks of its own; this override only forwards to the base class.
        /// </summary>
        public override void RunConditionValidations(ValidationOutput output)
        {
            // Removing this call would silently drop every condition check the base class performs
            // for LACP inspections.
            base.RunConditionValidations(output);
        }
    }
}
