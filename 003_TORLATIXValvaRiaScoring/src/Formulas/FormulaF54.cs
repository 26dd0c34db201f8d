using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Scoring.RatingClasses;


namespace TORLATIX.ValvaRia.Scoring.Formulas
{

	internal class FormulaF54 : FormulaBase
	{

		#region ** methods

		/// <summary>
		/// calculate the score and grade for an individual defect based on the given parameters
		/// </summary>
		internal override ScoreAndGrade Evaluate(List<CatalogValueList> valueLists, int sct, FormulaParameter parameters, RatingRecord record, decimal addPoints, string[] classIDs, string[] cValues)
		{
			// get score and grade based on parameters and clock position

			if (String.IsNullOrEmpty(classIDs[sct])) 
				return new ScoreAndGrade(){ m_isValid = false };

			decimal val1 = record.GetDecimalValue("COL_ID_CLK1");
			// Same clamped clock difference as FormulaF53; for example clocks 2 and 11 give 9,
			// capped to 6.
			decimal val2 = record.GetDecimalValue("COL_ID_CLK2") - val1;
			if (val2 > 6) val2 = 6;
			if (val2 < 0) val2 = 0;

			// Unlike FormulaF53 the extent alone, as a decimal, is the lookup key, with no
			// parameter prefix.
			ScoreAndGrade result = valueLists.Translate(val2, classIDs[sct], true);
			result.m_isValid = true;
			return result;
		}

		#endregion

	}
}
