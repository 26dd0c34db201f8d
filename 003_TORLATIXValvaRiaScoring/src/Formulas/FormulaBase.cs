using System;
using System.Collections.Generic;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Scoring.RatingClasses;

namespace TORLATIX.ValvaRia.Scoring.Formulas
{
    internal abstract class FormulaBase
    {
        internal abstract ScoreAndGrade Evaluate(List<CatalogValueList> valueLists, int sct, FormulaParameter parameters, RatingRecord record, decimal addPoints, string[] classIDs, string[] cValues);

        /// <summary>
        /// A static, unsynchronized cache holds one stateless instance per formula code, shared
        /// across all evaluations and threads.
        /// </summary>
        private static Dictionary<string, FormulaBase> _cachedInstances = new Dictionary<string, FormulaBase>();

        /// <summary>
        /// Evaluates a formula definition.
        /// </summary>
        /// <param name="valueLists">The catalog value lists to use to translate
        /// codes.</param>
        /// <param name="scType">Specifies the type of calculation to use.</param>
        /// <param name="parameters">The parameters for calculation.</param>
        /// <param name="record">The media state record to use to calculate with.</param>
        /// <param name="addPoints">The add on points.</param>
        /// <param name="additionalParameters">Additional informations used for certain
        /// calculation methods.</param>
        /// <returns>The calculated score and grade.</returns>
        public static ScoreAndGrade GetResult(List<CatalogValueList> valueLists, ScoreClassType scType, FormulaParameter parameters, RatingRecord record, decimal addPoints, Dictionary<string, object> additionalParameters)
        {
            // Produces an invalid, empty result rather than throwing for records without a
            // classification or formula.
            if (scType == ScoreClassType.Undefined || string.IsNullOrEmpty(parameters.m_Formula))
            {
                return new ScoreAndGrade();
            }

            FormulaBase fb = null;
            if (!_cachedInstances.TryGetValue(parameters.m_Formula, out fb))
            {
                switch (parameters.m_Formula)
                {
                    case "C":
                        fb = new FormulaC();
                        break;

                    case "F00":
                        fb = new FormulaF00();
                        break;

                    case "F01":
                        fb = new FormulaF01();
                        break;

                    case "F02":
                        fb = new FormulaF02();
                        break;

                    case "F03":
                        fb = new FormulaF03();
                        break;

                    case "F04":
                        fb = new FormulaF04();
                        break;

                    case "F05":
                        fb = new FormulaF05();
                        break;

                    case "F06":
                        fb = new FormulaF06();
                        break;

                    case "F07":
                        fb = new FormulaF07();
                        break;

                    case "F15":
                        fb = new FormulaF15();
                        break;

                    case "F16":
                        fb = new FormulaF16();
                        break;

                    case "F18":
                        fb = new FormulaF18();
                        break;

                    case "F19":
                        fb = new FormulaF19();
                        break;

                    case "F20":
                        fb = new FormulaF20();
                        break;

                    case "F21":
                        fb = new FormulaF21();
                        break;

                    case "F24":
                        fb = new FormulaF24();
                        break;

                    case "F26":
                        fb = new FormulaF26();
                        break;

                    case "F28":
                        fb = new FormulaF28();
                        break;

                    case "F32":
                        fb = new FormulaF32();
                        break;

                    case "F33":
                        fb = new FormulaF33();
                        break;

                    case "F34":
                        fb = new FormulaF34();
                        break;

                    case "F41":
                        fb = new FormulaF41();
                        break;

                    case "F44":
                        fb = new FormulaF44();
                        break;

                    case "F45":
                        fb = new FormulaF45();
                        break;

                    case "F51":
                        fb = new FormulaF51();
                        break;

                    case "F53":
                        fb = new FormulaF53();
                        break;

                    case "F54":
                        fb = new FormulaF54();
                        break;

                    case "F55":
                        fb = new FormulaF55();
                        break;
                }

                // Unknown formula codes are not cached and give an invalid result on every call.
                if (fb == null)
                {
                    return new ScoreAndGrade();
                }
                else
                {
                    _cachedInstances.Add(parameters.m_Formula, fb);
                }
            }

            ScoreAndGrade result = fb.Evaluate(valueLists, scType, parameters, record, addPoints, additionalParameters);
            // When the primary formula is invalid, the additional parameters are tried in order
            // and the first valid result wins. Each fallback goes through GetResult, so its own
            // fallbacks are also tried, recursively.
            if (!result.m_isValid)
            {
                if (parameters.AdditionalFormulaParameters?.Length > 0)
                {
                    for(int i = 0; i< parameters.AdditionalFormulaParameters.Length; ++i)
                    {
                        ScoreAndGrade ad = GetResult(valueLists, scType, parameters.AdditionalFormulaParameters[i], record, addPoints, additionalParameters);
                        if (ad.m_isValid)
                        {
                            result = ad;
                            break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Evaluates a formula definition.
        /// </summary>
        /// <param name="valueLists">The catalog value lists to use to translate
        /// codes.</param>
        /// <param name="sct">Specifies the type of calculation to use.</param>
        /// <param name="parameters">The parameters for calculation.</param>
        /// <param name="record">The media state record to use to calculate with.</param>
        /// <param name="addPoints">The add on points.</param>
        /// <param name="additionalParameters">Additional informations used for certain
        /// calculation methods.</param>
        /// <returns>The calculated score and grade.</returns>
        internal virtual ScoreAndGrade Evaluate(List<CatalogValueList> valueLists, int sct, FormulaParameter parameters, RatingRecord record, decimal addPoints, string[] classIDs, string[] cValues, Dictionary<string, object> additionalParameters)
        {
            return Evaluate(valueLists, sct, parameters, record, addPoints, classIDs, cValues);
        }

        /// <summary>
        /// Evaluates a formula definition.
        /// </summary>
        /// <param name="valueLists">The catalog value lists to use to translate
        /// codes.</param>
        /// <param name="scType">Specifies the type of calculation to use.</param>
        /// <param name="parameters">The parameters for calculation.</param>
        /// <param name="record">The media state record to use to calculate with.</param>
        /// <param name="addPoints">The add on points.</param>
        /// <param name="additionalParameters">Additional informations used for certain
        /// calculation methods.</param>
        /// <returns>The calculated score and grade.</returns>
        public ScoreAndGrade Evaluate(List<CatalogValueList> valueLists, ScoreClassType scType, FormulaParameter parameters, RatingRecord record, decimal addPoints, Dictionary<string, object> additionalParameters)
        {
            if (scType == ScoreClassType.Undefined || String.IsNullOrEmpty(parameters.m_Formula))
            {
                return new ScoreAndGrade();
            }

            string[] classIDs;
            string[] values;

            // Two extra separators are appended so that indexes 0 to 2 always exist, even when the
            // class id or value is empty. For example, "A" becomes ["A","",""].
            classIDs = (parameters.m_ClassID + "||").Split('|');
            values = (parameters.m_Value + "||").Split('|');

            if (additionalParameters != null)
            {
                // The enum is shifted down by one to give a zero-based index, which relies on None
                // being 1 below the first real type.
                return Evaluate(valueLists, (int)scType - 1, parameters, record, addPoints, classIDs, values, additionalParameters);
            }
            else
            {
                return Evaluate(valueLists, (int)scType - 1, parameters, record, addPoints, classIDs, values);
            }
        }

        /// <summary>
        /// Translates a classID based value and converts it to the destination
        /// type.
        /// </summary>
        /// <param name="classID">The class to use to translate.</param>
        /// <param name="pResult">The fallback value.</param>
        /// <param name="parameters">The parameters to use during the calculation.</param>
        /// <param name="valueLists">The catalog value lists to use to translate
        /// codes.</param>
        /// <returns>The calculated score or grade. Check the IsValid
        /// property to check if the value can be used.
        /// </returns>
        internal ScoreAndGrade Translate(string classID, decimal pResult, FormulaParameter parameters, List<CatalogValueList> valueLists)
        {
            ScoreAndGrade sag = new ScoreAndGrade();

            // Falls back to the given result but marks it invalid, so the caller or the fallback
            // chain can reject it.
            if (String.IsNullOrEmpty(classID))
            {
                sag[parameters.m_Type] = pResult;
                sag.m_isValid = false;
            }
            else if(CoreLib.IsNumeric(classID))
            {
                // A numeric class id is taken as the literal result and stored as a string in the
                // slot chosen by m_Type ("S" or "G").
                sag[parameters.m_Type] = classID;
                sag.m_isValid = true;
            }
            else
            {
                sag = valueLists.Translate(pResult, classID, false);
                // Valid is forced to true whatever the lookup returned, including a catalog miss.
                sag.m_isValid = true;
            }

            return sag;
        }
    }
}
