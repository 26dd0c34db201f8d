/*
 * Finds a process's parent id by taking a Windows process snapshot and walking its entries until
 * one has the same id. It returns that entry's parent id, or -1 when no entry matches.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace TORLATIX.Core.Helpers
{
    /// <summary>
    /// Extension methods for System.Diagnostics.Process.
    /// </summary>
    public static class ProcessExtensions
    {
        /// <summary>
        /// Finds the parent process id of a process.
        /// </summary>
        /// <param name="process">The process.</param>
        /// <returns>The id of the parent process.</returns>
        public static int GetParentProcessId(this Process process)
        {
            IntPtr handle = IntPtr.Zero;
            try
            {
                handle = ProcessNativeMethods.CreateToolhelp32Snapshot(ProcessNativeMethods.SnapshotFlags.Process, 0);
                // The snapshot call signals failure with an invalid handle (-1), and zero is
                // checked as well. The handle is reset before throwing so the finally block does
                // not try to close it.
                if (handle == IntPtr.Zero || handle == new IntPtr(-1))
                {
                    int error = Marshal.GetLastWin32Error();
                    handle = IntPtr.Zero;
                    throw new Win32Exception(error, "CreateToolhelp32Snapshot failed");
                }

                // dwSize must hold the structure size before the first Process32First call, or the
                // enumeration fails.
                ProcessNativeMethods.PROCESSENTRY32 procEntry = new ProcessNativeMethods.PROCESSENTRY32 { dwSize = (uint)Marshal.SizeOf(typeof(ProcessNativeMethods.PROCESSENTRY32)) };
                if (!ProcessNativeMethods.Process32First(handle, ref procEntry))
                {
                    return -1;
                } // if

                do
                {
                    if (procEntry.th32ProcessID == process.Id)
                    {
                        // This is the parent id recorded when the process started; that parent may
                        // have exited since then.
                        return (int)procEntry.th32ParentProcessID;
                    }
                }
                while (ProcessNativeMethods.Process32Next(handle, ref procEntry));
            }
            finally
            {
                if (handle != IntPtr.Zero)
                    ProcessNativeMethods.CloseHandle(handle);
            } // try - finally

            return -1;
        } // GetParentProcessId
    }
}
