/*
 * Describes the validation rules for one MACP pipe connection record and applies the checks that a
 * field table alone cannot express. Fields lists per-field labels, types, limits and allowed
 * codes. RunAdditionalValidations adds three checks. Level-2 inspections require extra fields in
 * the raw JSON. The decimal places allowed for Rim_To_Invert depend on the inspection's units.
 * Pipe 1 is tied to a fixed clock position and direction. NormalizeCodes must run before
 * RunAdditionalValidations, because the Direction comparison expects upper case.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace EvteVik
{
    public class MACPConnection
    {
        /// <summary>
        /// Only checked when the linked inspection is level 2.
        /// </summary>
        public static readonly List<string> RequiredFieldsForLevel2 = new List<string>() { "Rim_To_Invert", "Material", "Shape", "Height", "Pipe_Condition", "Pipe_Seal_Condition", "Pipe_Type" };
        public static readonly List<ValidationField> Fields = new List<ValidationField>
        {
            new ValidationField("ConnectionID", "ConnectionID", "ConnectionID", FieldType.ID, Required.Always),
            new ValidationField("InspectionID", "InspectionID", "InspectionID", FieldType.ID, Required.Always),
            new ValidationField("Pipe_Number", "Numero de tubería", "Numéro de conduite", FieldType.Integer, Required.Always),
            new ValidationField("Clock_Position", "posición de reloj", "Position horaire", FieldType.Integer, Required.Always, null, 1M, 12M),
            new ValidationField("Rim_To_Invert", "Borde a la inversión", "Distance cadre/radier", FieldType.Number, Required.Optional, null, null, 999.999M),
            new ValidationField("Direction", "dirección", "Sens de la conduite", FieldType.String, Required.Always, null, null, null, null, null, null, Constants.MACPPipeDirectionCodes),
            new ValidationField("Material", "material", "Matériau", FieldType.String, Required.Optional, null, null, null, null, null, null, Constants.PACPMaterialCodes),
            new ValidationField("Shape", "forma", "Forme", FieldType.String, Required.Optional, null, null, null, null, null, null, Constants.PipeShapeCodes),
            new ValidationField("Height", "altura", "Hauteur (diamètre)", FieldType.Integer, Required.Optional, null, null, 99999M, null),
            new ValidationField("Width", "ancho", "Largeur", FieldType.Integer, Required.Optional, null, null, 99999M, null, new CustomValidation(o => !o.Has("Shape") || o.Has("Width") || o.Value<string>("Shape")?.ToUpper() == "C", "MISSING_REQUIRED_VALUE", "is required when Shape is not circular")),
            new ValidationField("Pipe_Condition", "condición de la tubería", "État de la conduite", FieldType.String, Required.Optional, null, null, null, null, null, null, Constants.MACPPipeSealCodes),
            new ValidationField("Pipe_Seal_Condition", "condición del sello de la tubería", "État de la garniture", FieldType.String, Required.Optional, null, null, null, null, null, null, Constants.MACPPipeSealCodes),
            new ValidationField("Pipe_Type", "tipo de tubería", "Type de conduite", FieldType.String, Required.Optional, null, null, null, null, null, null, Constants.MACPPipeTypeCodes),
            new ValidationField("StructureID", "numero de estructura", "Numéro de la section de conduite", FieldType.String, Required.Optional, 64),
            new ValidationField("Pipe_Comments", "comentarios de la tubería", "Commentaires", FieldType.String, Required.Optional, 255)
        };

        public string ConnectionID;
        public string InspectionID;
        public string Pipe_Condition;
        public Decimal? Rim_To_Invert;
        public int? Pipe_Number;
        public int? Clock_Position;
        public string Direction;

        /// <summary>
        /// When this is null, the level and decimal checks are skipped, but the pipe-number rules
        /// still run.
        /// </summary>
        public MACPInspection Inspection;

        public void NormalizeCodes()
        {
            Pipe_Condition = Pipe_Condition?.ToUpper();
            Direction = Direction?.ToUpper();
        }

        public void RunAdditionalValidations(JObject connectionJson, ValidationOutput output)
        {
            if (Inspection?.InspectionLevel == 2)
            {
                foreach (string field in RequiredFieldsForLevel2)
                {
                    // Presence is judged on the incoming JSON rather than on typed fields. For an
                    // absent key, the JObject indexer yields null, so the reported value is null.
                    if (!connectionJson.Has(field))
                    {
                        output.AddError("MACP_Connections", ConnectionID, field, connectionJson[field]?.Value<string>(), "MISSING_REQUIRED_VALUE", $"{field} is required when inspection level is {Inspection.InspectionLevel}.");
                    }
                }
            }

            if (Inspection != null && Rim_To_Invert.HasValue)
            {
                // Bits 16–23 of the fourth element returned by Decimal.GetBits hold the decimal's
                // scale. This counts stored decimal places, not significant ones. For example,
                // 12.345 has scale 3, while 12.3450 has scale 4 and is reported for imperial
                // inspections.
                byte decimals = (byte)((Decimal.GetBits(Rim_To_Invert.Value)[3] >> 16) & 0x7f);

                // Imperial units allow three decimal places and metric units allow two, so 1.234
                // is valid in imperial but reported in metric.
                if (Inspection.IsImperial && decimals > 3)
                {
                    output.AddError("MACP_Connections", ConnectionID, "Rim_To_Invert", Rim_To_Invert.ToString(), "INVALID_VALUE", "Rim_To_Invert must not have over 3 decimals when using imperial units.");
                }
                else if (!Inspection.IsImperial && decimals > 2)
                {
                    output.AddError("MACP_Connections", ConnectionID, "Rim_To_Invert", Rim_To_Invert.ToString(), "INVALID_VALUE", "Rim_To_Invert must not have over 2 decimals when using metric units.");
                }
            }

            if (Pipe_Number == 1)
            {
                // A null Clock_Position is not equal to 6, so a missing value is reported too,
                // with an empty string as the value.
                if (Clock_Position != 6)
                    output.AddError("MACP_Connections", ConnectionID, "Clock_Position", Clock_Position.ToString(), "INVALID_VALUE", "Clock_Position must be 6 when Pipe_Number is 1.");

                // An ordinal comparison, so a lower-case "o" only passes after NormalizeCodes has
                // upper-cased Direction.
                if (Direction != "O")
                    output.AddError("MACP_Connections", ConnectionID, "Direction", Direction, "INVALID_VALUE", "Direction must be 'O' when Pipe_Number is 1.");
            }
        }
    }
}
