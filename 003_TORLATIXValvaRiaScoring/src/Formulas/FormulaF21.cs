/*
 * Scores five times the base-10 logarithm of one more than the m_Param1 column, rounded to two
 * decimals before scaling, through the base class's Translate.
 */
using System;
using System.Collections.Generic;

using TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Scoring.Formulas
{
    /// <summary>
    /// Calculates a score based on other scores
    /// </summary>
    class FormulaF21 : FormulaBase
    {
        internal override ScoreAndGrade Evaluate(List<CatalogValueList> valueLists, int sct, FormulaParameter parameters, RatingRecord record, 
                              decimal addPoints, string[] classIDs, string[] cValues)
        {
            var s = (decimal)record.GetDecimalValue(parameters.m_Param1);
            var q = (decimal)record.GetDecimalValue(parameters.m_Param2);

            // A column value of 99 gives 5 * 2.00 = 10; a value of 0 gives 0.
            var result = 5 * Math.Round(Math.Log10((double)s + 1), 2).ToDecimal(4);


            return Translate(classIDs[sct], result, parameters, valueLists);
        }
    }
}
