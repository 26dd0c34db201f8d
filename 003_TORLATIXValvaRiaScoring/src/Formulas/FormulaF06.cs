/*
 * Translates the text of the m_Param1 record column with ScoringExtensions.Translate against the
 * value lists for the class at index sct, and always marks the outcome valid.
 */
using System.Collections.Generic;

using TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.ValvaRia.Catalog;

namespace TORLATIX.ValvaRia.Scoring.Formulas
{
    class FormulaF06 : FormulaBase
    {
        internal override ScoreAndGrade Evaluate(List<CatalogValueList> valueLists, int sct, FormulaParameter parameters, RatingRecord record,
                              decimal addPoints, string[] classIDs, string[] cValues)
        {
            // A null column value is passed on as an empty string.
            var q = record[parameters.m_Param1]?.ToString() ?? "";

            ScoreAndGrade sAg = ScoringExtensions.Translate(valueLists, q, classIDs[sct], true);
            
            sAg.m_isValid = true;

            return sAg;
        }
    }
}
