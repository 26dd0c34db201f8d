/*
 * Scales a ratio of three record columns into bonus points, adds them to the m_Param2 column for
 * translation, and keeps them separately in m_addOnPoints.
 */
using System;
using System.Collections.Generic;

using TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.ValvaRia.Catalog;

namespace TORLATIX.ValvaRia.Scoring.Formulas
{
    /// <summary>
    /// Calculates a score based on other score
    /// </summary>
    class FormulaF26 : FormulaBase
    {
        internal override ScoreAndGrade Evaluate(List<CatalogValueList> valueLists, int sct, FormulaParameter parameters, RatingRecord record, 
                              decimal addPoints, string[] classIDs, string[] cValues)
        {
            var bo = (decimal)record.GetDecimalValue(parameters.m_Param1);
            var oa = (decimal)record.GetDecimalValue(parameters.m_Param2);
            var lanf = (decimal)record.GetDecimalValue(parameters.m_Param3);

            // The ratio is m_Param1 / m_Param2 / m_Param3, or 0 when either divisor is 0.
            decimal fraktion = oa != 0 && lanf != 0 ? bo / oa / lanf :  0;

            // Ratios up to 0.1 give 0, ratios above 0.5 give 40, and ratios in between give
            // round(100 * ratio - 10). For 6, 10 and 2 the ratio is 0.3, giving 20 points, which
            // are translated as 20 + 10 = 30.
            if (fraktion <= ((decimal)1 / (decimal)10))
                fraktion = 0;

            else if (fraktion > ((decimal)5 / (decimal)10))
                fraktion = (decimal)40;

            else if (fraktion > ((decimal)1 / (decimal)10) & fraktion <= ((decimal)5 / (decimal)10))
                fraktion = Math.Round((fraktion * (decimal)100) - 10);

            decimal addOnPoints = fraktion;

            fraktion = fraktion + oa;


            var result = Translate(classIDs[sct], fraktion, parameters, valueLists);

            result.m_addOnPoints = addOnPoints;

            return result;
        }
    }
}
