using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Scoring.RatingClasses;


namespace TORLATIX.ValvaRia.Scoring.Formulas
{

	internal class FormulaF53 : FormulaBase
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
			// The extent is the difference between the two clock columns, clamped to 0 through 6,
			// so a wrap past 12 (CLK2 below CLK1) counts as 0.
			decimal val2 = record.GetDecimalValue("COL_ID_CLK2") - val1;
			if (val2 > 6) val2 = 6;
			if (val2 < 0) val2 = 0;

			decimal par = record.GetDecimalValue(parameters.m_Param1);

			// Key is "par.extent", for example par 2 with clocks 3 and 7 gives "2.4".
			ScoreAndGrade result = valueLists.Translate(Convert.ToString(par) + "." + Convert.ToString(val2), classIDs[sct], true);
			result.m_isValid = true;
			return result;
		}

		#endregion

	}
}
