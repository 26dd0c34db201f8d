/*
 * Declares how one MACP condition record is checked and graded. The static Fields table gives each
 * field's labels, type, requiredness, limits and allowed codes, and the overrides supply values
 * and behaviour to the Condition base class. NormalizeCodes upper-cases codes. Grading and
 * code-specific validation then look up the condition's code in shared dictionaries, and an
 * unknown code is silently skipped. RunAdditionalValidations applies a unit-dependent limit that
 * needs the linked Inspection.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace EvteVik
{
    public class MACPCondition : Condition
    {
        /// <summary>
        /// Each entry appears to carry one field name followed by Spanish and French labels. Code
        /// fields are checked against Constants.MACPComponentCodes or PACPCode.AllKeys, and
        /// Continuous and VCR_Time are matched against regex constants.
        /// </summary>
        public static readonly List<ValidationField> Fields = new List<ValidationField>()
        {
            new ValidationField("ConditionID", "ConditionID", "ConditionID", FieldType.ID, Required.Always),
            new ValidationField("InspectionID", "InspectionID", "InspectionID", FieldType.ID, Required.Always),
            new ValidationField("Distance", "Distancia", "Distance", FieldType.Number, Required.Always, null, 0M, 9999.999M, null, null, null, null, 3),
            new ValidationField("Counter", "Contador", "Compteur", FieldType.Number, Required.Optional, null, 0M, 999999.999M, null, null, null, null, 3),
            new ValidationField("MH_Component_ID", "MH_Component_ID", "MH_Component_ID", FieldType.String, Required.Optional, null, null, null, null, null, null, Constants.MACPComponentCodes),
            new ValidationField("MACP_Code", "Código_PACP", "Code PACP", FieldType.String, Required.Always, null, null, null, null, null, null, PACPCode.AllKeys),
            new ValidationField("Continuous", "Continuo", "Défaut continu", FieldType.String, Required.Optional, null, null, null, Constants.ContinuousDefectRegex),
            new ValidationField("Value_1st_Dimension", "Valor_1a_Dimensión", "Mesure - Dimensions, 1re", FieldType.Number, Required.Optional, null, 0M, 9999M, null, null, null, null, 3),
            new ValidationField("Value_2nd_Dimension", "Valor_2a_Dimensión", "Mesure - Dimensions, 2e", FieldType.Number, Required.Optional, null, 0M, 9999M, null, null, null, null, 3),
            new ValidationField("Value_Percent", "Valor_Porcentaje", "Mesure - %", FieldType.Number, Required.Optional, null, 0M, 100M, null, null, null, null, 3),
            new ValidationField("Joint", "Junta", "Joint", FieldType.Boolean, Required.Optional),
            new ValidationField("Step", "Escalón", "Échelon", FieldType.Boolean, Required.Optional),
            new ValidationField("Clock_At_From", "Ubicación_a_la_/_Desde", "Référence horaire À/De", FieldType.Integer, Required.Optional, null, 1M, 12M),
            new ValidationField("Clock_To", "Ubicación_Hasta", "Référence horaire À", FieldType.Integer, Required.Optional, null, 1M, 12M),
            new ValidationField("Remarks", "Observaciones", "Remarques", FieldType.String, Required.Optional, 255),
            new ValidationField("VCR_Time", "Tiempo_Video", "Temps vidéo", FieldType.String, Required.Optional, null, null, null, Constants.VCRTimeRegex),
            new ValidationField("Grade", "Calificación", "Niveau", FieldType.Integer, Required.Optional, null, 0M, 5M),
        };

        public string MACP_Code;
        public string MH_Component_ID;

        /// <summary>
        /// The base class reads these step values for continuous defects: 1 in imperial units and
        /// 0.3 in metric.
        /// </summary>
        public override decimal DistancePerContinuousDefectImperial()
        {
            return 1M;
        }

        public override decimal DistancePerContinuousDefectMetric()
        {
            return 0.3M;
        }

        public override string Prefix()
        {
            return "MACP";
        }

        public override string Code()
        {
            // Returns an empty string instead of null, so callers can use the code without a null
            // check.
            return MACP_Code ?? "";
        }

        public override void NormalizeCodes()
        {
            base.NormalizeCodes();
            // Upper-cases the code so it can match the upper-case keys used in the lookups below
            // and the allowed-code lists.
            MACP_Code = MACP_Code?.ToUpper();
            MH_Component_ID = MH_Component_ID?.ToUpper();
        }

        public override void CalculateSeparateGrades()
        {
            // A missing code gives no grades; it is not an error here.
            if (MACP_Code == null)
                return;

            try
            {
                // Uses the code exactly as stored, so NormalizeCodes must run first if the keys
                // are upper case. The catch also swallows a KeyNotFoundException thrown inside
                // CalculateGradesFor.
                MACPGradeCalculation.All[MACP_Code].CalculateGradesFor(this);
            }
            catch (KeyNotFoundException) { }
        }

        public override void RunCodeSpecificValidations(ValidationOutput output)
        {
            base.RunCodeSpecificValidations(output);

            if (MACP_Code == null)
                return;

            try
            {
                // The code's PACPCode entry runs its own validation for this condition. It reports
                // errors under the "MACP_Conditions" table and this ConditionID. A code with no
                // entry is skipped.
                PACPCode.All[MACP_Code.ToUpper()].Validate(this, "MACP_Conditions", output, ConditionID);
            }
            catch (KeyNotFoundException) { }
        }

        public override void RunAdditionalValidations(ValidationOutput output)
        {
            // Without a linked inspection, the unit system is unknown, so no check runs.
            if (Inspection == null)
                return;

            if (Inspection.IsImperial)
            {
                // Imperial inspections lower the schema ceiling of 9999 to 99.999. For example,
                // 100 is reported and 99.999 passes.
                if (Value_1st_Dimension > 99.999M)
                    output.AddError("MACP_Conditions", ConditionID, "Value_1st_Dimension", Value_1st_Dimension.ToString(), "INVALID_VALUE", "Value must be under 99.999 when inspection uses imperial units.");

                if (Value_2nd_Dimension.HasValue && Value_2nd_Dimension > 99.999M)
                    output.AddError("MACP_Conditions", ConditionID, "Value_2nd_Dimension", Value_2nd_Dimension.ToString(), "INVALID_VALUE", "Value must be under 99.999 when inspection uses imperial units.");
            }
        }
    }
}
