/*
 * Sets the inspection direction of each imported section inspection from its start-node
 * observations. For such an observation, the last word of the text is compared with the keys of
 * the section's end nodes. The to-node gives direction 2 and the from-node direction 1. No match,
 * or a word from HaddmsHelper's downstream list, clears the direction to null. Other observations
 * leave the direction unchanged.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.HADDMS;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.GDMS.ImportHandlers
{
    public class GdmsInspectionDirectionUpdateHandler : DataExchangeHandler
    {
        public GdmsInspectionDirectionUpdateHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            ValvariaModelImport valvariaModelImport = context.GetValvariaModel<ValvariaModelImport>();

            // Built once so that each node reference becomes a dictionary lookup; ToDictionary
            // throws if two nodes share an OBJ_PK.
            var nodesById = valvariaModelImport.Nodes.ToDictionary(x => x.OBJ_PK);
            // Only start-node observations overwrite the direction, so the last of them in an
            // inspection decides the result.
            foreach (SECINSP inspection in valvariaModelImport.SectionInspections)
            {
                foreach (SECOBS obs in inspection.SECOBS)
                {
                    UpdateDirectionOnInspectionBasedOnObservation(obs, inspection, inspection.SECTION, nodesById);
                }
            }
        }

        private void UpdateDirectionOnInspectionBasedOnObservation(SECOBS observation, SECINSP inspection, SECTION section, System.Collections.Generic.Dictionary<System.Guid, NODE> nodesById)
        {
            if (observation?.OBS_Observation == null)
            {
                return;
            }

            if (HaddmsHelper.IsStartNodeObservation(observation))
            {
                // Example: text ending in "MH7" gives "MH7". The word is lowercased only for the
                // list check; the key comparisons below are case-sensitive.
                var lastWord = observation.OBS_Observation.Split(new char[] { ' ' }).LastOrDefault();
                if (lastWord != null && !HaddmsHelper.RemarksLastWordsWhichIndicatesDownstreamInspDir.Contains(lastWord.ToLower()))
                {
                    if (section.OBJ_ToNode_REF.HasValue)
                    {
                        // The to-node is checked first, so if both ends carry the same key the
                        // direction becomes 2.
                        if (nodesById.TryGetValue(section.OBJ_ToNode_REF.Value, out var to) && to?.OBJ_Key == lastWord)
                        {
                            inspection.INS_InspectionDir = 2;
                            return;
                        }
                    }
                    if (section.OBJ_FromNode_REF.HasValue)
                    {
                        if (nodesById.TryGetValue(section.OBJ_FromNode_REF.Value, out var from) && from?.OBJ_Key == lastWord)
                        {
                            inspection.INS_InspectionDir = 1;
                            return;
                        }
                    }
                    inspection.INS_InspectionDir = null;
                }
                else
                {
                    inspection.INS_InspectionDir = null;
                }
            }
        }
    }
}
