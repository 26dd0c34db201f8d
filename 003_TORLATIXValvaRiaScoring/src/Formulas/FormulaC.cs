/*
 * Passes a per-class value straight through: the string at index sct of cValues becomes the result
 * value under the key parameters.m_Type, with no record data or translation involved.
 */
using System.Collections.Generic;

using TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Scoring.Formulas
{
    /// <summary>
    /// Formula:
    /// Constrain
    /// </summary>
    class FormulaC : FormulaBase
    {
        internal override ScoreAndGrade Evaluate(List<CatalogValueList> valueLists, int sct, FormulaParameter parameters, RatingRecord record, 
                              decimal addPoints, string[] classIDs, string[] cValues)
        {
            var result = new ScoreAndGrade();

            result[parameters.m_Type] = cValues[sct];
                        
            // Only a numeric string sets m_isValid; any other string is still stored, but the flag
            // stays as a new ScoreAndGrade leaves it.
            if (CoreLib.IsNumeric(cValues[sct]))
                result.m_isValid = true;
            
            return result;
        }
    }
}
