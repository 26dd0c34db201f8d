/*
 * Declares the COM-visible contracts: a factory interface that hands out an ISoftControl, and the
 * control itself, whose methods take integer codes, report an int status and return read values
 * through out parameters. The 3DGS group sets a start position and direction, then starts a
 * measurement, updates it with length counter readings and stops it.
 */
using System.Runtime.InteropServices;
using MiveZa.Params;
using MiveZa.Utilities;

namespace MiveZa
{
    [ComVisible(true)]
    [Guid("82599a7f-7288-4cea-b6e5-f0eac435bc02")]
    public interface ISoftControlFactory
    {
        ISoftControl CreateWin32SoftControl();
    }

    [ComVisible(true)]
    [Guid("3eac38b8-fb76-42b9-a903-d375d8045ee6")]
    public interface ISoftControl
    {
        int Execute(int aCommand);
        int GetBoolValue(int aBoolValue, out bool aValue);
        int GetIntValue(int aIntValue, out int aValue);
        int GetDoubleValue(int aDoubleValue, out double aValue);
        int GetStringValue(int aStringValue, out string aValue);
        int SetIntValue(int aIntValue, int aValue);
        int SetDoubleValue(int aDoubleValue, double aValue);
        int SetStringValue(int aStringValue, string aValue);
        int SetOverlayText(
            int aRow,
            [MarshalAs(UnmanagedType.BStr)]
            string aOverlayText);
        int SetStartPosition3DGS(double aX, double aY, double aZ);
        int SetStartDirection3DGS(double aX, double aY);

        int Update3DGS(double aLengthCounterValue, out double aX, out double aY, out double aZ);
        int StartMeasurement3DGS(double aLengthCounterValue);
        int StopMeasurement3DGS();

        /// <summary>
        /// The delegate crosses as a raw function pointer, so the caller must keep the delegate
        /// object alive while it is registered; once it is collected, the native side holds a
        /// dangling pointer.
        /// </summary>
        int RegisterCallback(
            [MarshalAs(UnmanagedType.FunctionPtr)]
            SoftControlCallback aCallback);
        int UnregisterCallback(
            [MarshalAs(UnmanagedType.FunctionPtr)]
            SoftControlCallback aCallback);
    }
}
