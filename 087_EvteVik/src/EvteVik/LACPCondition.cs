/*
 * Describes an LACP condition record. Fields gives the column rules for field-level validation,
 * and the overrides tie LACP_Code to the shared PACP code and grade tables. NormalizeCodes
 * upper-cases the code, which matters for grading because CalculateSeparateGrades looks the code
 * up as stored, while RunCodeSpecificValidations upper-cases it itself. Errors from the
 * code-specific checks and from RunAdditionalValidations go into the caller's ValidationOutput
 * under the table name LACP_Conditions, keyed by ConditionID.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvteVik
{
    public class LACPCondition : Condition
    {
        /// <summary>
        /// Each entry gives the column name, its Spanish and French names, the type, whether it is
        /// required, and its limits. For example, Distance is required and must lie between 0 and
        /// 9999.999 with at most three decimals, and LACP_Code must be one of PACPCode.AllKeys.
        /// </summary>
        public static readonly List<ValidationField>
            Fields = new List<ValidationField>
            {
                new ValidationField ("ConditionID", "ConditionID", "ConditionID", FieldType.Guid, Required.Always),
                new ValidationField ("InspectionID", "InspectionID", "InspectionID", FieldType.Guid, Required.Always),
                new ValidationField ("Distance", "Distancia", "Distance", FieldType.Decimal, Required.Always, minValue: 0, maxValue: 9999.999M, maxDecimals: 3),
                new ValidationField ("Counter", "Contador", "Compteur", FieldType.Decimal, Required.Optional, minValue: 0, maxValue: 999999.999M, maxDecimals: 3),
                new ValidationField ("LACP_Code", "Código_LACP", "Code LACP", FieldType.String, Required.Always, acceptableValues: PACPCode.AllKeys),
                new ValidationField ("Continuous", "Continuo", "Défaut continu", FieldType.String, Required.Optional, regex: Constants.ContinuousDefectRegex),
                new ValidationField ("Value_1st_Dimension", "Valor_1a_Dimensión", "Mesure - Dimensions, 1re", FieldType.Decimal, Required.Optional, minValue: 0, maxValue: 999.999M, maxDecimals: 3),
                new ValidationField ("Value_2nd_Dimension", "Valor_2a_Dimensión", "Mesure - Dimensions, 2e", FieldType.Decimal, Required.Optional, minValue: 0, maxValue: 999.999M, maxDecimals: 3),
                new ValidationField ("Value_Percent", "Valor_Porcentaje", "Mesure - %", FieldType.Decimal, Required.Optional, minValue: 0, maxValue: 100, maxDecimals: 3),
                new ValidationField ("Joint", "Junta", "Joint", FieldType.Bool, Required.Optional),
                new ValidationField ("Clock_At_From", "Ubicación_a_la_/_Desde", "Référence horaire À/De", FieldType.Clock, Required.Optional, minValue: 1, maxValue: 12),
                new ValidationField ("Clock_To", "Ubicación_Hasta", "Référence horaire À", FieldType.Clock, Required.Optional, minValue: 1, maxValue: 12),
                new ValidationField ("Remarks", "Observaciones", "Remarques", FieldType.String, Required.Optional, maxLength: 255),
                new ValidationField ("VCR_Time", "Tiempo_Video", "Temps vidéo", FieldType.String, Required.Optional, regex: Constants.VCRTimeRegex),
                new ValidationField ("Grade", "Calificación", "Niveau", FieldType.Clock, Required.Optional, minValue: 0, maxValue: 5),
            };

        public override string Prefix ()
        {
            return "LACP";
        }

        /// <summary>
        /// Gives an empty string rather than null when no code is set.
        /// </summary>
        public override string Code()
        {
            return LACP_Code ?? "";
        }

        public string LACP_Code; // required

        public override void NormalizeCodes ()
        {
            base.NormalizeCodes ();
            LACP_Code = LACP_Code?.ToUpper ();
        }

        public override void CalculateSeparateGrades()
        {
            // With no code there is nothing to look up, so no grades are calculated.
            if( LACP_Code == null ) { return; }
            try
            {
                // An unknown code throws KeyNotFoundException, which is caught and ignored, so no
                // grades are calculated for it. A KeyNotFoundException raised inside
                // CalculateGradesFor is dropped the same way.
                PACPGradeCalculation.All[LACP_Code].CalculateGradesFor(this);
            }
            catch (KeyNotFoundException) { }
        }

		public override void RunCodeSpecificValidations (ValidationOutput output)
		{
			base.RunCodeSpecificValidations (output);
			if( LACP_Code == null ) { return; }
            try
            {
                // Upper-cases again so the lookup does not depend on NormalizeCodes having run. An
                // unknown code is skipped here and is left to the acceptableValues rule on
                // LACP_Code in Fields.
                PACPCode.All[LACP_Code.ToUpper ()].Validate (this, "LACP_Conditions", output, ConditionID);
            }
            catch (KeyNotFoundException) { }
        }

        /// <summary>
        /// Runs checks that depend on the parent Inspection: dimension limits by unit system, and
        /// codes restricted to pressure pipes. A null Pipe_Use counts as neither FM nor PP, so a
        /// restricted code is then reported.
        /// </summary>
        public override void RunAdditionalValidations(ValidationOutput output)
        {
            // Used as a modulus, where x % 1 is the fractional part: 12.5 gives 0.5 and fails the
            // integer rule, while 12.0 gives 0 and passes.
            int accuracy = 1;
            // Without a code or a linked Inspection, neither the unit system nor the pipe use is
            // known, so no checks run.
            if( this.LACP_Code == null || this.Inspection == null ) { return; }

            // Dimension 1 and 2 checks.
            if (this.Value_1st_Dimension != null || this.Value_2nd_Dimension != null)
            {
                // A null first dimension compares false here, so only a set value is reported,
                // such as 100.0 on an imperial inspection.
                if (this.Inspection.IsImperial && this.Value_1st_Dimension > 99.999M)
                { output.AddError("LACP_Conditions", this.ConditionID, "Value_1st_Dimension", Value_1st_Dimension.ToString(), "INVALID_VALUE", "Value must be under 99.999 when inspection uses imperial units."); }
                // The second dimension gets the same imperial limit and metric integer rule,
                // whether or not a first dimension is given.
                if (this.Value_2nd_Dimension != null && this.Inspection.IsImperial && this.Value_2nd_Dimension > 99.999M)
                { output.AddError("LACP_Conditions", this.ConditionID, "Value_2nd_Dimension", Value_2nd_Dimension.ToString(), "INVALID_VALUE", "Value must be under 99.999 when inspection uses imperial units."); }

                // Metric inspections don't show decimal places, except for MJL on the first dimension.
                if (!this.Inspection.IsImperial)
                {
                    // The comparison with MJL is case-sensitive, so the exemption relies on the
                    // code already being upper case.
                    if ( LACP_Code != "MJL" && this.Value_1st_Dimension != null && this.Value_1st_Dimension % accuracy != 0)
                    { output.AddError("LACP_Conditions", this.ConditionID, "Value_1st_Dimension", Value_1st_Dimension.ToString(), "INVALID_VALUE", "Value must be integer when inspection uses metric units."); }
                    if (this.Value_2nd_Dimension != null && this.Value_2nd_Dimension % accuracy != 0)
                    { output.AddError("LACP_Conditions", this.ConditionID, "Value_2nd_Dimension", Value_2nd_Dimension.ToString(), "INVALID_VALUE", "Value must be integer when inspection uses metric units."); }
                }
            }

            // Certain codes can only appear on PP or FM types.
            if( this.Inspection.Pipe_Use != "FM" && this.Inspection.Pipe_Use != "PP" && Constants.CodesOnlyForPressurePipes.Contains( this.LACP_Code))
            { output.AddError("LACP_Conditions", this.ConditionID, "LACP_Code", this.LACP_Code, "INVALID_VALUE", "LACP_Code code " + this.LACP_Code + " is not compatible with Pipe_Use $" + this.Inspection.Pipe_Use + "."); }
        }


	}
}
