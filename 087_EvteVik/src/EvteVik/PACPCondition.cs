/*
 * Describes one PACP inspection condition: its field metadata, code normalization, grading and
 * code-dependent validation. Each condition belongs to an Inspection, which supplies the unit
 * system and pipe use that the extra checks read. The Fields list gives each column three
 * localized names, a type, whether it is required, and, where set, numeric bounds, decimal places,
 * a regex or allowed keys. NormalizeCodes uppercases PACP_Code. The grade lookup uses the code
 * exactly as stored, so grading depends on that normalization having run first. Validation adds
 * errors to a shared ValidationOutput under the "PACP_Conditions" table, keyed by ConditionID.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvteVik
{
	public class PACPCondition : Condition
	{
		/*
		 * Field meta-data.
		 */
		public static readonly List<ValidationField> Fields = new List<ValidationField>()
		{
			new ValidationField("ConditionID", "ConditionID", "ConditionID", FieldType.Guid, Required.Always),
			new ValidationField("InspectionID", "InspectionID", "InspectionID", FieldType.Guid, Required.Always),
			new ValidationField("Distance", "Distancia", "Distance", FieldType.Double, Required.Always, null, 0M, 9999.999M, null, null, null, null, 3),
			new ValidationField("Counter", "Contador", "Compteur", FieldType.Double, Required.Optional, null, 0M, 999999.999M, null, null, null, null, 3),
			new ValidationField("PACP_Code", "Código_PACP", "Code PACP", FieldType.String, Required.Always, null, null, null, null, null, null, PACPCode.AllKeys),
			new ValidationField("Continuous", "Continuo", "Défaut continu", FieldType.String, Required.Optional, null, null, null, Constants.ContinuousDefectRegex),
			new ValidationField("Value_1st_Dimension", "Valor_1a_Dimensión", "Mesure - Dimensions, 1re", FieldType.Double, Required.Optional, null, 0M, 999.999M, null, null, null, null, 3),
			new ValidationField("Value_2nd_Dimension", "Valor_2a_Dimensión", "Mesure - Dimensions, 2e", FieldType.Double, Required.Optional, null, 0M, 999.999M, null, null, null, null, 3),
			new ValidationField("Value_Percent", "Valor_Porcentaje", "Mesure - %", FieldType.Double, Required.Optional, null, 0M, 100M, null, null, null, null, 3),
			new ValidationField("Joint", "Junta", "Joint", FieldType.Enum, Required.Optional),
			new ValidationField("Clock_At_From", "Ubicación_a_la_/_Desde", "Référence horaire À/De", FieldType.Int, Required.Optional, null, 1, 12),
			new ValidationField("Clock_To", "Ubicación_Hasta", "Référence horaire À", FieldType.Int, Required.Optional, null, 1, 12),
			new ValidationField("Remarks", "Observaciones", "Remarques", FieldType.String, Required.Optional, 255),
			new ValidationField("VCR_Time", "Tiempo_Video", "Temps vidéo", FieldType.String, Required.Optional, null, null, null, Constants.VCRTimeRegex),
			new ValidationField("Grade", "Calificación", "Niveau", FieldType.Int, Required.Optional, null, 0, 5)
		};

		/// <summary>
		/// May be null. Every method below returns early or skips its work when it is null.
		/// </summary>
		public string PACP_Code;

		public override string Prefix()
		{
			return "PACP";
		}

		public override string Code()
		{
			// Substitutes an empty string so callers never receive null.
			return PACP_Code ?? "";
		}

		public override void NormalizeCodes()
		{
			// The base normalization runs first, then the code is uppercased. A null code stays
			// null.
			base.NormalizeCodes();
			PACP_Code = PACP_Code?.ToUpper();
		}

		public override void CalculateSeparateGrades()
		{
			// No code means there is nothing to grade.
			if (PACP_Code == null)
				return;

			try
			{
				// The lookup uses PACP_Code as stored, with no uppercasing here. An unknown code
				// throws KeyNotFoundException, which is swallowed, so that condition simply gets
				// no grades.
				PACPGradeCalculation.All[PACP_Code].CalculateGradesFor(this);
			}
			catch (KeyNotFoundException) { }
		}

		public override void RunCodeSpecificValidations(ValidationOutput output)
		{
			base.RunCodeSpecificValidations(output);
			if (PACP_Code == null)
				return;

			try
			{
				// Uppercases the code before the lookup. An unknown code is ignored here, because
				// the Fields rule checking against PACPCode.AllKeys reports it instead.
				PACPCode.All[PACP_Code.ToUpper()].Validate(this, "PACP_Conditions", output, ConditionID);
			}
			catch (KeyNotFoundException) { }
		}

		public override void RunAdditionalValidations(ValidationOutput output)
		{
			// A value modulo 1 is its fractional part, so a nonzero result means the value is not
			// an integer (150.5 % 1 = 0.5). 99999 / 1000.0 gives an imperial maximum of 99.999.
			int pipeSizeMetricModulo = 1, pipeSizeImperialMax = 99999; // mm and thousandths-inch
			if (PACP_Code == null || Inspection == null)
				return;

			// Skipped when both dimensions are null and for every code starting with "G". These
			// comparisons are case-sensitive against the stored code.
			if ((Value_1st_Dimension != null || Value_2nd_Dimension != null) && !PACP_Code.StartsWith("G"))
			{
				// VR and VC require an integer first dimension in either unit system, and the
				// second dimension is not checked.
				if (PACP_Code == "VR" || PACP_Code == "VC")
				{
					if (Value_1st_Dimension != null && Value_1st_Dimension % pipeSizeMetricModulo != 0)
						output.AddError("PACP_Conditions", ConditionID, "Value_1st_Dimension", Value_1st_Dimension.ToString(), "INVALID_VALUE", "Value must be integer for VR or VC codes.");
				}
				else if (Inspection.IsImperial == true)
				{
					// If the dimension is null, the lifted comparison is false, so no error is
					// raised.
					if (Value_1st_Dimension > pipeSizeImperialMax / 1000.0M)
						output.AddError("PACP_Conditions", ConditionID, "Value_1st_Dimension", Value_1st_Dimension.ToString(), "INVALID_VALUE", "Value must be under 99.999 when inspection uses imperial units.");
					if (Value_2nd_Dimension != null && Value_2nd_Dimension > pipeSizeImperialMax / 1000.0M)
						output.AddError("PACP_Conditions", ConditionID, "Value_2nd_Dimension", Value_2nd_Dimension.ToString(), "INVALID_VALUE", "Value must be under 99.999 when inspection uses imperial units.");
				}
				else
				{
					// The metric branch also runs when IsImperial is null. MJL is exempt from the
					// integer rule only for the first dimension.
					if (PACP_Code != "MJL" && Value_1st_Dimension != null && Value_1st_Dimension % pipeSizeMetricModulo != 0)
						output.AddError("PACP_Conditions", ConditionID, "Value_1st_Dimension", Value_1st_Dimension.ToString(), "INVALID_VALUE", "Value must be integer when inspection uses metric units.");
					if (Value_2nd_Dimension != null && Value_2nd_Dimension % pipeSizeMetricModulo != 0)
						output.AddError("PACP_Conditions", ConditionID, "Value_2nd_Dimension", Value_2nd_Dimension.ToString(), "INVALID_VALUE", "Value must be integer when inspection uses metric units.");
				}
			}
			// A null Pipe_Use matches neither FM nor PP, so any pressure-only code is then
			// reported.
			if (Inspection.Pipe_Use != "FM" && Inspection.Pipe_Use != "PP" && Constants.CodesOnlyForPressurePipes.Contains(PACP_Code))
				output.AddError("PACP_Conditions", ConditionID, "PACP_Code", PACP_Code, "INVALID_VALUE", $"PACP_Code {PACP_Code} is not compatible with Pipe_Use {Inspection.Pipe_Use}.");
		}
	}
}
