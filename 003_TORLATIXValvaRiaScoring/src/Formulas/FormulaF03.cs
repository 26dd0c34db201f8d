/*
 * Divides the record column named by m_Param1 by the one named by m_Param2 and hands the quotient
 * to the base class's Translate for the class at index sct.
 */
using System.Collections.Generic;

using TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.ValvaRia.Catalog;

namespace TORLATIX.ValvaRia.Scoring.Formulas
{
    /// <summary>
    /// Calculates a score base on a division of two other scores
    /// </summary>
    class FormulaF03 : FormulaBase
    {
        internal override ScoreAndGrade Evaluate(List<CatalogValueList> valueLists, int sct, FormulaParameter parameters, RatingRecord record, 
                              decimal addPoints, string[] classIDs, string[] cValues)
        {
            var q = (decimal)record.GetDecimalValue(parameters.m_Param1);
            var s = (decimal)record.GetDecimalValue(parameters.m_Param2);
            // A zero divisor yields 0 instead of throwing DivideByZeroException: 9 and 3 give 3,
            // and 9 and 0 give 0.
            decimal divisionResult = s != 0 ? q / s : 0;

            return Translate(classIDs[sct], divisionResult, parameters, valueLists);
        }
    }
}
