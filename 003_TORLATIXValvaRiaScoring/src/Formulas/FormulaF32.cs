/*
 * Divides the m_Param1 column by the m_Param2 column and scores the quotient through the base
 * class's Translate, the same computation as FormulaF03.
 */
using System.Collections.Generic;

using TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.ValvaRia.Catalog;

namespace TORLATIX.ValvaRia.Scoring.Formulas
{
    /// <summary>
    /// Calculates a score based on a division of two other scores
    /// </summary>
    class FormulaF32 : FormulaBase
    {
        internal override ScoreAndGrade Evaluate(List<CatalogValueList> valueLists, int sct, FormulaParameter parameters, RatingRecord record, 
                              decimal addPoints, string[] classIDs, string[] cValues)
        {
            var q = (decimal)record.GetDecimalValue(parameters.m_Param1);
            var s = (decimal)record.GetDecimalValue(parameters.m_Param2);

            // 7 and 2 give 3.5; a zero divisor gives 0 rather than an exception.
            decimal division = s != 0 ? (decimal)(q / s) : 0;            

            return Translate(classIDs[sct], division, parameters, valueLists);
        }
    }
}
