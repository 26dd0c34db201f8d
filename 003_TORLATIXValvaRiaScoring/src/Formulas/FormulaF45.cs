using System;
using System.Collections.Generic;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Scoring.RatingClasses;


namespace TORLATIX.ValvaRia.Scoring.Formulas
{

	internal class FormulaF45 : FormulaBase
	{

		#region ** methods

		/// <summary>
		/// calculate the score and grade for an individual defect based on the given parameters
		/// </summary>
		internal override ScoreAndGrade Evaluate(List<CatalogValueList> valueLists, int sct, FormulaParameter parameters, RatingRecord record, decimal addPoints, string[] classIDs, string[] cValues)
		{
			// get score and grade based on parameters

			string val1 = record[parameters.m_Param1]?.ToString() ?? "";
			string val2 = record[parameters.m_Param2]?.ToString() ?? "";
			var result = new ScoreAndGrade();

			// A numeric class ID is used directly as the value for the parameter type, skipping
			// any catalog lookup.
			if (CoreLib.IsNumeric(classIDs[sct]))
			{
				result[parameters.m_Type] = Scoring.ConvertToInt(classIDs[sct], 0);
				result.m_isValid = true;
			}
			else if (!String.IsNullOrEmpty(classIDs[sct]))
			{
				// The second parameter's value wins when present; the first is the fallback, and
				// an empty key is still translated.
				if (!String.IsNullOrEmpty(val2))
					result = valueLists.Translate(val2, classIDs[sct], true);
				else
					result = valueLists.Translate(val1, classIDs[sct], true);

				result.m_isValid = true;
			}

			// An empty class ID returns a default result that is never marked valid.
			return result;
		}

		#endregion

	}
}
