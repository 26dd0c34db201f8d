/*
 * Starts a measurement from a single MeasurementStartParams argument. It sends the start position
 * with Z forced to 0, then the direction as an XY angle rounded to four decimals plus the Z angle
 * from DirectionZDeg. When the params carry no direction, the direction call is skipped and the
 * measurement is started directly.
 */
using System;
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Configuration;
using TORLATIX.Core;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.MiraRio;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Communication;

internal class iPEKInterface : DeviceInterface
{
    private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Communication.iPEKInterface";

    public iPEKInterface(IBAK3DGSwc device) : base(device)
    {
    }

    public override bool StartMeasurement(out string error, ref double distance,
        params object[] args)
    {
        error = "";
        Vector3D? startDirection = new Vector3D(0, 1, 0);
        double angleZ = 0;
        Point3D startPosition = Point3DHelper.Default;

        // Only exactly one argument is read; with none or several, the fallbacks are used:
        // direction (0, 1, 0), Z angle 0 and Point3DHelper.Default.
        if (args is { Length: 1 })
        {
            if (args[0] is MeasurementStartParams msParams)
            {
                startDirection = msParams.Direction;
                angleZ = msParams.DirectionZDeg;
                startPosition = msParams.StartPosition;
            }
        }

        if (_device.SetStartPosition(startPosition.X, startPosition.Y, 0) !=
            global::ValvaRia.VideoInterfaces.ReturnCodes.errNone)
        {
            error = _devSetupFailedMsg;
            return false;
        }

        if (startDirection != null)
        {
            // Rounding keeps four decimals, so 45.123456 becomes 45.1235.
            var startAngle = Math.Round(Vector3DTools.VectorXYAngle(startDirection.Value), 4);
            // A NaN angle is logged and ends the start before any direction is sent, but the start
            // position has already been set by then.
            if (double.IsNaN(startAngle))
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ERR, CLASS_NAME, nameof(StartMeasurement), "XY angle for start direction could not be calculated.");
                // Returns false with the setup failure message for the caller.
                error = _devSetupFailedMsg;
                return false;
            }

            if ((_device.SetStartDirection(startAngle, angleZ)) != global::ValvaRia.VideoInterfaces.ReturnCodes.errNone)
            {
                error = _devSetupFailedMsg;
                return false;
            }
        }

        if (_device.StartMeasurement(ref distance) != global::ValvaRia.VideoInterfaces.ReturnCodes.errNone)
        {
            error = _devStartMesFailedMsg;
            return false;
        }

        return true;
    }
}
