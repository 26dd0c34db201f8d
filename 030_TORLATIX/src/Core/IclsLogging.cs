/*
 * Declares the COM-visible logging interface: log level and application name properties,
 * initialisation from a COM client, writing plain, forced and object messages, checking and
 * setting per-ID log flags, and opening or closing a log file and the debug monitor. Because it is
 * IUnknown-based, clients bind by vtable order, so new members belong at the end.
 */
using System.Runtime.InteropServices;

namespace TORLATIX.Core
{
    [ComVisible(true)]
    [Guid("FE1E109B-5C80-45b7-90E5-BD939D4175C9")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]

    public interface IclsLogging
    {
        [DispId(1)] int LogLevelC { get; set; }
        [DispId(2)] string AppNameC { get; set; }

        [DispId(3)] void InitFromCOM(string appName, int indent);

        [DispId(4)] void WriteMsgC(clsLogging.enmMsgTypes msgType, clsCore.enmClassTypes msgClass, string className, string procName, string message);
        [DispId(5)] void WriteObjectC(clsLogging.enmMsgTypes msgType, clsCore.enmClassTypes msgClass, string className, string procName, string message, object obj);
        [DispId(6)] void WriteForcedMsgC(clsLogging.enmMsgTypes msgType, clsCore.enmClassTypes msgClass, string className, string procName, string message);

        [DispId(7)] bool IsMsgEnabledC(clsLogging.enmMsgTypes msgType, clsCore.enmClassTypes msgClass);
        [DispId(8)] int GetPrivateLogFlagsCOM(string idString, bool standardFlags);
        [DispId(9)] void SetPrivateLogFlagsCOM(string idString, bool standardFlags, int value);

        //open / close log file
        [DispId(10)] bool OpenLogFileC(string logFileName);
        [DispId(11)] bool CloseLogFileC();

        [DispId(12)] bool CloseDebugMonitorC();

    }
}
