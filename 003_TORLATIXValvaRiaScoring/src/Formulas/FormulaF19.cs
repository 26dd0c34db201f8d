/*
 * Packs several inputs into one ranking number, in decreasing decimal positions: the m_Param1
 * column inverted as 4 minus its value, the caller's CC and LP, and the m_Param2 column. The
 * number is translated and also stored raw as m_score. The basic overload returns an empty result
 * and is the fallback when CC or LP is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.ValvaRia.Catalog;

namespace TORLATIX.ValvaRia.Scoring.Formulas
{
    /// <summary>
    /// Calculates the total score from project timeline score
    /// </summary>
    class FormulaF19 : FormulaBase
    {
        internal const string PARAM_CC = "CC";
        internal const string PARAM_LP = "LP";

        internal override ScoreAndGrade Evaluate(List<CatalogValueList> valueLists, int sct, FormulaParameter parameters, RatingRecord record, 
                              decimal addPoints, string[] classIDs, string[] cValues)
        {
            return new ScoreAndGrade();
        }

        internal override ScoreAndGrade Evaluate(List<CatalogValueList> valueLists, int sct, FormulaParameter parameters, RatingRecord record,
                              decimal addPoints, string[] classIDs, string[] cValues, Dictionary<string, object> additionalParameters)
        {

            if (additionalParameters?.ContainsKey(PARAM_CC) == false ||
                additionalParameters?.ContainsKey(PARAM_LP) == false)
            {
                return Evaluate(valueLists, sct, parameters, record, addPoints, classIDs, cValues);
            }

            var aqzKo = (decimal)record.GetDecimalValue(parameters.m_Param1);

            // Only values strictly between 0 and 5 proceed, so 4 gives an inverted value of 0 and
            // a fraction such as 4.5 gives -0.5.
            if (aqzKo <= 0 || aqzKo >= 5)
            {
                return new ScoreAndGrade();
            }

            var lqz = (decimal)record.GetDecimalValue(parameters.m_Param2);

            var aqzZu = 4 - aqzKo;
            var cc = Convert.ToDecimal(additionalParameters[PARAM_CC]);
            var lp = Convert.ToDecimal(additionalParameters[PARAM_LP]);

            // With m_Param1 1, CC 2, LP 3 and m_Param2 45, the result is 300000 + 20000 + 3000 +
            // 45 = 323045. The positions stay separate only while CC and LP are single digits and
            // m_Param2 is below 1000.
            var calc = aqzZu * 100000 + cc * 10000 + lp * 1000 + lqz;

            var result = Translate(classIDs[sct], calc, parameters, valueLists);
            result.m_score = calc;

            return result;
        }
    }
}
