using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Configuration
{
    /// <summary>
    /// This class is used to pass direction and start position to 
    /// the device interface when a measurement is started
    /// </summary>
    public class MeasurementStartParams
    {
        /// <summary>
        /// For forward measurements with a direction set, Start moves this position by the current
        /// distance before passing it to the device.
        /// </summary>
        public Point3D StartPosition { get; set; }
        public bool IsForward { get; set; }
        public Vector3D? Direction { get; set; }
        public double DirectionZDeg { get; set; }
    }
}
