/*
 * Drives a camera-and-crawler inspection device through a native library, turning host function
 * and value requests, plus commands from its own remote-control window, into calls on a shared
 * library wrapper. Init_Instance opens the library once per process, because the wrapper lives in
 * a static field. BackgroundTask_Instance then polls each reading on its own tick schedule and
 * caches it in fields. GetValue_Instance serves those cached readings to the host under a lock.
 * StartCrawlerControl opens a window that sends its commands back through
 * ExecuteRenvenoUIFunction. The reel-position poll sets the connection flag, which gates every
 * other poll and every value's validity.
 */
using System;
using System.Windows.Forms;
using TORLATIX.Core;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio;

/// <summary>
/// A DeviceBase implementation whose *_Instance overrides are the hooks the base calls. It also
/// serves as the DevUI.IRenvenoUI command target for its control window. All hardware access goes
/// through the nested RenvenoLibraryInterface, and the static m_renvenoLibraryInterface is null
/// until Init_Instance succeeds.
/// </summary>
internal class Device_Renveno : DeviceBase, DevUI.IRenvenoUI
{
    /// <summary>
    /// Reports the last value passed with SetLocatingFrequency, not a value read back from the
    /// device. It is 0 until that command runs.
    /// </summary>
    public int LocatingFrequency
    {
        get
        {
            return m_LocatingFrequency;
        }
    }

    /// <summary>
    /// Maps one window command onto one library call. vi carries the on/off and index arguments,
    /// and vd carries the numeric setpoints. The three Get commands return the library's number.
    /// Every other path returns 0, so a setter's own library result never reaches the caller.
    /// </summary>
    public double ExecuteRenvenoUIFunction(DevUI.RenvenoUICommands cmd, int vi, double vd)
    {
        switch (cmd)
        {
            case DevUI.RenvenoUICommands.SetDevicePower:
                // Any non-zero vi turns the power on and 0 turns it off. The same rule applies to
                // the bright lights below.
                m_renvenoLibraryInterface.LibSetDevicePower(vi != 0);
                break;
            case DevUI.RenvenoUICommands.SetCameraBrightLights:
                m_renvenoLibraryInterface.LibSetCameraBrightLights(vi != 0);
                break;
            case DevUI.RenvenoUICommands.SetCameraScanJoint:
                m_renvenoLibraryInterface.LibSetCameraScanJoint();
                break;
            case DevUI.RenvenoUICommands.SetCameraAlign:
                m_renvenoLibraryInterface.LibSetCameraAlign();
                break;
            case DevUI.RenvenoUICommands.SetCrawlerLiftarmCenter:
                // vd passes straight through with no range check here, so limits are whatever the
                // native library enforces. The same holds for zoom, light, focus, positioning,
                // wheel diameter and max speed.
                m_renvenoLibraryInterface.LibSetCrawlerLiftarmCenter(vd);
                break;
            case DevUI.RenvenoUICommands.SetCameraZoom:
                m_renvenoLibraryInterface.LibSetCameraZoom(vd);
                break;
            case DevUI.RenvenoUICommands.SetCameraLight:
                m_renvenoLibraryInterface.LibSetCameraLight(vd);
                break;
            case DevUI.RenvenoUICommands.SetCameraFocus:
                m_renvenoLibraryInterface.LibSetCameraFocus(vd);
                break;
            case DevUI.RenvenoUICommands.SetCrawlerPositioning:
                m_renvenoLibraryInterface.LibSetCrawlerPositioning(vd);
                break;
            case DevUI.RenvenoUICommands.SetCrawlerWheelDiameter:
                m_renvenoLibraryInterface.LibSetCrawlerWheelDiameter(vd);
                break;
            case DevUI.RenvenoUICommands.SetCrawlerMaxSpeed:
                m_renvenoLibraryInterface.LibSetCrawlerMaxSpeed(vd);
                break;
            case DevUI.RenvenoUICommands.SetLocatingFrequency:
                // The value is stored before the library call, so LocatingFrequency shows the
                // requested value even when the library is not open and the wrapper returns 0
                // without calling the native function.
                m_LocatingFrequency = vi;
                m_renvenoLibraryInterface.LibSetCrawlerFrequencyLocation(vi);
                break;
            case DevUI.RenvenoUICommands.PanRight:
                // vi selects one fixed (pivoting, rotation) pair for LibSetCameraPan. For example,
                // vi 2 sends (-90, -180). Any vi other than 1, 2 or 3, including 0, falls to the
                // default of (90, 0).
                switch (vi)
                {
                    case 1:
                        m_renvenoLibraryInterface.LibSetCameraPan(45d, 0d);
                        break;
                    case 2:
                        m_renvenoLibraryInterface.LibSetCameraPan(-90d, -180d);
                        break;
                    case 3:
                        m_renvenoLibraryInterface.LibSetCameraPan(-45d, -180d);
                        break;
                    default:
                        m_renvenoLibraryInterface.LibSetCameraPan(90d, 0d);
                        break;
                }

                break;
            case DevUI.RenvenoUICommands.PanLeft:
                // Each entry here is its PanRight counterpart with the pivoting sign flipped and
                // the same rotation. For example, vi 3 sends (45, -180) against PanRight's (-45,
                // -180), and the default sends (-90, 0).
                switch (vi)
                {
                    case 1:
                        m_renvenoLibraryInterface.LibSetCameraPan(-45d, 0d);
                        break;
                    case 2:
                        m_renvenoLibraryInterface.LibSetCameraPan(90d, -180d);
                        break;
                    case 3:
                        m_renvenoLibraryInterface.LibSetCameraPan(45d, -180d);
                        break;
                    default:
                        m_renvenoLibraryInterface.LibSetCameraPan(-90d, 0d);
                        break;
                }

                break;
            case DevUI.RenvenoUICommands.PanDown:
                // For vi 1 no pan call is made, and the command returns 0 without touching the
                // device. The other entries send their pairs with rotation -90 or +90.
                switch (vi)
                {
                    case 1:
                        break;
                    case 2:
                        m_renvenoLibraryInterface.LibSetCameraPan(90d, -90d);
                        break;
                    case 3:
                        m_renvenoLibraryInterface.LibSetCameraPan(45d, -90d);
                        break;
                    default:
                        m_renvenoLibraryInterface.LibSetCameraPan(-90d, 90d);
                        break;
                }

                break;
            case DevUI.RenvenoUICommands.PanUp:
                // For vi 2, vi 3 and the default, each pair is the PanDown pair with the rotation
                // sign flipped. For example, vi 2 sends (90, 90) against PanDown's (90, -90).
                // Unlike PanDown, vi 1 does send a pair: (-45, -90).
                switch (vi)
                {
                    case 1:
                        m_renvenoLibraryInterface.LibSetCameraPan(-45d, -90d);
                        break;
                    case 2:
                        m_renvenoLibraryInterface.LibSetCameraPan(90d, 90d);
                        break;
                    case 3:
                        m_renvenoLibraryInterface.LibSetCameraPan(45d, 90d);
                        break;
                    default:
                        m_renvenoLibraryInterface.LibSetCameraPan(-90d, -90d);
                        break;
                }

                break;
            // The int identifier is widened to double for the return. When the library is not
            // open, the wrapper returns 0.
            case DevUI.RenvenoUICommands.GetCameraNumber:
                return m_renvenoLibraryInterface.LibGetCameraNumber();
            case DevUI.RenvenoUICommands.GetCrawlerNumber:
                return m_renvenoLibraryInterface.LibGetCrawlerNumber();
            case DevUI.RenvenoUICommands.GetReelNumber:
                return m_renvenoLibraryInterface.LibGetReelNumber();
            default:
                // Unknown commands are logged as warnings and then fall through to return 0.
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.General, "Device_RenvenoLocal", "ExecuteRenvenoUIFunction", "Function not supported: " + cmd);
                break;
        }

        return 0d;
    }

    /// <summary>
    /// Runs before Init_Instance. It fixes the device's distance unit at meters, which is the unit
    /// AdjustDistanceToAppUnit and AdjustDistanceFromAppUnit convert from and to. The (bool) casts
    /// throw InvalidCastException if a setting does not come back as a boxed bool.
    /// </summary>
    internal override ReturnCodes PreInit_Instance()
    {
        m_encoding = System.Text.Encoding.Unicode;
        m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;
        // m_Logging controls whether SetDistance logs each new reel distance.
        m_Logging = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName);
        m_LoggingBK = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName);
        return ReturnCodes.SUCCESS;
    }

    internal override ReturnCodes Init_Instance()
    {
        // The wrapper is static, so a second device instance, or a repeated Init, finds it already
        // set. It then returns SUCCESS without calling Open again, reusing the shared m_libOpened
        // state.
        if (m_renvenoLibraryInterface is not null)
        {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Message, clsCore.enmClassTypes.General, Device_Renveno.CLASS_NAME, "Init_Instance", "Renveno Library already opened. Skipping reopen");
            return ReturnCodes.SUCCESS;
        }

        m_renvenoLibraryInterface = new();

        // LibOpen returns the native int code widened to double, so comparing it with the int
        // constant 1 is exact.
        double openRes = m_renvenoLibraryInterface.LibOpen();

        if (openRes == RenvenoLibraryInterface.RETURN_CODE_SUCCESS)
        {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Message, clsCore.enmClassTypes.General, Device_Renveno.CLASS_NAME, "Init_Instance", "Renveno Library successfully opened");
            return ReturnCodes.SUCCESS;
        }

        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.General, Device_Renveno.CLASS_NAME, "Init_Instance", "Error opening the Renveno Library: " + openRes);
        // Clearing the static field on failure means the next Init_Instance tries to open the
        // library again instead of taking the already-opened shortcut.
        m_renvenoLibraryInterface = null;
        return ReturnCodes.E_GENERALFAIL;
    }

    /// <summary>
    /// Tears down only the control window. The shared library wrapper and its open state are left
    /// as they are. Any exception from Close or Dispose is logged and not rethrown.
    /// </summary>
    internal override void Shutdown_Instance()
    {
        try
        {
            if (m_UserInterface is not null)
            {
                m_UserInterface.Close();
                m_UserInterface.Dispose();
            }

            // Cleared even when no window existed, so the field never refers to a disposed form.
            m_UserInterface = null;
        }
        catch (Exception ex2)
        {
            clsLogging.WriteException(clsCore.enmClassTypes.General, Device_Renveno.CLASS_NAME, "Shutdown_Instance", "", ex2);
        }
    }

    /// <summary>
    /// Advertises exactly the two IDs that ExecuteFunction_Instance handles. Both switches have to
    /// change together when a function is added.
    /// </summary>
    internal override ReturnCodes CheckFunction_Instance(Functions functionID)
    {
        if (functionID == Functions.PAN_RIGHT || functionID == Functions.StartCrawlerControl)
        {
            return ReturnCodes.SUCCESS;
        }

        return ReturnCodes.E_NOTSUPPORTED;
    }

    internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
    {
        ReturnCodes result;
        switch (functionID)
        {
            case Functions.PAN_RIGHT:
                // The PAN_RIGHT ID is handled as a distance-unit change: i1 is cast to
                // DistanceUnits and handed to the inherited SetAppDistanceUnit. An enum cast in C#
                // does not check that i1 is a defined member.
                result = SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);
                break;
            case Functions.StartCrawlerControl:
                result = StartCrawlerControl();
                break;
            default:
                result = ReturnCodes.E_NOTSUPPORTED;
                break;
        }

        return result;
    }

    /// <summary>
    /// This list has to stay in step with the cases in GetValue_Instance, because the host calls
    /// GetValue only for IDs that report SUCCESS here.
    /// </summary>
    internal override ReturnCodes CheckValue_Instance(Values valueID)
    {
        switch (valueID)
        {
            case Values.REEL_POSITIONING:
            case Values.REEL_TOTAL_DISTANCE:
            case Values.CRAWLER_SLOPE:
            case Values.CRAWLER_SLOPE_T:
            case Values.CAMERA_SLOPE:
            case Values.CAMERA_SLOPE_T:
            case Values.CAMERA_INTERNALPRESSURE_PERC:
            case Values.CAMERA_PIVOTINGANGLE:
            case Values.CAMERA_ANGLEOFROTATION:
            case Values.CRAWLER_SPEED:
            case Values.DEVICE_BATTERYCAPACITY_PERC:
            case Values.CAMERA_PIVOTINGANGLE_SGN:
            case Values.CAMERA_ANGLEOFROTATION_SGN:
            case Values.CAMERA_ZOOM:
            case Values.CAMERA_LIGHT:
            case Values.CAMERA_FOCUS:
                return ReturnCodes.SUCCESS;
            default:
                return ReturnCodes.E_NOTSUPPORTED;
        }
    }

    /// <summary>
    /// REEL_POSITIONING is the only writable value, matching the single case in SetValue_Instance.
    /// </summary>
    internal override ReturnCodes CheckValueSet_Instance(Values valueID)
    {
        if (valueID == Values.REEL_POSITIONING)
        {
            return ReturnCodes.SUCCESS;
        }

        return ReturnCodes.E_NOTSUPPORTED;
    }

    internal override double GetValue_Instance(Values valueID, out bool IsValid)
    {
        double result;
        // The lock pairs with the locked writes in BackgroundTask_Instance. A read therefore
        // cannot see a reel position before its unit conversion, or a pivoting angle from a
        // different poll than its rotation.
        lock (m_locker)
        {
            // Validity follows the connection flag that the reel-position poll sets, so every
            // known value turns valid or invalid together.
            IsValid = m_ConnectionFlag;
            switch (valueID)
            {
                case Values.REEL_POSITIONING:
                    result = m_ValReelPositioning;
                    break;
                case Values.REEL_TOTAL_DISTANCE:
                    result = m_ValReelTotalDistance;
                    break;
                case Values.CRAWLER_SLOPE:
                    result = m_ValCrawlerSlope;
                    break;
                case Values.CRAWLER_SLOPE_T:
                    result = m_ValCrawlerSlope_dev;
                    break;
                case Values.CAMERA_SLOPE_T:
                    result = m_ValCameraSlope_dev;
                    break;
                case Values.CAMERA_SLOPE:
                    result = m_ValCameraSlope;
                    break;
                case Values.CAMERA_INTERNALPRESSURE_PERC:
                    result = m_ValCameraInternalPressurePercentage;
                    break;
                case Values.CAMERA_PIVOTINGANGLE:
                    result = m_ValCameraPivotingAngle;
                    break;
                case Values.CAMERA_ANGLEOFROTATION:
                    {
                        // Negates the stored rotation. If the pivoting angle is negative, it also
                        // adds 180 and wraps results above 180 back into range. Example: rotation
                        // 30 with pivot -10 gives -30 + 180 = 150. Rotation -60 with pivot -5
                        // gives 60 + 180 = 240, which wraps to -120. With pivot 0 or above,
                        // rotation 30 simply becomes -30.
                        var angleOfRotation = -m_ValCameraAngleOfRotation;

                        if (m_ValCameraPivotingAngle is < 0)
                        {
                            angleOfRotation = angleOfRotation + 180;

                            if (angleOfRotation > 180)
                            {
                                angleOfRotation = angleOfRotation - 360;
                            }
                        }

                        result = angleOfRotation;
                        break;
                    }
                case Values.CAMERA_PIVOTINGANGLE_SGN:
                    result = m_ValCameraPivotingAngle;
                    break;
                case Values.CAMERA_ANGLEOFROTATION_SGN:
                    result = m_ValCameraAngleOfRotation;
                    break;
                case Values.DEVICE_BATTERYCAPACITY_PERC:
                    result = m_ValDeviceBatteryCapacityPercentage;
                    break;
                case Values.CRAWLER_SPEED:
                    result = m_ValCrawlerSpeed;
                    break;
                case Values.CAMERA_FOCUS:
                    result = m_ValCameraFocus;
                    break;
                case Values.CAMERA_LIGHT:
                    result = m_ValCameraLight;
                    break;
                case Values.CAMERA_ZOOM:
                    result = m_ValCameraZoom;
                    break;
                default:
                    IsValid = false;
                    // -999999 is the "no value" marker for IDs this device does not report, and
                    // the sentinel check below produces the same marker.
                    result = -999999d;
                    break;
            }
        }

        // Polling stores the library's not-supported sentinel, int.MaxValue, unconverted. Any
        // value still equal to it becomes -999999 and is marked invalid. For example, an
        // unsupported crawler slope is copied raw into m_ValCrawlerSlope so that it is caught
        // here.
        if (result == RenvenoLibraryInterface.RETURN_CODE_NOT_SUPPORTED_FEATURE)
        {
            result = -999999d;
            IsValid = false;
        }

        return result;
    }

    /// <summary>
    /// Any value not listed, including CRAWLER_SLOPE, CAMERA_SLOPE and both reel values, reports
    /// UNKNOWN.
    /// </summary>
    internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
    {
        switch (valueID)
        {
            case Values.CRAWLER_SLOPE_T:
            case Values.CAMERA_SLOPE_T:
                return MeasuringUnits.DEGREE;
            case Values.CAMERA_INTERNALPRESSURE_PERC:
                return MeasuringUnits.PERCENT;
            case Values.CAMERA_PIVOTINGANGLE:
            case Values.CAMERA_ANGLEOFROTATION:
                return MeasuringUnits.DEGREE;
            case Values.DEVICE_BATTERYCAPACITY_PERC:
                return MeasuringUnits.PERCENT;
            case Values.CRAWLER_SPEED:
                return MeasuringUnits.METER;
            case Values.CAMERA_PIVOTINGANGLE_SGN:
            case Values.CAMERA_ANGLEOFROTATION_SGN:
                return MeasuringUnits.DEGREE;
            case Values.CAMERA_FOCUS:
            case Values.CAMERA_ZOOM:
                return MeasuringUnits.METER;
            case Values.CAMERA_LIGHT:
                return MeasuringUnits.PERCENT;
            default:
                return MeasuringUnits.UNKNOWN;
        }
    }

    /// <summary>
    /// Only REEL_POSITIONING is written. Every other ID returns E_NOTSUPPORTED without any device
    /// call.
    /// </summary>
    internal override ReturnCodes SetValue_Instance(Values valueID, double value)
    {
        if (valueID == Values.REEL_POSITIONING)
        {
            return SetDistance(value);
        }

        return ReturnCodes.E_NOTSUPPORTED;
    }

    /// <summary>
    /// Every OSD object gets a fresh entry built only from its ID, with no per-object filtering.
    /// </summary>
    internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
    {
        return new ObjectTableEntry(objectID);
    }

    /// <summary>
    /// Reports 1 for ZOOM_ON_OFF and 0 for every other function, regardless of i1.
    /// </summary>
    internal override int QueryFeature_Instance(Functions functionID, int i1)
    {
        if (functionID == Functions.ZOOM_ON_OFF)
        {
            return 1;
        }

        return 0;
    }

    /// <summary>
    /// Converts an app-unit distance to device meters and writes it to the reel. SetValue_Instance
    /// calls it without the flag. With isSatDistance true, it refuses before any conversion. It
    /// returns SUCCESS whatever the library returned.
    /// </summary>
    private ReturnCodes SetDistance(double newDistance, bool isSatDistance = false)
    {
        if (isSatDistance)
        {
            return ReturnCodes.E_NOTSUPPORTED;
        }

        // The conversion works by ref, so both the library call and the log line see the meter
        // value, not the caller's value.
        AdjustDistanceFromAppUnit(ref newDistance);
        m_renvenoLibraryInterface.LibSetReelPositioning(newDistance);
        if (m_Logging)
        {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Message, clsCore.enmClassTypes.General, Device_Renveno.CLASS_NAME, "SetDistance", "new distance=" + newDistance);
        }

        return ReturnCodes.SUCCESS;
    }

    /// <summary>
    /// Opens at most one remote-control window. It searches Application.OpenForms first, so the
    /// check covers a window opened by any instance of this device.
    /// </summary>
    private ReturnCodes StartCrawlerControl()
    {
        foreach (Form openForm in Application.OpenForms)
        {
            // The comparison is by exact type, so a form derived from UIDevice_RenvenoRemote does
            // not count as an open control window.
            if (openForm.GetType() == typeof(DevUI.UIDevice_RenvenoRemote))
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Message, clsCore.enmClassTypes.General, "Device_RenvenoLocal", "StartCrawlerControl", "The crawler control is already open");
                openForm.BringToFront();
                // E_BUSY tells the caller that a window already exists. That window has been
                // brought to the front rather than duplicated.
                return ReturnCodes.E_BUSY;
            }
        }

        // The window receives this device so its commands come back through
        // ExecuteRenvenoUIFunction.
        m_UserInterface = new DevUI.UIDevice_RenvenoRemote { DeviceInterface = this };
        // Show is non-modal, so this returns SUCCESS at once while the window keeps running on the
        // UI message loop.
        m_UserInterface.Show();
        return ReturnCodes.SUCCESS;
    }

    /// <summary>
    /// Called repeatedly with a tick count. Each reading has a "next due" tick field, and a reading
    /// is fetched when the signed difference from that tick turns positive. The reel position
    /// always polls first, because it sets m_ConnectionFlag, which every later block requires. Any
    /// exception aborts the rest of the pass and is logged.
    /// </summary>
    internal override void BackgroundTask_Instance(int TickCount)
    {
        try
        {
            // The unchecked signed difference keeps the due-test correct when the tick counter
            // wraps past int.MaxValue, as long as intervals stay far below half the int range.
            // Example: due 1000 and TickCount 1121 gives 121 > 0, so it polls. TickCount 999 gives
            // -1, so it waits. The timers start at 0, so the first pass polls once TickCount is
            // positive.
            if (unchecked(TickCount - m_GetDistMainTimer) > 0)
            {
                // The added literals equal the cDistMainQueryTime-style constants rather than
                // reading them, so changing an interval means editing the literal here. The same
                // applies to every block below.
                m_GetDistMainTimer = TickCount + 120;
                // The native call runs outside the lock, so a slow library call does not block
                // GetValue_Instance. Only the store and conversion are locked.
                var reelPositioning = m_renvenoLibraryInterface.LibGetReelPositioning();
                lock (m_locker)
                {
                    m_ValReelPositioning = reelPositioning;

                    // The sentinel marks the device as disconnected. The raw sentinel stays in the
                    // field, unconverted, so GetValue_Instance can still recognise it. Any other
                    // reading, including the 0 a closed library returns, counts as connected.
                    if (m_ValReelPositioning != RenvenoLibraryInterface.RETURN_CODE_NOT_SUPPORTED_FEATURE)
                    {
                        m_ConnectionFlag = true;
                        AdjustDistanceToAppUnit(ref m_ValReelPositioning);
                    }
                    else
                    {
                        m_ConnectionFlag = false;
                    }
                }
            }

            // When the flag is false, this and every later block are skipped, and their cached
            // values keep their last readings.
            if (unchecked(TickCount - m_GetDistTotalTimer) > 0 && m_ConnectionFlag)
            {
                m_GetDistTotalTimer = TickCount + 400;
                var reelTotalDistance = m_renvenoLibraryInterface.LibGetReelTotalDistance();
                lock (m_locker)
                {
                    m_ValReelTotalDistance = reelTotalDistance;
                    // Only a supported total distance is converted. The sentinel is stored raw so
                    // GetValue_Instance can still recognise it.
                    if (m_ValReelTotalDistance != RenvenoLibraryInterface.RETURN_CODE_NOT_SUPPORTED_FEATURE)
                    {
                        AdjustDistanceToAppUnit(ref m_ValReelTotalDistance);
                    }
                }
            }

            if (unchecked(TickCount - m_GetInclinationLTimer) > 0 && m_ConnectionFlag)
            {
                m_GetInclinationLTimer = TickCount + 150;
                // The raw degrees go to the _dev field, which backs CRAWLER_SLOPE_T. These fields
                // are written without m_locker.
                m_ValCrawlerSlope_dev = m_renvenoLibraryInterface.LibGetCrawlerSlope();

                if (m_ValCrawlerSlope_dev != RenvenoLibraryInterface.RETURN_CODE_NOT_SUPPORTED_FEATURE)
                {
                    // Converts degrees to a percent grade as tan(angle) × 100. For example, 45°
                    // gives 100 and 5.71° gives about 10.
                    m_ValCrawlerSlope = (Math.Tan(m_ValCrawlerSlope_dev * (Math.PI / 180d))) * 100;
                }
                else
                {
                    // The sentinel is copied unconverted so GetValue_Instance turns it into
                    // -999999. Running tan on int.MaxValue degrees would produce a meaningless
                    // number.
                    m_ValCrawlerSlope = m_ValCrawlerSlope_dev;
                }
            }

            if (unchecked(TickCount - m_GetInclinationTTimer) > 0 && m_ConnectionFlag)
            {
                m_GetInclinationTTimer = TickCount + 150;
                // The horizontal-slope reading feeds the CAMERA_SLOPE values, with the same
                // degree-to-percent conversion as above.
                m_ValCameraSlope_dev = m_renvenoLibraryInterface.LibGetCrawlerHorizontalSlope();

                if (m_ValCameraSlope_dev != RenvenoLibraryInterface.RETURN_CODE_NOT_SUPPORTED_FEATURE)
                {
                    m_ValCameraSlope = (Math.Tan(m_ValCameraSlope_dev * (Math.PI / 180d))) * 100;
                }
                else
                {
                    m_ValCameraSlope = m_ValCameraSlope_dev;
                }
            }

            if (unchecked(TickCount - m_GetPressureTimer) > 0 && m_ConnectionFlag)
            {
                // The 5000-tick interval makes pressure one of the least frequent polls, with only
                // the battery poll slower.
                m_GetPressureTimer = TickCount + 5000;
                m_ValCameraInternalPressurePercentage = m_renvenoLibraryInterface.LibGetCameraInternalPressurePercentage();
            }

            if (unchecked(TickCount - m_GetPanTimer) > 0 && m_ConnectionFlag)
            {
                m_GetPanTimer = TickCount + 300;
                // Both angles are read before taking the lock and then stored together.
                // GetValue_Instance's rotation adjustment therefore always pairs a rotation with
                // the pivot from the same poll.
                var pivotingAngle = m_renvenoLibraryInterface.LibGetCameraPivotingAngle();
                var angleOfRotation = m_renvenoLibraryInterface.LibGetCameraAngleOfRotation();
                lock (m_locker)
                {
                    m_ValCameraPivotingAngle = pivotingAngle;
                    m_ValCameraAngleOfRotation = angleOfRotation;
                }
            }

            if (unchecked(TickCount - m_GetBatteryTimer) > 0 && m_ConnectionFlag)
            {
                // The 10000-tick interval is the longest of all the polls.
                m_GetBatteryTimer = TickCount + 10000;
                m_ValDeviceBatteryCapacityPercentage = m_renvenoLibraryInterface.LibGetDeviceBatteryCapacityPercentage();
            }

            if (unchecked(TickCount - m_GetMainSpeedTimer) > 0 && m_ConnectionFlag)
            {
                m_GetMainSpeedTimer = TickCount + 700;
                m_ValCrawlerSpeed = m_renvenoLibraryInterface.LibGetCrawlerSpeed();
            }

            if (unchecked(TickCount - m_GetCamFocusTimer) > 0 && m_ConnectionFlag)
            {
                m_GetCamFocusTimer = TickCount + 700;
                m_ValCameraFocus = m_renvenoLibraryInterface.LibGetCameraFocus();
            }

            if (unchecked(TickCount - m_GetCamZoomTimer) > 0 && m_ConnectionFlag)
            {
                m_GetCamZoomTimer = TickCount + 700;
                m_ValCameraZoom = m_renvenoLibraryInterface.LibGetCameraZoom();
            }

            // This is the same due-test as the blocks above, inverted into an early return.
            // Nothing follows the light poll, so returning here only skips that last read.
            if (unchecked(TickCount - m_GetCamLightTimer) <= 0 || !m_ConnectionFlag)
            {
                return;
            }

            m_GetCamLightTimer = TickCount + 700;
            m_ValCameraLight = m_renvenoLibraryInterface.LibGetCameraLight();
        }
        catch (Exception ex)
        {
            // Exceptions, including any raised by a native call, are logged and swallowed so the
            // next tick can run again.
            clsLogging.WriteException(clsCore.enmClassTypes.General, Device_Renveno.CLASS_NAME, "BackgrundTask", "", ex);
        }
    }

    // renveno library interface

    private class RenvenoLibraryInterface
    {
        #region renveno library return values

        /// <summary>
        /// The native functions' result codes. The wrappers return them as doubles.
        /// </summary>
        public const int RETURN_CODE_SUCCESS = 1;
        public const int RETURN_CODE_GENERALFAIL = -1;
        public const int RETURN_CODE_ERROR_CAN_BUS = -10;
        public const int RETURN_CODE_ERROR_JOYSTICK = -20;
        /// <summary>
        /// int.MaxValue is exactly representable as a double, so the == tests against double
        /// readings in this file match the sentinel exactly.
        /// </summary>
        public const int RETURN_CODE_NOT_SUPPORTED_FEATURE = int.MaxValue;

        #endregion renveno library return values

        #region Camera numbers

        /// <summary>
        /// Identifier values for comparison with LibGetCameraNumber's result. CAM_NUM_UNKNOWN is 0,
        /// which is also what LibGetCameraNumber returns when the library is not open.
        /// </summary>
        public const int CAM_NUM_CAMFLEX = 10464;
        public const int CAM_NUM_K70 = 5629;
        public const int CAM_NUM_K50D = 14954;
        public const int CAM_NUM_K28 = 14567;
        public const int CAM_NUM_K50 = 7639;
        public const int CAM_NUM_K50_V2 = 11600;
        public const int CAM_NUM_UNKNOWN = 0;

        #endregion Camera numbers

        #region Crawler numbers

        /// <summary>
        /// Crawler identifiers, written in hex, for comparison with LibGetCrawlerNumber's result.
        /// </summary>
        public const int CRAWLER_NUM_F100 = 0x3FBB;
        public const int CRAWLER_NUM_F200 = 0x2EBB;

        #endregion Crawler numbers

        #region Reel numbers

        /// <summary>
        /// Reel identifiers for comparison with LibGetReelNumber's result. REEL_NORMAL equals the 0
        /// that LibGetReelNumber returns when the library is not open.
        /// </summary>
        public const int REEL_CABLE = 10;
        public const int REEL_NORMAL = 0;

        #endregion Reel numbers

        // Renveno device funtions

        #region import open/close

        [System.Runtime.InteropServices.DllImport("RenvenoHardwareInterface.dll")]
        private static extern double Open();

        /// <summary>
        /// Every import binds by function name in RenvenoHardwareInterface.dll with default
        /// P/Invoke marshalling. The DLL is loaded on the first call, so a missing DLL surfaces as
        /// an exception at that call, not at startup.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("RenvenoHardwareInterface.dll")]
        private static extern double Close();

        #endregion import open/close

        #region import common

        /// <summary>
        /// With default marshalling, a bool parameter is passed as a 4-byte Win32 BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("RenvenoHardwareInterface.dll")]
        private static extern double SetDevicePower(bool val);

        [System.Runtime.InteropServices.DllImport("RenvenoHardwareInterface.dll")]
        private static extern double GetDeviceBatteryCapacityPercentage();

        [System.Runtime.InteropServices.DllImport("RenvenoHardwareInterface.dll")]
        private static extern double SetDeviceShutdown();

        #endregion import common

        #region import camera

        /// <summary>
        /// Unlike most imports, the identifier getters return int rather than double.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("RenvenoHardwareInterface.dll")]
        private static extern int GetCameraNumber();

        [System.Runtime.InteropServices.DllImport("RenvenoHardwareInterface.dll")]
        private static extern double SetCameraZoom(double val);

        [System.Runtime.InteropServices.DllImport("RenvenoHardwareInterface.dll")]
        private static extern double GetCameraZoom();

        [System.Runtime.InteropServices.DllImport("RenvenoHardwareInterface.dll")]
        private static extern double SetCameraLight(double val);

        [System.Runtime.InteropServices.DllImport("RenvenoHardwareInterface.dll")]
        private static extern double GetCameraLight();

        [System.Runtime.InteropServices.DllImport("RenvenoHardwareInterface.dll")]
        private static extern double SetCameraFocus(double val);

        [System.Runtime.InteropServices.DllImport("RenvenoHardwareInterface.dll")]
        private static extern double GetCameraFocus();

        [System.Runtime.InteropServices.DllImport("RenvenoHardwareInterface.dll")]
        private static extern double GetCameraSlope();

        [System.Runtime.InteropServices.DllImport("RenvenoHardwareInterface.dll")]
        private static extern double GetCameraInternalPressurePercentage();

        [System.Runtime.InteropServices.DllImport("RenvenoHardwareInterface.dll")]
        private static extern double GetCameraAngleOfRotation();

        [System.Runtime.InteropServices.DllImport("RenvenoHardwareInterface.dll")]
        private static extern double GetCameraPivotingAngle();

        [System.Runtime.InteropServices.DllImport("RenvenoHardwareInterface.dll")]
        private static extern double SetCameraBrightLights(bool val);

        [System.Runtime.InteropServices.DllImport("RenvenoHardwareInterface.dll")]
        private static extern double SetCameraScanJoint();

        [System.Runtime.InteropServices.DllImport("RenvenoHardwareInterface.dll")]
        private static extern double SetCameraAlign();

        /// <summary>
        /// The argument order is pivoting, then rotation. The pan tables in
        /// ExecuteRenvenoUIFunction pass their pairs in this order.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("RenvenoHardwareInterface.dll")]
        private static extern double SetCameraPan(double pivotingAngle, double rotationAngle);

        #endregion import camera

        #region import crawler

        [System.Runtime.InteropServices.DllImport("RenvenoHardwareInterface.dll")]
        private static extern double SetCrawlerLiftarmCenter(double val);

        [System.Runtime.InteropServices.DllImport("RenvenoHardwareInterface.dll")]
        private static extern double SetCrawlerFrequencyLocation(int val);

        [System.Runtime.InteropServices.DllImport("RenvenoHardwareInterface.dll")]
        private static extern double SetCrawlerMaxSpeed(double val);

        [System.Runtime.InteropServices.DllImport("RenvenoHardwareInterface.dll")]
        private static extern double GetCrawlerSlope();

        [System.Runtime.InteropServices.DllImport("RenvenoHardwareInterface.dll")]
        private static extern double GetCrawlerHorizontalSlope();

        [System.Runtime.InteropServices.DllImport("RenvenoHardwareInterface.dll")]
        private static extern double SetCrawlerPositioning(double val);

        [System.Runtime.InteropServices.DllImport("RenvenoHardwareInterface.dll")]
        private static extern double SetCrawlerWheelDiameter(double val);

        [System.Runtime.InteropServices.DllImport("RenvenoHardwareInterface.dll")]
        private static extern int GetCrawlerNumber();

        [System.Runtime.InteropServices.DllImport("RenvenoHardwareInterface.dll")]
        private static extern double GetCrawlerSpeed();

        #endregion import crawler

        #region import reel

        [System.Runtime.InteropServices.DllImport("RenvenoHardwareInterface.dll")]
        private static extern int GetReelNumber();

        [System.Runtime.InteropServices.DllImport("RenvenoHardwareInterface.dll")]
        private static extern double GetReelPositioning();

        [System.Runtime.InteropServices.DllImport("RenvenoHardwareInterface.dll")]
        private static extern double SetReelPositioning(double val);

        [System.Runtime.InteropServices.DllImport("RenvenoHardwareInterface.dll")]
        private static extern double GetReelTotalDistance();

        #endregion import reel

        /// <summary>
        /// Set only when Open returns RETURN_CODE_SUCCESS. It gates every wrapper, and since the
        /// one instance sits in a static field, the gate is shared process-wide.
        /// </summary>
        private bool m_libOpened;
        /// <summary>
        /// Holds the result of the most recent logging wrapper call and is overwritten on each
        /// call, so it only has meaning right after the assignment.
        /// </summary>
        private double m_libret;
        /// <summary>
        /// Truncates the native double to int before comparing with RETURN_CODE_SUCCESS. A failure
        /// code such as -10 is therefore returned as -10.0 and leaves m_libOpened false.
        /// </summary>
        public double LibOpen()
        {
            int num = (int)Open();
            if (num == RETURN_CODE_SUCCESS)
            {
                m_libOpened = true;
            }
            return num;
        }

        /// <summary>
        /// Clears the flag before calling Close, so later wrapper calls return 0 even if Close
        /// fails. When the library was never opened, it returns 0 without calling native code.
        /// </summary>
        public double LibClose()
        {
            if (m_libOpened)
            {
                m_libOpened = false;
                return Close();
            }

            return 0d;
        }

        /// <summary>
        /// Each setter follows the same pattern: return 0 when the library is not open, otherwise
        /// call the native function, log the argument with its result, and return that result. A 0
        /// result can mean either "not open" or a genuine 0 from the library.
        /// </summary>
        public double LibSetDevicePower(bool val)
        {
            if (!m_libOpened)
            {
                return 0d;
            }

            m_libret = SetDevicePower(val);

            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Message, clsCore.enmClassTypes.General, CLASS_NAME, "LibSetDevicePower", val + ", " + m_libret);

            return m_libret;
        }

        /// <summary>
        /// Getters do not log, since BackgroundTask_Instance calls them many times a second. When
        /// the library is not open they return 0, which the sentinel checks treat as a real
        /// reading.
        /// </summary>
        public double LibGetDeviceBatteryCapacityPercentage()
        {
            if (!m_libOpened)
            {
                return 0d;
            }

            return GetDeviceBatteryCapacityPercentage();
        }

        /// <summary>
        /// Follows the setter pattern: returns 0 when the library is not open, otherwise returns
        /// and logs the native result.
        /// </summary>
        public double LibSetDeviceShutdown()
        {
            if (!m_libOpened)
            {
                return 0d;
            }

            m_libret = SetDeviceShutdown();

            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Message, clsCore.enmClassTypes.General, CLASS_NAME, "LibSetDeviceShutdown", ", " + m_libret);

            return m_libret;
        }

        /// <summary>
        /// The int passes through the double m_libret and back. An int round-trips exactly through
        /// double, so the cast returns the same identifier.
        /// </summary>
        public int LibGetCameraNumber()
        {
            if (!m_libOpened)
            {
                return 0;
            }

            m_libret = GetCameraNumber();

            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Message, clsCore.enmClassTypes.General, CLASS_NAME, "LibGetCameraNumber", ", " + m_libret);

            return (int)m_libret;
        }

        public double LibSetCameraZoom(double val)
        {
            if (!m_libOpened)
            {
                return 0d;
            }

            m_libret = SetCameraZoom(val);

            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Message, clsCore.enmClassTypes.General, CLASS_NAME, "LibSetCameraZoom", val + ", " + m_libret);

            return m_libret;
        }

        public double LibGetCameraZoom()
        {
            if (!m_libOpened)
            {
                return 0d;
            }

            return GetCameraZoom();
        }

        public double LibSetCameraLight(double val)
        {
            if (!m_libOpened)
            {
                return 0d;
            }

            m_libret = SetCameraLight(val);

            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Message, clsCore.enmClassTypes.General, CLASS_NAME, "LibSetCameraLight ", val + ", " + m_libret);

            return m_libret;
        }

        public double LibGetCameraLight()
        {
            if (!m_libOpened)
            {
                return 0d;
            }

            return GetCameraLight();
        }

        public double LibSetCameraFocus(double val)
        {
            if (!m_libOpened)
            {
                return 0d;
            }

            m_libret = SetCameraFocus(val);

            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Message, clsCore.enmClassTypes.General, CLASS_NAME, "LibSetCameraFocus", val + ", " + m_libret);

            return m_libret;
        }

        public double LibGetCameraFocus()
        {
            if (!m_libOpened)
            {
                return 0d;
            }

            return GetCameraFocus();
        }

        public double LibGetCameraSlope()
        {
            if (!m_libOpened)
            {
                return 0d;
            }

            return GetCameraSlope();
        }

        public double LibGetCameraInternalPressurePercentage()
        {
            if (!m_libOpened)
            {
                return 0d;
            }

            return GetCameraInternalPressurePercentage();
        }

        public double LibGetCameraAngleOfRotation()
        {
            if (!m_libOpened)
            {
                return 0d;
            }

            return GetCameraAngleOfRotation();
        }

        public double LibGetCameraPivotingAngle()
        {
            if (!m_libOpened)
            {
                return 0d;
            }

            return GetCameraPivotingAngle();
        }

        public double LibSetCameraBrightLights(bool val)
        {
            if (!m_libOpened)
            {
                return 0d;
            }

            m_libret = SetCameraBrightLights(val);

            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Message, clsCore.enmClassTypes.General, CLASS_NAME, "LibSetCameraBrightLights", val + ", " + m_libret);

            return m_libret;
        }

        public double LibSetCameraScanJoint()
        {
            if (!m_libOpened)
            {
                return 0d;
            }

            m_libret = SetCameraScanJoint();

            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Message, clsCore.enmClassTypes.General, CLASS_NAME, "LibSetCameraScanJoint", ", " + m_libret);

            return m_libret;
        }

        public double LibSetCameraAlign()
        {
            if (!m_libOpened)
            {
                return 0d;
            }

            m_libret = SetCameraAlign();

            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Message, clsCore.enmClassTypes.General, CLASS_NAME, "LibSetCameraAlign", ", " + m_libret);

            return m_libret;
        }

        /// <summary>
        /// The angles are logged with one decimal place, while the library receives them at full
        /// precision.
        /// </summary>
        public double LibSetCameraPan(double pivotingAngle, double rotationAngle)
        {
            if (!m_libOpened)
            {
                return 0d;
            }

            m_libret = SetCameraPan(pivotingAngle, rotationAngle);

            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Message, clsCore.enmClassTypes.General, CLASS_NAME, "LibSetCameraPan", pivotingAngle.ToString("0.0") + ", " + rotationAngle.ToString("0.0") + ", " + m_libret);

            return m_libret;
        }

        public double LibSetCrawlerLiftarmCenter(double val)
        {
            if (!m_libOpened)
            {
                return 0d;
            }

            m_libret = SetCrawlerLiftarmCenter(val);

            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Message, clsCore.enmClassTypes.General, CLASS_NAME, "LibSetCrawlerLiftarmCenter", val + ", " + m_libret);

            return m_libret;
        }

        public double LibSetCrawlerFrequencyLocation(int val)
        {
            if (!m_libOpened)
            {
                return 0d;
            }

            m_libret = SetCrawlerFrequencyLocation(val);

            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Message, clsCore.enmClassTypes.General, CLASS_NAME, "LibSetCrawlerFrequencyLocation", val + ", " + m_libret);

            return m_libret;
        }

        public double LibSetCrawlerMaxSpeed(double val)
        {
            if (!m_libOpened)
            {
                return 0d;
            }

            m_libret = SetCrawlerMaxSpeed(val);

            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Message, clsCore.enmClassTypes.General, CLASS_NAME, "LibSetCrawlerMaxSpeed", val + ", " + m_libret);

            return m_libret;
        }

        public double LibGetCrawlerSlope()
        {
            if (!m_libOpened)
            {
                return 0d;
            }

            return GetCrawlerSlope();
        }

        public double LibGetCrawlerHorizontalSlope()
        {
            if (!m_libOpened)
            {
                return 0d;
            }

            return GetCrawlerHorizontalSlope();
        }

        public double LibSetCrawlerPositioning(double val)
        {
            if (!m_libOpened)
            {
                return 0d;
            }

            m_libret = SetCrawlerPositioning(val);

            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Message, clsCore.enmClassTypes.General, CLASS_NAME, "LibSetCrawlerPositioning", val + ", " + m_libret);

            return m_libret;
        }

        public double LibSetCrawlerWheelDiameter(double val)
        {
            if (!m_libOpened)
            {
                return 0d;
            }

            m_libret = SetCrawlerWheelDiameter(val);

            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Message, clsCore.enmClassTypes.General, CLASS_NAME, "LibSetCrawlerWheelDiameter", val + ", " + m_libret);

            return m_libret;
        }

        public int LibGetCrawlerNumber()
        {
            if (!m_libOpened)
            {
                return 0;
            }

            m_libret = GetCrawlerNumber();

            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Message, clsCore.enmClassTypes.General, CLASS_NAME, "LibGetCrawlerNumber", ", " + m_libret);

            return (int)m_libret;
        }

        public double LibGetCrawlerSpeed()
        {
            if (!m_libOpened)
            {
                return 0d;
            }

            return GetCrawlerSpeed();
        }

        public int LibGetReelNumber()
        {
            if (!m_libOpened)
            {
                return 0;
            }

            m_libret = GetReelNumber();

            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Message, clsCore.enmClassTypes.General, CLASS_NAME, "LibGetReelNumber", ", " + m_libret);

            return (int)m_libret;
        }

        public double LibGetReelPositioning()
        {
            if (!m_libOpened)
            {
                return 0d;
            }

            return GetReelPositioning();
        }

        public double LibSetReelPositioning(double val)
        {
            if (!m_libOpened)
            {
                return 0d;
            }

            m_libret = SetReelPositioning(val);

            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Message, clsCore.enmClassTypes.General, CLASS_NAME, "LibSetReelPositioning", val + ", " + m_libret);

            return m_libret;
        }

        public double LibGetReelTotalDistance()
        {
            if (!m_libOpened)
            {
                return 0d;
            }

            return GetReelTotalDistance();
        }
    }

    /// <summary>
    /// This is the name written to the log by most messages from this class and its nested wrapper.
    /// </summary>
    private const string CLASS_NAME = "Device_RenvenoLocal";
    private const clsLogging.enmMsgTypes MSG_TYPE = clsLogging.enmMsgTypes.Message;

    #region interval times

    /// <summary>
    /// Poll intervals in ticks. They have the same values as the literals BackgroundTask_Instance
    /// adds when it schedules the next poll.
    /// </summary>
    private const int cDistMainQueryTime = 120;
    private const int cDistTotalQueryTime = 400;
    private const int cInclinationLQueryTime = 150;
    private const int cInclinationTQueryTime = 150;
    private const int cPressureQueryTime = 5000;
    private const int cPanQueryTime = 300;
    private const int cBatteryQueryTime = 10000;
    private const int cMainSpeedQueryTime = 700;
    private const int cCamFocusQueryTime = 700;
    private const int cCamZoomQueryTime = 700;
    private const int cCamLightQueryTime = 700;
    private const int cVersionQueryTime = 200;
    /// <summary>
    /// Has the same value as RenvenoLibraryInterface.RETURN_CODE_NOT_SUPPORTED_FEATURE, the
    /// sentinel the polling and GetValue code compare against.
    /// </summary>
    private const int cFeatureNotSupported = int.MaxValue;

    #endregion interval times

    #region values

    /// <summary>
    /// Cached readings written by BackgroundTask_Instance and read by GetValue_Instance. Each keeps
    /// its last value while polling is paused by a lost connection.
    /// </summary>
    private double m_ValReelPositioning;
    private double m_ValReelTotalDistance;
    /// <summary>
    /// The _dev fields hold raw degrees from the library. Their partners without the suffix hold
    /// the derived percent grade, or the raw sentinel when the feature is unsupported.
    /// </summary>
    private double m_ValCrawlerSlope_dev;
    private double m_ValCrawlerSlope;
    private double m_ValCameraSlope;
    private double m_ValCameraSlope_dev;
    private double m_ValCameraInternalPressurePercentage;
    private double m_ValCameraAngleOfRotation;
    private double m_ValCameraPivotingAngle;
    private double m_ValDeviceBatteryCapacityPercentage;
    private double m_ValCrawlerSpeed;
    private double m_ValCameraZoom;
    private double m_ValCameraLight;
    private double m_ValCameraFocus;

    #endregion values

    #region variables

    /// <summary>
    /// Set only by the SetLocatingFrequency command and exposed through LocatingFrequency.
    /// </summary>
    private int m_LocatingFrequency;
    /// <summary>
    /// Each timer holds the tick at which its reading is next due, as compared in
    /// BackgroundTask_Instance.
    /// </summary>
    private int m_GetDistMainTimer;
    private int m_GetDistTotalTimer;
    private int m_GetInclinationLTimer;
    private int m_GetInclinationTTimer;
    private int m_GetPressureTimer;
    private int m_GetPanTimer;
    private int m_GetBatteryTimer;
    private int m_GetMainSpeedTimer;
    private int m_GetCamFocusTimer;
    private int m_GetCamZoomTimer;
    private int m_GetCamLightTimer;
    /// <summary>
    /// Guards the reel values, the connection flag updates, the pan angle pair and all of
    /// GetValue_Instance's reads.
    /// </summary>
    private readonly object m_locker = new();
    private bool m_Logging;
    private bool m_LoggingBK;

    #endregion variables

    #region UI, threading and library handling

    /// <summary>
    /// The open control window, set by StartCrawlerControl and closed and cleared by
    /// Shutdown_Instance.
    /// </summary>
    private DevUI.UIDevice_RenvenoRemote m_UserInterface;
    /// <summary>
    /// This is static, so the open native library and its m_libOpened flag are shared by all
    /// Device_Renveno instances in the process.
    /// </summary>
    private static RenvenoLibraryInterface m_renvenoLibraryInterface;

    #endregion UI, threading and library handling
}
