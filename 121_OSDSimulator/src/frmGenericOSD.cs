/*
 * Simulates an on-screen-display device in a form. Text is drawn into a bitmap that backs the
 * picOSDScreen picture box, while simulated sensor values (distances, inclination, pan, tilt,
 * rotation, pressure, temperature) come from sliders, check boxes and commands. Start creates one
 * IOSDSimulators object chosen by the device combo box and hands it the COM port. timer1 then
 * ticks that object and advances the simulated motion. The simulator calls back into the internal
 * ovl* methods, ExecuteFunction and ScreenOnOff, possibly from other threads. For that reason,
 * drawing on the shared bitmap is guarded by m_locker and flagged by m_OverlayNeedsUpdate, and
 * label writes are marshalled with Invoke. Form1_Load must run first, because it creates the
 * overlay, the bitmap and AllObjects, which every drawing method uses.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.IO;
using System.Text;
using System.Windows.Forms;

using TORLATIX;
using TORLATIX.Core;
using TORLATIX.Tech;
using TORLATIX.Tech.Multimedia;

using TORLATIX.MiraRio;
using ValvaRia.VideoOverlay;
using ValvaRiaCOMM = ValvaRia.VideoInterfaces;

namespace OSD_Simulator
{
  public partial class frmGenericOSD : Form
  {
    private const clsLogging.enmMsgTypes MSG_TYPE = clsLogging.enmMsgTypes.trfTrafficFlow;
    private const string CLASS_NAME = "frmGenericOSD";
    private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.clsValvaRiaCOMM;
    private const int cTimeoutReceiver = 500;			// ms to wait for an answer from receiver
    private const int cRetryCnt = 0;

    /// <summary>
    /// Standard ASCII control codes (start of text, end of text, end of transmission, acknowledge,
    /// negative acknowledge) under their usual names.
    /// </summary>
    private const byte STX = 0x02;
    private const byte ETX = 0x03;
    private const byte EOT = 0x04;
    private const byte ACK = 0x06;
    private const byte NACK = 0x15;

    /// <summary>
    /// Raised by code outside this form; timer1_Tick copies it to lblTimeouts only when it differs
    /// from m_TimeoutsDislpayed, so the label is not rewritten on every tick.
    /// </summary>
    internal int m_Timeouts = 0;					// count serial timeouts
    private int m_TimeoutsDislpayed = 0;				// HMI variable
    /// <summary>
    /// Guards m_OverlayBitmap, m_Overlay, the text colors and m_OverlayNeedsUpdate between
    /// simulator callers and the timer that repaints the picture box.
    /// </summary>
    private Object m_locker = new Object();
    /// <summary>
    /// Current default colors are kept here so ovlSetTextForeColor and ovlSetTextBackColor can
    /// change one color and pass the other one unchanged to the overlay.
    /// </summary>
    private Color m_textForeColor = Color.Black, m_textBackColor = Color.White;	// initial states
    /// <summary>
    /// Copied into the running simulator by chkBackgroundLog_CheckedChanged, and checked before
    /// logging in ovlStatusLineOnOff and ScreenOnOff.
    /// </summary>
    private bool m_LoggingBK = false;					// background logging activity on/off
    internal double m_tof = 300.0; // [s] = 5 min
    private const int IPEK_RCX100_MAX_REVOLUTIONS_PER_SECOND = 9;
    /// <summary>
    /// Used by auto rotate as degrees per second times the timer interval. timer1 keeps the default
    /// interval of 100 ms, so the value 20 gives (int)(20 * 0.1) = 2 slider steps per tick.
    /// </summary>
    private int m_rotationSpeedDegreesPerSecond = 20;

    /// <summary>
    /// Read in Form1_Load; written on closing, on each change of chkNoScreen and when an
    /// inclination file is chosen from a new folder.
    /// </summary>
    private clsConfiguration m_cfg;						// changable configuration file

    /// <summary>
    /// m_Overlay renders characters into Graphics objects made from m_OverlayBitmap, the bitmap
    /// that picOSDScreen shows; every draw happens under m_locker.
    /// </summary>
    private clsGDI_Overlay2 m_Overlay;
    private Bitmap m_OverlayBitmap;
    /// <summary>
    /// Each draw sets this flag and timer1_Tick clears it after Refresh. Drawing from any thread
    /// therefore appears on screen at the next tick instead of forcing a repaint per write.
    /// </summary>
    private bool m_OverlayNeedsUpdate;			// set true when overlay bitmap changes

    /// <summary>
    /// Taken from the overlay once its image size and font size are set; they bound the rulers and
    /// the Fill Screen pattern.
    /// </summary>
    private int m_Cols, m_Rows;					// size (in chars) of OSD screen

    // some simulation variables and hooks
    private IOSDSimulators m_Device = null;
    internal string m_VersionInfo = "VersionInfo not set";
    internal System.Net.IPAddress m_IPAddress;					// own address for network applications
    internal int m_NetworkPort;					// own port for network applications
    /// <summary>
    /// Starts at -99, which never equals a DateTime second, so the first tick always writes the
    /// time.
    /// </summary>
    internal int m_LastTimeSec = -99;
    internal bool m_StateScreen = true;					// Wenn true, wird der Bildschirm eingeschaltet dargestellt, false ausgeschaltet
    /// <summary>
    /// The distances in meters, because the timer treats the speed boxes as meters per minute. The
    /// main distance is also reachable through the valDistanceMain property.
    /// </summary>
    private double m_valDistanceMain, m_valDistanceLat;
    internal double m_valInclinationL, m_valInclinationT;
    internal double m_valPan, m_valTilt, m_valRotation;
    internal double m_valPressure;
    internal double m_valTemperature;

    /// <summary>
    /// Selects which of m_valPan, m_valTilt and m_valRotation the two sliders feed (see
    /// trkPan_Scroll and trkRotation_Scroll).
    /// </summary>
    internal int m_PanTiltMode = 0;					// 0: PT, 1: PR, 2: TR
    /// <summary>
    /// Auto-pan step in slider units per tick; its sign is the direction, and it is negated
    /// whenever the pan slider reaches a limit.
    /// </summary>
    private int m_AutoPanning = 2; // -2, 0, 2

    /// <summary>
    /// Set to Running by the Spirallo start command and back to NotStarted by the Spirallo stop
    /// command.
    /// </summary>
    internal TofState TofState;

    /// <summary>
    /// Each object is bound to one OSD row through its YPos. Writes to a row make the objects on
    /// that row redraw themselves.
    /// </summary>
    internal OSDObject ooDistMain, ooDistSat, ooDate, ooTime, ooVCRTime, ooJointCounter,
      ooInclinationL, ooInclinationT, ooPanPos, ooRotationPos, ooPhotoCounter,
      ooEventCounter1, ooTemperature, ooPressure, ooLogo, ooField1;
    /// <summary>
    /// Filled in Form1_Load. ovlCLS, UpdateAllObjects and both public write methods loop over it,
    /// so they need Form1_Load to have run.
    /// </summary>
    internal OSDObject[] AllObjects;

    #region Hilfsfunktionen - freifliegend; helfen, wenn 2 COM-Ports verbunden werden

    /// <summary>
    /// Layout saved when "no screen" shrinks the form and restored when it is unchecked.
    /// </summary>
    private int m_grpValuesLeft = 0, m_grpValuesTop = 0, m_grpDeviceTop = 0;
    private Size m_ThisClientSize = new Size(0, 0);
    /// <summary>
    /// ClientSize saved before "distance counters only" cuts the height, so unchecking can give it
    /// back.
    /// </summary>
    private Size szBeforeDistanceCountersOnly;
    /// <summary>
    /// msTimer value of the previous tick; the difference to the current value is the elapsed time
    /// used for distance motion.
    /// </summary>
    private int m_lastTick = 0;

    /// <summary>
    /// Degrees added to the rotation slider on every tick; 0 means no manual rotation. Rotate
    /// commands set it to speed percent / 10, so 50 % gives 5 degrees per tick.
    /// </summary>
    private double m_Rotating = 0.0;
    /// <summary>
    /// Slider units added to the pan slider on every tick, set by pan/tilt commands in the same
    /// percent / 10 way; 0 means no motion.
    /// </summary>
    private double m_Panning = 0.0;

    /// <summary>
    /// Targets for Invoke when the distance properties are set from a thread other than the UI
    /// thread.
    /// </summary>
    private void WriteLblDistanceMain(string text)
    { lblMainDistanceValue.Text = text; }
    private void WriteLblDistanceLat(string text)
    { lblLateralDistanceValue.Text = text; }

    /// <summary>
    /// Setting stores the value and shows it with four decimals, using Invoke when called off the
    /// UI thread. timer1_Tick and the reset and step handlers write the field directly with three
    /// decimals instead.
    /// </summary>
    internal double valDistanceMain
    {
      set
      {
        m_valDistanceMain = value;
        if (lblMainDistanceValue.InvokeRequired)
        {
          DelegateStatuslineSetText d = new DelegateStatuslineSetText(WriteLblDistanceMain);
          this.Invoke(d, new object[] { value.ToString("0.0000") });
        }
        else
          lblMainDistanceValue.Text = value.ToString("0.0000");
      }
      get { return m_valDistanceMain; }
    }
    /// <summary>
    /// Lateral counterpart of valDistanceMain, with the same Invoke handling.
    /// </summary>
    internal double valDistanceLat
    {
      set
      {
        m_valDistanceLat = value;
        if (lblLateralDistanceValue.InvokeRequired)
        {
          DelegateStatuslineSetText d = new DelegateStatuslineSetText(WriteLblDistanceLat);
          this.Invoke(d, new object[] { value.ToString("0.0000") });
        }
        else
          lblLateralDistanceValue.Text = value.ToString("0.0000");
      }
      get { return m_valDistanceLat; }
    }

    /// <summary>
    /// Last value seen of each step spinner; the ValueChanged handlers compare against it only to
    /// learn the direction of the click.
    /// </summary>
    private decimal m_numIncDecMainDistValue;
    private decimal m_numIncDecLateralDistValue;

    /// <summary>
    /// Setting relabels the two sliders and reloads the three angle fields from their current
    /// positions. For example, 1 shows Pan/Rotate, zeroes tilt and takes pan and rotation from the
    /// sliders; any value other than 1 or 2 is stored as 0.
    /// </summary>
    internal int PanTiltMode
    {
      set // 0: PT, 1: PR, 2: TR
      {
        m_PanTiltMode = value;
        switch (value)
        {
          case 1:
            lblPanTilt1.Text = "Pan";
            lblPanTilt2.Text = "Rotate";
            m_valTilt = 0.0;
            m_valPan = trkPan.Value;
            m_valRotation = trkRotation.Value;
            break;
          case 2:
            lblPanTilt1.Text = "Tilt";
            lblPanTilt2.Text = "Rotate";
            m_valTilt = trkPan.Value;
            m_valPan = 0.0;
            m_valRotation = trkRotation.Value;
            break;
          default:
            m_PanTiltMode = 0;
            lblPanTilt1.Text = "Pan";
            lblPanTilt2.Text = "Tilt";
            m_valTilt = trkRotation.Value;
            m_valPan = trkPan.Value;
            m_valRotation = 0.0;
            break;
        }
      }
      // The getter returns the constant 0; the active mode is read from m_PanTiltMode.
      get { return 0; }
    }

    #endregion

    /// <summary>
    /// Only builds the controls; all settings, the overlay and the OSD objects are created later in
    /// Form1_Load.
    /// </summary>
    public frmGenericOSD()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Setup order matters: configuration, device choice, overlay and rulers, OSD objects, then
    /// layout. The timer and the optional auto start come last, because a started simulator may
    /// draw at once and needs m_Overlay, m_OverlayBitmap and AllObjects to exist.
    /// </summary>
    private void Form1_Load(object sender, EventArgs e)
    {

      grpInclinationFile.Visible = false; // inclination file panel

      // read config file values
      m_cfg = new clsConfiguration(clsCore.RunningAppName);
      // COM port number from the configuration, 1 when missing; the combo box is filled and
      // preselected with it.
      int port = m_cfg.GetInt("serial", "COMPort", 1);
      clsSerial.FillComboWithComPorts(cboCOMPort, port, false);

      bool enableAllDevices = m_cfg.GetBool("common", "EnableAllDevices", false);

      // Index 0 is the default. A stored LastUsedDevice is applied only when all devices are
      // enabled and it is a valid index above 0. Otherwise the device and port selectors are
      // hidden, so only index 0 can be started.
      cboSimulatedDevice.SelectedIndex = 0;
      if (enableAllDevices)
      {
        int usedDevice = m_cfg.GetInt("common", "LastUsedDevice", 0);
        if ((usedDevice > 0) && (usedDevice < cboSimulatedDevice.Items.Count))
        {
          cboSimulatedDevice.SelectedIndex = usedDevice;
        }
      }
      else
      {
        lblDevice.Visible = false;
        lblCOMPort.Visible = false;
        cboCOMPort.Visible = false;
        cboSimulatedDevice.Visible = false;
        chkSerialProtocol.Visible = false;
      }

      // The camera/crawler check box appears only when the configuration enables camera controls.
      if (m_cfg.GetBool("common", "EnableCameraControls", false) == false)
      {
        chkShowCameraCrawler.Visible = false;
      }

      // Network address and port for simulators that use the network, by default any address and
      // port 9999.
      m_IPAddress = (IPAddress)m_cfg.Get("network", "IPAddress", IPAddress.Any);
      m_NetworkPort = m_cfg.GetInt("network", "NetworkPort", 9999);
      // The stored speeds must lie within the spinners' range; the designer keeps the
      // NumericUpDown defaults of 0 to 100, and a value outside them makes the setter throw.
      numSpeedMainDistance.Value = m_cfg.GetDecimal("common", "SpeedMainDistance", 5);
      numSpeedLateralDistance.Value = m_cfg.GetDecimal("common", "SpeedLateralDistance", 5);

      // get assembly version
      Version versionAssembly = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
      string versionText = " V" + versionAssembly.Major.ToString() + "." + versionAssembly.Minor.ToString() + "." + versionAssembly.Build.ToString() + "." + versionAssembly.Revision.ToString();
      Text = Text + versionText;

      // The overlay draws onto a bitmap the size of picOSDScreen; the column and row counts are
      // read after the image size and font size are set.
      m_Overlay = new clsGDI_Overlay2();
      m_OverlayBitmap = new Bitmap(picOSDScreen.Width, picOSDScreen.Height);
      picOSDScreen.Image = m_OverlayBitmap;
      m_Overlay.ImageSize = m_OverlayBitmap.Size;
      m_Overlay.ovlFontSize = -4;
      m_Cols = m_Overlay.ovlCols;
      m_Rows = m_Overlay.ovlRows;

      picRulerHor.Image = new Bitmap(picRulerHor.Width, picRulerHor.Height);
      Graphics g = Graphics.FromImage(picRulerHor.Image);
      // The 100 digits are cut to m_Cols, so m_Cols must not exceed 100 or Substring throws.
      String sRUHor = "1234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890";
      m_Overlay.ovlWriteText(g, 1, 1, sRUHor.Substring(0, m_Cols));

      picRulerVer.Image = new Bitmap(picRulerVer.Width, picRulerVer.Height);
      g = Graphics.FromImage(picRulerVer.Image);
      // Writes the row numbers 1 to m_Rows, one per text row of the overlay, into the vertical
      // ruler.
      for (int i = 1; i <= m_Rows; i++)
      {
        g = Graphics.FromImage(picRulerVer.Image);
        m_Overlay.ovlWriteText(g, 1, i, i.ToString());
      }
      picRulerHor.Refresh();
      picRulerVer.Refresh();

      Color textColor = Color.White;
      Color textBackColor = Color.Black;
      int backgroundTransparency = 255;
      // All objects start white on opaque black (transparency 255) at column 10, rows 5 to 19,
      // except the logo at column 1, row 1.
      ooDistMain = new OSDObject(this, "ooDistMain", 10, 5, textColor, textBackColor, backgroundTransparency);
      ooDistSat = new OSDObject(this, "ooDistSat", 10, 6, textColor, textBackColor, backgroundTransparency);
      ooDate = new OSDObject(this, "ooDate", 10, 7, textColor, textBackColor, backgroundTransparency);
      ooTime = new OSDObject(this, "ooTime", 10, 8, textColor, textBackColor, backgroundTransparency);
      ooVCRTime = new OSDObject(this, "ooVCRTime", 10, 9, textColor, textBackColor, backgroundTransparency);
      ooJointCounter = new OSDObject(this, "ooJointCounter", 10, 10, textColor, textBackColor, backgroundTransparency);
      ooInclinationL = new OSDObject(this, "ooInclinationL", 10, 11, textColor, textBackColor, backgroundTransparency);
      ooInclinationT = new OSDObject(this, "ooInclinationT", 10, 12, textColor, textBackColor, backgroundTransparency);
      ooPanPos = new OSDObject(this, "ooPanPos", 10, 13, textColor, textBackColor, backgroundTransparency);
      ooRotationPos = new OSDObject(this, "ooTiltPos", 10, 14, textColor, textBackColor, backgroundTransparency);
      ooPhotoCounter = new OSDObject(this, "ooPhotoCounter", 10, 15, textColor, textBackColor, backgroundTransparency);
      ooEventCounter1 = new OSDObject(this, "ooEventCounter1", 10, 16, textColor, textBackColor, backgroundTransparency);
      ooTemperature = new OSDObject(this, "ooTemperature", 10, 17, textColor, textBackColor, backgroundTransparency);
      ooPressure = new OSDObject(this, "ooPressure", 10, 18, textColor, textBackColor, backgroundTransparency);
      ooLogo = new OSDObject(this, "ooLogo", 1, 1, textColor, textBackColor, backgroundTransparency);
      ooField1 = new OSDObject(this, "ooField1", 10, 19, textColor, textBackColor, backgroundTransparency);

      // Screen writes and UpdateAllObjects refresh every object in this list.
      AllObjects = new OSDObject[] { ooDistMain, ooDistSat, ooDate, ooTime, ooVCRTime, ooJointCounter,
        ooInclinationL, ooInclinationT, ooPanPos, ooRotationPos, ooPhotoCounter, ooEventCounter1,
        ooTemperature, ooPressure, ooLogo, ooField1};

      // write default values
      ooDistMain.sValue = "0.00";
      // Initial values shown before any simulator or slider changes them.
      ooDistSat.sValue = "0.00";
      ooDate.sValue = DateTime.Now.ToShortDateString();

      // simulating camera / crawler control
      chkShowCameraCrawler_CheckedChanged(null, null);

      // Setting Checked fires chkNoScreen_CheckedChanged, which saves the full layout, shrinks the
      // form and writes the setting back.
      if (m_cfg.GetBool("common", "NoScreen", false) == true)
      {
        chkNoScreen.Checked = true;
      }

      // Starts in pan/rotate mode, so the second slider drives rotation.
      PanTiltMode = 1; // better visualisation

      // Only the stored position is reused; width and height are zeroed so the form keeps its
      // designed size.
      Rectangle recMaWin = m_cfg.GetRectangle(CLASS_NAME, "frmRect", Bounds);
      recMaWin.Width = 0;			// just position
      recMaWin.Height = 0;		// just position
      clsMaWin.MoveFormToPosition(this, clsMaW.enmPositions.Left, clsMaW.enmPositions.Top, recMaWin, 150, 150);

      // Ticks begin here: device polling, motion, the clock and repainting.
      timer1.Enabled = true;			// start polling the device

      // Starts the selected simulator at once unless the configuration disables auto start.
      if (m_cfg.GetBool("common", "DisableAutoStart", false) == false)
      {
        btnStartCOM_Click(null, null);
      }
    }

    /// <summary>
    /// Stops the timer first so no tick runs while settings are saved, then stores port, device,
    /// speeds and bounds.
    /// </summary>
    private void frmGenericOSD_FormClosing(object sender, FormClosingEventArgs e)
    {
      timer1.Enabled = false;

      try
      {
        // The cast throws when no port is listed or the item is not a DictionaryEntry; the port is
        // then simply not saved.
        m_cfg.Set("serial", "COMPort", (int)((System.Collections.DictionaryEntry)cboCOMPort.SelectedItem).Value);
      }
      catch { }

      m_cfg.Set("common", "LastUsedDevice", cboSimulatedDevice.SelectedIndex);
      m_cfg.Set("common", "SpeedMainDistance", numSpeedMainDistance.Value);
      m_cfg.Set("common", "SpeedLateralDistance", numSpeedLateralDistance.Value);
      // RestoreBounds is stored when minimized or maximized so the normal position is remembered.
      m_cfg.Set(CLASS_NAME, "frmRect", this.WindowState == FormWindowState.Normal ? this.Bounds : this.RestoreBounds);
    }

    /// <summary>
    /// Builds the simulator for the selected combo index and opens it on the chosen port. The case
    /// numbers must follow the order of the device names in the combo box, so a new device needs an
    /// entry in both lists.
    /// </summary>
    private void btnStartCOM_Click(object sender, EventArgs e)
    {
      // Get port
      int port = 1;
      try
      {
        // Falls back to port 1 when no valid item is selected.
        port = (int)((System.Collections.DictionaryEntry)cboCOMPort.SelectedItem).Value;
      }
      catch { }

      switch (cboSimulatedDevice.SelectedIndex)
      {
        case 0: m_Device = new DeviceSim_VirtualOSD(this); break;
        case 1: m_Device = new DeviceSim_IpekDE08(this); break;
        case 2: m_Device = new DeviceSim_NED_TNN500(this); break;
        case 3: m_Device = new DeviceSim_QI_TKC(this); break;
        case 4: m_Device = new DeviceSim_Ibos_R550(this); break;
        case 5: m_Device = new DeviceSim_TrioVision_TVS2000(this); break;
        case 6: m_Device = new DeviceSim_Shenzhen_Singa(this); break;
        case 7: m_Device = new DeviceSim_Robocana_OSD(this); break;
        case 8: m_Device = new DeviceSim_Robocana_Robot(this); break;
        case 9: m_Device = new DeviceSim_IbosUNDIP_V1(this); break;
        case 10: m_Device = new DeviceSim_CISCREARobot(this); break;
        case 11: m_Device = new DeviceSim_RiezlerRiVision(this); break;
        case 12: m_Device = new DeviceSim_DeepTrekkerDT340(this); break;
        case 13: m_Device = new DeviceSim_Pipetronics_Robot(this); break;
        case 14: m_Device = new DeviceSim_Easysight_robot(this); break;
        case 15: m_Device = new DeviceSim_ITDV_robot(this); break;
        case 16: m_Device = new DeviceSim_IJXrobot(this); break;
        case 17: m_Device = new DeviceSim_Sibort_Remiere(this); break;
        case 18: m_Device = new DeviceSim_SaphiLRCCTV(this); break;
        case 19: m_Device = new DeviceSim_Pipetronics_Robot2TCP(this); break;
        case 20: m_Device = new DeviceSim_itv_HD_DE(this); break;
        case 21: m_Device = new DeviceSim_JTKanda(this); break;
        case 22: m_Device = new DeviceSim_Shenzhen_SingaV2(this); break;
      }

      // If Init fails, a message is shown and the buttons stay in the stopped state. A failing
      // virtual OSD also closes the form.
      if (!m_Device.Init(port))
      {
        MessageBox.Show("Init of the device failed.");
        if (m_Device is DeviceSim_VirtualOSD)
        {
          this.Close();
        }
        return;
      }

      // Swapped so Start cannot be pressed twice and Stop is only available with a created device.
      btnStartCOM.Enabled = false;
      btnStopCOM.Enabled = true;
    }

    /// <summary>
    /// Closes and releases the simulator; Stop is enabled only after a successful start, so
    /// m_Device is set here.
    /// </summary>
    private void btnStopCOM_Click(object sender, EventArgs e)
    {
      m_Device.Close();
      m_Device = null;
      btnStartCOM.Enabled = true;
      btnStopCOM.Enabled = false;
    }

    private void chkBackgroundLog_CheckedChanged(object sender, EventArgs e)
    {
      // Stored in the form even without a device, and copied to the current simulator when one is
      // running.
      m_LoggingBK = chkBackgroundLog.Checked;
      if (m_Device != null)
        m_Device.LoggingBK = m_LoggingBK;
    }

    private void chkSerialProtocol_CheckedChanged(object sender, EventArgs e)
    {
      if (m_Device != null)
        m_Device.LogSerialData = chkSerialProtocol.Checked;
    }

    private void chkStayOnTop_CheckedChanged(object sender, EventArgs e)
    {
      this.TopMost = chkStayOnTop.Checked;
    }

    /// <summary>
    /// With the screen hidden, the values and device groups move to the top left and the form
    /// shrinks around them. With grpValues 376x360 and grpDevice 96 high, grpDevice.Top becomes 368
    /// and ClientSize becomes 392x472.
    /// </summary>
    private void chkNoScreen_CheckedChanged(object sender, EventArgs e)
    {
      bool visible = chkNoScreen.Checked == false;

      if (visible == false)
      {  // hide controls for screen
        // Positions are saved only on the hide path, and the show path restores these saved
        // values.
        m_grpValuesTop = grpValues.Top;
        m_grpValuesLeft = grpValues.Left;
        m_grpDeviceTop = grpDevice.Top;
        m_ThisClientSize = ClientSize;
        grpValues.Top = 8;
        grpValues.Left = 8;
        grpDevice.Top = grpValues.Height + 8;
        ClientSize = new Size(8 + grpValues.Width + 8, grpDevice.Top + grpDevice.Height + 8);
        chkShowCameraCrawler.Enabled = false;
        // Shrinking to the counters is offered only while the screen is hidden; the camera panel
        // switch is locked meanwhile.
        chkDistanceCountersOnly.Enabled = true;
      }
      else
      {    // show controls for screen
        ClientSize = m_ThisClientSize;
        grpValues.Top = m_grpValuesTop;
        grpValues.Left = m_grpValuesLeft;
        grpDevice.Top = m_grpDeviceTop;
        chkShowCameraCrawler.Enabled = true;
        chkDistanceCountersOnly.Enabled = false;
      }
      picOSDScreen.Visible = visible;
      picRulerHor.Visible = visible;
      picRulerVer.Visible = visible;
      lblStatusLine.Visible = visible;
      // Saved at once so the next start restores the same mode.
      m_cfg.Set("common", "NoScreen", chkNoScreen.Checked);
    }

    /// <summary>
    /// Cuts the height to tabControlActions.Top + 8 (88 + 8 = 96). With grpValues moved to the top
    /// by "no screen", only the two distance rows stay visible.
    /// </summary>
    private void chkDistanceCountersOnly_CheckedChanged(object sender, EventArgs e)
    {
      if (chkDistanceCountersOnly.Checked)
      { // save ClientSize, reduce form for display of distance counters only
        szBeforeDistanceCountersOnly = ClientSize;
        Size s = ClientSize;
        s.Height = tabControlActions.Top + 8;
        ClientSize = s;
      }
      else
      { // reset ClientSize
        ClientSize = szBeforeDistanceCountersOnly;
      }
    }

    /// <summary>
    /// Widens the form to include the camera tabs (816 + 392 + 8 = 1216 wide) or narrows it to end
    /// after grpValues (432 + 376 + 8 = 816).
    /// </summary>
    private void chkShowCameraCrawler_CheckedChanged(object sender, EventArgs e)
    {
      if (chkShowCameraCrawler.Checked)
      {
        ClientSize = new Size(tabCamera.Left + tabCamera.Width + 8, ClientSize.Height);
      }
      else    // simple camera only
      {
        ClientSize = new Size(grpValues.Left + grpValues.Width + 8, ClientSize.Height);
      }
    }

    private void btnWriteText_Click(object sender, EventArgs e)
    {
      ovlWriteText(7, 5, "Hallo");
    }

    private void btnCLS_Click(object sender, EventArgs e)
    {
      ovlCLS();
    }

    /// <summary>
    /// Row 1 gets digits for column alignment and column 1 gets row numbers. Each row i then gets
    /// text starting at column i, cut to cols - i + 1 characters so it ends at the last column;
    /// with 40 columns, row 5 gets 36 characters in columns 5 to 40.
    /// </summary>
    private void btnFillScreen1_Click(object sender, EventArgs e)
    {
      string out1;
      int rows = m_Rows;
      int cols = m_Cols;

      out1 = "1234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890";
      if (out1.Length > cols)
        out1 = out1.Substring(0, cols);

      ovlWriteText(1, 1, out1);

      for (int j = 2; j <= rows; j++)
        ovlWriteText(1, j, j.ToString());

      for (int i = 2; i <= rows; i++)
      {
        if (chkAlignmentTest.Checked)
          out1 = "|||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||";
        else
          out1 = "abcdefghijklABCDEFGäöüÄÖÜßabcdefghijklABCDEFGäöüÄÖÜßabcdefghijklABCDEFGäöüÄÖÜßabcdefghijklABCDEFGäöüÄÖÜß";
        if (out1.Length > cols - i + 1)
          out1 = out1.Substring(0, cols - i + 1);

        // Transparent background, or alternating blue-on-red and white-on-green with alpha 80 so
        // the picture behind stays visible.
        if (chkTransparentBg.Checked)
        {
          ovlWriteTextWithColor(Color.Black, Color.Transparent, i, i, out1);
        }
        else
          ovlWriteTextWithColor((i % 2 == 0) ? Color.Blue : Color.White,
            (i % 2 == 0) ? Color.FromArgb(80, Color.Red) : Color.FromArgb(80, Color.Green),
            i, i, out1);
      }
    }

    private void btnOpenAppFolder_Click(object sender, EventArgs e)
    {
      clsCore.OpenRunningAppFolder();
    }

    private void btnOpenConfigFolder_Click(object sender, EventArgs e)
    {
      clsCore.OpenRunningAppConfigFolder();
    }

    /// <summary>
    /// The slider range -150..150 becomes -15.0..15.0. The running simulator's unit is appended,
    /// and the same value is used for both longitudinal and transverse inclination.
    /// </summary>
    private void trkInclinationL_Scroll(object sender, EventArgs e)
    {
      m_valInclinationL = (double)trkInclinationL.Value / 10;
      string inclention = m_valInclinationL.ToString("0.0");

      if (m_Device != null)
        inclention += m_Device.InclinationUnit;

      ooInclinationL.sValue = inclention;
      lblInclinationLValue.Text = inclention;
      m_valInclinationT = m_valInclinationL;
      ooInclinationT.sValue = inclention;
    }

    /// <summary>
    /// The pan slider feeds pan in modes 0 and 1 and tilt in mode 2; the OSD and label always show
    /// the raw slider value.
    /// </summary>
    private void trkPan_Scroll(object sender, EventArgs e)
    {
      double valUpDaDa = trkPan.Value;
      switch (m_PanTiltMode)
      {
        case 0: m_valPan = valUpDaDa; break;
        case 1: m_valPan = valUpDaDa; break;
        case 2: m_valTilt = valUpDaDa; break;
      }
      ooPanPos.sValue = valUpDaDa.ToString();
      lblPanValue.Text = valUpDaDa.ToString() + "°";
    }

    /// <summary>
    /// The rotation slider feeds tilt in mode 0 and rotation in modes 1 and 2.
    /// </summary>
    private void trkRotation_Scroll(object sender, EventArgs e)
    {
      double valUpDaDa = trkRotation.Value;
      switch (m_PanTiltMode)
      {
        case 0: m_valTilt = valUpDaDa; break;
        case 1: m_valRotation = valUpDaDa; break;
        case 2: m_valRotation = valUpDaDa; break;
      }
      ooRotationPos.sValue = valUpDaDa.ToString();
      lblRotationValue.Text = valUpDaDa.ToString() + "°";
    }

    /// <summary>
    /// Setting new limits on a TrackBar clamps its Value into them. Re-running the scroll handler
    /// makes the angle fields, label and OSD follow a clamped value, e.g. 350 becomes 200 when
    /// +/-370 is unchecked.
    /// </summary>
    private void chkRotatePM370_CheckedChanged(object sender, EventArgs e)
    {
      // dynamically change rotation limits for some special devices
      if (chkRotatePM370.Checked)
      {
        trkRotation.Minimum = -370;
        trkRotation.Maximum = +370;
      }
      else
      {
        trkRotation.Minimum = -200;
        trkRotation.Maximum = +200;
      }
      // adjust and visualize the current position
      trkRotation_Scroll(null, null);
    }

    /// <summary>
    /// Slider value 0..2000 is taken directly as mbar.
    /// </summary>
    private void trkPressure_Scroll(object sender, EventArgs e)
    {
      double valUpDaDa = trkPressure.Value;
      m_valPressure = valUpDaDa;
      lblPressureValue.Text = m_valPressure.ToString() + "mbar";
    }

    /// <summary>
    /// Slider value -100..400 is divided by 10, giving -10.0..40.0 °C.
    /// </summary>
    private void trkTemperature_Scroll(object sender, EventArgs e)
    {
      double valUpDaDa = trkTemperature.Value;
      m_valTemperature = valUpDaDa / 10.0;
      lblTemperatureValue.Text = m_valTemperature.ToString() + "°C";
    }

    /// <summary>
    /// Each tick ticks the simulator, shows its activity, advances the distances, clock and timeout
    /// count, repaints pending drawing and then applies manual and automatic pan and rotation.
    /// </summary>
    private void timer1_Tick(object sender, EventArgs e)
    {
      // update distances with the set speed in meters per minute
      int now = TimeBase.msTimer;
      double inc_m;
      int dt = now - m_lastTick;
      m_lastTick = now;

      if (m_Device != null)
      {
        m_Device.DoTick();
        // Green when the simulator was active within the last 200 ms, red otherwise; the color is
        // only assigned on change.
        if (now - m_Device.LastActivityTime < 200)
        {
          if (lblActivity.BackColor != Color.Green) lblActivity.BackColor = Color.Green;
        }
        else
        {
          if (lblActivity.BackColor != Color.Red) lblActivity.BackColor = Color.Red;
        }
      }

      if (chkDistMainFWD.Checked)
      {
        // Speed in meters per minute times elapsed milliseconds divided by 60000; 5 m/min over 100
        // ms adds 0.00833 m. FWD wins if both FWD and REV are checked.
        inc_m = (1.0 / 60000.0) * dt * (double)numSpeedMainDistance.Value;
        m_valDistanceMain += inc_m;
        ooDistMain.sValue = m_valDistanceMain.ToString("0.00");
        lblMainDistanceValue.Text = m_valDistanceMain.ToString("0.000");
      }
      else if (chkDistMainREV.Checked)
      {
        inc_m = (1.0 / 60000.0) * dt * (double)numSpeedMainDistance.Value;
        m_valDistanceMain -= inc_m;
        ooDistMain.sValue = m_valDistanceMain.ToString("0.00");
        lblMainDistanceValue.Text = m_valDistanceMain.ToString("0.000");
      }

      if (chkDistLatFWD.Checked)
      {
        inc_m = (1.0 / 60000.0) * dt * (double)numSpeedLateralDistance.Value;
        m_valDistanceLat += inc_m;
        ooDistSat.sValue = m_valDistanceLat.ToString("0.00");
        lblLateralDistanceValue.Text = m_valDistanceLat.ToString("0.000");
      }
      else if (chkDistLatREV.Checked)
      {
        inc_m = (1.0 / 60000.0) * dt * (double)numSpeedLateralDistance.Value;
        m_valDistanceLat -= inc_m;
        ooDistSat.sValue = m_valDistanceLat.ToString("0.00");
        lblLateralDistanceValue.Text = m_valDistanceLat.ToString("0.000");
      }

      // Overlay has changed?
      if (m_LastTimeSec != DateTime.Now.Second)
      {
        // The long time string is written once per second, when the wall-clock second changes.
        ooTime.sValue = DateTime.Now.ToLongTimeString();
        m_LastTimeSec = DateTime.Now.Second;
      }

      // write timeouts
      if (m_Timeouts != m_TimeoutsDislpayed)
      {
        // Updates the timeout label only when the count changed since last shown.
        lblTimeouts.Text = m_Timeouts.ToString();
        m_TimeoutsDislpayed = m_Timeouts;
      }

      // Bild aktualisieren?
      lock (m_locker)
      {
        // Refresh runs under m_locker, so no draw can change the bitmap while it is being painted.
        if (m_OverlayNeedsUpdate)
        {
          picOSDScreen.Refresh();
          m_OverlayNeedsUpdate = false;
        }
      }

      // Manual rotation wraps at ±180: value 178 plus 5 gives 183, which becomes -180 + 5 = -175.
      if (m_Rotating != 0.0)
      {
        double v = (double)trkRotation.Value + m_Rotating;
        if (v > 180.0)
        {
          v = -180.0 + m_Rotating;
        }
        if (v < -180.0)
        {
          v = 180.0 + m_Rotating;
        }
        trkRotation.Value = Convert.ToInt32(v);
        trkRotation_Scroll(null, null);
      }

      // Manual pan does not wrap; a step that would leave the slider range is skipped, so motion
      // stops at the limits.
      if (m_Panning != 0.0)
      {
        double v = (double)trkPan.Value + m_Panning;
        if ((v <= (double)trkPan.Maximum) && (v >= (double)trkPan.Minimum))
        {
          trkPan.Value = Convert.ToInt32(v);
          trkPan_Scroll(null, null);
        }
      }

      if (chkAutoRotate.Checked)
      {
        if (trkRotation.Value < 179)
        {
          // Adds the per-tick step and wraps into -180..179 with a modulo shift. With step 2, 170
          // becomes (170 + 180 + 2) % 360 - 180 = 172; any value of 179 or more jumps to -180.
          trkRotation.Value = (trkRotation.Value + 180 + (int)(m_rotationSpeedDegreesPerSecond * (timer1.Interval / 1000.0))) % 360 - 180;
        }
        else
        {
          trkRotation.Value = -180;
        }
        trkRotation_Scroll(null, null);
      }

      if (chkAutoPan.Checked)
      {
        if (m_AutoPanning > 0)
        { // panning forward
          // Bounces between the limits. With step 2 and maximum 150, at 148 the step flips to -2,
          // and the backward block runs in the same tick, so the slider moves to 146 without
          // pausing.
          if (trkPan.Value < (trkPan.Maximum - m_AutoPanning))
          {
            trkPan.Value = trkPan.Value + m_AutoPanning;
          }
          else
          {
            m_AutoPanning *= -1;
          }
        }
        if (m_AutoPanning < 0)
        { // panning backward
          if (trkPan.Value > (trkPan.Minimum - m_AutoPanning))
          {
            trkPan.Value = trkPan.Value + m_AutoPanning;
          }
          else
          {
            m_AutoPanning *= -1;
          }
        }
        trkPan_Scroll(null, null);
      }
    }

    // <summary>set foreground and background color of text</summary>
    // <param name="textColor">foreground color</param>
    // <param name="textBackColor">background color</param>
    internal void ovlSetTextColor(Color textColor, Color textBackColor)
    {
      // Stored and handed to the overlay as default colors under the same lock that guards
      // drawing.
      lock (m_locker)
      {
        m_textForeColor = textColor;
        m_textBackColor = textBackColor;
        m_Overlay.ovlSetDefaultColor(textColor, textBackColor);
      }
    }

    // <summary>set foreground color of text</summary>
    // <param name="foreColor">foreground color</param>
    internal void ovlSetTextForeColor(Color foreColor)
    {
      // Only the foreground changes; the stored background is passed unchanged.
      lock (m_locker)
      {
        m_textForeColor = foreColor;
        m_Overlay.ovlSetDefaultColor(foreColor, m_textBackColor);
      }
    }

    // <summary>set background color of text</summary>
    // <param name="backColor">background color</param>
    internal void ovlSetTextBackColor(Color backColor)
    {
      // Only the background changes; the stored foreground is passed unchanged.
      lock (m_locker)
      {
        m_textBackColor = backColor;
        m_Overlay.ovlSetDefaultColor(m_textForeColor, backColor);
      }
    }

    // <summary>clear screen</summary>
    internal void ovlCLS()
    {
      // Clears the bitmap under the lock, then lets every object redraw its current value on the
      // blank screen after the lock is released.
      lock (m_locker)
      {
        Graphics g = Graphics.FromImage(m_OverlayBitmap);
        m_Overlay.ovlCls(g);
        g.Dispose();
        m_OverlayNeedsUpdate = true;
      }
      UpdateAllObjects();
    }

    // <summary>write text on OSD screen</summary>
    // <param name="x">left border 1...n</param>
    // <param name="y">top border 1...n</param>
    // <param name="text">text to show</param>
    internal void ovlWriteText(int x, int y, string text)
    {
      // After drawing, every object whose YPos equals y is updated, whatever its column, so
      // objects sharing the written row can redraw.
      lock (m_locker)
      {
        Graphics g = Graphics.FromImage(m_OverlayBitmap);
        m_Overlay.ovlWriteText(g, x, y, text);
        g.Dispose();
        m_OverlayNeedsUpdate = true;
      }
      // update intern objects?
      for (int i = 0; i < AllObjects.Length; i++)
      {
        if (AllObjects[i].YPos == y)
        { // y match. so check, reread settings
          AllObjects[i].Update();
        }
      }
    }

    // <summary>write text on status line below action bar on OSD screen; may cause a delay!</summary>
    // <param name="text">text to show</param>
    internal void ovlWriteStatusLineText(string text)
    {
      // Marshals to the UI thread with Invoke, which blocks the caller until the label is set.
      if (lblStatusLine.InvokeRequired)
      {
        DelegateStatuslineSetText d = new DelegateStatuslineSetText(ovlWriteStatusLineText);
        this.Invoke(d, new object[] { text });
      }
      else
        lblStatusLine.Text = text;
    }

    // Statuszeile 4 On/Off schalten
    internal void ovlStatusLineOnOff(int line, bool onoff)
    {
      if (m_LoggingBK)
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ServerInfo, clsCore.enmClassTypes.clsValvaRiaCOMM,
          CLASS_NAME, "StatuslineOnOff", "line: " + line.ToString() + ", " + (onoff ? "On" : "Off"));

      if (line == 4)
      {
        if (lblStatusLine.InvokeRequired)
        {
          DelegateStatuslineOnOff d = new DelegateStatuslineOnOff(ovlStatusLineOnOff);
          this.Invoke(d, new object[] { line, onoff });
        }
        else
          lblStatusLine.Visible = (onoff && picOSDScreen.Visible);
      }
    }

    // <summary>write text on OSD screen</summary>
    // <param name="x">left border 1...n</param>
    // <param name="y">top border 1...n</param>
    // <param name="text">text to show</param>
    internal void ovlWriteTextWithColor(Color textColor, Color textBackColor, int x, int y, string text)
    {
      // Same as ovlWriteText but with explicit colors; objects on row y are updated afterwards.
      lock (m_locker)
      {
        Graphics g = Graphics.FromImage(m_OverlayBitmap);
        m_Overlay.ovlWriteTextWithColor(g, textColor, textBackColor, x, y, text);
        g.Dispose();
        m_OverlayNeedsUpdate = true;
      }
      // update intern objects?
      for (int i = 0; i < AllObjects.Length; i++)
      {
        if (AllObjects[i].YPos == y)
        { // y match. so check, reread settings
          AllObjects[i].Update();
        }
      }
    }

    // <summary>interne Version, ohne Aktualisierung der Objekte</summary>
    // <param name="x">left border 1...n</param>
    // <param name="y">top border 1...n</param>
    // <param name="text">text to show</param>
    internal void ovlWriteTextWithColorInternal(Color textColor, Color textBackColor, int x, int y, string text)
    {
      // Draws like ovlWriteTextWithColor but calls Update on no object.
      lock (m_locker)
      {
        Graphics g = Graphics.FromImage(m_OverlayBitmap);
        m_Overlay.ovlWriteTextWithColor(g, textColor, textBackColor, x, y, text);
        g.Dispose();
        m_OverlayNeedsUpdate = true;
      }
    }

    /// <summary>
    /// Maps simulator commands to form state. Speeds arrive as percent in i1 and are divided by 10,
    /// so 100 % means 10 units per tick. Commands not listed are only logged.
    /// </summary>
    internal void ExecuteFunction(ValvaRiaCOMM.Functions functionID, int i1, int i2, int i3, string s)
    {
      if (chkLogCameraCrawlerCommands.Checked)
      {
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.trfTrafficFlow, clsCore.enmClassTypes.clsValvaRiaCOMM, CLASS_NAME, "ExecuteFunction", string.Format(
          "executing function: {0}, {1} {2} {3} {4}", functionID.ToString(), i1, i2, i3, s == null ? "null" : s));
      }
      switch (functionID)
      {
        #region camera & crawler emulation

        case ValvaRiaCOMM.Functions.e_Fcn_RotateRight:
          m_Rotating = i1 / 10.0;
          lblRotateSpeed.Text = i1.ToString() + "% cw";
          break;

        case ValvaRiaCOMM.Functions.e_Fcn_RotateLeft:
          m_Rotating = -i1 / 10.0;
          lblRotateSpeed.Text = i1.ToString() + "% ccw";
          break;

        // Rotation without a given speed runs at a fixed 3 degrees per tick.
        case ValvaRiaCOMM.Functions.e_Fcn_RotateNoSpeed:
          m_Rotating = 3.0;
          break;

        // Pan left and tilt down share one slider, so both set a negative pan step.
        case ValvaRiaCOMM.Functions.e_Fcn_PTPanLeft:
        case ValvaRiaCOMM.Functions.e_Fcn_PTTiltDown:
          m_Panning = -i1 / 10.0;
          lblPanTiltSpeed.Text = i1.ToString() + "% left/down";
          break;

        case ValvaRiaCOMM.Functions.e_Fcn_PTPanRight:
        case ValvaRiaCOMM.Functions.e_Fcn_PTTiltUp:
          m_Panning = i1 / 10.0;
          lblPanTiltSpeed.Text = i1.ToString() + "% right/up";
          break;

        // Centers both sliders and re-runs their scroll handlers so angle fields, labels and OSD
        // show 0.
        case ValvaRiaCOMM.Functions.e_fcn_PTPanTiltCenter:
          trkPan.Value = 0;
          trkRotation.Value = 0;
          trkPan_Scroll(null, null);
          trkRotation_Scroll(null, null);
          break;

        case ValvaRiaCOMM.Functions.e_Fcn_LaserOnOff:
          lblLaser.Text = (i1 == 0) ? "off" : "on";
          lblLaser.BackColor = (i1 == 0) ? Color.Red : Color.Lime;
          break;

        case ValvaRiaCOMM.Functions.e_Fcn_Light:
          lblLight.Text = i1.ToString() + "%";
          break;

        // The opposite direction is cleared before the new one is set; values of i1 other than 0,
        // 1 and 2 change nothing.
        case ValvaRiaCOMM.Functions.e_Fcn_MainDistanceFwdRev:
          switch (i1)
          {
            case 0: // stop
              chkDistMainFWD.Checked = false;
              chkDistMainREV.Checked = false;
              break;

            case 1: // FWD
              chkDistMainREV.Checked = false;
              chkDistMainFWD.Checked = true;
              break;

            case 2: // REV
              chkDistMainFWD.Checked = false;
              chkDistMainREV.Checked = true;
              break;
          }
          break;

        case ValvaRiaCOMM.Functions.e_Fcn_MainDistanceSpeed:
          // Percent / 10 becomes meters per minute, rounded by Convert.ToInt32 to the nearest even
          // integer on halves: 100 % gives 10, 25 % gives 2.
          numSpeedMainDistance.Value = Convert.ToInt32(i1 / 10.0);
          lblCrawlerSpeed.Text = i1.ToString() + "%";
          break;

        // Drives the main distance in reverse at 100 m/min and turns on auto rotation with 3240
        // degrees per second, which is (int)(3240 * 0.1) = 324 slider steps per 100 ms tick.
        case ValvaRiaCOMM.Functions.e_Spirallo_Startpunkt:
          clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.trfTrafficFlow, clsCore.enmClassTypes.clsValvaRiaCOMM, CLASS_NAME, "ExecuteFunction", "Spirallo started in OSD simulator");
          chkDistMainFWD.Checked = false;
          chkDistMainREV.Checked = true;
          numSpeedMainDistance.Value = 100; // [m/min]; 100 m/min <-> 1.667 m/sec

          m_rotationSpeedDegreesPerSecond = 3240;

          chkAutoRotate.Checked = true;
          TofState = TofState.Running;
          break;

        // Stops distance motion and auto rotation and marks the state as not started.
        case ValvaRiaCOMM.Functions.e_Spirallo_Stopp:
          clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.trfTrafficFlow, clsCore.enmClassTypes.clsValvaRiaCOMM, CLASS_NAME, "ExecuteFunction", "Spirallo stopped in OSD simulator");
          chkDistMainFWD.Checked = false;
          chkDistMainREV.Checked = false;
          chkAutoRotate.Checked = false;
          TofState = TofState.NotStarted;
          break;

        #endregion

        // Unknown function IDs are logged with all arguments and otherwise ignored.
        default:
          clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.trfTrafficFlow, clsCore.enmClassTypes.clsValvaRiaCOMM, CLASS_NAME, "ExecuteFunction", string.Format(
            "unsupported function: {0}, {1} {2} {3} {4}", functionID.ToString(), i1, i2, i3, s == null ? "null" : s));
          break;
      }
    }

    // <summary>forces all objects to reread their settings</summary>
    internal void UpdateAllObjects()
    {
      // Makes every OSD object redraw itself, e.g. after a clear screen.
      for (int i = 0; i < AllObjects.Length; i++)
      { // check and reread settings
        AllObjects[i].Update();
      }
    }

    // <summary>invokes the form to enable or disable the screen view</summary>
    // <param name="isOn">set the screen to be visible or not</param>
    internal void ScreenOnOff(bool isOn)
    {
      // Stores the state and marshals to the UI thread when needed; the screen is shown or hidden
      // by the picture box's visibility.
      if (m_LoggingBK)
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ServerInfo, clsCore.enmClassTypes.clsValvaRiaCOMM, CLASS_NAME, "ScreenOnOff", isOn ? "On" : "Off");
      m_StateScreen = isOn;
      if (picOSDScreen.InvokeRequired)
      {
        DelegateScreenOnOff d = new DelegateScreenOnOff(ScreenOnOff);
        this.Invoke(d, new object[] { isOn });
      }
      else
        picOSDScreen.Visible = isOn;
    }

    #region Button Load + Load inc File

    /// <summary>
    /// Opens the chooser in the last used folder and stores a newly chosen folder before loading.
    /// </summary>
    private void btnLoadIncFile_Click(object sender, EventArgs e)
    {
      OpenFileDialog openFileDialog1 = new OpenFileDialog();
      openFileDialog1.RestoreDirectory = true;
      string initDir = m_cfg.GetString("General", "InitialDirectory", "");
      openFileDialog1.InitialDirectory = initDir;
      openFileDialog1.Filter = "Inclination Files(*.inc)|*.inc|All files (*.*)|*.*";
      if (openFileDialog1.ShowDialog() == DialogResult.OK)
      {
        if (initDir != Path.GetDirectoryName(openFileDialog1.FileName))
          m_cfg.Set("General", "InitialDirectory", Path.GetDirectoryName(openFileDialog1.FileName));
        LoadIncFile(openFileDialog1.FileName);
      }
    }

    /// <summary>
    /// Skips lines up to and including the first one starting with "Values". Each following line is
    /// split on ';' and its first two fields are parsed as numbers after ReplaceDecSep. Lines that
    /// fail are logged but still counted. A read error logs the exception, leaves the label at
    /// "----" and returns false. A file with no "Values" line reads zero data lines and returns
    /// true.
    /// </summary>
    private bool LoadIncFile(string fileName)
    {
      List<double> lstAngles = new List<double>();
      int lineNo = 0, validUsedLines = 0;
      lblLoadedIncFile.Text = "----";

      try
      {
        using (StreamReader sr = new StreamReader(fileName))
        {
          String line;
          while ((line = sr.ReadLine()) != null)
          { // Now at least one line is loaded; lines are numbered from 1 to n
            lineNo++;										// show line number

            // skip header; search for line beginning "Values"
            if (line.StartsWith("Values"))
            {
              break;
            }
          }

          while ((line = sr.ReadLine()) != null)
          { // Now at least one line is loaded; lines are numbered from 1 to n
            lineNo++;										// show line number
            validUsedLines++;

            String[] values = line.Split(';');
            try
            {
              double a = double.Parse(clsGbz.ReplaceDecSep(values[0]));
              double b = double.Parse(clsGbz.ReplaceDecSep(values[1]));
            }
            catch
            {
              clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.clsValvaRiaCOMM,
                CLASS_NAME, "LoadIncFile", "Can't parse line " + lineNo.ToString());
            }
          }
        }
      }
      catch (Exception e) // Let the user know what went wrong.
      {
        clsLogging.WriteException(clsCore.enmClassTypes.clsValvaRiaCOMM, CLASS_NAME, "LoadIncFile", "", e);
        return false;
      }
      lblLoadedIncFile.Text = fileName;
      clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.trfTrafficFlow, clsCore.enmClassTypes.clsValvaRiaCOMM,
        CLASS_NAME, "LoadIncFile", "data lines read: " + validUsedLines.ToString());
      return true;
    }

    #endregion Button Load + Load inc File

    /// <summary>
    /// Resets the main distance to 0 and shows it on the OSD with two decimals and on the label
    /// with three.
    /// </summary>
    private void btnResetMainDistance_Click(object sender, EventArgs e)
    {
      m_valDistanceMain = 0;
      ooDistMain.sValue = m_valDistanceMain.ToString("0.00");
      lblMainDistanceValue.Text = m_valDistanceMain.ToString("0.000");
    }

    /// <summary>
    /// Resets the lateral distance to 0 and shows it on the OSD with two decimals and on the label
    /// with three.
    /// </summary>
    private void btnResetLateralDistance_Click(object sender, EventArgs e)
    {
      m_valDistanceLat = 0;
      ooDistSat.sValue = m_valDistanceLat.ToString("0.00");
      lblLateralDistanceValue.Text = m_valDistanceLat.ToString("0.000");
    }

    /// <summary>
    /// The spinner serves only as an up/down button. The step is 0.1, 0.01 with Ctrl, 1.0 with
    /// Shift and 10.0 with both, since the last test overrides the others. The distance is first
    /// rounded to two decimals: 12.3456 becomes 12.35 and then 12.45 on an up click.
    /// </summary>
    private void numIncDecMainDist_ValueChanged(object sender, EventArgs e)
    {
      double increment = 0.1;

      if ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) == System.Windows.Forms.Keys.Control)
      {
        increment = 0.01;
      }
      if ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Shift) == System.Windows.Forms.Keys.Shift)
      {
        increment = 1.0;
      }
      if ((System.Windows.Forms.Control.ModifierKeys & (System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control)) == (System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control))
      {
        increment = 10.0;
      }

      m_valDistanceMain = Math.Round(m_valDistanceMain, 2);
      if (numIncDecMainDist.Value > m_numIncDecMainDistValue)
      {
        m_valDistanceMain += increment;
      }
      else
      {
        m_valDistanceMain -= increment;
      }
      ooDistMain.sValue = m_valDistanceMain.ToString("0.00");
      lblMainDistanceValue.Text = m_valDistanceMain.ToString("0.000");
      m_numIncDecMainDistValue = numIncDecMainDist.Value;
    }

    /// <summary>
    /// Lateral counterpart of numIncDecMainDist_ValueChanged with the same step rules.
    /// </summary>
    private void numIncDecLateralDist_ValueChanged(object sender, EventArgs e)
    {
      double increment = 0.1;

      if ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) == System.Windows.Forms.Keys.Control)
      {
        increment = 0.01;
      }
      if ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Shift) == System.Windows.Forms.Keys.Shift)
      {
        increment = 1.0;
      }
      if ((System.Windows.Forms.Control.ModifierKeys & (System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control)) == (System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control))
      {
        increment = 10.0;
      }

      m_valDistanceLat = Math.Round(m_valDistanceLat, 2);
      if (numIncDecLateralDist.Value > m_numIncDecLateralDistValue)
      {
        m_valDistanceLat += increment;
      }
      else
      {
        m_valDistanceLat -= increment;
      }
      ooDistSat.sValue = m_valDistanceLat.ToString("0.00");
      lblLateralDistanceValue.Text = m_valDistanceLat.ToString("0.000");
      m_numIncDecLateralDistValue = numIncDecLateralDist.Value;
    }

    /// <summary>
    /// Measurement buttons act only while the virtual OSD simulator is running; with any other
    /// simulator or none they do nothing.
    /// </summary>
    private void btnMeasurePic_Click(object sender, EventArgs e)
    {
      if (m_Device is DeviceSim_VirtualOSD)
      {
        (m_Device as DeviceSim_VirtualOSD).SendEvent(DeviceSim_VirtualOSD.WCVOSDCommands.e_MeasurementPicture);
      }
    }

    private void btnMeasureLaserDiameter_Click(object sender, EventArgs e)
    {
      if (m_Device is DeviceSim_VirtualOSD)
      {
        (m_Device as DeviceSim_VirtualOSD).SendEvent(DeviceSim_VirtualOSD.WCVOSDCommands.e_MeasurementDiameter);
      }
    }

    /// <summary>
    /// Pointwise measurements send the picture event first and the specific measurement event
    /// second.
    /// </summary>
    private void btnMeasurePointwiseDiameter_Click(object sender, EventArgs e)
    {
      if (m_Device is DeviceSim_VirtualOSD)
      {
        (m_Device as DeviceSim_VirtualOSD).SendEvent(DeviceSim_VirtualOSD.WCVOSDCommands.e_MeasurementPicture);
        (m_Device as DeviceSim_VirtualOSD).SendEvent(DeviceSim_VirtualOSD.WCVOSDCommands.e_MeasurementDiameter);
      }
    }

    private void btnMeasureSurfaceDefect_Click(object sender, EventArgs e)
    {
      if (m_Device is DeviceSim_VirtualOSD)
      {
        (m_Device as DeviceSim_VirtualOSD).SendEvent(DeviceSim_VirtualOSD.WCVOSDCommands.e_MeasurementPicture);
        (m_Device as DeviceSim_VirtualOSD).SendEvent(DeviceSim_VirtualOSD.WCVOSDCommands.e_MeasurementDefectSurface);
      }
    }

    private void btnMeasureProjectingDefect_Click(object sender, EventArgs e)
    {
      if (m_Device is DeviceSim_VirtualOSD)
      {
        (m_Device as DeviceSim_VirtualOSD).SendEvent(DeviceSim_VirtualOSD.WCVOSDCommands.e_MeasurementPicture);
        (m_Device as DeviceSim_VirtualOSD).SendEvent(DeviceSim_VirtualOSD.WCVOSDCommands.e_MeasurementDefectProjecting);
      }
    }

    private void btnMeasureLaserDeformation_Click(object sender, EventArgs e)
    {
      if (m_Device is DeviceSim_VirtualOSD)
      {
        (m_Device as DeviceSim_VirtualOSD).SendEvent(DeviceSim_VirtualOSD.WCVOSDCommands.e_MeasurementDeformation);
      }
    }

    private void btnMeasurePointwiseDeformation_Click(object sender, EventArgs e)
    {
      if (m_Device is DeviceSim_VirtualOSD)
      {
        (m_Device as DeviceSim_VirtualOSD).SendEvent(DeviceSim_VirtualOSD.WCVOSDCommands.e_MeasurementPicture);
        (m_Device as DeviceSim_VirtualOSD).SendEvent(DeviceSim_VirtualOSD.WCVOSDCommands.e_MeasurementDeformation);
      }
    }

    /// <summary>
    /// Delegate types used by Invoke to rerun the screen, status line and distance label methods on
    /// the UI thread.
    /// </summary>
    private delegate void DelegateScreenOnOff(bool onoff);
    private delegate void DelegateStatuslineOnOff(int line, bool onoff);
    private delegate void DelegateStatuslineSetText(string text);

  }
}
