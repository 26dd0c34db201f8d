// The stored direction codes the DWA M-150 builders compare with (HgBuilder), declared by no folder:
// an inspection's INS_InspectionDir (2 = against the flow, written as HG008 "G") and a lateral's
// OBJ_FlowDir (1 = from its from-node to its to-node, the imports' default: the lateral drains into the sewer).
namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150
{
    public enum InspectionDirection
    {
        Backward = 2
    }

    public enum ConnectionFlowDirection
    {
        FromLateralToSewer = 1
    }
}
