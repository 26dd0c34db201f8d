/*
 * Scores the numeric m_Param1 column unchanged through the base class's Translate for the class at
 * index sct.
 */
using System.Collections.Generic;

using TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.ValvaRia.Catalog;

namespace TORLATIX.ValvaRia.Scoring.Formulas
{
    /// <summary>
    /// Calculates a score based on other scores
    /// </summary>
    class FormulaF41 : FormulaBase
    {
        internal override ScoreAndGrade Evaluate(List<CatalogValueList> valueLists, int sct, FormulaParameter parameters, 
                                                 RatingRecord record, decimal addPoints, string[] classIDs, string[] cValues)
        {
            var param1 = (decimal)record.GetDecimalValue(parameters.m_Param1);
                       
            // A column value of 3.5 reaches Translate as 3.5, with no arithmetic applied.
            return Translate(classIDs[sct], param1, parameters, valueLists);
        }    
    }
}
