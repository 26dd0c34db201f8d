/*
 * Decides whether a catalog rating definition fits a defect, checking construction first, then a
 * positive quantification, then usage.
 */
using System;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Scoring.RatingClasses;


namespace TORLATIX.ValvaRia.Scoring.RatingSelectors
{
    public class PACPRatingSelector : DefaultRatingSelector
    {
        /// <summary>
        /// One shared instance is created when the type initialises and is exposed through
        /// Instance.
        /// </summary>
        private static PACPRatingSelector _selector = new PACPRatingSelector();
        public static PACPRatingSelector Instance => _selector;

        internal override bool IsQuantificationMatch(CatalogRating ratingDefinition, int constructionType, decimal quantification, string usage, int clockPos1, int clockPos2)
        {
            // When both the defect and the definition carry a positive construction type, the
            // definition matches without any further checks.
            if (constructionType > 0 && ratingDefinition.Construction > 0)
                return true;

            if (quantification > 0)
            {
                // A positive quantification is compared with the definition's value using the
                // definition's operator; a failed comparison falls through to return false.
                if (Core.CoreLib.EvaluateDecimal(quantification, ratingDefinition.Quantification, ratingDefinition.Operator))
                    return true;
            }
            else
            {
                if (!string.IsNullOrEmpty(usage))
                {
                    // A usage only limits the match under a LIST operator, compared
                    // case-insensitively, with null treated as empty.
                    if ((ratingDefinition.Operator??"").ToUpper()== "LIST")
                    {
                        if (ratingDefinition.Quantification.Contains(usage))
                            return true;
                        return false;
                    }
                }
                // Without a quantification, any non-LIST definition, or an empty usage, counts as
                // a match.
                return true;
            }
            return false;
        }

    }
}
