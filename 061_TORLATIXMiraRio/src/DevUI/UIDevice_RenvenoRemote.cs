/*
 * Drives a fixed dialog that remote-controls a Renveno camera and crawler through a DeviceBase and
 * its IRenvenoUI view. DeviceInterface must be set before the form loads. Load then configures the
 * panel controls, reads the initial values and device type codes, caches measuring units, restores
 * the saved window position and starts a 300 ms timer. Each tick polls the device for distance,
 * slopes, pressure, angles, battery, speed and camera settings and writes formatted text into the
 * labels, or "---" when a reading fails. Button, slider, direction and data-field events turn user
 * input into ExecuteRenvenoUIFunction commands, and closing saves a moved window position and
 * drops both device references.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using TORLATIX.MiraRio.Properties;

namespace TORLATIX.MiraRio.DevUI
{
    //*****************************************************************
    //
    // Description: Renveno remote control form.
    //
    internal partial class UIDevice_RenvenoRemote : Form
    {
        #region "Constructor & Destructor"

        //*****************************************************************
        /// <summary>Constructor.</summary>
        //
        public UIDevice_RenvenoRemote()
        {
            //
            // This call is required by the Windows Form Designer.
            //
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Device whose values, units and per-device settings the form reads. The Distance counter
        /// is also written through it. Set only through DeviceInterface.
        /// </summary>
        private DeviceBase m_BaseDevice = null;
        /// <summary>
        /// Same object as m_BaseDevice seen as IRenvenoUI. Every Renveno command and the
        /// LocatingFrequency read go through it, so it must be non-null from Load onward.
        /// </summary>
        private IRenvenoUI m_KummtertInterface = null;

        //*****************************************************************
        /// <summary>Device interface property.</summary>
        //
        internal DeviceBase DeviceInterface 
        {
            // The property is write-only and must be set before the form is shown, because Load
            // reads m_BaseDevice without a null check. The Renveno commands also need the device
            // to implement IRenvenoUI; otherwise m_KummtertInterface is null and the first command
            // call throws.
            set
            {
                m_BaseDevice = value;
                m_KummtertInterface = m_BaseDevice as IRenvenoUI;
            }
        }

        #endregion

        #region "Member Variables"

        /// <summary>
        /// Unit suffixes are resolved once in Load and appended by timer1_Tick. The two distance
        /// labels don't use a cached unit; they look theirs up on every tick.
        /// </summary>
        private string m_UnitBatteryCapacity = string.Empty;
        private string m_UnitPressure = string.Empty;
        /// <summary>
        /// Unit of LiftArmRotationAngle, shown in the rotation label.
        /// </summary>
        private string m_UnitCameraRotating = string.Empty;
        /// <summary>
        /// Unit of CrawlerTiltAngle, shown in the pivoting label.
        /// </summary>
        private string m_CameraPivoting = string.Empty;
        /// <summary>
        /// Unit of CrawlerSideSlopeAngle, shown in lblPnlCameraSlope (the "Crawler Slope H" label).
        /// </summary>
        private string m_UnitCameraClope = string.Empty;
        /// <summary>
        /// Unit of CrawlerLengthSlopeAngle, shown in lblPnlCrawlerSlope.
        /// </summary>
        private string m_UnitCrawlerSlope = string.Empty;
        private string m_UnitSpeed = string.Empty;
        /// <summary>
        /// Window position as read from settings in Load; -1 in either coordinate means no position
        /// was stored. FormClosing compares the current position against these to decide whether to
        /// write it back.
        /// </summary>
        private int    m_x = 0;
        private int    m_y = 0;
        /// <summary>
        /// Pipe diameter taken from the device settings and edited through abtnPipeDiameter. It is
        /// passed as the third argument of the center command.
        /// </summary>
        private int    m_PipeDiameter = 0;

        #endregion

        #region Form Events

        /// <summary>
        /// Load event of form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UIDevice_RenvenoRemote_Load(object sender, EventArgs e)
        {
            //---------------------------------------------------------
            // Get device internal name
            string sDeviceInternalName = m_BaseDevice.m_DeviceInfo.InternalName;

            // Init controls
            InitControls();
            // Runs after InitControls so the sliders already have their final ranges (zoom 10..30
            // instead of the designer's 0..10) when device values are written into them. It also
            // sends the three Get...Number commands, so m_KummtertInterface must already be set
            // here.
            InitControlValues();

            //---------------------------------------------------------
            // Get measuring units for dynamic display
            m_UnitBatteryCapacity = Utils.MeasuringUnitToStr(m_BaseDevice.GetValueUnit(global::ValvaRia.VideoInterfaces.Values.BatteryCapacity));
            // The remaining units, like battery capacity above, are resolved only here. A unit
            // change on the device while the form is open appears only after the form is reopened.
            m_UnitPressure = Utils.MeasuringUnitToStr(m_BaseDevice.GetValueUnit(global::ValvaRia.VideoInterfaces.Values.Pressure));
            m_UnitCameraRotating = Utils.MeasuringUnitToStr(m_BaseDevice.GetValueUnit(global::ValvaRia.VideoInterfaces.Values.LiftArmRotationAngle));
            m_CameraPivoting = Utils.MeasuringUnitToStr(m_BaseDevice.GetValueUnit(global::ValvaRia.VideoInterfaces.Values.CrawlerTiltAngle));
            m_UnitCameraClope = Utils.MeasuringUnitToStr(m_BaseDevice.GetValueUnit(global::ValvaRia.VideoInterfaces.Values.CrawlerSideSlopeAngle));
            m_UnitCrawlerSlope = Utils.MeasuringUnitToStr(m_BaseDevice.GetValueUnit(global::ValvaRia.VideoInterfaces.Values.CrawlerLengthSlopeAngle));
            m_UnitSpeed = Utils.MeasuringUnitToStr(m_BaseDevice.GetValueUnit(global::ValvaRia.VideoInterfaces.Values.CrawlerSpeed));

            //---------------------------------------------------------
            // Load form location
            m_x = Settings.GetDeviceSettingInt(Settings.DevSettings.UIPosX, m_BaseDevice.m_DeviceInfo.InternalName);
            // Both coordinates are per-device settings keyed by the device's internal name, so
            // each device remembers its own dialog position.
            m_y = Settings.GetDeviceSettingInt(Settings.DevSettings.UIPosY, m_BaseDevice.m_DeviceInfo.InternalName);

            // A stored position is applied only when both coordinates are present; if either is -1
            // the form keeps its default placement. Example: a saved (120, 80) moves the dialog's
            // top-left corner there.
            if (m_x != -1 && m_y != -1)
            {
                // Only the rectangle carries the saved coordinates; its width and height are 0 and
                // both position enums are Undefined.
                TORLATIX.Core.clsMaWin.MoveFormToPosition(this, TORLATIX.Core.clsMaW.enmPositions.Undefined, TORLATIX.Core.clsMaW.enmPositions.Undefined, new System.Drawing.Rectangle(m_x, m_y, 0, 0), 0, 0);
            }

            // Polling starts only after all initialisation, so the first tick already sees the
            // cached units. At 300 ms the labels refresh a little more than three times a second.
            timer1.Interval = 300;
            timer1.Enabled = true;
        }

        /// <summary>
        /// The position is written back only when it differs from what Load read. Example: loaded
        /// (120, 80) and closed at (120, 80) writes nothing. With nothing stored (-1, -1), a normal
        /// on-screen position differs, so the first close normally stores it.
        /// </summary>
        private void UIDevice_RenvenoRemote_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_x != this.Left || m_y != this.Top)
            {
                Settings.SetDeviceSetting(Settings.DevSettings.UIPosX, this.Left, m_BaseDevice.m_DeviceInfo.InternalName);
                Settings.SetDeviceSetting(Settings.DevSettings.UIPosY, this.Top, m_BaseDevice.m_DeviceInfo.InternalName);
            }

            // The references are cleared only after the settings write, which still needs
            // m_BaseDevice for the internal name.
            m_BaseDevice = null;
            m_KummtertInterface = null;
        }

        #endregion

        #region "Functions"

        /// <summary>
        /// Overrides the designer's texts, icons and ranges and subscribes every event handler with
        /// +=. Load calls it once. A second call would attach each handler again, so every click
        /// would send its command twice.
        /// </summary>
        private void InitControls()
        {
            //
            // Init info values
            //
            lblPnlBatteryCapacity.LabelIdentifierText = "Battery Capacity:";
            // Value labels start as "---", the same text timer1_Tick shows for a failed reading,
            // until the first tick fills them.
            lblPnlBatteryCapacity.LabelValueText = "---";
            lblPnlBatteryCapacity.SetIconActive(Resources.pnlicotransparent);
            lblPnlBatteryCapacity.SetIconInactive(Resources.pnlicotransparent);

            lblPnlCameraType.LabelIdentifierText = "Camera Type:";
            lblPnlCameraType.LabelValueText = "---";
            lblPnlCameraType.SetIconActive(Resources.pnlicotransparent);
            lblPnlCameraType.SetIconInactive(Resources.pnlicotransparent);

            lblPnlCameraSlope.LabelIdentifierText = "Crawler Slope H:";
            lblPnlCameraSlope.LabelValueText = "---";
            // Labels with a meaningful icon get a separate grey icon for the inactive state. The
            // others use the transparent placeholder for both states.
            lblPnlCameraSlope.SetIconActive(Resources.icon_93_winkel_kamerakopf);
            lblPnlCameraSlope.SetIconInactive(Resources.icon_93_winkel_kamerakopf_grau);

            lblPnlCameraPressure.LabelIdentifierText = "Pressure:";
            lblPnlCameraPressure.LabelValueText = "---";
            lblPnlCameraPressure.SetIconActive(Resources.icon_90_innendruck);
            lblPnlCameraPressure.SetIconInactive(Resources.icon_90_innendruck_grau);

            lblPnlCameraRotation.LabelIdentifierText = "Rotation:";
            lblPnlCameraRotation.LabelValueText = "---";
            lblPnlCameraRotation.SetIconActive(Resources.pnlicotransparent);
            lblPnlCameraRotation.SetIconInactive(Resources.pnlicotransparent);

            lblPnlCameraPivoting.LabelIdentifierText = "Pivoting:";
            lblPnlCameraPivoting.LabelValueText = "---";
            lblPnlCameraPivoting.SetIconActive(Resources.pnlicotransparent);
            lblPnlCameraPivoting.SetIconInactive(Resources.pnlicotransparent);

            lblPnlCrawlerType.LabelIdentifierText = "Crawler Type:";
            lblPnlCrawlerType.LabelValueText = "---";
            lblPnlCrawlerType.SetIconActive(Resources.pnlicotransparent);
            lblPnlCrawlerType.SetIconInactive(Resources.pnlicotransparent);

            lblPnlCrawlerSlope.LabelIdentifierText = "Crawler Slope:";
            lblPnlCrawlerSlope.LabelValueText = "---";
            lblPnlCrawlerSlope.SetIconActive(Resources.icon_94_neigung_fahrwagen);
            lblPnlCrawlerSlope.SetIconInactive(Resources.icon_94_neigung_fahrwagen_grau);

            lblPnlCrawlerSpeed.LabelIdentifierText = "Speed:";
            lblPnlCrawlerSpeed.LabelValueText = "---";
            lblPnlCrawlerSpeed.SetIconActive(Resources.icon_91_geschwindigkeit);
            lblPnlCrawlerSpeed.SetIconInactive(Resources.icon_91_geschwindigkeit_grau);

            lblPnlReelType.LabelIdentifierText = "Reel Type:";
            lblPnlReelType.LabelValueText = "---";
            lblPnlReelType.SetIconActive(Resources.pnlicotransparent);
            lblPnlReelType.SetIconInactive(Resources.pnlicotransparent);

            lblPnlCurrentDistance.LabelIdentifierText = "Current Distance:";
            lblPnlCurrentDistance.LabelValueText = "---";
            lblPnlCurrentDistance.SetIconActive(Resources.icon_97_aktuelle_position);
            lblPnlCurrentDistance.SetIconInactive(Resources.icon_97_aktuelle_position_grau);

            lblPnlTotalDistance.LabelIdentifierText = "Total Distance:";
            lblPnlTotalDistance.LabelValueText = "---";
            lblPnlTotalDistance.SetIconActive(Resources.icon_98_gesamtstrecke);
            lblPnlTotalDistance.SetIconInactive(Resources.icon_98_gesamtstrecke_grau);

            lblPnlLocatingFrequency.LabelIdentifierText = "Locating Frequency:";
            // Starts as "?" and gets no icon. Only the locating-frequency button updates it,
            // because the timer never reads this value.
            lblPnlLocatingFrequency.LabelValueText = "?";

            //
            // Init button panel buttons
            //

            btnPnlCameraPower.ButtonText1 = "Power Camera On";
            btnPnlCameraPower.ButtonText2 = "Power Camera Off";
            btnPnlCameraPower.SetIcon1Active(Resources.icon_99_kamera_aus);
            btnPnlCameraPower.SetIcon2Active(Resources.icon_99_kamera_aus);
            btnPnlCameraPower.SetIconInactive(Resources.icon_99_kamera_aus_grau);
            // Action1 sends power on (argument 1) and Action2 sends power off (argument 0).
            btnPnlCameraPower.ToggleButton = true;
            btnPnlCameraPower.OnClickAction1 += new System.EventHandler(btnPnlCameraPower_OnClickAction1);
            btnPnlCameraPower.OnClickAction2 += new System.EventHandler(btnPnlCameraPower_OnClickAction2);

            btnPnlCameraBrightLights.ButtonText1 = "Bright Lights On";
            btnPnlCameraBrightLights.ButtonText2 = "Bright Lights Off";
            btnPnlCameraBrightLights.SetIcon1Active(Resources.icon_88_fernlicht_an);
            btnPnlCameraBrightLights.SetIcon2Active(Resources.icon_89_fernlicht_aus);
            btnPnlCameraBrightLights.SetIconInactive(Resources.icon_88_fernlicht_an_aus_grau);
            // Same pairing as the power button: Action1 sends 1 to switch the bright lights on,
            // and Action2 sends 0 to switch them off.
            btnPnlCameraBrightLights.ToggleButton = true;
            btnPnlCameraBrightLights.OnClickAction1 += new System.EventHandler(btnPnlCameraBrightLights_OnClickAction1);
            btnPnlCameraBrightLights.OnClickAction2 += new System.EventHandler(btnPnlCameraBrightLights_OnClickAction2);

            btnPnlScanJoint.ButtonText1 = "Scan Joint";
            btnPnlScanJoint.SetIcon1Active(Resources.icon_101_muffe_abfahren);
            btnPnlScanJoint.SetIcon2Active(Resources.icon_101_muffe_abfahren);
            btnPnlScanJoint.SetIconInactive(Resources.icon_101_muffe_abfahren_grau);
            // Non-toggle buttons still subscribe Action2, whose handler is empty. Only Action1
            // sends a command.
            btnPnlScanJoint.ToggleButton = false;
            btnPnlScanJoint.OnClickAction1 += new System.EventHandler(btnPnlScanJoint_OnClickAction1);
            btnPnlScanJoint.OnClickAction2 += new System.EventHandler(btnPnlScanJoint_OnClickAction2);

            btnPnlCameraAlign.ButtonText1 = "Align Camera";
            btnPnlCameraAlign.SetIcon1Active(Resources.icon_102_ausrichten);
            btnPnlCameraAlign.SetIcon2Active(Resources.icon_102_ausrichten);
            btnPnlCameraAlign.SetIconInactive(Resources.icon_102_ausrichten_grau);
            btnPnlCameraAlign.ToggleButton = false;
            btnPnlCameraAlign.OnClickAction1 += new System.EventHandler(btnPnlCameraAlign_OnClickAction1);
            btnPnlCameraAlign.OnClickAction2 += new System.EventHandler(btnPnlCameraAlign_OnClickAction2);

            btnPnlCameraCenter.ButtonText1 = "Center Camera";
            btnPnlCameraCenter.SetIcon1Active(Resources.icon_104_kamera_zentrieren);
            btnPnlCameraCenter.SetIcon2Active(Resources.icon_104_kamera_zentrieren);
            btnPnlCameraCenter.SetIconInactive(Resources.icon_104_kamera_zentrieren_grau);
            btnPnlCameraCenter.ToggleButton = false;
            btnPnlCameraCenter.OnClickAction1 += new System.EventHandler(btnPnlCameraCenter_OnClickAction1);
            btnPnlCameraCenter.OnClickAction2 += new System.EventHandler(btnPnlCameraCenter_OnClickAction2);

            btnPnlLocatingFrequency.ButtonText1 = "Locating Frequency";
            btnPnlLocatingFrequency.SetIcon1Active(Resources.pnlicotransparent);
            btnPnlLocatingFrequency.SetIcon2Active(Resources.pnlicotransparent);
            btnPnlLocatingFrequency.SetIconInactive(Resources.pnlicotransparent);
            btnPnlLocatingFrequency.ToggleButton = false;
            btnPnlLocatingFrequency.OnClickAction1 += new System.EventHandler(btnPnlLocatingFrequency_OnClickAction1);
            btnPnlLocatingFrequency.OnClickAction2 += new System.EventHandler(btnPnlLocatingFrequency_OnClickAction2);

            //
            // Init value panel sliders
            //
            trkPnlZoom.Text = "Zoom";
            // The zoom slider works in tenths: 10..30 stands for device zoom 1.0..3.0. This
            // matches the *10 in InitControlValues and the /10.0 in trkPnlZoom_ValueChanged.
            trkPnlZoom.TrackBarMinValue = 10;
            trkPnlZoom.TrackBarMaxValue = 30;
            trkPnlZoom.TrackBarValue = 10;
            trkPnlZoom.SetIconActive(Resources.icon_100_zoom);
            trkPnlZoom.SetIconInactive(Resources.icon_100_zoom_grau);
            trkPnlZoom.ValueChanged += new System.EventHandler(trkPnlZoom_ValueChanged);

            trkPnlAdjustLight.Text = "Adjust Light";
            // The light and focus sliders pass their integer value to the device unscaled, in the
            // range 0..100.
            trkPnlAdjustLight.TrackBarMinValue = 0;
            trkPnlAdjustLight.TrackBarMaxValue = 100;
            trkPnlAdjustLight.TrackBarValue = 0;
            trkPnlAdjustLight.SetIconActive(Resources.icon_87_helligkeit);
            trkPnlAdjustLight.SetIconInactive(Resources.icon_87_helligkeit_grau);
            trkPnlAdjustLight.ValueChanged += new System.EventHandler(trkPnlAdjustLight_ValueChanged);

            trkPnlFocus.Text = "Focus";
            trkPnlFocus.TrackBarMinValue = 0;
            trkPnlFocus.TrackBarMaxValue = 100;
            trkPnlFocus.TrackBarValue = 0;
            trkPnlFocus.SetIconActive(Resources.pnlicotransparent);
            trkPnlFocus.SetIconInactive(Resources.pnlicotransparent);
            trkPnlFocus.ValueChanged += new System.EventHandler(trkPnlFocus_ValueChanged);

            abtnMaxSpeed.Text = "Max Speed";
            abtnMaxSpeed.TextBoxValueText = "";
            abtnMaxSpeed.SetIconActive(Resources.pnlicotransparent);
            abtnMaxSpeed.SetIconInactive(Resources.pnlicotransparent);
            // Data fields send their command only on Click, and only when the typed text parses;
            // see the *_Click handlers.
            abtnMaxSpeed.Click += new System.EventHandler(abtnMaxSpeed_Click);

            abtnDriveToPosition.Text = "Drive To Position";
            abtnDriveToPosition.TextBoxValueText = "";
            abtnDriveToPosition.SetIconActive(Resources.icon_106_fahren_auf_position_x);
            abtnDriveToPosition.SetIconInactive(Resources.icon_106_fahren_auf_position_x_grau);
            abtnDriveToPosition.Click += new System.EventHandler(abtnDriveToPosition_Click);

            abtnWheelDiameter.Text = "Set Wheel Diameter";
            abtnWheelDiameter.TextBoxValueText = "";
            abtnWheelDiameter.SetIconActive(Resources.pnlicotransparent);
            abtnWheelDiameter.SetIconInactive(Resources.pnlicotransparent);
            abtnWheelDiameter.Click += new System.EventHandler(abtnWheelDiameter_Click);

            abtnDistance.Text = "Set Distance";
            abtnDistance.TextBoxValueText = "";
            abtnDistance.SetIconActive(Resources.pnlicotransparent);
            abtnDistance.SetIconInactive(Resources.pnlicotransparent);
            abtnDistance.Click += new System.EventHandler(abtnDistance_Click);

            abtnPipeDiameter.Text = "Set Pipe Diameter";
            // This empty text is replaced in InitControlValues by the stored pipe diameter.
            abtnPipeDiameter.TextBoxValueText = "";
            abtnPipeDiameter.SetIconActive(Resources.icon_103_rohrdurchmesser_veraendern);
            abtnPipeDiameter.SetIconInactive(Resources.icon_103_rohrdurchmesser_veraendern_grau);
            abtnPipeDiameter.Click += new System.EventHandler(abtnPipeDiameter_Click);

            //
            // Init controller panel
            //
            dirctlCamera.SetIconActive(Resources.icon_102_schwenken);
            dirctlCamera.SetIconInactive(Resources.icon_102_schwenken);
            // Each arrow maps to a Pan command whose level comes from the modifier keys held at
            // click time.
            dirctlCamera.OnClickActionUpTrigger += new System.EventHandler(dirctlCamera_OnClickActionUpTrigger);
            dirctlCamera.OnClickActionDownTrigger += new System.EventHandler(dirctlCamera_OnClickActionDownTrigger);
            dirctlCamera.OnClickActionLeftTrigger += new System.EventHandler(dirctlCamera_OnClickActionLeftTrigger);
            dirctlCamera.OnClickActionRightTrigger += new System.EventHandler(dirctlCamera_OnClickActionRightTrigger);

        }

        /// <summary>
        /// Loads the stored pipe diameter and the current focus, light and zoom into the controls.
        /// It then queries the camera, crawler and reel type codes and shows them as names. Called
        /// from Load and again after power-on.
        /// </summary>
        private void InitControlValues()
        {
            //---------------------------------------------------------
            // Init controls
            bool bIsOK = false;
            double dValue = 0.0;
            
            // The setting is keyed by internal name, so each device keeps its own pipe diameter.
            m_PipeDiameter = Settings.GetDeviceSettingInt(Settings.DevSettings.PipeDiameter, m_BaseDevice.m_DeviceInfo.InternalName);
            abtnPipeDiameter.TextBoxValueText = m_PipeDiameter.ToString();

            dValue = m_BaseDevice.GetValue(global::ValvaRia.VideoInterfaces.Values.CameraFocus, out bIsOK);
            // When a reading fails, the slider keeps its previous position. The cast truncates
            // toward zero, so 42.9 becomes 42.
            if (bIsOK) { trkPnlFocus.TrackBarValue = (int)dValue; }

            dValue = m_BaseDevice.GetValue (global::ValvaRia.VideoInterfaces.Values.CameraLight, out bIsOK);
            if (bIsOK) {  trkPnlAdjustLight.TrackBarValue = (int)dValue; }

            dValue = m_BaseDevice.GetValue(global::ValvaRia.VideoInterfaces.Values.CameraZoom, out bIsOK);
            // Zoom is held in tenths on the slider: device zoom 2.5 gives 2.5 * 10.0 = 25.
            if (bIsOK) { trkPnlZoom.TrackBarValue = (int)(dValue * 10.0); ; }

            // The command result is cast to int and looked up by name. All three type queries pass
            // 0 for both arguments.
            int iCamNumber = (int)m_KummtertInterface.ExecuteRenvenoUIFunction(RenvenoUICommands.GetCameraNumber, 0, 0);
            lblPnlCameraType.LabelValueText = CameraNumberToString(iCamNumber);

            int iCrawlerNumber = (int)m_KummtertInterface.ExecuteRenvenoUIFunction(RenvenoUICommands.GetCrawlerNumber, 0, 0);
            lblPnlCrawlerType.LabelValueText = CrawlerNumberToString(iCrawlerNumber);

            int iReelNumber = (int)m_KummtertInterface.ExecuteRenvenoUIFunction(RenvenoUICommands.GetReelNumber, 0, 0);
            lblPnlReelType.LabelValueText = ReelNumberToString(iReelNumber);
        }

        /// <summary>
        /// Polls each reading and formats it with its unit suffix, or shows "---" when GetValue
        /// reports failure. The format strings end in a literal space, so 12.345 with unit "m"
        /// becomes "12.35 m".
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            bool bIsOK = false;
            double dValue = m_BaseDevice.GetValue(global::ValvaRia.VideoInterfaces.Values.Distance, out bIsOK);
            // Current and total distance both use the unit of Distance, looked up on every tick
            // instead of being cached.
            lblPnlCurrentDistance.LabelValueText = bIsOK ? dValue.ToString("0.00 ") + Utils.MeasuringUnitToStr(m_BaseDevice.GetValueUnit(global::ValvaRia.VideoInterfaces.Values.Distance)) : "---";

            dValue = m_BaseDevice.GetValue(global::ValvaRia.VideoInterfaces.Values.TotalDistance, out bIsOK);
            lblPnlTotalDistance.LabelValueText = bIsOK ? dValue.ToString("0.00 ") + Utils.MeasuringUnitToStr(m_BaseDevice.GetValueUnit(global::ValvaRia.VideoInterfaces.Values.Distance)) : "---";

            dValue = m_BaseDevice.GetValue(global::ValvaRia.VideoInterfaces.Values.CrawlerLengthSlopeAngle, out bIsOK);
            lblPnlCrawlerSlope.LabelValueText = bIsOK ? dValue.ToString("0.00 ") + m_UnitCrawlerSlope : "---";

            dValue = m_BaseDevice.GetValue(global::ValvaRia.VideoInterfaces.Values.CrawlerSideSlopeAngle, out bIsOK);
            lblPnlCameraSlope.LabelValueText = bIsOK ? dValue.ToString("0.00 ") + m_UnitCameraClope : "---";

            dValue = m_BaseDevice.GetValue(global::ValvaRia.VideoInterfaces.Values.Pressure, out bIsOK);
            // Pressure, the angles and battery use "0 ", which rounds to whole numbers (3.6 shows
            // "4 "). Speed uses one decimal place.
            lblPnlCameraPressure.LabelValueText = bIsOK ? dValue.ToString("0 ") + m_UnitPressure : "---";

            dValue = m_BaseDevice.GetValue(global::ValvaRia.VideoInterfaces.Values.CrawlerTiltAngle, out bIsOK);
            lblPnlCameraPivoting.LabelValueText = bIsOK ? dValue.ToString("0 ") + m_CameraPivoting : "---";

            dValue = m_BaseDevice.GetValue(global::ValvaRia.VideoInterfaces.Values.LiftArmRotationAngle, out bIsOK);
            lblPnlCameraRotation.LabelValueText = bIsOK ? dValue.ToString("0 ") + m_UnitCameraRotating : "---";

            dValue = m_BaseDevice.GetValue(global::ValvaRia.VideoInterfaces.Values.BatteryCapacity, out bIsOK);
            lblPnlBatteryCapacity.LabelValueText = bIsOK ? dValue.ToString("0 ") + m_UnitBatteryCapacity : "---";

            dValue = m_BaseDevice.GetValue(global::ValvaRia.VideoInterfaces.Values.CrawlerSpeed, out bIsOK);
            lblPnlCrawlerSpeed.LabelValueText = bIsOK ? dValue.ToString("0.0 ") + m_UnitSpeed : "---";

            dValue = m_BaseDevice.GetValue(global::ValvaRia.VideoInterfaces.Values.CameraFocus, out bIsOK);
            // Only the value text beside each slider follows the device here. The slider positions
            // are moved only by InitControlValues or by the user.
            trkPnlFocus.ValueText = dValue.ToString("0");

            dValue = m_BaseDevice.GetValue(global::ValvaRia.VideoInterfaces.Values.CameraLight, out bIsOK);
            trkPnlAdjustLight.ValueText = dValue.ToString("0");

            dValue = m_BaseDevice.GetValue(global::ValvaRia.VideoInterfaces.Values.CameraZoom, out bIsOK);
            // The zoom text shows the device value with one decimal (2.5), while the slider itself
            // holds 25.
            trkPnlZoom.ValueText = dValue.ToString("0.0");;
        }

        /// <summary>
        /// Power-on blocks the UI: the waiting label is shown and the form is disabled. Refresh
        /// paints the label at once, because the command runs on the UI thread and nothing is
        /// repainted until it returns.
        /// </summary>
        private void btnPnlCameraPower_OnClickAction1(object sender, System.EventArgs e)
        {
            lblWaiting.Visible = true;
            this.Enabled = false;
            lblWaiting.Refresh();

            m_KummtertInterface.ExecuteRenvenoUIFunction(RenvenoUICommands.SetDevicePower, 1, 0);

            lblWaiting.Visible = false;
            this.Enabled = true;

            // Re-reads the stored and device values so the panel matches the device state after
            // power-on.
            InitControlValues();
        }

        private void btnPnlCameraPower_OnClickAction2(object sender, System.EventArgs e)
        {
            // Power-off sends 0 and reads nothing back, so the panel keeps the last values shown.
            m_KummtertInterface.ExecuteRenvenoUIFunction(RenvenoUICommands.SetDevicePower, 0, 0);
        }

        private void btnPnlCameraBrightLights_OnClickAction1(object sender, System.EventArgs e)
        {
            m_KummtertInterface.ExecuteRenvenoUIFunction(RenvenoUICommands.SetCameraBrightLights, 1, 0);
        }

        private void btnPnlCameraBrightLights_OnClickAction2(object sender, System.EventArgs e)
        {
            m_KummtertInterface.ExecuteRenvenoUIFunction(RenvenoUICommands.SetCameraBrightLights, 0, 0);
        }

        private void btnPnlScanJoint_OnClickAction1(object sender, System.EventArgs e)
        {
            // One-shot command with both arguments 0.
            m_KummtertInterface.ExecuteRenvenoUIFunction(RenvenoUICommands.SetCameraScanJoint, 0, 0);
        }

        private void btnPnlScanJoint_OnClickAction2(object sender, System.EventArgs e)
        {
        }

        private void btnPnlCameraAlign_OnClickAction1(object sender, System.EventArgs e)
        {
            m_KummtertInterface.ExecuteRenvenoUIFunction(RenvenoUICommands.SetCameraAlign, 0, 0);
        }

        private void btnPnlCameraAlign_OnClickAction2(object sender, System.EventArgs e)
        {
        }

        private void btnPnlCameraCenter_OnClickAction1(object sender, System.EventArgs e)
        {
            // Centering passes the stored pipe diameter as the third argument. This is whatever
            // Load read or abtnPipeDiameter last saved.
            m_KummtertInterface.ExecuteRenvenoUIFunction(RenvenoUICommands.SetCrawlerLiftarmCenter, 0, m_PipeDiameter);
        }

        private void btnPnlCameraCenter_OnClickAction2(object sender, System.EventArgs e)
        {
        }

        private void btnPnlLocatingFrequency_OnClickAction1(object sender, System.EventArgs e)
        {
            int iNewLocatingFrequency = 0;

            // The next value is chosen from the interface's current LocatingFrequency, not from
            // the label text. The cycle is 0 -> 512 -> 640 -> 0, and any other value resets to 0.
            switch (m_KummtertInterface.LocatingFrequency)
            {
                case 0:
                    iNewLocatingFrequency = 512;
                    break;
                case 512:
                    iNewLocatingFrequency = 640;
                    break;
                case 640:
                    iNewLocatingFrequency = 0;
                    break;
                default:
                    iNewLocatingFrequency = 0;
                    break;
            }

            m_KummtertInterface.ExecuteRenvenoUIFunction(RenvenoUICommands.SetLocatingFrequency, iNewLocatingFrequency, 0);
            // The label shows the requested value without reading it back; 0 is displayed as
            // "off".
            lblPnlLocatingFrequency.LabelValueText = (iNewLocatingFrequency == 0) ? "off" : iNewLocatingFrequency.ToString();
        }

        private void btnPnlLocatingFrequency_OnClickAction2(object sender, System.EventArgs e)
        {
        }

        private void trkPnlZoom_ValueChanged(object sender, System.EventArgs e)
        {
            // A slider value of 17 sends 17 / 10.0 = 1.7; the floating-point divisor keeps the
            // tenth.
            m_KummtertInterface.ExecuteRenvenoUIFunction(RenvenoUICommands.SetCameraZoom, 0, trkPnlZoom.TrackBarValue / 10.0);
        }

        private void trkPnlAdjustLight_ValueChanged(object sender, System.EventArgs e)
        {
            // Sent unscaled, 0..100, in the third argument.
            m_KummtertInterface.ExecuteRenvenoUIFunction(RenvenoUICommands.SetCameraLight, 0, trkPnlAdjustLight.TrackBarValue);
        }

        private void trkPnlFocus_ValueChanged(object sender, System.EventArgs e)
        {
            m_KummtertInterface.ExecuteRenvenoUIFunction(RenvenoUICommands.SetCameraFocus, 0, trkPnlFocus.TrackBarValue);
        }

        private void abtnDriveToPosition_Click(object sender, System.EventArgs e)
        {
            double dNewPos = 0;

            // The text passes through ReplaceDecSep before double.TryParse with the current
            // culture. If parsing fails, the click does nothing and shows no message.
            if (double.TryParse(Core.clsGbz.ReplaceDecSep(abtnDriveToPosition.TextBoxValueText), out dNewPos))
            {
                m_KummtertInterface.ExecuteRenvenoUIFunction(RenvenoUICommands.SetCrawlerPositioning, 0, dNewPos);
            }
        }

        private void abtnWheelDiameter_Click(object sender, System.EventArgs e)
        {
            double dWheelDiameter = 0;
            
            // Same parse rule as Drive To Position; unparsable text sends nothing.
            if (double.TryParse(Core.clsGbz.ReplaceDecSep(abtnWheelDiameter.TextBoxValueText), out dWheelDiameter))
            {
                m_KummtertInterface.ExecuteRenvenoUIFunction(RenvenoUICommands.SetCrawlerWheelDiameter, 0, dWheelDiameter);
            }
        }

        private void abtnDistance_Click(object sender, System.EventArgs e)
        {
            double iNewDistance = 0;

            if (double.TryParse(Core.clsGbz.ReplaceDecSep(abtnDistance.TextBoxValueText), out iNewDistance))
            {
                // The distance counter is set through the generic SetValue on the device, not
                // through a Renveno UI command.
                m_BaseDevice.SetValue(global::ValvaRia.VideoInterfaces.Values.Distance, iNewDistance);
            }
        }

        private void abtnPipeDiameter_Click(object sender, System.EventArgs e)
        {
            int iNewDiameter = 0;

            // int.TryParse rejects fractional input, so "12.5" leaves the stored diameter
            // unchanged. On success the field is updated first, so later center commands use the
            // new value, and then it is persisted for this device.
            if (int.TryParse(Core.clsGbz.ReplaceDecSep(abtnPipeDiameter.TextBoxValueText), out iNewDiameter))
            {
                m_PipeDiameter = iNewDiameter;
                Settings.SetDeviceSetting(Settings.DevSettings.PipeDiameter, m_PipeDiameter, m_BaseDevice.m_DeviceInfo.InternalName);
            }
        }

        private void abtnMaxSpeed_Click(object sender, System.EventArgs e)
        {
            double iMaxSpeed = 0;

            // Same parse rule as the other data fields. The parsed double is sent in the third
            // argument.
            if (double.TryParse(Core.clsGbz.ReplaceDecSep(abtnMaxSpeed.TextBoxValueText), out iMaxSpeed))
            {
                m_KummtertInterface.ExecuteRenvenoUIFunction(RenvenoUICommands.SetCrawlerMaxSpeed, 0, iMaxSpeed);
            }
        }

        private void dirctlCamera_OnClickActionRightTrigger(object sender, System.EventArgs e)
        {
            // Modifiers select the level: Ctrl+Shift gives 3, Ctrl alone 1, Shift alone 2, and
            // none 0. The combined test must come first, because the Ctrl-only and Shift-only
            // tests also match when both keys are held.
            if ((ModifierKeys & (Keys.Shift | Keys.Control)) == (Keys.Shift | Keys.Control))
                m_KummtertInterface.ExecuteRenvenoUIFunction(RenvenoUICommands.PanRight, 3, 0);
            else if ((ModifierKeys & (Keys.Control)) == (Keys.Control))
                m_KummtertInterface.ExecuteRenvenoUIFunction(RenvenoUICommands.PanRight, 1, 0);
            else if ((ModifierKeys & (Keys.Shift)) == (Keys.Shift))
                m_KummtertInterface.ExecuteRenvenoUIFunction(RenvenoUICommands.PanRight, 2, 0);
            else
                m_KummtertInterface.ExecuteRenvenoUIFunction(RenvenoUICommands.PanRight, 0, 0);
        }     

        private void dirctlCamera_OnClickActionLeftTrigger(object sender, System.EventArgs e)
        {
            // Same modifier-to-level mapping as the right arrow, sending PanLeft.
            if ((ModifierKeys & (Keys.Shift | Keys.Control)) == (Keys.Shift | Keys.Control))
                m_KummtertInterface.ExecuteRenvenoUIFunction(RenvenoUICommands.PanLeft, 3, 0);
            else if ((ModifierKeys & (Keys.Control)) == (Keys.Control))
                m_KummtertInterface.ExecuteRenvenoUIFunction(RenvenoUICommands.PanLeft, 1, 0);
            else if ((ModifierKeys & (Keys.Shift)) == (Keys.Shift))
                m_KummtertInterface.ExecuteRenvenoUIFunction(RenvenoUICommands.PanLeft, 2, 0);
            else
                m_KummtertInterface.ExecuteRenvenoUIFunction(RenvenoUICommands.PanLeft, 0, 0);
        }

        private void dirctlCamera_OnClickActionDownTrigger(object sender, System.EventArgs e)
        {
            // Same modifier-to-level mapping, sending PanDown.
            if ((ModifierKeys & (Keys.Shift | Keys.Control)) == (Keys.Shift | Keys.Control))
                m_KummtertInterface.ExecuteRenvenoUIFunction(RenvenoUICommands.PanDown, 3, 0);
            else if ((ModifierKeys & (Keys.Control)) == (Keys.Control))
                m_KummtertInterface.ExecuteRenvenoUIFunction(RenvenoUICommands.PanDown, 1, 0);
            else if ((ModifierKeys & (Keys.Shift)) == (Keys.Shift))
                m_KummtertInterface.ExecuteRenvenoUIFunction(RenvenoUICommands.PanDown, 2, 0);
            else
                m_KummtertInterface.ExecuteRenvenoUIFunction(RenvenoUICommands.PanDown, 0, 0);
        }

        private void dirctlCamera_OnClickActionUpTrigger(object sender, System.EventArgs e)
        {
            // Same modifier-to-level mapping, sending PanUp.
            if ((ModifierKeys & (Keys.Shift | Keys.Control)) == (Keys.Shift | Keys.Control))
                m_KummtertInterface.ExecuteRenvenoUIFunction(RenvenoUICommands.PanUp, 3, 0);
            else if ((ModifierKeys & (Keys.Control)) == (Keys.Control))
                m_KummtertInterface.ExecuteRenvenoUIFunction(RenvenoUICommands.PanUp, 1, 0);
            else if ((ModifierKeys & (Keys.Shift)) == (Keys.Shift))
                m_KummtertInterface.ExecuteRenvenoUIFunction(RenvenoUICommands.PanUp, 2, 0);
            else
                m_KummtertInterface.ExecuteRenvenoUIFunction(RenvenoUICommands.PanUp, 0, 0);
        }
        
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosing, which saves a changed position and clears the device
            // references.
            this.Close();
        }

        /// <summary>
        /// Maps the listed camera codes to display names, with 0 shown as UNKNOWN. Any other code
        /// falls back to its decimal text, so an unlisted 100 shows "100".
        /// </summary>
        private string CameraNumberToString(int number)
        { 
            switch (number)
            {
                case 0x2EBB: return "CRAWLER";
                case 0x28E0: return "CAMFLEX";
                case 0x15FD: return "K70/K70L";
                case 0x4D54: return "K70PLUS";
                case 0x3A6A: return "K50D";
                case 0x38E7: return "K28";
                case 0x1DD7: return "K50";
                case 0x2D50: return "K50 V2";
                case 0x00000000: return "UNKNOWN";
                default: return number.ToString();
            }
        }

        /// <summary>
        /// A table separate from the camera one, so 0x2EBB reads F200 here but CRAWLER in the
        /// camera label.
        /// </summary>
        private string CrawlerNumberToString(int number)
        {
            switch (number)
            {
                case 0x3FBB: return "F100";
                case 0x2EBB: return "F200";
                case 0x45D3: return "F100 V2";
                case 0x00000000: return "UNKNOWN";
                default: return number.ToString();
            }
        }

        /// <summary>
        /// Only two reel codes have names. Unlike the other tables, 0 maps to REEL rather than
        /// UNKNOWN.
        /// </summary>
        private string ReelNumberToString(int number)
        {
            switch (number)
            {
                case 0x00000000: return "REEL";
                case 0x0000000A: return "CABLE REEL";
                default: return number.ToString();
            }
        }

        #endregion
    }
}
