/*
 * Describes one family of pipe inspection records: a static table of validation rules for each
 * input field, plus overrides that plug extra checks into the base Inspection. The Fields table
 * pairs each code name with Spanish and French names, a value type, an optional or mandatory flag
 * and limits or code lists, and some entries carry a lambda for rules that span several fields.
 * RunAdditionalValidations works on the raw JObject and runs only when Inspection_Status is CI,
 * while RunConditionValidations first defers to the base class and then checks Height against the
 * imperial limit. SizeForIntrusion exposes Height to the base class, with 0 standing in when it is
 * missing.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace EvteVik
{
    /// <summary>
    /// Adds Height to what Inspection holds, and supplies the PACP field table, prefix and the
    /// extra checks that depend on status and units.
    /// </summary>
    public class PACPInspection : Inspection
    {

        /// <summary>
        /// Nullable so that a record with no height stays distinct from one with height 0;
        /// SizeForIntrusion and RunConditionValidations both read it.
        /// </summary>
        public int? Height;

        /// <summary>
        /// RunAdditionalValidations walks these four names in this order when Inspection_Status is
        /// CI, and adds one error for each name the JObject lacks. Example: a CI record that has
        /// InspectionID and Height but no Shape or Material yields two errors.
        /// </summary>
        public readonly static List<string> AdditionalMandatoryFieldsBasedOnStatus = new List<string> { "InspectionID", "Height", "Shape", "Material" };
        /// <summary>
        /// Each entry gives the field's code name, its Spanish and French names (empty for several
        /// fields), and then either positional or named arguments for type, Required flag, a
        /// numeric limit such as 64, min and max values, decimal places or a code list from
        /// Constants. Float limits are decimals such as 999.999M, so a three-decimal bound is
        /// exact. Lambdas cover rules across fields. Width fails only when Shape is present, Width
        /// is absent and Shape in upper case is not C, so Shape "c" lets Width be omitted. Pipe_Use
        /// fails when it is absent and the upper-cased status is CI. Up_Northing and Up_Easting
        /// each name the other in requiredIfPresent, and the Down pair does the same.
        /// </summary>
        public readonly static List<ValidationField> Fields = new List<ValidationField>
        {
            new ValidationField("InspectionID",
                "InspectionID",
                "InspectionID",
                FieldType.Guid,
                Required.Optional),

            new ValidationField("Surveyed_By",
                "Inspeccionado_Por",
                "Inspecté par",
                FieldType.String,
                Required.Mandatory,
                64),

            new ValidationField("Certificate_Number",
                "No._Certificado",
                "Numéro de certificat",
                FieldType.String,
                Required.Mandatory,
                64),

            new ValidationField("Reviewed_By",
                "",
                "Vérifié par",
                FieldType.String,
                Required.Optional,
                64),

            new ValidationField("Reviewer_Certificate_Number",
                "",
                "Numéro de certificat du vérificateur",
                FieldType.String,
                Required.Optional,
                64),

            new ValidationField("Owner",
                "Propietario_o_Dueño",
                "Propriétaire",
                FieldType.String,
                Required.Optional,
                64),

            new ValidationField("Customer",
                "Cliente",
                "Client",
                FieldType.String,
                Required.Optional,
                64),

            new ValidationField("PO_Number",
                "No._Orden",
                "Numéro du bon de commande",
                FieldType.String,
                Required.Optional,
                64),

            new ValidationField("Work_Order_Number",
                "No._Orden_Trabajo",
                "Numéro du bon de travail",
                FieldType.String,
                Required.Optional,
                64),

            new ValidationField("Media_Label",
                "Etiqueta_Video",
                "Numéro du média",
                FieldType.String,
                Required.Optional,
                64),

            new ValidationField("Project",
                "Proyecto",
                "Projet",
                FieldType.String,
                Required.Optional,
                64),

            new ValidationField("Inspection_Date",
                "Fecha",
                "Date",
                FieldType.Date,
                Required.Mandatory),

            new ValidationField("Inspection_Time",
                "Hora",
                "Heure",
                FieldType.Time),

            new ValidationField("Sheet_Number",
                "No._Página",
                "Numéro de feuille",
                FieldType.Int,
                minValue: 0),

            new ValidationField("Weather",
                "Estado_del_Tiempo",
                "Conditions météorologiques",
                acceptableValues: Constants.WeatherCodes),

            new ValidationField("PreCleaning",
                "Limpieza_Previa",
                "Nettoyage",
                required:       Required.Mandatory,
                acceptableValues: Constants.PACPPreCleaningCodes),

            new ValidationField("Date_Cleaned",
                "Fecha_Limpieza",
                "Date de nettoyage",
                FieldType.Date),

            new ValidationField("Flow_Control",
                "Control_de_Flujo",
                "Contrôle des débits",
                acceptableValues: Constants.PACPFlowControlCodes),

            new ValidationField("Purpose_of_Survey",
                "Objetivo",
                "But de l'inspection",
                acceptableValues: Constants.PurposeOfSurveyCodes),

            new ValidationField("Direction",
                "Dirección",
                "Sens de l'inspection",
                required:       Required.Mandatory,
                acceptableValues: Constants.SurveyDirectionCodes),

            new ValidationField("Inspection_Technology_Used_CCTV",
                codenameEs:        "",
                codenameFr:         "Technologie d'inspection utilisée - Inspection télévisée par caméra autotractée",
                type:      FieldType.Bool),

            new ValidationField("Inspection_Technology_Used_Laser",
                codenameEs:        "",
                codenameFr:         "Technologie d'inspection utilisée - Laser",
                type:      FieldType.Bool),

            new ValidationField("Inspection_Technology_Used_Sonar",
                codenameEs:        "",
                codenameFr:         "Technologie d'inspection utilisée - Sonar",
                type:      FieldType.Bool),

            new ValidationField("Inspection_Technology_Used_Sidewall",
                codenameEs:        "",
                codenameFr:         "Technologie d'inspection utilisée - Numérisation par balayage des parois",
                type:      FieldType.Bool),

            new ValidationField("Inspection_Technology_Used_Zoom",
                codenameEs:        "",
                codenameFr:         "Technologie d'inspection utilisée - Caméra à téléobjectif (zoom)",
                type:      FieldType.Bool),

            new ValidationField("Inspection_Technology_Used_Other",
                codenameEs:        "",
                codenameFr:         "Technologie d'inspection utilisée - Autre",
                type:      FieldType.Bool),

            new ValidationField("Inspection_Status",
                codenameEs:        "",
                codenameFr:         "Statut de l'inspection",
                required:       Required.Mandatory,
                acceptableValues:          Constants.PACPLACPInspectionStatusCodes),

            new ValidationField("Consequence_Of_Failure",
                "",
                "Conséquence de défaillance",
                FieldType.String,
                Required.Optional,
                4),

            new ValidationField("Pressure_Value",
                "Valor_Presión",
                "Pression d'essai",
                FieldType.Float,
                minValue: 0,
                maxDecimals: 3),

            new ValidationField("Drainage_Area",
                "Área_de_Drenaje",
                "Bassin de drainage",
                FieldType.String,
                Required.Optional,
                64),

            new ValidationField("Pipe_Segment_Reference",
                "No._Referencia_de_Segmento",
                "Numéro de la section de conduite",
                FieldType.String,
                Required.Optional,
                64),

            new ValidationField("Street",
                "Calle",
                "Rue",
                FieldType.String,
                Required.Mandatory,
                64),

            new ValidationField("City",
                "Ciudad",
                "Municipalité",
                FieldType.String,
                Required.Mandatory,
                64),

            new ValidationField("Location_Code",
                "Código_de_Ubicación",
                "Localisation",
                acceptableValues: Constants.LocationCodes),

            new ValidationField("Location_Details",
                "Detalles_de_Ubicación",
                "Détails supplémentaires sur la localisation",
                FieldType.String,
                Required.Optional,
                255),

            new ValidationField("Pipe_Use",
                "Uso",
                "Type d'égout",
                acceptableValues: Constants.PipeUseCodes,
                val: new CustomValidation(o => o.Has("Pipe_Use") || !o.Has("Inspection_Status") || o.Value<string>("Inspection_Status")?.ToUpper() != "CI", "MISSING_REQUIRED_VALUE", "is required when Inspection_Status is CI")),

            new ValidationField("Height",
                "Altura",
                "Hauteur (diamètre)",
                FieldType.Int,
                minValue:                        0,
                maxValue:                        99999),
            new ValidationField("Width",
                "Anchura",
                "Largeur",
                FieldType.Int,
                minValue: 0,
                maxValue: 99999,
                val: new CustomValidation(o => !o.Has("Shape") || o.Has("Width") || !(o.Value<string>("Shape")?.ToUpper() != "C"), "MISSING_REQUIRED_VALUE", "is required when Shape is not circular")),

            new ValidationField("Shape",
                "Perfil",
                "Forme",
                acceptableValues: Constants.PipeShapeCodes),

            new ValidationField("Material",
                "Material",
                "Matériau",
                acceptableValues: Constants.PACPMaterialCodes),

            new ValidationField("Lining_Method",
                "Revestimiento",
                "Type de revêtement",
                acceptableValues: Constants.PACPLiningMethodCodes),

            new ValidationField("Coating_Method",
                required:       Required.Optional,
                codenameEs:        "",
                codenameFr:         "Type d'enduit",
                acceptableValues:          Constants.PACPCoatingMethodCodes),

            new ValidationField("Pipe_Joint_Length",
                "Longitud_Entre_Juntas",
                "Longueur de tuyau",
                FieldType.Float,
                minValue: 0,
                maxValue: 999.999M,
                maxDecimals: 3),

            new ValidationField("Total_Length",
                "Longitud_Total",
                "Longueur totale",
                FieldType.Float,
                minValue: 0,
                maxValue: 9999.999M,
                maxDecimals: 3),

            new ValidationField("Length_Surveyed",
                "Longitud_Inspeccionada",
                "Longueur inspectée",
                FieldType.Float,
                minValue: 0,
                maxValue: 9999.999M,
                maxDecimals: 3),

            new ValidationField("Year_Constructed",
                "Año_Construcción",
                "Année de construction",
                FieldType.Int,
                minValue:            1000,
                maxValue:            9999),

            new ValidationField("Year_Renewed",
                "Año_Rehabilitación",
                "Année de réfection",
                FieldType.Int,
                minValue:            1000,
                maxValue:            9999),

            new ValidationField("Upstream_MH_Number",
                "No._Pozo_Aguas_Arriba",
                "Numéro du regard amont",
                FieldType.String,
                Required.Mandatory,
                25),

            new ValidationField("Up_Rim_to_Invert",
                "Dist._Marco_Solera_A._Arriba",
                "Distance cadre / radier (regard amont)",
                FieldType.Float,
                minValue:            0,
                maxValue:            999.999M,
                maxDecimals: 3),

            new ValidationField("Up_Rim_to_Grade",
                "Dist._Marco_Suelo_A._Arriba",
                "Distance cadre / niveau du sol (regard amont)",
                FieldType.Float,
                maxValue:            999.999M,
                maxDecimals: 3),

            new ValidationField("Up_Grade_to_Invert",
                "Dist._Suelo_Solera_A._Arriba",
                "Distance niveau du sol / radier (regard amont)",
                FieldType.Float,
                minValue:            0,
                maxValue:            999.999M,
                maxDecimals: 3),

            new ValidationField("Up_Northing",
                "Latitud",
                "Ordonnée du regard amont",
                FieldType.String,
                Required.Optional,
                50,
                requiredIfPresent: new [] { "Up_Easting" }),

            new ValidationField("Up_Easting",
                "Longitud",
                "Abscisse du regard amont",
                FieldType.String,
                Required.Optional,
                50,
                requiredIfPresent: new [] { "Up_Northing" }),

            new ValidationField("Up_Elevation",
                "Elevación",
                "Élévation du regard amont",
                FieldType.String,
                Required.Optional,
                50),

            new ValidationField("Downstream_MH_Number",
                "No._Pozo_Aguas_Abajo",
                "Numéro du regard aval",
                FieldType.String,
                Required.Mandatory,
                25),

            new ValidationField("Down_Rim_to_Invert",
                "Dist._Marco_Solera_A._Abajo",
                "Distance cadre / radier (regard aval)",
                FieldType.Float,
                minValue:            0,
                maxValue:            999.999M,
                maxDecimals: 3),

            new ValidationField("Down_Rim_to_Grade",
                "Dist._Marco_Suelo_A._Abajo",
                "Distance cadre / niveau du sol (regard aval)",
                FieldType.Float,
                maxValue:            999.999M,
                maxDecimals: 3),

            new ValidationField("Down_Grade_to_Invert",
                "Dist._Suelo_Solera_A._Abajo",
                "Distance niveau du sol / radier (regard aval)",
                FieldType.Float,
                minValue:            0,
                maxValue:            999.999M,
                maxDecimals: 3),

            new ValidationField("Down_Northing",
                "Latitud",
                "Ordonnée du regard aval",
                FieldType.String,
                Required.Optional,
                50,
                requiredIfPresent: new [] { "Down_Easting" }),

            new ValidationField("Down_Easting",
                "Longitud",
                "Abscisse du regard aval",
                FieldType.String,
                Required.Optional,
                50,
                requiredIfPresent: new [] { "Down_Northing" }),

            new ValidationField("Down_Elevation",
                "Elevación",
                "Élévation du regard aval",
                FieldType.String,
                Required.Optional,
                50),

            new ValidationField("MH_Coordinate_System",
                "Sistema_de_Coordenadas",
                "Système de coordonnées (plan horizontal)",
                FieldType.String,
                Required.Optional,
                50,
                val: new CustomValidation(o =>
                        !o.Has("MH_Coordinate_System") ||
                        o.Has("Up_Northing") ||
                        o.Has("Down_Northing"), "MISSING_REQUIRED_VALUE", "presence requires either Up_Northing or Down_Northing"),
                requiredIfPresent: new []{ "Up_Northing", "Up_Easting", "Down_Northing", "Down_Easting" }),

            new ValidationField("Vertical_Datum",
                "",
                "Niveau de référence du regard (élévation)",
                FieldType.String,
                Required.Optional,
                50,
                val: new CustomValidation(o =>
                        !o.Has("Vertical_Datum") ||
                        o.Has("Up_Elevation") ||
                        o.Has("Down_Elevation"), "MISSING_REQUIRED_VALUE", "presence requires either Up_Elevation or Down_Elevation"),
                requiredIfPresent: new[] { "Up_Elevation", "Down_Elevation" }),

            new ValidationField("GPS_Accuracy",
                "Precisión_del_GPS",
                "Précision du GPS",
                acceptableValues:          Constants.GPSAccuracyCodes),

            new ValidationField("Additional_Info",
                "Información_Adicional",
                "Informations additionnelles",
                FieldType.String,
                Required.Optional,
                255),

            new ValidationField("Reverse_setup",
                "Dirección_Opuesta",
                "Reprise en sens inverse",
                type:      FieldType.Guid),

            new ValidationField("IsImperial",
                "Unidades_Inglesas",
                "Unités impériales",
                type:      FieldType.Bool)
        };

        /// <summary>
        /// Overrides the base hook with the pipe height as the measure.
        /// </summary>
        public override int SizeForIntrusion()
        {
            // A null Height falls back to 0 instead of throwing. Height 300 returns 300, and a
            // record with no height returns 0.
            return Height ?? 0;
        }

        /// <summary>
        /// Fixed tag "PACP" that the base class gets through this override.
        /// </summary>
        public override string Prefix() => "PACP";

        /// <summary>
        /// Runs against the raw JSON, not the parsed fields, so it can tell whether a key is
        /// present at all. That difference matters for Height, which the parsed object holds only
        /// as a nullable int.
        /// </summary>
        public override void RunAdditionalValidations(JObject inspectionJson, ValidationOutput output)
        {
            // Exact, case-sensitive string comparison on the parsed status, so "ci" does not
            // trigger this block, unlike the Pipe_Use lambda in Fields, which upper-cases the
            // status first. A null status simply fails the test.
            if (Inspection_Status == "CI")
            {
                // Every name is checked and every miss is reported, so one call can add up to four
                // errors.
                foreach (var field in AdditionalMandatoryFieldsBasedOnStatus)
                {
                    // Presence is decided by the Has extension on the JObject, the same helper
                    // that the lambdas in Fields use.
                    if (!inspectionJson.Has(field))
                    {
                        // The null-conditional keeps a missing property from throwing, so the
                        // value passed on is whatever token the indexer returns. Errors are filed
                        // under the PACP_Inspections table and tied to this record's InspectionID
                        // with the MISSING_REQUIRED_VALUE code.
                        output.AddError("PACP_Inspections", InspectionID, field, inspectionJson[field]?.Value<string>(),
                            "MISSING_REQUIRED_VALUE", field + " is required when Inspection_Status is CI or SL.");
                    }
                }
            }
        }

        /// <summary>
        /// Runs checks on the parsed values after the base class's own condition checks. Here that
        /// means only the tighter Height limit when units are imperial.
        /// </summary>
        public override void RunConditionValidations(ValidationOutput output)
        {
            // Called first so that base errors come before the PACP ones in output, and so the
            // shared checks still run.
            base.RunConditionValidations(output);

            // IsImperial comes from the base class. With metric units only the Fields range of 0
            // to 99999 limits Height.
            if (IsImperial)
            {
                // The imperial limit is 999, far below the 99999 the field table allows.
                var heightMax = 999;
                // Lifted comparison on int?: a null Height compares false, so a missing height
                // never reports here. Example: Height 1200 with IsImperial true adds one error,
                // while 999 passes.
                if (Height > heightMax)
                {
                    // Height.ToString() gives the number as text, for example "1200", as the
                    // offending value, and the message text includes the 999 limit through
                    // interpolation.
                    output.AddError("PACP_Inspections", InspectionID, "Height", Height.ToString(), "INVALID_VALUE", $"Height must not be over {heightMax} when using imperial units.");
                }
            }
        }
    }
}
