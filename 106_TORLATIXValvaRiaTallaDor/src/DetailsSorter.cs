/*
 * Orders TallaDorDetailEntry records by ascending distance, so a sort with this comparer lists the
 * nearest entry first.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.TallaDor
{
    class DetailsSorter : IComparer<TallaDorDetailEntry>
    {
        public int Compare(TallaDorDetailEntry e1, TallaDorDetailEntry e2)
        {
            // Returns 1 when e1 is farther and -1 when it is nearer. Equal distances, or a NaN on
            // either side, return 0.
            if (e1.distance > e2.distance) {
                return 1;
            }
            if (e1.distance < e2.distance) {
                return -1;
            }
            return 0;
        }
    }
}
