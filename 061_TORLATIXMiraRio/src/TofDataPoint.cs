namespace TORLATIX.MiraRio
{
    /// <summary>
    /// Eine einzelne TOF-Messung.
    /// </summary>
    public class TofDataPoint
    {
        /// <summary>
        /// Distance counter position along the pipe when the reading was taken.
        /// </summary>
        public double MeterCounter;
        public short PanAngle;
        public double Distance;
        /// <summary>
        /// Identifies which sensor produced this distance reading.
        /// </summary>
        public byte SensorID;
    }
}
