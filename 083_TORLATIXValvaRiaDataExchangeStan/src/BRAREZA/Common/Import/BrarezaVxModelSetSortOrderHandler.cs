/*
 * Numbers the sort-order columns of an imported model so that each table gets consecutive values
 * starting at 1. Most tables are numbered in their current enumeration order across the whole
 * collection. Node observations, node parts, sections, section observations and node entries
 * instead restart at 1 for each parent key or type. Node parts and node entries keep their
 * previous relative order. Section observations are reordered by distance, with inspection start
 * codes first and connection or end codes last at the same distance.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Standards;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Import
{
    /// <summary>
    /// Class for VxModelSetSortOrderHandler handling.
    /// </summary>
    public class BrarezaVxModelSetSortOrderHandler : DataExchangeHandler
    {
        private const string CLASS_NAME =
           "TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers.VxModelSetSortOrderHandler";

        #region override properties from base class

        /// <summary>
        /// Gets the status description for the current handler.
        /// </summary>
        /// <value>
        /// The status text.
        /// </value>
        protected override string StatusText
        {
            get
            {
                return Translation.Txt(CLASS_NAME, "VxModelSetSortOrderHandler_StatusText", "Setting order on data");
            }
        }

        #endregion override properties from base class

        public BrarezaVxModelSetSortOrderHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        /// <summary>
        /// Handles the request internal.
        /// </summary>
        /// <param name="context"></param>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // Only the sort-order values of the model taken from the context are rewritten. No
            // rows are added or removed.
            var model = context.GetValvariaModel<ValvariaModelImport>();

            FillSortOrderForAllTables(model);
        }

        /// <summary>The fill sort order for all tables.</summary>
        /// <param name="model">The model.</param>
        protected void FillSortOrderForAllTables(ValvariaModelImport model)
        {
            // Each counter restarts at 1, so the third job gets 3 regardless of the other tables.
            int index = 1;
            foreach (var job in model.Jobs)
            {
                job.JOB_SortOrder = index++;
            }

            index = 1;
            foreach (var location in model.Locations)
            {
                location.LOC_SortOrder = index++;
            }

            index = 1;
            foreach (var node in model.Nodes)
            {
                node.OBJ_SortOrder = index++;
            }

            index = 1;
            foreach (var nodeInspection in model.NodeInspections)
            {
                nodeInspection.INS_SortOrder = index++;
            }

            // Numbering restarts per inspection: two inspections with 3 and 2 observations get 1,
            // 2, 3 and 1, 2.
            foreach (var nodeObsGroup in model.NodeObservations.GroupBy(x => x.OBS_Inspection_FK))
            {
                index = 1;
                foreach (var nodeObservation in nodeObsGroup)
                {
                    nodeObservation.OBS_SortOrder = index++;
                }
            }

            index = 1;
            foreach (var nodeObsMedia in model.NodeObservationMedias)
            {
                nodeObsMedia.OMM_SortOrder = index++;
            }

            index = 1;
            foreach (var notStat in model.NodeStat)
            {
                notStat.STA_SortOrder = index++;
            }

            // Parts are renumbered per node in the order of their existing sort values, which
            // closes gaps: 2, 5, 9 become 1, 2, 3.
            foreach (var nodePartGroup in model.NodeParts.GroupBy(x => x.NOP_Node_FK))
            {
                index = 1;
                foreach (var nodePart in nodePartGroup.OrderBy(x => x.NOP_SortOrder))
                {
                    nodePart.NOP_SortOrder = index++;
                }
            }

            // Sections are numbered separately for each OBJ_Type, so every type starts at 1.
            foreach (var sectGroup in model.Sections.GroupBy(x => x.OBJ_Type))
            {
                index = 1;
                foreach (var section in sectGroup)
                {
                    section.OBJ_SortOrder = index++;
                }
            }

            index = 1;
            foreach (var secInspection in model.SectionInspections)
            {
                secInspection.INS_SortOrder = index++;
            }

            foreach (var secObsGroup in model.SectionObservations.GroupBy(x => x.OBS_Inspection_FK))
            {
                // Stamps 1..n in the current order and discards the returned total. These values
                // become the last sort key below, so observations with the same distance and code
                // class keep their incoming order.
                secObsGroup.Aggregate<SECOBS, int?>(0, (order, item) => item.OBS_SortOrder = ++order);
                index = 1;
                // Example: a start code at 0, another code at 0, a connection at 5 and another
                // code at 5 get the keys MinValue, 0, MaxValue and 0, and end up numbered 1, 2, 4
                // and 3. ToList fixes the order before the sort values used as a key are
                // overwritten.
                foreach (var secObsItem in secObsGroup.OrderBy(x => x.OBS_Distance).ThenBy(i => SortObsIfDistanceSame(i)).ThenBy(i => i.OBS_SortOrder).ToList())
                {
                    secObsItem.OBS_SortOrder = index++;
                }
            }

            index = 1;
            foreach (var secObsMedia in model.SectionMedias)
            {
                secObsMedia.OMM_SortOrder = index++;
            }

            index = 1;
            foreach (var notStat in model.SectionStat)
            {
                notStat.STA_SortOrder = index++;
            }

            index = 1;
            foreach (var technicalAsset in model.TechnicalAssets)
            {
                technicalAsset.TEA_SortOrder = index++;
            }

            index = 1;
            foreach (var nodeBuilding in model.NodeBuildings)
            {
                nodeBuilding.NOB_SortOrder = index++;
            }

            index = 1;
            foreach (var doc in model.Documents)
            {
                doc.DOC_SortOrder = index++;
            }

            // Node entries, like parts, are renumbered per node in order of their previous sort
            // values.
            foreach (var nodeEntryGroup in model.NodeEntries.GroupBy(nodEntry => nodEntry.NOE_Node_FK))
            {
                index = 1;
                foreach (var nodeEntry in nodeEntryGroup.OrderBy(x => x.NOE_SortOrder))
                {
                    nodeEntry.NOE_SortOrder = index++;
                }
            }
        }

        /// <summary>
        /// Algorithm to sort observations at the same distance according to the code type.
        /// </summary>
        /// <param name="observation">The observation for which the new sort value is calculated for.</param>
        /// <returns>The sorted value.</returns>
        private int SortObsIfDistanceSame(SECOBS observation)
        {
            // Observations without code-type flags get the neutral key 0.
            if (observation.OBS_CodeTypeFlags.HasValue)
            {
                CodeTypeFlag codeTypeFlag = (CodeTypeFlag)observation.OBS_CodeTypeFlags.Value;
                // A start code sorts first only at distance 0. Because this test runs first, a
                // value with both the start and end flags set at 0 still sorts first.
                if (codeTypeFlag.HasFlag(CodeTypeFlag.InspectionStartType) && observation.OBS_Distance == 0)
                {
                    return int.MinValue;
                }

                if (codeTypeFlag.HasFlag(CodeTypeFlag.ConnectionType) || codeTypeFlag.HasFlag(CodeTypeFlag.InspectionEndType))
                {
                    return int.MaxValue;
                }
            }

            return 0;
        }
    }
}
