/*
 * Decides, for English-type catalogs, whether a rating rule matches the defect's construction type
 * and quantification, and merges multiple matches into one rating. It applies the same tests as
 * the Australia selector but has no LIST usage test. This override records no closest match, so
 * Select returns null when nothing matches.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Scoring.RatingClasses;

namespace TORLATIX.ValvaRia.Scoring.RatingSelectors
{
    public class EnglishRatingSelector : DefaultRatingSelector
    {
        /// <summary>
        /// Merged ratings join the Grade and Score of all matches with '^'.
        /// </summary>
        internal override bool DoMergeMultipleMatchingRatings { get; set; } = true;

        public static EnglishRatingSelector Instance { get; } = new EnglishRatingSelector();

        internal override bool IsQuantificationMatch(CatalogRating ratingDefinition, int constructionType, decimal quantification, string usage, int clockPos1, int clockPos2)
        {
            // If both construction types are set, they must be equal and the quantifications must
            // be equal too (or both zero); a different type falls through to false.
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
                // The rule's Operator applies only above 0.1; lower quantifications without a
                // construction pair match any rule.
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
