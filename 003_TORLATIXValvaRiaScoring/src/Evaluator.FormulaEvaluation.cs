/*
 * Computes a score and grade for a rating record from a parsed formula. Evaluate picks a branch by
 * formula code, reads column values from the record, derives a number and usually maps it through
 * a named value list of the profile to a score and grade. The score class type selects one entry
 * from the pipe-separated class IDs and constant values, so one formula parameter carries a
 * setting per score class. When a formula yields no valid rating, its additional formula
 * parameters are tried in order. EvaluateParam lets one formula pull in another named rating
 * parameter by parsing and evaluating it recursively. The TranslateByList overloads and
 * TranslateByListAndCode do the value-list lookups and return a default when nothing matches or an
 * exception is caught.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Scoring.Interfaces;
using TORLATIX.ValvaRia.Scoring.RatingClasses;
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace TORLATIX.ValvaRia.Scoring
{
    public partial class Evaluator : IEvaluator
    {
        /// <summary>
        /// Evaluates one formula parameter against a record for the given score class. addPoints is
        /// only read by F18, which adds it to its first value, and it is passed on unchanged to the
        /// fallback parameters. The returned m_isValid decides whether the fallback loop at the end
        /// runs.
        /// </summary>
        private ScoreAndGrade Evaluate(ScoreClassType scType, FormulaParameter parameters, RatingRecord record, decimal addPoints = 0m)
        {
            ScoreAndGrade rating = new ScoreAndGrade();

            // An Undefined class type or an empty formula skips every branch, so the fresh rating
            // goes straight to the fallback over additional formula parameters below.
            if (scType != ScoreClassType.Undefined && !string.IsNullOrEmpty(parameters.m_Formula))
            {
                // pResult holds the derived number; the lookup delegate below reads it when
                // called, so each branch must set it before calling the delegate.
                decimal pResult = 0;
                decimal val1, val2, diameter;

                // Appending two pipes before splitting yields at least three entries, so indexes 0
                // to 2 exist even when fewer classes are given; for example "A" splits into "A",
                // "" and "". A missing class then reads as an empty string rather than throwing.
                string[] classIDs = (parameters.m_ClassID + "||").Split('|');
                // What is this hack for? Hmm looks like it pads the array to make sure it can be indexed 
                object[] values = (parameters.m_Value + "||").Split('|');

                // Score class types are numbered from 1, so subtracting 1 gives the zero-based
                // index into classIDs and values.
                int classIndex = (int)scType - 1;

                // Shared step for most branches that maps pResult through the class ID of the
                // current class. It captures pResult and rating as variables, so it sees the
                // latest pResult, and when it reassigns rating the rest of the branch works on the
                // new object.
                ScoreByClass delegateActionToSetupRecord = delegate (string classID)
                {
                    // No class ID: the raw result is stored under the parameter's type but the
                    // rating is marked invalid, which lets the additional formula parameters run.
                    if (string.IsNullOrEmpty(classID))
                    {
                        rating[parameters.m_Type] = pResult;
                        rating.m_isValid = false;
                    }
                    else if (CoreLib.IsNumeric(classID))
                    {
                        // A numeric class ID is itself the result: its text is stored as the value
                        // and pResult is ignored.
                        rating[parameters.m_Type] = classID;
                        rating.m_isValid = true;
                    }
                    else
                    {
                        // Otherwise the class ID names a value list; pResult is a decimal, so the
                        // object overload runs with isAlpha false and items are matched through
                        // their operators. The whole rating is replaced.
                        rating = this.TranslateByList(pResult, classID);
                        rating.m_isValid = true;
                    }
                };

                switch (parameters.m_Formula)
                {
                    case "C":
                        {
                            // Constant formula: the value for this class comes from the padded
                            // value list and is stored even when not numeric, but only a numeric
                            // value marks the rating valid.
                            rating[parameters.m_Type] = values[classIndex];

                            if (CoreLib.IsNumeric(values[classIndex]))
                            {
                                rating.m_isValid = true;
                            }
                            break;
                        }
                    case "F00":
                        {
                            // Param1 holds one column name per class separated by pipes and is not
                            // padded, so the length check guards the index. The record's value in
                            // that column is copied as the result and no value list is used.
                            var parameterSplit = parameters.m_Param1.Split(new char[] { '|' });
                            if (parameterSplit.Length > classIndex && parameterSplit[classIndex] != "")
                            {
                                rating[parameters.m_Type] = (record)[parameterSplit[classIndex]];

                                rating.m_isValid = true;
                            }

                            break;
                        }
                    case "F01":
                        {
                            // A parameter type starting with "1" plus a class ID gives a text
                            // lookup of Param1's raw column value; otherwise the branch scores
                            // Param1 minus Param2.
                            if (parameters.m_paramType.StartsWith("1") && !string.IsNullOrEmpty(classIDs[classIndex]))
                            {
                                rating = this.TranslateByList(record[parameters.m_Param1], classIDs[classIndex], true);
                                rating.m_isValid = true;
                            }
                            else
                            {
                                val1 = CoreLib.ToDecimal(record[parameters.m_Param1]);
                                val2 = CoreLib.ToDecimal(record[parameters.m_Param2]);
                                pResult = val1 - val2;

                                delegateActionToSetupRecord(classIDs[classIndex]);
                            }
                            break;
                        }
                    case "F02":
                        {
                            val1 = CoreLib.ToDecimal(record[parameters.m_Param1]);
                            val2 = CoreLib.ToDecimal(record[parameters.m_Param2]);
                            pResult = val1 + val2;

                            delegateActionToSetupRecord(classIDs[classIndex]);
                            break;
                        }
                    case "F03":
                        {
                            // A zero divisor leaves the quotient at 0 instead of throwing
                            // DivideByZeroException.
                            val1 = CoreLib.ToDecimal(record[parameters.m_Param1]);
                            val2 = CoreLib.ToDecimal(record[parameters.m_Param2]);
                            pResult = 0;
                            if (val2 != 0)
                            {
                                pResult = val1 / val2;
                            }
                            delegateActionToSetupRecord(classIDs[classIndex]);
                            break;
                        }
                    case "F04":
                        {
                            val1 = CoreLib.ToDecimal(record[parameters.m_Param1]);
                            val2 = CoreLib.ToDecimal(record[parameters.m_Param2]);
                            pResult = val1 * val2;
                            delegateActionToSetupRecord(classIDs[classIndex]);

                            break;
                        }
                    case "F05":
                        {
                            val1 = CoreLib.ToDecimal(record[parameters.m_Param1]); // Clock Pos
                            val2 = CoreLib.ToDecimal(record[parameters.m_Param2]); // OPP_OBS_SETTING
                            // Defect records coded DB or MB whose Param3 column converts to 1 get
                            // a range of 0; every other record gets the range from the clock
                            // position and the setting in Param2.
                            if (record is DefectRecord defrec
                               && (defrec.Code == "DB" || defrec.Code == "MB")
                               && Scoring.ConvertToInt(record[parameters.m_Param3], 0) == 1)
                            {
                                pResult = 0;
                            }
                            else
                            {
                                pResult = val1.GetClockPositionRange(val2);
                            }

                            delegateActionToSetupRecord(classIDs[classIndex]);
                            break;
                        }
                    case "F06":
                        {
                            // Text lookup: Param1's value, or an empty string when null, goes
                            // through the string overload, and the rating is marked valid whether
                            // or not a key matched.
                            string param1 = record[parameters.m_Param1]?.ToString() ?? "";
                            string param2 = record[parameters.m_Param2]?.ToString();

                            rating = this.TranslateByList(param1, classIDs[classIndex]);
                            rating.m_isValid = true;

                            break;
                        }
                    case "F07":
                        {
                            // A blank Param1 falls back to the COL_ID_DIAMETER column as the
                            // divisor.
                            string diamColName = string.IsNullOrWhiteSpace(parameters.m_Param1) ? "COL_ID_DIAMETER" : parameters.m_Param1;
                            // Under BRAREZA, a Quant1 column given as the diameter is redirected to
                            // the diameter column.
                            if (m_catalog.BaseStandard == "BRAREZA" && diamColName == "COL_ID_QUANT1")
                                diamColName = "COL_ID_DIAMETER";

                            diameter = CoreLib.ToDecimal(record[diamColName]);

                            val2 = CoreLib.ToDecimal(record[parameters.m_Param2]);
                            pResult = 0;
                            // A zero diameter leaves the result at 0.
                            if (diameter != 0)
                            {
                                // This is the value as a percentage of the diameter. Example:
                                // diameter 300 and value 30 give 100*30/300 = 10.
                                pResult = 100 * val2 / diameter;
                            }

                            delegateActionToSetupRecord(classIDs[classIndex]);

                            break;
                        }
                    case "F15":
                        {
                            // F15 and F16 require an ObjectRecord; the cast throws
                            // InvalidCastException for any other record type.
                            ObjectRecord objRecord = (ObjectRecord)record;

                            pResult = CoreLib.ToDecimal(objRecord[parameters.m_Param1]) - CoreLib.ToDecimal(objRecord[parameters.m_Param2]);
                            delegateActionToSetupRecord(classIDs[classIndex]);

                            // Add-on points are summed after the delegate call because that call
                            // may replace rating, which would drop anything set earlier. Params 3
                            // to 6 name rating parameters whose S values are added in turn.
                            rating.m_addOnPoints = CoreLib.AddDecimal(0, EvaluateParam(parameters.m_Param3, record, "S"));
                            rating.m_addOnPoints = CoreLib.AddDecimal(rating.m_addOnPoints, EvaluateParam(parameters.m_Param4, record, "S"));
                            rating.m_addOnPoints = CoreLib.AddDecimal(rating.m_addOnPoints, EvaluateParam(parameters.m_Param5, record, "S"));
                            rating.m_addOnPoints = CoreLib.AddDecimal(rating.m_addOnPoints, EvaluateParam(parameters.m_Param6, record, "S"));
                            // Param7 and Param8 only count when the record's defect density or
                            // defect length flag is set.
                            if (objRecord.BasicConditionDefectDensity)
                            {
                                rating.m_addOnPoints = CoreLib.AddDecimal(rating.m_addOnPoints, EvaluateParam(parameters.m_Param7, record, "S"));
                            }
                            if (objRecord.BasicConditionDefectLength)
                            {
                                rating.m_addOnPoints = CoreLib.AddDecimal(rating.m_addOnPoints, EvaluateParam(parameters.m_Param8, record, "S"));
                            }

                            break;
                        }
                    case "F16":
                        {
                            ObjectRecord objRecord = (ObjectRecord)record;
                            pResult = CoreLib.ToDecimal(objRecord[parameters.m_Param1]) - CoreLib.ToDecimal(objRecord[parameters.m_Param2]);
                            delegateActionToSetupRecord(classIDs[classIndex]);
                            // Unlike F15, the evaluated parameters are added onto the score from
                            // the lookup rather than kept as add-on points, and there is no Param8
                            // term.
                            rating.m_score = CoreLib.AddDecimal(rating.m_score, EvaluateParam(parameters.m_Param3, record, "S"));
                            rating.m_score = CoreLib.AddDecimal(rating.m_score, EvaluateParam(parameters.m_Param4, record, "S"));
                            rating.m_score = CoreLib.AddDecimal(rating.m_score, EvaluateParam(parameters.m_Param5, record, "S"));
                            rating.m_score = CoreLib.AddDecimal(rating.m_score, EvaluateParam(parameters.m_Param6, record, "S"));
                            if (objRecord.BasicConditionDefectDensity)
                            {
                                rating.m_score = CoreLib.AddDecimal(rating.m_score, EvaluateParam(parameters.m_Param7, record, "S"));
                            }
                            break;
                        }
                    case "F32":
                        {
                            // Same quotient rule as F03: a zero divisor gives 0.
                            val1 = CoreLib.ToDecimal(record[parameters.m_Param1]);
                            val2 = CoreLib.ToDecimal(record[parameters.m_Param2]);
                            pResult = 0;

                            if (val2 != 0)
                            {
                                pResult = val1 / val2;
                            }

                            delegateActionToSetupRecord(classIDs[classIndex]);
                            break;
                        }
                    case "F33":
                        {
                            val1 = CoreLib.ToDecimal(record[parameters.m_Param1]);
                            val2 = CoreLib.ToDecimal(record[parameters.m_Param2]);
                            pResult = 0;
                            // Param1 as a percentage of Param2; for example 30 and 120 give 25. A
                            // zero divisor gives 0.
                            if (val2 != 0)
                            {
                                pResult = 100 * val1 / val2;
                            }

                            delegateActionToSetupRecord(classIDs[classIndex]);

                            break;
                        }
                    case "F34":
                        {
                            val1 = CoreLib.ToDecimal(record[parameters.m_Param1]);
                            val2 = CoreLib.ToDecimal(record[parameters.m_Param2]);
                            pResult = val1 * val2;

                            delegateActionToSetupRecord(classIDs[classIndex]);
                            break;
                        }
                    case "F18":
                        {
                            val1 = CoreLib.ToDecimal(record[parameters.m_Param1]);
                            val2 = CoreLib.ToDecimal(record[parameters.m_Param2]);
                            // A first value of 0 or less leaves the rating as created, so the
                            // fallback parameters get their turn.
                            if (val1 > 0)
                            {
                                val1 += addPoints;
                                decimal coef1 = EvaluateParam(parameters.m_Param3, record, "S");
                                decimal coef2 = EvaluateParam(parameters.m_Param4, record, "S");
                                // val5 adds 69 for each whole hundred above the first, after
                                // subtracting 1 and truncating. Example: val1 250, coef1 1 and
                                // coef2 2 give (int)(249/100) = 2, val5 = 69, and pResult = 250 +
                                // 200 + 200 + 69 = 719.
                                decimal val5 = 69 * ((int)((val1 - 1) / 100m) - 1);
                                pResult = val1 + (100 * coef1 * coef2) + 200 + val5;

                                delegateActionToSetupRecord(classIDs[classIndex]);
                                // The score is overwritten with the computed sum after the lookup,
                                // so the lookup only contributes the other fields it set, such as
                                // validity.
                                rating.m_score = pResult;
                            }
                            break;
                        }
                    case "F19":
                        {
                            val1 = CoreLib.ToDecimal(record[parameters.m_Param1]);
                            val2 = CoreLib.ToDecimal(record[parameters.m_Param2]);

                            // Only first values strictly between 0 and 5 are scored; others leave
                            // the rating as created.
                            if (val1 > 0 && val1 < 5)
                            {
                                decimal val3 = 4 - val1;
                                decimal coef1 = EvaluateParam(parameters.m_Param4, record, "S");
                                decimal coef2 = EvaluateParam(parameters.m_Param5, record, "S");
                                // Packs the parts by place value: 4 minus val1 in the
                                // hundred-thousands, coef1 in the ten-thousands, coef2 in the
                                // thousands and val2 below. Example: val1 1, coef1 2, coef2 3 and
                                // val2 45 give 300000 + 20000 + 3000 + 45 = 323045. The parts only
                                // stay apart while coef1 and coef2 are single digits and val2 is
                                // below 1000.
                                pResult = (val3 * 100000) + (coef1 * 10000) + (coef2 * 1000) + val2;

                                delegateActionToSetupRecord(classIDs[classIndex]);
                                rating.m_score = pResult;
                            }
                            break;
                        }
                    case "F20":
                        {
                            val1 = CoreLib.ToDecimal(record[parameters.m_Param1]);
                            val2 = CoreLib.ToDecimal(record[parameters.m_Param2]);
                            pResult = 0;
                            if (val2 != 0)
                            {
                                // Percentage rounded to two places; Math.Round on a decimal rounds
                                // midpoints to even by default. Example: 1 of 3 gives 33.33.
                                pResult = Math.Round(100 * val1 / val2, 2);
                            }

                            delegateActionToSetupRecord(classIDs[classIndex]);
                            break;
                        }
                    case "F21":
                        {
                            val1 = CoreLib.ToDecimal(record[parameters.m_Param1]);
                            val2 = CoreLib.ToDecimal(record[parameters.m_Param2]);

                            // Five times the base-10 logarithm of val1 + 1, rounded to two places
                            // before scaling. Example: val1 99 gives log10(100) = 2 and a result
                            // of 10; val1 0 gives 0.
                            pResult = 5 * (CoreLib.ToDecimal(Math.Round(Math.Log10((double)val1 + 1), 2)));
                            delegateActionToSetupRecord(classIDs[classIndex]);
                            break;
                        }
                    case "F24":
                        {
                            // The class ID carries two digit codes: the first selects the
                            // aggregation, the second the score class. It needs at least two
                            // characters, since Substring(1, 1) throws on a shorter string,
                            // including an empty padding entry.
                            int functionTypeIndex = Scoring.ConvertToInt(classIDs[classIndex].Substring(0, 1), 0);
                            int scoreClassIndex = Scoring.ConvertToInt(classIDs[classIndex].Substring(1, 1), 0);

                            // Class 3 becomes 4 so the value works as a bit mask in the test
                            // below, giving masks 1, 2 and 4.
                            if (scoreClassIndex == 3)
                                scoreClassIndex = 4;

                            foreach (DefectRecord defRec in ((ObjectRecord)record).Defects)
                            {
                                // Only defects whose score class shares a bit with the mask are
                                // aggregated. Example: class ID "23" counts the defects with a
                                // non-zero Param1 value among those whose class has bit 4.
                                if (((int)defRec.ScoreClass & scoreClassIndex) != 0)
                                {
                                    switch (functionTypeIndex)
                                    {
                                        // Codes 1, 2, 3 and 5 sum, count non-zero values, and take
                                        // the maximum; maxima start from 0, so negative values
                                        // never raise the result. Any other code leaves the result
                                        // at 0.
                                        case 1:
                                            pResult += CoreLib.ToDecimal(defRec[parameters.m_Param1]);
                                            break;
                                        case 2:
                                            if (CoreLib.ToDecimal(defRec[parameters.m_Param1]) != 0)
                                            {
                                                pResult++;
                                            }
                                            break;
                                        case 3:
                                            pResult = Math.Max(pResult, CoreLib.ToDecimal(defRec[parameters.m_Param1]));
                                            break;
                                        case 5: // same as 3?
                                            pResult = Math.Max(pResult, CoreLib.ToDecimal(defRec[parameters.m_Param1]));
                                            break;
                                    }
                                }
                            }
                            // Code 5 turns a result of 0, as with no matching defects, into 1.
                            if (functionTypeIndex == 5 && pResult == 0)
                                pResult = 1;
                            // An empty class ID stores the raw aggregate and marks the rating
                            // invalid, so the additional formula parameters are still tried
                            // afterwards.
                            delegateActionToSetupRecord("");
                            break;
                        }
                    case "F26":
                        {
                            val1 = CoreLib.ToDecimal(record[parameters.m_Param1]);
                            val2 = CoreLib.ToDecimal(record[parameters.m_Param2]);
                            decimal val3 = CoreLib.ToDecimal(record[parameters.m_Param3]);
                            pResult = 0;
                            if (val2 != 0 && val3 != 0)
                            {
                                // The ratio is only taken when neither divisor is 0; otherwise it
                                // stays 0 and falls in the lowest band.
                                pResult = val1 / val2 / val3;
                            }

                            // Maps the ratio to points: up to 0.1 gives 0, above 0.5 gives 40, and
                            // in between 100 times the ratio minus 10, rounded. Example: 0.25
                            // gives 15; 0.325 gives 22.5, rounded to even as 22.
                            if (pResult <= 0.1m)
                            {
                                pResult = 0;
                            }
                            else if (pResult > 0.5m)
                            {
                                pResult = 40;
                            }
                            else if (pResult > 0.1m && pResult <= 0.5m)
                            {
                                pResult = Math.Round((pResult * 100) - 10);
                            }

                            // The band points are kept before val2 is added, and assigned as
                            // add-on points after the delegate, so replacing rating does not erase
                            // them. The value looked up is band points plus val2, for example 15 +
                            // 3 = 18.
                            decimal dummy = pResult;

                            pResult += val2;
                            delegateActionToSetupRecord(classIDs[classIndex]);
                            rating.m_addOnPoints = dummy;
                            break;
                        }
                    case "F28":
                        {
                            val1 = CoreLib.ToDecimal(record[parameters.m_Param1]);
                            // Only first values from 0 to 4 are scored; others set the score to 0
                            // and are not marked valid here.
                            if (val1 >= 0 && val1 <= 4)
                            {
                                pResult = val1;
                                // The first value is looked up through the class list, and the
                                // score found is kept as add-on points before Param2's column
                                // value is added to it.
                                delegateActionToSetupRecord(classIDs[classIndex]);
                                rating.m_addOnPoints = CoreLib.ToDecimal(rating.m_score);

                                val2 = CoreLib.ToDecimal(record[parameters.m_Param2]);
                                pResult = CoreLib.AddDecimal(rating.m_score, val2);

                                // Param3 picks a coefficient group; its average, rounded to two
                                // places, times 50 and rounded up, is added together with 500.
                                // Example for COL_ID_HYD_COUNT: coefficients 1, 0.5 and 0 average
                                // 0.5, giving 25, so the result is 525 plus the score and val2.
                                // Any other Param3 leaves the sum unchanged, and only these cases
                                // cast to ObjectRecord.
                                switch (parameters.m_Param3)
                                {
                                    case "COL_ID_HYD_COUNT":
                                        decimal f1 = ((ObjectRecord)record).BasicConditionYearBuiltCoefficient;
                                        decimal f2 = ((ObjectRecord)record).BasicConditionHydraulicCoefficient;
                                        decimal f3 = CoreLib.ToDecimal(((ObjectRecord)record).BasicConditionGroundWater);
                                        pResult = 500 + pResult + Math.Ceiling(50 * Math.Round((f1 + f2 + f3) / 3, 2));
                                        break;
                                    case "COL_ID_STR_COUNT":
                                        f1 = ((ObjectRecord)record).BasicConditionOverlapCoefficient;
                                        f2 = CoreLib.ToDecimal(((ObjectRecord)record).BasicConditionSoilType);
                                        pResult = 500 + pResult + Math.Ceiling(50 * Math.Round((f1 + f2) / 2, 2));
                                        break;
                                    case "COL_ID_OPE_COUNT":
                                        f1 = ((ObjectRecord)record).BasicConditionHydraulicCoefficient;
                                        f2 = ((ObjectRecord)record).BasicConditionOverlapCoefficient;
                                        pResult = 500 + pResult + Math.Ceiling(50 * Math.Round((f1 + f2) / 2, 2));
                                        break;
                                }

                                rating.m_score = pResult;
                            }
                            else
                            {
                                rating.m_score = 0;
                            }
                            break;
                        }
                    case "F41":
                        {
                            val1 = CoreLib.ToDecimal(record[parameters.m_Param1]);
                            // The column value is passed unchanged to the lookup.
                            pResult = val1;
                            delegateActionToSetupRecord(classIDs[classIndex]);
                            break;
                        }
                    case "F44":
                        {
                            string param1Value = record[parameters.m_Param1]?.ToString() ?? "";
                            val1 = CoreLib.ToDecimal(record[parameters.m_Param2]); // Clock Pos
                            val2 = CoreLib.ToDecimal(record[parameters.m_Param3]); // OPP_OBS_SETTING
                            pResult = val1.GetClockPositionRange(val2);

                            // Without a class ID the rating is not marked valid here. A range of 0
                            // is looked up under the key "SP", any other range under its text,
                            // both matched case-insensitively.
                            if (!string.IsNullOrEmpty(classIDs[classIndex]))
                            {
                                if (pResult == 0)
                                {
                                    rating = this.TranslateByList("SP", classIDs[classIndex], true);
                                }
                                else
                                {
                                    rating = this.TranslateByList(pResult.ToString(), classIDs[classIndex], true);
                                }
                                rating.m_isValid = true;
                            }

                            break;
                        }
                    case "F45":
                        {
                            string param1Value = record[parameters.m_Param1]?.ToString() ?? "";
                            string param2Value = record[parameters.m_Param2]?.ToString() ?? "";

                            // A numeric class ID becomes the integer result and both columns are
                            // ignored; a text class ID is matched against Param2's value when it
                            // is non-empty, else against Param1's. An empty class ID is not marked
                            // valid here.
                            if (CoreLib.IsNumeric(classIDs[classIndex]))
                            {
                                rating[parameters.m_Type] = Scoring.ConvertToInt(classIDs[classIndex], 0);
                                rating.m_isValid = true;
                            }
                            else if (!string.IsNullOrEmpty(classIDs[classIndex]))
                            {
                                if (!string.IsNullOrEmpty(param2Value))
                                {
                                    rating = TranslateByList(param2Value, classIDs[classIndex], true);
                                }
                                else
                                {
                                    rating = TranslateByList(param1Value, classIDs[classIndex], true);
                                }
                                rating.m_isValid = true;
                            }
                            break;
                        }
                    case "F51":
                        {
                            if (!string.IsNullOrEmpty(classIDs[classIndex]))
                            {
                                // The final key joins Param2's value and a sub-score with a dot,
                                // for example 3 and 2 give "3.2", matched as text.
                                val1 = CoreLib.ToDecimal(record[parameters.m_Param2]);
                                val2 = 0;
                                if (!string.IsNullOrEmpty(parameters.m_Param5))
                                {
                                    // Param5, when it splits into at least two pipe-separated
                                    // parts, names a column and a class ID; that column's value
                                    // goes through the delegate and its score, as an integer,
                                    // becomes the sub-score. Otherwise the sub-score stays 0, and
                                    // the delegate's rating is replaced by the final lookup either
                                    // way.
                                    string[] subParameters = parameters.m_Param5.Split(new char[] { '|' });
                                    if (subParameters.Length > 1)
                                    {
                                        pResult = CoreLib.ToDecimal(record[subParameters[0]]);
                                        delegateActionToSetupRecord(subParameters[1]);
                                        val2 = Scoring.ConvertToInt(rating.m_score, 0);
                                    }
                                }
                                rating = this.TranslateByList(val1.ToString() + "." + val2.ToString(), classIDs[classIndex], true);
                                rating.m_isValid = true;
                            }
                            else
                                rating.m_isValid = false;
                            break;
                        }
                    case "F53":
                    case "F54":
                    case "F55":
                        {
                            if (!string.IsNullOrEmpty(classIDs[classIndex]))
                            {
                                // F53 to F55 share the span COL_ID_CLK2 minus COL_ID_CLK1, clamped
                                // to 0 to 6. Example: 3 and 11 give 8, clamped to 6; 10 and 2 give
                                // -8, clamped to 0.
                                val1 = CoreLib.ToDecimal(record["COL_ID_CLK1"]);
                                val2 = CoreLib.ToDecimal(record["COL_ID_CLK2"]);
                                pResult = val2 - val1;
                                if (pResult > 6)
                                {
                                    pResult = 6;
                                }
                                if (pResult < 0)
                                {
                                    pResult = 0;
                                }
                                // F53 keys on Param1's numeric value and the span, F54 on the span
                                // alone, F55 on Param1's raw text and the span; all three match
                                // keys as text, case-insensitively.
                                if (parameters.m_Formula == "F53")
                                {
                                    val1 = CoreLib.ToDecimal(record[parameters.m_Param1]);
                                    rating = this.TranslateByList(val1.ToString() + "." + pResult.ToString(), classIDs[classIndex], true);
                                }
                                else if (parameters.m_Formula == "F54")
                                {
                                    rating = this.TranslateByList(pResult, classIDs[classIndex], true);
                                }
                                else
                                {
                                    string param1Value = record[parameters.m_Param1]?.ToString() ?? "";
                                    rating = this.TranslateByList(param1Value + "." + pResult.ToString(), classIDs[classIndex], true);
                                }
                                rating.m_isValid = true;
                            }
                            else
                                rating.m_isValid = false;
                            break;
                        }
                }
            }

            // When no branch produced a valid rating, each additional formula parameter is
            // evaluated in order with the same class, record and addPoints, which recurses through
            // their own additional parameters. The first valid result wins; if none is valid, this
            // formula's rating is returned as it is.
            if (!rating.m_isValid && parameters.AdditionalFormulaParameters != null && parameters.AdditionalFormulaParameters.Length > 0)
            {
                for (int j = 0; j < parameters.AdditionalFormulaParameters.Length; j++)
                {
                    var newRating = Evaluate(scType, parameters.AdditionalFormulaParameters[j], record, addPoints);
                    if (newRating.m_isValid)
                    {
                        rating = newRating;

                        break;
                    }
                }
            }

            return rating;
        }


        /// <summary>
        /// Evaluates a named rating parameter to a number, letting formulas such as F15, F16, F18
        /// and F19 pull in other parameters. Returns 0 when no entry in m_ratParams has that name.
        /// </summary>
        private decimal EvaluateParam(string parameter, RatingRecord record, string targetType)
        {
            // Array.Find returns the first entry with a matching name, so later entries with the
            // same name are ignored.
            var localParameter = Array.Find(m_ratParams, r1 => r1.Parameter == parameter);

            if (localParameter != null)
            {
                // The stored formula text is parsed into a new parameter built for the target
                // type, evaluated for the Default class with no added points, and the value under
                // the target type is converted to a decimal.
                FormulaParameter fr2 = new FormulaParameter(targetType);
                Parse(localParameter.Formula, fr2);

                ScoreAndGrade rating = Evaluate(ScoreClassType.Default, fr2, record, 0);
                return CoreLib.ToDecimal(rating[targetType]);
            }

            return 0;
        }

        /// <summary>
        /// Looks up quant in the value list named classID and returns the ScoreH and GradeH of the
        /// first matching item. isAlpha compares text case-insensitively, with null taken as empty;
        /// otherwise CoreLib.EvaluateDecimal tests quant against the item's key with its operator.
        /// No list, no match or a caught exception returns the rating built with nulls.
        /// </summary>
        private ScoreAndGrade TranslateByList(object quant, string classID, bool isAlpha = false)
        {
            ScoreAndGrade rating = new ScoreAndGrade(null, null);

            // With no class ID, numeric mode uses quant itself as score and grade, and text mode
            // sets both to 0.
            if (string.IsNullOrEmpty(classID))
            {
                if (isAlpha)
                    rating.m_score = rating.m_grade = 0;
                else
                    rating.m_score = rating.m_grade = CoreLib.ToDecimal(quant);
            }
            else
            {
                try
                {
                    var valList = m_profile.ValueLists.FirstOrDefault(x => x.Name == classID);
                    if (valList != null)
                    {
                        // Items are tried in OrdinalIndex order and the first match returns, so
                        // the order decides between overlapping ranges.
                        foreach (var item in valList.Items.OrderBy(x => x.OrdinalIndex))
                        {
                            if (item != null)
                            {
                                if (isAlpha)
                                {
                                    if ((quant?.ToString() ?? "").Equals(item.Key ?? "", StringComparison.OrdinalIgnoreCase))
                                    {
                                        rating.m_score = item.ScoreH;
                                        rating.m_grade = item.GradeH;
                                        return rating;
                                    }
                                }
                                else
                                {
                                    if (CoreLib.EvaluateDecimal(quant, item.Key, item.Operator))
                                    {
                                        rating.m_score = item.ScoreH;
                                        rating.m_grade = item.GradeH;
                                        return rating;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    //already default
                }
            }

            return rating;
        }

        /// <summary>
        /// Called by F06 with a string quant; unlike the object overload it has no empty class ID
        /// branch and compares non-numeric keys case-sensitively. No match or a caught exception
        /// returns the rating built with nulls.
        /// </summary>
        private ScoreAndGrade TranslateByList(string quant, string classID)
        {
            ScoreAndGrade rating = new ScoreAndGrade(null, null);

            // Whether quant is numeric is checked once and decides the comparison for every item.
            bool isNumQuant = CoreLib.IsNumeric(quant);

            try
            {
                var valList = m_profile.ValueLists.FirstOrDefault(x => x.Name == classID);
                if (valList != null)
                {
                    foreach (var item in valList.Items.OrderBy(x => x.OrdinalIndex))
                    {
                        if (item != null)
                        {
                            if (isNumQuant)
                            {
                                // If quant is a number I would rather rely on equality here then the  operator in the catalog classes:
                                // Why? Because this code path is only used in the case of Quants like Sewer or Clock Position both of which should not use a defined operator
                                if (CoreLib.EvaluateDecimal(quant, item.Key, "="))
                                {
                                    rating.m_score = item.ScoreH;
                                    rating.m_grade = item.GradeH;
                                    return rating;
                                }
                            }
                            else
                            {
                                if (quant == item.Key)
                                {
                                    rating.m_score = item.ScoreH;
                                    rating.m_grade = item.GradeH;
                                    return rating;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                //already default
            }

            return rating;
        }

        /// <summary>
        /// Returns the InternalKey of the first matching item in Id order, or null if none matches
        /// or an exception occurs. An empty listID takes the first item whose condition matches.
        /// </summary>
        private string TranslateByListAndCode(object quant, string classID, string listID)
        {
            try
            {
                var valList = m_profile.ValueLists.FirstOrDefault(x => x.Name == classID);
                if (valList != null)
                {
                    // Gets the value list associated with the given term
                    foreach (var item in valList.Items.OrderBy(r => r.Id).ToArray())
                    {
                        if (item != null)
                        {
                            // Without a list ID only the value is tested, and an item with an
                            // empty key matches any quant. Items here are ordered by Id, not by
                            // OrdinalIndex.
                            if (string.IsNullOrEmpty(listID))
                            {
                                if (string.IsNullOrEmpty(item.Key) || CoreLib.EvaluateDecimal(quant, item.Key, item.Operator))
                                    return item.InternalKey;
                            }
                            else
                            {
                                // Fluff up the list id template to a regex which can then be used to match codes and values alike
                                string regex;

                                if (String.IsNullOrEmpty(item.Id))
                                {
                                    regex = ".*?";
                                }
                                else
                                {
                                    // Each digit in the item Id becomes a lazy wildcard and the
                                    // pattern is unanchored, so it can match anywhere in listID;
                                    // other characters of the Id act as regex syntax. Example: Id
                                    // "AB12" gives "AB.*?.*?", which matches "xab9" ignoring case,
                                    // and an empty Id matches every listID.
                                    regex = Regex.Replace(item.Id, "[0-9]", ".*?");
                                }

                                //  Code is matched here
                                if (Regex.IsMatch(listID, regex, RegexOptions.IgnoreCase))
                                {
                                    if (string.IsNullOrEmpty(item.Key)) // If nothing is defined you should get the hit here
                                    {
                                        return item.InternalKey;
                                    }
                                    // otherwise something was defined inside of the list. Here we account for that
                                    // Value is matched here
                                    else if (CoreLib.EvaluateDecimal(quant, item.Key, item.Operator))
                                    {

                                        // Return internal key which is separated by pipes supporting multiple codes per search
                                        return item.InternalKey;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                //already default
            }

            return null;
        }

        /// <summary>
        /// Private event, so only code inside Evaluator can subscribe to or raise it.
        /// </summary>
        private event Evaluator_DefectCalculated m_defCalculated;
    }
}
