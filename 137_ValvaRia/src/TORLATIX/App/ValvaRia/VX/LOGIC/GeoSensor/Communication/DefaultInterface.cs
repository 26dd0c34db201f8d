/*
 * Starts a measurement on a device type that has no subclass of its own. It reads an optional
 * MeasurementStartParams from the first argument, then sends the start position, the start
 * direction and the start command to the wrapped device in that order. It stops at the first call
 * that does not return errNone.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Configuration;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.MiraRio;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Communication;

internal class DefaultInterface : DeviceInterface
{
    public DefaultInterface(IBAK3DGSwc deviceInterface) : base(deviceInterface)
    {
    }


    public override bool StartMeasurement(out string error, ref double distance,
        params object[] args)
    {
        error = "";
        Point3D startPosition = Point3DHelper.Default;
        // Fixed fallback used when no direction is given; its Z component is never sent, because
        // only X and Y reach SetStartDirection.
        Vector3D startDirection = new Vector3D(-1234, -1234, -1234);

        if (args is { Length: > 0 })
        {
            // Any other argument type is ignored and both fallbacks are kept.
            if (args[0] is MeasurementStartParams misProperties)
            {
                startPosition = misProperties.StartPosition;
                if (misProperties.Direction.HasValue)
                {
                    startDirection = misProperties.Direction.Value;
                }
            }
        }

        if (_device.SetStartPosition(startPosition.X, startPosition.Y, startPosition.Z) !=
            global::ValvaRia.VideoInterfaces.ReturnCodes.errNone)
        {
            error = _devSetupFailedMsg;
            return false;
        }

        if (_device.SetStartDirection(startDirection.X, startDirection.Y) != global::ValvaRia.VideoInterfaces.ReturnCodes.errNone)
        {
            error = _devSetupFailedMsg;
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
