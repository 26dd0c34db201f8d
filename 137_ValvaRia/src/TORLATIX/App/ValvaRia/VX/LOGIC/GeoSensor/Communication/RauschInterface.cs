/*
 * Wraps a device that reports it requires calibration. The constructor sends the origin as start
 * position, and AngleCalibration sends the origin and the angle, then starts and stops a
 * measurement. StartMeasurement turns the direction into a single XY angle, then starts, stops and
 * restarts the measurement; any failing step ends it with false.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Configuration;
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Communication;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.MiraRio;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Communication;

internal class RauschInterface : DefaultInterface
{
    public RauschInterface(IBAK3DGSwc deviceInterface) : base(deviceInterface)
    {
        _device.SetStartPosition(0, 0, 0);
    }

    public override void AngleCalibration(double angleDegrees)
    {
        double dummy = 0;
        _device.SetStartPosition(0, 0, 0);
        _device.SetStartDirection(angleDegrees, 0);
        // The distance from this run goes into a local and is discarded, and none of the four
        // return codes is checked.
        _device.StartMeasurement(ref dummy);
        _device.StopMeasurement();
    }

    public override bool RequiresCalibration()
    {
        return true;
    }

    public override bool StartMeasurement(out string error, ref double distance, params object[] args)
    {
        error = "";

        Point3D startPosition = Point3DHelper.Default;
        Vector3D startDirection = new Vector3D(-1234, -1234, -1234);

        if (args is { Length: > 0 })
        {
            if (args[0] is MeasurementStartParams misProperties)
            {
                startPosition = misProperties.StartPosition;
                if (misProperties.Direction.HasValue)
                {
                    startDirection = misProperties.Direction.Value;
                }
            }
        }

        if (_device.SetStartPosition(startPosition.X, startPosition.Y, startPosition.Z) != global::ValvaRia.VideoInterfaces.ReturnCodes.errNone)
        {
            error = _devSetupFailedMsg;
            return false;
        }

        // Only the XY angle of the direction is sent; when the params carry no direction, the
        // angle is computed from the fixed fallback vector.
        var angle = Vector3DTools.GetAngleXY(startDirection);
        if (_device.SetStartDirection(angle, -1234) != global::ValvaRia.VideoInterfaces.ReturnCodes.errNone)
        {
            error = _devSetupFailedMsg;
            return false;
        }

        if (_device.StartMeasurement(ref distance) != global::ValvaRia.VideoInterfaces.ReturnCodes.errNone)
        {
            error = _devStartMesFailedMsg;
            return false;
        }

        // A failing stop or second start is reported with the start-failure message, and distance
        // ends up holding the value from the second start.
        if (_device.StopMeasurement() != global::ValvaRia.VideoInterfaces.ReturnCodes.errNone)
        {
            error = _devStartMesFailedMsg;
            return false;
        }
        if (_device.StartMeasurement(ref distance) != global::ValvaRia.VideoInterfaces.ReturnCodes.errNone)
        {
            error = _devStartMesFailedMsg;
            return false;
        }
        return true;
    }
}
