/*
 * Scores a defect by building the key "par.postpar" and looking it up in the value list of the
 * current score class. par is read from the record, and postpar is optionally found by translating
 * a second record value. An empty class ID for the section returns a result marked invalid.
 */
using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Scoring.RatingClasses;


namespace TORLATIX.ValvaRia.Scoring.Formulas
{

	internal class FormulaF51 : FormulaBase
	{
		#region ** methods

		/// <summary>
		/// calculate the score and grade for an individual defect based on the given parameters
		/// </summary>
		internal override ScoreAndGrade Evaluate(List<CatalogValueList> valueLists, int sct, FormulaParameter parameters, RatingRecord record, decimal addPoints, string[] classIDs, string[] cValues)
		{
			// get score and grade based on parameters

			if (String.IsNullOrEmpty(classIDs[sct]))
				return new ScoreAndGrade(){ m_isValid = false };

			decimal par = record.GetDecimalValue(parameters.m_Param2);
			decimal postpar = default(decimal);
			ScoreAndGrade postparTranslation;

			if (!String.IsNullOrEmpty(parameters.m_Param5))
			{
				// m_Param5 has the form "field|list": the first part names the record value, and
				// the second is passed with that value to Translate.
				string[] paramList = parameters.m_Param5.Split('|');
				if (paramList.Length > 1)
				{
					decimal durLen = record.GetDecimalValue(paramList[0]);
					postparTranslation = Translate(paramList[1], durLen, parameters, valueLists);
					// When m_Param5 is empty or has no '|', postpar keeps its default of 0.
					postpar = Scoring.ConvertToInt(postparTranslation.m_score, 0);
				}
			}

			// For example, par 3 with postpar 2 gives the key "3.2", and with no postpar it gives
			// "3.0".
			ScoreAndGrade result = valueLists.Translate(Convert.ToString(par) + "." + Convert.ToString(postpar), classIDs[sct], true);
			result.m_isValid = true;
			return result;
		}
		#endregion

	}
}
