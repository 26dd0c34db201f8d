/*
 * Callers wrap share access in a using block around Access: the private constructor opens the
 * connection through the Windows networking API and throws on any nonzero result. The UNC name it
 * builds is the only state, and Dispose cancels the connection by that same name.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace TORLATIX.ServiceHost
{
    /// <summary>
    /// Logs on to a computer's shares (\\host) with the given credentials for as long as it lives;
    /// Dispose drops the connection. A refused logon throws a Win32Exception.
    /// </summary>
    public class NetworkShareAccesser : IDisposable
    {
        private readonly string _remoteUnc;

        private NetworkShareAccesser(string remoteComputerName, string userName, string password)
        {
            // Leading backslashes are stripped before two are put in front, so "server" and
            // "\\server" both give "\\server".
            _remoteUnc = @"\\" + remoteComputerName.TrimStart('\\');
            var resource = new NETRESOURCE { dwType = RESOURCETYPE_DISK, lpRemoteName = _remoteUnc };
            // No local name is set, so no drive letter is mapped. The password comes before the
            // user name, as the native signature orders them.
            int result = WNetAddConnection2(resource, password, userName, 0);
            if (result != 0)
                throw new Win32Exception(result);
        }

        public static NetworkShareAccesser Access(string remoteComputerName, string userName, string password)
        {
            return new NetworkShareAccesser(remoteComputerName, userName, password);
        }

        public void Dispose()
        {
            // The force flag closes the connection even with files still open, and the result code
            // is not checked.
            WNetCancelConnection2(_remoteUnc, 0, true);
        }

        private const int RESOURCETYPE_DISK = 1;

        /// <summary>
        /// Sequential layout with the fields in exactly this order matches the native NETRESOURCE
        /// structure, so the fields must not be reordered.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private class NETRESOURCE
        {
            public int dwScope;
            public int dwType;
            public int dwDisplayType;
            public int dwUsage;
            public string lpLocalName;
            public string lpRemoteName;
            public string lpComment;
            public string lpProvider;
        }

        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        private static extern int WNetAddConnection2(NETRESOURCE lpNetResource, string lpPassword, string lpUsername, int dwFlags);

        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        private static extern int WNetCancelConnection2(string lpName, int dwFlags, bool fForce);
    }
}
