// Device stand-in for the laser scan dialog of the two-point (parallel) laser measurement (dlgLaserScan, which drives
// the laser head through the COMM and measures the laser ring in the live video; its sources are not here), as VX's
// two-point laser module calls it. No laser device is here: the dialog says so and closes with Cancel, so no
// diameter, scan image or scan points come back. Compiled into TORLATIX.MiraRio.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.MiraRio;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.LaserScan
{
    /// <summary>One point of the measured laser ring.</summary>
    public class LaserScanMeasurementData
    {
        public double rad;
        public double angle;
        public double time;
    }

    public class dlgLaserScan : Form
    {
        public dlgLaserScan(IclsVCR vcr, ValvaRiaCOMM wc)
        {
            Text = "Laser scan";
            Width = 360;
            Height = 140;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = "No laser measurement device is connected." });
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.Add(cancel);
            CancelButton = cancel;
        }

        public bool CalibrationMode { get; set; }
        public float CalculatedDiameter { get; private set; }
        public string CameraName { get; private set; } = "";
        public float MinimumDiameter { get; private set; }
        public float MaximumDiameter { get; private set; }
        public float AreaLoss { get; private set; }
        public float Ovality { get; private set; }
        public Bitmap ScanImage { get; private set; }
        public List<LaserScanMeasurementData> LaserScanResult { get; } = new List<LaserScanMeasurementData>();
    }
}
