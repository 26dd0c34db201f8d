/*
 * A chain handler that sets an imported inspection's direction to 2 when one of its start-node
 * observations names the section's to-node. It indexes all nodes by primary key, then scans every
 * observation of every section inspection. This handler only ever sets the direction to 2 and
 * never resets it.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.ImportHandlers
{
    public class HaddmsInspectionDirectionUpdateHandler : DataExchangeHandler
    {
        public HaddmsInspectionDirectionUpdateHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            ValvariaModelImport model = context.GetValvariaModel<ValvariaModelImport>();

            // ToDictionary throws if two nodes share an OBJ_PK.
            var nodesById = model.Nodes.ToDictionary(x => x.OBJ_PK);

            foreach (var inspection in model.SectionInspections)
            {
                foreach (var observation in inspection.SECOBS)
                {
                    UpdateDirectionOnInspectionBasedOnObservation(observation, inspection, inspection.SECTION, nodesById);
                }
            }

        }

        private void UpdateDirectionOnInspectionBasedOnObservation(SECOBS observation, SECINSP inspection, SECTION section, Dictionary<Guid, NODE> nodesById)
        {
            if (observation?.OBS_Observation == null) return;

            if (HaddmsHelper.IsStartNodeObservation(observation))
            {
                string lastWord = observation.OBS_Observation.Split(' ').LastOrDefault();

                // The last space-separated word must not be in
                // RemarksLastWordsWhichIndicatesDownstreamInspDir, compared lowercased, and must
                // equal the to-node key exactly, case included. For example, a text ending in MH12
                // with to-node key MH12 sets direction 2.
                if (lastWord != null && !HaddmsHelper.RemarksLastWordsWhichIndicatesDownstreamInspDir.Contains(lastWord.ToLower()))
                {
                    if (section.OBJ_ToNode_REF.HasValue)
                    {
                        if (nodesById.TryGetValue(section.OBJ_ToNode_REF.Value, out NODE toNode))
                        {                            
                            if (toNode?.OBJ_Key == lastWord)
                            {
                                inspection.INS_InspectionDir = 2;                                
                            }                            
                        }
                    }

                }
            }
        }
    }
}
