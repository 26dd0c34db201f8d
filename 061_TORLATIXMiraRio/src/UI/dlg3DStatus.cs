/*
 * A Windows Forms dialog that shows how a 3D position measurement is going while it runs. Callers
 * on any thread push the planned start position and direction, the start distance, position
 * updates and optional sensor angles. Each public method re-posts itself to the UI thread, writes
 * to the on-screen log and updates the start, current or last-accepted fields. Calulate then
 * derives, from those fields, the offsets from the start, the heading and inclination of the
 * latest step, and the deviation from the planned straight line. Before SetStartPosition,
 * StartMeasurement and SetStartDirection run, the start fields are zero, so every delta is
 * measured from the origin and a heading of zero.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using TORLATIX.Core;

namespace TORLATIX.MiraRio.UI
{
    internal partial class dlg3DStatus : Form
    {
        /// <summary>
        /// Used as the source name when Calulate writes an exception to the log.
        /// </summary>
        private const string CLASS_NAME = "dlg3DStatus";
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.form;
        private const clsLogging.enmMsgTypes MSG_INFO = clsLogging.enmMsgTypes.info;
        private const clsLogging.enmMsgTypes MSG_WARN = clsLogging.enmMsgTypes.warning;
        private const clsLogging.enmMsgTypes MSG_ERR = clsLogging.enmMsgTypes.error;

        /// <summary>
        /// Marker slots on the angle gauges: slot 0 holds the start direction and slot 1 holds the
        /// marker the user sets.
        /// </summary>
        private const int IDXMARKERSTART = 0;
        private const int IDXMARKER1 = 1;

        /// <summary>
        /// The planned heading and inclination, set by SetStartDirection; m_AnglesStartSet stays
        /// false until then.
        /// </summary>
        private double m_AngleStartXY;
        private double m_AngleStartZ;
        private bool m_AnglesStartSet;

        /// <summary>
        /// The heading and inclination of the last step, written by SetCurrentAngles; the marker
        /// button copies these.
        /// </summary>
        private double m_AngleCurrentXY;
        private double m_AngleCurrentZ;

        private double m_AngleMarkerXY;
        private double m_AngleMarkerZ;
        private bool m_AnglesMarkerSet;

        /// <summary>
        /// The position and distance at the start of the run, which every "from start" delta is
        /// measured against.
        /// </summary>
        private double m_StartX;
        private double m_StartY;
        private double m_StartZ;
        private double m_StartDistance;

        private double m_CurrentX;
        private double m_CurrentY;
        private double m_CurrentZ;
        private double m_CurrentDistance;

        /// <summary>
        /// The last accepted update. It moves only when the distance has changed by at least the
        /// threshold, and it is the origin of the per-step heading.
        /// </summary>
        private double m_LastX;
        private double m_LastY;
        private double m_LastZ;
        private double m_LastDistance;

        /// <summary>
        /// Mirrors chkAnglesFromSensor; sensor angles are shown only while it is true.
        /// </summary>
        private bool m_AnglesFromSensor;

        /// <summary>
        /// Null or empty turns off loading and saving of the window layout.
        /// </summary>
        private string m_cfgSection;
        private double m_distanceThreshold;

        private clsTxtMessageLog m_Log;

        /// <summary>
        /// True while minimized or maximized, so SizeChanged can spot the return to a normal
        /// window.
        /// </summary>
        private bool m_IsMinimizedOrMaximized;

        private ValvaRiaCOMM.Devices m_UsedDevice;

        private bool m_SensorDataAvailable;

        /// <summary>
        /// The log height to restore when the log is shown again; it is never below 150 once it has
        /// been captured.
        /// </summary>
        private int m_txtLogHeight;
        private bool m_LogPaused;

        /// <summary>
        /// Raised with the new checkbox state whenever the sensor-angle checkbox changes, so the
        /// owner can start or stop calling SetCurrentAnglesFromSensor.
        /// </summary>
        public event NeedSensorOrientationEvent NeedSensorOrientation;
        public delegate void NeedSensorOrientationEvent(bool yesno);

        /// <summary>
        /// Leaves the config section null and the threshold at zero, so no layout is saved. Because
        /// Math.Abs(...) &lt; 0 is never true, every position update is accepted.
        /// </summary>
        public dlg3DStatus()
        {
            InitializeComponent();
        }

        /// <summary>
        /// distanceThreshold is the smallest change in distance between accepted position updates.
        /// </summary>
        public dlg3DStatus(string cfgSection, double distanceThreshold,ValvaRiaCOMM.Devices usedDevice)
        {
            InitializeComponent();

            m_cfgSection = cfgSection;
            m_distanceThreshold = distanceThreshold;
            m_UsedDevice = usedDevice;
        }

        private void dlg3DStatus_Load(object sender, EventArgs e)
        {
            if (m_cfgSection != null && m_cfgSection.Length > 0)
            {
                clsConfiguration tmpConfig = new clsConfiguration(clsCore.RunningAppName);
                // Width and height are zeroed, so only the saved location is handed to
                // MoveFormToPosition and the form keeps its designed size.
                Rectangle tmpRect = tmpConfig.GetRectangle(m_cfgSection, "dlg3DStatusRect", Bounds);
                tmpRect.Width = 0;
                tmpRect.Height = 0;
                clsMaWin.MoveFormToPosition(this, clsMaW.enmPositions.TL, clsMaW.enmPositions.TL, tmpRect, 100, 100);
                if (tmpConfig.GetBool(m_cfgSection, "dlg3DStatusMax", false))
                {
                    WindowState = FormWindowState.Maximized;
                }
            }

            this.Text = "3D Status";

            Font scaleNumbersFont = new Font("Microsoft Sans Serif", 6.5F, FontStyle.Regular);
            // The XY gauge is centred in its control. The Z gauge centre sits 40 pixels from the
            // left edge and is centred vertically.
            ctlAGaugeXY.Center = new Point(ctlAGaugeXY.Width / 2, ctlAGaugeXY.Height / 2);
            ctlAGaugeZ.Center = new Point(40, ctlAGaugeZ.Height / 2);            
            ctlAGaugeXY.Font = scaleNumbersFont;
            ctlAGaugeZ.Font = scaleNumbersFont;
            SetGaugeSize(ctlAGaugeXY);
            SetGaugeSize(ctlAGaugeZ);

            ctlAGaugeXYSensor.Center = new Point(ctlAGaugeXYSensor.Width / 2, ctlAGaugeXYSensor.Height / 2);
            ctlAGaugeZSensor.Center = new Point(40, ctlAGaugeZSensor.Height / 2);
            ctlAGaugeXYSensor.Font = scaleNumbersFont;
            ctlAGaugeZSensor.Font = scaleNumbersFont;
            SetGaugeSize(ctlAGaugeXYSensor);
            SetGaugeSize(ctlAGaugeZSensor);

            // Every logging path goes through m_Log, so logging works only from Load onward.
            m_Log = new clsTxtMessageLog(txtLog);
            m_Log.WriteRelativeTimeFlag = true;
            m_Log.WriteTimeFlag = false;
            LogMessageIntern("My owner: " + (Owner != null ? Owner.Text : "---- (no owner)"));
            LogMessageIntern("DistanceThreshold;" + m_distanceThreshold.ToString("0.00"));

            // Only these two devices supply sensor angles. For any other device the sensor
            // controls are hidden.
            if (m_UsedDevice == ValvaRiaCOMM.Devices.AlnoLorSim || m_UsedDevice == ValvaRiaCOMM.Devices.iPEK3D)
            {
                m_SensorDataAvailable = true;
            }
            else
            {
                m_SensorDataAvailable = false;
            }
            grpSensorData.Visible = m_SensorDataAvailable;
            ctlAGaugeXYSensor.Visible = m_SensorDataAvailable;
            ctlAGaugeZSensor.Visible = m_SensorDataAvailable;
            chkAnglesFromSensor.Visible = m_SensorDataAvailable;
            if (!m_SensorDataAvailable)
            {
                // Removes the hidden sensor gauge's width plus an 8-pixel margin from the client
                // area.
                Size tmpClientSize = ClientSize;
                tmpClientSize.Width -= ctlAGaugeXYSensor.Width + 8;
                ClientSize = tmpClientSize;
            }

            if (Owner != null) { Icon = Owner.Icon; }            
        }

        private void SetGaugeSize(ctlAGauge gauge)
        {
            // All radii come from the control height. For example, a height of 200 gives radius
            // 80: minor and intermediate ticks from 75 to 80, major ticks and the five range bands
            // from 70 to 80, and the numbers at 90, outside the arc.
            int tmpRadius = gauge.Height / 2 - 20;
            gauge.BaseArcRadius = tmpRadius;
            gauge.NeedleRadius = tmpRadius;
            gauge.ScaleLinesInterOuterRadius = tmpRadius;
            gauge.ScaleLinesInterInnerRadius = tmpRadius - 5;
            gauge.ScaleLinesMajorOuterRadius = tmpRadius;
            gauge.ScaleLinesMajorInnerRadius = tmpRadius - 10;
            gauge.ScaleLinesMinorOuterRadius = tmpRadius;
            gauge.ScaleLinesMinorInnerRadius = tmpRadius - 5;
            gauge.ScaleNumbersRadius = tmpRadius + 10;
            gauge.RangesInnerRadius = new int[] { tmpRadius - 10, tmpRadius - 10, tmpRadius - 10, tmpRadius - 10, tmpRadius - 10 };
            gauge.RangesOuterRadius = new int[] { tmpRadius, tmpRadius, tmpRadius, tmpRadius, tmpRadius };
        }

        private void dlg3DStatus_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A user close is cancelled so the dialog stays open. Only closes for other reasons go
            // on to save the layout.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                return;
            }

            if (m_cfgSection != null && m_cfgSection.Length > 0)
            {
                clsConfiguration tmpConfig = new clsConfiguration(clsCore.RunningAppName);
                // RestoreBounds is saved when minimized or maximized, so the stored rectangle is
                // always the normal-window size.
                tmpConfig.Set(m_cfgSection, "dlg3DStatusRect", WindowState == FormWindowState.Normal ? Bounds : RestoreBounds);
                tmpConfig.Set(m_cfgSection, "dlg3DStatusMax", WindowState == FormWindowState.Maximized);
            }
        }

        private void dlg3DStatus_SizeChanged(object sender, EventArgs e)
        {
            // While minimized the dialog gets a taskbar button so it can be restored. On return to
            // a normal window the button is removed and the log scrolls back to the caret.
            if (WindowState == FormWindowState.Minimized)
            {
                ShowInTaskbar = true;
                m_IsMinimizedOrMaximized = true;
                return;
            }

            if (WindowState == FormWindowState.Maximized)
            {
                m_IsMinimizedOrMaximized = true;
                return;
            }

            if (m_IsMinimizedOrMaximized)
            {
                ShowInTaskbar = false;
                m_IsMinimizedOrMaximized = false;
                txtLog.ScrollToCaret();
            }
        }

        private void btnSetMarker_Click(object sender, EventArgs e)
        {
            SetMarkerAngles(m_AngleCurrentXY,m_AngleCurrentZ);
        }

        private void chkAnglesFromSensor_CheckedChanged(object sender, EventArgs e)
        {
            // Turning this off blanks the sensor labels and zeroes the sensor needles so old
            // readings do not stay on screen.
            m_AnglesFromSensor = chkAnglesFromSensor.Checked;
            if (!m_AnglesFromSensor)
            {
                lblAngleCurrentXYSensor.Text = "----";
                lblAngleCurrentZSensor.Text = "----";
                ctlAGaugeXYSensor.Value = 0;
                ctlAGaugeZSensor.Value = 0;
            }
            if (NeedSensorOrientation != null)
            {
                NeedSensorOrientation(m_AnglesFromSensor);
            }
        }

        private void chkStayOnTop_CheckedChanged(object sender, EventArgs e)
        {
            TopMost = chkStayOnTop.Checked;
        }

        private void chkShowLog_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkShowLog.Checked)
            {
                // The height is captured only when hiding, so the next show restores it.
                m_txtLogHeight = txtLog.Height > 150 ? txtLog.Height : 150;
            }
            // When shown, the client area ends at the log top plus the remembered height. When
            // hidden, it ends 5 pixels below the checkbox.
            int tmpHeight = chkShowLog.Checked ? txtLog.Top + m_txtLogHeight : chkShowLog.Top + chkShowLog.Height + 5;
            ClientSize = new Size(ClientSize.Width, tmpHeight);
        }

        private void btnLogPause_Click(object sender, EventArgs e)
        {
            m_LogPaused = !m_LogPaused;
            m_Log.Pause = m_LogPaused;
            // Red marks the paused state.
            btnLogPause.BackColor = m_LogPaused ? Color.Red : SystemColors.Control;
        }

        private void btnLogReset_Click(object sender, EventArgs e)
        {
            m_Log.ClearProtocol();
        }

        private void btnLogCopy_Click(object sender, EventArgs e)
        {
            m_Log.CopyToClipboard();
        }

        public void SetObjectNames(string section, string usMH, string dsMH)
        {
            // Each public method follows this pattern: off the UI thread it posts itself with
            // BeginInvoke and returns at once. The caller never waits, and the queued calls run in
            // posting order.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => { SetObjectNames(section, usMH, dsMH); }));
                return;
            }

            // Null names are written as empty fields.
            string sTmp = "SetObjectNames;" + (section != null ? section : "") + ";" + (usMH != null ? usMH : "") + ";" + (dsMH != null ? dsMH : "");
            LogMessageIntern(sTmp);
        }

        public void SetStartPosition(double x, double y, double z)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => { SetStartPosition(x, y, z); }));
                return;
            }

            LogMessageIntern(string.Format("SetStartPosition;{0:0.000};{1:0.000};{2:0.000}", x, y, z));

            // Setting start, current and last to the same point makes every delta zero. In
            // Calulate, 0/0 then gives a NaN heading, and deltaDist is zero, so the gauges are
            // left alone.
            m_StartX = m_CurrentX = m_LastX = x;
            m_StartY = m_CurrentY = m_LastY = y;
            m_StartZ = m_CurrentZ = m_LastZ = z;

            Calulate();
        }

        public void SetStartDirection(double xy, double z)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => { SetStartDirection(xy, z); }));
                return;
            }
            
            LogMessageIntern(string.Format("SetStartDirection;{0:0.000};{1:0.000}", xy, z));

            // These planned angles are also the reference for the heading deviation and the
            // planned-line projection in Calulate.
            m_AngleStartXY = xy;
            m_AngleStartZ = z;

            lblAngleStartXY.Text = xy.ToString("0.00");
            lblAngleStartZ.Text = z.ToString("0.00");
            lblAngleCurrentXY.Text = "---";
            lblAngleCurrentZ.Text = "---";
            lblAngleDeltaXY.Text = "---";
            lblAngleDeltaZ.Text = "---";
            ctlAGaugeXY.Value = (float)xy;
            ctlAGaugeZ.Value = (float)z;

            // Enables start marker slot 0 on both gauges at the planned angles.
            ctlAGaugeXY.MarkerValue(IDXMARKERSTART, (float)xy);
            ctlAGaugeXY.MarkerEnabled(IDXMARKERSTART, true);
            ctlAGaugeZ.MarkerValue(IDXMARKERSTART, (float)z);
            ctlAGaugeZ.MarkerEnabled(IDXMARKERSTART, true);

            m_AnglesStartSet = true;
        }

        public void SetCurrentAnglesFromSensor(double xy,double z)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => { SetCurrentAnglesFromSensor(xy,z); }));
                return;
            }

            // Sensor angles are dropped unless the checkbox is on. They feed only the sensor
            // gauges, never Calulate.
            if (m_AnglesFromSensor)
            {
                SetCurrentAnglesSensor(xy, z);
            }
        }

        public void StartMeasurement(double distance)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => { StartMeasurement(distance); }));
                return;
            }

            LogMessageIntern(string.Format("StartMeasurement;{0};{1}", distance.ToString("0.000"),DateTime.Now));
            
            // Start, current and last distance are made equal, so the distance deltas begin at
            // zero.
            m_StartDistance = m_CurrentDistance = m_LastDistance = distance;
            
            Calulate();
        }

        public void SetCurrentPosition(double x, double y, double z,double distance)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => { SetCurrentPosition(x,y,z,distance); }));
                return;
            }

            if (chkLogUpdate.Checked)
            {
                string sTmp = string.Format("Update; abs: {0:0.000};{1:0.000};{2:0.000};{3:0.000}; rel: {4:0.000};", distance, x, y, z, distance - m_StartDistance) +
                    string.Format("{0:0.000};{1:0.000};{2:0.000}", x - m_StartX, y - m_StartY, z - m_StartZ);
                LogMessageIntern(sTmp);
            }

            // The interval entry gets "!!!" when the distance moved by less than 0.01 since the
            // last accepted update.
            if (chkLogInterval.Checked)
            {
                string sTmp = string.Format("Update; interval: {0:0.000};{1:0.000};{2:0.000};{3:0.000}; {4}",
                    distance-m_LastDistance,
                    x-m_LastX, 
                    y-m_LastY, 
                    z-m_LastZ,
                    Math.Abs(distance - m_LastDistance) < 0.01 ? "!!!" : "");
                LogMessageIntern(sTmp);
            }

            // Example with threshold 0.5 and last distance 10.0: an update at 10.3 is ignored and
            // the current fields keep their values; an update at 10.6 is accepted.
            if (Math.Abs(m_LastDistance - distance) < m_distanceThreshold)
                { return; }

            m_CurrentX = x;
            m_CurrentY = y;
            m_CurrentZ = z;
            m_CurrentDistance = distance;

            Calulate();

            // Last is updated only after Calulate, because Calulate uses the previous last
            // position as the origin of the step.
            m_LastDistance = distance;
            m_LastX = x;
            m_LastY = y;
            m_LastZ = z;
        }

        public void StopMeasurement()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => { StopMeasurement(); }));
                return;
            }

            LogMessageIntern(string.Format("StopMeasurement;{0}", DateTime.Now));

            // Reports the last accepted position, both absolute and relative to the start. Updates
            // dropped by the threshold are not included.
            string sTmp = string.Format("Last position; abs: {0:0.000};{1:0.000};{2:0.000};{3:0.000};", m_CurrentDistance, m_CurrentX, m_CurrentY, m_CurrentZ) +
                    string.Format(" rel: {0:0.000};{1:0.000};{2:0.000};{3:0.000}", m_CurrentDistance - m_StartDistance, m_CurrentX - m_StartX, m_CurrentY - m_StartY, m_CurrentZ - m_StartZ);
            LogMessageIntern(sTmp);
        }

        public void Close3D()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => { Close3D(); }));
                return;
            }

            // Only writes the close time to the log.
            LogMessageIntern(string.Format("Close;{0}",DateTime.Now));
        }

        public void LogMessage(string message)
        {
            if (InvokeRequired)
            {
                // Posts LogMessageIntern directly instead of re-entering LogMessage.
                BeginInvoke(new Action(() => { LogMessageIntern(message); }));
                return;
            }

            LogMessageIntern(message);
        }

        private void LogMessageIntern(string message)
        {
            m_Log.WriteMessage(message);
        }

        /// <summary>
        /// The marker uses slot 1, green on the XY gauge and magenta on the Z gauge. Its delta
        /// labels show "---" until the next SetCurrentAngles fills them.
        /// </summary>
        private void SetMarkerAngles(double xy, double z)
        {
            m_AngleMarkerXY = xy;
            m_AngleMarkerZ = z;

            lblAngleMarkerXY.Text = xy.ToString("0.00");
            lblAngleMarkerZ.Text = z.ToString("0.00");
            lblAngleDeltaMarkerXY.Text = "---";
            lblAngleDeltaMarkerZ.Text = "---";

            ctlAGaugeXY.MarkerValue(IDXMARKER1, (float)xy);
            ctlAGaugeXY.MarkerColor(IDXMARKER1, Color.Green);
            ctlAGaugeXY.MarkerEnabled(IDXMARKER1, true);
            ctlAGaugeZ.MarkerValue(IDXMARKER1, (float)z);
            ctlAGaugeZ.MarkerColor(IDXMARKER1, Color.Magenta);
            ctlAGaugeZ.MarkerEnabled(IDXMARKER1, true);

            m_AnglesMarkerSet = true;
        }

        private void SetCurrentAngles(double xy, double z)
        {
            m_AngleCurrentXY = xy;
            m_AngleCurrentZ = z;

            // If no start direction has been set yet, the first measured heading that is not NaN
            // becomes the start, which also sets the start marker.
            if (!m_AnglesStartSet && !double.IsNaN(xy))
            {
                SetStartDirection(xy, z);
            }

            lblAngleCurrentXY.Text = double.IsNaN(m_AngleCurrentXY) ? "---" : xy.ToString("0.00");
            lblAngleCurrentZ.Text = z.ToString("0.00");

            // Wraps the heading difference into -180..180. For example, start 350 and current 10
            // give -340, which becomes +20.
            double tmpVal = xy - m_AngleStartXY;
            if (tmpVal < -180) { tmpVal += 360; }
            if (tmpVal > 180) { tmpVal -= 360; }
            lblAngleDeltaXY.Text = tmpVal.ToString("0.00");
            // Inclination is not wrapped, since Calulate computes it with asin, which stays within
            // -90..90.
            lblAngleDeltaZ.Text = (z - m_AngleStartZ).ToString("0.00");

            // A NaN heading leaves the XY needle where it was. The Z needle is always updated.
            if (!double.IsNaN(m_AngleCurrentXY))
            {
                ctlAGaugeXY.Value = (float)xy;
            }
            ctlAGaugeZ.Value = (float)z;

            // Deltas to the marker appear only after a marker has been set.
            if (m_AnglesMarkerSet)
            {
                tmpVal = xy - m_AngleMarkerXY;
                if (tmpVal < -180) { tmpVal += 360; }
                if (tmpVal > 180) { tmpVal -= 360; }
                lblAngleDeltaMarkerXY.Text = tmpVal.ToString("0.00");

                lblAngleDeltaMarkerZ.Text = (z - m_AngleMarkerZ).ToString("0.00");
            }
        }

        private void SetCurrentAnglesSensor(double xy,double z)
        {
            double xySensorSave = xy;
            // Same NaN handling as SetCurrentAngles, but without start or marker logic.
            lblAngleCurrentXYSensor.Text = double.IsNaN(xySensorSave) ? "---" : xy.ToString("0.00");
            lblAngleCurrentZSensor.Text = z.ToString("0.00");

            if (!double.IsNaN(xySensorSave))
            {
                ctlAGaugeXYSensor.Value = (float)xy;
            }
            ctlAGaugeZSensor.Value = (float)z;
        }

        private void Calulate()
        {
            // Runs in three stages: offsets from the start and their overall heading, the heading
            // and inclination of the step since the last accepted update, and the deviation from
            // the planned line.
            try
            {
				// calc deltas from start, y=x*sin(a)+c
                double deltaDist = m_CurrentDistance - m_StartDistance;
				double deltaX = m_CurrentX - m_StartX;
                double deltaY = m_CurrentY - m_StartY;
                double deltaZ = m_CurrentZ - m_StartZ;

                lblDeltaPosDistance.Text = deltaDist.ToString("0.000");
				lblDeltaPosX.Text = deltaX.ToString("0.000");
				lblDeltaPosY.Text = deltaY.ToString("0.000");
				lblDeltaPosZ.Text = deltaZ.ToString("0.000");

                // calc alpha from deltaX and deltaY = y=ax
                double dist = Math.Sqrt(deltaX * deltaX + deltaY * deltaY);
                double alpha;
                // Acos gives the angle from +X in 0..180, mirrored to 180..360 for negative Y.
                // Subtracting from 90 turns it into a clockwise heading from +Y. Examples: (0,1)
                // gives 0, (1,0) gives 90, and (0,-1) gives 270, then -180, then 180.
                if (deltaY >= 0)
                { alpha = Math.Acos(deltaX / dist) * 180 / Math.PI; }
                else
                { alpha = 360 - Math.Acos(deltaX / dist) * 180 / Math.PI; }
                alpha = 90 - alpha;
                if (alpha < 0)
                { alpha += 360; }
                lblDeltaAlpha.Text = alpha.ToString("0.00");

				// deviation in angle from planned to pseudo-measured direction
                double alphaDev = alpha - m_AngleStartXY;
                if (alphaDev < -180) { alphaDev += 360; }
                if (alphaDev > 180) { alphaDev -= 360; }
                lblNonlinearityAlpha.Text = alphaDev.ToString("0.00");

                // calc deltas for last position
                deltaDist = m_CurrentDistance - m_LastDistance;
                deltaX = m_CurrentX - m_LastX;
                deltaY = m_CurrentY - m_LastY;
                deltaZ = m_CurrentZ - m_LastZ;

                dist = Math.Sqrt(deltaX * deltaX + deltaY * deltaY);
                if (deltaY >= 0)
                { alpha = Math.Acos(deltaX / dist) * 180 / Math.PI; }
                else
                { alpha = 360 - Math.Acos(deltaX / dist) * 180 / Math.PI; }
                alpha = 90 - alpha;
                if (alpha < 0)
                { alpha += 360; }

                // The 3D step length. The inclination is the asin of the vertical part over this
                // length; a step of (3,0,4) gives length 5 and about 53.13 degrees.
                dist = Math.Sqrt(dist * dist + deltaZ * deltaZ);
                double angleZ = Math.Asin(deltaZ / dist) * 180 / Math.PI;

				// only update gauage, if distance change is significant
				if (deltaDist != 0)
				{
					SetCurrentAngles(alpha,angleZ);
				}

                lblLastDeltaDistance.Text = deltaDist.ToString("0.000");
                lblLastDeltaX.Text = deltaX.ToString("0.000");
                lblLastDeltaY.Text = deltaY.ToString("0.000");
                lblLastDeltaZ.Text = deltaZ.ToString("0.000");
                lblLastAlpha.Text = alpha.ToString("0.00");

                // calc nonlinerarity
                deltaDist = m_CurrentDistance - m_StartDistance;
				// reset measurement from start to pseudo-meas (calculated before) to ideal (planned) 
                deltaX = deltaDist * Math.Sin(m_AngleStartXY * Math.PI / 180) + m_StartX;
                deltaY = deltaDist * Math.Cos(m_AngleStartXY * Math.PI / 180) + m_StartY;
                deltaZ = deltaDist * Math.Sin(m_AngleStartZ * Math.PI / 180) + m_StartZ;

				// calculate difference between to-be or planned line and pseudo or measured line
                lblNonlinearityX.Text = (m_CurrentX - deltaX).ToString("0.0000");
                lblNonlinearityY.Text = (m_CurrentY - deltaY).ToString("0.0000");
                lblNonlinearityZ.Text = (m_CurrentZ - deltaZ).ToString("0.0000");

                // The horizontal gap between the measured and planned points, also shown as a
                // percentage of the distance travelled: 0.5 after 10 gives 5.0.
                deltaX = m_CurrentX - deltaX;
                deltaY = m_CurrentY - deltaY;
                double deltaXY = Math.Sqrt(deltaX * deltaX + deltaY * deltaY);

                lblNonlinearityXY.Text = deltaXY.ToString("0.0000");
                lblNonlinearityPercent.Text = (deltaXY * 100 / deltaDist).ToString("0.0");
            }
            catch (Exception ex)
            {
                // Any exception is logged under this class and method name. The remaining labels
                // for this update keep their old text.
                clsLogging.WriteException(clsCore.enmClassTypes.form, CLASS_NAME, "Calulate", "", ex);
            }
        }
    }
}
