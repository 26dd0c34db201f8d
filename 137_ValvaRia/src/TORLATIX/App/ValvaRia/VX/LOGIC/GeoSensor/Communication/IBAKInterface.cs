/*
 * Starts a measurement with the start position from MeasurementStartParams and only the X and Y
 * parts of its direction. It falls back to the origin and the direction (0, 1, 0) when no such
 * parameter is passed.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Configuration;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.MiraRio;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Communication;


internal class IBAKInterface : DeviceInterface
{
    public IBAKInterface(IBAK3DGSwc device) : base(device)
    {
    }


    public override bool StartMeasurement(out string error, ref double distance, params object[] args)
    {
        error = "";
        Vector3D? startDirection = new Vector3D(0, 1, 0);
        Point3D startPosition = new Point3D(0, 0, 0);
        // Only args[0] is read; further arguments are ignored.
        if (args.Length > 0)
        {
            if (args[0] is MeasurementStartParams properties)
            {
                // A params object without a direction replaces the fallback with null, so the
                // method fails with the missing-parameters message after the start position has
                // already been sent.
                startDirection = properties.Direction;
                startPosition = properties.StartPosition;
            }
        }

        if (_device.SetStartPosition(startPosition.X, startPosition.Y, startPosition.Z) !=
            global::ValvaRia.VideoInterfaces.ReturnCodes.errNone)
        {
            error = _devSetupFailedMsg;
            return false;
        }

        if (startDirection == null)
        {
            error = _missingParamsMsg;
            return false;
        }

        if ((_device.SetStartDirection(startDirection.Value.X, startDirection.Value.Y)) != global::ValvaRia.VideoInterfaces.ReturnCodes.errNone)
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
