using TORLATIX.ValvaRia.LOGIC.InspectionOperations;

namespace TORLATIX.ValvaRia.Data
{
    /// <summary>
    /// Values stored in SECINSP.INS_InspectionDir (1 downstream, 2 upstream, as the importers and exporters write and read them).
    /// </summary>
    public static class InspectionConstants
    {
        public const int DIRECTION_FORWARD = (int)InspectionDirection.Downstream;
        public const int DIRECTION_BACKWARD = (int)InspectionDirection.Upstream;
    }
}
