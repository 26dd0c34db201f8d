/*
 * Enumerates node kinds with explicit values 1 to 15, so zero matches no named member.
 */
namespace TORLATIX.ValvaRia.Reporting.Base.ReportHelpers;

public enum NodeType
{
    Manhole = 1,
    InspectionChamber = 2,
    Lamphole = 3,
    Gully = 4,
    Catchpit = 5,
    Soakaway = 6,
    PumpingStation = 7,
    Interceptor = 8,
    GreaseTrap = 9,
    WinserTrap = 10,
    BuchanTrap = 11,
    RunningTrap = 12,
    Inlet = 13,
    Outlet = 14,
    RoddingEye = 15,
}
