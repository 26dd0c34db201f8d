/*
 * Multiplies the m_Param1 and m_Param2 columns and scores the product through the base class's
 * Translate, the same computation as FormulaF04.
 */
using System.Collections.Generic;

using TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.ValvaRia.Catalog;

namespace TORLATIX.ValvaRia.Scoring.Formulas
{
    /// <summary>
    /// Calculates a score based on a multiplication of two other scores
    /// </summary>
    class FormulaF34 : FormulaBase
    {
        internal override ScoreAndGrade Evaluate(List<CatalogValueList> valueLists, int sct, FormulaParameter parameters, RatingRecord record, 
                              decimal addPoints, string[] classIDs, string[] cValues)
        {
            var q = (decimal)record.GetDecimalValue(parameters.m_Param1);
            var s = (decimal)record.GetDecimalValue(parameters.m_Param2);
            // 1.5 and 6 give 9 as the value to translate.
            var multiplicationResult = q * s;

            return Translate(classIDs[sct], multiplicationResult, parameters, valueLists);
        }
    }
}
