/*
 * Adds small members to partial Core classes: a sentinel value for reading settings, Translation's
 * access to the crypto coder, an alias class for message boxes, and the kernel32 Toolhelp
 * declarations used to walk the process list.
 */
using System;
using System.Runtime.InteropServices;

namespace TORLATIX.Core
{
    public partial class CoreLib
    {
        /// <summary>Default value that no setting holds; a read that returns it shows the key is missing (Settings.KeyExists).</summary>
        public const string RND_STR_1 = "~#TORLATIX.Core:no value#~";
    }

    public partial class Translation
    {
        /// <summary>
        /// Expression-bodied, so Core.CryptoLib is read anew on every use.
        /// </summary>
        private static CryptoCoder CryptoLib => Core.CryptoLib;
    }

    /// <summary>Message boxes under their older name (MBLib is the fuller class).</summary>
    public partial class clsMB : MBLib
    {
    }

    /// <summary>Toolhelp snapshot functions used by ProcessExtensions.GetParentProcessId.</summary>
    internal static partial class ProcessNativeMethods
    {
        [Flags]
        public enum SnapshotFlags : uint
        {
            /// <summary>
            /// TH32CS_SNAPPROCESS, the flag for a snapshot that lists the system's processes.
            /// </summary>
            Process = 0x00000002
        }

        /// <summary>
        /// Sequential layout mirrors the native PROCESSENTRY32W; dwSize must be set to
        /// Marshal.SizeOf of this struct before Process32First, or the call fails.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct PROCESSENTRY32
        {
            public uint dwSize;
            public uint cntUsage;
            public uint th32ProcessID;
            /// <summary>
            /// IntPtr so that the field takes pointer size and the following offsets match in both
            /// 32 and 64 bit processes.
            /// </summary>
            public IntPtr th32DefaultHeapID;
            public uint th32ModuleID;
            public uint cntThreads;
            public uint th32ParentProcessID;
            public int pcPriClassBase;
            public uint dwFlags;
            /// <summary>
            /// Inline buffer of 260 UTF-16 characters, MAX_PATH, as the native struct declares it.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szExeFile;
        }

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr CreateToolhelp32Snapshot(SnapshotFlags flags, uint processId);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        public static extern bool Process32First(IntPtr snapshot, ref PROCESSENTRY32 entry);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        public static extern bool Process32Next(IntPtr snapshot, ref PROCESSENTRY32 entry);

        /// <summary>
        /// Closes the snapshot handle from CreateToolhelp32Snapshot once the walk is finished; a
        /// failed snapshot returns INVALID_HANDLE_VALUE (-1), not zero.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool CloseHandle(IntPtr handle);
    }
}
