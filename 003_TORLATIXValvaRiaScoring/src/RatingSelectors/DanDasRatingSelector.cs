/*
 * Matches every DanDas rule on quantification, so only the base code, part, extension,
 * construction and combination checks filter rules.
 */
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Scoring.RatingClasses;

namespace TORLATIX.ValvaRia.Scoring.RatingSelectors
{
    public class DanDasRatingSelector : DefaultRatingSelector
    {
        public static DanDasRatingSelector Instance { get; } = new DanDasRatingSelector();

        internal override bool IsQuantificationMatch(CatalogRating ratingDefinition, int constructionType, decimal quantification, string usage, int clockPos1, int clockPos2)
        {
            // With merging off, Select returns the first match, and part-specific rules come
            // first.
            return true;
        }
    }
}
