/*
 * Enumerates the parts of a node, such as covers, shafts, slabs, chambers, traps, pipes and
 * interceptor parts. Values are implicit and start at zero in the order declared.
 */
namespace TORLATIX.ValvaRia.Reporting.Base.ReportHelpers;

public enum NodePartType
{
    Cover,
    AdjustmentLayer,
    Shaft,
    Taper,
    ReducingSlab,
    LandingSlab,
    ChamberMH,
    ChamberIC,
    ChamberCP,
    ChamberSK,
    Gully,
    Lamphole,
    PipeIn,
    PipeOut,
    PumpingChamber,
    WinserTrap,
    BuchanTrap,
    RunningTrap,
    Inlet,
    Outlet,
    RoddingEye,
    GreaseTrapCover,
    GreaseTrapAdjustingLayer,
    GreaseTrap,
    InterceptorCover,
    InterceptorAdjustyingLayer,
    InterceptorShaft,
    Interceptor
}
