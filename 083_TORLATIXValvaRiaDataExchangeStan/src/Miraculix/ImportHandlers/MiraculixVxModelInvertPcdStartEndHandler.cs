/*
 * Optional step that swaps the start and end node of sections inspected against flow, applied when
 * the mapping sets InvertPcdStartEnd. For each such section, the from-node reference and depth are
 * exchanged with the to-node reference and depth in place. Sections with no inspection, or with
 * only other directions, are left unchanged.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Infrastructure;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.ImportHandlers
{
    public class MiraculixVxModelInvertPcdStartEndHandler : VxModelMappingHandler
    {
        public MiraculixVxModelInvertPcdStartEndHandler(DataExchangeHandler successor) : base(successor)
        {

        }
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            var config = context.GetConfig<DataExchangeImportConfigMiraculix>();
            // Reads config.Mapping, so the mapping step must have run before this one.
            if (!config.Mapping.InvertPcdStartEnd)
            {
                return;
            }
            InvertNodesForInspectionWithAgainstFlowInspection(context);
        }

        private void InvertNodesForInspectionWithAgainstFlowInspection(DataExchangeContext context)
        {
            var vxModel = context.GetValvariaModel<ValvariaModelImport>();
            // Direction value 2 selects the against-flow inspections here. A section joined to
            // several such inspections is taken only once, so it is swapped exactly once.
            foreach (var val in vxModel.Sections.Join(vxModel.SectionInspections, sections => sections.OBJ_PK, inspections => inspections.INS_Section_FK, (sections, inspections) => new { sections, inspections }).Where(a => a.inspections.INS_InspectionDir == 2).Select(a => a.sections).Distinct().ToList())
            {

                {
                    // The locals are named for their target end: toNodeRef holds the current
                    // from-node, which becomes the to-node. Both ends are read before any write,
                    // so neither value is lost.
                    var toNodeRef = val.OBJ_FromNode_REF;
                    var toNodeDepth = val.OBJ_FromNodeDepth;

                    var fromNodreRef = val.OBJ_ToNode_REF;
                    var fromNodeDepth = val.OBJ_ToNodeDepth;

                    val.OBJ_FromNode_REF = fromNodreRef;
                    val.OBJ_FromNodeDepth = fromNodeDepth;
                    val.OBJ_ToNode_REF = toNodeRef;
                    val.OBJ_ToNodeDepth = toNodeDepth;




                }
            }
        }
    }
}
