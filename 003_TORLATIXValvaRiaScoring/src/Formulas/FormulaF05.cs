/*
 * Scores the clock position range that ScoringExtensions.GetClockPositionRange computes from the
 * m_Param1 and m_Param2 columns. Defect records with code DB or MB whose m_Param3 column converts
 * to 1 skip that step and are translated as 0.
 */
using System.Collections.Generic;

using TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.ValvaRia.Catalog;

namespace TORLATIX.ValvaRia.Scoring.Formulas
{
    /// <summary>
    /// Calculates a score based on another score and the clock position range
    /// </summary>
    class FormulaF05 : FormulaBase
    {
        internal override ScoreAndGrade Evaluate(List<CatalogValueList> valueLists, int sct, FormulaParameter parameters, RatingRecord record, 
                              decimal addPoints, string[] classIDs, string[] cValues)
        {
            // Both columns are read before the special case, even when that case returns without
            // using them.
            var q = (decimal)record.GetDecimalValue(parameters.m_Param1);
            var s = (decimal)record.GetDecimalValue(parameters.m_Param2);

            if (record as DefectRecord != null)
            {
                var drec = record as DefectRecord;

                if (drec.Code == "DB" || drec.Code == "MB")
                {
                    // Other codes, other record types and any other value of this column all fall
                    // through to the clock range.
                    if (Scoring.ConvertToInt(record[parameters.m_Param3], 0) == 1)
                    {
                        return Translate(classIDs[sct], 0, parameters, valueLists);
                    }
                }
            }

            decimal clockRange = ScoringExtensions.GetClockPositionRange(q, s);
            

            return Translate(classIDs[sct], clockRange, parameters, valueLists);
        }
    }
}
