/*
 * Expresses the m_Param1 column as an unrounded percentage of the m_Param2 column and scores it
 * through the base class's Translate.
 */
using System.Collections.Generic;

using TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.ValvaRia.Catalog;

namespace TORLATIX.ValvaRia.Scoring.Formulas
{
    /// <summary>
    /// Calculates a score based on other scores
    /// </summary>

    class FormulaF33 : FormulaBase
    {
        internal override ScoreAndGrade Evaluate(List<CatalogValueList> valueLists, int sct, FormulaParameter parameters, RatingRecord record, 
                              decimal addPoints, string[] classIDs, string[] cValues)
        {
            var q = (decimal)record.GetDecimalValue(parameters.m_Param1);
            var s = (decimal)record.GetDecimalValue(parameters.m_Param2);

            // 3 and 12 give 25; a zero m_Param2 gives 0.
            decimal abyProz = s != 0 ? 100 * q / s : 0;
            
            return Translate(classIDs[sct], abyProz, parameters, valueLists);
        }
    }
}
