/*
 * Drives a camera control panel through the IBAKControlPanel driver over a serial port, and
 * exposes its camera, laser, length counter and sensor readings through the DeviceBase function
 * and value interface. Init_Instance creates or reuses one driver object shared by all instances.
 * It activates the last used panel type or the first type that answers, then reads version text,
 * camera constants and feature flags once. BackgroundTask_Instance is called repeatedly with a
 * tick count; it polls distance, pressure, angles and voltages on separate intervals into cached
 * fields under m_locker, and turns joystick axes into speed, home and focus commands.
 * GetValue_Instance serves those cached fields under the same lock, while ExecuteFunction_Instance
 * maps function IDs to driver commands on the object Init_Instance set up.
 */
using System;
using System.Threading;
using ValvaRia.VideoInterfaces;
using TORLATIX.Core;
using TORLATIX.Tech;
using IBAKControlPanel;
using IBAKControlPanel.Commands;
using TORLATIX.Tech.Multimedia;
using System.Windows.Forms;
using TORLATIX.MiraRio.DevUI;
using TORLATIX.MiraRio;


namespace TORLATIX.MiraRio
{
    /// <summary>
    /// Device adapter on DeviceBase: the driver object in m_panel is shared by every instance of
    /// this class, while cached readings, feature flags, timers and joystick state belong to each
    /// instance.
    /// </summary>
    class Device_IbakControlPanel : DeviceBase
    {
        // members******************************************************

        private const string CLASS_NAME = "Device_IbakControlPanel";
        private const int cScreenWidth = 0;
        private const int cScreenHeight = 0;
        // Local object synchronization 
        private readonly object m_locker = new object();

        /// <summary>
        /// Static, so every instance talks through the same driver object; Init_Instance creates it
        /// only while it is null, and Shutdown_Instance deactivates the panel without clearing this
        /// field, so a later Init_Instance reuses the same object.
        /// </summary>
        private static IBAKControlPanel.IBAKControlPanel m_panel = null;

        /// <summary>
        /// Built in Init_Instance from the version strings and camera type the panel reports, for
        /// example "SV a, SysV b, CamV c", and returned unchanged by GetDeviceID.
        /// </summary>
        private string m_VersionInfo = "";
        /// <summary>
        /// The crawler control window; it is non-null only while the window is open, because its
        /// FormClosed handler disposes it and sets this field back to null.
        /// </summary>
        private UIDevice_IbakControlPanel m_UserInterface;

        // multimedia
        private clsJoystick m_Joystick;
        /// <summary>
        /// Filled by clsJoystick.GetPositions on each joystick poll; the Upos, Vpos, Zpos and Rpos
        /// members drive speed, home and focus commands, while the *Abs members are copied into
        /// m_jval*.
        /// </summary>
        private clsJoystick.AxesData m_JoystickAxes;

        // values

        private double m_valDistanceMain; // in meter
        /// <summary>
        /// Set true on each successful length counter read and false on a failed one, in the same
        /// locked step that updates m_ConnectionFlag.
        /// </summary>
        private bool m_valDistanceMainValid; //distance main is only valid if there is no overrun
        /// <summary>
        /// Pan, rotate, pressure and voltage each have a valid flag written in the same locked
        /// block of BackgroundTask_Instance as the value, so GetValue_Instance reads a value
        /// together with the flag that belongs to it.
        /// </summary>
        private double m_valPan;
        private bool m_valPanValid;
        private double m_valRotate;
        private bool m_valRotateValid;
        private double m_valPressure;
        private bool m_valPressureValid;
        /// <summary>
        /// Refreshed only while m_CameraTemperatureAvailable is set; a failed read stores 0, and
        /// GetValue_Instance takes validity from the availability flag rather than from the last
        /// read.
        /// </summary>
        private double m_valTemperature;
        private double m_valVoltage1;
        private bool m_valVoltage1valid;
        private double m_valVoltage2;
        private bool m_valVoltage2valid;
        private int m_valBatteryState; // bit0=LowBattery, bit1=L_Bat1Present, bit2=V_Bat2Available, bit3=V_Bat1Available, bit4=N_Bat2InUse, bit5=V_Bat2InUse, bit6=N_Bat1InUse, bit7=V_Bat1InUse
        private bool m_valBatteryStateValid;
        /// <summary>
        /// Last IsUpDown reading from the pan/rotate poll; set to false whenever that read fails.
        /// </summary>
        private bool m_UpDownMode;
        /// <summary>
        /// These three are written only by DEInit during Init_Instance; the background poll does
        /// not refresh them.
        /// </summary>
        private int m_valCameraConstant1; // in % (0-100)
        private int m_valCameraConstant2; // in % (0-100)
        private int m_valCameraConstant3; // in % (0-100)

        // former objects

        private bool m_SaveAutofocusAvailable;
        private bool m_AutofocusAutomaticAvailable;
        private bool m_AutofocusAvailable;
        private bool m_ZoomAvailable;
        private bool m_TrackingTransmitterAvailable;
        private bool m_HD;
        private bool m_GeoSenseAvailable;
        private bool m_CameraTemperatureAvailable;
        private int m_CameraLaserCount; // Count of laser projectors (0, 1)


        // Task counters
        private int m_GetDistMainTimer = 0;
        private int m_GetPanRotateTimer = 0;
        private int m_GetPressureTimer = 0;
        private int m_GetVoltageTimer = 0;
        private int m_GetJoyStickTimer = 0;

        // special settings
        internal bool m_Logging;
        internal bool m_LoggingBK; // disabled for background
        /// <summary>
        /// Read from device settings in Init_Instance; when it is set, a failed panel activation is
        /// treated as success and Init goes on.
        /// </summary>
        private bool m_IgnoreInitError;
        /// <summary>
        /// The two speed fields hold the last values sent to the panel, so an unchanged joystick
        /// axis is not sent again; m_jval* hold the absolute axis positions from the last joystick
        /// poll.
        /// </summary>
        internal int m_JoyPanTiltSpeed, m_JoyRotateSpeed,
            m_jvalX, m_jvalY, m_jvalZ, m_jvalR, m_jvalU, m_jvalV;

        // query times
        private const int cDistMainQueryTime = 200;
        private const int cPanRotateQueryTime = 250;
        private const int cVoltageQueryTime = 3000; // measurement of voltage triggers skipping. long query time because of this
        private const int cPressureQueryTime = 3500; // measurement of pressure triggers skipping. long query time because of this
        private const int cJoystickQueryTime = 200;
        /// <summary>
        /// cJoyFocusTime spaces repeated focus steps while the R axis is held; cCommandDelay is the
        /// busy-wait, in msTimer units, between two panel commands sent in the same joystick poll.
        /// </summary>
        private const int cJoyFocusTime = 40;
        private int m_JoyFocusTimer;
        private const int cCommandDelay = 30;
        /// <summary>
        /// Latches after a joystick home command, so a Z axis held above 90 sends home only once;
        /// it is cleared only when Z returns to exactly 0.
        /// </summary>
        private bool m_JoyExecutingHome;


        // public interface functions************************************

        internal override ReturnCodes PreInit_Instance()
        {
            // Code page 1252 text encoding for this device, stored in the base-class field.
            m_encoding = System.Text.Encoding.GetEncoding(1252);

            // Declares that distances exchanged with the panel's length counter are in meters.
            m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;

            //special settings
            m_Logging = true;
            // Background logging follows a per-device setting, independent of the general
            // m_Logging flag, which is always on.
            m_LoggingBK = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK,
                m_DeviceInfo.InternalName);

            return ReturnCodes.retOk;
        }

        internal override ReturnCodes Init_Instance()
        {
            // pos marks how far Init got; only the catch block reads it, so "pos=" in an exception
            // log shows the last step reached.
            int pos = 0; // counts the instructions executed during init

            try
            {
                if (m_Logging)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgInfo, clsCore.enmClassTypes.CT_DEVICE,
                        CLASS_NAME, "Init", "");
                }

                // special settings
                m_IgnoreInitError = (bool)Settings.GetDeviceSetting(Settings.DevSettings.IgnoreInitError, m_DeviceInfo.InternalName);

                // init joystick
                InitJoystick();

                // open driver instance
                if (m_panel == null)
                {
                    if (m_Logging)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgInfo,
                            clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "Init", "Creating new instance of IBAKControlPanel");
                    }
                    // Runs only when no driver object exists yet in the process; later inits,
                    // including those after Shutdown_Instance, take the else branch and reuse the
                    // static object.
                    m_panel = new IBAKControlPanel.IBAKControlPanel();
                }
                else
                {
                    if (m_Logging)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgInfo,
                            clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "Init", "Using old instance of IBAKControlPanel");
                    }
                }

                pos = 10;

                EICP_ReturnValue ret;

                // set com port
                if (m_Logging)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgInfo, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "Init", "SetComPortName: " + m_DeviceInfo.Port);
                }
                // The device's port number is prefixed with COM, so Port 3 gives "COM3"; any
                // non-OK result ends Init with retDeviceInitialisationFailed before any panel is
                // activated.
                ret = m_panel.SetComPortName("COM" + m_DeviceInfo.Port);
                if (ret != EICP_ReturnValue.EICP_OK)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgError, clsCore.enmClassTypes.CT_DEVICE,
                        CLASS_NAME, "Init", "SetComPortName() failed. Returned error: " + ret);
                    return ReturnCodes.retDeviceInitialisationFailed;
                }
                
                if (m_Logging)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgInfo, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "Init", "After setting com port");
                }

                // get previously connected control panel
                EICP_ControlPanelType LastControlPanelTypeUsed =
                    (EICP_ControlPanelType)Settings.GetDeviceSettingInt(
                        Settings.DevSettings.ControlPanel, m_DeviceInfo.InternalName);
                // The setting holds the integer value of the panel type that last activated;
                // EICP_CPT_Invalid_CP skips the fast path and goes straight to scanning.
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgComment,
                    clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "Init",
                    "Last active control panel: " + LastControlPanelTypeUsed);

                // Enable control panel access before trying to read parameters 
                if (m_Logging) {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgInfo, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "Init", "SetControlPanelInitTimeoutInMillseconds: " + 500);
                }
                // Timeout handed to the driver for panel initialisation, set before any activation
                // attempt.
                m_panel.SetControlPanelInitTimeoutInMillseconds(500);
               
                pos = 20;
                bool ActivationSuccessful = false;

                if (m_Logging)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgInfo,
                        clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "Init", "ResetAvailableControlPanelTypeOutput");
                }
                // Reset before the first activation attempt; the scan below resets again before it
                // enumerates.
                m_panel.ResetAvailableControlPanelTypeOutput();
                // activate last control panel
                if (LastControlPanelTypeUsed != EICP_ControlPanelType.EICP_CPT_Invalid_CP)
                {
                    pos = cCommandDelay;
                    if (m_Logging)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgInfo, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "Init", "ActivateControlPanel: " + LastControlPanelTypeUsed);
                    }
                    // Fast path: try the remembered type first; only an EICP_OK result avoids the
                    // scan of all available types.
                    ret = m_panel.ActivateControlPanel(LastControlPanelTypeUsed);

                    ActivationSuccessful = (ret == EICP_ReturnValue.EICP_OK);
                }

                // Reached when no type was remembered or the remembered type failed to activate.
                if (!ActivationSuccessful)
                {
                    // activate any allowed control panel
                    if (m_Logging)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgInfo, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "Init", "Trying available control panels");
                    }
                    pos = cJoyFocusTime;
                    if (m_Logging)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgInfo,
                            clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "Init", "ResetAvailableControlPanelTypeOutput");
                    }
                    // Reset again immediately before the loop, which pulls one type and its name
                    // per GetNextAvailableControlPanelTypeName call.
                    m_panel.ResetAvailableControlPanelTypeOutput();
                    pos = 50;
                    string CPName;
                    // Each available type is tried in turn and the loop stops at the first
                    // EICP_OK; a non-OK result from the enumeration ends the loop with
                    // ActivationSuccessful still false. pos rises by one per type tried, so pos=52
                    // in an exception log means the second type was being handled.
                    while (m_panel.GetNextAvailableControlPanelTypeName(
                           out LastControlPanelTypeUsed, out CPName) == EICP_ReturnValue.EICP_OK)
                    {
                        pos++;
                        if (m_Logging)
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgInfo, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "Init", "ActivateControlPanel: " + CPName + ", " + LastControlPanelTypeUsed);
                        }
                        ret = m_panel.ActivateControlPanel(LastControlPanelTypeUsed);

                        if (ret == EICP_ReturnValue.EICP_OK)
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgComment,
                                clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "Init",
                                "Active control panel found: " + LastControlPanelTypeUsed);
                            // The type that answered is saved, so the next Init_Instance tries it
                            // first on the fast path.
                            Settings.SetDeviceSetting(Settings.DevSettings.ControlPanel,
                                (int)LastControlPanelTypeUsed, m_DeviceInfo.InternalName);
                            ActivationSuccessful = true;
                            break;
                        }
                        else
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgComment,
                                clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "Init",
                                "ActivateControlPanel() return: " + ret);
                        }
                    }
                }

                // pos 100 marks that activation has finished, whichever path ran.
                pos = 100;
                // Fixed pause after activation, before any values are read from the panel.
                Thread.Sleep(200);

                // With IgnoreInitError set, Init goes on as if a panel were active; the version
                // and feature reads below still run, and each failing read is only logged.
                if (!ActivationSuccessful && m_IgnoreInitError)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgWarning,
                        clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "Init",
                        "Init error ignored!");
                    // cheat
                    ActivationSuccessful = true;
                }

                // With no panel and no ignore flag, Init stops here; the version and feature reads
                // are skipped and m_ConnectionFlag is left as it was.
                if (!ActivationSuccessful)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgError,
                        clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "Init",
                        "No control panel found");
                    return ReturnCodes.retDeviceInitialisationFailed;
                }
                // Each version part is appended only if its read succeeds; with all three reads OK
                // the text looks like "SV a, SysV b, CamV c".
                m_VersionInfo = "";
                string sVal;
                if (m_panel.GetStringValue(EICP_StringValue.EICP_SV_SWVersion, out sVal) == EICP_ReturnValue.EICP_OK)
                {
                    m_VersionInfo = "SV " + sVal;
                }
                if (m_panel.GetStringValue(EICP_StringValue.EICP_SV_SystemSWVersion, out sVal) == EICP_ReturnValue.EICP_OK)
                {
                    m_VersionInfo = m_VersionInfo + ", SysV " + sVal;
                }
                if (m_panel.GetStringValue(EICP_StringValue.EICP_SV_CameraSWVersion, out sVal) == EICP_ReturnValue.EICP_OK)
                {
                    m_VersionInfo = m_VersionInfo + ", CamV " + sVal;
                }
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgComment,
                    clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "Init", "Version Info: " + m_VersionInfo);

                // The DLL version goes onto a new indented line of m_VersionInfo, so GetDeviceID
                // returns two lines whenever the read succeeds.
                if (m_panel.GetStringValue(EICP_StringValue.EICP_SV_DLLVersion, out sVal)
                    == EICP_ReturnValue.EICP_OK)
                {
                    m_VersionInfo = m_VersionInfo + "\n    IBAKControlPanel.dll V" + sVal;
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgComment, clsCore.enmClassTypes.CT_DEVICE,
                        CLASS_NAME, "Init", "IBAKControlPanel.dll V" + sVal);
                }

                int iVal;
                // The connected camera type is appended by its enum name; a failed read is logged
                // but does not fail Init.
                if (m_panel.GetIntValue(
                   EICP_IntValue.EICP_IV_ConnectedCameraDevice, out iVal) == EICP_ReturnValue.EICP_OK)
                {
                    m_VersionInfo = m_VersionInfo + ", Camera : " + (EICP_CameraDevice)iVal;
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgComment, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "Init",
                        "Camera : " + (EICP_CameraDevice)iVal);
                }
                else
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgError,
                                              clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "Init",
                                              "Camera : failed to get camera type");
                }

                // Reads camera constants and feature flags into fields; its return value is
                // ignored, and a failed read inside it only logs.
                DEInit();
            }
            catch (Exception e)
            {
                // Any exception in Init ends up here with the last pos value; in that case
                // retErrorInInit is returned and m_ConnectionFlag is not set.
                clsLogging.WriteException(clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "Init", "pos=" + pos, e);
                return ReturnCodes.retErrorInInit;
            }

            // Reached only after a successful or ignored activation; from here on, the background
            // distance poll updates this flag from each length counter read.
            m_ConnectionFlag = true;
            return ReturnCodes.retOk;
        }

        /// <summary>
        /// Closes the crawler window if it is open, marks the device disconnected, then deactivates
        /// the shared panel; m_panel itself stays assigned, so a later Init_Instance reuses it.
        /// </summary>
        internal override void Shutdown_Instance()
        {
            if (m_Logging)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgComment, clsCore.enmClassTypes.CT_DEVICE,
                    CLASS_NAME, "Shutdown_Instance", "start");
            }

            if (m_UserInterface != null)
            {
                // Closing raises FormClosed, whose handler disposes the window and clears
                // m_UserInterface.
                m_UserInterface.Close();
            }

            m_ConnectionFlag = false;

            if (m_panel != null)
            {
                if (m_Logging)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgComment, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME,
                        "Shutdown_Instance", "before DeactivateControlPanel");
                }
                // The deactivation result is not checked; shutdown goes on either way.
                m_panel.DeactivateControlPanel();
                if (m_Logging)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgComment, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME,
                        "Shutdown_Instance", "after DeactivateControlPanel");
                }
            }

            if (m_Logging)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgComment, clsCore.enmClassTypes.CT_DEVICE,
                    CLASS_NAME, "Shutdown_Instance", "end");
            }
        }

        /// <summary>
        /// Lists the function IDs this device reports as supported; all the grouped cases fall
        /// through to retOk, and any other ID gives retFunctionNotFound.
        /// </summary>
        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            switch (functionID)
            {
                // start control
                case Functions.FID_DEVICE_SET_DISTANCEUNIT:

                // PTZ
                case Functions.FID_CAMERA_TILT:
                case Functions.FID_CAMERA_PAN:
                case Functions.FID_CAMERA_UP:
                case Functions.FID_CAMERA_DOWN:
                case Functions.FID_CAMERA_LEFT:
                case Functions.FID_CAMERA_RIGHT:
                case Functions.FID_CAMERA_STOP:
                case Functions.FID_CAMERA_HOME:

                // Zoom
                case Functions.FID_CAMERA_ZOOM_IN:
                case Functions.FID_CAMERA_ZOOM_POSITION:

                // Focus
                case Functions.FID_CAMERA_AUTOFOCUS:
                case Functions.FID_CAMERA_FOCUS_NEAR:
                case Functions.FID_CAMERA_FOCUS_FAR:
                case Functions.FID_CAMERA_AF_NEAR:
                case Functions.FID_CAMERA_AF_FAR:

                // Laser
                case Functions.FID_DEVICE_LASERONOFF:
                case Functions.FID_DEVICE_TRACKINGTRANSMITTER:

                // ResetDistance
                case Functions.FID_DEVICE_RESETDISTANCEMAIN:

                case Functions.FID_DEVICE_TEST1:
                    return ReturnCodes.retOk;
                default:
                    return ReturnCodes.retFunctionNotFound;
            }
        }

        // function for unary actions

        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            // Every branch sets iRet. RetIbak keeps its EICP_OK starting value in branches that do
            // not call the panel, and the final log shows that value.
            ReturnCodes iRet;
            EICP_ReturnValue RetIbak = EICP_ReturnValue.EICP_OK;

            // execute function
            switch (functionID)
            {
                // PTZ
                case Functions.FID_CAMERA_TILT:
                    // The direction depends on i1 alone: 0 tilts down and any other value tilts
                    // up; PAN below follows the same rule, with 0 for left.
                    RetIbak = m_panel.Execute(
                        i1 == 0 ? EICP_ExecuteCommand.EICP_EC_SpeedTiltDown : EICP_ExecuteCommand.EICP_EC_SpeedTiltUp);
                    iRet = RetIbak == EICP_ReturnValue.EICP_OK ? ReturnCodes.retOk : ReturnCodes.retFunctionExecutionFailed;
                    break;
                case Functions.FID_CAMERA_PAN:
                    RetIbak = m_panel.Execute(
                        i1 == 0 ? EICP_ExecuteCommand.EICP_EC_SpeedPanLeft : EICP_ExecuteCommand.EICP_EC_SpeedPanRight);
                    iRet = RetIbak == EICP_ReturnValue.EICP_OK ? ReturnCodes.retOk : ReturnCodes.retFunctionExecutionFailed;
                    break;
                case Functions.FID_CAMERA_FOCUS_NEAR:
                    // Here -1 selects sharpen and any other i1 unsharpen. FOCUS_FAR and ZOOM_IN
                    // likewise pick the action on -1 and its Stop command otherwise, while AF_NEAR
                    // and AF_FAR pick the Stop command on 0.
                    RetIbak = m_panel.Execute(i1 == -1 ?
                                              EICP_ExecuteCommand.EICP_EC_WWW_Sharpen : EICP_ExecuteCommand.EICP_EC_WWW_UnSharpen);
                    iRet = RetIbak == EICP_ReturnValue.EICP_OK ? ReturnCodes.retOk : ReturnCodes.retFunctionExecutionFailed;
                    break;
                case Functions.FID_CAMERA_AF_NEAR:
                    RetIbak = m_panel.Execute(i1 == 0 ?
                                              EICP_ExecuteCommand.EICP_EC_StopFocusOn : EICP_ExecuteCommand.EICP_EC_FOCUS_ON);
                    iRet = RetIbak == EICP_ReturnValue.EICP_OK ? ReturnCodes.retOk : ReturnCodes.retFunctionExecutionFailed;
                    break;

                // Zoom
                case Functions.FID_CAMERA_ZOOM_IN:
                    RetIbak = m_panel.Execute(
                        i1 == -1 ? EICP_ExecuteCommand.EICP_EC_ZOOM_IN : EICP_ExecuteCommand.EICP_EC_StopZoomIn);
                    iRet = RetIbak == EICP_ReturnValue.EICP_OK ? ReturnCodes.retOk : ReturnCodes.retFunctionExecutionFailed;
                    break;
                case Functions.FID_CAMERA_AUTOFOCUS:
                    RetIbak = m_panel.Execute(EICP_ExecuteCommand.EICP_EC_FOCUS_AUTO);
                    iRet = RetIbak == EICP_ReturnValue.EICP_OK ? ReturnCodes.retOk : ReturnCodes.retFunctionExecutionFailed;
                    break;
                case Functions.FID_CAMERA_FOCUS_FAR:
                    RetIbak = m_panel.Execute(i1 == -1 ?
                                              EICP_ExecuteCommand.EICP_EC_FOCUS_IC : EICP_ExecuteCommand.EICP_EC_StopFocusIC);
                    iRet = RetIbak == EICP_ReturnValue.EICP_OK ? ReturnCodes.retOk : ReturnCodes.retFunctionExecutionFailed;
                    break;
                case Functions.FID_CAMERA_ZOOM_POSITION:
                    // i1 is passed unchanged as the zoom angle; GetValue_Instance reads the same
                    // driver value back as VID_IBAK_DRIVER_CAMERA_ZOOM_POSITION.
                    RetIbak = m_panel.SetIntValue(EICP_IntValue.EICP_IV_CameraZoomAngle, i1);
                    iRet = RetIbak == EICP_ReturnValue.EICP_OK ? ReturnCodes.retOk : ReturnCodes.retFunctionExecutionFailed;
                    break;

                // camera position and speed
                case Functions.FID_CAMERA_HOME:
                    RetIbak = m_panel.Execute(EICP_ExecuteCommand.EICP_EC_EYE_HomePosition);
                    iRet = RetIbak == EICP_ReturnValue.EICP_OK ? ReturnCodes.retOk : ReturnCodes.retFunctionExecutionFailed;
                    break;
                case Functions.FID_CAMERA_STOP:
                    RetIbak = m_panel.Execute(EICP_ExecuteCommand.EICP_EC_SpeedStop);
                    iRet = RetIbak == EICP_ReturnValue.EICP_OK ? ReturnCodes.retOk : ReturnCodes.retFunctionExecutionFailed;
                    break;
                case Functions.FID_CAMERA_UP:
                    // UP and DOWN write the same pan/tilt speed value with opposite signs, as
                    // RIGHT and LEFT do for rotate. For example, FID_CAMERA_UP with i1 = 50 sends
                    // -50 and FID_CAMERA_DOWN with 50 sends 50. The joystick poll writes these
                    // same two speed values.
                    RetIbak = m_panel.SetIntValue(EICP_IntValue.EICP_IV_SpeedSetPanTiltM4, -i1);
                    iRet = RetIbak == EICP_ReturnValue.EICP_OK ? ReturnCodes.retOk : ReturnCodes.retFunctionExecutionFailed;
                    break;
                case Functions.FID_CAMERA_DOWN:
                    RetIbak = m_panel.SetIntValue(EICP_IntValue.EICP_IV_SpeedSetPanTiltM4, i1);
                    iRet = RetIbak == EICP_ReturnValue.EICP_OK ? ReturnCodes.retOk : ReturnCodes.retFunctionExecutionFailed;
                    break;
                case Functions.FID_CAMERA_LEFT:
                    RetIbak = m_panel.SetIntValue(EICP_IntValue.EICP_IV_SpeedSetRotateM4, i1);
                    iRet = RetIbak == EICP_ReturnValue.EICP_OK ? ReturnCodes.retOk : ReturnCodes.retFunctionExecutionFailed;
                    break;
                case Functions.FID_CAMERA_RIGHT:
                    RetIbak = m_panel.SetIntValue(EICP_IntValue.EICP_IV_SpeedSetRotateM4, -i1);
                    iRet = RetIbak == EICP_ReturnValue.EICP_OK ? ReturnCodes.retOk : ReturnCodes.retFunctionExecutionFailed;
                    break;

                // Laser
                case Functions.FID_DEVICE_LASERONOFF:
                    // i1 = 0 switches the lasers on, and any other value switches them off.
                    RetIbak = m_panel.Execute(i1 == 0 ? EICP_ExecuteCommand.EICP_EC_LasersOn : EICP_ExecuteCommand.EICP_EC_LasersOff);
                    iRet = RetIbak == EICP_ReturnValue.EICP_OK ? ReturnCodes.retOk : ReturnCodes.retFunctionExecutionFailed;
                    break;

                // switch tracking transmitter on/off
                case Functions.FID_DEVICE_TRACKINGTRANSMITTER:
                    // Only 0 (on) and 1 (off) are accepted; any other value returns
                    // retParameterOutOfRange without contacting the panel.
                    switch (i1)
                    {
                        case 0:
                            RetIbak = m_panel.Execute(EICP_ExecuteCommand.EICP_EC_TT_On);
                            iRet = RetIbak == EICP_ReturnValue.EICP_OK ? ReturnCodes.retOk : ReturnCodes.retFunctionExecutionFailed;
                            break;
                        case 1:
                            RetIbak = m_panel.Execute(EICP_ExecuteCommand.EICP_EC_TT_Off);
                            iRet = RetIbak == EICP_ReturnValue.EICP_OK ? ReturnCodes.retOk : ReturnCodes.retFunctionExecutionFailed;
                            break;
                        default:
                            iRet = ReturnCodes.retParameterOutOfRange;
                            break;
                    }
                    break;

                // ResetDistance
                case Functions.FID_DEVICE_RESETDISTANCEMAIN:
                    // Resets the panel's length counter; SetValue_Instance on
                    // VID_DISTANCE_MAIN_RAW instead writes a chosen value into it.
                    RetIbak = m_panel.Execute(EICP_ExecuteCommand.EICP_EC_ResetLengthCounter);
                    iRet = RetIbak == EICP_ReturnValue.EICP_OK ? ReturnCodes.retOk : ReturnCodes.retFunctionExecutionFailed;
                    break;

                case Functions.FID_CAMERA_AF_FAR:
                    RetIbak = m_panel.Execute(i1 == 0 ?
                                              EICP_ExecuteCommand.EICP_EC_StopFocusOut : EICP_ExecuteCommand.EICP_EC_FOCUS_OUT);
                    iRet = RetIbak == EICP_ReturnValue.EICP_OK ? ReturnCodes.retOk : ReturnCodes.retFunctionExecutionFailed;
                    break;

                case Functions.FID_DEVICE_SET_DISTANCEUNIT:
                    // i1 is cast directly to a distance unit and handed to the base class; no
                    // panel command is sent.
                    iRet = SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);
                    break;

                // Crawler
                case Functions.FID_DEVICE_CRAWLERCONTROL:
                    // Opens the crawler control window, or brings it to the front if it is already
                    // open.
                    iRet = StartCrawlerControl();
                    break;

                case Functions.FID_DEVICE_TEST1:
                    iRet = Test1();
                    break;

                default:
                    iRet = ReturnCodes.retFunctionNotFound;
                    break;
            }

            // Writes one log line per call with the function, i1 and the driver result.
            if (m_Logging)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgComment, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME,
                    "ExecuteFunction_Instance", functionID.ToString() + ": i1=" + i1 + ", retIbak=" + RetIbak);
            }
            return iRet;
        }
        //Checks if a value is supported by the ibak.
        //It does not (yet) check if the value can be read in the current situation.
        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            switch (valueID)
            {
                // control
                case Values.VID_DISTANCE_MAIN_RAW:
                case Values.VID_PRESSURE1:
                case Values.VID_DEVICE_ROTATE_ANGLE:
                case Values.VID_IBAK_DRIVER_CONSTANT1:
                case Values.VID_IBAK_DRIVER_CONSTANT2:
                case Values.VID_IBAK_DRIVER_CONSTANT3:
                case Values.VID_VOLTAGE1:
                case Values.VID_VOLTAGE2:

                // new stuff
                case Values.VID_IBAK_DRIVER_CAMERA_ZOOM_POSITION:
                case Values.VID_IBAK_DRIVER_BATTERY_STATE:
                case Values.VID_IBAK_DRIVER_LOW_BATTERY:
                case Values.VID_IBAK_DRIVER_MICRO_WARN:
                case Values.VID_IBAK_DRIVER_THERMO_NEAR_LIMIT:
                case Values.VID_IBAK_DRIVER_THERMO_TURN_OFF:
                case Values.VID_IBAK_DRIVER_NO_COMPASS:
                case Values.VID_IBAK_DRIVER_UPSIDE_DOWN:
                    return ReturnCodes.retOk;
                case Values.VID_DEVICE_PAN_ANGLE:
                    return ReturnCodes.retOk;
                // Supported only when the panel reported camera temperature during Init; otherwise
                // the case breaks out and the final return gives retValueNotFound.
                case Values.VID_TEMPERATURE1:
                    if (m_CameraTemperatureAvailable)
                    {
                        return ReturnCodes.retOk;
                    }
                    break;
                default:
                    return ReturnCodes.retValueNotFound;
            }
            return ReturnCodes.retValueNotFound;
        }

        /// <summary>
        /// Only the raw main distance is settable, which matches SetValue_Instance.
        /// </summary>
        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.VID_DISTANCE_MAIN_RAW:
                    return ReturnCodes.retOk;
                default:
                    return ReturnCodes.retValueNotFound;
            }
        }

        /// <summary>
        /// Returns cached readings for polled values and queries the panel live for zoom and
        /// warning flags; IsValid tells the caller whether the number can be used. When no panel
        /// exists or the ID is unknown, it returns -999999.0 with IsValid false.
        /// </summary>
        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            if (m_panel == null)
            {
                IsValid = false;
                return -999999.0;
            }

            // This is the same lock the background poll takes, so a cached value and its valid
            // flag are read as the poll last wrote them; the live panel queries below also run
            // under it, which keeps them from overlapping the poll's driver calls.
            lock (m_locker)
            {
                IsValid = false;
                switch (valueID)
                {
                    // control
                    case Values.VID_DISTANCE_MAIN_RAW:
                        IsValid = m_valDistanceMainValid;
                        return m_valDistanceMain;
                    case Values.VID_DEVICE_PAN_ANGLE:
                        IsValid = m_valPanValid;
                        return m_valPan;
                    case Values.VID_DEVICE_ROTATE_ANGLE:
                        IsValid = m_valRotateValid;
                        return m_valRotate;
                    case Values.VID_PRESSURE1:
                        IsValid = m_valPressureValid;
                        return m_valPressure;
                    case Values.VID_VOLTAGE1:
                        IsValid = m_valVoltage1valid;
                        return m_valVoltage1;
                    case Values.VID_VOLTAGE2:
                        IsValid = m_valVoltage2valid;
                        return m_valVoltage2;

                    // add-ons

                    case Values.VID_IBAK_DRIVER_BATTERY_STATE:
                        IsValid = m_valBatteryStateValid;
                        // Bit mask assembled in the voltage poll and returned as a double.
                        return m_valBatteryState;
                    case Values.VID_IBAK_DRIVER_CAMERA_ZOOM_POSITION:
                        int iValCameraZoomPosition;
                        // Live query; on failure IsValid stays false and whatever the driver put
                        // into the out value is returned.
                        if (m_panel.GetIntValue(
                            EICP_IntValue.EICP_IV_CameraZoomAngle, out iValCameraZoomPosition) ==
                            EICP_ReturnValue.EICP_OK)
                        {
                            IsValid = true;
                        }
                        return iValCameraZoomPosition;
                    case Values.VID_IBAK_DRIVER_LOW_BATTERY:
                        // bVal is declared once and reused by the warning cases that follow; each
                        // returns 1 for true and 0 for false, and sets IsValid only when its read
                        // succeeded.
                        bool bVal;
                        if (m_panel.GetBoolValue(
                            EICP_BoolValue.EICP_BV_WarningLowBattery, out bVal) ==
                            EICP_ReturnValue.EICP_OK)
                        {
                            IsValid = true;
                        }
                        return bVal ? 1 : 0;
                    case Values.VID_IBAK_DRIVER_MICRO_WARN:
                        if (m_panel.GetBoolValue(
                            EICP_BoolValue.EICP_BV_WarningMicro, out bVal) ==
                            EICP_ReturnValue.EICP_OK)
                        {
                            IsValid = true;
                        }
                        return bVal ? 1 : 0;
                    case Values.VID_IBAK_DRIVER_THERMO_NEAR_LIMIT:
                        if (m_panel.GetBoolValue(
                            EICP_BoolValue.EICP_BV_WarningThermoNearLimit, out bVal) ==
                            EICP_ReturnValue.EICP_OK)
                        {
                            IsValid = true;
                        }
                        return bVal ? 1 : 0;
                    case Values.VID_IBAK_DRIVER_THERMO_TURN_OFF:
                        if (m_panel.GetBoolValue(
                            EICP_BoolValue.EICP_BV_WarningThermoTurnOff, out bVal) ==
                            EICP_ReturnValue.EICP_OK)
                        {
                            IsValid = true;
                        }
                        return bVal ? 1 : 0;
                    case Values.VID_IBAK_DRIVER_NO_COMPASS:
                        if (m_panel.GetBoolValue(
                            EICP_BoolValue.EICP_BV_WarningNoCompass, out bVal) ==
                            EICP_ReturnValue.EICP_OK)
                        {
                            IsValid = true;
                        }
                        return bVal ? 1 : 0;
                    case Values.VID_IBAK_DRIVER_UPSIDE_DOWN:
                        if (m_panel.GetBoolValue(
                            EICP_BoolValue.EICP_BV_PanTiltRotateIsUpsideDown, out bVal) ==
                            EICP_ReturnValue.EICP_OK)
                        {
                            IsValid = true;
                        }
                        return bVal ? 1 : 0;
                     // The constants come from the single read during Init and are reported as
                     // valid without a fresh read.
                     case Values.VID_IBAK_DRIVER_CONSTANT1:
                        IsValid = true;
                        return m_valCameraConstant1;
                    case Values.VID_IBAK_DRIVER_CONSTANT2:
                        IsValid = true;
                        return m_valCameraConstant2;
                    case Values.VID_IBAK_DRIVER_CONSTANT3:
                        IsValid = true;
                        return m_valCameraConstant3;
                    case Values.VID_TEMPERATURE1:
                        IsValid = m_CameraTemperatureAvailable;
                        return m_valTemperature;
                    default:
                        IsValid = false;
                        return -999999.0;
                }
            }
        }

        /// <summary>
        /// Units for the values that have one; distance, battery state, flags and constants fall
        /// through to unknown.
        /// </summary>
        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.VID_PRESSURE1:
                    return MeasuringUnits.BarA;
                case Values.VID_DEVICE_PAN_ANGLE:
                case Values.VID_DEVICE_ROTATE_ANGLE:
                    return MeasuringUnits.degree;
                case Values.VID_VOLTAGE1:
                case Values.VID_VOLTAGE2:
                    return MeasuringUnits.voltage;
                case Values.VID_IBAK_DRIVER_CAMERA_ZOOM_POSITION:
                    return MeasuringUnits.percent;
                case Values.VID_TEMPERATURE1:
                    return MeasuringUnits.celsius;
                default:
                    return MeasuringUnits.unknown;
            }
        }

        /// <summary>
        /// Only the raw main distance can be written, through SetDistance as a main (not sat)
        /// distance; every other ID returns retValueNotSettable.
        /// </summary>
        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            switch (valueID)
            {
                case Values.VID_DISTANCE_MAIN_RAW:
                    return SetDistance(value, false);
                default:
                    return ReturnCodes.retValueNotSettable;
            }
        }

        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            // Every OSD object ID gets a fresh default entry; nothing is checked against the
            // panel.
            return new ObjectTableEntry(objectID);
        }

        // This function queries if the device supports a feature or device.
        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            // Does it support auto-lamp or laser?
            // Does it support the camtilt,camzoom,... functions like IBAK2?

            switch (functionID)
            {
                // These answers are fixed in code and do not depend on the feature flags read in
                // Init; unlisted functions answer 0.
                case Functions.FID_CAMERA_FOCUS_AUTOIR:
                    return 0;

                case Functions.FID_CAMERA_AUTOSETTINGS:
                    return 0;

                case Functions.FID_CAMERA_LIGHT_ONOFF:
                    return 1;

                case Functions.FID_CAMERA_LIGHT_LEVEL:
                    return -1;

                case Functions.FID_CAMERA_LASER_LIGHT:
                    return 1;

                case Functions.FID_CAMERA_LASER_STATIC:
                    return 0;

                case Functions.FID_CAMERA_LASER_DIST:
                    return 90;

                default:
                    return 0;
            }
        }

        internal override string GetDeviceID()
        {
            // Empty until Init_Instance has read the version strings.
            return m_VersionInfo;
        }

        // local functions************************************************

        private void InitJoystick()
        {
            try
            {
                // A joystick failure is only logged, so Init goes on without a joystick; the
                // joystick poll then runs inside BackgroundTask_Instance's try block, and any
                // exception it raises is logged there.
                m_Joystick = new clsJoystick();
                m_Joystick.Init();
            }
            catch (Exception e)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME,
                    "InitJoystick", "", e);
            }
        }

        private ReturnCodes StartCrawlerControl()
        {
            // Check if old UI is visible
            if (m_UserInterface != null)
            {
                // Only one window exists at a time; a second request brings the existing one to
                // the front.
                m_UserInterface.BringToFront();
                return ReturnCodes.retOk;
            }

            m_UserInterface = new UIDevice_IbakControlPanel(this);
            // The handler clears m_UserInterface, so the next request after the window closes
            // builds a new one.
            m_UserInterface.FormClosed += m_UserInterface_FormClosed;
            // The window is shown modeless and owned by whichever window is active at that moment,
            // with the handle wrapped in clsIWin32Window for Show.
            IntPtr windowHandle = clsWinAPI.GetActiveWindow();
            m_UserInterface.Show(new clsIWin32Window(windowHandle));
            return ReturnCodes.retOk;
        }
        // User Interface is getting closed
        private void m_UserInterface_FormClosed(object sender, FormClosedEventArgs e)
        {
            // After this, StartCrawlerControl builds a new window, and Shutdown_Instance skips the
            // Close call.
            m_UserInterface.Dispose();
            m_UserInterface = null;
        }

        /// <summary>
        /// Reads camera constants and feature flags into fields once after activation. Each read is
        /// independent, and a failure is logged without stopping the others. Returns
        /// retFunctionNotFound without reading anything when no panel exists, and retOk otherwise.
        /// </summary>
        private ReturnCodes DEInit()
        {
            if (m_Logging)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgInfo, clsCore.enmClassTypes.CT_DEVICE,
                    CLASS_NAME, "DEInit", "");
            }

            if (m_panel == null)
            {
                return ReturnCodes.retFunctionNotFound;
            }

            // add-ons
            if (m_Logging)
            {
                // These battery flags are read here only for the log, and their read results are
                // not checked; the polled battery state comes from BackgroundTask_Instance.
                m_panel.GetBoolValue(EICP_BoolValue.EICP_BV_Battery1Available, out bool value1);
                m_panel.GetBoolValue(EICP_BoolValue.EICP_BV_Battery2Available, out bool value2);
                m_panel.GetBoolValue(EICP_BoolValue.EICP_BV_Battery1Used, out bool value3);
                m_panel.GetBoolValue(EICP_BoolValue.EICP_BV_Battery2Used, out bool value4);
                m_panel.GetBoolValue(EICP_BoolValue.EICP_BV_LowBattery, out bool value5);
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgComment, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "DEInit",
                    "Battery1Available: " + value1);
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgComment, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "DEInit",
                    "Battery2Available: " + value2);
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgComment, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "DEInit",
                    "Battery1Used: " + value3);
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgComment, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "DEInit",
                    "Battery2Used: " + value4);
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgComment, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "DEInit",
                    "LowBattery: " + value5);
            }
            // The out argument writes straight into the field, so the field holds whatever the
            // driver returned even when the result is not OK; the same holds for each read below.
            if (m_panel.GetIntValue(EICP_IntValue.EICP_IV_CameraPowerSupplyLevel, out m_valCameraConstant1) ==
                            EICP_ReturnValue.EICP_OK)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgComment, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "DEInit",
                    "CameraConstant1 : " + m_valCameraConstant1);
            }
            else
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgError, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "DEInit",
                    "failed to get cameraconstant1");
            }

            if (m_panel.GetIntValue(EICP_IntValue.EICP_IV_CameraFocusIntensity, out m_valCameraConstant2) ==
                            EICP_ReturnValue.EICP_OK)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgComment, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "DEInit",
                    "CameraConstant2 : " + m_valCameraConstant2);
            }
            else
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgError, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "DEInit",
                    "failed to get cameraconstant2");
            }

            if (m_panel.GetIntValue(EICP_IntValue.EICP_IV_CameraZoomSpeed, out m_valCameraConstant3) ==
                            EICP_ReturnValue.EICP_OK)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgComment, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "DEInit",
                    "CameraConstant3 : " + m_valCameraConstant3);
            }
            else
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgError, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "DEInit",
                    "failed to get cameraconstant3");
            }

            // control panel features
            if (m_panel.GetBoolValue(EICP_BoolValue.EICP_BV_SaveAutofocusAvailable,
                out m_SaveAutofocusAvailable) == EICP_ReturnValue.EICP_OK)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgComment, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "DEInit",
                    "SaveAutofocusAvailable : " + m_SaveAutofocusAvailable);
            }
            else
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgError, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "DEInit",
                    "failed to get SaveAutofocusAvailable");
            }

            if (m_panel.GetBoolValue(EICP_BoolValue.EICP_BV_AutofocusAutomaticAvailable,
                out m_AutofocusAutomaticAvailable) == EICP_ReturnValue.EICP_OK)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgComment, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "DEInit",
                    "AutofocusAutomaticAvailable : " + m_AutofocusAutomaticAvailable);
            }
            else
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgError, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "DEInit",
                    "failed to get AutofocusAutomaticAvailable");
            }

            if (m_panel.GetBoolValue(EICP_BoolValue.EICP_BV_AutofocusAvailable,
                out m_AutofocusAvailable) == EICP_ReturnValue.EICP_OK)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgComment, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "DEInit",
                    "AutofocusAvailable : " + m_AutofocusAvailable);
            }
            else
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgError, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "DEInit",
                    "failed to get AutofocusAvailable");
            }

            if (m_panel.GetBoolValue(EICP_BoolValue.EICP_BV_ZoomAvailable,
                out m_ZoomAvailable) == EICP_ReturnValue.EICP_OK)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgComment, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "DEInit",
                    "ZoomAvailable : " + m_ZoomAvailable);
            }
            else
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgError, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "DEInit",
                    "failed to get ZoomAvailable");
            }

            if (m_panel.GetBoolValue(EICP_BoolValue.EICP_BV_TrackingTransmitterAvailable,
                out m_TrackingTransmitterAvailable) == EICP_ReturnValue.EICP_OK)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgComment, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "DEInit",
                    "TrackingTransmitterAvailable : " + m_TrackingTransmitterAvailable);
            }
            else
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgError, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "DEInit",
                    "failed to get TrackingTransmitterAvailable");
            }

            if (m_panel.GetBoolValue(EICP_BoolValue.EICP_BV_HDAvailable,
                out m_HD) == EICP_ReturnValue.EICP_OK)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgComment, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "DEInit",
                    "HD : " + m_HD.ToString());
            }
            else
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgError, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "DEInit",
                    "failed to get HD");
            }

            if (m_panel.GetBoolValue(EICP_BoolValue.EICP_BV_GeoSenseAvailable,
                out m_GeoSenseAvailable) == EICP_ReturnValue.EICP_OK)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgComment, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "DEInit",
                    "GeoSenseAvailable : " + m_GeoSenseAvailable);
            }
            else
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgError, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "DEInit",
                    "failed to get GeoSenseAvailable");
            }

            if (m_panel.GetBoolValue(EICP_BoolValue.EICP_BV_CameraTemperatureAvailable,
                out m_CameraTemperatureAvailable) == EICP_ReturnValue.EICP_OK)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgComment, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "DEInit",
                    "CameraTemperatureAvailable : " + m_CameraTemperatureAvailable);
            }
            else
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgError, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "DEInit",
                    "failed to get CameraTemperatureAvailable");
            }

            // The laser count is stored, but GetFeature does not expose it.
            if (m_panel.GetIntValue(EICP_IntValue.EICP_IV_LaserCount,
                out m_CameraLaserCount) == EICP_ReturnValue.EICP_OK)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgComment, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "DEInit",
                    "CameraLaserCount : " + m_CameraLaserCount);
            }
            else
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgError, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "DEInit",
                    "failed to get CameraLaserCount");
            }
            return ReturnCodes.retOk;
        }

        // Set the distance of the zero point of the root (wheel) to the camera
        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            // Sat distances are refused; the only caller in this class passes false.
            if (isSatDistance)
            {
                return ReturnCodes.retFunctionNotSupported;
            }

            // Adjusts the application-unit value before writing; this is the counterpart of the
            // AdjustDistanceToAppUnit call used when the poll reads the same counter.
            AdjustDistanceFromAppUnit(ref newDistance);

            if (m_Logging)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgInfo, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME,
                    "SetDistance", newDistance.ToString());
            }

            // A rejected write returns retErrorCommunicatingWithDriver. m_valDistanceMain is not
            // touched here either way; it picks up the counter on the next distance poll.
            if (m_panel.SetDoubleValue(EICP_DoubleValue.EICP_DV_LengthCounterValueM, newDistance) != EICP_ReturnValue.EICP_OK)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgError, clsCore.enmClassTypes.CT_DEVICE,
                    CLASS_NAME, "SetDistance", "setting distance failed");
                return ReturnCodes.retErrorCommunicatingWithDriver;
            }
            return ReturnCodes.retOk;
        }

        /// <summary>
        /// Diagnostic run by FID_DEVICE_TEST1: it re-reads the version strings, camera type and
        /// constants and logs them under the method name "Init", changes no field, and returns
        /// retOk regardless of the read results.
        /// </summary>
        private ReturnCodes Test1()
        {
            string sVal;
            string sVersionInfo = "";
            if (m_panel.GetStringValue(EICP_StringValue.EICP_SV_SWVersion, out sVal) == EICP_ReturnValue.EICP_OK)
            {
                sVersionInfo = "SV " + sVal;
            }
            if (m_panel.GetStringValue(EICP_StringValue.EICP_SV_SystemSWVersion, out sVal) == EICP_ReturnValue.EICP_OK)
            {
                sVersionInfo = sVersionInfo + ", SysV " + sVal;
            }
            if (m_panel.GetStringValue(EICP_StringValue.EICP_SV_CameraSWVersion, out sVal) == EICP_ReturnValue.EICP_OK)
            {
                sVersionInfo = sVersionInfo + ", CamV " + sVal;
            }
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgComment,
                clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "Init", "Version Info: " + sVersionInfo);

            if (m_panel.GetStringValue(EICP_StringValue.EICP_SV_DLLVersion, out sVal)
                == EICP_ReturnValue.EICP_OK)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgComment, clsCore.enmClassTypes.CT_DEVICE,
                    CLASS_NAME, "Init", "IBAKControlPanel.dll version : " + sVal);
            }

            int iVal;
            if (m_panel.GetIntValue(
               EICP_IntValue.EICP_IV_ConnectedCameraDevice, out iVal) == EICP_ReturnValue.EICP_OK)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgComment, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "Init",
                    "Camera : " + (EICP_CameraDevice)iVal);
            }
            else
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgError, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "Init",
                    "Camera : failed to get camera type");
            }

            if (m_panel.GetIntValue(EICP_IntValue.EICP_IV_CameraPowerSupplyLevel, out iVal) ==
                            EICP_ReturnValue.EICP_OK)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgComment, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "Init",
                    "CameraConstant1 : " + iVal);
            }
            else
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgError, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "Init",
                    "failed to get cameraconstant1");
            }

            if (m_panel.GetIntValue(EICP_IntValue.EICP_IV_CameraFocusIntensity, out iVal) ==
                            EICP_ReturnValue.EICP_OK)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgComment, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "Init",
                    "CameraConstant2 : " + iVal);
            }
            else
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgError, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "Init",
                    "failed to get cameraconstant2");
            }

            if (m_panel.GetIntValue(EICP_IntValue.EICP_IV_CameraZoomSpeed, out iVal) ==
                            EICP_ReturnValue.EICP_OK)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgComment, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "Init",
                    "CameraConstant3 : " + iVal);
            }
            else
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgError, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "Init",
                    "failed to get cameraconstant3");
            }
            return ReturnCodes.retOk;
        }

        /// <summary>
        /// Indexes for GetFeature; each value names one flag that DEInit fills.
        /// </summary>
        internal enum enmIbakfeatures
        {
            SaveAutofocusAvailable = 0,
            AutofocusAutomaticAvailable = 1,
            AutofocusAvailable = 2,
            ZoomAvailable = 3,
            TrackingTransmitterAvailable = 4,
            HD = 5,
            GeoSenseAvailable = 6,
            CameraTemperatureAvailable = 7,
        }

        // accessor functions for Ibak\UIDeviceIbakControlPanel
        internal bool GetFeature(enmIbakfeatures feature)
        {
            // Any value outside the enum falls to false.
            switch (feature)
            {
                case enmIbakfeatures.SaveAutofocusAvailable:
                    return m_SaveAutofocusAvailable;
                case enmIbakfeatures.AutofocusAutomaticAvailable:
                    return m_AutofocusAutomaticAvailable;
                case enmIbakfeatures.AutofocusAvailable:
                    return m_AutofocusAvailable;
                case enmIbakfeatures.ZoomAvailable:
                    return m_ZoomAvailable;
                case enmIbakfeatures.TrackingTransmitterAvailable:
                    return m_TrackingTransmitterAvailable;
                case enmIbakfeatures.HD:
                    return m_HD;
                case enmIbakfeatures.GeoSenseAvailable:
                    return m_GeoSenseAvailable;
                case enmIbakfeatures.CameraTemperatureAvailable:
                    return m_CameraTemperatureAvailable;
                default:
                    return false;
            }
        }
        // background tasks
        internal override void BackgroundTask_Instance(int TickCount)
        {
            // Each poll block runs only when its due tick has passed, and reschedules itself
            // before reading, so a slow or failing read does not make it run again on the very
            // next tick. unchecked(TickCount - timer) > 0 keeps working across int wraparound:
            // with timer = int.MaxValue - 10 and TickCount wrapped to int.MinValue + 5, the
            // difference is 16 and the poll fires.
            double ret;
            int iVal;
            // Set after each joystick command, so the next command in the same tick waits
            // cCommandDelay first; it starts false on each call, so the first command of a tick
            // goes out at once.
            bool commandDelayNeeded = false;
            try
            {
                // GetDistMain
                if (unchecked(TickCount - m_GetDistMainTimer) > 0 &&
                    m_panel != null)
                {
                    // For example, TickCount 10000 schedules the next distance read at 10200.
                    m_GetDistMainTimer = TickCount + cDistMainQueryTime;

                    if (m_LoggingBK)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgInfo,
                            clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "bkGetDistMain", "Start");
                    }

                    lock (m_locker)
                    {
                        // The length counter read also serves as the link check: its result sets
                        // m_ConnectionFlag on every poll.
                        if (m_panel.GetDoubleValue(EICP_DoubleValue.EICP_DV_LengthCounterValueM, out ret) ==
                           EICP_ReturnValue.EICP_OK)
                        {
                            m_ConnectionFlag = true;
                            m_valDistanceMainValid = true;
                            // Converted to the application's distance unit before caching, so
                            // GetValue_Instance returns it without further conversion.
                            AdjustDistanceToAppUnit(ref ret);
                            m_valDistanceMain = ret;
                        }
                        else
                        {
                            // A failed read marks the device disconnected until a later read
                            // succeeds, and GetValue_Instance reports the distance as invalid
                            // meanwhile.
                            m_ConnectionFlag = false;
                            m_valDistanceMainValid = false;
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgWarning, clsCore.enmClassTypes.CT_DEVICE,
                                CLASS_NAME, "BackgroundTask", "Reading LengthCounter failed");
                        }

                    }

                    if (m_LoggingBK)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgInfo, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME,
                            "bkGetDistMain", "Finished");
                    }
                }

                // pressure
                if (unchecked(TickCount - m_GetPressureTimer) > 0 &&
                    m_panel != null)
                {
                    // Pressure and camera temperature share this slower interval.
                    m_GetPressureTimer = TickCount + cPressureQueryTime;

                    if (m_LoggingBK)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgInfo,
                            clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "bkGetPressure", "Start");
                    }

                    lock (m_locker)
                    {
                        if (m_panel.GetDoubleValue(EICP_DoubleValue.EICP_DV_Pressure1CameraBar, out ret) ==
                                              EICP_ReturnValue.EICP_OK)
                        {
                            m_valPressureValid = true;
                            m_valPressure = ret;
                        }
                        else
                        {
                            m_valPressureValid = false;
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgWarning, clsCore.enmClassTypes.CT_DEVICE,
                                CLASS_NAME, "BackgroundTask", "Reading Pressure1Camera failed");
                        }
                        // Temperature is read only if the panel reported the feature during Init.
                        if (m_CameraTemperatureAvailable)
                        {
                            if (m_panel.GetIntValue(EICP_IntValue.EICP_IV_CameraTemperature, out iVal) ==
                                EICP_ReturnValue.EICP_OK)
                            {
                                // The panel gives an integer temperature, which is stored as a
                                // double.
                                m_valTemperature = iVal;
                            }
                            else
                            {
                                m_valTemperature = 0;
                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgWarning, clsCore.enmClassTypes.CT_DEVICE,
                                    CLASS_NAME, "BackgroundTask", "Reading CameraTemperature failed");
                            }
                        }

                    }

                    if (m_LoggingBK)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgInfo, clsCore.enmClassTypes.CT_DEVICE,
                            CLASS_NAME, "bkGetPressure", "Finished");
                    }
                }
                // PanRotate
                if (unchecked(TickCount - m_GetPanRotateTimer) > 0 &&
                    m_panel != null)
                {
                    // Pan angle, rotation angle and up/down mode are all read in this one block.
                    m_GetPanRotateTimer = TickCount + cPanRotateQueryTime;
                    if (m_LoggingBK)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgInfo,
                            clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "bkGetPanRotate", "Start");
                    }

                    lock (m_locker)
                    {
                        if (m_panel.GetDoubleValue(EICP_DoubleValue.EICP_DV_PanAngle, out ret) ==
                        EICP_ReturnValue.EICP_OK)
                        {
                            m_valPanValid = true;
                            m_valPan = ret;
                        }
                        else
                        {
                            m_valPanValid = false;
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgWarning, clsCore.enmClassTypes.CT_DEVICE,
                                CLASS_NAME, "BackgroundTask", "Reading PanAngle failed");
                        }

                        // The rotation read does not depend on the pan read; each keeps its own
                        // valid flag.
                        if (m_panel.GetDoubleValue(EICP_DoubleValue.EICP_DV_RotationAngle, out ret) ==
                            EICP_ReturnValue.EICP_OK)
                        {
                            m_valRotateValid = true;
                            m_valRotate = ret;
                        }
                        else
                        {
                            m_valRotateValid = false;
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgWarning, clsCore.enmClassTypes.CT_DEVICE,
                                CLASS_NAME, "BackgroundTask", "Reading RotationAngle failed");
                        }

                        // A failure here resets m_UpDownMode to false and logs the driver's return
                        // code.
                        EICP_ReturnValue ret2 = m_panel.GetBoolValue(EICP_BoolValue.EICP_BV_IsUpDown, out bool tmp);
                        if (ret2 == EICP_ReturnValue.EICP_OK)
                        {
                            m_UpDownMode = tmp;
                        }
                        else
                        {
                            m_UpDownMode = false;
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgWarning, clsCore.enmClassTypes.CT_DEVICE,
                                CLASS_NAME, "BackgroundTask", "PanTiltRotateMode could not be evaluated. " + ret2);
                        }
                    }
                    if (m_LoggingBK)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgInfo, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME,
                            "bkGetPanRotate", "Finished");
                    }
                }

                // Voltage
                if (unchecked(TickCount - m_GetVoltageTimer) > 0 &&
                    m_panel != null)
                {
                    m_GetVoltageTimer = TickCount + cVoltageQueryTime;

                    if (m_LoggingBK)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgInfo,
                            clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "bkGetVoltage", "Start");
                    }

                    // add-ons
                    bool bVal;

                    lock (m_locker)
                    {
                        // The panel reports thousandths, so 12345 becomes 12.345.
                        if (m_panel.GetIntValue(EICP_IntValue.EICP_IV_Voltage1Thsndth, out iVal) ==
                            EICP_ReturnValue.EICP_OK)
                        {
                            m_valVoltage1valid = true;
                            m_valVoltage1 = iVal / 1000.0;
                        }
                        else
                        {
                            m_valVoltage1valid = false;
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgWarning, clsCore.enmClassTypes.CT_DEVICE,
                                CLASS_NAME, "BackgroundTask", "Reading VoltageBattery1 failed");
                        }

                        if (m_panel.GetIntValue(EICP_IntValue.EICP_IV_Voltage2Thsndth, out iVal) ==
                            EICP_ReturnValue.EICP_OK)
                        {
                            m_valVoltage2valid = true;
                            m_valVoltage2 = iVal / 1000.0;
                        }
                        else
                        {
                            m_valVoltage2valid = false;
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgWarning, clsCore.enmClassTypes.CT_DEVICE,
                                CLASS_NAME, "BackgroundTask", "Reading VoltageBattery2 failed");
                        }

                        // -1 marks the mask while it is rebuilt; because GetValue_Instance reads
                        // under the same lock, readers see only the value assigned at the end of
                        // this block.
                        m_valBatteryState = -1;

                        if (m_panel.GetBoolValue(EICP_BoolValue.EICP_BV_LowBattery, out bVal) ==
                                               EICP_ReturnValue.EICP_OK)
                        {
                            m_valBatteryStateValid = true;
                            // The low battery read starts the mask with bit 0, and each later
                            // successful read ORs in one more bit; for example, low battery plus
                            // battery 1 available gives 1 | 2 = 3.
                            iVal = bVal ? 1 << 0 : 0;
                        }
                        else
                        {
                            m_valBatteryStateValid = false;
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgWarning, clsCore.enmClassTypes.CT_DEVICE,
                                CLASS_NAME, "BackgroundTask", "Reading battery state failed");
                        }

                        if (m_panel.GetBoolValue(EICP_BoolValue.EICP_BV_Battery1Available, out bVal) ==
                        EICP_ReturnValue.EICP_OK)
                        {
                            iVal |= bVal ? 1 << 1 : 0;
                        }

                        if (m_panel.GetBoolValue(EICP_BoolValue.EICP_BV_Battery2Available, out bVal) ==
                        EICP_ReturnValue.EICP_OK)
                        {
                            iVal |= bVal ? 1 << 2 : 0;
                        }

                        if (m_panel.GetBoolValue(EICP_BoolValue.EICP_BV_Battery1Used, out bVal) ==
                        EICP_ReturnValue.EICP_OK)
                        {
                            iVal |= bVal ? 1 << 3 : 0;
                        }

                        if (m_panel.GetBoolValue(EICP_BoolValue.EICP_BV_Battery2Used, out bVal) ==
                        EICP_ReturnValue.EICP_OK)
                        {
                            iVal |= bVal ? 1 << 4 : 0;
                        }
                        if (m_panel.GetBoolValue(EICP_BoolValue.EICP_BV_LowBattery, out bVal) ==
                        EICP_ReturnValue.EICP_OK)
                        {
                            iVal |= bVal ? 1 << 8 : 0;
                        }
                        // Published under the lock; validity follows only the first low battery
                        // read, and the other bit reads do not affect it.
                        m_valBatteryState = iVal;
                    }
                    if (m_LoggingBK)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgInfo, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME,
                            "bkGetVoltage", "Finished");
                    }
                }

                // joystick
                if (unchecked(TickCount - m_GetJoyStickTimer) > 0 &&
                    m_panel != null)
                {
                    m_GetJoyStickTimer = TickCount + cJoystickQueryTime;

                    // 0xFF is passed through as given; this block runs only while m_panel exists,
                    // because its condition checks it.
                    m_Joystick.GetPositions(ref m_JoystickAxes, 0xFF);
                    // The absolute positions are copied for other code to read; only the
                    // unsuffixed Upos, Vpos, Zpos and Rpos values steer the panel here.
                    m_jvalX = m_JoystickAxes.XposAbs;
                    m_jvalY = m_JoystickAxes.YposAbs;
                    m_jvalZ = m_JoystickAxes.ZposAbs;
                    m_jvalR = m_JoystickAxes.RposAbs;
                    m_jvalU = m_JoystickAxes.UposAbs;
                    m_jvalV = m_JoystickAxes.VposAbs;

                    // The speed is the negated U axis. A new value is sent only if it differs from
                    // the last one sent and is either 0 or at least 8 in size. For example, Upos 5
                    // (giving -5) is ignored and the previous speed stays, while Upos 20 sends
                    // -20.
                    int newValue = -(int)m_JoystickAxes.Upos;
                    if (newValue != m_JoyPanTiltSpeed)
                    {
                        if (Math.Abs(newValue) >= 8 || newValue == 0)
                        {
                            if (m_LoggingBK)
                            {
                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgInfo, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME,
                                    "bkJoystick", "pan speed = " + newValue + ",  " + m_JoystickAxes.Upos);
                            }
                            if (commandDelayNeeded)
                            {
                                delay(cCommandDelay);
                            }
                            // The result is not checked; the speed is recorded as sent either way.
                            m_panel.SetIntValue(EICP_IntValue.EICP_IV_SpeedSetPanTiltM4, newValue);
                            commandDelayNeeded = true;

                            m_JoyPanTiltSpeed = newValue;
                        }
                    }
                    // The same rule applies to rotate, using the V axis.
                    newValue = -(int)m_JoystickAxes.Vpos;
                    if (newValue != m_JoyRotateSpeed)
                    {
                        if (Math.Abs(newValue) >= 8 || newValue == 0)
                        {
                            if (m_LoggingBK)
                            {
                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgInfo, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME,
                                    "bkJoystick", "rotate speed = " + newValue + ",  " + m_JoystickAxes.Vpos);
                            }
                            if (commandDelayNeeded)
                            {
                                delay(cCommandDelay);
                            }
                            m_panel.SetIntValue(EICP_IntValue.EICP_IV_SpeedSetRotateM4, newValue);
                            commandDelayNeeded = true;

                            m_JoyRotateSpeed = newValue;
                        }
                    }

                    // Z above 90 sends home once and pushes the next joystick poll 1000 ticks
                    // further out; Z must come back to exactly 0 before another home can fire.
                    if (!m_JoyExecutingHome && m_JoystickAxes.Zpos > 90)
                    {
                        m_JoyExecutingHome = true;
                        if (m_LoggingBK)
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgInfo, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME,
                                "bkJoystick", "camera home, " + m_JoystickAxes.Zpos);
                        }
                        if (commandDelayNeeded)
                        {
                            delay(cCommandDelay);
                        }
                        // The result is not checked; the latch was already set above.
                        m_panel.Execute(EICP_ExecuteCommand.EICP_EC_EYE_HomePosition);
                        m_GetJoyStickTimer += 1000;
                        commandDelayNeeded = true;
                    }
                    else if (m_JoystickAxes.Zpos == 0)
                    {
                        m_JoyExecutingHome = false;
                    }

                    // Focus steps have their own timer, but because this check sits inside the
                    // joystick block, it runs at most once per joystick poll.
                    if (unchecked(TickCount - m_JoyFocusTimer) > 0)
                    {
                        m_JoyFocusTimer = TickCount + cJoyFocusTime;
                        // R beyond ±70 sends one unsharpen step (positive) or sharpen step
                        // (negative) per pass; values in between send nothing.
                        if (m_JoystickAxes.Rpos > 70)
                        {
                            if (m_LoggingBK)
                            {
                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgInfo, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME,
                                    "bkJoystick", "FocusIncrease" + m_JoystickAxes.Rpos);
                            }
                            if (commandDelayNeeded)
                            {
                                delay(cCommandDelay);
                            }
                            m_panel.Execute(EICP_ExecuteCommand.EICP_EC_WWW_UnSharpen);
                            commandDelayNeeded = true;
                        }
                        else if (m_JoystickAxes.Rpos < -70)
                        {
                            if (m_LoggingBK)
                            {
                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.msgInfo, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME,
                                    "bkJoystick", "FocusDecrease" + m_JoystickAxes.Rpos);
                            }
                            if (commandDelayNeeded)
                            {
                                delay(cCommandDelay);
                            }
                            m_panel.Execute(EICP_ExecuteCommand.EICP_EC_WWW_Sharpen);
                            commandDelayNeeded = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception ends the remaining polls of the current tick and is only logged;
                // timers already rescheduled keep their new due times.
                clsLogging.WriteException(clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "BackgroundTask", "", e);
            }
        }

        /// <summary>
        /// Busy-waits on ValvaRiaCOMM.msTimer instead of sleeping. It blocks the calling thread for
        /// ms milliseconds. With ms 0 or less it returns after a single check.
        /// </summary>
        private void delay(int ms)
        {
            // For example, a start of 5000 and ms 30 keep spinning until msTimer reaches 5030.
            int startTime = ValvaRiaCOMM.msTimer;

            do
            {
                //almost empty, wastes CPU time by purpose
            }
            while (ValvaRiaCOMM.msTimer < (startTime + ms));
        }
    }
}
