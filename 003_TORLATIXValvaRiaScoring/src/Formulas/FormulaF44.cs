using System;
using System.Collections.Generic;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Scoring.RatingClasses;


namespace TORLATIX.ValvaRia.Scoring.Formulas
{

	internal class FormulaF44 : FormulaBase
	{

		#region ** methods

		/// <summary>
		/// calculate the score and grade for an individual defect based on the given parameters
		/// </summary>
		internal override ScoreAndGrade Evaluate(List<CatalogValueList> valueLists, int sct, FormulaParameter parameters, RatingRecord record, decimal addPoints, string[] classIDs, string[] cValues)
		{
			// get score and grade based on parameters and clock position

			if (String.IsNullOrEmpty(classIDs[sct]))
				return new ScoreAndGrade();

			// Both clock positions come from columns named by the formula parameters, not fixed
			// columns.
			decimal clk1 = record.GetDecimalValue(parameters.m_Param2);
			decimal clk2 = record.GetDecimalValue(parameters.m_Param3);

			// A zero range from GetClockPositionRange is looked up under the key "SP" instead of
			// "0"; any other range is looked up by its decimal string, so catalog keys must match
			// that formatting.
			decimal clkResult = clk1.GetClockPositionRange(clk2);
			ScoreAndGrade result = (clkResult == 0) ? valueLists.Translate("SP", classIDs[sct], true) : valueLists.Translate(Convert.ToString(clkResult), classIDs[sct], true);
			result.m_isValid = true;
			return result;
		}


		#endregion

	}
}
