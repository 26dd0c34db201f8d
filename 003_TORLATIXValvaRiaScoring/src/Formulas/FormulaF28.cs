/*
 * Builds a combined score for object records whose m_Param1 column lies between 0 and 4 inclusive.
 * That value is translated, and the translated score is kept as m_addOnPoints. The m_Param2 column
 * is then added, and the column name in m_Param3 selects which object-record coefficients add a
 * bonus of 500 plus a scaled mean. Any other input returns a result with score 0.
 */
using System;
using System.Collections.Generic;

using TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.Core;


namespace TORLATIX.ValvaRia.Scoring.Formulas
{
    /// <summary>
    /// Formula following the definition of the dwa (Step 28)
    /// </summary>
    class FormulaF28 : FormulaBase
    {
        internal override ScoreAndGrade Evaluate(List<CatalogValueList> valueLists, int sct, FormulaParameter parameters, RatingRecord record, 
                              decimal addPoints, string[] classIDs, string[] cValues)
        {
            var sAt = (decimal)record.GetDecimalValue(parameters.m_Param1);
            
            if (sAt >= 0 && sAt <= 4)
            {
                if (record as ObjectRecord != null)
                {
                    var orec = record as ObjectRecord;

                    var fail = sAt;

                    var result = Translate(classIDs[sct], fail, parameters, valueLists);
                    // This is captured before m_score is overwritten, so the add-on points hold
                    // the translated value alone.
                    result.m_addOnPoints = result.m_score.ToDecimal(4); 

                    var addVal = (decimal)record.GetDecimalValue(parameters.m_Param2);

                    fail = CoreLib.AddDecimal(result.m_score, addVal);

                    #region Add value
                    //=KONSTANTE(500).TEXT
                    //+D36 (ValuePressureSneaker)
                    switch (parameters.m_Param3)
                    {
                        // An m_Param3 matching none of the three cases leaves the sum without the
                        // 500 and the coefficient term.
                        case "COL_ID_HYD_COUNT":
                            {
                                //+HY_PUMKOE
                                //+HY_HYDKOE = 50 * RUNDEN((HY_PUMKOE + HY_HYDKOE + HY_GWAKOE)/3; 2)
                                var HY_PUMKOE = orec.BasicConditionYearBuiltCoefficient;
                                var HY_HYDKOE = orec.BasicConditionHydraulicCoefficient;
                                var HY_GWAKOE = orec.BasicConditionGroundWater.ToDecimal(4);

                                // A translated 3 plus a column value of 2 gives 5. Coefficients 1,
                                // 2 and 0.5 average 1.1667, which rounds to 1.17, and 50 * 1.17 =
                                // 58.5 ceils to 59, so the score is 564.
                                fail = 500 + fail + (decimal)(Math.Ceiling(50 * Math.Round((HY_PUMKOE + HY_HYDKOE + HY_GWAKOE) / 3, 2)));
                                break;
                            }
                        case "COL_ID_STR_COUNT":
                            {
                                //+ST_tlr_kon
                                //+ST_Bbd_kon = 50 * RUNDEN((ST_tlr_kon + ST_Bbd_kon)/2; 2)
                                var ST_tlr_kon = orec.BasicConditionOverlapCoefficient;
                                var ST_Bbd_kon = orec.BasicConditionSoilType.ToDecimal(4);

                                // Same pattern with two coefficients: 1 and 2 average 1.5, which
                                // adds 75 on top of 500 and the sum.
                                fail = 500 + fail + (decimal)(Math.Ceiling(50 * Math.Round((ST_tlr_kon + ST_Bbd_kon) / 2, 2)));

                                break;
                            }
                        case "COL_ID_OPE_COUNT":
                            {
                                //+OP_HYDKOE
                                //+OP_tlr_kon = 50 * RUNDEN((OP_HYDKOE + OP_tlr_kon)/2; 2)
                                var OP_HYDKOE = (orec.BasicConditionHydraulicCoefficient);
                                var OP_tlr_kon = orec.BasicConditionOverlapCoefficient;

                                fail = 500 + fail + (decimal)(Math.Ceiling(50 * Math.Round((OP_HYDKOE + OP_tlr_kon) / 2, 2)));

                                break;
                            }
                    }
                    #endregion

                    result.m_score = fail;


                    return result;
                }               
            }
            
                // Out-of-range values and non-object records get this zero score without going
                // through Translate or setting m_isValid.
                return new ScoreAndGrade() { m_score = 0};
        }    
    }
}
