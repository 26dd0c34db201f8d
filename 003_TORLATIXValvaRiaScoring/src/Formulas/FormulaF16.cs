/*
 * The basic Evaluate translates the difference of the m_Param1 and m_Param2 columns. The overload
 * with additionalParameters adds the caller's TD, TL, TW and OG results directly onto m_score,
 * plus BAs for object records with the density flag set. Unlike FormulaF15, it changes the score
 * itself rather than m_addOnPoints and has no length term.
 */
using System;
using System.Collections.Generic;

using TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.Core;


namespace TORLATIX.ValvaRia.Scoring.Formulas
{
    /// <summary>
    /// Formula F16 for DWA-M149-2-2013
    /// </summary>
    class FormulaF16 : FormulaBase
    {
        /// <summary>
        /// Keys 3 to 6 must exist in additionalParameters on every call of the overload, since a
        /// missing key makes the Dictionary indexer throw; key 7 is read only when the density flag
        /// is set.
        /// </summary>
        internal const string PARAM_RESULT_PARAM3 = "RESULT_PARAM3"; // TD
        internal const string PARAM_RESULT_PARAM4 = "RESULT_PARAM4"; // TL
        internal const string PARAM_RESULT_PARAM5 = "RESULT_PARAM5"; // TW
        internal const string PARAM_RESULT_PARAM6 = "RESULT_PARAM6"; // OG
        internal const string PARAM_RESULT_PARAM7 = "RESULT_PARAM7"; // BAs

        internal override ScoreAndGrade Evaluate(List<CatalogValueList> valueLists, int sct, FormulaParameter parameters, RatingRecord record, 
                              decimal addPoints, string[] classIDs, string[] cValues)
        {
            var s3 = (decimal)record.GetDecimalValue(parameters.m_Param1);
            var s5 = (decimal)record.GetDecimalValue(parameters.m_Param2);
            decimal z;

            z = s3 - s5;

            return Translate(classIDs[sct], z, parameters, valueLists);
        }

        internal override ScoreAndGrade Evaluate(List<CatalogValueList> valueLists, int sct, FormulaParameter parameters, RatingRecord record,
                              decimal addPoints, string[] classIDs, string[] cValues, Dictionary<string, object> additionalParameters)
        {
            var sAg = Evaluate(valueLists, sct, parameters, record, addPoints, classIDs, cValues);

            // Step 26 adding results of other formulas to ScoreAndGrade

            sAg.m_score = CoreLib.AddDecimal(sAg.m_score, Convert.ToDecimal(additionalParameters[PARAM_RESULT_PARAM3]));     //  +TD
            // These additions happen after Translate, so nothing else Translate derived from the
            // difference is recomputed; a translated 10 plus TD 2, TL 1, TW 0 and OG 3 ends as 16.
            sAg.m_score = CoreLib.AddDecimal(sAg.m_score, Convert.ToDecimal(additionalParameters[PARAM_RESULT_PARAM4]));     //  +TL
            sAg.m_score = CoreLib.AddDecimal(sAg.m_score, Convert.ToDecimal(additionalParameters[PARAM_RESULT_PARAM5]));     //  +TW
            sAg.m_score = CoreLib.AddDecimal(sAg.m_score, Convert.ToDecimal(additionalParameters[PARAM_RESULT_PARAM6]));     //  +OG

            

            if (record as ObjectRecord != null)
            {
                var orec = record as ObjectRecord;

                // Kanalzustand Defektdichte
                if (orec.BasicConditionDefectDensity)
                {
                    sAg.m_score = CoreLib.AddDecimal(sAg.m_score, Convert.ToDecimal(additionalParameters[PARAM_RESULT_PARAM7]));     //  +BAs
                }
            }

            return sAg;
        }
    }
}
