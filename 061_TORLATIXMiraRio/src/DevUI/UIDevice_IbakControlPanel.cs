/*
 * Runs a dialog that drives one camera device through its DeviceBase: button and trackbar handlers
 * send commands with ExecuteFunction, and a 300 ms timer polls GetValue to refresh the labels, the
 * toggle buttons and a direction drawing. Load restores the saved window position, configures
 * tooltips and calls InitControls, which reads units, starting values, direction settings and
 * feature flags from the device before the timer is switched on. Hold-style buttons send a speed
 * on press and 0 on release, and some handlers send two commands with a short busy wait between
 * them. timer1_Tick and picViewGraphics_Paint share the last pan and rotation readings and the pan
 * mode flag; the tick decides when the picture must be repainted. FormClosing saves the window
 * position when it changed and drops the device reference.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using TORLATIX.Core;
using TORLATIX.MiraRio.UI;
using ValvaRia.VideoOverlay;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio.DevUI
{
    internal partial class UIDevice_IbakControlPanel : Form
    {
        /// <summary>
        /// Passed as the class argument of every forced log message in this form, together with the
        /// name of the handler that writes it.
        /// </summary>
        private const string CLASS_NAME = "UIDevice_IbakControlPanel";
        /// <summary>
        /// Milliseconds of ValvaRiaCOMM.msTimer that delay waits between two commands one handler
        /// sends back to back, as in btnStop_Click and the diagonal move buttons.
        /// </summary>
        private const int cCommandDelay = 30;

        #region private variables

        /// <summary>
        /// Target of every command (ExecuteFunction, QueryFeature) and source of every polled value
        /// (GetValue); set in the constructor and set to null in FormClosing.
        /// </summary>
        private DeviceBase m_BaseDevice;
        /// <summary>
        /// Direction symbol drawn into picViewGraphics; it is created in InitControls, so painting
        /// relies on Load having run first.
        /// </summary>
        private GDIViewDirection m_ViewGraphics;
        /// <summary>
        /// True only while InitControls runs; trkMainLight_Scroll sends nothing to the device while
        /// it is set.
        /// </summary>
        private bool m_Initialising;
        /// <summary>
        /// Last pan mode seen by timer1_Tick: true for mode 0, false for mode 1, unchanged for any
        /// other value. picViewGraphics_Paint draws the symbol only while it is true.
        /// </summary>
        private bool m_IsPanMode;
        /// <summary>
        /// Degrees added to the signed pan position in picViewGraphics_Paint; read from the device
        /// feature CamPanOffset in InitControls.
        /// </summary>
        private int m_PanTiltOffset;
        /// <summary>
        /// Local state of the automatic autofocus toggle, seeded in InitControls from FocusAutoStep
        /// and flipped by btnAutomaticAutoFocus_Click; while true the manual focus buttons are
        /// disabled.
        /// </summary>
        private bool m_Autofocus;
        /// <summary>
        /// Unit strings, each with a leading space, built once in InitControls and appended to the
        /// formatted distance, pressure and battery 1 voltage texts.
        /// </summary>
        private string m_sUnitDistance;
        private string m_sUnitPressure;
        private string m_sUnitVoltage;
        /// <summary>
        /// Window position read from the settings in Load; FormClosing writes the position back
        /// only when the form now stands somewhere else.
        /// </summary>
        private int m_x, m_y;

        /// <summary>
        /// Copied from the device in the constructor; when true, every touch button handler writes
        /// a forced information message naming itself.
        /// </summary>
        private bool m_Logging;
        private bool m_LoggingBK;

        #endregion
        private ToolTip m_ToolTips = new ToolTip();
        /// <summary>
        /// Last valid pan and rotation readings, used by the painter. They start at large negative
        /// values so that the first valid poll that differs from them sets refresh and draws the
        /// symbol.
        /// </summary>
        private double m_LastPanPos = -9999999;
        private double m_LastRotatePos = -999999;
        /// <summary>
        /// Signs applied to the positions in picViewGraphics_Paint. InitControls replaces these
        /// defaults, and the rotate offset default of 90, with values taken from the device
        /// features.
        /// </summary>
        private int m_PanTiltDirection = -1;
        private int m_RotateDirection = 1;
        private int m_RotateOffset = 90;

        #region constructor

        /// <summary>
        /// Builds the designer controls first so every field exists, then keeps the device. The
        /// logging flags are copied only when the device is a Device_IbakControlPanel; for any
        /// other device they stay false and no handler logs.
        /// </summary>
        public UIDevice_IbakControlPanel(DeviceBase dev)
        {
            InitializeComponent();
            m_BaseDevice = dev;

            if ((m_BaseDevice as Device_IbakControlPanel) != null)
            {
                m_Logging = (m_BaseDevice as Device_IbakControlPanel).m_Logging;
                m_LoggingBK = (m_BaseDevice as Device_IbakControlPanel).m_LoggingBK;
            }
        }

        private void UIDevice_IbakControlPanel_Load(object sender, EventArgs e)
        {
            // Position setzen,
            m_x = Settings.GetDeviceSettingInt(Settings.DevSettings.UIPosX, m_BaseDevice.m_DeviceInfo.InternalName);
            m_y = Settings.GetDeviceSettingInt(Settings.DevSettings.UIPosY, m_BaseDevice.m_DeviceInfo.InternalName);
            // A stored -1 in either coordinate means no saved position, so the form keeps its
            // default place.
            if ((m_x != -1) && (m_y != -1))
            {
                clsMaWin.MoveFormToPosition(this, clsMaW.enmPositions.Left, clsMaW.enmPositions.Top, new Rectangle(m_x, m_y, 0, 0), 0, 0);
            }

            // AutomaticDelay is set first because in WinForms setting it recomputes AutoPopDelay,
            // InitialDelay and ReshowDelay; the next two lines then override InitialDelay (1000
            // ms) and ReshowDelay (500 ms).
            m_ToolTips.AutomaticDelay = 5000;
            m_ToolTips.InitialDelay = 1000;
            m_ToolTips.ReshowDelay = 500;
            m_ToolTips.Active = true;
            m_ToolTips.ShowAlways = true;

            // InitControls must run before the timer starts, because the first tick uses the unit
            // strings it builds and the first repaint uses m_ViewGraphics.
            InitControls();
            timer1.Interval = 300; // 300ms
            timer1.Enabled = true;
        }

        private void UIDevice_IbakControlPanel_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Writes the settings only when the position moved since Load, so an unmoved form
            // leaves the stored values untouched.
            if ((m_x != this.Left) || (m_y != this.Top))
            {
                Settings.SetDeviceSetting(Settings.DevSettings.UIPosX, this.Left, m_BaseDevice.m_DeviceInfo.InternalName);
                Settings.SetDeviceSetting(Settings.DevSettings.UIPosY, this.Top, m_BaseDevice.m_DeviceInfo.InternalName);
            }

            m_BaseDevice = null;
        }

        #endregion

        #region events

        private void btnHome_Click(object sender, EventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetCamPanHome, 0);
        }
        private void btnRotate360_Click(object sender, EventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetCamPan360, 0);
        }
        /// <summary>
        /// Sends pan left and rotate counter-clockwise at speed 1, then both at 0, with
        /// cCommandDelay between each of the four commands, so both axes end on a zero command. The
        /// three waits block the UI for about 90 ms.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetCamPanLeft, 1);
            delay(cCommandDelay);
            m_BaseDevice.ExecuteFunction(Functions.SetCamRotateCCW, 1);
            delay(cCommandDelay);
            m_BaseDevice.ExecuteFunction(Functions.SetCamPanLeft, 0);
            delay(cCommandDelay);
            m_BaseDevice.ExecuteFunction(Functions.SetCamRotateCCW, 0);
        }

        /// <summary>
        /// Hold-to-move pattern used by the buttons below: MouseDown sends the trackbar speed (0 to
        /// 100, designer default 50) and MouseUp sends 0 to the same function, stopping that axis.
        /// </summary>
        private void btnPanTiltMinus_MouseDown(object sender, MouseEventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetCamPanLeft, trkCamHeadSpeed.Value);
        }
        private void btnPanTiltMinus_MouseUp(object sender, MouseEventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetCamPanLeft, 0);
        }

        private void btnPanTiltPlus_MouseDown(object sender, MouseEventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetCamPanRight, trkCamHeadSpeed.Value);
        }
        private void btnPanTiltPlus_MouseUp(object sender, MouseEventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetCamPanRight, 0);
        }

        private void btnRorateCW_MouseDown(object sender, MouseEventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetCamRotateCW, trkCamHeadSpeed.Value);
        }
        private void btnRorateCW_MouseUp(object sender, MouseEventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetCamRotateCW, 0);
        }

        private void btnRorateCCW_MouseDown(object sender, MouseEventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetCamRotateCCW, trkCamHeadSpeed.Value);
        }
        private void btnRorateCCW_MouseUp(object sender, MouseEventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetCamRotateCCW, 0);
        }

        /// <summary>
        /// Diagonal buttons send a rotate command and then a pan command at the same speed,
        /// cCommandDelay apart; the release handlers likewise send two zero commands with the same
        /// wait between them.
        /// </summary>
        private void btnCamMoveNW_MouseDown(object sender, MouseEventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetCamRotateCW, trkCamHeadSpeed.Value);
            delay(cCommandDelay);
            m_BaseDevice.ExecuteFunction(Functions.SetCamPanLeft, trkCamHeadSpeed.Value);
        }
        private void btnCamMoveNW_MouseUp(object sender, MouseEventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetCamPanLeft, 0);
            delay(cCommandDelay);
            m_BaseDevice.ExecuteFunction(Functions.SetCamRotateCCW, 0);
        }

        private void btnCamMoveNE_MouseDown(object sender, MouseEventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetCamRotateCW, trkCamHeadSpeed.Value);
            delay(cCommandDelay);
            m_BaseDevice.ExecuteFunction(Functions.SetCamPanRight, trkCamHeadSpeed.Value);
        }
        private void btnCamMoveNE_MouseUp(object sender, MouseEventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetCamPanLeft, 0);
            delay(cCommandDelay);
            m_BaseDevice.ExecuteFunction(Functions.SetCamRotateCCW, 0);
        }

        private void btnCamMoveSW_MouseDown(object sender, MouseEventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetCamRotateCCW, trkCamHeadSpeed.Value);
            delay(cCommandDelay);
            m_BaseDevice.ExecuteFunction(Functions.SetCamPanLeft, trkCamHeadSpeed.Value);
        }
        private void btnCamMoveSW_MouseUp(object sender, MouseEventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetCamPanLeft, 0);
            delay(cCommandDelay);
            m_BaseDevice.ExecuteFunction(Functions.SetCamRotateCCW, 0);
        }

        private void btnCamMoveSE_MouseDown(object sender, MouseEventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetCamRotateCCW, trkCamHeadSpeed.Value);
            delay(cCommandDelay);
            m_BaseDevice.ExecuteFunction(Functions.SetCamPanRight, trkCamHeadSpeed.Value);
        }
        private void btnCamMoveSE_MouseUp(object sender, MouseEventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetCamPanLeft, 0);
            delay(cCommandDelay);
            m_BaseDevice.ExecuteFunction(Functions.SetCamRotateCCW, 0);
        }

        /// <summary>
        /// The touch buttons below have both their mouse events and their TouchButton pointer
        /// events wired; each handler sends the same command as its counterpart and, when m_Logging
        /// is set, logs its own name.
        /// </summary>
        private void tbtnPanTiltPlus_MouseDown(object sender, MouseEventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetCamPanRight, trkCamHeadSpeed.Value);
            if (m_Logging)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Information, clsCore.enmClassTypes.DIALOG, CLASS_NAME, "tbtnPanTiltPlus_MouseDown", "");
            }
        }
        private void tbtnPanTiltPlus_MouseUp(object sender, MouseEventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetCamPanRight, 0);
            if (m_Logging)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Information, clsCore.enmClassTypes.DIALOG, CLASS_NAME, "tbtnPanTiltPlus_MouseUp", "");
            }
        }

        private void tbtnPanTiltPlus_OnPointerDown(object sender, EventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetCamPanRight, trkCamHeadSpeed.Value);
            if (m_Logging)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Information, clsCore.enmClassTypes.DIALOG, CLASS_NAME, "tbtnPanTiltPlus_OnPointerDown", "");
            }
        }

        private void tbtnPanTiltPlus_OnPointerUp(object sender, EventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetCamPanRight, 0);
            if (m_Logging)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Information, clsCore.enmClassTypes.DIALOG, CLASS_NAME, "tbtnPanTiltPlus_OnPointerUp", "");
            }
        }

        private void tbtnPanTiltMinus_MouseDown(object sender, MouseEventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetCamPanLeft, trkCamHeadSpeed.Value);
            if (m_Logging)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Information, clsCore.enmClassTypes.DIALOG, CLASS_NAME, "tbtnPanTiltMinus_MouseDown", "");
            }
        }
        private void tbtnPanTiltMinus_MouseUp(object sender, MouseEventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetCamPanLeft, 0);
            if (m_Logging)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Information, clsCore.enmClassTypes.DIALOG, CLASS_NAME, "tbtnPanTiltMinus_MouseUp", "");
            }
        }

        private void tbtnPanTiltMinus_OnPointerDown(object sender, EventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetCamPanLeft, trkCamHeadSpeed.Value);
            if (m_Logging)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Information, clsCore.enmClassTypes.DIALOG, CLASS_NAME, "tbtnPanTiltMinus_OnPointerDown", "");
            }
        }
        private void tbtnPanTiltMinus_OnPointerUp(object sender, EventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetCamPanLeft, 0);
            if (m_Logging)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Information, clsCore.enmClassTypes.DIALOG, CLASS_NAME, "tbtnPanTiltMinus_OnPointerUp", "");
            }
        }

        private void tbtnRorateCW_MouseDown(object sender, MouseEventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetCamRotateCW, trkCamHeadSpeed.Value);
            if (m_Logging)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Information, clsCore.enmClassTypes.DIALOG, CLASS_NAME, "tbtnRotateCW_MouseDown", "");
            }
        }
        private void tbtnRorateCW_MouseUp(object sender, MouseEventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetCamRotateCW, 0);
            if (m_Logging)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Information, clsCore.enmClassTypes.DIALOG, CLASS_NAME, "tbtnRotateCW_MouseUp", "");
            }
        }
        private void tbtnRorateCW_OnPointerDown(object sender, EventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetCamRotateCW, trkCamHeadSpeed.Value);
            if (m_Logging)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Information, clsCore.enmClassTypes.DIALOG, CLASS_NAME, "tbtnRotateCW_OnPointerDown", "");
            }
        }
        private void tbtnRorateCW_OnPointerUp(object sender, EventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetCamRotateCW, 0);
            if (m_Logging)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Information, clsCore.enmClassTypes.DIALOG, CLASS_NAME, "tbtnRotateCW_OnPointerUp", "");
            }
        }

        private void tbtnRorateCCW_MouseDown(object sender, MouseEventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetCamRotateCCW, trkCamHeadSpeed.Value);
            if (m_Logging)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Information, clsCore.enmClassTypes.DIALOG, CLASS_NAME, "tbtnRotateCCW_MouseDown", "");
            }
        }
        private void tbtnRorateCCW_MouseUp(object sender, MouseEventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetCamRotateCCW, 0);
            if (m_Logging)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Information, clsCore.enmClassTypes.DIALOG, CLASS_NAME, "tbtnRotateCCW_MouseUp", "");
            }
        }

        private void tbtnRorateCCW_OnPointerDown(object sender, EventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetCamRotateCCW, trkCamHeadSpeed.Value);
            if (m_Logging)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Information, clsCore.enmClassTypes.DIALOG, CLASS_NAME, "tbtnRotateCCW_OnPointerDown", "");
            }
        }
        private void tbtnRorateCCW_OnPointerUp(object sender, EventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetCamRotateCCW, 0);
            if (m_Logging)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Information, clsCore.enmClassTypes.DIALOG, CLASS_NAME, "tbtnRotateCCW_OnPointerUp", "");
            }
        }

        /// <summary>
        /// Sends the new brightness (0 to 100) on every user scroll step; nothing is sent while
        /// InitControls runs.
        /// </summary>
        private void trkMainLight_Scroll(object sender, EventArgs e)
        {
            if (!m_Initialising) m_BaseDevice.ExecuteFunction(Functions.SetMainLight, trkMainLight.Value);
        }
        /// <summary>
        /// Setting Value in code does not raise Scroll, so the handler is called directly to send
        /// the 0 to the device.
        /// </summary>
        private void btnLightOff_Click(object sender, EventArgs e)
        {
            trkMainLight.Value = 0;
            trkMainLight_Scroll(null, null);
        }


        /// <summary>
        /// Checked mirrors the state polled by the last tick, so a click requests the opposite: 0
        /// when it shows on, 1 when it shows off. The button changes only when a later tick reads
        /// the new state; the three handlers below work the same way.
        /// </summary>
        private void btnTracking_Click(object sender, EventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetTrackingOnOff, btnTracking.Checked ? 0 : 1);
        }
        private void btnLaser_Click(object sender, EventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetLaserOnOff, btnLaser.Checked ? 0 : 1);
        }
        private void btnUPC_Click(object sender, EventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetUPCOnOff, btnUPC.Checked ? 0 : 1);
        }
        private void btnUpDnMode_Click(object sender, EventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetUpDownModeOnOff, btnUpDnMode.Checked ? 0 : 1);
        }


        /// <summary>
        /// One zoom function with the sign as direction: +1 for in, -1 for out. Focus and shutter
        /// below use the same +1 and -1 pattern.
        /// </summary>
        private void btnZoomPlus_Click(object sender, EventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.ZoomPlus, 1);
        }
        private void btnZoomMinus_Click(object sender, EventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.ZoomPlus, -1);
        }


        private void btnFocusPlus_Click(object sender, EventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetFocusPlus, 1);
        }
        private void btnFocusMinus_Click(object sender, EventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetFocusPlus, -1);
        }

        private void btnAutoFocus_Click(object sender, EventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetFocusAuto, 1);
        }
        private void btnSaveFocus_Click(object sender, EventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetSaveAutoFocus, 0);
        }
        private void btnAutomaticAutoFocus_Click(object sender, EventArgs e)
        {
            // The state is flipped locally and sent, not read back from the device; the manual
            // focus buttons are enabled only while it is off.
            m_Autofocus = !m_Autofocus;
            m_BaseDevice.ExecuteFunction(Functions.SetAutoFocusAutomatic, m_Autofocus ? 1 : 0);
            btnFocusMinus.Enabled = !m_Autofocus;
            btnFocusPlus.Enabled = !m_Autofocus;
        }



        private void btnShutterPlus_Click(object sender, EventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetShutterPlus, 1);
        }
        private void btnShutterMinus_Click(object sender, EventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetShutterPlus, -1);
        }
        private void btnShutterDefault_Click(object sender, EventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.SetShutterDefault, 0);
        }

        /// <summary>
        /// Runs every 300 ms once Load has enabled the timer. It reads each value with its validity
        /// flag, shows "n.a." for invalid ones, and collects in refresh whether the pan mode or a
        /// position changed, so the drawing is repainted only then.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            bool isValid;

            double r;
            int result;
            bool refresh = false;
            r = m_BaseDevice.GetValue(Values.CamHeadPanMode, out isValid);
            // Mode 0 is pan and 1 is up/down; any other value is shown as the raw number and
            // leaves m_IsPanMode as it was. A change in either direction sets refresh so the
            // symbol appears or disappears.
            switch ((int)r)
            {
                case 0:
                    lblPanTiltMode.Text = "pan";
                    if (!m_IsPanMode) { m_IsPanMode = true; refresh = true; }
                    break;
                case 1:
                    lblPanTiltMode.Text = "up/down";
                    if (m_IsPanMode) { m_IsPanMode = false; refresh = true; }
                    break;
                default:
                    lblPanTiltMode.Text = r.ToString();
                    break;
            }
            // Any non-zero mode, including unknown ones, shows the up/down button as checked.
            btnUpDnMode.Checked = !(r == 0);

            r = m_BaseDevice.GetValue(Values.StateUPCToRelease, out isValid);
            lblUPCMode.Text = isValid ? r.ToString() : "n.a.";
            btnUPC.Checked = !(r == 0);

            r = m_BaseDevice.GetValue(Values.CamHeadLaserStateOnOff, out isValid);
            lblLaserOnOff.Text = isValid ? r.ToString() : "n.a.";
            btnLaser.Checked = !(r == 0);

            r = m_BaseDevice.GetValue(Values.CamHeadLaserStateTrackingOnOff, out isValid);
            lblTrackingOnOff.Text = isValid ? r.ToString() : "n.a.";
            btnTracking.Checked = !(r == 0);

            // The battery state stays in result because the power supply text further down reads
            // its bits. Example: 0x102 (258) shows "100000010", makes the low battery label
            // visible because bit 0x100 is set, and selects Batt.1 because bit 0x02 is set.
            result = (int)m_BaseDevice.GetValue(Values.StateCamBattery, out isValid);
            lblBatteryState.Text = isValid ? Convert.ToString(result, 2) : "n.a.";
            // The low battery label is left as it was when the reading is invalid.
            if (isValid) { lblLowBattery.Visible = ((result & 0x100) != 0); }

            r = m_BaseDevice.GetValue(Values.MainDistance, out isValid);
            lblDistance.Text = isValid ? r.ToString("0.000") + m_sUnitDistance : "n.a.";

            r = m_BaseDevice.GetValue(Values.CamHeadPanDegree, out isValid);
            lblPan.Text = isValid ? r.ToString("0.000") : "n.a.";
            // Only a valid reading that differs from the stored one updates it and asks for a
            // repaint; an invalid reading keeps the old position for the drawing.
            if ((m_LastPanPos != r) & isValid) { refresh = true; m_LastPanPos = r; }

            r = m_BaseDevice.GetValue(Values.RotationDegree, out isValid);
            lblRotation.Text = isValid ? r.ToString("0.000") : "n.a.";
            if ((m_LastRotatePos != r) & isValid) { refresh = true; m_LastRotatePos = r; }

            r = m_BaseDevice.GetValue(Values.Pressure, out isValid);
            lblPressure.Text = isValid ? r.ToString("0.00") + m_sUnitPressure : "n.a.";

            r = m_BaseDevice.GetValue(Values.Voltage1, out isValid);
            lblVoltage1.Text = isValid ? r.ToString("0.00") : "n.a.";

            r = m_BaseDevice.GetValue(Values.Voltage2, out isValid);
            lblVoltage2.Text = isValid ? r.ToString("0.00") : "n.a.";

            // Bit 0x02 of the battery state chooses which voltage the power supply line shows; the
            // text reuses the already formatted voltage label, including "n.a." when that value
            // was invalid.
            if ((result & 0x02) > 0)
            {
                lblPowerSupply.Text = lblVoltage1.Text + m_sUnitVoltage + ", Batt.1";
            }
            else
            {
                lblPowerSupply.Text = lblVoltage2.Text + "V, Batt.2";
            }

            r = m_BaseDevice.GetValue(Values.MainLightBrightness, out isValid);
            lblLight.Text = isValid ? r.ToString() : "n.a.";

            // Repainting only on change keeps the picture from being redrawn every 300 ms.
            if (refresh)
            {
                picViewGraphics.Invalidate();
            }

            // An invalid autofocus step is shown as "-1" rather than "n.a.".
            result = (int)m_BaseDevice.GetValue(Values.FocusAutoStep, out isValid);
            if (!isValid)
            {
                lblStAutoFocus.Text = "-1";
            }
            else
            {
                lblStAutoFocus.Text = result.ToString();
            }

            // Speed and joystick fields exist only on Device_IbakControlPanel; for any other
            // device these service labels keep their last text.
            Device_IbakControlPanel dev = m_BaseDevice as Device_IbakControlPanel;
            if (dev != null)
            {
                lblPanSpeed.Text = dev.m_JoyPanTiltSpeed.ToString();
                lblRotateSpeed.Text = dev.m_JoyRotateSpeed.ToString();
                lblJoyX.Text = dev.m_jvalX.ToString();
                lblJoyY.Text = dev.m_jvalY.ToString();
                lblJoyZ.Text = dev.m_jvalZ.ToString();
                lblJoyR.Text = dev.m_jvalR.ToString();
                lblJoyU.Text = dev.m_jvalU.ToString();
                lblJoyV.Text = dev.m_jvalV.ToString();
            }

        }

        /// <summary>
        /// Turns the stored positions into the three angles of the direction symbol. Example: pan
        /// 30 with direction -1 and offset 0 gives lastPan -30; rotation 10 with direction 1 and
        /// offset 90 gives Rot 100; lastPan is negative, so lastRotation = 180 + 100 = 280, plus 90
        /// gives 370.
        /// </summary>
        private void picViewGraphics_Paint(object sender, PaintEventArgs e)
        {
            double lastPan = m_LastPanPos * m_PanTiltDirection + m_PanTiltOffset;

            double lastRotation, degree180, Rot;

            Rot = m_LastRotatePos * m_RotateDirection + m_RotateOffset;

            // A negative pan adds a half turn to the path angle, so the symbol points the other
            // way once the head has panned past zero.
            if (lastPan >= 0) lastRotation = Rot; else lastRotation = 180 + Rot;
            lastRotation += 90;

            degree180 = Rot;

            Graphics objgraph = e.Graphics;
            // Remove and the three SetValue calls run on every paint; Draw runs only in pan mode,
            // so in up/down mode nothing new is drawn.
            m_ViewGraphics.Remove(objgraph);
            m_ViewGraphics.SetValue(objgraph, GDIViewDirection.Arguments.DegreesPathMotorView, (float)(lastRotation));
            m_ViewGraphics.SetValue(objgraph, GDIViewDirection.Arguments.DegreesRotation, (float)(degree180));
            m_ViewGraphics.SetValue(objgraph, GDIViewDirection.Arguments.DegreesTravelMotorView, (float)(lastPan));

            if (m_IsPanMode)
            {
                m_ViewGraphics.Draw(objgraph);
            }
        }


        private void picViewGraphics_Paint_org(object sender, PaintEventArgs e)
        {
            double lastRotation;

            if (m_LastPanPos >= 0) lastRotation = m_LastRotatePos; else lastRotation = 180 + m_LastRotatePos;
            double degreeEndPoint = m_LastRotatePos + 90;
            double degree180 = -m_LastPanPos;

            Graphics objgraph = e.Graphics;
            m_ViewGraphics.Remove(objgraph);
            m_ViewGraphics.SetValue(objgraph, GDIViewDirection.Arguments.DegreesPathMotorView, (float)(lastRotation));
            m_ViewGraphics.SetValue(objgraph, GDIViewDirection.Arguments.DegreesRotation, (float)(degreeEndPoint));
            m_ViewGraphics.SetValue(objgraph, GDIViewDirection.Arguments.DegreesTravelMotorView, (float)(degree180));
            m_ViewGraphics.Draw(objgraph);
        }

        #endregion

        /// <summary>
        /// Runs once from Load before the timer starts and reads everything from the device that
        /// the tick and the painter need; m_Initialising is true for the whole run.
        /// </summary>
        private void InitControls()
        {
            m_Initialising = true;

            // Unless Shift and Ctrl are both held while the form loads, the client width is cut to
            // the left edge of grpValues_Service (520), which hides the service group and the
            // form-level buttons at x 608 and beyond, and the diagonal buttons are hidden as well.
            if ((ModifierKeys & (Keys.Shift | Keys.Control)) != (Keys.Shift | Keys.Control))
            {
                ClientSize = new Size(grpValues_Service.Left, ClientSize.Height);

                btnCamMoveNE.Visible = false;
                btnCamMoveNW.Visible = false;
                btnCamMoveSE.Visible = false;
                btnCamMoveSW.Visible = false;
            }

            // Each unit string gets a leading space so the tick can append it straight to a
            // formatted number.
            m_sUnitDistance = " " + Utils.MeasuringUnitToStr(m_BaseDevice.GetValueUnit(Values.MainDistance));
            m_sUnitPressure = " " + Utils.MeasuringUnitToStr(m_BaseDevice.GetValueUnit(Values.Pressure));
            m_sUnitVoltage = " " + Utils.MeasuringUnitToStr(m_BaseDevice.GetValueUnit(Values.Voltage1));

            // initiale Autofokussierung anzeigen
            bool b;
            // A valid autofocus step above 0 starts the dialog with automatic autofocus on and the
            // manual focus buttons disabled; any other result leaves m_Autofocus false.
            int i = (int)m_BaseDevice.GetValue(Values.FocusAutoStep, out b);
            if (b && (i > 0))
            {
                m_Autofocus = true;
                btnFocusMinus.Enabled = !m_Autofocus;
                btnFocusPlus.Enabled = !m_Autofocus;
            }

            // initiale Lichtintensität anzeigen
            i = (int)m_BaseDevice.GetValue(Values.MainLightBrightness, out b);
            // The reading must lie in the trackbar's 0 to 100 range, since TrackBar.Value throws
            // ArgumentOutOfRangeException for values outside Minimum and Maximum.
            if (b)
            {
                trkMainLight.Value = i;
            }

            // Only the sign of the feature matters: 0 or more gives +1, a negative value gives -1.
            // The offsets are used as returned.
            m_PanTiltDirection = m_BaseDevice.QueryFeature(Functions.CamPanDirection, 0) >= 0 ? 1 : -1;
            m_RotateDirection = m_BaseDevice.QueryFeature(Functions.CamRotateDirection, 0) >= 0 ? 1 : -1;
            m_PanTiltOffset = m_BaseDevice.QueryFeature(Functions.CamPanOffset, 0);
            m_RotateOffset = m_BaseDevice.QueryFeature(Functions.CamRotateOffset, 0);

            // Both centre coordinates come from the width, with integer division before the cast:
            // 112 / 2 = 56, so the centre is (56, 56).
            m_ViewGraphics = new GDIViewDirection((float)(picViewGraphics.Width / 2), (float)(picViewGraphics.Width / 2), Color.Blue, picViewGraphics.BackColor, picViewGraphics.BackColor);
            // A temporary Graphics is needed only for the BorderWidth setting and is disposed at
            // the end of this block; painting later uses the one passed to Paint. Size becomes
            // (int)(112 * 0.8) = 89 with the designer width.
            Graphics objGraph = picViewGraphics.CreateGraphics();
            m_ViewGraphics.SetValue(objGraph, GDIViewDirection.Arguments.BorderWidth, 1);
            m_ViewGraphics.SymbolType = GDIViewDirection.SymbolTypes.Arrow;
            m_ViewGraphics.ZeroRange = 4;
            m_ViewGraphics.Size = (int)(picViewGraphics.ClientSize.Width * 0.8);
            m_ViewGraphics.FontSize = 8;
            objGraph.Dispose();


            // Feature checks exist only on Device_IbakControlPanel; each missing feature is logged
            // and its buttons disabled, while any other device leaves every button enabled.
            Device_IbakControlPanel dev = m_BaseDevice as Device_IbakControlPanel;
            if (dev != null)
            {
                if (!dev.GetFeature(Device_IbakControlPanel.enmIbakfeatures.TrackingTransmitterAvailable))
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Information, clsCore.enmClassTypes.DIALOG, CLASS_NAME, "InitControls", "TrackingTransmitter not available");
                    btnTracking.Enabled = false;
                }

                if (!dev.GetFeature(Device_IbakControlPanel.enmIbakfeatures.ZoomAvailable))
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Information, clsCore.enmClassTypes.DIALOG, CLASS_NAME, "InitControls", "Zoom not available");
                    btnZoomPlus.Enabled = false;
                    btnZoomMinus.Enabled = false;
                }

                if (!dev.GetFeature(Device_IbakControlPanel.enmIbakfeatures.AutofocusAutomaticAvailable))
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Information, clsCore.enmClassTypes.DIALOG, CLASS_NAME, "InitControls", "AutofocusAutomatic not available");
                    btnAutomaticAutoFocus.Enabled = false;
                }
                if (!dev.GetFeature(Device_IbakControlPanel.enmIbakfeatures.AutofocusAvailable))
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Information, clsCore.enmClassTypes.DIALOG, CLASS_NAME, "InitControls", "Autofocus not available");
                    btnAutoFocus.Enabled = false;
                }
                if (!dev.GetFeature(Device_IbakControlPanel.enmIbakfeatures.SaveAutofocusAvailable))
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Information, clsCore.enmClassTypes.DIALOG, CLASS_NAME, "InitControls", "SaveAutofocus not available");
                    btnSaveFocus.Enabled = false;
                }
            }

            // Icon images replace the Wingdings glyph texts the designer set; the text is cleared
            // so only the image shows.
            btnRorateCW.Text = "";
            btnRorateCW.Image = TORLATIX.MiraRio.Properties.Resources.icon_85_rotate_cw;
            btnRorateCCW.Text = "";
            btnRorateCCW.Image = TORLATIX.MiraRio.Properties.Resources.icon_85_rotate_ccw;
            btnPanTiltMinus.Text = "";
            btnPanTiltMinus.Image = TORLATIX.MiraRio.Properties.Resources.icon_295_Left;
            btnPanTiltPlus.Text = "";
            btnPanTiltPlus.Image = TORLATIX.MiraRio.Properties.Resources.icon_296_Right;
            btnHome.Text = "";
            btnHome.Image = TORLATIX.MiraRio.Properties.Resources.icon_297_Camera_Home_Position;
            btnRotate360.Text = "";
            btnRotate360.Image = TORLATIX.MiraRio.Properties.Resources.icon_298_360_Degree_Rotation;
            btnStop.Text = "";
            btnStop.Image = TORLATIX.MiraRio.Properties.Resources.Icon_stop;

            // Touch-Buttons
            tbtnRorateCW.Text = "";
            tbtnRorateCW.Image = TORLATIX.MiraRio.Properties.Resources.icon_85_rotate_cw;
            tbtnRorateCCW.Text = "";
            tbtnRorateCCW.Image = TORLATIX.MiraRio.Properties.Resources.icon_85_rotate_ccw;
            tbtnPanTiltMinus.Text = "";
            tbtnPanTiltMinus.Image = TORLATIX.MiraRio.Properties.Resources.icon_295_Left;
            tbtnPanTiltPlus.Text = "";
            tbtnPanTiltPlus.Image = TORLATIX.MiraRio.Properties.Resources.icon_296_Right;


            // Button and label captions come from PanelTranslations, replacing the designer texts;
            // both camera groups get the same camera caption.
            btnZoomPlus.Text = PanelTranslations.PanelFunctionName(IntPanelFunctions.FuZoomPlus);
            btnZoomMinus.Text = PanelTranslations.PanelFunctionName(IntPanelFunctions.FuZoomMinus);
            btnFocusPlus.Text = PanelTranslations.PanelFunctionName(IntPanelFunctions.FuFocusPlus);
            btnFocusMinus.Text = PanelTranslations.PanelFunctionName(IntPanelFunctions.FuFocusMinus);
            btnAutoFocus.Text = PanelTranslations.PanelFunctionName(IntPanelFunctions.FuFocusAuto);
            btnAutomaticAutoFocus.Text = PanelTranslations.PanelFunctionName(IntPanelFunctions.FuFocusAutoAutomatic);
            btnSaveFocus.Text = PanelTranslations.PanelFunctionName(IntPanelFunctions.FuFocusSave);
            btnShutterPlus.Text = PanelTranslations.PanelFunctionName(IntPanelFunctions.FuShutterPlus);
            btnShutterMinus.Text = PanelTranslations.PanelFunctionName(IntPanelFunctions.FuShutterMinus);
            btnShutterDefault.Text = PanelTranslations.PanelFunctionName(IntPanelFunctions.FuShutterDefault);
            btnTracking.Text = PanelTranslations.PanelFunctionName(IntPanelFunctions.FuTrackingOnOff);
            btnLaser.Text = PanelTranslations.PanelFunctionName(IntPanelFunctions.FuLaserOnOff);
            btnUPC.Text = PanelTranslations.PanelFunctionName(IntPanelFunctions.FuUPCOnOff);
            btnUpDnMode.Text = PanelTranslations.PanelFunctionName(IntPanelFunctions.FuUpDownModeOnOff);

            lblTxtDistance.Text = PanelTranslations.PanelFunctionName(IntPanelFunctions.ValMainDistance);
            lblTxtPressure.Text = PanelTranslations.PanelFunctionName(IntPanelFunctions.ValPressure);
            lblTxtPowerSupply.Text = PanelTranslations.PanelFunctionName(IntPanelFunctions.ValVoltage);

            lblCameraHeadSpeed.Text = PanelTranslations.CommonTextName(CommonTexts.txtCameraSpeed);
            lblMainLight.Text = PanelTranslations.CommonTextName(CommonTexts.txtIllumination);
            btnLightOff.Text = PanelTranslations.CommonTextName(CommonTexts.txtOff);
            lblLowBattery.Text = PanelTranslations.CommonTextName(CommonTexts.txtLowBattery);
            grpCameraHead.Text = PanelTranslations.CommonTextName(CommonTexts.txtCamera);
            grpCamera.Text = PanelTranslations.CommonTextName(CommonTexts.txtCamera);
            grpValues.Text = PanelTranslations.CommonTextName(CommonTexts.txtValues);
            grpOtherFunctions.Text = PanelTranslations.CommonTextName(CommonTexts.txtFunctions);

            // Plain buttons get their tooltips from the shared m_ToolTips directly, while the
            // panel buttons receive m_ToolTips through their own SetToolTip.
            m_ToolTips.SetToolTip(btnZoomPlus, PanelTranslations.PanelFunctionTip(IntPanelFunctions.FuZoomPlus));
            m_ToolTips.SetToolTip(btnZoomMinus, PanelTranslations.PanelFunctionTip(IntPanelFunctions.FuZoomMinus));
            m_ToolTips.SetToolTip(btnFocusPlus, PanelTranslations.PanelFunctionTip(IntPanelFunctions.FuFocusPlus));
            m_ToolTips.SetToolTip(btnFocusMinus, PanelTranslations.PanelFunctionTip(IntPanelFunctions.FuFocusMinus));
            m_ToolTips.SetToolTip(btnAutoFocus, PanelTranslations.PanelFunctionTip(IntPanelFunctions.FuFocusAuto));
            m_ToolTips.SetToolTip(btnAutomaticAutoFocus, PanelTranslations.PanelFunctionTip(IntPanelFunctions.FuFocusAutoAutomatic));
            m_ToolTips.SetToolTip(btnSaveFocus, PanelTranslations.PanelFunctionTip(IntPanelFunctions.FuFocusSave));
            m_ToolTips.SetToolTip(btnShutterPlus, PanelTranslations.PanelFunctionTip(IntPanelFunctions.FuShutterPlus));
            m_ToolTips.SetToolTip(btnShutterMinus, PanelTranslations.PanelFunctionTip(IntPanelFunctions.FuShutterMinus));
            m_ToolTips.SetToolTip(btnShutterDefault, PanelTranslations.PanelFunctionTip(IntPanelFunctions.FuShutterDefault));
            btnTracking.SetToolTip(m_ToolTips, PanelTranslations.PanelFunctionTip(IntPanelFunctions.FuTrackingOnOff));
            btnLaser.SetToolTip(m_ToolTips, PanelTranslations.PanelFunctionTip(IntPanelFunctions.FuLaserOnOff));
            btnUPC.SetToolTip(m_ToolTips, PanelTranslations.PanelFunctionTip(IntPanelFunctions.FuUPCOnOff));
            btnUpDnMode.SetToolTip(m_ToolTips, PanelTranslations.PanelFunctionTip(IntPanelFunctions.FuUpDownModeOnOff));

            m_Initialising = false;
        }


        /// <summary>
        /// This spins on the UI thread until ValvaRiaCOMM.msTimer has advanced by ms. The form
        /// handles no input and no painting until the wait ends.
        /// </summary>
        private void delay(int ms)
        {
            // The target time is fixed once before the loop, so the wait counts from the moment
            // delay is called.
            int n = ValvaRiaCOMM.msTimer + ms;
            do
            {
            } while (ValvaRiaCOMM.msTimer < n);
        }
    }
}
