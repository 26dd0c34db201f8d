/*
 * Numbers the SortOrder field of each collection in an imported Valvaria model, as one step in a
 * DataExchangeHandler chain. Most tables get a single running count from 1 in their current
 * enumeration order. Observations, node parts, sections and node entries instead restart at 1
 * within each group of their parent or type. Section observations are also reordered by distance,
 * with certain code types moved first or last when distances are equal. Only sort order fields
 * change; no record is added, removed or moved within its collection.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Standards;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers
{
    public class VxModelSetSortOrderHandler : DataExchangeHandler
    {
        /// <summary>
        /// Used only as the scope for the StatusText translation lookup. It differs from this
        /// class's own namespace, and changing it changes which translation is found.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers.VxModelSetSortOrderHandler";

        protected override string StatusText
        {
            get { return Translation.Txt(CLASS_NAME, "VxModelSetSortOrderHandler_StatusText", "Setting order on data"); }
        }
        public VxModelSetSortOrderHandler(DataExchangeHandler successor) : base(successor) { }
#pragma warning disable RCS1163
        /// <summary>
        /// Takes the model from the context as ValvariaModelImport and numbers all of its tables in
        /// one pass.
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
#pragma warning restore RCS1163
        {
            var model = context.GetValvariaModel<ValvariaModelImport>();
            FillSortOrderForAllTables(model);
        }

        protected void FillSortOrderForAllTables(ValvariaModelImport model)
        {
            // The same counter is reused throughout, and each block resets it to 1 before it
            // starts counting.
            var index = 1;
            //jobs
            foreach (var job in model.Jobs)
            {
                job.JOB_SortOrder = index++;
            }
            //locations
            index = 1;
            foreach (var location in model.Locations)
            {
                location.LOC_SortOrder = index++;
            }
            //nodes
            index = 1;
            foreach (var node in model.Nodes)
            {
                node.OBJ_SortOrder = index++;
            }
            //node inspections
            index = 1;
            foreach (var inspection in model.NodeInspections)
            {
                inspection.INS_SortOrder = index++;
            }
            //node observations
            foreach (var observations in model.NodeObservations.GroupBy(x => x.OBS_Inspection_FK))
            {
                // Numbering restarts for each inspection, so the observations of every inspection
                // start at 1. GroupBy keeps the order in which the observations appear in
                // NodeObservations.
                index = 1;
                foreach (var observation in observations)
                {
                    observation.OBS_SortOrder = index++;
                }
            }
            //node observation medias
            index = 1;
            // Node observation media are numbered across the whole model, not per observation.
            // Section media below are numbered the same way.
            foreach (var media in model.NodeObservationMedias)
            {
                media.OMM_SortOrder = index++;
            }
            //node state
            index = 1;
            foreach (var state in model.NodeStat)
            {
                state.STA_SortOrder = index++;
            }
            //node parts
            foreach (var parts in model.NodeParts.GroupBy(x => x.NOP_Node_FK))
            {
                index = 1;
                // Parts are sorted by their current sort order before renumbering, so gaps close
                // up. For example, the existing values 5, 2 and 9 become 2, 1 and 3.
                foreach (var part in parts.OrderBy(x => x.NOP_SortOrder))
                {
                    part.NOP_SortOrder = index++;
                }
            }
            //sections
            foreach (var sections in model.Sections.GroupBy(x => x.OBJ_Type))
            {
                // Sections are counted separately for each OBJ_Type, so every type has its own
                // sequence starting at 1.
                index = 1;
                foreach (var section in sections)
                {
                    section.OBJ_SortOrder = index++;
                }
            }
            //section inspections
            index = 1;
            foreach (var inspection in model.SectionInspections)
            {
                inspection.INS_SortOrder = index++;
            }
            //section observations
            foreach (var observations in model.SectionObservations.GroupBy(x => x.OBS_Inspection_FK))
            {
                // First numbers the group 1, 2, 3 in its current order, using a fold whose running
                // value is the number just assigned. This gives the last ThenBy a key that keeps
                // the input order when both distance and special rank are equal.
                observations.Aggregate(
                    (int?)0,
                    (current, item) => item.OBS_SortOrder = ++current);
                index = 1;
                // Orders by distance, then by the rank from SortObsIfDistanceSame, then by the
                // provisional number. For example, at distance 0 a main junction (rank
                // int.MinValue) comes before a plain observation (0), which comes before a single
                // object or a connection (int.MaxValue).
                var sortedObservations = observations
                    .OrderBy(x => x.OBS_Distance)
                    .ThenBy(SortObsIfDistanceSame)
                    .ThenBy(i => i.OBS_SortOrder)
                    .ToList();

                // The final numbers 1 to n follow the sorted order within each inspection.
                foreach (var observation in sortedObservations)
                {
                    observation.OBS_SortOrder = index++;
                }
            }
            //section observation medias
            index = 1;
            foreach (var media in model.SectionMedias)
            {
                media.OMM_SortOrder = index++;
            }
            //section state
            index = 1;
            foreach (var state in model.SectionStat)
            {
                state.STA_SortOrder = index++;
            }
            //technical assets
            index = 1;
            foreach (var asset in model.TechnicalAssets)
            {
                asset.TEA_SortOrder = index++;
            }
            //building
            index = 1;
            foreach (var building in model.NodeBuildings)
            {
                building.NOB_SortOrder = index++;
            }
            //documents
            index = 1;
            foreach (var doc in model.Documents)
            {
                doc.DOC_SortOrder = index++;
            }
            //entries
            foreach (var nodEntries in model.NodeEntries.GroupBy(nodEntry => nodEntry.NOE_Node_FK))
            {
                // Entries restart at 1 for each node and keep the order in which they appear in
                // NodeEntries.
                index = 1;
                foreach (var nodeEntry in nodEntries)
                {
                    nodeEntry.NOE_SortOrder = index++;
                }
            }
        }

        /// <summary>
        /// Returns a secondary sort key that only matters between observations at the same
        /// distance. A main junction at distance exactly 0 gets int.MinValue. A single object or
        /// junction connection at any distance gets int.MaxValue. Everything else, including
        /// observations without flags, gets 0. The main junction test runs first, so it wins when
        /// both sets of flags are present.
        /// </summary>
        int SortObsIfDistanceSame(Data.EF.SECOBS observation)
        {
            if (observation.OBS_CodeTypeFlags.HasValue)
            {
                CodeTypeFlag flag = (CodeTypeFlag)observation.OBS_CodeTypeFlags.Value;
                if (flag.HasFlag(CodeTypeFlag.JunctionMain) && observation.OBS_Distance == 0)
                {
                    return int.MinValue;
                }
                else if (flag.HasFlag(CodeTypeFlag.SingleObject) || flag.HasFlag(CodeTypeFlag.JunctionConnection))
                {
                    return int.MaxValue;
                }
            }
            return 0;
        }
    }
}
