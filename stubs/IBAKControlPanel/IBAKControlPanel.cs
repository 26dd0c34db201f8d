// Stand-in for IBAK's control panel library (IBAKControlPanel.IBAKControlPanel and its command and value ids in
// IBAKControlPanel.Commands) as the IBAK control panel device of the camera COMM calls it. A device is not rebuilt:
// the COM port and timeout the device sets are kept, no control panel type is available and none activates, and
// every command and value answers that no control panel is active.
using IBAKControlPanel.Commands;

namespace IBAKControlPanel.Commands
{
    public enum EICP_ReturnValue { EICP_OK = 0, EICP_NotActivated, EICP_NoMoreTypes }
    public enum EICP_ControlPanelType { EICP_CPT_Invalid_CP = 0 }
    public enum EICP_CameraDevice { Unknown = 0 }

    public enum EICP_ExecuteCommand
    {
        EICP_EC_EYE_HomePosition = 1,
        EICP_EC_FOCUS_AUTO = 2,
        EICP_EC_FOCUS_IC = 3,
        EICP_EC_FOCUS_ON = 4,
        EICP_EC_FOCUS_OUT = 5,
        EICP_EC_LasersOff = 6,
        EICP_EC_LasersOn = 7,
        EICP_EC_ResetLengthCounter = 8,
        EICP_EC_SpeedPanLeft = 9,
        EICP_EC_SpeedPanRight = 10,
        EICP_EC_SpeedStop = 11,
        EICP_EC_SpeedTiltDown = 12,
        EICP_EC_SpeedTiltUp = 13,
        EICP_EC_StopFocusIC = 14,
        EICP_EC_StopFocusOn = 15,
        EICP_EC_StopFocusOut = 16,
        EICP_EC_StopZoomIn = 17,
        EICP_EC_TT_Off = 18,
        EICP_EC_TT_On = 19,
        EICP_EC_WWW_Sharpen = 20,
        EICP_EC_WWW_UnSharpen = 21,
        EICP_EC_ZOOM_IN = 22,
    }

    public enum EICP_BoolValue
    {
        EICP_BV_AutofocusAutomaticAvailable = 1,
        EICP_BV_AutofocusAvailable = 2,
        EICP_BV_Battery1Available = 3,
        EICP_BV_Battery1Used = 4,
        EICP_BV_Battery2Available = 5,
        EICP_BV_Battery2Used = 6,
        EICP_BV_CameraTemperatureAvailable = 7,
        EICP_BV_GeoSenseAvailable = 8,
        EICP_BV_HDAvailable = 9,
        EICP_BV_IsUpDown = 10,
        EICP_BV_LowBattery = 11,
        EICP_BV_PanTiltRotateIsUpsideDown = 12,
        EICP_BV_SaveAutofocusAvailable = 13,
        EICP_BV_TrackingTransmitterAvailable = 14,
        EICP_BV_WarningLowBattery = 15,
        EICP_BV_WarningMicro = 16,
        EICP_BV_WarningNoCompass = 17,
        EICP_BV_WarningThermoNearLimit = 18,
        EICP_BV_WarningThermoTurnOff = 19,
        EICP_BV_ZoomAvailable = 20,
    }

    public enum EICP_DoubleValue
    {
        EICP_DV_LengthCounterValueM = 1,
        EICP_DV_PanAngle = 2,
        EICP_DV_Pressure1CameraBar = 3,
        EICP_DV_RotationAngle = 4,
    }

    public enum EICP_IntValue
    {
        EICP_IV_CameraFocusIntensity = 1,
        EICP_IV_CameraPowerSupplyLevel = 2,
        EICP_IV_CameraTemperature = 3,
        EICP_IV_CameraZoomAngle = 4,
        EICP_IV_CameraZoomSpeed = 5,
        EICP_IV_ConnectedCameraDevice = 6,
        EICP_IV_LaserCount = 7,
        EICP_IV_SpeedSetPanTiltM4 = 8,
        EICP_IV_SpeedSetRotateM4 = 9,
        EICP_IV_Voltage1Thsndth = 10,
        EICP_IV_Voltage2Thsndth = 11,
    }

    public enum EICP_StringValue
    {
        EICP_SV_CameraSWVersion = 1,
        EICP_SV_DLLVersion = 2,
        EICP_SV_SWVersion = 3,
        EICP_SV_SystemSWVersion = 4,
    }

}

namespace IBAKControlPanel
{

    public class IBAKControlPanel
    {
        string m_ComPortName = "";
        int m_InitTimeout;

        public EICP_ReturnValue SetComPortName(string portName) { m_ComPortName = portName; return EICP_ReturnValue.EICP_OK; }
        public void SetControlPanelInitTimeoutInMillseconds(int milliseconds) { m_InitTimeout = milliseconds; }
        public void ResetAvailableControlPanelTypeOutput() { }

        /// <summary>The next control panel type found on the port; there is none here.</summary>
        public EICP_ReturnValue GetNextAvailableControlPanelTypeName(out EICP_ControlPanelType type, out string name)
        {
            type = EICP_ControlPanelType.EICP_CPT_Invalid_CP;
            name = "";
            return EICP_ReturnValue.EICP_NoMoreTypes;
        }

        public EICP_ReturnValue ActivateControlPanel(EICP_ControlPanelType type) => EICP_ReturnValue.EICP_NotActivated;
        public void DeactivateControlPanel() { }

        public EICP_ReturnValue Execute(EICP_ExecuteCommand command) => EICP_ReturnValue.EICP_NotActivated;
        public EICP_ReturnValue GetBoolValue(EICP_BoolValue id, out bool value) { value = false; return EICP_ReturnValue.EICP_NotActivated; }
        public EICP_ReturnValue GetIntValue(EICP_IntValue id, out int value) { value = 0; return EICP_ReturnValue.EICP_NotActivated; }
        public EICP_ReturnValue GetDoubleValue(EICP_DoubleValue id, out double value) { value = 0; return EICP_ReturnValue.EICP_NotActivated; }
        public EICP_ReturnValue GetStringValue(EICP_StringValue id, out string value) { value = ""; return EICP_ReturnValue.EICP_NotActivated; }
        public EICP_ReturnValue SetIntValue(EICP_IntValue id, int value) => EICP_ReturnValue.EICP_NotActivated;
        public EICP_ReturnValue SetDoubleValue(EICP_DoubleValue id, double value) => EICP_ReturnValue.EICP_NotActivated;
    }
}
