using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.Reporting.Base.ReportHelpers.Clustering
{
    /// <summary>
    /// Groups ranges by the given comparer, such as overlap.
    /// </summary>
    static class ClusteringExtensions
    {
        /// <summary>
        /// Returns the collection of collections where every innner collections are ranges with overlapping elements
        /// Overlapping ranges will be group together, non overlapping ranges will be sorted out in separate collections
        /// </summary>
        /// <typeparam name="T">Object implementing IRange interface</typeparam>
        /// <param name="rangeList">List of IRange objects</param>
        /// <param name="equalityComparer">The comparer to use when comparing two IRange objects for overlapping</param>
        /// <returns>Collection of collection of overlapping IRange objects</returns>
        public static IEnumerable<IEnumerable<T>> ClusterOverlappingRanges<T>(this IEnumerable<T> rangeList, System.Collections.Generic.IEqualityComparer<T> equalityComparer)
            where T : IRange
        {
            // Ranges are taken in start order, so each one is checked against groups built from
            // ranges that start earlier.
            var toProcessRangesQueue = new Queue<T>(rangeList.OrderBy(l => l.Start));

            List<List<T>> groupedOverlappingRanges = new List<List<T>>();
            while (toProcessRangesQueue.Count > 0)
            {
                var element = toProcessRangesQueue.Dequeue();

                bool foundGroup = false;
                // A range joins the first group holding any matching member; two groups that a
                // later range would link are never merged.
                foreach (var group in groupedOverlappingRanges)
                {
                    if (group.Any(el => equalityComparer.Equals(el, element)))
                    {
                        group.Add(element);
                        foundGroup = true;
                        break;
                    }
                }
                // A range matching no group starts a new one, so empty input gives no groups.
                if (!foundGroup)
                {
                    groupedOverlappingRanges.Add(new List<T> { element });
                }
            }

            return groupedOverlappingRanges;
        }
    }
}
