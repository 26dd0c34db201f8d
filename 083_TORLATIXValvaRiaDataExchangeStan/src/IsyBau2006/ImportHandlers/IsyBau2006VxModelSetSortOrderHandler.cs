/*
 * Renumbers the sort-order columns across the whole import model, as one handler in a chain that
 * shares the context. Most tables are numbered 1, 2, 3, … in collection order. Node and section
 * inspections keep the relative order of their existing values. Observations restart at 1 for each
 * inspection, and node parts restart at 1 for each node. Nodes and sections share one sequence:
 * only items without a value are numbered, above the current highest value, with sections first
 * and each group ordered by key.
 */
using System;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ImportHandlers
{
    public class IsyBau2006VxModelSetSortOrderHandler : DataExchangeHandler
    {
        public IsyBau2006VxModelSetSortOrderHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // The import model must already have been set on the context by an earlier handler.
            var model = context.GetValvariaModel<ValvariaModelImport>();
            FillSortOrderForAllTables(model);
        }

        protected void FillSortOrderForAllTables(ValvariaModelImport model)
        {
            var counter = 1;
            //Jobs
            foreach (var job in model.Jobs)
            {
                job.JOB_SortOrder = counter++;
            }

            //Locations
            counter = 1;
            foreach (var location in model.Locations)
            {
                location.LOC_SortOrder = counter++;
            }

            //Node Inspections
            counter = 1;
            // Ordering by the existing values closes gaps but keeps their relative order; values
            // 5, 2, 9 become 2→1, 5→2, 9→3.
            foreach (var inspance in model.NodeInspections.OrderBy(x => x.INS_SortOrder))
            {
                inspance.INS_SortOrder = counter++;
            }

            //Node Observations
            foreach (var group in model.NodeObservations.GroupBy(x => x.OBS_Inspection_FK))
            {
                counter = 1;
                foreach (var observation in @group)
                {
                    observation.OBS_SortOrder = counter++;
                }
            }

            //Node Observation Media
			counter = 1;
            foreach (var media in model.NodeObservationMedias)
            {
                media.OMM_SortOrder = counter++;
            }

            //Node Stats
            counter = 1;
            foreach (var stat in model.NodeStat)
            {
                stat.STA_SortOrder = counter++;
            }

            //Node Reparts
            foreach (var group in model.NodeParts.GroupBy(x => x.NOP_Node_FK))
            {
                counter = 1;
                foreach (var repair in @group.OrderBy(x => x.NOP_SortOrder))
                {
                    repair.NOP_SortOrder = counter++;
                }
            }

            //Nodes & Sections
            counter = Math.Max
                (
                    model.Sections.Max(x => x.OBJ_SortOrder) ?? 0,
                    model.Nodes.Max(x => x.OBJ_SortOrder) ?? 0
                ) + 1;

            foreach (var item in 
                    model.Sections.Where(x => !x.OBJ_SortOrder.HasValue).OrderBy(x => x.OBJ_Key))
            {
                item.OBJ_SortOrder = counter++;
            }

            foreach (var item in
                    model.Nodes.Where(x => !x.OBJ_SortOrder.HasValue).OrderBy(x => x.OBJ_Key))
            {
                item.OBJ_SortOrder = counter++;
            }

            //Section Inspections
            counter = 1;
            foreach (var inspance in model.SectionInspections.OrderBy(x => x.INS_SortOrder))
            {
                inspance.INS_SortOrder = counter++;
            }

            //Section Observations
            foreach (var group in model.SectionObservations.GroupBy(x => x.OBS_Inspection_FK))
            {
                counter = 1;
                // Within each inspection, section observations are numbered by their distance
                // along the pipe.
                foreach (var observation in @group.OrderBy(x => x.OBS_Distance))
                {
                    observation.OBS_SortOrder = counter++;
                }
            }

            //Section Observation Media
			counter = 1;
            foreach (var media in model.SectionMedias)
            {
                media.OMM_SortOrder = counter++;
            }

            //Section Stats
            counter = 1;

            foreach (var stat in model.SectionStat)
            {
                stat.STA_SortOrder = counter++;
            }

            // Tecnical Asset
            counter = 1;

            foreach (var tec in model.TechnicalAssets)
            {
                tec.TEA_SortOrder = counter++;
            }

            // NOB (Node linked Building)
            counter = 1;

            foreach (var nob in model.NodeBuildings)
            {
                nob.NOB_SortOrder = counter++;
            }

            // DOC (DocumentSynchronizeImportIdentifier)
            counter = 1;

            foreach (var doc in model.Documents)
            {
                doc.DOC_SortOrder = counter++;
            }
        }
    }
}
