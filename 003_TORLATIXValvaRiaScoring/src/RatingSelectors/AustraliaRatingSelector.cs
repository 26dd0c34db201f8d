/*
 * Decides, for Australia-type catalogs, whether a rating rule matches the defect's construction
 * type, usage and quantification. When several rules match, it merges them into one rating.
 * DefaultRatingSelector.GetRatingSelector returns this selector when the AustraliaType flag is set
 * and none of the PACP, Medellin or DanDas flags are. Select calls it only for rules whose
 * Quantification holds no material/usage combination. This override never records a closest match,
 * so Select returns null when no rule matches.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Scoring.RatingClasses;
using System;

namespace TORLATIX.ValvaRia.Scoring.RatingSelectors
{
    public class AustraliaRatingSelector : DefaultRatingSelector
    {
        /// <summary>
        /// With merging on, two or more matches become one rating whose Grade and Score join the
        /// matches' values with '^'.
        /// </summary>
        internal override bool DoMergeMultipleMatchingRatings { get; set; } = true;

        public static AustraliaRatingSelector Instance { get; } = new AustraliaRatingSelector();

        internal override bool IsQuantificationMatch(CatalogRating ratingDefinition, int constructionType, decimal quantification, string usage, int clockPos1, int clockPos2)
        {
            // A LIST rule with a usage is only a substring test of the usage against the rule's
            // Quantification text.
            if (ratingDefinition.Operator?.ToUpper() == "LIST" && !string.IsNullOrEmpty(usage))
            {
                return ratingDefinition.Quantification.Contains(usage);
            }
            // When both sides give a construction type, a different type fails, and an equal one
            // also needs an equal quantification. For example, type 2 against rule 2, with both
            // quantifications 0, matches.
            if (constructionType > 0 && ratingDefinition.Construction > 0)
            {
                if (CoreLib.EvaluateDecimal(constructionType, ratingDefinition.Construction, "="))
                {

                    if (quantification == 0 && CoreLib.ToDecimal(ratingDefinition.Quantification) == 0)
                    {
                        return true;
                    }
                    else if (CoreLib.EvaluateDecimal(quantification, ratingDefinition.Quantification, "="))
                    {
                        return true;
                    }
                }

            }
            else if (quantification > 0.1m)
            {
                // Above 0.1 the rule's own Operator decides; at 0.1 or less, without a
                // construction pair, every rule matches.
                if (CoreLib.EvaluateDecimal(quantification, ratingDefinition.Quantification, ratingDefinition.Operator))
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
            return false;
        }
    }
}
