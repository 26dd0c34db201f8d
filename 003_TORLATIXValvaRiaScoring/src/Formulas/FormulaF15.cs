/*
 * Builds a defect score in two stages. The basic Evaluate subtracts the m_Param2 column from the
 * m_Param1 column and translates the difference. The overload with additionalParameters runs that
 * first and then fills m_addOnPoints from results the caller passes under the RESULT_PARAM keys.
 * Keys 3 to 6 are always summed; keys 7 and 8 are summed only for object records whose density or
 * length flag is set. The translated score itself is left unchanged.
 */
using System;
using System.Collections.Generic;

using TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.Core;

/// DWA-M149-3-2013: F15() Defektbewertung-Stz
/// DWA-M149-3-2020: F15() Defektbewertung-Stz
namespace TORLATIX.ValvaRia.Scoring.Formulas
{
    class FormulaF15 : FormulaBase
    {
        /// <summary>
        /// These keys must be present when read, because the Dictionary indexer throws
        /// KeyNotFoundException for a missing key. Keys 3 to 6 are needed on every call of the
        /// overload, and keys 7 and 8 whenever the matching ObjectRecord flag is true.
        /// </summary>
        internal const string PARAM_RESULT_PARAM3 = "RESULT_PARAM3"; // TD
        internal const string PARAM_RESULT_PARAM4 = "RESULT_PARAM4"; // TL
        internal const string PARAM_RESULT_PARAM5 = "RESULT_PARAM5"; // TW
        internal const string PARAM_RESULT_PARAM6 = "RESULT_PARAM6"; // OG
        internal const string PARAM_RESULT_PARAM7 = "RESULT_PARAM7"; // BAs
        internal const string PARAM_RESULT_PARAM8 = "RESULT_PARAM8"; // BBs



        internal override ScoreAndGrade Evaluate(List<CatalogValueList> valueLists, int sct, FormulaParameter parameters, RatingRecord record, 
                              decimal addPoints, string[] classIDs, string[] cValues)
        {
            decimal s3 = (decimal)record.GetDecimalValue(parameters.m_Param1);
            decimal s5 = (decimal)record.GetDecimalValue(parameters.m_Param2);
            decimal z;

            // For 12 and 5, the translated value is 7.
            z = s3 - s5;

            return Translate(classIDs[sct], z, parameters, valueLists);
        }

        internal override ScoreAndGrade Evaluate(List<CatalogValueList> valueLists, int sct, FormulaParameter parameters, RatingRecord record,
                              decimal addPoints, string[] classIDs, string[] cValues, Dictionary<string, object> additionalParameters)
        {
            var sAg = Evaluate(valueLists, sct, parameters, record, addPoints, classIDs, cValues);

            // The sum starts from 0, so it replaces whatever m_addOnPoints Translate set; TD 2, TL
            // 1.5, TW 0 and OG 3 give 6.5.
            sAg.m_addOnPoints = CoreLib.AddDecimal(0, Convert.ToDecimal(additionalParameters[PARAM_RESULT_PARAM3]));                  //  +TD
            sAg.m_addOnPoints = CoreLib.AddDecimal(sAg.m_addOnPoints, Convert.ToDecimal(additionalParameters[PARAM_RESULT_PARAM4]));  //  +TL
            sAg.m_addOnPoints = CoreLib.AddDecimal(sAg.m_addOnPoints, Convert.ToDecimal(additionalParameters[PARAM_RESULT_PARAM5]));  //  +TW
            sAg.m_addOnPoints = CoreLib.AddDecimal(sAg.m_addOnPoints, Convert.ToDecimal(additionalParameters[PARAM_RESULT_PARAM6]));  //  +OG


            // Defect records and other non-object records get only those four add-ons.
            if (record as ObjectRecord != null)
            {
                var orec = record as ObjectRecord;

                // Kanalzustand Defektdichte
                if (orec.BasicConditionDefectDensity)
                {
                    sAg.m_addOnPoints = CoreLib.AddDecimal(sAg.m_addOnPoints, Convert.ToDecimal(additionalParameters[PARAM_RESULT_PARAM7]));     //  +BAs
                }

                // Kanalzustand Kanallänge
                if (orec.BasicConditionDefectLength)
                {
                    sAg.m_addOnPoints = CoreLib.AddDecimal(sAg.m_addOnPoints, Convert.ToDecimal(additionalParameters[PARAM_RESULT_PARAM8]));     //  +BBs
                }
            }

            return sAg;
        }
    }
}
