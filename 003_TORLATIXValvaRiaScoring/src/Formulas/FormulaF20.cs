/*
 * Expresses the m_Param1 column as a percentage of the m_Param2 column, rounded to two decimals,
 * and scores it through the base class's Translate.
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
    class FormulaF20 : FormulaBase
    {
        internal override ScoreAndGrade Evaluate(List<CatalogValueList> valueLists, int sct, FormulaParameter parameters, RatingRecord record, 
                              decimal addPoints, string[] classIDs, string[] cValues)
        {
            var s3 = (decimal)record.GetDecimalValue(parameters.m_Param1);
            var s5 = (decimal)record.GetDecimalValue(parameters.m_Param2);


            // 1 and 3 give 33.33; a zero divisor gives 0, and Math.Round on decimal rounds
            // midpoints to even.
            var result = s5 != 0 ? Math.Round(100 * s3 / s5, 2) : 0;

            return Translate(classIDs[sct], result, parameters, valueLists);
        }
    }
}
