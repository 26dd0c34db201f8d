/*
 * Produces a score in one of two ways, chosen by the parameter type. Either the raw m_Param1
 * column is translated against the value lists for the current class, or the difference of two
 * numeric columns goes through the base class's Translate.
 */
using System;
using System.Collections.Generic;

using TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.ValvaRia.Catalog;

namespace TORLATIX.ValvaRia.Scoring.Formulas
{
    /// <summary>
    /// Calculates a score based on other scores
    /// </summary>
    class FormulaF01 : FormulaBase
    {
        internal override ScoreAndGrade Evaluate(List<CatalogValueList> valueLists, int sct, FormulaParameter parameters, 
                                                 RatingRecord record, decimal addPoints, string[] classIDs, string[] cValues)
        {
            // The lookup path needs both a type string starting with "1" and a non-empty class id;
            // without either, the subtraction path runs, even for a type starting with "1".
            if (parameters.m_paramType.StartsWith("1") && !string.IsNullOrEmpty(classIDs[sct]))
            {
                ScoreAndGrade sAg = ScoringExtensions.Translate(valueLists, record[parameters.m_Param1], classIDs[sct], true);
                sAg.m_isValid = true;
                return sAg;
            }
            else
            {
                // For columns holding 7.5 and 2, the value passed on is 5.5.
                decimal q = (decimal)record.GetDecimalValue(parameters.m_Param1);
                decimal s = (decimal)record.GetDecimalValue(parameters.m_Param2);
                decimal subtractResult = q - s;

                return Translate(classIDs[sct], subtractResult, parameters, valueLists);
                
           }
        }
    }
}
