/*
 * Builds a WinForms panel of camera and crawler controls and passes the user's actions on to a
 * Device_RenvenoRemote. It also refreshes status labels from that device's readings each time
 * TimerTick is called. The constructor calls InitializeComponent first, so flowLayoutPanel exists
 * before anything is added to it. It then adds the operation controls and after them the status
 * labels. Because the panel flows top-down, that call order is also the display order. Every
 * handler and TimerTick go through m_renvenoCam, so DeviceInterface must be set before the user
 * interacts or the timer fires.
 */
using System;
using System.Windows.Forms;

using TORLATIX.Core;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio.UI
{
    internal partial class ctlCamControlPanel : UserControl
    {
        #region Constant declarations

        /// <summary>
        /// These constants identify this class in log calls. The constructor passes CLASS_TYPE and
        /// CLASS_NAME to WriteForcedMsg.
        /// </summary>
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.cl_UserControl;
        private const clsLogging.enmMsgTypes MSG_TYPE = clsLogging.enmMsgTypes.InternalDetails;
        private const string CLASS_NAME = "ctlCamControlPanel";
        #endregion

        #region Public Members

        public ctlCamControlPanel()
        {
            InitializeComponent();
            CreateOperationControls();
            CreateStatusViewControls();

            // The constructor logs with the ConnectionState message type and an empty text.
            // Because it is a forced message, it is written whatever logging filter applies.
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ConnectionState, CLASS_TYPE, CLASS_NAME, "Constructor", "");             
        }

        public delegate void InvokeDelegate();

        #endregion

        #region Internal Members

        /// <summary>
        /// This property is write-only and must be set before any button, track bar or TimerTick
        /// runs. Every handler and TimerTick uses m_renvenoCam without a null check.
        /// </summary>
        internal Device_RenvenoRemote DeviceInterface { set { m_renvenoCam = value; } }

        #endregion

        #region Private Members

        #region devices operative

        /// <summary>
        /// The only link to the device. It stays null until DeviceInterface is assigned, and every
        /// lambda created below reads it at the moment it fires, not when it was attached.
        /// </summary>
        private Device_RenvenoRemote m_renvenoCam;

        /// <summary>
        /// Operation controls, created and wired in CreateOperationControls. The ones with handlers
        /// translate a click or a slider move into exactly one call on m_renvenoCam.
        /// </summary>
        private ctlCamControlPanelButton m_buttonDevicePowerSwitch;
        private ctlCamControlPanelTrackBar m_trackBarZoom;
        private ctlCamControlPanelTrackBar m_trackBarLight;
        private ctlCamControlPanelButton m_buttonBrightLights;
        private ctlCamControlPanelDataField m_editPosition;
        private ctlCamControlPanelDataField m_editDiameter;
        private ctlCamControlPanelButton m_buttonCenterCamera;
        private ctlCamControlPanelButton m_buttonScanJoint;
        private ctlCamControlPanelButton m_buttonCameraAlign;
        private ctlCamControlPanelDirectionControl m_directionControlViewAngle;
        #endregion

        #region devices status view

        /// <summary>
        /// Status labels, created by CreateStatusViewControls with the placeholder "---". TimerTick
        /// later overwrites only position, total distance, crawler slope and camera slope. This
        /// class writes nothing but "---" to the other four.
        /// </summary>
        private ctlCamControlPanelLabel m_labelDirection;
        private ctlCamControlPanelLabel m_labelDiameter;
        private ctlCamControlPanelLabel m_labelCameraSlope;
        private ctlCamControlPanelLabel m_labelCrawlerSlope;
        private ctlCamControlPanelLabel m_labelCrawlerSpeed;
        private ctlCamControlPanelLabel m_labelCameraInternalPressure;
        private ctlCamControlPanelLabel m_labelPosition;
        private ctlCamControlPanelLabel m_labelTotalDistance;
        #endregion

        #region setup controls

        /// <summary>
        /// Suspending layout batches the many Controls.Add calls so the flow panel lays out once,
        /// at ResumeLayout. Every control is 180 pixels wide, so they stack in one column.
        /// </summary>
        private void CreateOperationControls()
        {
            this.SuspendLayout();

            // power on-off  kamera  !!!	3
            m_buttonDevicePowerSwitch = new ctlCamControlPanelButton();
            m_buttonDevicePowerSwitch.Width = 180;
            m_buttonDevicePowerSwitch.ButtonText1 = "Power Camera On";
            m_buttonDevicePowerSwitch.ButtonText2 = "Power Camera Off";
            // As a toggle, the first click raises OnClickAction1 and so powers the device on. The
            // next click raises OnClickAction2 and powers it off, and clicks keep alternating from
            // there. Both states show the same active icon; only the caption changes.
            m_buttonDevicePowerSwitch.ToggleButton = true;
            m_buttonDevicePowerSwitch.SetIcon1Active(Properties.Resources.icon_99_kamera_aus);
            m_buttonDevicePowerSwitch.SetIcon2Active(Properties.Resources.icon_99_kamera_aus);
            m_buttonDevicePowerSwitch.SetIconInactive(Properties.Resources.icon_99_kamera_aus_grau);
            m_buttonDevicePowerSwitch.OnClickAction1 += (object o, EventArgs e) => 
            {m_renvenoCam.SetDevicePower(true);};
            m_buttonDevicePowerSwitch.OnClickAction2 += (object o, EventArgs e) => 
            { m_renvenoCam.SetDevicePower(false);};
            flowLayoutPanel.Controls.Add(m_buttonDevicePowerSwitch);

            // Zoom

            m_trackBarZoom = new ctlCamControlPanelTrackBar();
            m_trackBarZoom.Width = 180;
            m_trackBarZoom.Text = "Zoom";
            // The slider covers integer steps 1 to 30. The handler below scales them to the device
            // value.
            m_trackBarZoom.TrackBarMinValue = 1;
            m_trackBarZoom.TrackBarMaxValue = 30;
            // The start value is assigned before ValueChanged is subscribed. Any event this raises
            // therefore reaches no handler while m_renvenoCam is still unset.
            m_trackBarZoom.TrackBarValue = 1;
            m_trackBarZoom.SetIconActive(Properties.Resources.icon_100_zoom);
            m_trackBarZoom.SetIconInactive(Properties.Resources.icon_100_zoom_grau);
            // Dividing by 10.0 turns the integer step into a fractional zoom: step 15 sends 1.5
            // and the range 1..30 sends 0.1..3.0. With integer division, 15/10 would send 1.
            m_trackBarZoom.ValueChanged += (object o, EventArgs e) =>
            {m_renvenoCam.SetCameraZoom(m_trackBarZoom.TrackBarValue/10.0);};
            flowLayoutPanel.Controls.Add(m_trackBarZoom);

            // light

            m_trackBarLight = new ctlCamControlPanelTrackBar();
            m_trackBarLight.Width = 180;
            m_trackBarLight.Text = "Adjust Light";
            // Light runs from 0 to 100 with a start of 50. The handler sends the slider value to
            // SetCameraLight unscaled.
            m_trackBarLight.TrackBarMinValue = 0;
            m_trackBarLight.TrackBarMaxValue = 100;
            m_trackBarLight.TrackBarValue = 50;
            m_trackBarLight.SetIconActive(Properties.Resources.icon_87_helligkeit);
            m_trackBarLight.SetIconInactive(Properties.Resources.icon_87_helligkeit_grau);
            m_trackBarLight.ValueChanged += (object o, EventArgs e) =>
            {m_renvenoCam.SetCameraLight(m_trackBarLight.TrackBarValue);};
            flowLayoutPanel.Controls.Add(m_trackBarLight);

            // *** BRIGTH LIGHTS !!! 3

            m_buttonBrightLights = new ctlCamControlPanelButton();
            m_buttonBrightLights.Width = 180;
            // The toggle starts in its first state. The first click therefore switches bright
            // lights on, and the next switches them off. Each state shows its own icon.
            m_buttonBrightLights.ToggleButton = true;
            m_buttonBrightLights.ButtonText1 = "Bright Lights On";
            m_buttonBrightLights.ButtonText2 = "Bright Lights Off";
            m_buttonBrightLights.SetIcon1Active(Properties.Resources.icon_88_fernlicht_an);
            m_buttonBrightLights.SetIcon2Active(Properties.Resources.icon_89_fernlicht_aus);
            m_buttonBrightLights.SetIconInactive(Properties.Resources.icon_88_fernlicht_an_aus_grau);
            m_buttonBrightLights.OnClickAction1 += (object o, EventArgs e) => 
            {m_renvenoCam.SetCameraBrightLights(true);};
            m_buttonBrightLights.OnClickAction2 += (object o, EventArgs e) => 
            {m_renvenoCam.SetCameraBrightLights(false);};
            flowLayoutPanel.Controls.Add(m_buttonBrightLights);
       

            // *** MOVE TO POSITION
            
            m_editPosition = new ctlCamControlPanelDataField();
            m_editPosition.Text = "Drive To Position";
            m_editPosition.Width = 180;
            m_editPosition.SetIconActive(Properties.Resources.icon_106_fahren_auf_position_x);
            m_editPosition.SetIconInactive(Properties.Resources.icon_106_fahren_auf_position_x_grau);
            // The data field raises its own Click when its inner button is clicked.
            // Double.TryParse uses the current culture. Empty or non-numeric text makes TryParse
            // fail, and then nothing is sent to the crawler.
            m_editPosition.Click += (object o, EventArgs e) =>
            {double position; if (Double.TryParse(m_editPosition.TextBoxValueText, out position)) m_renvenoCam.SetCrawlerPositioning(position);};
            flowLayoutPanel.Controls.Add(m_editPosition);



            // ** SET DIAMETER ***    3

            m_editDiameter = new ctlCamControlPanelDataField();
            m_editDiameter.Text = "Set Pipe Diameter";
            m_editDiameter.Width = 180;
            m_editDiameter.SetIconActive(Properties.Resources.icon_103_rohrdurchmesser_veraendern);
            m_editDiameter.SetIconInactive(Properties.Resources.icon_103_rohrdurchmesser_veraendern_grau);

            flowLayoutPanel.Controls.Add(m_editDiameter);

            // **CENTERING #################           3

            m_buttonCenterCamera = new ctlCamControlPanelButton();
            m_buttonCenterCamera.ButtonText1 = "Center Camera";
            m_buttonCenterCamera.Width = 180;
            m_buttonCenterCamera.SetIcon1Active(Properties.Resources.icon_104_kamera_zentrieren);
            m_buttonCenterCamera.SetIconInactive(Properties.Resources.icon_104_kamera_zentrieren_grau);
            flowLayoutPanel.Controls.Add(m_buttonCenterCamera);

            // ** JOINT SCAN ***           3

            m_buttonScanJoint = new ctlCamControlPanelButton();
            m_buttonScanJoint.ButtonText1 = "Scan Joint";
            m_buttonScanJoint.Width = 180;
            m_buttonScanJoint.SetIcon1Active(Properties.Resources.icon_101_muffe_abfahren);
            m_buttonScanJoint.SetIconInactive(Properties.Resources.icon_101_muffe_abfahren_grau);
            // This button is not a toggle, so every click raises OnClickAction1 and triggers a new
            // joint scan.
            m_buttonScanJoint.OnClickAction1 += (object o, EventArgs e) =>
            {m_renvenoCam.SetCameraScanJoint();};
            flowLayoutPanel.Controls.Add(m_buttonScanJoint);

            // *** ALIGN CAMERA *****           3
            m_buttonCameraAlign = new ctlCamControlPanelButton();
            m_buttonCameraAlign.ButtonText1 = "Align Camera";
            m_buttonCameraAlign.Width = 180;
            m_buttonCameraAlign.SetIcon1Active(Properties.Resources.icon_102_ausrichten);
            m_buttonCameraAlign.SetIconInactive(Properties.Resources.icon_102_ausrichten_grau);
            // Also not a toggle: every click calls SetCameraAlign once.
            m_buttonCameraAlign.OnClickAction1 += (object o, EventArgs e) =>
            {m_renvenoCam.SetCameraAlign();};
            flowLayoutPanel.Controls.Add(m_buttonCameraAlign);

            m_directionControlViewAngle = new ctlCamControlPanelDirectionControl();
            m_directionControlViewAngle.Width = 180;
            m_directionControlViewAngle.SetIconActive(Properties.Resources.icon_102_schwenken);
            // The same image is set for the active and the inactive state, so the icon does not
            // change between them.
            m_directionControlViewAngle.SetIconInactive(Properties.Resources.icon_102_schwenken);
            // Each arrow pans by a fixed step of 10 per click. Only the up arrow also writes "Up"
            // to the console.
            m_directionControlViewAngle.OnClickActionUpTrigger += (object o, EventArgs e) => {m_renvenoCam.PanUp(10); Console.WriteLine("Up"); };
            m_directionControlViewAngle.OnClickActionDownTrigger += (object o, EventArgs e) => { m_renvenoCam.PanDown(10); };
            m_directionControlViewAngle.OnClickActionLeftTrigger += (object o, EventArgs e) =>  { m_renvenoCam.PanLeft(10); };
            m_directionControlViewAngle.OnClickActionRightTrigger += (object o, EventArgs e) => { m_renvenoCam.PanRight(10); };
            flowLayoutPanel.Controls.Add(m_directionControlViewAngle);

            this.ResumeLayout();
        }

        /// <summary>
        /// Runs after CreateOperationControls, so these labels follow the operation controls in the
        /// flow. The call to SuspendLayout again batches the adds into one layout pass.
        /// </summary>
        private void CreateStatusViewControls()
        {
            this.SuspendLayout();

            // Innendruck


            m_labelCameraInternalPressure = new ctlCamControlPanelLabel();
            m_labelCameraInternalPressure.Width = 180;
            m_labelCameraInternalPressure.LabelIdentifierText = "Pressure:";
            // Every label starts with "---", the same text TimerTick shows for a reading the
            // device marks invalid. A label never updated therefore looks like an invalid reading.
            m_labelCameraInternalPressure.LabelValueText = "---";
            m_labelCameraInternalPressure.SetIconActive(Properties.Resources.icon_90_innendruck);
            m_labelCameraInternalPressure.SetIconInactive(Properties.Resources.icon_90_innendruck_grau);

            flowLayoutPanel.Controls.Add(m_labelCameraInternalPressure);

            
            // Geschwindigkeit

            m_labelCrawlerSpeed = new ctlCamControlPanelLabel();
            m_labelCrawlerSpeed.Width = 180;
            m_labelCrawlerSpeed.LabelIdentifierText = "Speed:";
            m_labelCrawlerSpeed.LabelValueText = "---";
            m_labelCrawlerSpeed.SetIconActive(Properties.Resources.icon_91_geschwindigkeit);
            m_labelCrawlerSpeed.SetIconInactive(Properties.Resources.icon_91_geschwindigkeit_grau);
            flowLayoutPanel.Controls.Add(m_labelCrawlerSpeed);

            // Winkel Kamerakopf

            m_labelCameraSlope = new ctlCamControlPanelLabel();
            m_labelCameraSlope.Width = 180;
            m_labelCameraSlope.LabelIdentifierText = "Camera Slope:";
            m_labelCameraSlope.LabelValueText = "---";
            m_labelCameraSlope.SetIconActive(Properties.Resources.icon_93_winkel_kamerakopf);
            m_labelCameraSlope.SetIconInactive(Properties.Resources.icon_93_winkel_kamerakopf_grau);
            flowLayoutPanel.Controls.Add(m_labelCameraSlope);

            // aktuelle Position

            m_labelPosition = new ctlCamControlPanelLabel();
            m_labelPosition.Width = 180;
            m_labelPosition.LabelIdentifierText = "Current Position:";
            m_labelPosition.LabelValueText = "---";
            m_labelPosition.SetIconActive(Properties.Resources.icon_97_aktuelle_position);
            m_labelPosition.SetIconInactive(Properties.Resources.icon_97_aktuelle_position_grau);
            flowLayoutPanel.Controls.Add(m_labelPosition);

            // Gesamtstrecke

            m_labelTotalDistance = new ctlCamControlPanelLabel();
            m_labelTotalDistance.Width = 180;
            m_labelTotalDistance.LabelIdentifierText = "Total Distance:";
            m_labelTotalDistance.LabelValueText = "---";
            m_labelTotalDistance.SetIconActive(Properties.Resources.icon_98_gesamtstrecke);
            m_labelTotalDistance.SetIconInactive(Properties.Resources.icon_98_gesamtstrecke_grau);
            flowLayoutPanel.Controls.Add(m_labelTotalDistance);

            // Neigung Fahrwagen

            m_labelCrawlerSlope = new ctlCamControlPanelLabel();
            m_labelCrawlerSlope.Width = 180;
            m_labelCrawlerSlope.LabelIdentifierText = "Crawler Slope:";
            m_labelCrawlerSlope.LabelValueText = "---";
            m_labelCrawlerSlope.SetIconActive(Properties.Resources.icon_94_neigung_fahrwagen);
            m_labelCrawlerSlope.SetIconInactive(Properties.Resources.icon_94_neigung_fahrwagen_grau);
            flowLayoutPanel.Controls.Add(m_labelCrawlerSlope);

            // Eingestellter Durchmesser

            m_labelDiameter = new ctlCamControlPanelLabel();
            m_labelDiameter.Width = 180;
            m_labelDiameter.LabelIdentifierText = "Diameter:";
            m_labelDiameter.LabelValueText = "---";
            m_labelDiameter.SetIconActive(Properties.Resources.icon_95_eingestellter_durchmesser);
            m_labelDiameter.SetIconInactive(Properties.Resources.icon_95_eingestellter_durchmesser_grau);
            flowLayoutPanel.Controls.Add(m_labelDiameter);

            // Fahrtrichtung

            m_labelDirection = new ctlCamControlPanelLabel();
            m_labelDirection.Width = 180;
            m_labelDirection.LabelIdentifierText = "Direction:";
            m_labelDirection.LabelValueText = "---";
            m_labelDirection.SetIconActive(Properties.Resources.icon_92_fahrtrichtung);
            m_labelDirection.SetIconInactive(Properties.Resources.icon_92_fahrtrichtung_grau);
            flowLayoutPanel.Controls.Add(m_labelDirection);

            this.ResumeLayout();
        }        
        #endregion
        #endregion

        #region Background Update

        /// <summary>
        /// Reads four values from the device and writes them straight into label text, without
        /// Invoke. It must therefore be called on the thread that created this control.
        /// </summary>
        public void TimerTick()
        {
            // One validity flag is reused for all four readings; each GetValue call overwrites it
            // before it is checked.
            bool isValid;
            double value;

            // A reading the device marks invalid shows "---" instead of its number.
            value = m_renvenoCam.GetValue(Values.cmdMeasurementDistance, out isValid);
            // Position and total distance use two decimals, formatted with the current culture:
            // 3.14159 shows as "3.14".
            m_labelPosition.LabelValueText = isValid ? value.ToString("0.00") : "---";

            value = m_renvenoCam.GetValue(Values.cmdMarkerTotalDistance, out isValid);
            m_labelTotalDistance.LabelValueText = isValid ? value.ToString("0.00") : "---";

            value = m_renvenoCam.GetValue(Values.cmdCrawlerSlope, out isValid);
            // Slopes are shown with one decimal: -2.46 shows as "-2.5".
            m_labelCrawlerSlope.LabelValueText = isValid ? value.ToString("0.0") : "---";

            value = m_renvenoCam.GetValue(Values.cmdCameraSlope, out isValid);
            m_labelCameraSlope.LabelValueText = isValid ? value.ToString("0.0") : "---";
        }
        #endregion

    }
}
