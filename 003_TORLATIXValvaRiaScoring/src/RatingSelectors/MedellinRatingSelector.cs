/*
 * Rates Medellin-type catalog rules by the defect's clock positions instead of its quantification.
 * A table keyed by start position 1 to 12, with 13 columns for spans 0 to 12, yields one of three
 * colors. A rule matches only when its Quantification string is one tied to that color. This
 * override records no closest match, so Select returns null when nothing matches, and with merging
 * off the first match wins.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Scoring.RatingClasses;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.Scoring.RatingSelectors
{
    public class MedellinRatingSelector : DefaultRatingSelector
    {
        /// <summary>
        /// Color codes stored in the table cells and compared against in IsQuantificationMatch.
        /// </summary>
        private const int GREEN = 1;
        private const int YELLOW = 2;
        private const int RED = 3;
        
        public static MedellinRatingSelector Instance { get; } = new MedellinRatingSelector();

        /// <summary>
        /// Filled once by the private constructor, so the single Instance owns the only table.
        /// </summary>
        private Dictionary<int, int[]> _matrix = new Dictionary<int, int[]>();
        private MedellinRatingSelector()
        {

            _matrix.Add(1, new int[] { YELLOW, YELLOW, YELLOW, YELLOW, RED, RED, RED, RED, RED, RED, RED, RED, RED });
            _matrix.Add(2, new int[] { YELLOW, YELLOW, YELLOW, RED, RED, RED, RED, RED, RED, RED, RED, RED, RED });
            _matrix.Add(3, new int[] { YELLOW, YELLOW, RED, RED, RED, RED, RED, RED, RED, RED, RED, RED, RED });
            _matrix.Add(4, new int[] { RED, RED, RED, RED, RED, RED, RED, RED, RED, RED, RED, RED, RED });
            _matrix.Add(5, new int[] { RED, RED, RED, RED, RED, RED, RED, RED, RED, RED, RED, RED, RED });
            _matrix.Add(6, new int[] { RED, RED, RED, RED, RED, RED, RED, RED, RED, RED, RED, RED, RED });
            _matrix.Add(7, new int[] { RED, RED, RED, RED, RED, RED, RED, RED, RED, RED, RED, RED, RED });
            _matrix.Add(8, new int[] { RED, YELLOW, YELLOW, YELLOW, YELLOW, YELLOW, YELLOW, YELLOW, YELLOW, RED, RED, RED, RED });
            _matrix.Add(9, new int[] { YELLOW, YELLOW, YELLOW, YELLOW, YELLOW, YELLOW, YELLOW, YELLOW, RED, RED, RED, RED, RED });
            _matrix.Add(10, new int[] { YELLOW, YELLOW, YELLOW, YELLOW, YELLOW, YELLOW, YELLOW, RED, RED, RED, RED, RED, RED });
            _matrix.Add(11, new int[] { YELLOW, GREEN, GREEN, YELLOW, YELLOW, YELLOW, RED, RED, RED, RED, RED, RED, RED });
            _matrix.Add(12, new int[] { GREEN, GREEN, YELLOW, YELLOW, YELLOW, RED, RED, RED, RED, RED, RED, RED, RED });
        }

        /// <summary>
        /// The construction type, quantification and usage are ignored here.
        /// </summary>
        internal override bool IsQuantificationMatch(CatalogRating ratingDefinition, int constructionType, decimal quantification, string usage, int clockPos1, int clockPos2)
        {
            // A start position outside 1 to 12 skips the clock test and matches every rule.
            if (clockPos1 <= 0 || clockPos1 >= 13) { return true; }
            // A missing end position (0 or less) gives a span of 0.
            var clockRange = clockPos2 > 0 ? clockPos2 - clockPos1 : 0;

            if (clockRange < 0)
            {
                // Spans that wrap past 12 are made positive. For example, start 10 and end 2 gives
                // -8 + 12 = 4, and row 10 column 4 is YELLOW.
                clockRange += 12;
            }
            else if (clockRange == 0 && clockPos2 == 12)
            {
                // Start and end both at 12 count as a full span of 12, not 0.
                clockRange = 12;
            }

            if (_matrix.TryGetValue(clockPos1, out int[] rowValues))
            {
                // The span is the column index, 0 to 12.
                int columnValue = rowValues[clockRange];
                if (ratingDefinition.Quantification == "11-01" && columnValue == GREEN) { return true; }
                // These two Quantification strings both belong to YELLOW, so the traced case above
                // matches either of them.
                if (ratingDefinition.Quantification == "01-04" || ratingDefinition.Quantification == "08-11")
                {
                    if (columnValue == YELLOW) { return true; }
                }
                if (ratingDefinition.Quantification == "04-08" && columnValue == RED) { return true; }
            }
            // Any other Quantification string, or a color that does not fit the rule, fails.
            return false;
        }
    }
}
