/*
 * Derives a total from the m_Param1 column, addPoints and the caller's HC and WC values,
 * translates it and stores the raw total as m_score. The basic overload returns an empty result
 * and is the fallback when the dictionary lacks HC or WC.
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
    class FormulaF18 : FormulaBase
    {
        internal const string PARAM_HC = "HC";
        internal const string PARAM_WC = "WC";

        internal override ScoreAndGrade Evaluate(List<CatalogValueList> valueLists, int sct, FormulaParameter parameters, RatingRecord record, 
                              decimal addPoints, string[] classIDs, string[] cValues)
        {
            return new ScoreAndGrade();
        }

        internal override ScoreAndGrade Evaluate(List<CatalogValueList> valueLists, int sct, FormulaParameter parameters, RatingRecord record,
                              decimal addPoints, string[] classIDs, string[] cValues, Dictionary<string, object> additionalParameters)
        {
            
            if (additionalParameters?.ContainsKey(PARAM_HC) == false ||
                additionalParameters?.ContainsKey(PARAM_WC) == false)
            {
                return Evaluate(valueLists, sct, parameters, record, addPoints, classIDs, cValues);
            }

            var helpTotal = (decimal)record.GetDecimalValue(parameters.m_Param1);


            // Non-positive column values return an empty result before addPoints is added, so
            // addPoints cannot lift a zero total.
            if (helpTotal <= 0)
            {
                return new ScoreAndGrade();
            }

            helpTotal += addPoints;

            var hc = Convert.ToDecimal(additionalParameters[PARAM_HC]);
            var wc = Convert.ToDecimal(additionalParameters[PARAM_WC]);

            // The int cast truncates: a total of 250 gives (int)2.49 = 2, so 69 * 1 = 69, while
            // totals from 1 to 100 give -69.
            var calc1 = 69 * ((int)((helpTotal - 1) / 100) - 1);
            var calc2 = helpTotal + (100 * hc * wc) + 200 + calc1;

            var result = Translate(classIDs[sct], calc2, parameters, valueLists);
            // With HC 1 and WC 2, that total becomes 250 + 200 + 200 + 69 = 719, and m_score is
            // overwritten with this raw value after Translate.
            result.m_score = calc2;

            return result;
        }
    }
}
