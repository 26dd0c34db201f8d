/*
 * Four markers: inspection start and stop, manhole start and end.
 */
namespace TORLATIX.ValvaRia.Drone.Import
{
    public enum Tags
    {
        START_INSPECTION,
        STOP_INSPECTION,
        START_MANHOLE,
        END_MANHOLE
    }
}
