/*
 * Declares the stdcall callback that receives an EISCCallbackValue event code.
 */
using System.Runtime.InteropServices;
using MiveZa.Params;

namespace MiveZa.Utilities
{
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void SoftControlCallback(EISCCallbackValue aSystemData);
}
