/*
 * Holds one camera's settings as plain settable properties (view angles, laser and center
 * distances, start angle, scan time, ROI borders, vertical laser count and a scan-direction
 * value), with no validation or logic.
 */
namespace TORLATIX.LaserScan.App
{
    class Camera
    {
        public string Name { get; set; }
        public double ViewAngleH { get; set; }
        public double ViewAngleV { get; set; }
        public double LaserDistance { get; set; }
        public double CenterDistance { get; set; }
        public int StartAngle { get; set; }
        public double ScanTime { get; set; }
        public int ROILeftBorder { get; set; }
        public int ROITopBorder { get; set; }
        public int ROIRightBorder { get; set; }
        public int ROIBottomBorder { get; set; }
        public int VerticalLasers { get; set; }
        public int ScanDirCCW { get; set; }
    }
}
