/*
 * Numbers the sort-order fields of an imported model's records in place, as one step in a chain of
 * data-exchange handlers. HandleRequestInternal takes the import model from the context and hands
 * it to FillSortOrderForAllTables. Most collections are numbered 1, 2, 3… in the order they are
 * enumerated. Inspections and node parts are first ordered by their existing value, which keeps
 * their relative order and closes any gaps. Observations restart at 1 for each inspection.
 * Sections and nodes share one counter that fills only unset values, above the highest existing
 * one.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import
{
    public class IsyBauXmlVxModelSetSortOrderHandler :
        DataExchangeHandler
    {
        /// <summary>
        /// The successor is passed unchanged to the base handler.
        /// </summary>
        public IsyBauXmlVxModelSetSortOrderHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        /// <summary>
        /// Fetches the import model from the context and overwrites its sort orders; no other model
        /// data is changed here.
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            var model = context.GetValvariaModel<ValvariaModelImport>();

            FillSortOrderForAllTables(model);
        }

        protected void FillSortOrderForAllTables(ValvariaModelImport model)
        {
            // Shared by sections and nodes, so their new sort orders never overlap.
            int defaultCounter;

            #region SortOrder

            int sortOrderCounter = 1;

            foreach (var job in model.Jobs)
            {
                job.JOB_SortOrder = sortOrderCounter++;
            }

            sortOrderCounter = 1;
            foreach (var location in model.Locations)
            {
                location.LOC_SortOrder = sortOrderCounter++;
            }

            sortOrderCounter = 1;
            // OrderBy is stable, so ties keep their input order. For example, existing values 5,
            // 2, 9 become 2, 1, 3.
            foreach (var hydraulicEvaluation in model.NodeInspections.OrderBy(x => x.INS_SortOrder))
            {
                hydraulicEvaluation.INS_SortOrder = sortOrderCounter++;
            }

            // The counter restarts for each inspection key, so each inspection's observations run
            // from 1. They stay in their enumeration order and are not sorted.
            foreach (var hydraulicEvaluationObservations in model.NodeObservations.GroupBy(x => x.OBS_Inspection_FK))
            {
                sortOrderCounter = 1;
                foreach (var observation in hydraulicEvaluationObservations)
                {
                    observation.OBS_SortOrder = sortOrderCounter++;
                }
            }

            sortOrderCounter = 1;
            foreach (var media in model.NodeObservationMedias)
            {
                media.OMM_SortOrder = sortOrderCounter++;
            }

            sortOrderCounter = 1;
            foreach (var nodeStat in model.NodeStat)
            {
                nodeStat.STA_SortOrder = sortOrderCounter++;
            }

            // Within each node, parts keep their previous relative order but are renumbered from 1
            // with no gaps.
            foreach (var nodeParts in model.NodeParts.GroupBy(x => x.NOP_Node_FK))
            {
                sortOrderCounter = 1;
                foreach (var observationPart in nodeParts.OrderBy(x => x.NOP_SortOrder))
                {
                    observationPart.NOP_SortOrder = sortOrderCounter++;
                }
            }

            // Nullable Max ignores unset values; ?? 0 applies only when every pipe (or every
            // manhole) is unset or there are none. The new numbering starts one above the highest
            // existing value: existing max 7 gives the first new one 8. Max throws if Sections or
            // Nodes is a query over an empty source.
            defaultCounter = Math.Max(model.Sections.Max(x => x.OBJ_SortOrder) ?? 0, model.Nodes.Max(x => x.OBJ_SortOrder) ?? 0) + 1;

            // Sections with a sort order keep it. Unset sections are numbered by key before any
            // node. With an existing max of 7, two unset sections and one unset node, the sections
            // get 8 and 9 and the node gets 10.
            foreach (var section in model.Sections.Where(x => !x.OBJ_SortOrder.HasValue).OrderBy(x => x.OBJ_Key))
            {
                section.OBJ_SortOrder = defaultCounter++;
            }
            
            foreach (var node in model.Nodes.Where(x => !x.OBJ_SortOrder.HasValue).OrderBy(x => x.OBJ_Key))
            {
                node.OBJ_SortOrder = defaultCounter++;
            }

            sortOrderCounter = 1;
            foreach (var sectionInspections in model.SectionInspections.OrderBy(x => x.INS_SortOrder))
            {
                sectionInspections.INS_SortOrder = sortOrderCounter++;
            }

            foreach (var sectionObservations in model.SectionObservations.GroupBy(x => x.OBS_Inspection_FK))
            {
                sortOrderCounter = 1;
                // Within each inspection, observations are numbered by distance along the section.
                // Equal distances keep their input order.
                foreach (var sectionObservation in sectionObservations.OrderBy(x => x.OBS_Distance))
                {
                    sectionObservation.OBS_SortOrder = sortOrderCounter++;
                }
            }

            sortOrderCounter = 1;
            // One counter runs across all section media, so it does not restart per observation.
            foreach (var media in model.SectionMedias)
            {
                media.OMM_SortOrder = sortOrderCounter++;
            }

            sortOrderCounter = 1;
            foreach (var sectionStat in model.SectionStat)
            {
                sectionStat.STA_SortOrder = sortOrderCounter++;
            }

            sortOrderCounter = 1;
            foreach (var techAsset in model.TechnicalAssets)
            {
                techAsset.TEA_SortOrder = sortOrderCounter++;
            }

            sortOrderCounter = 1;
            foreach (var obj in model.NodeBuildings)
            {
                obj.NOB_SortOrder = sortOrderCounter++;
            }

            sortOrderCounter = 1;
            foreach (var obj in model.Documents)
            {
                obj.DOC_SortOrder = sortOrderCounter++;
            }
            #endregion
        }
    }
}
