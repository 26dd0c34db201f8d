/*
 * Renumbers observation sort orders so the list follows distance, and handles combined inspections
 * by splitting them at a flagged observation. UpdateSortOrder builds the sequence with Sort or
 * SortOppositeDirection, moves start and end markers with EnsureStartEndAtRightPlace, and then
 * writes the sort orders 1 to n.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Observations
{
    public static class ObservationOrderHelpers
    {
        public static void UpdateSortOrder(this IEnumerable<IObservation> observations, IObjectInspection inspection)
        {
            if (observations.FirstOrDefault() == null)
            {
                return;
            }

            // The split point is the non-deleted observation with code-type bit 1 set that has the
            // smallest distance. Inspections that are not combined, and combined ones without such
            // an observation, are sorted as a single run.
            var startActionPoint = observations.OrderBy(x => x.V_OBS_Distance).FirstOrDefault(item => !item.OBS_Deleted.HasValue && CoreLib.BitMaskTest(CoreLib.DataField(item.OBS_CodeTypeFlags), 1L));

            List<IObservation> sorted;
            if (!inspection.V_INS_Combined || startActionPoint == null)
            {
                sorted = Sort(observations);
            }
            else
            {
                var directionRowModels = new List<IObservation>();
                var oppositeRowModels = new List<IObservation>();
                // Observations before the split point go into the first group and those beyond it
                // into the second. Ties and missing distances fall back to sort order, which keeps
                // the split point itself in the first group; anything still undecided goes to the
                // second.
                foreach (var observation in observations)
                {
                    if (observation.V_OBS_Distance < startActionPoint.V_OBS_Distance && observation.V_OBS_Distance.HasValue && startActionPoint.V_OBS_Distance.HasValue)
                    {
                        directionRowModels.Add(observation);
                    }
                    else if (observation.V_OBS_Distance > startActionPoint.V_OBS_Distance && observation.V_OBS_Distance.HasValue && startActionPoint.V_OBS_Distance.HasValue)
                    {
                        oppositeRowModels.Add(observation);
                    }
                    else if (observation.OBS_SortOrder <= startActionPoint.OBS_SortOrder && observation.OBS_SortOrder.HasValue && startActionPoint.OBS_SortOrder.HasValue)
                    {
                        directionRowModels.Add(observation);
                    }
                    else
                    {
                        oppositeRowModels.Add(observation);
                    }
                }

                sorted = Sort(directionRowModels);
                sorted.AddRange(SortOppositeDirection(oppositeRowModels));
            }

            EnsureStartEndAtRightPlace(sorted);

            // Only observations whose number changes receive the shared timestamp, so an unchanged
            // order leaves all timestamps as they were.
            var order = 1;
            var timestamp = DateTime.Now;
            sorted.ForEach(obs =>
            {
                if (obs.OBS_SortOrder != order)
                {
                    obs.OBS_SortOrder = order;
                    obs.OBS_TimeStamp = timestamp;
                }
                order++;
            });
        }

        /// <summary>
        /// Moves the first observation with flag bit 2 to the front when its distance does not
        /// exceed its predecessor's. It then moves the next observation with bit 4 or bit 1 to the
        /// back when its distance is at least the last one's. With no bit-2 observation, the end
        /// search starts at index 0.
        /// </summary>
        public static void EnsureStartEndAtRightPlace(List<IObservation> sorted)
        {
            if (sorted.Count > 1)
            {
                var start = sorted.FindIndex(o => CoreLib.BitMaskTest(o.OBS_CodeTypeFlags, 2L));
                if (start > 0 && sorted[start].OBS_Distance <= sorted[start - 1].OBS_Distance)
                {
                    sorted.Insert(0, sorted[start]);
                    // Inserting at the front shifts the original entry up by one, so it is removed
                    // at start + 1.
                    sorted.RemoveAt(start + 1);
                }

                var end = sorted.FindIndex(start + 1, o => CoreLib.BitMaskTest(o.OBS_CodeTypeFlags, 4L) || CoreLib.BitMaskTest(o.OBS_CodeTypeFlags, 1L));
                if (end > 0 && end < sorted.Count - 1 && sorted[end].OBS_Distance >= sorted[sorted.Count - 1].OBS_Distance)
                {
                    sorted.Add(sorted[end]);
                    sorted.RemoveAt(end);
                }
            }
        }

        /// <summary>
        /// Orders by ascending distance with missing distances first, then by the time counter as
        /// text with blanks treated as 00:00:00, then by timestamp, then by the previous sort
        /// order.
        /// </summary>
        public static List<IObservation> Sort(IEnumerable<IObservation> observations)
        {
            return observations
                .OrderBy(obs => obs.V_OBS_Distance)
                .ThenBy(obs => string.IsNullOrWhiteSpace(obs.OBS_TimeCtr) ? "00:00:00" : obs.OBS_TimeCtr)
                .ThenBy(obs => obs.OBS_TimeStamp)
                .ThenBy(obs => obs.OBS_SortOrder)
                .ToList();
        }

        /// <summary>
        /// Distances keep the same ascending order as Sort, but observations at an equal distance
        /// put the latest time counter and timestamp first.
        /// </summary>
        private static List<IObservation> SortOppositeDirection(IEnumerable<IObservation> observations)
        {
            return observations
                .OrderBy(obs => obs.V_OBS_Distance)
                .ThenByDescending(obs => string.IsNullOrWhiteSpace(obs.OBS_TimeCtr) ? "00:00:00" : obs.OBS_TimeCtr)
                .ThenByDescending(obs => obs.OBS_TimeStamp)
                .ThenBy(obs => obs.OBS_SortOrder)
                .ToList();
        }
    }
}
