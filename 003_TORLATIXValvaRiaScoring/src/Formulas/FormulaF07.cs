/*
 * Expresses the m_Param2 column as a percentage of a diameter column and scores it through the
 * base class's Translate.
 */
using System.Collections.Generic;

using TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.ValvaRia.Catalog;

namespace TORLATIX.ValvaRia.Scoring.Formulas
{
    /// <summary>
    /// Calculate "Querschnittsverlust"
    /// </summary>
    class FormulaF07 : FormulaBase
    {
        internal override ScoreAndGrade Evaluate(List<CatalogValueList> valueLists, int sct, FormulaParameter parameters, RatingRecord record, 
                              decimal addPoints, string[] classIDs, string[] cValues)
        {
            // A blank m_Param1 selects the column "COL_ID_DIAMETER"; any other value names the
            // diameter column.
            string columnDiameter = string.IsNullOrWhiteSpace(parameters.m_Param1) ? "COL_ID_DIAMETER" : parameters.m_Param1;
            var diameter = record.GetDecimalValue(columnDiameter);
            var q = record.GetDecimalValue(parameters.m_Param2);

            // For 15 and a diameter of 300 the value is 5; a zero diameter gives 0.
            var quotient = diameter == 0 ? 0 : 100 * q / diameter;

            return Translate(classIDs[sct], quotient, parameters, valueLists);
        }
    }
}
