// Stand-in for IDTEC's R160 control unit library (IDTEC_DemoDll.R160Dll) as the IDtec device of the camera COMM
// calls it. A device is not rebuilt: no R160 answers here, so every request and read fails (non-zero result).
namespace IDTEC_DemoDll
{
    public static class R160Dll
    {
        const int NoDevice = -1;

        public static int RequestData() => NoDevice;

        public static int ReadData(ref float headPosition, ref float anglePitch, ref float angleRoll, ref float cableLengthMetric,
            ref float cableLengthImperial, ref float pressureBar, ref float pressurePsi, ref byte ledPercentage, ref byte[] messages) => NoDevice;

        public static int SetDistanceMetric(float distance) => NoDevice;
    }
}
