using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Scoring.RatingClasses;


namespace TORLATIX.ValvaRia.Scoring.Formulas
{
	internal class FormulaF55 : FormulaBase
	{
		#region ** methods

		/// <summary>
		/// calculate the score and grade for an individual defect based on the given parameters
		/// </summary>
		internal override ScoreAndGrade Evaluate(List<CatalogValueList> valueLists, int sct, FormulaParameter parameters, RatingRecord record, decimal addPoints, string[] classIDs, string[] cValues)
		{
			// get score and grade based on parameters and clock position

			if (String.IsNullOrEmpty(classIDs[sct])) 
				return new ScoreAndGrade() { m_isValid = false };

			decimal val1 = record.GetDecimalValue("COL_ID_CLK1");
			decimal val2 = record.GetDecimalValue("COL_ID_CLK2") - val1;
			if (val2 > 6) val2 = 6;
			if (val2 < 0) val2 = 0;

			// The prefix is the raw column text, not a decimal conversion, so it must match
			// catalog keys as stored; a null value yields a key starting with ".".
			string par = record[parameters.m_Param1]?.ToString() ?? "";

			// For example text "B" with clocks 1 and 4 gives key "B.3".
			ScoreAndGrade result = valueLists.Translate(par + "." + Convert.ToString(val2), classIDs[sct], true);
			result.m_isValid = true;
			return result;
		}
		#endregion

	}

}
