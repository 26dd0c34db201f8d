/*
 * Aggregates one column over the defects of an object record and scores the result through the
 * base class's Translate with an empty class id. The class id at index sct picks the aggregation
 * by its first character and the score class of included defects by its second. Non-object records
 * aggregate nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Scoring.Formulas
{
    /// <summary>
    /// Calculates a score based on the numerator
    /// </summary>
    class FormulaF24 : FormulaBase
    {
        internal override ScoreAndGrade Evaluate(List<CatalogValueList> valueLists, int sct, FormulaParameter parameters, RatingRecord record, 
                                                 decimal addPoints, string[] classIDs, string[] cValues)
        {
            // Class ids shorter than two characters make Substring throw
            // ArgumentOutOfRangeException.
            var sTcat = Scoring.ConvertToInt(classIDs[sct].Substring(0,1), 0);
            var sCls = Scoring.ConvertToInt(classIDs[sct].Substring(1,1), 0);

            if (sCls == (int)ScoreClassType.Operating)
            {
                sCls = (int)ScoreClassType.Hydraulics;
            }

            decimal number;


            number = (decimal)0;


            if (record as ObjectRecord != null)
            {
                var orec = record as ObjectRecord;


                // ScoreClass is tested as a bit set: a defect counts when it shares any bit with
                // the selected class.
                foreach (DefectRecord defect in orec.Defects.Where(dr => ((int)dr.ScoreClass & sCls) != 0))
                {
                    // Category 1 sums, category 2 counts non-zero values, and categories 3 and 5
                    // take the maximum; for values 2, 0 and 5 that gives 7, 2 and 5. Any other
                    // category leaves 0, and because the maximum starts at 0, negative values
                    // never win.
                    switch (sTcat)
                    {
                        case 1:
                            {
                                number += defect[parameters.m_Param1].ToDecimal(4);
                                break;
                            }
                        case 2:
                            {
                                if (defect[parameters.m_Param1].ToDecimal(4) != 0)
                                    number += 1;
                                break;
                            }
                        case 3:
                            {
                                number = Math.Max(number, defect[parameters.m_Param1].ToDecimal(4));
                                break;
                            }
                        case 5:
                            {
                                number = Math.Max(number, defect[parameters.m_Param1].ToDecimal(4));
                                break;
                            }
                    }
                }
            }

            // Category 5 with no matching defect, or with only zero values, scores as 1.
            if (sTcat == 5 && number == (decimal)0)
            {
                number = (decimal)1;
            }

            return Translate("", number, parameters, valueLists);
        }
    }
}
