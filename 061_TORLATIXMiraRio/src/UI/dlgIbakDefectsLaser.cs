/*
 * Measures the size of a defect or object in a pipe from two camera poses and shows the result in
 * millimetres. Load translates the texts and, when simulated measurement is off, hides the
 * simulation controls. Shown finds the devices, reads three camera constants, restores the lift,
 * crawler and camera choices from settings, resets the measurement state and starts a timer that
 * keeps showing rotation, pan and lift. The user can store a centred lift, then presses one
 * measurement button twice: each press copies rotation, pan and lift into one row of a 2x3 array,
 * and the second press calls CalculateObject. Closing sends Ibak_Freeze with 0 and writes the
 * choices back to settings.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using ValvaRia.VideoInterfaces;
using ResourcesPool = TORLATIX.ValvaRia.ResourcesPool;

namespace TORLATIX.MiraRio.UI
{
    /// <summary>
    /// Holds the state of one measurement session. The pipe diameter comes from the caller and
    /// nothing here changes it.
    /// </summary>
    internal class dlgIbakDefectsLaser : Form
    {
        private const string CLASS_NAME_LNG = "TORLATIX.MiraRio.dlgIbakDefectsLaser";

        private const string CLASSNAME_LOG = "dlgIbakDefectsLaser";

        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.Dialog;

        /// <summary>
        /// Pipe diameter in millimetres, shown with an "mm" suffix. The constructor overwrites the
        /// default of 100, and CalculateObject refuses any value of 0 or less.
        /// </summary>
        private double m_PipeDia = 100.0;

        /// <summary>
        /// Supplied by the caller and used for every device read and function call from Shown
        /// onward, so it must be set before the form is shown.
        /// </summary>
        private ValvaRiaCOMM m_ValvaRiaCOMM = null;

        private ValvaRiaCOMM.Devices m_OSDDeviceID = ValvaRiaCOMM.Devices.NoDevice;

        private ValvaRiaCOMM.Devices m_ValueDeviceID = ValvaRiaCOMM.Devices.NoDevice;

        /// <summary>
        /// Result of QueryFeature(P2500Communication). When it is 1, GetRotationAngle reads
        /// ipv_PanRotationAngle instead of ipv_RotationAngle.
        /// </summary>
        private int m_PanTiltRotateMode;

        private double m_CameraConst1 = 0.0;

        private double m_CameraConst2 = 0.0;

        /// <summary>
        /// A value of zero in any of the three constants means they could not be read.
        /// CalculateObject applies CamConst3 as a pan offset of CamConst3 / 10 degrees.
        /// </summary>
        private double m_CameraConst3 = 0.0;

        /// <summary>
        /// One row for each measurement press. The columns hold rotation angle, pan angle and lift,
        /// in that order. CalculateObject rewrites the pan column in place, so a row's pan value is
        /// no longer the raw reading after a calculation.
        /// </summary>
        private double[,] m_MesaurementValues = new double[2, 3];

        /// <summary>
        /// Bit 1 is set once row 0 is filled and bit 2 once row 1 is filled. Only the test for zero
        /// decides which row the next press writes, and Restart sets the value back to 0.
        /// </summary>
        private int m_MesaurementValuesValid = 0;

        /// <summary>
        /// Set by whichever measurement button was pressed last. True selects the surface branch of
        /// CalculateObject.
        /// </summary>
        private bool m_IsSurface = false;

        /// <summary>
        /// Lift reading stored by Center. CalculateObject subtracts it from each row's lift.
        /// Restart sets it to 0 when no lift is available.
        /// </summary>
        private double m_LiftCenter = 0.0;

        /// <summary>
        /// Filled by InitLanguage. ReadCamData shows this text, so InitLanguage must run first.
        /// </summary>
        private string m_MsgErrCamConst;

        private string m_MsgErrCalcDiameter;

        private IContainer components = null;

        private Label lblPanAngle;

        private Label lblTxtPanAngle;

        private Label lblRotationAngle;

        private Label lblTxtRotationAngle;

        private Label lblCamConst3;

        private Label lblTxtCamConst3;

        private Label lblCamConst2;

        private Label lblTxtCamConst2;

        private Label lblCamConst1;

        private Label lblTxtCamConst1;

        private TrackBar trkPanAngle;

        private TrackBar trkRotationAngle;

        private CheckBox chkSimulation;

        private RadioButton radCamOrion;

        private RadioButton radCamArgus5;

        private Button btnCancel;

        private Button btnOK;

        private Label label2;

        private Label label1;

        /// <summary>
        /// Polls the device values for display only. Shown enables it as its last step.
        /// </summary>
        private Timer timer1;

        private Label lblLiftHeight;

        private Label lblTxtLiftHeight;

        private RadioButton radKRA85;

        private RadioButton radKRA75;

        private CheckBox chkLiftAvailable;

        private Label lblCalculatedWidth;

        private Label lblTxtMeasurementValue;

        private Label lblLiftCentered;

        private Label lblTxtLiftCentered;

        private Button btnRestart;

        private Button btnObjectMeasurement;

        private Button btnDefectMeasurement;

        private Button btnCenter;

        private Label label3;

        private TrackBar trkLiftHeight;

        private Label lblPipeDiameter;

        private Label lblTxtPipeDiameter;

        private Panel pnlCamera;

        private Label lblPnlCamera;

        private Panel pnlCrawler;

        private Label lblPnlCrawler;

        private Panel pnlCameraValues;

        private Label lblPnlCameraValues;

        private Panel pnlMeasurement;

        private Label lblPnlMeasurement;

        public dlgIbakDefectsLaser(ValvaRiaCOMM WCCOMM, double pipeDiameter)
        {
            // Builds the controls before the fields below are set. All handlers rely on the
            // controls existing.
            InitializeComponent();
            m_ValvaRiaCOMM = WCCOMM;
            m_PipeDia = pipeDiameter;
        }

        /// <summary>
        /// Prepares the controls before the first display. Device access waits for Shown.
        /// </summary>
        private void dlgIbakDefectsLaser_Load(object sender, EventArgs e)
        {
            try
            {
                // When simulated measurement is switched off in settings, the client height
                // becomes the Cancel button's bottom plus 5 px. With the designer layout that is
                // 408 + 50 + 5 = 463 px, which cuts off the simulation track bars placed at y 480
                // and below.
                if (!(bool)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.IbakEnableSimMeasurement))
                {
                    chkSimulation.Visible = false;
                    ClientSize = new Size(ClientSize.Width, btnCancel.Top + btnCancel.Height + 5);
                }
                btnOK.Image = TORLATIX.ValvaRia.ResourcesPool.ImageResources.ButtonIcon32x32("Ok");
                btnOK.Text = "";
                // OK stays disabled until a calculation succeeds.
                btnOK.Enabled = false;
                btnCancel.Image = TORLATIX.ValvaRia.ResourcesPool.ImageResources.ButtonIcon32x32("Cancel");
                btnCancel.Text = "";
                // Runs here, in Load, so the error texts exist before Shown calls ReadCamData.
                InitLanguage();
            }
            catch (Exception ex)
            {
                // With a debugger attached, the exception is shown and the dialog still opens.
                // Otherwise it is rethrown.
                if (Debugger.IsAttached)
                {
                    MessageBox.Show(ex.ToString(), "Exception in dlgIbakDefectsLaser_Load()", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                throw;
            }
        }

        /// <summary>
        /// Runs the device setup after the window is visible, so any message box from ReadCamData
        /// appears over the dialog.
        /// </summary>
        private void dlgIbakDefectsLaser_Shown(object sender, EventArgs e)
        {
            m_OSDDeviceID = m_ValvaRiaCOMM.GetDeviceID(Functions.ConnectVideo);
            // The device that supplies the pan angle decides which display offsets timer1_Tick
            // applies.
            m_ValueDeviceID = m_ValvaRiaCOMM.GetDeviceOfValue(Values.ipv_PanAngle).m_DeviceInfo.DeviceID;
            m_PanTiltRotateMode = m_ValvaRiaCOMM.QueryFeature(Functions.P2500Communication, 0);
            ReadCamData();
            lblPipeDiameter.Text = m_PipeDia.ToString("0") + "mm";
            // Setting Checked raises CheckedChanged, and with it Restart, only when the value
            // changes. The explicit Restart call below covers the case where nothing changed.
            chkLiftAvailable.Checked = (bool)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.IbakHasLift);
            // A stored 1 selects KRA75 and 2 selects KRA85. Any other value leaves both unchecked,
            // which makes Restart disable the measurement buttons until a crawler is chosen.
            switch ((int)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.IbakCrawlerType))
            {
                case 1:
                    radKRA75.Checked = true;
                    break;
                case 2:
                    radKRA85.Checked = true;
                    break;
            }
            // Any stored value other than 1 falls back to Argus 5.
            switch ((int)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.IbakCameraType))
            {
                case 0:
                default:
                    radCamArgus5.Checked = true;
                    break;
                case 1:
                    radCamOrion.Checked = true;
                    break;
            }
            // Sets the button states for the restored choices and clears any measurement.
            btnRestart_Click(null, null);
            timer1.Enabled = true;
        }

        /// <summary>
        /// Runs for OK, Cancel and closing the window alike, so the choices are saved in every
        /// case. If neither radio button of a pair is checked, that setting is left unchanged.
        /// </summary>
        private void dlgIbakDefectsLaser_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Sends 0 as the counterpart of the Ibak_Freeze 1 that ReadCamData sends.
            m_ValvaRiaCOMM.ExecuteFunction(Functions.Ibak_Freeze, 0);
            Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.IbakHasLift, chkLiftAvailable.Checked);
            if (radKRA75.Checked)
            {
                Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.IbakCrawlerType, 1);
            }
            else if (radKRA85.Checked)
            {
                Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.IbakCrawlerType, 2);
            }
            if (radCamArgus5.Checked)
            {
                Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.IbakCameraType, 0);
            }
            else if (radCamOrion.Checked)
            {
                Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.IbakCameraType, 1);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Any change to lift or crawler throws away a half-finished measurement pair through
        /// Restart.
        /// </summary>
        private void chkLiftAvailable_CheckedChanged(object sender, EventArgs e)
        {
            btnRestart_Click(null, null);
        }

        private void radKRA75_CheckedChanged(object sender, EventArgs e)
        {
            btnRestart_Click(null, null);
        }

        private void radKRA85_CheckedChanged(object sender, EventArgs e)
        {
            btnRestart_Click(null, null);
        }

        /// <summary>
        /// Stores the current lift as the zero reference for CalculateObject; in simulation this is
        /// the lift track bar. Until Center is pressed, m_LiftCenter keeps its earlier value.
        /// </summary>
        private void btnCenter_Click(object sender, EventArgs e)
        {
            m_LiftCenter = GetLift();
            lblLiftCentered.Text = m_LiftCenter.ToString("0") + "mm";
            btnDefectMeasurement.Enabled = true;
            btnObjectMeasurement.Enabled = true;
        }

        /// <summary>
        /// Records one surface pose per press. It disables Center and the object button so that
        /// both rows share the same mode and lift reference.
        /// </summary>
        private void btnDefectMeasurement_Click(object sender, EventArgs e)
        {
            double SizeObject = 0.0;
            btnCenter.Enabled = false;
            btnObjectMeasurement.Enabled = false;
            m_IsSurface = true;
            int num;
            // The first press after Restart fills row 0; every later press fills row 1.
            if (m_MesaurementValuesValid == 0)
            {
                num = 0;
                m_MesaurementValuesValid |= 1;
            }
            else
            {
                num = 1;
                m_MesaurementValuesValid |= 2;
                // After the second press the button disables itself, so a new pair needs Restart.
                btnDefectMeasurement.Enabled = false;
            }
            m_MesaurementValues[num, 0] = GetRotationAngle();
            m_MesaurementValues[num, 1] = GetPanAngle();
            m_MesaurementValues[num, 2] = GetLift();
            if (num == 1)
            {
                // Argus 5 maps to 0 and Orion to 1, matching the order of the Cameras enum.
                Cameras camera = (Cameras)(radCamArgus5.Checked ? 0 : 1);
                bool isKRA85 = radKRA85.Checked;
                // On failure a message appears, OK stays disabled and the rows are kept. The user
                // must press Restart to measure again.
                if (CalculateObject(camera, m_CameraConst1, m_CameraConst2, m_CameraConst3, m_LiftCenter, m_PipeDia, m_IsSurface, isKRA85, m_MesaurementValues, out SizeObject))
                {
                    lblCalculatedWidth.Text = SizeObject.ToString("0.00") + "mm";
                    btnOK.Enabled = true;
                }
                else
                {
                    MessageBox.Show(m_MsgErrCalcDiameter, Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Same two-press flow as the defect button, but with m_IsSurface false, which runs the
        /// object branch of CalculateObject. The designer creates this button hidden.
        /// </summary>
        private void btnObjectMeasurement_Click(object sender, EventArgs e)
        {
            double SizeObject = 0.0;
            btnCenter.Enabled = false;
            btnDefectMeasurement.Enabled = false;
            m_IsSurface = false;
            int num;
            if (m_MesaurementValuesValid == 0)
            {
                num = 0;
                m_MesaurementValuesValid |= 1;
            }
            else
            {
                num = 1;
                m_MesaurementValuesValid |= 2;
                btnObjectMeasurement.Enabled = false;
            }
            m_MesaurementValues[num, 0] = GetRotationAngle();
            m_MesaurementValues[num, 1] = GetPanAngle();
            m_MesaurementValues[num, 2] = GetLift();
            if (num == 1)
            {
                Cameras camera = (Cameras)(radCamArgus5.Checked ? 0 : 1);
                bool isKRA85 = radKRA85.Checked;
                if (CalculateObject(camera, m_CameraConst1, m_CameraConst2, m_CameraConst3, m_LiftCenter, m_PipeDia, m_IsSurface, isKRA85, m_MesaurementValues, out SizeObject))
                {
                    lblCalculatedWidth.Text = SizeObject.ToString("0.00") + "mm";
                    btnOK.Enabled = true;
                }
                else
                {
                    MessageBox.Show(m_MsgErrCalcDiameter, Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Clears the measurement pair and sets visibility and enabled state from the lift and
        /// crawler choices. Shown and the lift and crawler handlers call it with null arguments.
        /// </summary>
        private void btnRestart_Click(object sender, EventArgs e)
        {
            m_MesaurementValuesValid = 0;
            lblCalculatedWidth.Text = "----";
            // Without a lift, the Center controls are hidden and the reference is cleared to 0, so
            // CalculateObject uses raw lift readings. With a lift, the previous reference is kept
            // until Center is pressed again.
            if (!chkLiftAvailable.Checked)
            {
                btnCenter.Visible = false;
                lblTxtLiftHeight.Visible = false;
                lblLiftHeight.Visible = false;
                m_LiftCenter = 0.0;
                lblLiftCentered.Text = "----";
            }
            else
            {
                btnCenter.Visible = true;
                lblTxtLiftHeight.Visible = true;
                lblLiftHeight.Visible = true;
            }
            // With no crawler chosen, every measurement button is disabled and the method stops
            // here.
            if (!radKRA75.Checked && !radKRA85.Checked)
            {
                btnCenter.Enabled = false;
                btnRestart.Enabled = false;
                btnDefectMeasurement.Enabled = false;
                btnObjectMeasurement.Enabled = false;
                return;
            }
            if (!chkLiftAvailable.Checked)
            {
                btnCenter.Enabled = true;
            }
            else
            {
                btnCenter.Enabled = true;
            }
            if (btnCenter.Visible)
            {
                btnDefectMeasurement.Enabled = false;
                btnObjectMeasurement.Enabled = false;
            }
            else
            {
                btnDefectMeasurement.Enabled = true;
                btnObjectMeasurement.Enabled = true;
            }
            // Every path that reaches this point ends with Center, Restart and both measurement
            // buttons enabled, whatever the lines above set.
            btnCenter.Enabled = true;
            btnRestart.Enabled = true;
            btnDefectMeasurement.Enabled = true;
            btnObjectMeasurement.Enabled = true;
            btnRestart.Enabled = true;
        }

        /// <summary>
        /// Fills fixed constants only when all three are zero, which is the state ReadCamData
        /// leaves after a failed read. Unchecking the box keeps the values.
        /// </summary>
        private void chkSimulation_CheckedChanged(object sender, EventArgs e)
        {
            if (chkSimulation.Checked && m_CameraConst1 == 0.0 && m_CameraConst2 == 0.0 && m_CameraConst3 == 0.0)
            {
                m_CameraConst1 = 97.0;
                m_CameraConst2 = 88.0;
                m_CameraConst3 = 305.0;
                lblCamConst1.Text = m_CameraConst1.ToString("0");
                lblCamConst2.Text = m_CameraConst2.ToString("0");
                lblCamConst3.Text = m_CameraConst3.ToString("0");
            }
        }

        /// <summary>
        /// Sets every visible caption and both error texts. The lblCamConst key is reused for all
        /// three constant labels, with "1", "2" and "3" filling {0}.
        /// </summary>
        private void InitLanguage()
        {
            base.Text = IFaceVXTranslation.Txt("TORLATIX.MiraRio.dlgIbakDefectsLaser", "TitleDefects", "IBAK Defects Measurement");
            lblPnlCamera.Text = IFaceVXTranslation.Txt("TORLATIX.MiraRio.dlgIbakDefectsLaser", "grpCamera", "Camera");
            lblPnlCrawler.Text = IFaceVXTranslation.Txt("TORLATIX.MiraRio.dlgIbakDefectsLaser", "grpCrawler", "Crawler");
            lblPnlCameraValues.Text = IFaceVXTranslation.Txt("TORLATIX.MiraRio.dlgIbakDefectsLaser", "grpCameraValues", "Camera values");
            lblPnlMeasurement.Text = IFaceVXTranslation.Txt("TORLATIX.MiraRio.dlgIbakDefectsLaser", "grpMeasurement", "Measurement");
            chkLiftAvailable.Text = IFaceVXTranslation.Txt("TORLATIX.MiraRio.dlgIbakDefectsLaser", "chkLiftAvailable", "Lift available");
            lblTxtCamConst1.Text = IFaceVXTranslation.Txt("TORLATIX.MiraRio.dlgIbakDefectsLaser", "lblCamConst", "Constant {0}", "1");
            lblTxtCamConst2.Text = IFaceVXTranslation.Txt("TORLATIX.MiraRio.dlgIbakDefectsLaser", "lblCamConst", "Constant {0}", "2");
            lblTxtCamConst3.Text = IFaceVXTranslation.Txt("TORLATIX.MiraRio.dlgIbakDefectsLaser", "lblCamConst", "Constant {0}", "3");
            lblTxtRotationAngle.Text = IFaceVXTranslation.Txt("TORLATIX.MiraRio.dlgIbakDefectsLaser", "lblRotationAngle", "Rotation angle");
            lblTxtPanAngle.Text = IFaceVXTranslation.Txt("TORLATIX.MiraRio.dlgIbakDefectsLaser", "lblPanAngle", "Pan angle");
            lblTxtLiftHeight.Text = IFaceVXTranslation.Txt("TORLATIX.MiraRio.dlgIbakDefectsLaser", "lblLiftHeight", "Lift");
            lblTxtPipeDiameter.Text = IFaceVXTranslation.Txt("TORLATIX.MiraRio.dlgIbakDefectsLaser", "lblPipeDiameter", "Pipe diameter");
            lblTxtLiftCentered.Text = IFaceVXTranslation.Txt("TORLATIX.MiraRio.dlgIbakDefectsLaser", "lblLiftCentered", "Lift centered");
            lblTxtMeasurementValue.Text = IFaceVXTranslation.Txt("TORLATIX.MiraRio.dlgIbakDefectsLaser", "lblMeasurementValue", "Measurement value");
            btnCenter.Text = IFaceVXTranslation.Txt("TORLATIX.MiraRio.dlgIbakDefectsLaser", "btnCenter", "Center");
            btnDefectMeasurement.Text = IFaceVXTranslation.Txt("TORLATIX.MiraRio.dlgIbakDefectsLaser", "btnDefectMeasurement", "Defect measurement");
            btnObjectMeasurement.Text = IFaceVXTranslation.Txt("TORLATIX.MiraRio.dlgIbakDefectsLaser", "btnObjectMeasurement", "Object measurement");
            btnRestart.Text = IFaceVXTranslation.Txt("TORLATIX.MiraRio.dlgIbakDefectsLaser", "btnRestart", "Restart");
            m_MsgErrCamConst = IFaceVXTranslation.Txt("TORLATIX.MiraRio.dlgIbakDefectsLaser", "MsgErrCamConst", "The camera constants can't be retrieved. \r\nMaybe the OSD is not connected or \r\nit does not support the required functions");
            m_MsgErrCalcDiameter = IFaceVXTranslation.Txt("TORLATIX.MiraRio.dlgIbakDefectsLaser", "MsgErrCalcDiameter", "The calculation was not successful. Please check the values.");
        }

        /// <summary>
        /// Connects video, sends Ibak_Freeze with 1, then reads the three constants.
        /// </summary>
        private void ReadCamData()
        {
            m_ValvaRiaCOMM.ExecuteFunction(Functions.ConnectVideo, 0);
            m_ValvaRiaCOMM.ExecuteFunction(Functions.Ibak_Freeze, 1);
            bool valueOK = false;
            // Each GetValue call overwrites valueOK, so the test below sees only the result of the
            // C3 read. The zero tests catch failures of the other two reads.
            m_CameraConst1 = m_ValvaRiaCOMM.GetValue(Values.ipv_OSDConstantC1, out valueOK);
            m_CameraConst2 = m_ValvaRiaCOMM.GetValue(Values.ipv_OSDConstantC2, out valueOK);
            m_CameraConst3 = m_ValvaRiaCOMM.GetValue(Values.ipv_OSDConstantC3, out valueOK);
            // On any failure, all three constants are cleared together, so the labels show 0.0 and
            // the simulation checkbox can fill them later.
            if (!valueOK || m_CameraConst1 == 0.0 || m_CameraConst2 == 0.0 || m_CameraConst3 == 0.0)
            {
                MessageBox.Show(m_MsgErrCamConst, Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                m_CameraConst1 = 0.0;
                m_CameraConst2 = 0.0;
                m_CameraConst3 = 0.0;
            }
            lblCamConst1.Text = m_CameraConst1.ToString("0.0");
            lblCamConst2.Text = m_CameraConst2.ToString("0.0");
            lblCamConst3.Text = m_CameraConst3.ToString("0.0");
        }

        /// <summary>
        /// Returns the simulation track bar value when simulation is on, otherwise the device value
        /// chosen by m_PanTiltRotateMode. valueOK is not passed on, so a failed read returns
        /// whatever GetValue returned.
        /// </summary>
        private double GetRotationAngle()
        {
            bool valueOK;
            double result;
            if (chkSimulation.Checked)
            {
                result = trkRotationAngle.Value;
                valueOK = true;
            }
            else if (m_PanTiltRotateMode == 1)
            {
                result = m_ValvaRiaCOMM.GetValue(Values.ipv_PanRotationAngle, out valueOK);
            }
            else
            {
                result = m_ValvaRiaCOMM.GetValue(Values.ipv_RotationAngle, out valueOK);
            }
            return result;
        }

        /// <summary>
        /// Returns the track bar value in simulation, otherwise ipv_PanAngle. A read failure is not
        /// reported.
        /// </summary>
        private double GetPanAngle()
        {
            bool valueOK;
            double result;
            if (chkSimulation.Checked)
            {
                result = trkPanAngle.Value;
                valueOK = true;
            }
            else
            {
                result = m_ValvaRiaCOMM.GetValue(Values.ipv_PanAngle, out valueOK);
            }
            return result;
        }

        /// <summary>
        /// Returns the lift track bar (0 to 500) in simulation, otherwise ipv_LiftPosition.
        /// </summary>
        private double GetLift()
        {
            bool valueOK;
            double result;
            if (chkSimulation.Checked)
            {
                result = trkLiftHeight.Value;
                valueOK = true;
            }
            else
            {
                result = m_ValvaRiaCOMM.GetValue(Values.ipv_LiftPosition, out valueOK);
            }
            return result;
        }

        /// <summary>
        /// Counts the device as reachable when a pan-angle read succeeds. In simulation it is
        /// always true.
        /// </summary>
        private bool Connected()
        {
            if (chkSimulation.Checked)
            {
                return true;
            }
            bool valueOK = false;
            m_ValvaRiaCOMM.GetValue(Values.ipv_PanAngle, out valueOK);
            return valueOK;
        }

        /// <summary>
        /// Turns two rows of (rotation, pan, lift) into one size in millimetres. It returns false
        /// only when PipeDia is 0 or less. Any other input, including NaN or infinity from the
        /// trigonometry, returns true.
        /// </summary>
        private bool CalculateObject(Cameras camera, double CamConst1, double CamConst2, double CamConst3, double HubCenter, double PipeDia, bool IsSurface, bool IsKra85, double[,] MeasuringValues, out double SizeObject)
        {
            // Holds the axial distance along the pipe for each row.
            double[] array3 = new double[2];
            if (PipeDia <= 0.0)
            {
                SizeObject = 0.0;
                return false;
            }
            if (IsSurface)
            {
                for (int i = 0; i <= 1; i++)
                {
                    // Shifts the pan so that a raw 90° becomes 0, minus the camera offset. For
                    // example, pan 150 with CamConst3 305 gives 150 - 90 - 30.5 = 29.5. The result
                    // is written back into the caller's array.
                    MeasuringValues[i, 1] = MeasuringValues[i, 1] - 90.0 - CamConst3 / 10.0;
                    // Multiplying by π/180 converts degrees to radians.
                    double panRad = 0.017453292519943295 * MeasuringValues[i, 1];
                    double rotationRad = 0.017453292519943295 * (MeasuringValues[i, 0] - 90.0);
                    // Lift is taken relative to the centred lift. Example: pipe 100 mm, lift 25 mm
                    // above centre, rotation 180° gives rotationRad = 90° and d = 25 / 50 = 0.5.
                    double d = (MeasuringValues[i, 2] - HubCenter) * Math.Sin(rotationRad) / (PipeDia / 2.0);
                    // This half-angle form equals the arcsine of d. It is defined only for |d| ≤
                    // 1; beyond that, Math.Sqrt returns NaN and the NaN carries into the result.
                    double liftAngle = 2.0 * Math.Atan(d / (1.0 + Math.Sqrt(1.0 - Math.Pow(d, 2.0))));
                    // Third angle of the triangle, since its angles sum to π.
                    double d2 = Math.PI - rotationRad - liftAngle;
                    double wallDistance;
                    // When the sine is zero the law of sines would divide by zero, so the distance
                    // comes straight from radius and raw lift. For example, rotation 90° gives
                    // rotationRad 0, and a 100 mm pipe with lift 20 gives 50 - 20 = 30.
                    if (Math.Sin(rotationRad) == 0.0)
                    {
                        if (Math.Abs(rotationRad) < 1.0)
                        {
                            wallDistance = PipeDia / 2.0 - MeasuringValues[i, 2];
                        }
                        else
                        {
                            wallDistance = PipeDia / 2.0 + MeasuringValues[i, 2];
                        }
                    }
                    else
                    {
                        // Law of sines in the triangle of pipe centre, camera and wall point: the
                        // side facing angle d2 relates to the radius facing rotationRad.
                        wallDistance = Math.Sin(d2) / Math.Sin(rotationRad) * PipeDia / 2.0;
                    }
                    // Flipping the sign for a negative adjusted pan gives the same axial distance
                    // on either side. Pan +30° and -30° both give wallDistance / 0.577.
                    if (MeasuringValues[i, 1] > 0.0)
                    {
                        // A corrected pan of exactly 0 makes the tangent 0, and the double
                        // division then yields infinity or NaN.
                        array3[i] = wallDistance / Math.Tan(panRad);
                    }
                    else
                    {
                        array3[i] = (0.0 - wallDistance) / Math.Tan(panRad);
                    }
                }
                // The first term is the arc length between the two rotations and the second is the
                // axial gap. For example, in a 100 mm pipe, 90° apart with equal axial distance
                // gives 90 / 360 × π × 100 ≈ 78.54 mm.
                SizeObject = Math.Sqrt(Math.Pow((MeasuringValues[0, 0] - MeasuringValues[1, 0]) / 360.0 * Math.PI * PipeDia, 2.0) + Math.Pow(array3[0] - array3[1], 2.0));
                return true;
            }
            // Object branch: row 0 fixes the axial distance to the object the same way the surface
            // loop does.
            int firstRow = 0;
            MeasuringValues[0, 1] = MeasuringValues[0, 1] - 90.0 - CamConst3 / 10.0;
            double firstPanRad = 0.017453292519943295 * MeasuringValues[0, 1];
            double firstRotationRad = 0.017453292519943295 * (MeasuringValues[0, 0] - 90.0);
            double d3 = (MeasuringValues[0, 2] - HubCenter) * Math.Sin(firstRotationRad) / (PipeDia / 2.0);
            double firstLiftAngle = 2.0 * Math.Atan(d3 / (1.0 + Math.Sqrt(1.0 - Math.Pow(d3, 2.0))));
            double d4 = Math.PI - firstRotationRad - firstLiftAngle;
            double distance;
            if (Math.Sin(firstRotationRad) == 0.0)
            {
                if (Math.Abs(firstRotationRad) < 1.0)
                {
                    distance = PipeDia / 2.0 - MeasuringValues[firstRow, 2];
                }
                else
                {
                    distance = PipeDia / 2.0 + MeasuringValues[firstRow, 2];
                }
            }
            else
            {
                distance = Math.Sin(d4) / Math.Sin(firstRotationRad) * PipeDia / 2.0;
            }
            if (MeasuringValues[0, 1] > 0.0)
            {
                array3[0] = distance / Math.Tan(firstPanRad);
            }
            else
            {
                array3[0] = (0.0 - distance) / Math.Tan(firstPanRad);
            }
            // Row 1 gets the same pan correction and triangle angles as row 0.
            MeasuringValues[1, 1] = MeasuringValues[1, 1] - 90.0 - CamConst3 / 10.0;
            double secondPanRad = 0.017453292519943295 * MeasuringValues[1, 1];
            double secondRotationRad = 0.017453292519943295 * (MeasuringValues[1, 0] - 90.0);
            double d5 = (MeasuringValues[1, 2] - HubCenter) * Math.Sin(secondRotationRad) / (PipeDia / 2.0);
            double secondLiftAngle = 2.0 * Math.Atan(d5 / (1.0 + Math.Sqrt(1.0 - Math.Pow(d5, 2.0))));
            double d6 = Math.PI - secondRotationRad - secondLiftAngle;
            // Reuses row 0's axial distance. Multiplying by the tangent of row 1's pan gives the
            // offset from the camera axis at that axial position; for example, 100 mm at 20° gives
            // about 36.4 mm.
            distance = array3[0] * Math.Tan(secondPanRad);
            // Zero-sine fallback like the one above, adding or subtracting row 1's raw lift.
            if (Math.Sin(d6) == 0.0)
            {
                if (Math.Abs(d6) < 1.0)
                {
                    SizeObject = distance + MeasuringValues[1, 2];
                }
                else
                {
                    SizeObject = distance - MeasuringValues[1, 2];
                }
            }
            else
            {
                // The law-of-sines ratio scales that offset to a length from the pipe centre, and
                // the size is the radius minus that length.
                SizeObject = PipeDia / 2.0 - Math.Sin(secondRotationRad) / Math.Sin(d6) * distance;
            }
            return true;
        }

        /// <summary>
        /// Refreshes the live readings. It reads all three values first, then tests the connection
        /// with a separate pan read.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            double rotationAngle = GetRotationAngle();
            double panAngle = GetPanAngle();
            double lift = GetLift();
            // When the device is not reachable, the labels show "---" and the camera-values panel
            // turns red until a later tick succeeds.
            if (!Connected())
            {
                lblRotationAngle.Text = "---";
                lblPanAngle.Text = "---";
                lblLiftHeight.Text = "---";
                pnlCameraValues.BackColor = Color.Red;
                return;
            }
            pnlCameraValues.BackColor = SystemColors.Control;
            if (!chkSimulation.Checked)
            {
                // These offsets change only the displayed text; the measurement buttons store the
                // raw values. For example, on IbakEDE7 a rotation of 180 shows as 90.0° and a pan
                // of 30 shows as 90.0°.
                switch (m_ValueDeviceID)
                {
                    case ValvaRiaCOMM.Devices.IbakControlPanel:
                        break;
                    case ValvaRiaCOMM.Devices.IbakEDE7:
                        rotationAngle -= 90.0;
                        panAngle = 120.0 - panAngle;
                        break;
                    case ValvaRiaCOMM.Devices.OSDVirtual:
                    default:
                        rotationAngle += 90.0;
                        break;
                }
            }
            lblRotationAngle.Text = rotationAngle.ToString("0.0") + "°";
            lblPanAngle.Text = panAngle.ToString("0.0") + "°";
            lblLiftHeight.Text = lift.ToString("0") + "mm";
        }

        /// <summary>
        /// timer1 was created inside components, so disposing components also stops and disposes
        /// the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout. The simulation track bars cover pan -160 to 160 (starting at 90),
        /// rotation -210 to 210 and lift 0 to 500. The handlers are attached here, and Load, Shown
        /// and FormClosing drive the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.radCamOrion = new System.Windows.Forms.RadioButton();
            this.radCamArgus5 = new System.Windows.Forms.RadioButton();
            this.lblLiftHeight = new System.Windows.Forms.Label();
            this.lblTxtLiftHeight = new System.Windows.Forms.Label();
            this.lblPanAngle = new System.Windows.Forms.Label();
            this.lblTxtPanAngle = new System.Windows.Forms.Label();
            this.lblRotationAngle = new System.Windows.Forms.Label();
            this.lblTxtRotationAngle = new System.Windows.Forms.Label();
            this.lblCamConst3 = new System.Windows.Forms.Label();
            this.lblTxtCamConst3 = new System.Windows.Forms.Label();
            this.lblCamConst2 = new System.Windows.Forms.Label();
            this.lblTxtCamConst2 = new System.Windows.Forms.Label();
            this.lblCamConst1 = new System.Windows.Forms.Label();
            this.lblTxtCamConst1 = new System.Windows.Forms.Label();
            this.trkPanAngle = new System.Windows.Forms.TrackBar();
            this.trkRotationAngle = new System.Windows.Forms.TrackBar();
            this.chkSimulation = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.radKRA85 = new System.Windows.Forms.RadioButton();
            this.radKRA75 = new System.Windows.Forms.RadioButton();
            this.chkLiftAvailable = new System.Windows.Forms.CheckBox();
            this.lblPipeDiameter = new System.Windows.Forms.Label();
            this.lblTxtPipeDiameter = new System.Windows.Forms.Label();
            this.lblCalculatedWidth = new System.Windows.Forms.Label();
            this.lblTxtMeasurementValue = new System.Windows.Forms.Label();
            this.lblLiftCentered = new System.Windows.Forms.Label();
            this.lblTxtLiftCentered = new System.Windows.Forms.Label();
            this.btnRestart = new System.Windows.Forms.Button();
            this.btnObjectMeasurement = new System.Windows.Forms.Button();
            this.btnDefectMeasurement = new System.Windows.Forms.Button();
            this.btnCenter = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.trkLiftHeight = new System.Windows.Forms.TrackBar();
            this.pnlCamera = new System.Windows.Forms.Panel();
            this.lblPnlCamera = new System.Windows.Forms.Label();
            this.pnlCrawler = new System.Windows.Forms.Panel();
            this.lblPnlCrawler = new System.Windows.Forms.Label();
            this.pnlCameraValues = new System.Windows.Forms.Panel();
            this.lblPnlCameraValues = new System.Windows.Forms.Label();
            this.pnlMeasurement = new System.Windows.Forms.Panel();
            this.lblPnlMeasurement = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.trkPanAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkRotationAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkLiftHeight)).BeginInit();
            this.pnlCamera.SuspendLayout();
            this.pnlCrawler.SuspendLayout();
            this.pnlCameraValues.SuspendLayout();
            this.pnlMeasurement.SuspendLayout();
            this.SuspendLayout();
            // 
            // radCamOrion
            // 
            this.radCamOrion.AutoSize = true;
            this.radCamOrion.Location = new System.Drawing.Point(88, 16);
            this.radCamOrion.Name = "radCamOrion";
            this.radCamOrion.Size = new System.Drawing.Size(50, 17);
            this.radCamOrion.TabIndex = 1;
            this.radCamOrion.TabStop = true;
            this.radCamOrion.Text = "Orion";
            this.radCamOrion.UseVisualStyleBackColor = true;
            // 
            // radCamArgus5
            // 
            this.radCamArgus5.AutoSize = true;
            this.radCamArgus5.Location = new System.Drawing.Point(8, 16);
            this.radCamArgus5.Name = "radCamArgus5";
            this.radCamArgus5.Size = new System.Drawing.Size(61, 17);
            this.radCamArgus5.TabIndex = 0;
            this.radCamArgus5.TabStop = true;
            this.radCamArgus5.Text = "Argus 5";
            this.radCamArgus5.UseVisualStyleBackColor = true;
            // 
            // lblLiftHeight
            // 
            this.lblLiftHeight.AutoSize = true;
            this.lblLiftHeight.Location = new System.Drawing.Point(104, 48);
            this.lblLiftHeight.Name = "lblLiftHeight";
            this.lblLiftHeight.Size = new System.Drawing.Size(16, 13);
            this.lblLiftHeight.TabIndex = 11;
            this.lblLiftHeight.Text = "---";
            // 
            // lblTxtLiftHeight
            // 
            this.lblTxtLiftHeight.AutoSize = true;
            this.lblTxtLiftHeight.Location = new System.Drawing.Point(8, 48);
            this.lblTxtLiftHeight.Name = "lblTxtLiftHeight";
            this.lblTxtLiftHeight.Size = new System.Drawing.Size(21, 13);
            this.lblTxtLiftHeight.TabIndex = 10;
            this.lblTxtLiftHeight.Text = "Lift";
            // 
            // lblPanAngle
            // 
            this.lblPanAngle.AutoSize = true;
            this.lblPanAngle.Location = new System.Drawing.Point(232, 32);
            this.lblPanAngle.Name = "lblPanAngle";
            this.lblPanAngle.Size = new System.Drawing.Size(16, 13);
            this.lblPanAngle.TabIndex = 9;
            this.lblPanAngle.Text = "---";
            // 
            // lblTxtPanAngle
            // 
            this.lblTxtPanAngle.AutoSize = true;
            this.lblTxtPanAngle.Location = new System.Drawing.Point(144, 32);
            this.lblTxtPanAngle.Name = "lblTxtPanAngle";
            this.lblTxtPanAngle.Size = new System.Drawing.Size(55, 13);
            this.lblTxtPanAngle.TabIndex = 8;
            this.lblTxtPanAngle.Text = "Pan angle";
            // 
            // lblRotationAngle
            // 
            this.lblRotationAngle.AutoSize = true;
            this.lblRotationAngle.Location = new System.Drawing.Point(104, 32);
            this.lblRotationAngle.Name = "lblRotationAngle";
            this.lblRotationAngle.Size = new System.Drawing.Size(16, 13);
            this.lblRotationAngle.TabIndex = 7;
            this.lblRotationAngle.Text = "---";
            // 
            // lblTxtRotationAngle
            // 
            this.lblTxtRotationAngle.AutoSize = true;
            this.lblTxtRotationAngle.Location = new System.Drawing.Point(8, 32);
            this.lblTxtRotationAngle.Name = "lblTxtRotationAngle";
            this.lblTxtRotationAngle.Size = new System.Drawing.Size(76, 13);
            this.lblTxtRotationAngle.TabIndex = 6;
            this.lblTxtRotationAngle.Text = "Rotation angle";
            // 
            // lblCamConst3
            // 
            this.lblCamConst3.AutoSize = true;
            this.lblCamConst3.Location = new System.Drawing.Point(352, 16);
            this.lblCamConst3.Name = "lblCamConst3";
            this.lblCamConst3.Size = new System.Drawing.Size(16, 13);
            this.lblCamConst3.TabIndex = 5;
            this.lblCamConst3.Text = "---";
            // 
            // lblTxtCamConst3
            // 
            this.lblTxtCamConst3.AutoSize = true;
            this.lblTxtCamConst3.Location = new System.Drawing.Point(264, 16);
            this.lblTxtCamConst3.Name = "lblTxtCamConst3";
            this.lblTxtCamConst3.Size = new System.Drawing.Size(58, 13);
            this.lblTxtCamConst3.TabIndex = 4;
            this.lblTxtCamConst3.Text = "Constant 3";
            // 
            // lblCamConst2
            // 
            this.lblCamConst2.AutoSize = true;
            this.lblCamConst2.Location = new System.Drawing.Point(232, 16);
            this.lblCamConst2.Name = "lblCamConst2";
            this.lblCamConst2.Size = new System.Drawing.Size(16, 13);
            this.lblCamConst2.TabIndex = 3;
            this.lblCamConst2.Text = "---";
            // 
            // lblTxtCamConst2
            // 
            this.lblTxtCamConst2.AutoSize = true;
            this.lblTxtCamConst2.Location = new System.Drawing.Point(143, 15);
            this.lblTxtCamConst2.Name = "lblTxtCamConst2";
            this.lblTxtCamConst2.Size = new System.Drawing.Size(58, 13);
            this.lblTxtCamConst2.TabIndex = 2;
            this.lblTxtCamConst2.Text = "Constant 2";
            // 
            // lblCamConst1
            // 
            this.lblCamConst1.AutoSize = true;
            this.lblCamConst1.Location = new System.Drawing.Point(104, 16);
            this.lblCamConst1.Name = "lblCamConst1";
            this.lblCamConst1.Size = new System.Drawing.Size(16, 13);
            this.lblCamConst1.TabIndex = 1;
            this.lblCamConst1.Text = "---";
            // 
            // lblTxtCamConst1
            // 
            this.lblTxtCamConst1.AutoSize = true;
            this.lblTxtCamConst1.Location = new System.Drawing.Point(8, 16);
            this.lblTxtCamConst1.Name = "lblTxtCamConst1";
            this.lblTxtCamConst1.Size = new System.Drawing.Size(58, 13);
            this.lblTxtCamConst1.TabIndex = 0;
            this.lblTxtCamConst1.Text = "Constant 1";
            // 
            // trkPanAngle
            // 
            this.trkPanAngle.AutoSize = false;
            this.trkPanAngle.Location = new System.Drawing.Point(200, 496);
            this.trkPanAngle.Maximum = 160;
            this.trkPanAngle.Minimum = -160;
            this.trkPanAngle.Name = "trkPanAngle";
            this.trkPanAngle.Size = new System.Drawing.Size(160, 24);
            this.trkPanAngle.TabIndex = 47;
            this.trkPanAngle.TickFrequency = 10;
            this.trkPanAngle.Value = 90;
            // 
            // trkRotationAngle
            // 
            this.trkRotationAngle.AutoSize = false;
            this.trkRotationAngle.Location = new System.Drawing.Point(8, 496);
            this.trkRotationAngle.Maximum = 210;
            this.trkRotationAngle.Minimum = -210;
            this.trkRotationAngle.Name = "trkRotationAngle";
            this.trkRotationAngle.Size = new System.Drawing.Size(168, 24);
            this.trkRotationAngle.TabIndex = 46;
            this.trkRotationAngle.TickFrequency = 10;
            // 
            // chkSimulation
            // 
            this.chkSimulation.AutoSize = true;
            this.chkSimulation.Location = new System.Drawing.Point(8, 416);
            this.chkSimulation.Name = "chkSimulation";
            this.chkSimulation.Size = new System.Drawing.Size(74, 17);
            this.chkSimulation.TabIndex = 45;
            this.chkSimulation.Text = "Simulation";
            this.chkSimulation.UseVisualStyleBackColor = true;
            this.chkSimulation.CheckedChanged += new System.EventHandler(this.chkSimulation_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(216, 408);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(50, 50);
            this.btnCancel.TabIndex = 44;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(160, 408);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(50, 50);
            this.btnOK.TabIndex = 43;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(200, 480);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 13);
            this.label2.TabIndex = 49;
            this.label2.Text = "Pan angle";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 480);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 13);
            this.label1.TabIndex = 48;
            this.label1.Text = "Rotation angle";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // radKRA85
            // 
            this.radKRA85.AutoSize = true;
            this.radKRA85.Location = new System.Drawing.Point(239, 15);
            this.radKRA85.Name = "radKRA85";
            this.radKRA85.Size = new System.Drawing.Size(59, 17);
            this.radKRA85.TabIndex = 48;
            this.radKRA85.TabStop = true;
            this.radKRA85.Text = "KRA85";
            this.radKRA85.UseVisualStyleBackColor = true;
            this.radKRA85.CheckedChanged += new System.EventHandler(this.radKRA85_CheckedChanged);
            // 
            // radKRA75
            // 
            this.radKRA75.AutoSize = true;
            this.radKRA75.Location = new System.Drawing.Point(167, 15);
            this.radKRA75.Name = "radKRA75";
            this.radKRA75.Size = new System.Drawing.Size(59, 17);
            this.radKRA75.TabIndex = 47;
            this.radKRA75.TabStop = true;
            this.radKRA75.Text = "KRA75";
            this.radKRA75.UseVisualStyleBackColor = true;
            this.radKRA75.CheckedChanged += new System.EventHandler(this.radKRA75_CheckedChanged);
            // 
            // chkLiftAvailable
            // 
            this.chkLiftAvailable.AutoSize = true;
            this.chkLiftAvailable.Location = new System.Drawing.Point(7, 15);
            this.chkLiftAvailable.Name = "chkLiftAvailable";
            this.chkLiftAvailable.Size = new System.Drawing.Size(85, 17);
            this.chkLiftAvailable.TabIndex = 46;
            this.chkLiftAvailable.Text = "Lift available";
            this.chkLiftAvailable.UseVisualStyleBackColor = true;
            this.chkLiftAvailable.CheckedChanged += new System.EventHandler(this.chkLiftAvailable_CheckedChanged);
            // 
            // lblPipeDiameter
            // 
            this.lblPipeDiameter.AutoSize = true;
            this.lblPipeDiameter.Location = new System.Drawing.Point(104, 16);
            this.lblPipeDiameter.Name = "lblPipeDiameter";
            this.lblPipeDiameter.Size = new System.Drawing.Size(16, 13);
            this.lblPipeDiameter.TabIndex = 13;
            this.lblPipeDiameter.Text = "---";
            // 
            // lblTxtPipeDiameter
            // 
            this.lblTxtPipeDiameter.AutoSize = true;
            this.lblTxtPipeDiameter.Location = new System.Drawing.Point(8, 16);
            this.lblTxtPipeDiameter.Name = "lblTxtPipeDiameter";
            this.lblTxtPipeDiameter.Size = new System.Drawing.Size(71, 13);
            this.lblTxtPipeDiameter.TabIndex = 12;
            this.lblTxtPipeDiameter.Text = "Pipe diameter";
            // 
            // lblCalculatedWidth
            // 
            this.lblCalculatedWidth.AutoSize = true;
            this.lblCalculatedWidth.Location = new System.Drawing.Point(144, 176);
            this.lblCalculatedWidth.Name = "lblCalculatedWidth";
            this.lblCalculatedWidth.Size = new System.Drawing.Size(16, 13);
            this.lblCalculatedWidth.TabIndex = 11;
            this.lblCalculatedWidth.Text = "---";
            // 
            // lblTxtMeasurementValue
            // 
            this.lblTxtMeasurementValue.AutoSize = true;
            this.lblTxtMeasurementValue.Location = new System.Drawing.Point(8, 176);
            this.lblTxtMeasurementValue.Name = "lblTxtMeasurementValue";
            this.lblTxtMeasurementValue.Size = new System.Drawing.Size(100, 13);
            this.lblTxtMeasurementValue.TabIndex = 10;
            this.lblTxtMeasurementValue.Text = "Measurement value";
            // 
            // lblLiftCentered
            // 
            this.lblLiftCentered.AutoSize = true;
            this.lblLiftCentered.Location = new System.Drawing.Point(104, 40);
            this.lblLiftCentered.Name = "lblLiftCentered";
            this.lblLiftCentered.Size = new System.Drawing.Size(16, 13);
            this.lblLiftCentered.TabIndex = 9;
            this.lblLiftCentered.Text = "---";
            // 
            // lblTxtLiftCentered
            // 
            this.lblTxtLiftCentered.AutoSize = true;
            this.lblTxtLiftCentered.Location = new System.Drawing.Point(8, 40);
            this.lblTxtLiftCentered.Name = "lblTxtLiftCentered";
            this.lblTxtLiftCentered.Size = new System.Drawing.Size(66, 13);
            this.lblTxtLiftCentered.TabIndex = 8;
            this.lblTxtLiftCentered.Text = "Lift centered";
            // 
            // btnRestart
            // 
            this.btnRestart.Location = new System.Drawing.Point(224, 128);
            this.btnRestart.Name = "btnRestart";
            this.btnRestart.Size = new System.Drawing.Size(144, 24);
            this.btnRestart.TabIndex = 3;
            this.btnRestart.Text = "Restart";
            this.btnRestart.UseVisualStyleBackColor = true;
            this.btnRestart.Click += new System.EventHandler(this.btnRestart_Click);
            // 
            // btnObjectMeasurement
            // 
            this.btnObjectMeasurement.Location = new System.Drawing.Point(224, 80);
            this.btnObjectMeasurement.Name = "btnObjectMeasurement";
            this.btnObjectMeasurement.Size = new System.Drawing.Size(144, 24);
            this.btnObjectMeasurement.TabIndex = 2;
            this.btnObjectMeasurement.Text = "Object measurement";
            this.btnObjectMeasurement.UseVisualStyleBackColor = true;
            this.btnObjectMeasurement.Visible = false;
            this.btnObjectMeasurement.Click += new System.EventHandler(this.btnObjectMeasurement_Click);
            // 
            // btnDefectMeasurement
            // 
            this.btnDefectMeasurement.Location = new System.Drawing.Point(224, 48);
            this.btnDefectMeasurement.Name = "btnDefectMeasurement";
            this.btnDefectMeasurement.Size = new System.Drawing.Size(144, 24);
            this.btnDefectMeasurement.TabIndex = 1;
            this.btnDefectMeasurement.Text = "Defect measurement";
            this.btnDefectMeasurement.UseVisualStyleBackColor = true;
            this.btnDefectMeasurement.Click += new System.EventHandler(this.btnDefectMeasurement_Click);
            // 
            // btnCenter
            // 
            this.btnCenter.Location = new System.Drawing.Point(224, 8);
            this.btnCenter.Name = "btnCenter";
            this.btnCenter.Size = new System.Drawing.Size(144, 24);
            this.btnCenter.TabIndex = 0;
            this.btnCenter.Text = "Center";
            this.btnCenter.UseVisualStyleBackColor = true;
            this.btnCenter.Click += new System.EventHandler(this.btnCenter_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 528);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 13);
            this.label3.TabIndex = 53;
            this.label3.Text = "Lift height";
            // 
            // trkLiftHeight
            // 
            this.trkLiftHeight.AutoSize = false;
            this.trkLiftHeight.Location = new System.Drawing.Point(8, 544);
            this.trkLiftHeight.Maximum = 500;
            this.trkLiftHeight.Name = "trkLiftHeight";
            this.trkLiftHeight.Size = new System.Drawing.Size(168, 24);
            this.trkLiftHeight.TabIndex = 52;
            this.trkLiftHeight.TickFrequency = 20;
            // 
            // pnlCamera
            // 
            this.pnlCamera.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlCamera.Controls.Add(this.radCamOrion);
            this.pnlCamera.Controls.Add(this.lblPnlCamera);
            this.pnlCamera.Controls.Add(this.radCamArgus5);
            this.pnlCamera.Location = new System.Drawing.Point(8, 8);
            this.pnlCamera.Name = "pnlCamera";
            this.pnlCamera.Size = new System.Drawing.Size(384, 40);
            this.pnlCamera.TabIndex = 54;
            // 
            // lblPnlCamera
            // 
            this.lblPnlCamera.AutoSize = true;
            this.lblPnlCamera.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPnlCamera.Location = new System.Drawing.Point(8, 0);
            this.lblPnlCamera.Name = "lblPnlCamera";
            this.lblPnlCamera.Size = new System.Drawing.Size(49, 13);
            this.lblPnlCamera.TabIndex = 1;
            this.lblPnlCamera.Text = "Camera";
            // 
            // pnlCrawler
            // 
            this.pnlCrawler.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlCrawler.Controls.Add(this.radKRA85);
            this.pnlCrawler.Controls.Add(this.lblPnlCrawler);
            this.pnlCrawler.Controls.Add(this.radKRA75);
            this.pnlCrawler.Controls.Add(this.chkLiftAvailable);
            this.pnlCrawler.Location = new System.Drawing.Point(8, 56);
            this.pnlCrawler.Name = "pnlCrawler";
            this.pnlCrawler.Size = new System.Drawing.Size(384, 40);
            this.pnlCrawler.TabIndex = 55;
            // 
            // lblPnlCrawler
            // 
            this.lblPnlCrawler.AutoSize = true;
            this.lblPnlCrawler.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPnlCrawler.Location = new System.Drawing.Point(8, 0);
            this.lblPnlCrawler.Name = "lblPnlCrawler";
            this.lblPnlCrawler.Size = new System.Drawing.Size(49, 13);
            this.lblPnlCrawler.TabIndex = 1;
            this.lblPnlCrawler.Text = "Crawler";
            // 
            // pnlCameraValues
            // 
            this.pnlCameraValues.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlCameraValues.Controls.Add(this.lblLiftHeight);
            this.pnlCameraValues.Controls.Add(this.lblPnlCameraValues);
            this.pnlCameraValues.Controls.Add(this.lblTxtLiftHeight);
            this.pnlCameraValues.Controls.Add(this.lblTxtCamConst1);
            this.pnlCameraValues.Controls.Add(this.lblPanAngle);
            this.pnlCameraValues.Controls.Add(this.lblCamConst1);
            this.pnlCameraValues.Controls.Add(this.lblTxtPanAngle);
            this.pnlCameraValues.Controls.Add(this.lblTxtCamConst2);
            this.pnlCameraValues.Controls.Add(this.lblRotationAngle);
            this.pnlCameraValues.Controls.Add(this.lblCamConst2);
            this.pnlCameraValues.Controls.Add(this.lblTxtRotationAngle);
            this.pnlCameraValues.Controls.Add(this.lblTxtCamConst3);
            this.pnlCameraValues.Controls.Add(this.lblCamConst3);
            this.pnlCameraValues.Location = new System.Drawing.Point(8, 104);
            this.pnlCameraValues.Name = "pnlCameraValues";
            this.pnlCameraValues.Size = new System.Drawing.Size(384, 72);
            this.pnlCameraValues.TabIndex = 56;
            // 
            // lblPnlCameraValues
            // 
            this.lblPnlCameraValues.AutoSize = true;
            this.lblPnlCameraValues.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPnlCameraValues.Location = new System.Drawing.Point(8, 0);
            this.lblPnlCameraValues.Name = "lblPnlCameraValues";
            this.lblPnlCameraValues.Size = new System.Drawing.Size(91, 13);
            this.lblPnlCameraValues.TabIndex = 1;
            this.lblPnlCameraValues.Text = "Camera Values";
            // 
            // pnlMeasurement
            // 
            this.pnlMeasurement.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMeasurement.Controls.Add(this.lblPipeDiameter);
            this.pnlMeasurement.Controls.Add(this.lblPnlMeasurement);
            this.pnlMeasurement.Controls.Add(this.lblTxtPipeDiameter);
            this.pnlMeasurement.Controls.Add(this.lblCalculatedWidth);
            this.pnlMeasurement.Controls.Add(this.btnCenter);
            this.pnlMeasurement.Controls.Add(this.lblTxtMeasurementValue);
            this.pnlMeasurement.Controls.Add(this.btnDefectMeasurement);
            this.pnlMeasurement.Controls.Add(this.lblLiftCentered);
            this.pnlMeasurement.Controls.Add(this.btnObjectMeasurement);
            this.pnlMeasurement.Controls.Add(this.lblTxtLiftCentered);
            this.pnlMeasurement.Controls.Add(this.btnRestart);
            this.pnlMeasurement.Location = new System.Drawing.Point(8, 192);
            this.pnlMeasurement.Name = "pnlMeasurement";
            this.pnlMeasurement.Size = new System.Drawing.Size(384, 200);
            this.pnlMeasurement.TabIndex = 57;
            // 
            // lblPnlMeasurement
            // 
            this.lblPnlMeasurement.AutoSize = true;
            this.lblPnlMeasurement.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPnlMeasurement.Location = new System.Drawing.Point(8, 0);
            this.lblPnlMeasurement.Name = "lblPnlMeasurement";
            this.lblPnlMeasurement.Size = new System.Drawing.Size(82, 13);
            this.lblPnlMeasurement.TabIndex = 1;
            this.lblPnlMeasurement.Text = "Measurement";
            // 
            // dlgIbakDefectsLaser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(401, 576);
            this.Controls.Add(this.pnlMeasurement);
            this.Controls.Add(this.pnlCameraValues);
            this.Controls.Add(this.pnlCrawler);
            this.Controls.Add(this.pnlCamera);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.trkLiftHeight);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.trkPanAngle);
            this.Controls.Add(this.trkRotationAngle);
            this.Controls.Add(this.chkSimulation);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgIbakDefectsLaser";
            this.ShowInTaskbar = false;
            this.Text = "dlgIbakDefectsLaser";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.dlgIbakDefectsLaser_FormClosing);
            this.Load += new System.EventHandler(this.dlgIbakDefectsLaser_Load);
            this.Shown += new System.EventHandler(this.dlgIbakDefectsLaser_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.trkPanAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkRotationAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkLiftHeight)).EndInit();
            this.pnlCamera.ResumeLayout(false);
            this.pnlCamera.PerformLayout();
            this.pnlCrawler.ResumeLayout(false);
            this.pnlCrawler.PerformLayout();
            this.pnlCameraValues.ResumeLayout(false);
            this.pnlCameraValues.PerformLayout();
            this.pnlMeasurement.ResumeLayout(false);
            this.pnlMeasurement.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Its order matches the stored camera type and the cast in the measurement handlers:
        /// Argus5 is 0 and Orion is 1.
        /// </summary>
        private enum Cameras { Argus5, Orion };

    }
}
