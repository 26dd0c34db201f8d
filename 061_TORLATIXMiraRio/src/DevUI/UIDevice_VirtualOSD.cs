/*
 * Presents a control window for one device: every button, slider, key and joystick action becomes
 * an ExecuteFunction call on the device passed to the constructor. Held movement buttons send the
 * camera-head speed on mouse down and 0 on mouse up. A 200 ms timer polls distance and pan, tilt
 * and rotate angles, fills the labels and repaints the direction overlay only when an angle
 * changes. When a joystick initialises, an 80 ms timer polls it and its events reuse the same
 * handlers. Load reads the device features once; closing stops the timers, releases the joystick
 * and stops all motion.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.Core;
using ValvaRia.VideoInterfaces;
using ValvaRia.VideoOverlay;

namespace TORLATIX.MiraRio.DevUI
{
  partial class UIDevice_VirtualOSD : Form
  {
    // Class constants
    const String CLASS_NAME = "UIDevice_VirtualOSD";
    /// <summary>
    /// Class type and name identify this form in log messages and exception reports.
    /// </summary>
    const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.UIDEVICE_VirtualOSD;

    const clsLogging.enmMsgTypes MSG_INFO = clsLogging.enmMsgTypes.INFORMATION;
    const clsLogging.enmMsgTypes MSG_WARN = clsLogging.enmMsgTypes.WARNING;
    const clsLogging.enmMsgTypes MSG_ERR = clsLogging.enmMsgTypes.ERR;

    // Value ids of the view direction overlay
    const int VIEW_DIRECTION = 1;
    /// <summary>
    /// Value ids passed to the overlay in Paint: VIEW_DIRECTION gets the derived direction,
    /// VIEW_DIRECTION2 the rotate angle, VIEW_DIRECTION3 the pan or tilt angle, VIEW_POSITION 1 in
    /// pan mode and 0 otherwise.
    /// </summary>
    const int VIEW_DIRECTION2 = 2;
    const int VIEW_DIRECTION3 = 3;
    const int VIEW_POSITION = 4;


    /// <summary>
    /// Target of every command and query; set once in the constructor.
    /// </summary>
    DeviceBase m_BaseDevice;

    clsCameraJoystick m_Joystick;
    /// <summary>
    /// Back colours marking which laser or crawler button the device last acknowledged.
    /// </summary>
    Color cActiveColor = Color.Green;
    Color cInActiveColor = SystemColors.Control;

    GDIViewDirection m_ViewGraphics;
    /// <summary>
    /// Set from m_TiltRotateMode on each UI tick: mode 1 sets true, mode 2 false, other modes leave
    /// it as it is.
    /// </summary>
    bool m_IsPanMode = true;
    int m_TiltRotateMode;
    int m_PanTiltOffset;
    int m_RotateOffset;

    /// <summary>
    /// Starting values for the last reported angles; a valid reading that differs is stored and
    /// triggers a repaint, so Paint uses these values until then.
    /// </summary>
    double m_LastPanPos = -9999999d;
    double m_LastTiltPos = -999999d;
    double m_LastRotatePos = -999999d;
    /// <summary>
    /// Either 1 or -1; Paint multiplies the raw angles by these before adding the zero offsets.
    /// </summary>
    int m_PanTiltDirection = 1;
    int m_RotateDirection = 1;

    /// <summary>
    /// InitializeComponent must run before anything touches the controls; the device is kept for
    /// later calls.
    /// </summary>
    public UIDevice_VirtualOSD(DeviceBase dev)
    {
      //must be call once.
      InitializeComponent();
      m_BaseDevice = dev;
    }

    private void UIDevice_VirtualOSD_Load(object sender, EventArgs e)
    {

      InitControls();
      // The mode is read once here and used by the UI tick and the joystick axes; InitControls
      // queries the same feature separately to lay out the buttons.
      m_TiltRotateMode = m_BaseDevice.QueryFeature(Functions.ENM_GET_PANTILT_SWITCH_TILT_ROTATE, 0);
      // Any query result of 0 or more gives direction 1, a negative one gives -1.
      m_PanTiltDirection = (m_BaseDevice.QueryFeature(Functions.ENM_GET_PANTILT_INVERT_PAN_TILT, 0) >= 0) ? 1 : -1;
      m_RotateDirection = (m_BaseDevice.QueryFeature(Functions.ENM_GET_PANTILT_INVERT_ROTATE, 0) >= 0) ? 1 : -1;
      m_PanTiltOffset = m_BaseDevice.QueryFeature(Functions.ENM_GET_PANTILT_ZERO_OFFSET_PAN_TILT, 0);
      m_RotateOffset = m_BaseDevice.QueryFeature(Functions.ENM_GET_PANTILT_ZERO_OFFSET_ROTATE, 0);

      //Init Overlaywindow in video position
      m_ViewGraphics = new GDIViewDirection(picViewGraphics.Width / 2, picViewGraphics.Width / 2, Color.Blue, picViewGraphics.BackColor, picViewGraphics.BackColor);
      // A temporary Graphics only for the initial setup, disposed once the properties are set.
      Graphics g = picViewGraphics.CreateGraphics();
      m_ViewGraphics.SetValue(g, VIEW_POSITION, (m_IsPanMode ? 1 : 0));

      m_ViewGraphics.SymbolType = 1;
      m_ViewGraphics.Size = (int)(picViewGraphics.ClientSize.Width * 0.8);
      m_ViewGraphics.FontSize = 8;
      m_ViewGraphics.Outline = false;
      m_ViewGraphics.ShowVideoBottom = true;
      g.Dispose();

      // The joystick is kept only when Init returns RET_OK; otherwise it is closed and set to
      // null, and every later joystick path checks for null.
      m_Joystick = new clsCameraJoystick();
      if (m_Joystick.Init() == ReturnCodes.RET_OK)
      {
        m_Joystick.JoystickButtonAction += M_Joystick_JoystickButtonAction;
        m_Joystick.JoystickAxesAction += M_Joystick_JoystickAxesAction;
        m_Joystick.JoystickPOVAction += M_Joystick_JoystickPOVAction;
        tmrJoystick.Interval = 80;
        tmrJoystick.Enabled = true;
      }
      else
      {
        m_Joystick.Close();
        m_Joystick = null;
      }

      tmrUI.Interval = 200;
      tmrUI.Enabled = true;
    }

    /// <summary>
    /// Timers are disabled first so no tick can reach the joystick after it is released; stopping
    /// all motion last leaves the crawler and camera head halted when the window closes.
    /// </summary>
    private void UIDevice_VirtualOSD_FormClosing(object sender, FormClosingEventArgs e)
    {
      tmrUI.Enabled = false;
      tmrJoystick.Enabled = false;
      if (m_Joystick != null)
      {
        m_Joystick.JoystickButtonAction -= M_Joystick_JoystickButtonAction;
        m_Joystick.JoystickAxesAction -= M_Joystick_JoystickAxesAction;
        m_Joystick.JoystickPOVAction -= M_Joystick_JoystickPOVAction;
        m_Joystick.Close();
        m_Joystick = null;
      }

      btnStopAll_Click(null, null);

    }

    /// <summary>
    /// Space (character 32) acts as stop-all; KeyPreview lets the form see the key before the
    /// focused control does.
    /// </summary>
    private void UIDevice_VirtualOSD_KeyPress(object sender, KeyPressEventArgs e)
    {
      if (e.KeyChar == 32)
      {
        btnStopAll_Click(null, null);
        e.Handled = true;
      }
    }

    /// <summary>
    /// Held-button pattern used by all six movement buttons: mouse down sends the speed slider
    /// value (0 to 100, default 50), mouse up sends 0 to the same function.
    /// </summary>
    private void tbtnTiltUp_MouseDown(object sender, MouseEventArgs e)
    {
      m_BaseDevice.ExecuteFunction(Functions.ENM_CAMERAHEAD_TILT_UP, trkCamHeadSpeed.Value);
    }

    private void tbtnTiltUp_MouseUp(object sender, MouseEventArgs e)
    {
      m_BaseDevice.ExecuteFunction(Functions.ENM_CAMERAHEAD_TILT_UP, 0);
    }

    private void tbtnTiltDn_MouseDown(object sender, MouseEventArgs e)
    {
      m_BaseDevice.ExecuteFunction(Functions.ENM_CAMERAHEAD_TILT_DOWN, trkCamHeadSpeed.Value);
    }

    private void tbtnTiltDn_MouseUp(object sender, MouseEventArgs e)
    {
      m_BaseDevice.ExecuteFunction(Functions.ENM_CAMERAHEAD_TILT_DOWN, 0);
    }


    private void tbtnRotateCCW_MouseDown(object sender, MouseEventArgs e)
    {
      m_BaseDevice.ExecuteFunction(Functions.ENM_CAMERAHEAD_ROTATE_CCW, trkCamHeadSpeed.Value);
    }

    private void tbtnRotateCCW_MouseUp(object sender, MouseEventArgs e)
    {
      m_BaseDevice.ExecuteFunction(Functions.ENM_CAMERAHEAD_ROTATE_CCW, 0);
    }

    private void tbtnRotateCW_MouseDown(object sender, MouseEventArgs e)
    {
      m_BaseDevice.ExecuteFunction(Functions.ENM_CAMERAHEAD_ROTATE_CW, trkCamHeadSpeed.Value);
    }

    private void tbtnRotateCW_MouseUp(object sender, MouseEventArgs e)
    {
      m_BaseDevice.ExecuteFunction(Functions.ENM_CAMERAHEAD_ROTATE_CW, 0);
    }


    private void tbtnPanLeft_MouseDown(object sender, MouseEventArgs e)
    {
      m_BaseDevice.ExecuteFunction(Functions.ENM_CAMERAHEAD_PAN_LEFT, trkCamHeadSpeed.Value);
    }

    private void tbtnPanLeft_MouseUp(object sender, MouseEventArgs e)
    {
      m_BaseDevice.ExecuteFunction(Functions.ENM_CAMERAHEAD_PAN_LEFT, 0);
    }

    private void tbtnPanRight_MouseDown(object sender, MouseEventArgs e)
    {
      m_BaseDevice.ExecuteFunction(Functions.ENM_CAMERAHEAD_PAN_RIGHT, trkCamHeadSpeed.Value);
    }

    private void tbtnPanRight_MouseUp(object sender, MouseEventArgs e)
    {
      m_BaseDevice.ExecuteFunction(Functions.ENM_CAMERAHEAD_PAN_RIGHT, 0);
    }

    /// <summary>
    /// Sends the home command with parameter 0.
    /// </summary>
    private void btnHome_Click(object sender, EventArgs e)
    {
      m_BaseDevice.ExecuteFunction(Functions.ENM_CAMERAHEAD_HOME, 0);

    }

    /// <summary>
    /// Sends the slider value, 0 to 100, as the main light power.
    /// </summary>
    private void trkMainLight_Scroll(object sender, EventArgs e)
    {
      m_BaseDevice.ExecuteFunction(Functions.ENM_CAMERA_POWER_MAIN, trkMainLight.Value);
    }

    private void btnLightOff_Click(object sender, EventArgs e)
    {
      // Setting Value in code does not raise Scroll, so the handler is called directly to send the
      // new level.
      trkMainLight.Value = 0;
      trkMainLight_Scroll(null, null);
    }

    private void btnLightMax_Click(object sender, EventArgs e)
    {
      trkMainLight.Value = trkMainLight.Maximum;
      trkMainLight_Scroll(null, null);
    }


    /// <summary>
    /// Colours change only when the device returns RET_OK, so the highlight follows the last
    /// acknowledged laser state.
    /// </summary>
    private void btnLaserOn_Click(object sender, EventArgs e)
    {
      ReturnCodes ret = m_BaseDevice.ExecuteFunction(Functions.ENM_CAMERAHEAD_LASER, 1);
      if (ret == ReturnCodes.RET_OK)
      {
        btnLaserOn.BackColor = cActiveColor;
        btnLaserOff.BackColor = cInActiveColor;
      }
    }

    private void btnLaserOff_Click(object sender, EventArgs e)
    {
      ReturnCodes ret = m_BaseDevice.ExecuteFunction(Functions.ENM_CAMERAHEAD_LASER, 0);
      if (ret == ReturnCodes.RET_OK)
      {
        btnLaserOff.BackColor = cActiveColor;
        btnLaserOn.BackColor = cInActiveColor;
      }
    }

    private void btnRotate360_Click(object sender, EventArgs e)
    {
      m_BaseDevice.ExecuteFunction(Functions.ENM_CAMERAHEAD_ROTATE_360, 0);
    }

    /// <summary>
    /// Sends speed 0 to one function of each axis: pan left, tilt up and rotate counter-clockwise.
    /// </summary>
    private void btnCameraStop_Click(object sender, EventArgs e)
    {
      m_BaseDevice.ExecuteFunction(Functions.ENM_CAMERAHEAD_PAN_LEFT, 0);
      m_BaseDevice.ExecuteFunction(Functions.ENM_CAMERAHEAD_TILT_UP, 0);
      m_BaseDevice.ExecuteFunction(Functions.ENM_CAMERAHEAD_ROTATE_CCW, 0);
    }

    /// <summary>
    /// Move type 1 is forward, 2 back and 0 stop; the calling button is highlighted only on RET_OK,
    /// and a null sender leaves the colours unchanged.
    /// </summary>
    private void tbtnCrawlerFwd_Click(object sender, EventArgs e)
    {
      ReturnCodes ret = m_BaseDevice.ExecuteFunction(Functions.ENM_CRAWLER_MOVETYPE, 1);
      if (ret == ReturnCodes.RET_OK)
        HighlightCrawlerMoveBtn(sender as Control);
    }

    private void tbtnCrawlerBack_Click(object sender, EventArgs e)
    {
      ReturnCodes ret = m_BaseDevice.ExecuteFunction(Functions.ENM_CRAWLER_MOVETYPE, 2);
      if (ret == ReturnCodes.RET_OK)
        HighlightCrawlerMoveBtn(sender as Control);
    }

    private void tbtnCrawlerStop_Click(object sender, EventArgs e)
    {
      ReturnCodes ret = m_BaseDevice.ExecuteFunction(Functions.ENM_CRAWLER_MOVETYPE, 0);
      if (ret == ReturnCodes.RET_OK)
        HighlightCrawlerMoveBtn(tbtnCrawlerStop);
    }

    private void trkCrawlerSpeed_Scroll(object sender, EventArgs e)
    {
      m_BaseDevice.ExecuteFunction(Functions.ENM_CRAWLER_VELOCITY, trkCrawlerSpeed.Value);
    }


    /// <summary>
    /// Stops the crawler and then the camera head.
    /// </summary>
    private void btnStopAll_Click(object sender, EventArgs e)
    {
      tbtnCrawlerStop_Click(null, null);
      btnCameraStop_Click(null, null);
    }

    /// <summary>
    /// Example in pan mode with directions 1 and offsets 0: pan 30 and rotate 10 give 10 + 90 =
    /// 100; pan -30 gives 180 + 10 + 90 = 280. Tilt mode uses the tilt angle for the test and adds
    /// no 90.
    /// </summary>
    private void picViewGraphics_Paint(object sender, PaintEventArgs e)
    {
      double pos, posPan, posTilt;
      double panPos = m_LastPanPos * m_PanTiltDirection + m_PanTiltOffset;
      double tiltPos = m_LastTiltPos * m_PanTiltDirection + m_PanTiltOffset;
      double rotatePos = m_LastRotatePos * m_RotateDirection + m_RotateOffset;

      if (m_IsPanMode)
      {
        if (panPos >= 0)
          pos = rotatePos;
        else
          pos = 180 + rotatePos;
        pos += 90;
        posTilt = rotatePos;
        posPan = panPos;
      }
      else
      {
        if (tiltPos >= 0)
          pos = rotatePos;
        else
          pos = 180 + rotatePos;
        posTilt = rotatePos;
        posPan = tiltPos;
      }
      Graphics g = e.Graphics;
      // The previous drawing is removed before the new values are set and drawn.
      m_ViewGraphics.Remove(g);
      m_ViewGraphics.SetValue(g, VIEW_POSITION, (m_IsPanMode ? 1 : 0));
      m_ViewGraphics.SetValue(g, VIEW_DIRECTION, (float)pos);
      m_ViewGraphics.SetValue(g, VIEW_DIRECTION2, (float)posTilt);
      m_ViewGraphics.SetValue(g, VIEW_DIRECTION3, (float)posPan);
      m_ViewGraphics.Draw(g);
    }

    private void tmrUI_Tick(object sender, EventArgs e)
    {
      bool bStatusChanged;
      bool bPanTiltUpdate = false;
      double val;

      // The distance is read outside the try block, so an exception here is not caught by the
      // handler below.
      lblDistMain.Text = m_BaseDevice.GetValue(Values.MEASURE_DIST_VALUE, out bStatusChanged).ToString("0.00");

      try
      {
        // Mode 1 shows "Pan" and mode 2 "Tilt"; any other mode shows its number.
        switch (m_TiltRotateMode)
        {
          case 1:
            lblPanTiltMode.Text = "Pan";
            m_IsPanMode = true;
            break;
          case 2:
            lblPanTiltMode.Text = "Tilt";
            m_IsPanMode = false;
            break;
          default:
            lblPanTiltMode.Text = m_TiltRotateMode.ToString();
            break;
        }

        val = m_BaseDevice.GetValue(Values.PAN_ANGLE, out bStatusChanged);
        // A false status flag shows "n.a."; a reading is stored only when the flag is set and the
        // value differs from the last one.
        lblPan.Text = (bStatusChanged ? val.ToString("0") + "°" : "n.a.");
        if ((m_LastPanPos != val) && bStatusChanged)
        {
          bPanTiltUpdate = true;
          m_LastPanPos = val;
        }

        val = m_BaseDevice.GetValue(Values.TILT_ANGLE, out bStatusChanged);
        lblTilt.Text = (bStatusChanged ? val.ToString("0") + "°" : "n.a.");
        if ((m_LastTiltPos != val) && bStatusChanged)
        {
          bPanTiltUpdate = true;
          m_LastTiltPos = val;
        }

        val = m_BaseDevice.GetValue(Values.ROTATE_ANGLE, out bStatusChanged);
        lblRotation.Text = (bStatusChanged ? val.ToString("0") + "°" : "n.a.");
        if ((m_LastRotatePos != val) && bStatusChanged)
        {
          bPanTiltUpdate = true;
          m_LastRotatePos = val;
        }

        if (bPanTiltUpdate)
          picViewGraphics.Invalidate();

      }
      catch (Exception ex)
      {
        // Logs any failure in the mode or angle section and lets the tick continue with the
        // joystick part.
        clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "timer1_Tick", "",
         ex);
      }


      //---  Ring Steering  -----
      if (m_Joystick != null)
      {

        double val1 = m_Joystick.GetAxisPos(clsCameraJoystick.enmAxes.R);
        if ((val1 > 0) && (trkCrawlerSpeed.Value < trkCrawlerSpeed.Maximum))
        {
          trkCrawlerSpeed.Value++;
          trkCrawlerSpeed_Scroll(null, null);
        }
        if ((val1 < 0) && (trkCrawlerSpeed.Value > trkCrawlerSpeed.Minimum))
        {
          trkCrawlerSpeed.Value--;
          trkCrawlerSpeed_Scroll(null, null);
        }
      }
    }

    /// <summary>
    /// Drives the joystick polling at 80 ms; the handlers below are hooked to its events.
    /// </summary>
    private void tmrJoystick_Tick(object sender, EventArgs e)
    {
      if (m_Joystick != null)
        m_Joystick.DoTick();
    }

    /// <summary>
    /// Every event is logged, but only presses act; releases do nothing. Crawler buttons are passed
    /// as sender so the pressed one gets highlighted.
    /// </summary>
    private void M_Joystick_JoystickButtonAction(int button, bool state)
    {
      clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.INFORMATION, CLASS_TYPE, CLASS_NAME, "JoystickButtonAction",
        $"Button {button}  {(state ? "pressed" : "released")}");
      switch (button)
      {
        case (int)clsCameraJoystick.enmButtons.CAM_STOP:
          if (state)
            btnCameraStop_Click(null, null);
          break;
        case (int)clsCameraJoystick.enmButtons.CRAWLER_FWD:
          if (state) tbtnCrawlerFwd_Click(tbtnCrawlerFwd, null);
          break;
        case (int)clsCameraJoystick.enmButtons.CRAWLER_STOP:
          if (state) tbtnCrawlerStop_Click(tbtnCrawlerStop, null);
          break;
        case (int)clsCameraJoystick.enmButtons.CRAWLER_BACK:
          if (state) tbtnCrawlerBack_Click(tbtnCrawlerBack, null);
          break;
        case (int)clsCameraJoystick.enmButtons.LASER_ON:
          if (state) btnLaserOn_Click(null, null);
          break;
        case (int)clsCameraJoystick.enmButtons.LASER_OFF:
          if (state) btnLaserOff_Click(null, null);
          break;
        case (int)clsCameraJoystick.enmButtons.ALL_STOP:
          if (state) btnStopAll_Click(null, null);
          break;
      }
    }

    /// <summary>
    /// X pans in mode 1 and rotates in mode 2; Y rotates in mode 1 and tilts in mode 2; any other
    /// mode is ignored. Value 0 sends speed 0 through a mouse-up handler.
    /// </summary>
    private void M_Joystick_JoystickAxesAction(clsCameraJoystick.enmAxes axis, double value)
    {
      clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.INFORMATION, CLASS_TYPE, CLASS_NAME, "JoystickAxesAction",
        $"Axis {axis}  {value}");

      switch (axis)
      {
        case clsCameraJoystick.enmAxes.X:
          switch (m_TiltRotateMode)
          {
            case 1:
              if (value < 0) tbtnPanLeft_MouseDown(null, null);
              else if (value > 0) tbtnPanRight_MouseDown(null, null);
              else tbtnPanLeft_MouseUp(null, null);
              break;
            case 2:
              if (value < 0) tbtnRotateCCW_MouseDown(null, null);
              else if (value > 0) tbtnRotateCW_MouseDown(null, null);
              else tbtnRotateCW_MouseUp(null, null);
              break;
          }

          break;
        case clsCameraJoystick.enmAxes.Y:
          switch (m_TiltRotateMode)
          {
            case 1:
              if (value < 0) tbtnRotateCCW_MouseDown(null, null);
              else if (value > 0) tbtnRotateCW_MouseDown(null, null);
              else tbtnRotateCW_MouseUp(null, null);
              break;
            case 2:
              if (value < 0) tbtnTiltDn_MouseDown(null, null);
              else if (value > 0) tbtnTiltUp_MouseDown(null, null);
              else tbtnTiltUp_MouseUp(null, null);
              break;
          }

          break;

      }
    }

    /// <summary>
    /// POV movements are only logged.
    /// </summary>
    private void M_Joystick_JoystickPOVAction(int value)
    {
      clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.INFORMATION, CLASS_TYPE, CLASS_NAME, "JoystickPOVAction",
        $"POV   {value}");
    }

    /// <summary>
    /// Mode 0 hides the rotate buttons and moves pan into their row; mode 1 hides tilt, moves pan
    /// into the rotate row and rotate into the tilt positions, taking the rotate locations before
    /// rotate moves. The text glyphs are then replaced by images.
    /// </summary>
    private void InitControls()
    {
      //hide camera movements, that are not supported by this device.
      switch (m_BaseDevice.QueryFeature(Functions.ENM_GET_PANTILT_SWITCH_TILT_ROTATE, 0))
      {
        case 0: //separate pan and tilt controll
          tbtnRotateCCW.Visible = false;
          tbtnRotateCW.Visible = false;
          tbtnPanLeft.Location = tbtnRotateCCW.Location;
          tbtnPanRight.Location = tbtnRotateCW.Location;

          break;
        case 1: //single pan or tilt controll
          tbtnTiltDn.Visible = false;
          tbtnTiltUp.Visible = false;
          tbtnPanLeft.Location = tbtnRotateCCW.Location;
          tbtnPanRight.Location = tbtnRotateCW.Location;
          tbtnRotateCW.Location = tbtnTiltUp.Location;
          tbtnRotateCCW.Location = tbtnTiltDn.Location;
          break;
        case 2: //single rotate contoll
          tbtnPanLeft.Visible = false;
          tbtnPanRight.Visible = false;
          break;
      }

      tbtnRotateCW.Text = "";
      tbtnRotateCW.Image = Properties.Resources.icon_85_rotate_cw;
      tbtnRotateCCW.Text = "";
      tbtnRotateCCW.Image = Properties.Resources.icon_85_rotate_ccw;
      tbtnTiltDn.Text = "";
      tbtnTiltDn.Image = Properties.Resources.icon_294_Down;
      tbtnTiltUp.Text = "";
      tbtnTiltUp.Image = Properties.Resources.icon_293_Up;
      btnHome.Text = "";
      btnHome.Image = Properties.Resources.icon_297_Camera_Home_Position;
      btnRotate360.Text = "";
      btnRotate360.Image = Properties.Resources.icon_298_360_Degree_Rotation;

      btnCameraStop.Text = "";
      btnCameraStop.Image = Properties.Resources.Icon_stop;

      tbtnPanLeft.Text = "";
      tbtnPanLeft.Image = Properties.Resources.icon_295_Left;
      tbtnPanRight.Text = "";
      tbtnPanRight.Image = Properties.Resources.icon_296_Right;
    }

    /// <summary>
    /// Clears all three crawler highlights and marks the given control; null leaves the colours
    /// unchanged.
    /// </summary>
    private void HighlightCrawlerMoveBtn(Control sender)
    {
      if (sender == null)
        return;
      tbtnCrawlerFwd.BackColor = cInActiveColor;
      tbtnCrawlerBack.BackColor = cInActiveColor;
      tbtnCrawlerStop.BackColor = cInActiveColor;
      sender.BackColor = cActiveColor;
    }
  }
}
