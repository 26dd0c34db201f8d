/*
 * Lazily splits a sequence into chunks of a given size, with the last chunk holding any remainder.
 */
using System.Collections.Generic;
using System.Linq;

namespace Web.CommonModels.Extensions
{
    public static class SplitListExtension
    {
        public static IEnumerable<IEnumerable<T>> SplitList<T>(this IEnumerable<T> source, int size)
        {
            // size must be at least 1; zero makes the modulo below throw on the first item.
            var partition = new List<T>(size);

            int count = 0;

            foreach (var item in source)
            {
                partition.Add(item);
                count++;

                if (count % size == 0)
                {
                    // A copy is yielded because partition is cleared and reused for the next
                    // chunk.
                    yield return partition.ToList();
                    partition.Clear();
                    count = 0;
                }
            }

            if (count != 0)
            {
                // The final short chunk is the list itself, since it is no longer reused. Five
                // items with size 2 give 2, 2, 1.
                yield return partition;
            }
        }
    }
}
