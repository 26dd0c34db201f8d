using System;
using System.Runtime.InteropServices;

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// Keeps the computer from going to sleep while ValvaRia VX runs (the StayAwake setting,
    /// started by the main window's Load): Windows is told the system is in use.
    /// </summary>
    public static class StayAwake
    {
        private const uint ES_CONTINUOUS = 0x80000000;
        private const uint ES_SYSTEM_REQUIRED = 0x00000001;

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern uint SetThreadExecutionState(uint esFlags);

        public static void Start()
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                SetThreadExecutionState(ES_CONTINUOUS | ES_SYSTEM_REQUIRED);
        }

        /// <summary>Lets the computer sleep again (the main window closing).</summary>
        public static void Stop()
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                SetThreadExecutionState(ES_CONTINUOUS);
        }
    }
}
