/*
 * Holds one device handle and turns its return codes into the calls that measurement code makes,
 * while subclasses add device-specific start logic through StartMeasurement. Most wrappers report
 * true only when the device returns errNone. After Dispose the handle is null. The two properties
 * then fall back to 0 and NoDevice, while the other members call through the handle directly and
 * so need it open.
 */
using System;
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Configuration;
using TORLATIX.Core;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.MiraRio;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Communication;

internal abstract class DeviceInterface : IDisposable
{
    private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Communication.DeviceInterface";
    protected IBAK3DGSwc _device;
    public double HydrostaticHeight => _device?.HydrostaticHeight ?? 0;
    public ValvaRiaCOMM.Devices DeviceType => _device?.DeviceType ?? ValvaRiaCOMM.Devices.NoDevice;

    /// <summary>
    /// Messages are resolved once per instance, when the object is built, and are handed out
    /// through the error output of StartMeasurement.
    /// </summary>
    protected readonly string _devSetupFailedMsg = Translation.Txt(CLASS_NAME, "DevStartPosFailedMsg", "3D device set up failed. Measurement not started");
    protected readonly string _devStartMesFailedMsg = Translation.Txt(CLASS_NAME, "DevStartMesFailedMsg", "3D device failed to start measurement. Measurement not started.");
    protected readonly string _missingParamsMsg = Translation.Txt(CLASS_NAME, "3DSimFailedMsg", "Simple 3D not started, missing start position or direction");

    public enum CalibrationType
    {
        North,
        Map
    }

    protected DeviceInterface(IBAK3DGSwc device)
    {
        _device = device;
    }

    /// <summary>
    /// Puts the device at the origin and sets the given angle as the XY direction with a zero
    /// second angle; a subclass may also run a measurement cycle here.
    /// </summary>
    public virtual void AngleCalibration(double angleDegrees)
    {
        _device.SetStartPosition(0, 0, 0);
        _device.SetStartDirection(angleDegrees, 0);
    }

    public virtual global::ValvaRia.VideoInterfaces.ReturnCodes Update(ref double length, out double x, out double y, out double z)
    {
        return _device.Update(ref length, out x, out y, out z);
    }

    public virtual bool StopMeasurement()
    {
        return _device.StopMeasurement() == global::ValvaRia.VideoInterfaces.ReturnCodes.errNone;
    }

    public virtual bool SensorOrientationAvailable()
    {
        return _device.SensorOrientationAvailable() == global::ValvaRia.VideoInterfaces.ReturnCodes.errNone;
    }

    public virtual bool GetSensorOrientation(out double angleXY, out double angleZ)
    {
        return _device.GetSensorOrientation(out angleXY, out angleZ) == global::ValvaRia.VideoInterfaces.ReturnCodes.errNone;
    }

    public void LogStart(string sectionKey, string upstreamNodeKey, string downstreamNodeKey)
    {
        _device.SetObjectNames(sectionKey, upstreamNodeKey, downstreamNodeKey);
    }

    /// <summary>
    /// Closes the device and drops the handle, so a second Dispose does nothing.
    /// </summary>
    public virtual void Dispose()
    {
        _device?.Close();
        _device = null;
    }

    public abstract bool StartMeasurement(out string error, ref double distance, params object[] args);

    public virtual bool RequiresCalibration()
    {
        return false;
    }

    public virtual bool DeviceCalculatesPathFromObservations => false;
}
