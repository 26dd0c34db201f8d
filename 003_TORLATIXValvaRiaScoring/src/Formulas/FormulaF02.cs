/*
 * Adds the numeric record columns named by m_Param1 and m_Param2, and the base class's Translate
 * turns the sum into a score for the class at index sct.
 */
using System.Collections.Generic;

using TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.ValvaRia.Catalog;

namespace TORLATIX.ValvaRia.Scoring.Formulas
{
    /// <summary>
    /// Calculates a score based on an addition of two other scores
    /// </summary>
    class FormulaF02 : FormulaBase
    {
        internal override ScoreAndGrade Evaluate(List<CatalogValueList> valueLists, int sct, FormulaParameter parameters, RatingRecord record, 
                              decimal addPoints, string[] classIDs, string[] cValues)
        {
            var q = (decimal)record.GetDecimalValue(parameters.m_Param1);
            var s = (decimal)record.GetDecimalValue(parameters.m_Param2);
            // For 4 and 2.5, the translated value is 6.5.
            var additionResult = q + s;

            return Translate(classIDs[sct], additionResult, parameters, valueLists);
        }
    }
}
