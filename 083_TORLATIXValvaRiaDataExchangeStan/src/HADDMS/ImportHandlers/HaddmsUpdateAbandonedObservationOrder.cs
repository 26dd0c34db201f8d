/*
 * Reorders the section observations that share a distance with an abandoned observation, one
 * inspection at a time. Observations are grouped by inspection. In each group the distinct
 * distances of abandoned observations are walked from nearest to farthest. At each distance, all
 * observations there go to ReorderObservations, which shifts sort orders to move BLOS and the
 * abandoned observation to one end of the group. Only OBS_SortOrder is changed; no observation is
 * added or removed.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Data.EF;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.ImportHandlers
{
    public class HaddmsUpdateAbandonedObservationOrder : DataExchangeHandler
    {
        /// <summary>
        /// Set from the context in HandleRequestInternal and read by the reorder methods, so it
        /// must be set before they run.
        /// </summary>
        private ValvariaModelImport _vxModel;
        public HaddmsUpdateAbandonedObservationOrder(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            _vxModel = context.GetValvariaModel<ValvariaModelImport>();
            ReorderAbandonedObservations();
        }

        private void ReorderAbandonedObservations()
        {
            // The dictionary only yields one list per inspection key; the keys are dropped.
            var inspectionObservations = _vxModel.SectionObservations
                .GroupBy(x => x.OBS_Inspection_FK)
                .ToDictionary(x => x.Key, x => x.ToList())
                .Values;
            foreach (var observations in inspectionObservations)
            {
                ReorderInspectionAbandonedObservations(observations);
            }
        }

        private void ReorderInspectionAbandonedObservations(List<SECOBS> observations)
        {
            List<SECOBS> abandonedObserations = observations
                .Where(x => HaddmsHelper.IsAbandoned(x))
                .OrderBy(x => x.OBS_Distance)
                .ToList();
            if (abandonedObserations.Count == 0)
                return;
            decimal lastDistance = -1;
            bool forward = true;
            foreach (var observation in abandonedObserations)
            {
                if (!observation.OBS_Distance.HasValue)
                    continue;
                // The list is sorted by distance, so equal distances are adjacent and each
                // distance is handled once; observations without a distance are skipped.
                if (lastDistance == observation.OBS_Distance)
                    continue;
                lastDistance = observation.OBS_Distance.Value;
                // Only the nearest distance runs forward, with the group in ascending sort order;
                // every later distance runs backward, with the group in descending order.
                if (forward)
                {
                    // ToList runs the filter at once, while lastDistance still holds this
                    // distance; the group holds every observation at it, not only abandoned ones.
                    ReorderObservations(observations.Where(x => x.OBS_Distance == lastDistance).OrderBy(x => x.OBS_SortOrder).ToList(), forward);
                    forward = false;
                }
                else
                {
                    ReorderObservations(observations.Where(x => x.OBS_Distance == lastDistance).OrderByDescending(x => x.OBS_SortOrder).ToList(), forward);
                }
            }
        }

        private void ReorderObservations(List<SECOBS> observations, bool forward)
        {
            // A group of one has nothing to move. If a group has several BLOS or abandoned
            // observations, the loop keeps the index of the last of each.
            if (observations.Count == 1)
                return;
            int blosIndex = -1;
            int abandonedIndex = -1;
            SECOBS blos = null;
            SECOBS abandonedObservation = null;
            for (int i = 0; i < observations.Count; i++)
            {
                var observation = observations[i];
                if (observation.OBS_OpCode == "BLOS")
                {
                    blosIndex = i;
                }
                else if (HaddmsHelper.IsAbandoned(observation))
                {
                    abandonedIndex = i;
                }
            }

            // In forward groups, moving an item to the end makes the items after it step down by
            // 1; in backward (descending) groups they step up by 1.
            int direction = forward ? -1 : 1;

            if (blosIndex >= 0)
                blos = observations[blosIndex];
            if (abandonedIndex >= 0)
                abandonedObservation = observations[abandonedIndex];

            // BLOS takes the last item's sort order and the items after it shift one place.
            // Example, forward, BLOS 1, X 2, A 3: BLOS becomes 3, X 1 and A 2.
            if (blosIndex >= 0 && blosIndex < observations.Count - 1)
            {
                blos.OBS_SortOrder = observations.Last().OBS_SortOrder;
                for (int i = blosIndex + 1; i < observations.Count; i++)
                {
                    var observation = observations[i];
                    observation.OBS_SortOrder = observation.OBS_SortOrder + direction;
                }
            }
            if (abandonedIndex < 0)
                return;
            if (blosIndex >= 0)
            {
                // The value is read after the BLOS move, so the abandoned observation lands just
                // before BLOS. Example, forward, A 1, X 2, BLOS 3: A takes 2 and X drops to 1,
                // giving X, A, BLOS.
                abandonedObservation.OBS_SortOrder = observations.Last(x => x != blos).OBS_SortOrder;
                for (int i = abandonedIndex; i < observations.Count; i++)
                {
                    var observation = observations[i];
                    if (observation != blos && observation != abandonedObservation)
                        observation.OBS_SortOrder = observation.OBS_SortOrder + direction;
                }
            }
            else
            {
                // Without BLOS, the abandoned observation alone moves to the end, as BLOS does
                // above.
                if (abandonedIndex >= 0 && abandonedIndex < observations.Count - 1)
                {
                    abandonedObservation.OBS_SortOrder = observations.Last().OBS_SortOrder;
                    for (int i = abandonedIndex + 1; i < observations.Count; i++)
                    {
                        var observation = observations[i];
                        observation.OBS_SortOrder = observation.OBS_SortOrder + direction;
                    }
                }
            }
        }
    }

}
