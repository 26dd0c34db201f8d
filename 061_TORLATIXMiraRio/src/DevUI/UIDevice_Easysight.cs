/*
 * Turns each control on the form into one m_BaseDevice.ExecuteFunction call, made up of a function
 * code and up to three integer arguments. Hold-to-move buttons send a nonzero value on MouseDown
 * and repeat the same function with zero on MouseUp. On/off button pairs change colour only when
 * the call returns rcOk, so the highlight shows the last command the device accepted. A 200 ms
 * timer copies panel data into the "USB panel" labels, but only when the device is a
 * Device_Easysight_robot. "Stop all" runs a fixed chain of the individual off and stop handlers,
 * and it is triggered by its button, by the Space key and by closing the form.
 */
using TORLATIX.Core;
using System;
using System.Drawing;
using System.Windows.Forms;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio.DevUI
{
    internal partial class UIDevice_Easysight : Form
    {

        #region Constants and Definitions

        /// <summary>
        /// Passed to clsLogging as the class identifier when "Stop all" writes its log message.
        /// </summary>
        private const String CLASS_NAME = "UIDevice_Easysight";
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.ValvaRia;

        /// <summary>
        /// The device that receives every command. It is set once in the constructor, and every
        /// handler dereferences it, so the form must be given a non-null device.
        /// </summary>
        private DeviceBase m_BaseDevice;

        //--- The msg type constants
        private const clsLogging.enmMsgTypes MSG_INFO = clsLogging.enmMsgTypes.Info;
        private const clsLogging.enmMsgTypes MSG_WARN = clsLogging.enmMsgTypes.Warn;
        private const clsLogging.enmMsgTypes MSG_ERR = clsLogging.enmMsgTypes.Error;

        //--- Button highlight colors
        private Color cActiveColor = Color.Green;
        /// <summary>
        /// Resets a button to the default control colour. cActiveColor (green) marks the option
        /// that was accepted last.
        /// </summary>
        private Color cInActiveColor = SystemColors.Control;

        #endregion

        #region Init and Loading the form

        
        /// <summary>
        /// Builds the controls and stores the device. No command is sent until the user acts or
        /// Load starts the timer.
        /// </summary>
        public UIDevice_Easysight(DeviceBase dev)
        {
            InitializeComponent();
            m_BaseDevice = dev;
        }

        /*****************************************************************************
        *
        *   Initialising the screen and controls
        *
        ******************************************************************************/

        private void UIDevice_Easysight_Load(object sender, EventArgs e)
        {
            InitControls();
            // Refreshes the panel-data labels about five times a second. The timer starts only
            // after InitControls has replaced the button glyphs.
            timer1.Interval = 200;
            timer1.Enabled = true;
        }

        private void UIDevice_Easysight_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Sends the full stop-and-off sequence before the form closes. A null sender is fine
            // here because btnStopAll_Click never reads its arguments.
            btnStopAll_Click(null, null);
        }

        private void UIDevice_Easysight_KeyPress(object sender, KeyPressEventArgs e)
        {
            //--- SPACE pressed?
            if (e.KeyChar == 32)
            {
                // The designer sets KeyPreview, so the form receives Space (char 32) even when a
                // child control has focus. Space therefore works as an emergency stop from
                // anywhere on the form.
                btnStopAll_Click(null, null);

                // Marks the key as consumed so it is not passed on as a character to the focused
                // control.
                e.Handled = true;
            }
        }
        #endregion

        #region Button callbacks 

        // HOME
        private void btnHome_Click(object sender, EventArgs e)
        {
            // Sends the go-home function with all arguments set to zero.
            m_BaseDevice.ExecuteFunction(Functions.Custom_GoHome, 0, 0, 0, null);
        }

        // UP
        private void tbtnTiltUp_MouseDown(object sender, MouseEventArgs e)
        {
            // MouseDown starts a tilt at value 100, and the matching MouseUp sends the same
            // function with 0. The press and release handlers must stay paired, or the motion is
            // never stopped.
            m_BaseDevice.ExecuteFunction(Functions.Custom_DrehkopfKippenVorwaerts, 100, 0, 0, null);
        }

        //STOP
        private void tbtnTiltUp_MouseUp(object sender, MouseEventArgs e)
        {
            // Stops the tilt by sending 0 to the same function that was started on press.
            m_BaseDevice.ExecuteFunction(Functions.Custom_DrehkopfKippenVorwaerts, 0, 0, 0, null);
        }

        private void tbtnTiltDn_MouseDown(object sender, MouseEventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.Custom_DrehkopfKippenRueckwaerts, 100, 0, 0, null);
        }

        private void tbtnTiltDn_MouseUp(object sender, MouseEventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.Custom_DrehkopfKippenRueckwaerts, 0, 0, 0, null);
        }

        private void tbtnRotateCW_MouseDown(object sender, MouseEventArgs e)
        {
            // Rotation follows the same press/release pattern, using a separate function for each
            // direction and the values 100 and 0.
            m_BaseDevice.ExecuteFunction(Functions.Custom_DrehkopfDrehenVorwaerts, 100, 0, 0, null);
        }

        private void tbtnRotateCW_MouseUp(object sender, MouseEventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.Custom_DrehkopfDrehenVorwaerts, 0, 0, 0, null);
        }

        private void tbtnRotateCCW_MouseDown(object sender, MouseEventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.Custom_DrehkopfDrehenRueckwaerts, 100, 0, 0, null);
        }

        private void tbtnRotateCCW_MouseUp(object sender, MouseEventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.Custom_DrehkopfDrehenRueckwaerts, 0, 0, 0, null);
        }

        private void trkMainLight_Scroll(object sender, EventArgs e)
        {
            // Sends the track bar value, 0 to 100 (designer Maximum is 100), as the dimming level.
            // Scroll fires only on user movement, not when Value is set in code.
            m_BaseDevice.ExecuteFunction(Functions.Custom_HauptleuchteDimmen, trkMainLight.Value, 0, 0, null);
        }

        private void trkAuxLight_Scroll(object sender, EventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.Custom_HilfsleuchteDimmen, trkAuxLight.Value, 0, 0, null);
        }

        // OFF
        private void btnLightOff_Click(object sender, EventArgs e)
        {
            trkMainLight.Value = 0;
            // Setting Value in code does not raise Scroll, so the handler is called directly to
            // send level 0 to the device.
            trkMainLight_Scroll(null, null);
        }

        // MAX
        private void btnLightMax_Click(object sender, EventArgs e)
        {
            trkMainLight.Value = (int)trkMainLight.Maximum;
            // Sends 100, the designer maximum, by the same direct call.
            trkMainLight_Scroll(null, null);
        }

        private void btnLightFront_Click(object sender, EventArgs e)
        {
            // Front sends (0, 1) and rear sends (1, 1) to the same function. Only the first
            // argument tells the two apart, and the pair's colours swap only on rcOk.
            if (m_BaseDevice.ExecuteFunction(Functions.Custom_SteigrohrManuellSchwenken, 0, 1, 0, null) == ReturnCodes.rcOk)
            {
                btnLightFront.BackColor = cActiveColor;
                btnLightRear.BackColor = cInActiveColor;
            }
        }
        
        private void btnLightRear_Click(object sender, EventArgs e)
        {
            if (m_BaseDevice.ExecuteFunction(Functions.Custom_SteigrohrManuellSchwenken, 1, 1, 0, null) == ReturnCodes.rcOk)
            {
                btnLightRear.BackColor = cActiveColor;
                btnLightFront.BackColor = cInActiveColor;
            }
        }

        // OFF
        private void btnAuxLightOff_Click(object sender, EventArgs e)
        {
            trkAuxLight.Value = 0;
            // Same pattern as the main light: move the slider to 0, then send it by calling the
            // Scroll handler.
            trkAuxLight_Scroll(null, null);
        }

        // MAX
        private void btnAuxLightMax_Click(object sender, EventArgs e)
        {
            trkAuxLight.Value = (int)trkAuxLight.Maximum;
            trkAuxLight_Scroll(null, null);
        }

        private void tbtnElevatorUp_MouseDown(object sender, MouseEventArgs e)
        {
            // The first argument is the direction (0 for the up button, 1 for down), and the
            // second is 100 while pressed. On release the direction is kept and the second
            // argument drops to 0.
            m_BaseDevice.ExecuteFunction(Functions.Custom_SteigrohrRichtungSetzen, 0, 100, 0, null);
        }
        private void tbtnElevatorUp_MouseUp(object sender, MouseEventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.Custom_SteigrohrRichtungSetzen, 0, 0, 0, null);
        }

        private void tbtnElevatorDn_MouseDown(object sender, MouseEventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.Custom_SteigrohrRichtungSetzen, 1, 100, 0, null);
        }
        private void tbtnElevatorDn_MouseUp(object sender, MouseEventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.Custom_SteigrohrRichtungSetzen, 1, 0, 0, null);
        }

        private void tbtnZoomIn_MouseDown(object sender, MouseEventArgs e)
        {
            // The sign of the first argument picks the lens direction: +1 for in, -1 for out, and
            // 0 on release stops it.
            m_BaseDevice.ExecuteFunction(Functions.Custom_ObjektivmotorMoved, 1, 0, 0, null);
        }
        private void tbtnZoomIn_MouseUp(object sender, MouseEventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.Custom_ObjektivmotorMoved, 0, 0, 0, null);
        }

        private void tbtnZoomOut_MouseDown(object sender, MouseEventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.Custom_ObjektivmotorMoved, -1, 0, 0, null);
        }
        private void tbtnZoomOut_MouseUp(object sender, MouseEventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.Custom_ObjektivmotorMoved, 0, 0, 0, null);
        }

        private void tbtnFocusNear_MouseDown(object sender, MouseEventArgs e)
        {
            // Focus uses signs the other way from zoom's button order: near sends -1, far sends
            // +1, and release sends 0.
            m_BaseDevice.ExecuteFunction(Functions.Custom_FokusmotorMoved, -1, 0, 0, null);
        }
        private void tbtnFocusNear_MouseUp(object sender, MouseEventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.Custom_FokusmotorMoved, 0, 0, 0, null);
        }

        private void tbtnFocusFar_MouseDown(object sender, MouseEventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.Custom_FokusmotorMoved, 1, 0, 0, null);
        }

        private void tbtnFocusFar_MouseUp(object sender, MouseEventArgs e)
        {
            m_BaseDevice.ExecuteFunction(Functions.Custom_FokusmotorMoved, 0, 0, 0, null);
        }

        private void btnLaserOn_Click(object sender, EventArgs e)
        {
            // The laser function takes 1 for on and 0 for off. The wiper and heater pairs below
            // follow the same pattern, each with its own function code.
            if (m_BaseDevice.ExecuteFunction(Functions.Custom_LaserLichtschnittEin, 1, 0, 0, null) == ReturnCodes.rcOk)
            {
                btnLaserOn.BackColor = cActiveColor;
                btnLaserOff.BackColor = cInActiveColor;
            }
        }

        private void btnLaserOff_Click(object sender, EventArgs e)
        {
            if (m_BaseDevice.ExecuteFunction(Functions.Custom_LaserLichtschnittEin, 0, 0, 0, null) == ReturnCodes.rcOk)
            {
                btnLaserOff.BackColor = cActiveColor;
                btnLaserOn.BackColor = cInActiveColor;
            }
        }

        
        private void btnWiperOn_Click(object sender, EventArgs e)
        {
            if (m_BaseDevice.ExecuteFunction(Functions.Custom_WasserWischer, 1, 0, 0, null) == ReturnCodes.rcOk)
            {
                btnWiperOn.BackColor = cActiveColor;
                btnWiperOff.BackColor = cInActiveColor;
            }
        }

        private void btnWiperOff_Click(object sender, EventArgs e)
        {
            if (m_BaseDevice.ExecuteFunction(Functions.Custom_WasserWischer, 0, 0, 0, null) == ReturnCodes.rcOk)
            {
                btnWiperOff.BackColor = cActiveColor;
                btnWiperOn.BackColor = cInActiveColor;
            }
        }

        private void btnHeaterOn_Click(object sender, EventArgs e)
        {
            if (m_BaseDevice.ExecuteFunction(Functions.Custom_Fog_Heating, 1, 0, 0, null) == ReturnCodes.rcOk)
            {
                btnHeaterOn.BackColor = cActiveColor;
                btnHeaterOff.BackColor = cInActiveColor;
            }
        }

        private void btnHeaterOff_Click(object sender, EventArgs e)
        {
            if (m_BaseDevice.ExecuteFunction(Functions.Custom_Fog_Heating, 0, 0, 0, null) == ReturnCodes.rcOk)
            {
                btnHeaterOff.BackColor = cActiveColor;
                btnHeaterOn.BackColor = cInActiveColor;
            }
        }

        private void btnReelFwd_Click(object sender, EventArgs e)
        {
            // The reel function takes 1 for forward, 2 for back and 0 for stop. Both stop buttons
            // send the same 0 and differ only in which button gets highlighted.
            if (m_BaseDevice.ExecuteFunction(Functions.Custom_ReelMoved, 1, 0, 0, null) == ReturnCodes.rcOk)
            {
                // When the sender is a button, it becomes the only green button in the reel group.
                HighlightReelMoveBtn(sender as Control);
            }
        }
        private void btnReelFwdStop_Click(object sender, EventArgs e)
        {
            if (m_BaseDevice.ExecuteFunction(Functions.Custom_ReelMoved, 0, 0, 0, null) == ReturnCodes.rcOk)
            {
                HighlightReelMoveBtn(sender as Control);
            }
        }
        private void btnReelBack_Click(object sender, EventArgs e)
        {
            if (m_BaseDevice.ExecuteFunction(Functions.Custom_ReelMoved, 2, 0, 0, null) == ReturnCodes.rcOk)
            {
                HighlightReelMoveBtn(sender as Control);
            }
        }
        private void btnReelBackStop_Click(object sender, EventArgs e)
        {
            if (m_BaseDevice.ExecuteFunction(Functions.Custom_ReelMoved, 0, 0, 0, null) == ReturnCodes.rcOk)
            {
                HighlightReelMoveBtn(sender as Control);
            }
        }
        private void trkReelSpeed_Scroll(object sender, EventArgs e)
        {
            // Speed is a separate command from direction, sent as the slider value from 0 to 100.
            m_BaseDevice.ExecuteFunction(Functions.Custom_ReelSpeedChanged, trkReelSpeed.Value, 0, 0, null);
        }

        /// <summary>
        /// Clears all four reel buttons, then marks the sender. For example, clicking "fwd" leaves
        /// only btnReelFwd green. A null sender returns early and leaves the colours unchanged.
        /// </summary>
        private void HighlightReelMoveBtn(Control sender)
        {
            if (sender == null)
            {
                return;
            }

            btnReelFwd.BackColor = cInActiveColor;
            btnReelFwdStop.BackColor = cInActiveColor;
            btnReelBack.BackColor = cInActiveColor;
            btnReelBackStop.BackColor = cInActiveColor;
            sender.BackColor = cActiveColor;
        }

        private void btnCrawlerFwd_Click(object sender, EventArgs e)
        {
            // Forward and back use the crawler move function with 1 and 2. Left and right use a
            // different function (SkidSteering) with 1 and 2, and stop sends the move function 0.
            if (m_BaseDevice.ExecuteFunction(Functions.Custom_CrawlerMoved, 1, 0, 0, null) == ReturnCodes.rcOk)
            {
                HighlightCrawlerMoveBtn(sender as Control);
            }
        }
        private void btnCrawlerBack_Click(object sender, EventArgs e)
        {
            if (m_BaseDevice.ExecuteFunction(Functions.Custom_CrawlerMoved, 2, 0, 0, null) == ReturnCodes.rcOk)
            {
                HighlightCrawlerMoveBtn(sender as Control);
            }
        }
        private void btnCrawlerLeft_Click(object sender, EventArgs e)
        {
            if (m_BaseDevice.ExecuteFunction(Functions.Custom_SkidSteering, 1, 0, 0, null) == ReturnCodes.rcOk)
            {
                HighlightCrawlerMoveBtn(sender as Control);
            }
        }
        private void btnCrawlerRight_Click(object sender, EventArgs e)
        {
            if (m_BaseDevice.ExecuteFunction(Functions.Custom_SkidSteering, 2, 0, 0, null) == ReturnCodes.rcOk)
            {
                HighlightCrawlerMoveBtn(sender as Control);
            }
        }
        private void btnCrawlerStop_Click(object sender, EventArgs e)
        {
            if (m_BaseDevice.ExecuteFunction(Functions.Custom_CrawlerMoved, 0, 0, 0, null) == ReturnCodes.rcOk)
            {
                HighlightCrawlerMoveBtn(sender as Control);
            }
        }
        /// <summary>
        /// Treats all five crawler buttons as one group, so a turn and a straight move are never
        /// shown as green at the same time.
        /// </summary>
        private void HighlightCrawlerMoveBtn(Control sender)
        {
            if (sender == null)
            {
                return;
            }

            btnCrawlerFwd.BackColor = cInActiveColor;
            btnCrawlerBack.BackColor = cInActiveColor;
            btnCrawlerLeft.BackColor = cInActiveColor;
            btnCrawlerRight.BackColor = cInActiveColor;
            btnCrawlerStop.BackColor = cInActiveColor;
            sender.BackColor = cActiveColor;
        }

        private void trkCrawlerSpeed_Scroll(object sender, EventArgs e)
        {
            // Sends the slider value, 0 to 100, as the crawler speed, separate from the direction
            // commands.
            m_BaseDevice.ExecuteFunction(Functions.Custom_CrawlerSpeedChanged, trkCrawlerSpeed.Value, 0, 0, null);
        }

        private void btnCrawlerClutchOn_Click(object sender, EventArgs e)
        {
            // The clutch function takes 1 for on and 0 for off. The pair's colours swap only when
            // the device accepts the command.
            if (m_BaseDevice.ExecuteFunction(Functions.Custom_ClutchChanged, 1, 0, 0, null) == ReturnCodes.rcOk)
            {
                btnCrawlerClutchOn.BackColor = cActiveColor;
                btnCrawlerClutchOff.BackColor = cInActiveColor;
            }
        }
        private void btnCrawlerClutchOff_Click(object sender, EventArgs e)
        {
            if (m_BaseDevice.ExecuteFunction(Functions.Custom_ClutchChanged, 0, 0, 0, null) == ReturnCodes.rcOk)
            {
                btnCrawlerClutchOff.BackColor = cActiveColor;
                btnCrawlerClutchOn.BackColor = cInActiveColor;
            }
        }

        private void radWheel_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires for the button being unchecked as well as the one being
            // checked. Returning on the unchecked one sends exactly one command per selection. For
            // example, switching from 4" to 8": radWheel_4 fires unchecked and returns, then
            // radWheel_8 fires checked and sends 3.
            if (!((RadioButton)sender).Checked)
            {
                return;
            }

            // Index 0 to 4 in the order the options are listed, from the 3/2" XS wheel up to the
            // 10" XL wheel.
            int iSelectedWheel;

            if (sender == radWheel_2_3)
            {
                iSelectedWheel = 0;
            }
            else if (sender == radWheel_4)
            {
                iSelectedWheel = 1;
            }
            else if (sender == radWheel_6)
            {
                iSelectedWheel = 2;
            }
            else if (sender == radWheel_8)
            {
                iSelectedWheel = 3;
            }
            else if (sender == radWheel_10)
            {
                iSelectedWheel = 4;
            }
            else
                return;
         
            // Reached only for one of the five known radio buttons. Any other sender has already
            // returned.
            m_BaseDevice.ExecuteFunction(Functions.Custom_WheelSizeChanged, iSelectedWheel, 0, 0, null);
        }

        /// <summary>
        /// All STOP button
        /// </summary>
        private void btnStopAll_Click(object sender, EventArgs e)
        {
            // Logged as a forced message, so every stop request is recorded.
            clsLogging.WriteForcedMsg(MSG_INFO, clsCore.enmClassTypes.ValvaRia, CLASS_NAME, "btnStopAll_Click", "Stop all clicked");

            // Each step passes its own button as sender so the reel and crawler highlight methods
            // recolour their groups. The on/off pairs recolour only if their command returns rcOk.
            btnCrawlerStop_Click(btnCrawlerStop, null);
            btnReelBackStop_Click(btnReelBackStop, null);
            // Both reel stops send the same 0 command. Because this call comes last,
            // btnReelFwdStop is the one left green.
            btnReelFwdStop_Click(btnReelFwdStop, null);
            btnCrawlerClutchOff_Click(btnCrawlerClutchOff, null);
            btnLaserOff_Click(btnLaserOff, null);
            btnWiperOff_Click(btnWiperOff, null);
            btnHeaterOff_Click(btnHeaterOff, null);
            // Calls the off handlers, which move each light slider to 0 and send dimming level 0.
            btnLightOff_Click(btnLightOff, null);
            btnAuxLightOff_Click(btnAuxLightOff, null);

            // animation
            btnStopAll.BackColor = Color.Red;
            // Lets the red colour paint before the 100 ms sleep blocks the UI thread. Without
            // this, the flash would be overwritten before it was ever drawn.
            Application.DoEvents();
            System.Threading.Thread.Sleep(100);
            btnStopAll.BackColor = cInActiveColor;
        }

        private void btnTestOn_Click(object sender, EventArgs e)
        {
            // On and off use two separate function codes, each with all-zero arguments, rather
            // than one function with a 1/0 argument.
            if (m_BaseDevice.ExecuteFunction(Functions.Custom_Taster_Ein, 0, 0, 0, null) == ReturnCodes.rcOk)
            {
                btnTestOn.BackColor = cActiveColor;
                btnTestOff.BackColor = cInActiveColor;
            }
        }

        private void btnTestOff_Click(object sender, EventArgs e)
        {
            if (m_BaseDevice.ExecuteFunction(Functions.Custom_Taster_Aus, 0, 0, 0, null) == ReturnCodes.rcOk)
            {
                btnTestOff.BackColor = cActiveColor;
                btnTestOn.BackColor = cInActiveColor;
            }
        }

        #endregion


        private void timer1_Tick(object sender, EventArgs e)
        {
            // For any other device type the panel labels keep their designer text "------".
            var dev = m_BaseDevice as Device_Easysight_robot;
            if (dev != null)
            {
                // Reads a snapshot of the robot's panel state, exposed as a field of the device.
                var p = dev.m_PanelData;

                lblClutch.Text = p.clutch ? "on" : "off";

                // The same five byte codes (0x00, 0x55, 0xaa, 0x5a, 0xa5) are decoded differently
                // for each field. For example, motorState 0x5a shows "left", while lensRotation
                // 0x5a shows "cw". Any other value shows "unknown".
                switch (p.motorState)
                {
                    case 0x0: lblMotorMove.Text = "stop"; break;
                    case 0x55: lblMotorMove.Text = "foreward"; break;
                    case 0xaa: lblMotorMove.Text = "backward"; break;
                    case 0x5a: lblMotorMove.Text = "left"; break;
                    case 0xa5: lblMotorMove.Text = "right"; break;
                    default: lblMotorMove.Text = "unknown"; break;
                }

                lblSelectedCamera.Text = p.camerSelected ? "front" : "back";

                switch (p.zoom)
                {
                    case 0x0: lblZoomFocus.Text = "stop"; break;
                    case 0x55: lblZoomFocus.Text = "far"; break;
                    case 0xaa: lblZoomFocus.Text = "near"; break;
                    case 0x5a: lblZoomFocus.Text = "wide"; break;
                    case 0xa5: lblZoomFocus.Text = "tele"; break;
                    default: lblZoomFocus.Text = "unknown"; break;
                }

                lblCameraCenter.Text = p.cameraCentered ? "on" : "off";

                switch (p.lensRotation)
                {
                    case 0x0: lblCameraMoving.Text = "stop"; break;
                    case 0x55: lblCameraMoving.Text = "up"; break;
                    case 0xaa: lblCameraMoving.Text = "down"; break;
                    case 0x5a: lblCameraMoving.Text = "cw"; break;
                    case 0xa5: lblCameraMoving.Text = "ccw"; break;
                    default: lblCameraMoving.Text = "unknown"; break;
                }

                // The elevator decodes only stop, up and down, so 0x5a and 0xa5 show "unknown"
                // here.
                switch (p.elevator)
                {
                    case 0x0: lblElevator.Text = "stop"; break;
                    case 0x55: lblElevator.Text = "up"; break;
                    case 0xaa: lblElevator.Text = "down"; break;
                    default: lblElevator.Text = "unknown"; break;
                }

                // Light intensity and speed are shown as raw numbers, without scaling or units.
                lblLight.Text = p.lightIntesity.ToString();
                lblSpeed.Text = p.speed.ToString();

            }
        }

        #region Private Methods

        /// <summary>
        /// Called from Load. It clears the glyph text that was set in the designer and shows
        /// resource icons in its place on the camera-head buttons.
        /// </summary>
        private void InitControls()
        {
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
        }

        #endregion
    }
}
