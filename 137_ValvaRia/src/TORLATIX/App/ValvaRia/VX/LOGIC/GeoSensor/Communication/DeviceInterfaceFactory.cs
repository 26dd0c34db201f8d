/*
 * Creates and initializes one device connection, then picks the wrapper subclass from the device
 * type the connection reports. If Init fails, the connection is closed, null is returned and the
 * failing code stays in result for the caller.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Communication;
using TORLATIX.MiraRio;
using ValvaRia.Measurement3D;
using ValvaRia.Measurement3D.GeoSensor.Communication;
using ValvaRia.Measurement3D.Interfaces;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Communication;

internal static class DeviceInterfaceFactory
{
    private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.DeviceInterfaceFactory";
    public static DeviceInterface? Create(out global::ValvaRia.VideoInterfaces.ReturnCodes result, IVxMessageHandler messageHandler, IMeasurement3DDatabaseHandler dbHandler, IGisDataProvider gisDataProvider)
    {
        // A new connection is built on every call; the wrappers in these files close it in their
        // Dispose.
        var device = new IBAK3DGSwc();
        result = device.Init();
        if (result != global::ValvaRia.VideoInterfaces.ReturnCodes.errNone)
        {
            device.Close();
            return null;
        }

        // Device types without a case of their own get DefaultInterface.
        switch (device.DeviceType)
        {
            //3D-MAChine III from IBAK 
            //3D-MAChine basic & 3D-MAChine basic mini from IBAK (one device type in the COMM)
            case ValvaRiaCOMM.Devices.Ibak3DGS:
                return new IBAKInterface(device);
            //Tube Navigator from Rausch
            case ValvaRiaCOMM.Devices.RauschLatras:
                return new RauschInterface(device);
            //2D-Sanysur T3 from iPEK
            case ValvaRiaCOMM.Devices.iPEK3D:
                return new iPEKInterface(device);
            //Simple 3D internal measurement
            case ValvaRiaCOMM.Devices.ValvaRiaSimple3D:
                // The connection is closed before it is handed over, so Simple3DInterface receives
                // a closed handle along with the message, database and GIS providers.
                device.Close();
                return new Simple3DInterface(device, messageHandler, dbHandler, gisDataProvider);
            default:
                return new DefaultInterface(device);
        }
    }
}
