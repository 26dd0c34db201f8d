/*
 * Copies one record column into the result and picks the column by class position: m_Param1 is a
 * pipe-separated list of column names, and entry sct is the one read.
 */
using System;
using System.Collections.Generic;

using TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.ValvaRia.Catalog;

namespace TORLATIX.ValvaRia.Scoring.Formulas
{
    /// <summary>
    /// Calculates a score based on column values
    /// </summary>
    class FormulaF00 : FormulaBase
    {
        internal override ScoreAndGrade Evaluate(List<CatalogValueList> valueLists, int sct, FormulaParameter parameters, 
                                                 RatingRecord record, decimal addPoints, string[] classIDs, string[] cValues)
        {
            var result = new ScoreAndGrade();
          
            var parameter = parameters.m_Param1.Split('|');

            // A missing or empty entry returns an empty result that is not flagged valid; for
            // "A||C", sct 1 gives nothing and sct 2 reads column C.
            if (parameter.Length > sct && parameter[sct] != "")
            {
                result[parameters.m_Type] = record[parameter[sct]];
                result.m_isValid = true;
            }

            return result;
        }
    }
}
