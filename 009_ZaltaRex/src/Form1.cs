/*
 * Runs a Windows Forms 3D position simulator that another process drives through a pair of
 * mailslots. A 20 ms timer reads incoming command packets, decodes a 16-bit command code, forwards
 * start position, start direction and measurement calls to Calulate3D, and sends computed
 * positions or sensor orientation back as packed doubles. The XY and Z trackbars, compass buttons
 * and gauges let the user set the simulated direction, which each change pushes to
 * Calulate3D.SetDirections. Incoming start directions also move the trackbars, so the UI and
 * Calulate3D stay on the same angles.
 */
using System;
using System.Text;
using System.Reflection;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using TORLATIX.Core.Comm;
using TORLATIX.Core;
using OSD_Simulator;

namespace ZaltaRex
{
    public class Form1 : System.Windows.Forms.Form
    {
        #region Fields
        const clsLogging.enmMsgTypes MSG_TYPE = clsLogging.enmMsgTypes.Trace;
        /// <summary>
        /// Used both as the configuration section for the saved window rectangle and as the caption
        /// of the startup error box.
        /// </summary>
        const string CLASS_NAME = "ZaltaRex";
        const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.FormClass;
        #endregion //Fields
        
        #region DEFINES
        public const double DEG2RAD = Math.PI / 180.0;
        public const double RAD2DEG = 180.0 / Math.PI;
        #endregion
        /// <summary>
        /// Command codes carried little-endian in the first two bytes of each incoming packet and
        /// echoed in the first byte of replies.
        /// </summary>
        private enum  WC3DCommands
        {
          none          =0,
          Init          =1,
          Close         =2,
          SetStartDirection =3,
          SetStartPosition =4,
          GetPosition   = 5,
          StartMeasurement =6,
          StopMeasurement =7,
          SetDevice   =8,
          SetObjectNames  =9,
          GetSensorOrientation = 10,
        }

         /// <summary>
         /// Values arrive as a 32-bit integer in a SetDevice packet; a number with no matching
         /// member is still stored and logs as that number.
         /// </summary>
         private enum WC3DDevices
        {
          none  = 0,
          Ibak3DGS = 56,
          RauschLatras = 66,
          iPEK3D = 69,
          AlnoLorSim = 87,
          MiveZa3D = 92
        }

        /// <summary>
        /// Chooses how SetStartDirection reads its two doubles: as a vector for Ibak3DGS and
        /// MiveZa3D, otherwise as XY and Z angles.
        /// </summary>
        private WC3DDevices  m_3DDevice = WC3DDevices.none;
       
        /// <summary>
        /// Receive buffer reused for every packet; ReadData fills it and sets DataLen, and the
        /// payload after the two command bytes is decoded in place.
        /// </summary>
        private byte[] Data = new byte[5000];

        private clsMailslot oMS;
        private clsTxtMessageLog m_MsgLog;

        /// <summary>
        /// Start position kept from the last SetStartPosition so each GetPosition reply can also
        /// show the delta from it.
        /// </summary>
        private double startPosX         = 0.0;
        private double startPosY         = 0.0;
        private double startPosZ         = 0.0;
        /// <summary>
        /// Start direction in degrees clockwise, in [0, 360) once a SetStartDirection has been
        /// handled; shown in the labels and used to set trkXY.
        /// </summary>
        private double directionOffsetXY = 0.0;
        private double directionOffsetZ  = 0.0;
        /// <summary>
        /// Distance from the last StartMeasurement, subtracted from the distance in each
        /// GetPosition to show the distance delta.
        /// </summary>
        private double startDist         = 0.0;
        private double currentDist       = 0.0;
        /// <summary>
        /// Time of the last mouse release on trkXY, or 0 while the mouse is down or no snap-back is
        /// pending; timer1_Tick reads it.
        /// </summary>
        int m_trkXY_MouseUpTime = 0;

        /// <summary>
        /// Full form width from the designer; Form1_Load narrows the form to hide the data panel,
        /// and chkShowData restores this width.
        /// </summary>
        private int m_InitWidth;
        private clsConfiguration m_cfg;
        private int		m_MessageCount = 0;
        private int     m_MsgCount = 0;
        /// <summary>
        /// msTimer value when the last packet arrived; drives the elapsed-ms prefix of log lines
        /// and the red/green activity indicator.
        /// </summary>
        private int     m_LastActivityTime = 0;
        uint            DataLen;
        byte[]          SndData;

        public Form1()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Sets up the form in a fixed order. The mailslot comes first, and the form closes if it
        /// fails. The timer is enabled last, because timer1_Tick uses both oMS and m_MsgLog.
        /// </summary>
        private void Form1_Load(object sender, System.EventArgs e)
        {
            if (!CreateMailslot())
            {
                MessageBox.Show("Can't create mailslot", Form1.CLASS_NAME);
                Close();
                return;
            }

            m_InitWidth = Width;
            // Cuts the form off just right of the trackbar area so the data group box and log are
            // hidden until "show data" is checked.
            Width = groupBox1.Left + 10;           
            m_MsgLog = new clsTxtMessageLog(txtLog);
            m_MsgLog.WriteTimeFlag = false;

            // The Z gauge only draws a half circle, so its centre sits near the left edge rather
            // than in the middle.
            ctlAGaugeXY.Center = new System.Drawing.Point(ctlAGaugeXY.Width / 2, ctlAGaugeXY.Height / 2);
            ctlAGaugeZ.Center = new System.Drawing.Point(40, ctlAGaugeZ.Height / 2);
            SetGaugeSize(ctlAGaugeXY);
            SetGaugeSize(ctlAGaugeZ);

            Version ver = Assembly.GetExecutingAssembly().GetName().Version;

            string verinfo = " V" + ver.Major.ToString() + "." + ver.Minor.ToString() + "." + ver.Build.ToString() + "." + ver.Revision.ToString();
            Text += verinfo;

            m_cfg = new clsConfiguration(clsCore.RunningAppName);
            System.Drawing.Rectangle sz = m_cfg.GetRectangle(CLASS_NAME, "frmRect", Bounds);
            // Width and height of the stored rectangle are zeroed before it is passed on, so only
            // the saved location is handed to MoveFormToPosition.
            sz.Width = sz.Height = 0;
            clsMaWin.MoveFormToPosition(this, clsMaW.enmPositions.Middle, clsMaW.enmPositions.Center, sz, 150, 150);

            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trace, clsCore.enmClassTypes.FormClass, CLASS_NAME, "Form1_Load", "loaded");

            timer1.Enabled = true;
        }

        /// <summary>
        /// Saves the window rectangle for the next start. RestoreBounds is used when the form is
        /// not in the Normal state, so a minimised form still stores its normal size. m_cfg is null
        /// when Form1_Load closed the form before creating it.
        /// </summary>
        private void Form1_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (m_cfg != null)
            {
                m_cfg.Set(CLASS_NAME, "frmRect", (WindowState == FormWindowState.Normal) ? Bounds : RestoreBounds);
            }
        }

        /// <summary>
        /// Fits all gauge rings to the control height. With the designer height of 168 the XY gauge
        /// gets radius 64: major ticks run from 54 to 64, minor and intermediate ticks from 59 to
        /// 64, and numbers sit at 74. The five-entry range arrays match the five ranges the
        /// designer defines.
        /// </summary>
        private void SetGaugeSize(ctlAGauge gauge)
        {
            int radius;

            radius = ((gauge.Height / 2) - 20);

            gauge.BaseArcRadius = radius;
            gauge.NeedleRadius = radius;

            gauge.ScaleLinesInterOuterRadius = radius;
            gauge.ScaleLinesInterInnerRadius = radius - 5;

            gauge.ScaleLinesMajorOuterRadius = radius;
            gauge.ScaleLinesMajorInnerRadius = radius - 10;

            gauge.ScaleLinesMinorOuterRadius = radius;
            gauge.ScaleLinesMinorInnerRadius = radius - 5;

            gauge.ScaleNumbersRadius = radius + 10;

            gauge.RangesInnerRadius = new Int32[] { radius - 10, radius - 10, radius - 10, radius - 10, radius - 10 };
            gauge.RangesOuterRadius = new Int32[] { radius, radius, radius, radius, radius };

        }

        #region Utility
        /// <summary>
        /// Converts the trackbar value, in tenths of a degree from -450 to 4050, into a direction
        /// in [0, 360). For example -30 gives -3.0 and then 357.0, and 4000 gives 400.0 and then
        /// 40.0. The current Z value is sent together with it.
        /// </summary>
        private void trkXY_Scroll(object sender, System.EventArgs e)
        {
            double direction;

            direction = trkXY.Value / 10.0;
            if (direction < 0.0)
            {
                direction += 360.0;
            }
            if (direction >= 360.0)
            {
                direction -= 360.0;
            }
            Calulate3D.SetDirections(direction, trkZ.Value / 10.0);
            lblDirectionXY.Text = direction.ToString("0.0") + "°";
            ctlAGaugeXY.Value = (float)direction;
        }

        private void trkZ_Scroll(object sender, System.EventArgs e)
        {
            // Z needs no wrapping because trkZ is limited to -900..900, i.e. -90° to +90°.
            Calulate3D.SetDirections(trkXY.Value / 10.0, trkZ.Value / 10.0);
            lblDirectionZ.Text = (trkZ.Value / 10.0).ToString() + "°";
            ctlAGaugeZ.Value = (float)trkZ.Value / 10.0f;
         }


        /// <summary>
        /// The button handlers below set the trackbar and then call the Scroll handler directly,
        /// because setting Value in code does not raise Scroll, and only the handler updates
        /// Calulate3D, the label and the gauge.
        /// </summary>
        private void btnZ_Zero_Click(object sender, System.EventArgs e)
        {
            trkZ.Value = 0;
            trkZ_Scroll(null, null);
        }

        private void btnZ_Plus_Click(object sender, System.EventArgs e)
        {
            // One step is 10 tenths, i.e. 1°, clamped to the trackbar ends instead of wrapping.
            trkZ.Value = Math.Min(trkZ.Value + 10, trkZ.Maximum);
            trkZ_Scroll(null, null);
        }

        private void btnZ_Minus_Click(object sender, System.EventArgs e)
        {
            trkZ.Value = Math.Max(trkZ.Value - 10, trkZ.Minimum);
            trkZ_Scroll(null, null);
        }

        /// <summary>
        /// Compass presets in tenths of a degree clockwise from north: N 0, NE 450, E 900, SE 1350,
        /// S 1800, SW 2250, W 2700, NW 3150.
        /// </summary>
        private void btnXY_N_Click(object sender, System.EventArgs e)
        {
            trkXY.Value = 0;
            trkXY_Scroll(null, null);
        }

        private void btnXY_NW_Click(object sender, System.EventArgs e)
        {
            trkXY.Value = 3150;
            trkXY_Scroll(null, null);
        }

        private void btnXY_W_Click(object sender, System.EventArgs e)
        {
            trkXY.Value = 2700;
            trkXY_Scroll(null, null);
        }

        private void btnXY_SW_Click(object sender, System.EventArgs e)
        {
            trkXY.Value = 2250;
            trkXY_Scroll(null, null);
        }

        private void btnXY_S_Click(object sender, System.EventArgs e)
        {
            trkXY.Value = 1800;
            trkXY_Scroll(null, null);
        }

        private void btnXY_SE_Click(object sender, System.EventArgs e)
        {
            trkXY.Value = 1350;
            trkXY_Scroll(null, null);
        }

        private void btnXY_E_Click(object sender, System.EventArgs e)
        {
            trkXY.Value = 900;
            trkXY_Scroll(null, null);
        }

        private void btnXY_NE_Click(object sender, System.EventArgs e)
        {
            trkXY.Value = 450;
            trkXY_Scroll(null, null);
        }

        /// <summary>
        /// Offsets are in tenths of a degree, so -10 is one degree and +450 is 45 degrees;
        /// AddXYOffset handles wrapping past the trackbar ends.
        /// </summary>
        private void btnXY_m1_Click(object sender, System.EventArgs e)
        {
            AddXYOffset(-10);
        }

        private void btnXY_p1_Click(object sender, System.EventArgs e)
        {
            AddXYOffset(+10);
        }

        private void btnXY_m5_Click(object sender, System.EventArgs e)
        {
            AddXYOffset(-50);
        }

        private void btnXY_p5_Click(object sender, System.EventArgs e)
        {
            AddXYOffset(+50);
        }

        private void btnXY_m10_Click(object sender, System.EventArgs e)
        {
            AddXYOffset(-100);
        }

        private void btnXY_p10_Click(object sender, System.EventArgs e)
        {
            AddXYOffset(+100);
        }

        private void btnXY_m30_Click(object sender, System.EventArgs e)
        {
            AddXYOffset(-300);
        }

        private void btnXY_p30_Click(object sender, System.EventArgs e)
        {
            AddXYOffset(+300);
        }

        private void btnXY_m45_Click(object sender, System.EventArgs e)
        {
            AddXYOffset(-450);
        }

        private void btnXY_p45_Click(object sender, System.EventArgs e)
        {
            AddXYOffset(+450);
        }

        private void chkStayOnTop_CheckedChanged(object sender, System.EventArgs e)
        {
            TopMost = chkStayOnTop.Checked;
        }

        private void chkShowData_CheckedChanged(object sender, System.EventArgs e)
        {
            // Toggles between the full designer width and the narrowed width set in Form1_Load.
            Width = (chkShowData.Checked) ? m_InitWidth : groupBox1.Left + 10;
        }
        #endregion // Utility

        private void picXY_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        }

        private void picZ_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        }

        #region Communication
        /// <summary>
        /// Opens the receiving mailslot first; a nonzero return from CreateMailslot counts as
        /// failure. It then connects to the sending mailslot used for replies. Any exception is
        /// logged and also reported as failure, which makes Form1_Load close the form.
        /// </summary>
        private bool CreateMailslot()
        {

            try
            {
                oMS = new clsMailslot();
                // Create Client command mailslot
                if (oMS.CreateMailslot(@"ValvaRiaMailSlotDataTo3DSimulator") != 0)
                {
                    return false;
                }
                oMS.ConnectMailslot(@"ValvaRiaMailSlotDataFrom3DSimulator", "");
            }
            catch (Exception ex)
            {
                clsLogging.WriteException
                    (clsCore.enmClassTypes.FormClass, CLASS_NAME, "CreateMailslot", "", ex);
                return false;
            }
            return true;
        }

        #endregion // Communication

        /// <summary>
        /// Moves trkXY by offset tenths and wraps by a full turn only when the result leaves
        /// -450..4050. For example 3900 + 300 = 4200 becomes 600 (60°), and 100 - 450 = -350 stays,
        /// because it is still in range and trkXY_Scroll shows it as 325°.
        /// </summary>
        private void AddXYOffset(int offset)
        {
            int tmp;

            tmp = trkXY.Value + offset;
            if (tmp > trkXY.Maximum)
            {
                tmp -= 3600;
            }
            if (tmp < trkXY.Minimum)
            {
                tmp += 3600;
            }
            trkXY.Value = tmp;
            trkXY_Scroll(null, null);
        }

        /// <summary>
        /// Runs every 20 ms on the UI thread. It returns at once if CheckMailslot fails. Otherwise,
        /// when a message is waiting, it handles packets in a loop that stops on a read error, an
        /// empty packet, after 10 packets, or at once if the NextSize from the initial check was 10
        /// or less. After the packets it updates the activity colour and snaps trkXY back from its
        /// overflow band.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            int tmpI;
            double tmpD1, tmpD2;
            uint NextSize = 0, NumOfMessages = 0;
            int currSecond;
            uint NumOfMSExec;

            if (oMS.CheckMailslot(out NumOfMessages, out NextSize) != 0)
            {
                return;
            }
            try {
                if (NextSize > 0)
                {
                    NumOfMSExec = 0;
                    do
                    {
                        // A nonzero return or a zero-length read ends the batch; any packets left
                        // wait for the next tick.
                        if (oMS.ReadData(ref Data, out DataLen) != 0 || DataLen == 0)
                            break;
                        // ... add count of received messages
                        m_MessageCount += 1;

                        // Two-byte little-endian command code: bytes 05 00 give 5 (GetPosition).
                        WC3DCommands commnd = ((WC3DCommands)(Data[0] + Data[1] * 256));
                        m_MsgCount += 1;
                        // currSecond is the milliseconds since the previous packet, not seconds;
                        // it prefixes each log line, padded to five digits.
                        lblActivity.Text = (TimeBase.msTimer - m_LastActivityTime).ToString();
                        currSecond = (int)(TimeBase.msTimer - m_LastActivityTime);
                        m_LastActivityTime = (int)TimeBase.msTimer;

                        switch (commnd)
                        {
                            case WC3DCommands.Init:
                                Calulate3D.Init();
                                lblInitialised.Text = "yes";
                                m_MsgLog.WriteMessage(currSecond.ToString("00000") + " Init");
                                break;
                            case WC3DCommands.Close:
                                Calulate3D.Close();
                                lblInitialised.Text = "no";
                                m_MsgLog.WriteMessage(currSecond.ToString("00000") + " Close");
                                break;
                            case WC3DCommands.GetPosition:
                                if (chkLogGetPosition.Checked)
                                {
                                    m_MsgLog.WriteMessage(currSecond.ToString("00000") + " Get position");
                                }
                                double x, y, z;
                                // The request carries one double at offset 2, the current
                                // travelled distance, from which Calulate3D computes x, y and z.
                                currentDist = BitConverter.ToDouble(Data, 2);
                                Calulate3D.GetPosition(currentDist, out x, out y, out z);
                                lblCurrentPosX.Text = x.ToString("0.0000");
                                lblCurrentPosY.Text = y.ToString("0.0000");
                                lblCurrentPosZ.Text = z.ToString("0.0000");
                                lblCurrentPosDist.Text = currentDist.ToString("0.0000");
                                lblDeltaPosX.Text = (x - startPosX).ToString("0.0000");
                                lblDeltaPosY.Text = (y - startPosY).ToString("0.0000");
                                lblDeltaPosZ.Text = (z - startPosZ).ToString("0.0000");
                                lblDeltaPosDist.Text = (currentDist - startDist).ToString("0.0000");

                                // Reply layout is 26 bytes: command in byte 0, zero in byte 1,
                                // then x, y and z as 8-byte doubles at offsets 2, 10 and 18, in
                                // the machine's byte order from BitConverter.
                                SndData = new byte[8 * 3 + 2];
                                SndData[0] = (byte)WC3DCommands.GetPosition;
                                SndData[1] = 0;
                                byte[] xData = BitConverter.GetBytes(x);
                                SndData[2] = xData[0];
                                SndData[3] = xData[1];
                                SndData[4] = xData[2];
                                SndData[5] = xData[3];
                                SndData[6] = xData[4];
                                SndData[7] = xData[5];
                                SndData[8] = xData[6];
                                SndData[9] = xData[7];

                                xData = BitConverter.GetBytes(y);
                                SndData[10] = xData[0];
                                SndData[11] = xData[1];
                                SndData[12] = xData[2];
                                SndData[13] = xData[3];
                                SndData[14] = xData[4];
                                SndData[15] = xData[5];
                                SndData[16] = xData[6];
                                SndData[17] = xData[7];

                                xData = BitConverter.GetBytes(z);
                                SndData[18] = xData[0];
                                SndData[19] = xData[1];
                                SndData[20] = xData[2];
                                SndData[21] = xData[3];
                                SndData[22] = xData[4];
                                SndData[23] = xData[5];
                                SndData[24] = xData[6];
                                SndData[25] = xData[7];
                                oMS.SendData(SndData);

                                break;
                            case WC3DCommands.SetStartDirection:
                                // Two doubles at offsets 2 and 10; if either equals -1234 the
                                // whole command is skipped and nothing changes.
                                tmpD1 = BitConverter.ToDouble(Data, 2);
                                tmpD2 = BitConverter.ToDouble(Data, 10);
                                if ((tmpD1 == -1234) || (tmpD2 == -1234))
                                {
                                    m_MsgLog.WriteMessage(currSecond.ToString("00000") + " SetStartDirection: -1234 ignored");
                                    break;
                                }
                                // For these devices the doubles are a direction vector (x, y),
                                // turned into a clockwise bearing from +y. Asin gives -90..90, and
                                // the quadrant checks extend it. For example (0, -1) gives 0 and
                                // then 180, (-1, -1) gives -45, then -135, then 225, and (1, 0)
                                // gives 90. A zero vector gives 0. The Z offset is set to 0.
                                if ((m_3DDevice == Form1.WC3DDevices.Ibak3DGS) ||
                                    (m_3DDevice == Form1.WC3DDevices.MiveZa3D))
                                {
                                    double tmp;
                                    tmp = Math.Sqrt(tmpD1 * tmpD1 + tmpD2 * tmpD2);
                                    if (tmp == 0.0)
                                    {
                                        directionOffsetXY = 0;
                                    }
                                    else
                                    {
                                        directionOffsetXY = Math.Asin(tmpD1 / tmp) * RAD2DEG;
                                        if ((tmpD1 >= 0.0) && (tmpD2 < 0.0))
                                        {
                                            directionOffsetXY = 180.0 - directionOffsetXY;
                                        }
                                        else if ((tmpD1 < 0.0) && (tmpD2 < 0.0))
                                        {
                                            directionOffsetXY = -180.0 - directionOffsetXY;
                                        }
                                        if (directionOffsetXY < 0)
                                        {
                                            directionOffsetXY += 360;
                                        }
                                    }
                                    directionOffsetZ = 0.0;
                                    m_MsgLog.WriteMessage(currSecond.ToString("00000") + " SetStartDirection: X = " + tmpD1.ToString("0.000") + ", Y=" + tmpD2.ToString("0.000") + " ==> " + directionOffsetXY.ToString("0.000") + "° cw");
                                }
                                else
                                {
                                    // Other devices send the XY angle counterclockwise and the Z
                                    // angle directly. Calulate3D gets the raw values, and the
                                    // stored XY is then turned into a clockwise angle: 30 becomes
                                    // -30 and then 330.
                                    directionOffsetXY = tmpD1;
                                    directionOffsetZ = tmpD2;
                                    Calulate3D.SetStartdirection(directionOffsetXY, directionOffsetZ);
                                    directionOffsetXY *= -1.0;
                                    if (directionOffsetXY < 0.0)
                                    {
                                        directionOffsetXY += 360.0;
                                    }
                                    m_MsgLog.WriteMessage(currSecond.ToString("00000") + " SetStartDirection: XY = " + tmpD1.ToString("0.000") + "° ccw ==> " + directionOffsetXY.ToString("0.000") + "° cw, Z=" + directionOffsetZ.ToString("0.000") + "°");
                                }
                                lblStartDirXY.Text = directionOffsetXY.ToString("0.000") + "°";
                                lblStartDirZ.Text = directionOffsetZ.ToString("0.000") + "°";

                                // Set Tracker XY to start direction
                                tmpI = Convert.ToInt32(directionOffsetXY * 10.0);
                                if (tmpI > trkXY.Maximum)
                                {
                                    tmpI -= 3600;
                                }
                                if (tmpI < trkXY.Minimum)
                                {
                                    tmpI += 3600;
                                }
                                trkXY.Value = tmpI;
                                trkXY_Scroll(null, null);
                                // Set Trackebar Z to start direction
                                tmpI = Convert.ToInt32(directionOffsetZ * 10.0);
                                if (tmpI > trkZ.Maximum)
                                {
                                    tmpI = trkZ.Maximum;
                                }
                                if (tmpI < trkZ.Minimum)
                                {
                                    tmpI = trkZ.Minimum;
                                }
                                trkZ.Value = tmpI;
                                trkZ_Scroll(null, null);

                                break;
                            case WC3DCommands.SetStartPosition:
                                // Three doubles at offsets 2, 10 and 18. The current-position
                                // labels are reset because they referred to the old start.
                                startPosX = BitConverter.ToDouble(Data, 2);
                                startPosY = BitConverter.ToDouble(Data, 10);
                                startPosZ = BitConverter.ToDouble(Data, 18);
                                Calulate3D.SetStartPosition(startPosX, startPosY, startPosZ);
                                lblStartPosX.Text = startPosX.ToString("0.0000");
                                lblStartPosY.Text = startPosY.ToString("0.0000");
                                lblStartPosZ.Text = startPosZ.ToString("0.0000");
                                // reset current position
                                lblCurrentPosX.Text = "---";
                                lblCurrentPosY.Text = "---";
                                lblCurrentPosZ.Text = "---";
                                lblCurrentPosDist.Text = "---";
                                m_MsgLog.WriteMessage(currSecond.ToString("00000") + " SetStartPosition: X = " + startPosX.ToString("0.0000") + ", Y=" + startPosY.ToString("0.0000") + ", Z=" + startPosZ.ToString("0.0000"));
                                break;
                            case WC3DCommands.StartMeasurement:
                                // The starting distance at offset 2 is kept so later GetPosition
                                // replies can show the distance travelled since this command.
                                startDist = BitConverter.ToDouble(Data, 2);
                                Calulate3D.StartMeasurement(startDist);
                                lblMeasurementState.Text = "Running";
                                lblStartPosDist.Text = startDist.ToString("0.0000");

                                m_MsgLog.WriteMessage(currSecond.ToString("00000") + " StartMeasurement: distance = " + startDist.ToString("0.0000"));
                                break;
                            case WC3DCommands.StopMeasurement:
                                Calulate3D.StopMeasurement();
                                lblMeasurementState.Text = "Stopped";
                                m_MsgLog.WriteMessage(currSecond.ToString("00000") + " StopMeasurement");
                                break;
                            case WC3DCommands.SetDevice:
                                // Reads a 32-bit integer at offset 2; this only affects how later
                                // SetStartDirection packets are read.
                                m_3DDevice = (Form1.WC3DDevices)BitConverter.ToInt32(Data, 2);
                                m_MsgLog.WriteMessage(currSecond.ToString("00000") + " 3D device:" + m_3DDevice.ToString());
                                break;
                            case WC3DCommands.SetObjectNames:
                                string s;
                                // The rest of the packet after the two command bytes is decoded as
                                // UTF-8 text and only logged.
                                s = Encoding.UTF8.GetString(Data, 2, (int)DataLen - 2);
                                m_MsgLog.WriteMessage(currSecond.ToString("00000") + " Object names:" + s);
                                break;
                            // Its log line is also gated by the "log get position" checkbox,
                            // because this request too can arrive on every poll.
                            case WC3DCommands.GetSensorOrientation:
                                if (chkLogGetPosition.Checked)
                                {
                                    m_MsgLog.WriteMessage(currSecond.ToString("00000") + " Get sensor orientation");
                                }
                                // Reply is 18 bytes: command and a zero byte, then direction and
                                // slope as doubles at offsets 2 and 10, as read from Calulate3D.
                                SndData = new byte[16 + 2];
                                SndData[0] = (byte)WC3DCommands.GetSensorOrientation;
                                SndData[1] = 0;
                                double direction, slope;
                                Calulate3D.GetDirections( out direction, out slope);
                                xData = BitConverter.GetBytes(direction);
                                SndData[2] = xData[0];
                                SndData[3] = xData[1];
                                SndData[4] = xData[2];
                                SndData[5] = xData[3];
                                SndData[6] = xData[4];
                                SndData[7] = xData[5];
                                SndData[8] = xData[6];
                                SndData[9] = xData[7];

                                xData = BitConverter.GetBytes(slope);
                                SndData[10] = xData[0];
                                SndData[11] = xData[1];
                                SndData[12] = xData[2];
                                SndData[13] = xData[3];
                                SndData[14] = xData[4];
                                SndData[15] = xData[5];
                                SndData[16] = xData[6];
                                SndData[17] = xData[7];
                                oMS.SendData(SndData);
                                break;
                            default:
                                m_MsgLog.WriteMessage(currSecond.ToString() + " Unknown command: "
                                    + ((int)commnd).ToString() + ", " + commnd.ToString());
                                break;
                        }
                        NumOfMSExec +=1;
                    } while ((NumOfMSExec < 10) && (NextSize > 10));
                }        
                // Turns the indicator red once more than 250 ms have passed without a packet, and
                // green otherwise.
                if (TimeBase.msTimer - m_LastActivityTime > 250)
                {
                    lblActivity.BackColor = Color.Red;
                }
                else
                {
                    lblActivity.BackColor = Color.LightGreen;
                }
            } 
            catch  (Exception ex)
            {
                // Any exception from decoding or Calulate3D is written to the log and ends
                // processing for this tick; the timer keeps running.
                m_MsgLog.WriteMessage("Exception: " + ex.Message);
            }
            // trkXY values of -450..-1 and 3600..4050 are an overflow band. Once the mouse has
            // been released for more than 250 ms, the value is moved by 3600 into 0..3599, e.g.
            // 3800 becomes 200, and the direction is sent again. A value of 0 in
            // m_trkXY_MouseUpTime means no release is pending, so nothing moves while dragging.
            if (trkXY.Value >= 3600 || trkXY.Value < 0)
            {
                if (m_trkXY_MouseUpTime != 0)
                {
                    if ((TimeBase.msTimer - m_trkXY_MouseUpTime) > 250)
                    {
                        trkXY.Value = trkXY.Value < 0 ? trkXY.Value + 3600 : trkXY.Value - 3600;
                        trkXY_Scroll(null, null);
                        m_trkXY_MouseUpTime = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Turns a click on the XY gauge into a clockwise bearing from straight up around the
        /// control's centre. Screen y grows downward, so it is negated. A click right of the centre
        /// gives 90 and one below it gives 180. The cast binds before the multiplication, so 123.7°
        /// becomes 123 and then 1230 tenths.
        /// </summary>
        private void ctlAGaugeXY_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            int x, y;
            double angle;

            x = e.X - ctlAGaugeXY.Width / 2;
            y = -(e.Y - ctlAGaugeXY.Height / 2);
            double tmp = Math.Sqrt(x*x + y*y);
            if (tmp == 0.0)
            {
                angle = 0.0;
            }
            else
            {
                angle = Math.Asin(x/tmp) * RAD2DEG;
                if ((x >= 0.0) && (y < 0.0))
                {
                    angle = 180.0 - angle;
                }
                else if ((x < 0.0) && (y < 0.0))
                {
                    angle = -180.0 - angle;
                }
                if (angle < 0)
                {
                    angle += 360;
                }
            }
            trkXY.Value = (int)angle * 10;
            trkXY_Scroll(null, null);
        }

        private void trkXY_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Starts the delay after which timer1_Tick may snap trkXY out of its overflow band.
            m_trkXY_MouseUpTime = (int)TimeBase.msTimer;
        }

        private void trkXY_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Clearing the timestamp stops timer1_Tick from moving the slider while the user is
            // dragging it.
            m_trkXY_MouseUpTime = 0;
        }

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblStartPosX;
        private System.Windows.Forms.Label lblCurrentPosX;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblDeltaPosX;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblDeltaPosDist;
        private System.Windows.Forms.Label lblDeltaPosZ;
        private System.Windows.Forms.Label lblDeltaPosY;
        private System.Windows.Forms.Label lblCurrentPosDist;
        private System.Windows.Forms.Label lblCurrentPosZ;
        private System.Windows.Forms.Label lblCurrentPosY;
        private System.Windows.Forms.Label lblStartPosDist;
        private System.Windows.Forms.Label lblStartPosZ;
        private System.Windows.Forms.Label lblStartPosY;
        private System.Windows.Forms.Label lblStartDirZ;
        private System.Windows.Forms.Label lblStartDirXY;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblMeasurementState;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblInitialised;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// Scaled in tenths of a degree from -450 to 4050, a full turn plus 45° on each side; only
        /// 0..3599 is the normal band.
        /// </summary>
        private System.Windows.Forms.TrackBar trkXY;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblDirectionXY;
        private System.Windows.Forms.Label lblDirectionZ;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// Scaled in tenths of a degree from -900 to 900, i.e. -90° to +90°.
        /// </summary>
        private System.Windows.Forms.TrackBar trkZ;
        private System.Windows.Forms.CheckBox chkStayOnTop;
        private System.Windows.Forms.CheckBox chkShowData;
        private System.Windows.Forms.Button btnZ_Zero;
        private System.Windows.Forms.Button btnXY_N;
        private System.Windows.Forms.Button btnXY_NW;
        private System.Windows.Forms.Button btnXY_W;
        private System.Windows.Forms.Button btnXY_SW;
        private System.Windows.Forms.Button btnXY_S;
        private System.Windows.Forms.Button btnXY_SE;
        private System.Windows.Forms.Button btnXY_E;
        private System.Windows.Forms.Button btnXY_NE;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblActivity;
        private System.Windows.Forms.Button btnXY_p10;
        private System.Windows.Forms.Button btnXY_m10;
        private System.Windows.Forms.Button btnXY_m30;
        private System.Windows.Forms.Button btnXY_p30;
        private System.Windows.Forms.Button btnXY_m45;
        private System.Windows.Forms.Button btnXY_p45;
        private System.Windows.Forms.Button btnXY_m5;
        private System.Windows.Forms.Button btnXY_p5;
        /// <summary>
        /// XY gauge runs 0 to 360 on a full circle and Z gauge -90 to 90 on a half arc; Form1_Load
        /// resizes their rings with SetGaugeSize.
        /// </summary>
        private ctlAGauge ctlAGaugeXY;
        private ctlAGauge ctlAGaugeZ;
        private System.Windows.Forms.Button btnZ_Plus;
        private System.Windows.Forms.Button btnZ_Minus;
        private System.Windows.Forms.CheckBox chkLogGetPosition;
        private System.Windows.Forms.Button btnXY_m1;
        private System.Windows.Forms.Button btnXY_p1;

        /// <summary>
        /// Disposes the designer container, which owns timer1, so the timer stops with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and sets timer1 to 20 ms. Only the XY gauge handles mouse clicks,
        /// and only trkXY watches MouseDown and MouseUp for the snap-back logic.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.lblStartPosX = new System.Windows.Forms.Label();
            this.lblCurrentPosX = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblDeltaPosX = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkLogGetPosition = new System.Windows.Forms.CheckBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lblInitialised = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblMeasurementState = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblStartDirZ = new System.Windows.Forms.Label();
            this.lblStartDirXY = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblDeltaPosDist = new System.Windows.Forms.Label();
            this.lblDeltaPosZ = new System.Windows.Forms.Label();
            this.lblDeltaPosY = new System.Windows.Forms.Label();
            this.lblCurrentPosDist = new System.Windows.Forms.Label();
            this.lblCurrentPosZ = new System.Windows.Forms.Label();
            this.lblCurrentPosY = new System.Windows.Forms.Label();
            this.lblStartPosDist = new System.Windows.Forms.Label();
            this.lblStartPosZ = new System.Windows.Forms.Label();
            this.lblStartPosY = new System.Windows.Forms.Label();
            this.trkXY = new System.Windows.Forms.TrackBar();
            this.label4 = new System.Windows.Forms.Label();
            this.lblDirectionXY = new System.Windows.Forms.Label();
            this.lblDirectionZ = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.trkZ = new System.Windows.Forms.TrackBar();
            this.chkStayOnTop = new System.Windows.Forms.CheckBox();
            this.chkShowData = new System.Windows.Forms.CheckBox();
            this.btnZ_Zero = new System.Windows.Forms.Button();
            this.btnXY_N = new System.Windows.Forms.Button();
            this.btnXY_NW = new System.Windows.Forms.Button();
            this.btnXY_W = new System.Windows.Forms.Button();
            this.btnXY_SW = new System.Windows.Forms.Button();
            this.btnXY_S = new System.Windows.Forms.Button();
            this.btnXY_SE = new System.Windows.Forms.Button();
            this.btnXY_E = new System.Windows.Forms.Button();
            this.btnXY_NE = new System.Windows.Forms.Button();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.lblActivity = new System.Windows.Forms.Label();
            this.btnXY_p10 = new System.Windows.Forms.Button();
            this.btnXY_m10 = new System.Windows.Forms.Button();
            this.btnXY_m30 = new System.Windows.Forms.Button();
            this.btnXY_p30 = new System.Windows.Forms.Button();
            this.btnXY_m45 = new System.Windows.Forms.Button();
            this.btnXY_p45 = new System.Windows.Forms.Button();
            this.btnXY_m5 = new System.Windows.Forms.Button();
            this.btnXY_p5 = new System.Windows.Forms.Button();
            this.ctlAGaugeZ = new ctlAGauge();
            this.ctlAGaugeXY = new ctlAGauge();
            this.btnZ_Plus = new System.Windows.Forms.Button();
            this.btnZ_Minus = new System.Windows.Forms.Button();
            this.btnXY_m1 = new System.Windows.Forms.Button();
            this.btnXY_p1 = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkXY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkZ)).BeginInit();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 20;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Start position";
            // 
            // lblStartPosX
            // 
            this.lblStartPosX.Location = new System.Drawing.Point(104, 40);
            this.lblStartPosX.Name = "lblStartPosX";
            this.lblStartPosX.Size = new System.Drawing.Size(80, 13);
            this.lblStartPosX.TabIndex = 1;
            this.lblStartPosX.Text = "---";
            // 
            // lblCurrentPosX
            // 
            this.lblCurrentPosX.Location = new System.Drawing.Point(104, 64);
            this.lblCurrentPosX.Name = "lblCurrentPosX";
            this.lblCurrentPosX.Size = new System.Drawing.Size(80, 13);
            this.lblCurrentPosX.TabIndex = 3;
            this.lblCurrentPosX.Text = "---";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Current position";
            // 
            // lblDeltaPosX
            // 
            this.lblDeltaPosX.Location = new System.Drawing.Point(104, 88);
            this.lblDeltaPosX.Name = "lblDeltaPosX";
            this.lblDeltaPosX.Size = new System.Drawing.Size(80, 13);
            this.lblDeltaPosX.TabIndex = 5;
            this.lblDeltaPosX.Text = "---";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(16, 88);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(71, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Delta position";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkLogGetPosition);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.lblInitialised);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.lblMeasurementState);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.lblStartDirZ);
            this.groupBox1.Controls.Add(this.lblStartDirXY);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.lblDeltaPosDist);
            this.groupBox1.Controls.Add(this.lblDeltaPosZ);
            this.groupBox1.Controls.Add(this.lblDeltaPosY);
            this.groupBox1.Controls.Add(this.lblCurrentPosDist);
            this.groupBox1.Controls.Add(this.lblCurrentPosZ);
            this.groupBox1.Controls.Add(this.lblCurrentPosY);
            this.groupBox1.Controls.Add(this.lblStartPosDist);
            this.groupBox1.Controls.Add(this.lblStartPosZ);
            this.groupBox1.Controls.Add(this.lblStartPosY);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.lblDeltaPosX);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.lblStartPosX);
            this.groupBox1.Controls.Add(this.lblCurrentPosX);
            this.groupBox1.Location = new System.Drawing.Point(376, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(464, 248);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            // 
            // chkLogGetPosition
            // 
            this.chkLogGetPosition.AutoSize = true;
            this.chkLogGetPosition.Location = new System.Drawing.Point(16, 224);
            this.chkLogGetPosition.Name = "chkLogGetPosition";
            this.chkLogGetPosition.Size = new System.Drawing.Size(97, 17);
            this.chkLogGetPosition.TabIndex = 29;
            this.chkLogGetPosition.Text = "log get position";
            this.chkLogGetPosition.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(392, 16);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(64, 13);
            this.label12.TabIndex = 25;
            this.label12.Text = "Distance";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(280, 16);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(80, 13);
            this.label11.TabIndex = 24;
            this.label11.Text = "Z";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(192, 16);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(80, 16);
            this.label10.TabIndex = 23;
            this.label10.Text = "Y";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(104, 16);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(80, 13);
            this.label8.TabIndex = 22;
            this.label8.Text = "X";
            // 
            // lblInitialised
            // 
            this.lblInitialised.Location = new System.Drawing.Point(104, 168);
            this.lblInitialised.Name = "lblInitialised";
            this.lblInitialised.Size = new System.Drawing.Size(64, 13);
            this.lblInitialised.TabIndex = 21;
            this.lblInitialised.Text = "---";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(16, 168);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(50, 13);
            this.label7.TabIndex = 20;
            this.label7.Text = "Initialised";
            // 
            // lblMeasurementState
            // 
            this.lblMeasurementState.Location = new System.Drawing.Point(104, 152);
            this.lblMeasurementState.Name = "lblMeasurementState";
            this.lblMeasurementState.Size = new System.Drawing.Size(64, 13);
            this.lblMeasurementState.TabIndex = 19;
            this.lblMeasurementState.Text = "---";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 152);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 13);
            this.label2.TabIndex = 18;
            this.label2.Text = "Measurement";
            // 
            // lblStartDirZ
            // 
            this.lblStartDirZ.Location = new System.Drawing.Point(280, 120);
            this.lblStartDirZ.Name = "lblStartDirZ";
            this.lblStartDirZ.Size = new System.Drawing.Size(80, 13);
            this.lblStartDirZ.TabIndex = 17;
            this.lblStartDirZ.Text = "---";
            // 
            // lblStartDirXY
            // 
            this.lblStartDirXY.Location = new System.Drawing.Point(104, 120);
            this.lblStartDirXY.Name = "lblStartDirXY";
            this.lblStartDirXY.Size = new System.Drawing.Size(80, 13);
            this.lblStartDirXY.TabIndex = 16;
            this.lblStartDirXY.Text = "---";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(16, 120);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(72, 13);
            this.label6.TabIndex = 15;
            this.label6.Text = "Start direction";
            // 
            // lblDeltaPosDist
            // 
            this.lblDeltaPosDist.Location = new System.Drawing.Point(392, 88);
            this.lblDeltaPosDist.Name = "lblDeltaPosDist";
            this.lblDeltaPosDist.Size = new System.Drawing.Size(64, 13);
            this.lblDeltaPosDist.TabIndex = 14;
            this.lblDeltaPosDist.Text = "---";
            // 
            // lblDeltaPosZ
            // 
            this.lblDeltaPosZ.Location = new System.Drawing.Point(280, 88);
            this.lblDeltaPosZ.Name = "lblDeltaPosZ";
            this.lblDeltaPosZ.Size = new System.Drawing.Size(80, 13);
            this.lblDeltaPosZ.TabIndex = 13;
            this.lblDeltaPosZ.Text = "---";
            // 
            // lblDeltaPosY
            // 
            this.lblDeltaPosY.Location = new System.Drawing.Point(192, 88);
            this.lblDeltaPosY.Name = "lblDeltaPosY";
            this.lblDeltaPosY.Size = new System.Drawing.Size(80, 16);
            this.lblDeltaPosY.TabIndex = 12;
            this.lblDeltaPosY.Text = "---";
            // 
            // lblCurrentPosDist
            // 
            this.lblCurrentPosDist.Location = new System.Drawing.Point(392, 64);
            this.lblCurrentPosDist.Name = "lblCurrentPosDist";
            this.lblCurrentPosDist.Size = new System.Drawing.Size(64, 13);
            this.lblCurrentPosDist.TabIndex = 11;
            this.lblCurrentPosDist.Text = "---";
            // 
            // lblCurrentPosZ
            // 
            this.lblCurrentPosZ.Location = new System.Drawing.Point(280, 64);
            this.lblCurrentPosZ.Name = "lblCurrentPosZ";
            this.lblCurrentPosZ.Size = new System.Drawing.Size(80, 13);
            this.lblCurrentPosZ.TabIndex = 10;
            this.lblCurrentPosZ.Text = "---";
            // 
            // lblCurrentPosY
            // 
            this.lblCurrentPosY.Location = new System.Drawing.Point(192, 64);
            this.lblCurrentPosY.Name = "lblCurrentPosY";
            this.lblCurrentPosY.Size = new System.Drawing.Size(80, 16);
            this.lblCurrentPosY.TabIndex = 9;
            this.lblCurrentPosY.Text = "---";
            // 
            // lblStartPosDist
            // 
            this.lblStartPosDist.Location = new System.Drawing.Point(392, 40);
            this.lblStartPosDist.Name = "lblStartPosDist";
            this.lblStartPosDist.Size = new System.Drawing.Size(64, 13);
            this.lblStartPosDist.TabIndex = 8;
            this.lblStartPosDist.Text = "---";
            // 
            // lblStartPosZ
            // 
            this.lblStartPosZ.Location = new System.Drawing.Point(280, 40);
            this.lblStartPosZ.Name = "lblStartPosZ";
            this.lblStartPosZ.Size = new System.Drawing.Size(80, 13);
            this.lblStartPosZ.TabIndex = 7;
            this.lblStartPosZ.Text = "---";
            // 
            // lblStartPosY
            // 
            this.lblStartPosY.Location = new System.Drawing.Point(192, 40);
            this.lblStartPosY.Name = "lblStartPosY";
            this.lblStartPosY.Size = new System.Drawing.Size(80, 16);
            this.lblStartPosY.TabIndex = 6;
            this.lblStartPosY.Text = "---";
            // 
            // trkXY
            // 
            this.trkXY.Location = new System.Drawing.Point(8, 32);
            this.trkXY.Maximum = 4050;
            this.trkXY.Minimum = -450;
            this.trkXY.Name = "trkXY";
            this.trkXY.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trkXY.Size = new System.Drawing.Size(45, 344);
            this.trkXY.TabIndex = 22;
            this.trkXY.TickFrequency = 100;
            this.trkXY.Scroll += new System.EventHandler(this.trkXY_Scroll);
            this.trkXY.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trkXY_MouseDown);
            this.trkXY.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trkXY_MouseUp);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 13);
            this.label4.TabIndex = 23;
            this.label4.Text = "Direction XY";
            // 
            // lblDirectionXY
            // 
            this.lblDirectionXY.Location = new System.Drawing.Point(56, 32);
            this.lblDirectionXY.Name = "lblDirectionXY";
            this.lblDirectionXY.Size = new System.Drawing.Size(48, 13);
            this.lblDirectionXY.TabIndex = 24;
            this.lblDirectionXY.Text = "0";
            // 
            // lblDirectionZ
            // 
            this.lblDirectionZ.Location = new System.Drawing.Point(328, 32);
            this.lblDirectionZ.Name = "lblDirectionZ";
            this.lblDirectionZ.Size = new System.Drawing.Size(48, 13);
            this.lblDirectionZ.TabIndex = 27;
            this.lblDirectionZ.Text = "0";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(280, 8);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(80, 13);
            this.label9.TabIndex = 26;
            this.label9.Text = "Direction Z";
            // 
            // trkZ
            // 
            this.trkZ.Location = new System.Drawing.Point(280, 32);
            this.trkZ.Maximum = 900;
            this.trkZ.Minimum = -900;
            this.trkZ.Name = "trkZ";
            this.trkZ.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trkZ.Size = new System.Drawing.Size(45, 344);
            this.trkZ.TabIndex = 25;
            this.trkZ.TickFrequency = 10;
            this.trkZ.Scroll += new System.EventHandler(this.trkZ_Scroll);
            // 
            // chkStayOnTop
            // 
            this.chkStayOnTop.AutoSize = true;
            this.chkStayOnTop.Location = new System.Drawing.Point(24, 392);
            this.chkStayOnTop.Name = "chkStayOnTop";
            this.chkStayOnTop.Size = new System.Drawing.Size(78, 17);
            this.chkStayOnTop.TabIndex = 28;
            this.chkStayOnTop.Text = "stay on top";
            this.chkStayOnTop.UseVisualStyleBackColor = true;
            this.chkStayOnTop.CheckedChanged += new System.EventHandler(this.chkStayOnTop_CheckedChanged);
            // 
            // chkShowData
            // 
            this.chkShowData.AutoSize = true;
            this.chkShowData.Location = new System.Drawing.Point(24, 408);
            this.chkShowData.Name = "chkShowData";
            this.chkShowData.Size = new System.Drawing.Size(75, 17);
            this.chkShowData.TabIndex = 29;
            this.chkShowData.Text = "show data";
            this.chkShowData.UseVisualStyleBackColor = true;
            this.chkShowData.CheckedChanged += new System.EventHandler(this.chkShowData_CheckedChanged);
            // 
            // btnZ_Zero
            // 
            this.btnZ_Zero.Location = new System.Drawing.Point(328, 56);
            this.btnZ_Zero.Name = "btnZ_Zero";
            this.btnZ_Zero.Size = new System.Drawing.Size(32, 23);
            this.btnZ_Zero.TabIndex = 31;
            this.btnZ_Zero.Text = "0";
            this.btnZ_Zero.UseVisualStyleBackColor = true;
            this.btnZ_Zero.Click += new System.EventHandler(this.btnZ_Zero_Click);
            // 
            // btnXY_N
            // 
            this.btnXY_N.Location = new System.Drawing.Point(56, 56);
            this.btnXY_N.Name = "btnXY_N";
            this.btnXY_N.Size = new System.Drawing.Size(40, 23);
            this.btnXY_N.TabIndex = 32;
            this.btnXY_N.Text = "N";
            this.btnXY_N.UseVisualStyleBackColor = true;
            this.btnXY_N.Click += new System.EventHandler(this.btnXY_N_Click);
            // 
            // btnXY_NW
            // 
            this.btnXY_NW.Location = new System.Drawing.Point(56, 224);
            this.btnXY_NW.Name = "btnXY_NW";
            this.btnXY_NW.Size = new System.Drawing.Size(40, 23);
            this.btnXY_NW.TabIndex = 33;
            this.btnXY_NW.Text = "NW";
            this.btnXY_NW.UseVisualStyleBackColor = true;
            this.btnXY_NW.Click += new System.EventHandler(this.btnXY_NW_Click);
            // 
            // btnXY_W
            // 
            this.btnXY_W.Location = new System.Drawing.Point(56, 200);
            this.btnXY_W.Name = "btnXY_W";
            this.btnXY_W.Size = new System.Drawing.Size(40, 23);
            this.btnXY_W.TabIndex = 34;
            this.btnXY_W.Text = "W";
            this.btnXY_W.UseVisualStyleBackColor = true;
            this.btnXY_W.Click += new System.EventHandler(this.btnXY_W_Click);
            // 
            // btnXY_SW
            // 
            this.btnXY_SW.Location = new System.Drawing.Point(56, 176);
            this.btnXY_SW.Name = "btnXY_SW";
            this.btnXY_SW.Size = new System.Drawing.Size(40, 23);
            this.btnXY_SW.TabIndex = 35;
            this.btnXY_SW.Text = "SW";
            this.btnXY_SW.UseVisualStyleBackColor = true;
            this.btnXY_SW.Click += new System.EventHandler(this.btnXY_SW_Click);
            // 
            // btnXY_S
            // 
            this.btnXY_S.Location = new System.Drawing.Point(56, 152);
            this.btnXY_S.Name = "btnXY_S";
            this.btnXY_S.Size = new System.Drawing.Size(40, 23);
            this.btnXY_S.TabIndex = 36;
            this.btnXY_S.Text = "S";
            this.btnXY_S.UseVisualStyleBackColor = true;
            this.btnXY_S.Click += new System.EventHandler(this.btnXY_S_Click);
            // 
            // btnXY_SE
            // 
            this.btnXY_SE.Location = new System.Drawing.Point(56, 128);
            this.btnXY_SE.Name = "btnXY_SE";
            this.btnXY_SE.Size = new System.Drawing.Size(40, 23);
            this.btnXY_SE.TabIndex = 37;
            this.btnXY_SE.Text = "SE";
            this.btnXY_SE.UseVisualStyleBackColor = true;
            this.btnXY_SE.Click += new System.EventHandler(this.btnXY_SE_Click);
            // 
            // btnXY_E
            // 
            this.btnXY_E.Location = new System.Drawing.Point(56, 104);
            this.btnXY_E.Name = "btnXY_E";
            this.btnXY_E.Size = new System.Drawing.Size(40, 23);
            this.btnXY_E.TabIndex = 38;
            this.btnXY_E.Text = "E";
            this.btnXY_E.UseVisualStyleBackColor = true;
            this.btnXY_E.Click += new System.EventHandler(this.btnXY_E_Click);
            // 
            // btnXY_NE
            // 
            this.btnXY_NE.Location = new System.Drawing.Point(56, 80);
            this.btnXY_NE.Name = "btnXY_NE";
            this.btnXY_NE.Size = new System.Drawing.Size(40, 23);
            this.btnXY_NE.TabIndex = 39;
            this.btnXY_NE.Text = "NE";
            this.btnXY_NE.UseVisualStyleBackColor = true;
            this.btnXY_NE.Click += new System.EventHandler(this.btnXY_NE_Click);
            // 
            // txtLog
            // 
            this.txtLog.Location = new System.Drawing.Point(384, 264);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtLog.Size = new System.Drawing.Size(464, 160);
            this.txtLog.TabIndex = 22;
            // 
            // lblActivity
            // 
            this.lblActivity.Location = new System.Drawing.Point(168, 0);
            this.lblActivity.Name = "lblActivity";
            this.lblActivity.Size = new System.Drawing.Size(48, 16);
            this.lblActivity.TabIndex = 40;
            this.lblActivity.Text = "----";
            // 
            // btnXY_p10
            // 
            this.btnXY_p10.Location = new System.Drawing.Point(96, 304);
            this.btnXY_p10.Name = "btnXY_p10";
            this.btnXY_p10.Size = new System.Drawing.Size(40, 23);
            this.btnXY_p10.TabIndex = 43;
            this.btnXY_p10.Text = "+10";
            this.btnXY_p10.UseVisualStyleBackColor = true;
            this.btnXY_p10.Click += new System.EventHandler(this.btnXY_p10_Click);
            // 
            // btnXY_m10
            // 
            this.btnXY_m10.Location = new System.Drawing.Point(56, 304);
            this.btnXY_m10.Name = "btnXY_m10";
            this.btnXY_m10.Size = new System.Drawing.Size(40, 23);
            this.btnXY_m10.TabIndex = 44;
            this.btnXY_m10.Text = "-10";
            this.btnXY_m10.UseVisualStyleBackColor = true;
            this.btnXY_m10.Click += new System.EventHandler(this.btnXY_m10_Click);
            // 
            // btnXY_m30
            // 
            this.btnXY_m30.Location = new System.Drawing.Point(56, 328);
            this.btnXY_m30.Name = "btnXY_m30";
            this.btnXY_m30.Size = new System.Drawing.Size(40, 23);
            this.btnXY_m30.TabIndex = 45;
            this.btnXY_m30.Text = "-30";
            this.btnXY_m30.UseVisualStyleBackColor = true;
            this.btnXY_m30.Click += new System.EventHandler(this.btnXY_m30_Click);
            // 
            // btnXY_p30
            // 
            this.btnXY_p30.Location = new System.Drawing.Point(96, 328);
            this.btnXY_p30.Name = "btnXY_p30";
            this.btnXY_p30.Size = new System.Drawing.Size(40, 23);
            this.btnXY_p30.TabIndex = 46;
            this.btnXY_p30.Text = "+30";
            this.btnXY_p30.UseVisualStyleBackColor = true;
            this.btnXY_p30.Click += new System.EventHandler(this.btnXY_p30_Click);
            // 
            // btnXY_m45
            // 
            this.btnXY_m45.Location = new System.Drawing.Point(56, 352);
            this.btnXY_m45.Name = "btnXY_m45";
            this.btnXY_m45.Size = new System.Drawing.Size(40, 23);
            this.btnXY_m45.TabIndex = 47;
            this.btnXY_m45.Text = "-45";
            this.btnXY_m45.UseVisualStyleBackColor = true;
            this.btnXY_m45.Click += new System.EventHandler(this.btnXY_m45_Click);
            // 
            // btnXY_p45
            // 
            this.btnXY_p45.Location = new System.Drawing.Point(96, 352);
            this.btnXY_p45.Name = "btnXY_p45";
            this.btnXY_p45.Size = new System.Drawing.Size(40, 23);
            this.btnXY_p45.TabIndex = 48;
            this.btnXY_p45.Text = "+45";
            this.btnXY_p45.UseVisualStyleBackColor = true;
            this.btnXY_p45.Click += new System.EventHandler(this.btnXY_p45_Click);
            // 
            // btnXY_m5
            // 
            this.btnXY_m5.Location = new System.Drawing.Point(56, 280);
            this.btnXY_m5.Name = "btnXY_m5";
            this.btnXY_m5.Size = new System.Drawing.Size(40, 23);
            this.btnXY_m5.TabIndex = 49;
            this.btnXY_m5.Text = "-5";
            this.btnXY_m5.UseVisualStyleBackColor = true;
            this.btnXY_m5.Click += new System.EventHandler(this.btnXY_m5_Click);
            // 
            // btnXY_p5
            // 
            this.btnXY_p5.Location = new System.Drawing.Point(96, 280);
            this.btnXY_p5.Name = "btnXY_p5";
            this.btnXY_p5.Size = new System.Drawing.Size(40, 23);
            this.btnXY_p5.TabIndex = 50;
            this.btnXY_p5.Text = "+5";
            this.btnXY_p5.UseVisualStyleBackColor = true;
            this.btnXY_p5.Click += new System.EventHandler(this.btnXY_p5_Click);
            // 
            // ctlAGaugeZ
            // 
            this.ctlAGaugeZ.BaseArcColor = System.Drawing.Color.Gray;
            this.ctlAGaugeZ.BaseArcRadius = 80;
            this.ctlAGaugeZ.BaseArcStart = 90;
            this.ctlAGaugeZ.BaseArcSweep = -180;
            this.ctlAGaugeZ.BaseArcWidth = 2;
            this.ctlAGaugeZ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctlAGaugeZ.Cap_Idx = ((byte)(1));
            this.ctlAGaugeZ.CapColors = new System.Drawing.Color[] {
        System.Drawing.Color.Black,
        System.Drawing.Color.Black,
        System.Drawing.Color.Black,
        System.Drawing.Color.Black,
        System.Drawing.Color.Black};
            this.ctlAGaugeZ.CapPosition = new System.Drawing.Point(5, 2);
            this.ctlAGaugeZ.CapsPosition = new System.Drawing.Point[] {
        new System.Drawing.Point(10, 10),
        new System.Drawing.Point(5, 2),
        new System.Drawing.Point(10, 10),
        new System.Drawing.Point(10, 10),
        new System.Drawing.Point(10, 10)};
            this.ctlAGaugeZ.CapsText = new string[] {
        "",
        "Z",
        "",
        "",
        ""};
            this.ctlAGaugeZ.CapText = "Z";
            this.ctlAGaugeZ.Center = new System.Drawing.Point(100, 100);
            this.ctlAGaugeZ.Location = new System.Drawing.Point(144, 200);
            this.ctlAGaugeZ.MaxValue = 90F;
            this.ctlAGaugeZ.MinValue = -90F;
            this.ctlAGaugeZ.Name = "ctlAGaugeZ";
            this.ctlAGaugeZ.NeedleColor1 = ctlAGauge.NeedleColorEnum.Blue;
            this.ctlAGaugeZ.NeedleColor2 = System.Drawing.Color.DimGray;
            this.ctlAGaugeZ.NeedleRadius = 80;
            this.ctlAGaugeZ.NeedleType = 0;
            this.ctlAGaugeZ.NeedleWidth = 2;
            this.ctlAGaugeZ.NoSemiTransparency = false;
            this.ctlAGaugeZ.Range_Idx = ((byte)(0));
            this.ctlAGaugeZ.RangeColor = System.Drawing.Color.LightGreen;
            this.ctlAGaugeZ.RangeEnabled = true;
            this.ctlAGaugeZ.RangeEndValue = 90F;
            this.ctlAGaugeZ.RangeInnerRadius = 70;
            this.ctlAGaugeZ.RangeOuterRadius = 80;
            this.ctlAGaugeZ.RangesColor = new System.Drawing.Color[] {
        System.Drawing.Color.LightGreen,
        System.Drawing.Color.Red,
        System.Drawing.SystemColors.Control,
        System.Drawing.SystemColors.Control,
        System.Drawing.SystemColors.Control};
            this.ctlAGaugeZ.RangesEnabled = new bool[] {
        true,
        false,
        false,
        false,
        false};
            this.ctlAGaugeZ.RangesEndValue = new float[] {
        90F,
        400F,
        0F,
        0F,
        0F};
            this.ctlAGaugeZ.RangesInnerRadius = new int[] {
        70,
        70,
        70,
        70,
        70};
            this.ctlAGaugeZ.RangesOuterRadius = new int[] {
        80,
        80,
        80,
        80,
        80};
            this.ctlAGaugeZ.RangesStartValue = new float[] {
        -90F,
        300F,
        0F,
        0F,
        0F};
            this.ctlAGaugeZ.RangeStartValue = -90F;
            this.ctlAGaugeZ.ScaleLinesInterColor = System.Drawing.Color.Black;
            this.ctlAGaugeZ.ScaleLinesInterInnerRadius = 73;
            this.ctlAGaugeZ.ScaleLinesInterOuterRadius = 80;
            this.ctlAGaugeZ.ScaleLinesInterWidth = 1;
            this.ctlAGaugeZ.ScaleLinesMajorColor = System.Drawing.Color.Black;
            this.ctlAGaugeZ.ScaleLinesMajorInnerRadius = 70;
            this.ctlAGaugeZ.ScaleLinesMajorOuterRadius = 80;
            this.ctlAGaugeZ.ScaleLinesMajorStepValue = 15F;
            this.ctlAGaugeZ.ScaleLinesMajorWidth = 2;
            this.ctlAGaugeZ.ScaleLinesMinorColor = System.Drawing.Color.Gray;
            this.ctlAGaugeZ.ScaleLinesMinorInnerRadius = 75;
            this.ctlAGaugeZ.ScaleLinesMinorNumOf = 5;
            this.ctlAGaugeZ.ScaleLinesMinorOuterRadius = 80;
            this.ctlAGaugeZ.ScaleLinesMinorWidth = 1;
            this.ctlAGaugeZ.ScaleNumbersColor = System.Drawing.Color.Black;
            this.ctlAGaugeZ.ScaleNumbersFormat = null;
            this.ctlAGaugeZ.ScaleNumbersRadius = 95;
            this.ctlAGaugeZ.ScaleNumbersRotation = 0;
            this.ctlAGaugeZ.ScaleNumbersStartScaleLine = 1;
            this.ctlAGaugeZ.ScaleNumbersStepScaleLines = 1;
            this.ctlAGaugeZ.Size = new System.Drawing.Size(128, 152);
            this.ctlAGaugeZ.TabIndex = 52;
            this.ctlAGaugeZ.Value = 0F;
            // 
            // ctlAGaugeXY
            // 
            this.ctlAGaugeXY.BaseArcColor = System.Drawing.Color.Gray;
            this.ctlAGaugeXY.BaseArcRadius = 80;
            this.ctlAGaugeXY.BaseArcStart = -90;
            this.ctlAGaugeXY.BaseArcSweep = 360;
            this.ctlAGaugeXY.BaseArcWidth = 2;
            this.ctlAGaugeXY.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctlAGaugeXY.Cap_Idx = ((byte)(1));
            this.ctlAGaugeXY.CapColors = new System.Drawing.Color[] {
        System.Drawing.Color.Black,
        System.Drawing.Color.Black,
        System.Drawing.Color.Black,
        System.Drawing.Color.Black,
        System.Drawing.Color.Black};
            this.ctlAGaugeXY.CapPosition = new System.Drawing.Point(5, 2);
            this.ctlAGaugeXY.CapsPosition = new System.Drawing.Point[] {
        new System.Drawing.Point(10, 10),
        new System.Drawing.Point(5, 2),
        new System.Drawing.Point(10, 10),
        new System.Drawing.Point(10, 10),
        new System.Drawing.Point(10, 10)};
            this.ctlAGaugeXY.CapsText = new string[] {
        "",
        "XY",
        "",
        "",
        ""};
            this.ctlAGaugeXY.CapText = "XY";
            this.ctlAGaugeXY.Center = new System.Drawing.Point(100, 100);
            this.ctlAGaugeXY.Location = new System.Drawing.Point(104, 24);
            this.ctlAGaugeXY.MaxValue = 360F;
            this.ctlAGaugeXY.MinValue = 0F;
            this.ctlAGaugeXY.Name = "ctlAGaugeXY";
            this.ctlAGaugeXY.NeedleColor1 = ctlAGauge.NeedleColorEnum.Blue;
            this.ctlAGaugeXY.NeedleColor2 = System.Drawing.Color.DimGray;
            this.ctlAGaugeXY.NeedleRadius = 80;
            this.ctlAGaugeXY.NeedleType = 0;
            this.ctlAGaugeXY.NeedleWidth = 2;
            this.ctlAGaugeXY.NoSemiTransparency = false;
            this.ctlAGaugeXY.Range_Idx = ((byte)(0));
            this.ctlAGaugeXY.RangeColor = System.Drawing.Color.LightGreen;
            this.ctlAGaugeXY.RangeEnabled = true;
            this.ctlAGaugeXY.RangeEndValue = 360F;
            this.ctlAGaugeXY.RangeInnerRadius = 70;
            this.ctlAGaugeXY.RangeOuterRadius = 80;
            this.ctlAGaugeXY.RangesColor = new System.Drawing.Color[] {
        System.Drawing.Color.LightGreen,
        System.Drawing.Color.Red,
        System.Drawing.SystemColors.Control,
        System.Drawing.SystemColors.Control,
        System.Drawing.SystemColors.Control};
            this.ctlAGaugeXY.RangesEnabled = new bool[] {
        true,
        false,
        false,
        false,
        false};
            this.ctlAGaugeXY.RangesEndValue = new float[] {
        360F,
        400F,
        0F,
        0F,
        0F};
            this.ctlAGaugeXY.RangesInnerRadius = new int[] {
        70,
        70,
        70,
        70,
        70};
            this.ctlAGaugeXY.RangesOuterRadius = new int[] {
        80,
        80,
        80,
        80,
        80};
            this.ctlAGaugeXY.RangesStartValue = new float[] {
        0F,
        300F,
        0F,
        0F,
        0F};
            this.ctlAGaugeXY.RangeStartValue = 0F;
            this.ctlAGaugeXY.ScaleLinesInterColor = System.Drawing.Color.Black;
            this.ctlAGaugeXY.ScaleLinesInterInnerRadius = 73;
            this.ctlAGaugeXY.ScaleLinesInterOuterRadius = 80;
            this.ctlAGaugeXY.ScaleLinesInterWidth = 1;
            this.ctlAGaugeXY.ScaleLinesMajorColor = System.Drawing.Color.Black;
            this.ctlAGaugeXY.ScaleLinesMajorInnerRadius = 70;
            this.ctlAGaugeXY.ScaleLinesMajorOuterRadius = 80;
            this.ctlAGaugeXY.ScaleLinesMajorStepValue = 30F;
            this.ctlAGaugeXY.ScaleLinesMajorWidth = 2;
            this.ctlAGaugeXY.ScaleLinesMinorColor = System.Drawing.Color.Gray;
            this.ctlAGaugeXY.ScaleLinesMinorInnerRadius = 75;
            this.ctlAGaugeXY.ScaleLinesMinorNumOf = 9;
            this.ctlAGaugeXY.ScaleLinesMinorOuterRadius = 80;
            this.ctlAGaugeXY.ScaleLinesMinorWidth = 1;
            this.ctlAGaugeXY.ScaleNumbersColor = System.Drawing.Color.Black;
            this.ctlAGaugeXY.ScaleNumbersDrawMaxValue = false;
            this.ctlAGaugeXY.ScaleNumbersFormat = null;
            this.ctlAGaugeXY.ScaleNumbersRadius = 95;
            this.ctlAGaugeXY.ScaleNumbersRotation = 0;
            this.ctlAGaugeXY.ScaleNumbersStartScaleLine = 1;
            this.ctlAGaugeXY.ScaleNumbersStepScaleLines = 1;
            this.ctlAGaugeXY.Size = new System.Drawing.Size(168, 168);
            this.ctlAGaugeXY.TabIndex = 51;
            this.ctlAGaugeXY.Value = 0F;
            this.ctlAGaugeXY.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ctlAGaugeXY_MouseClick);
            // 
            // btnZ_Plus
            // 
            this.btnZ_Plus.Location = new System.Drawing.Point(328, 88);
            this.btnZ_Plus.Name = "btnZ_Plus";
            this.btnZ_Plus.Size = new System.Drawing.Size(32, 23);
            this.btnZ_Plus.TabIndex = 53;
            this.btnZ_Plus.Text = "+";
            this.btnZ_Plus.UseVisualStyleBackColor = true;
            this.btnZ_Plus.Click += new System.EventHandler(this.btnZ_Plus_Click);
            // 
            // btnZ_Minus
            // 
            this.btnZ_Minus.Location = new System.Drawing.Point(328, 112);
            this.btnZ_Minus.Name = "btnZ_Minus";
            this.btnZ_Minus.Size = new System.Drawing.Size(32, 23);
            this.btnZ_Minus.TabIndex = 54;
            this.btnZ_Minus.Text = "-";
            this.btnZ_Minus.UseVisualStyleBackColor = true;
            this.btnZ_Minus.Click += new System.EventHandler(this.btnZ_Minus_Click);
            // 
            // btnXY_m1
            // 
            this.btnXY_m1.Location = new System.Drawing.Point(56, 256);
            this.btnXY_m1.Name = "btnXY_m1";
            this.btnXY_m1.Size = new System.Drawing.Size(40, 23);
            this.btnXY_m1.TabIndex = 55;
            this.btnXY_m1.Text = "-1";
            this.btnXY_m1.UseVisualStyleBackColor = true;
            this.btnXY_m1.Click += new System.EventHandler(this.btnXY_m1_Click);
            // 
            // btnXY_p1
            // 
            this.btnXY_p1.Location = new System.Drawing.Point(96, 256);
            this.btnXY_p1.Name = "btnXY_p1";
            this.btnXY_p1.Size = new System.Drawing.Size(40, 23);
            this.btnXY_p1.TabIndex = 56;
            this.btnXY_p1.Text = "+1";
            this.btnXY_p1.UseVisualStyleBackColor = true;
            this.btnXY_p1.Click += new System.EventHandler(this.btnXY_p1_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(857, 433);
            this.Controls.Add(this.btnXY_p1);
            this.Controls.Add(this.btnXY_m1);
            this.Controls.Add(this.btnZ_Minus);
            this.Controls.Add(this.btnZ_Plus);
            this.Controls.Add(this.ctlAGaugeZ);
            this.Controls.Add(this.ctlAGaugeXY);
            this.Controls.Add(this.btnXY_p5);
            this.Controls.Add(this.btnXY_m5);
            this.Controls.Add(this.btnXY_p45);
            this.Controls.Add(this.btnXY_m45);
            this.Controls.Add(this.btnXY_p30);
            this.Controls.Add(this.btnXY_m30);
            this.Controls.Add(this.btnXY_m10);
            this.Controls.Add(this.btnXY_p10);
            this.Controls.Add(this.lblActivity);
            this.Controls.Add(this.txtLog);
            this.Controls.Add(this.btnXY_NE);
            this.Controls.Add(this.btnXY_E);
            this.Controls.Add(this.btnXY_SE);
            this.Controls.Add(this.btnXY_S);
            this.Controls.Add(this.btnXY_SW);
            this.Controls.Add(this.btnXY_W);
            this.Controls.Add(this.btnXY_NW);
            this.Controls.Add(this.btnXY_N);
            this.Controls.Add(this.btnZ_Zero);
            this.Controls.Add(this.chkShowData);
            this.Controls.Add(this.chkStayOnTop);
            this.Controls.Add(this.lblDirectionZ);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.trkZ);
            this.Controls.Add(this.lblDirectionXY);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.trkXY);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Text = "ValvaRia 3D Simulator";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkXY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkZ)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
     }
}
