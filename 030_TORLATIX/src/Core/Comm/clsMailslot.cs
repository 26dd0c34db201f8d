using System;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;

namespace TORLATIX.Core.Comm
{
    /// <summary>
    /// Holds one receiving mailslot handle and one sending handle. Both use -1 to mean "not open",
    /// every method checks for that value, and disposal closes whichever handle is open.
    /// </summary>
    public class clsMailslot : IDisposable
    {
        #region Fields, construction and disposal

        /// <summary>
        /// -1 is INVALID_HANDLE_VALUE, which CreateMailslot and CreateFile return on failure. After
        /// closing, a handle must be set back to -1, not zero, or the open checks misfire.
        /// </summary>
        IntPtr hInputSlot = new IntPtr(-1);
        IntPtr hOutputSlot = new IntPtr(-1);

        const char DELIMITER = ';';
        const string DELIMITERs = ";";
        string m_slotNameIn = "";
        string m_slotNameOut = "";
        string m_domainName = "";
        string m_FullSlotNameOut = "";

        /// <summary>
        /// Buffer for the Read* helpers. ReadData allocates a fresh array sized to each message it
        /// reads.
        /// </summary>
        byte[] m_DataIn = new byte[0];

        //http://msdn.microsoft.com/en-us/library/aa363806%28VS.85%29.aspx
        // mail slots (texte)
        // http://msdn.microsoft.com/en-us/library/aa363424%28v=vs.85%29.aspx
        // security attributes (VB6)

        private class Win32Com
        {
            internal const Int32 INVALID_HANDLE_VALUE = -1;
            internal const Int32 MAILSLOT_WAIT_FOREVER = -1;
            internal const UInt32 GENERIC_WRITE = 0x40000000;
            internal const UInt32 OPEN_EXISTING = 3;
            internal const UInt32 FILE_ATTRIBUTE_NORMAL = 0x80;
            internal const UInt32 FILE_SHARE_READ = 0x1;
            internal const UInt32 FILE_SHARE_WRITE = 0x2;

            //http://msdn.microsoft.com/en-us/library/aa363858(v=vs.85).aspx
            [DllImport("kernel32.dll", SetLastError = true)]
            internal static extern IntPtr CreateFile(
                string lpFileName,                    // pointer to name of the file
                UInt32 dwDesiredAccess,               // access (read-write) mode
                UInt32 dwShareMode,                   // share mode
                IntPtr lpSecurityAttributes,          // pointer to security attributes
                UInt32 dwCreationDisposition,         // how to create
                UInt32 dwFlagsAndAttributes,          // file attributes
                IntPtr hTemplateFile);                // handle to file with attributes to copy

            [DllImport("kernel32.dll", SetLastError = true)]
            internal static extern Boolean WriteFile(IntPtr fFile, byte[] lpBuffer,
                UInt32 nNumberOfBytesToWrite, out UInt32 lpNumberOfBytesWritten,
                IntPtr lpOverlapped);

            [DllImport("kernel32.dll", SetLastError = true)]
            internal static extern Boolean ReadFile(
                IntPtr hFile,			// handle to file
                [Out] byte[] lpBuffer,		    // data buffer
                UInt32 nNumberOfBytesToRead,	// number of bytes to read
                out UInt32 nNumberOfBytesRead,	// number of bytes read
                IntPtr lpOverlapped); 	// overlapped buffer

            [DllImport("kernel32.dll")]
            internal static extern bool CloseHandle(IntPtr hObject);

            //http://msdn.microsoft.com/en-us/library/aa363856(v=vs.85).aspx
            [DllImport("kernel32.dll", SetLastError = true)]
            internal static extern IntPtr CreateMailslot(
                 string lpFile,                		// mailslot name
                UInt32 nMaxMessageSize,      	// maximum message size
                UInt32 lReadTimeout,         	// maximum time before a 
                                                //     read operation times out
                IntPtr lpSecurityAttributes);	// SECURITY_ATTRIBUTES structure

            //http://msdn.microsoft.com/en-us/library/aa365147(v=vs.85).aspx
            [DllImport("kernel32.dll", SetLastError = true)]
            internal static extern Boolean GetMailslotInfo(
                IntPtr hMailslot,                   // mailslot handle
                out UInt32 lpMaxMessageSize,        // address of maximum message size
                out UInt32 lpNextSize,              // address of size of the 
                                                    //    next message
                out UInt32 lpMessageCount,          // address of number of messages
                out UInt32 lpReadTimeout);          // address of read time-out
        }

        //http://msdn.microsoft.com/en-us/library/aa379560(v=vs.85).aspx
        [StructLayout(LayoutKind.Sequential)]
        struct SECURITY_ATTRIBUTES
        {
            public int nLength;
            public IntPtr lpSecurityDescriptor;
            public int bInheritHandle;
        }

        public clsMailslot()
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        //free the memory; close file
        protected virtual void Dispose(bool disposing)
        {
            // Only unmanaged handles are owned, so the disposing and finalizer paths do the same
            // work. Resetting the handles to -1 makes a second call do nothing.
            if (hInputSlot != new IntPtr(-1))
            {
                Win32Com.CloseHandle(hInputSlot);
                hInputSlot = new IntPtr(-1);
            }
            if (hOutputSlot != new IntPtr(-1))
            {
                Win32Com.CloseHandle(hOutputSlot);
                hOutputSlot = new IntPtr(-1);
            }
        }

        ~clsMailslot()
        {
            Dispose(false);
        }

        #endregion

        #region Public Functions

        //this program / thread acts as server, 
        //other programs / threads talk to the mailslot as client
        //fast delivery mailslot
        //http://msdn.microsoft.com/en-us/library/aa363424(v=vs.85).aspx
        public int CreateMailslot(string MailslotName)
        {
            // Returns 0 or the Win32 error code. Calling this again closes the old handle first.
            // The name always refers to this machine; e.g. "In" opens \\.\mailslot\In.
            string slotName;
            IntPtr sa = IntPtr.Zero;
            IntPtr sd = IntPtr.Zero;

            //close, if maislot is already open
            if (hInputSlot != new IntPtr(-1))
            {
                Win32Com.CloseHandle(hInputSlot);
                hInputSlot = new IntPtr(-1);
            }

            slotName = "\\\\.\\mailslot\\" + MailslotName;
            m_slotNameIn = MailslotName;

            // An explicit DACL is built only when the process is elevated. It grants the current
            // user read, write and attribute access; otherwise the default security is used.
            if (clsCore.AppIsRunningAsAdministrator)
            {
                SECURITY_ATTRIBUTES secAttr = new SECURITY_ATTRIBUTES();
                FileSecurity acl = new FileSecurity();
                secAttr.nLength = Marshal.SizeOf(secAttr);

                FileSystemAccessRule fsa = new FileSystemAccessRule(WindowsIdentity.GetCurrent().Name, FileSystemRights.ReadData | FileSystemRights.WriteData | FileSystemRights.AppendData | FileSystemRights.ReadExtendedAttributes | FileSystemRights.WriteExtendedAttributes | FileSystemRights.ReadAttributes | FileSystemRights.WriteAttributes | FileSystemRights.ReadPermissions, AccessControlType.Allow);
                acl.SetAccessRule(fsa);
                // SECURITY_ATTRIBUTES holds a pointer, so the binary descriptor is copied into
                // unmanaged memory that must live until the create call returns.
                var sec = acl.GetSecurityDescriptorBinaryForm();
                sd = Marshal.AllocHGlobal(sec.Length);
                Marshal.Copy(sec, 0, sd, sec.Length);
                secAttr.lpSecurityDescriptor = sd;

                sa = Marshal.AllocHGlobal(Marshal.SizeOf(secAttr));
                Marshal.StructureToPtr(secAttr, sa, false);
            }

            // A size of 0 accepts messages of any size. A timeout of 0 makes ReadFile return at
            // once when nothing is waiting, which keeps the polling worker from blocking.
            hInputSlot = Win32Com.CreateMailslot(slotName,
                0, //no maximum message size
                0, //read returns immediately, even if no message has arrived
                sa);

            // sd and sa are allocated together, so a non-zero sa means both must be freed. They
            // are needed only during the create call.
            if (sa != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(sa);
                Marshal.FreeHGlobal(sd);
            }

            if (hInputSlot == new IntPtr(-1))
            {
                // This is valid because the import sets SetLastError = true.
                return Marshal.GetLastWin32Error();
            }

            return 0;
        }

        /// <summary>
        /// An empty DomainOrServerName targets this machine; otherwise the name is put in front,
        /// e.g. ("Out", "PC1") gives \\PC1\mailslot\Out. A null name throws at the Length check.
        /// Returns 0 or the Win32 error code.
        /// </summary>
        public int ConnectMailslot(string MailslotName, string DomainOrServerName)
        {
            IntPtr sa = IntPtr.Zero;
            IntPtr sd = IntPtr.Zero;

            //close, if maislot is already open
            if (hOutputSlot != new IntPtr(-1))
            {
                Win32Com.CloseHandle(hOutputSlot);
                hOutputSlot = new IntPtr(-1);
            }

            if (DomainOrServerName.Length > 0)
                m_FullSlotNameOut = "\\\\" + DomainOrServerName + "\\mailslot\\" + MailslotName;
            else
                m_FullSlotNameOut = "\\\\.\\mailslot\\" + MailslotName;

            // The names are kept so that ReConnectMailslot and SendData can reopen the handle
            // later.
            m_slotNameOut = MailslotName;
            m_domainName = DomainOrServerName;

            if (clsCore.AppIsRunningAsAdministrator)
            {
                SECURITY_ATTRIBUTES secAttr = new SECURITY_ATTRIBUTES();
                FileSecurity acl = new FileSecurity();
                secAttr.nLength = Marshal.SizeOf(secAttr);

                FileSystemAccessRule fsa = new FileSystemAccessRule(WindowsIdentity.GetCurrent().Name, FileSystemRights.ReadData | FileSystemRights.WriteData | FileSystemRights.AppendData | FileSystemRights.ReadExtendedAttributes | FileSystemRights.WriteExtendedAttributes | FileSystemRights.ReadAttributes | FileSystemRights.WriteAttributes | FileSystemRights.ReadPermissions, AccessControlType.Allow);
                acl.SetAccessRule(fsa);
                var sec = acl.GetSecurityDescriptorBinaryForm();
                sd = Marshal.AllocHGlobal(sec.Length);
                Marshal.Copy(sec, 0, sd, sec.Length);
                secAttr.lpSecurityDescriptor = sd;

                sa = Marshal.AllocHGlobal(Marshal.SizeOf(secAttr));
                Marshal.StructureToPtr(secAttr, sa, false);
            }

            // With OPEN_EXISTING, opening a local mailslot fails until its receiving side has
            // created it.
            hOutputSlot = Win32Com.CreateFile(
                m_FullSlotNameOut,			// pointer to name of the file
                Win32Com.GENERIC_WRITE,  // access (read-write) mode
                Win32Com.FILE_SHARE_READ | Win32Com.FILE_SHARE_WRITE, // share mode --> FILE_SHARE_READ | FILE_SHARE_WRITE
                sa, // pointer to security attributes
                Win32Com.OPEN_EXISTING, // how to create
                Win32Com.FILE_ATTRIBUTE_NORMAL,	// file attributes
                (IntPtr)0);		// handle to file with attributes to copy

            if (sa != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(sa);
                Marshal.FreeHGlobal(sd);
            }

            if (hOutputSlot == new IntPtr(-1))
            {
                return Marshal.GetLastWin32Error();
            }

            return 0;
        }

        /// <summary>
        /// Reopens the handle by the stored full name, without security attributes. On failure it
        /// returns -1, not the Win32 code.
        /// </summary>
        int ReConnectMailslot()
        {
            if (hOutputSlot != new IntPtr(-1))
            {
                Win32Com.CloseHandle(hOutputSlot);
                hOutputSlot = new IntPtr(-1);
            }

            hOutputSlot = Win32Com.CreateFile(
                m_FullSlotNameOut,			// pointer to name of the file
Win32Com.GENERIC_WRITE,  // access (read-write) mode
Win32Com.FILE_SHARE_READ | Win32Com.FILE_SHARE_WRITE, // share mode --> FILE_SHARE_READ | FILE_SHARE_WRITE
                (IntPtr)0, // pointer to security attributes
Win32Com.OPEN_EXISTING, // how to create
Win32Com.FILE_ATTRIBUTE_NORMAL,	// file attributes
                (IntPtr)0);		// handle to file with attributes to copy


            if (hOutputSlot == new IntPtr(-1))
                return -1;
            return 0;
        }

        public void Close()
        {
            this.Dispose();
        }

        /// <summary>
        /// Returns -1 with both counts at 0 when no receiving slot is open, the Win32 error if
        /// GetMailslotInfo fails, and 0 otherwise. With no message waiting, the next size is
        /// MAILSLOT_NO_MESSAGE (0xFFFFFFFF), so callers must check MessageCount first.
        /// </summary>
        public int CheckMailslot(out UInt32 MessageCount, out UInt32 NextMessageSize)
        {
            if (hInputSlot == new IntPtr(-1))
            {
                MessageCount = 0;
                NextMessageSize = 0;
                return -1;
            }

            UInt32 cbMaxMessage, cbMessage, MessageCount1, ReadTimeout;
            int LastError;

            //hInputSlot is return value from mailslot creation or connection
            Boolean fResult = Win32Com.GetMailslotInfo(hInputSlot, out cbMaxMessage,
                out cbMessage, out MessageCount1, out ReadTimeout);
            //cbMaxMessage = maximum message size
            //cbMessage = size of next message
            //MessageCount = number of messages waiting to be read
            //ReadTimeout = read() call returns if specified number of milliseconds elapse even if no message has arrived
            //              if ReadTimeOut is zero, returns immediately with some bytes to read or
            //                if no data available to read
            //              MAILSLOT_WAIT_FOREVER = infinite timeout

            LastError = Marshal.GetLastWin32Error();
            if (!fResult)
            {
                MessageCount = 0;
                NextMessageSize = cbMessage;
                return LastError;
            }

            MessageCount = MessageCount1;
            NextMessageSize = cbMessage;

            return 0;
        }

        public int SendData(byte[] Data)
        {
            int trynum;
            int retv;
            UInt32 dwNumberOfBytesWritten;

            // A failed write reopens the handle and writes again. With this value there are at
            // most two writes and two reconnects before it gives up.
            const int cMaxwriteTrys = 1;
            trynum = cMaxwriteTrys;

            // This also covers a failed ConnectMailslot: the stored name lets the first send try
            // again.
            if (hOutputSlot == new IntPtr(-1))
            {
                retv = ReConnectMailslot();
                if (retv != 0)
                    return retv;
            }
            while (!Win32Com.WriteFile(
            hOutputSlot,		// handle to file to write to		
            Data,				// pointer to data to write to file
            (UInt32)Data.GetLength(0),			// number of bytes to write
            out dwNumberOfBytesWritten,  // pointer to number of bytes written
            (IntPtr)0))			// pointer to structure needed for overlapped I/O
            {

                retv = ReConnectMailslot();
                if (retv != 0)
                    return retv;

                if (trynum-- <= 0)
                    return -1;
            }

            return 0;
        }

        /// <summary>
        /// Encoding.Default is the system ANSI code page. ReadString decodes with the same
        /// encoding, and characters outside that code page do not survive the round trip.
        /// </summary>
        public int SendString(String toSend)
        {
            byte[] ba;
            int i;

            //Parameter in byte umrechnen
            ba = new byte[System.Text.Encoding.Default.GetByteCount(toSend)];
            i = System.Text.Encoding.Default.GetBytes(toSend, 0, toSend.Length, ba, 0);

            return SendData(ba);
        }

        /// <summary>
        /// There is no escaping, so an element that contains ';' reads back as several elements.
        /// </summary>
        public int SendStringArr(String[] toSend)
        {
            //save data as string separated by semicolons
            return SendString(string.Join(DELIMITERs, toSend));
        }

        /// <summary>
        /// Layout: bytes 0-1 hold the low 16 bits of cmd, little-endian, bytes 2-3 are 0, and the
        /// text follows. Only 0..65535 survives; e.g. cmd 0x12345 is sent as 45 23 00 00 and read
        /// back as 0x2345, and cmd -1 reads back as 65535. A null string sends only the 4 command
        /// bytes.
        /// </summary>
        public int SendCmdString(int cmd, String toSend) //First 4 byte used for command integer
        {
            byte[] ba;
            if (toSend == null)
            {
                ba = new byte[4];
            }
            else
            {
                ba = new byte[System.Text.Encoding.Default.GetByteCount(toSend) + 4];

                //Parameter in byte umrechnen
                System.Text.Encoding.Default.GetBytes(toSend, 0, toSend.Length, ba, 4);
            }

            ba[0] = (byte)(cmd & 0xFF);
            ba[1] = (byte)((cmd >> 8) & 0xFF);
            ba[2] = 0;
            ba[3] = 0;

            return SendData(ba);
        }

        public int SendStringArr(int cmd, String[] toSend) //First 4 byte used for command integer
        {
            //save data as string separated by semicolons
            return SendCmdString(cmd, string.Join(DELIMITERs, toSend));
        }

        /// <summary>
        /// Reads at most one message. If the receiving slot was closed, it is recreated under the
        /// last name. When nothing is waiting, it returns 0 with NumberOfBytesRead at 0 and Data
        /// empty.
        /// </summary>
        public int ReadData(ref byte[] Data, out UInt32 NumberOfBytesRead)
        {
            int LastError;
            UInt32 MessageCount;

            if (hInputSlot == new IntPtr(-1))
            {
                var ret = CreateMailslot(m_slotNameIn);
                if (ret != 0)
                {
                    NumberOfBytesRead = 0;
                    return ret;
                }
            }

            int ret2 = CheckMailslot(out MessageCount, out NumberOfBytesRead);
            if (ret2 != 0)
            {
                NumberOfBytesRead = 0;
                return ret2;
            }

            if (MessageCount > 0)
            {
                // The buffer is sized to the waiting message, because a smaller buffer would make
                // ReadFile fail rather than return part of the message.
                Data = new byte[NumberOfBytesRead];
                if (!Win32Com.ReadFile(hInputSlot, Data, NumberOfBytesRead, out NumberOfBytesRead,
                          (IntPtr)0))
                {
                    NumberOfBytesRead = 0;
                    LastError = Marshal.GetLastWin32Error();
                    return LastError;
                }
                return 0;
            }
            else
            {
                Data = new byte[0];
                NumberOfBytesRead = 0;
                return 0;
            }

        }

        /// <summary>
        /// Any ReadData failure is reported as -1, not as the Win32 code.
        /// </summary>
        public int ReadString(out string s)
        {
            UInt32 noBytes;

            if (ReadData(ref m_DataIn, out noBytes) != 0)
            {
                s = "";
                return -1;
            }

            s = System.Text.Encoding.Default.GetString(m_DataIn);

            return 0;
        }

        public int ReadStringArr(out string[] sa)
        {
            UInt32 noBytes;

            if (ReadData(ref m_DataIn, out noBytes) != 0)
            {
                sa = new string[0];
                return -1;
            }

            //load data as string separated by semicolons
            var s = System.Text.Encoding.Default.GetString(m_DataIn);
            // An empty message splits into one empty element, not into an empty array.
            sa = s.Split(DELIMITER);

            return 0;
        }

        public int ReadCmdString(out int cmd, out string s) //First 4 byte used for command integer
        {
            UInt32 noBytes;

            if (ReadData(ref m_DataIn, out noBytes) != 0)
            {
                s = "";
                cmd = 0;
                return -1;
            }

            // No message or one shorter than 4 bytes gives cmd 0 and an empty string. Bytes 2-3
            // are 0 in messages from SendCmdString, so cmd is the 16-bit value that was sent.
            if (m_DataIn.Length < 4)
            {
                s = "";
                cmd = 0;
                return 0;
            }
            cmd = BitConverter.ToInt32(m_DataIn, 0);
            s = System.Text.Encoding.Default.GetString(m_DataIn, 4, m_DataIn.Length - 4);

            return 0;
        }

        public int ReadCmdStringArr(out int cmd, out string[] sa) //First 4 byte used for command integer
        {
            UInt32 noBytes;

            if (ReadData(ref m_DataIn, out noBytes) != 0)
            {
                sa = new string[0];
                cmd = 0;
                return -1;
            }
            if (m_DataIn.Length < 4)
            {
                sa = new string[0];
                cmd = 0;
                return 0;
            }

            cmd = BitConverter.ToInt32(m_DataIn, 0);
            //load data as string separated by semicolons
            var s1 = System.Text.Encoding.Default.GetString(m_DataIn, 4, m_DataIn.Length - 4);
            sa = s1.Split(DELIMITER);

            return 0;
        }

        /// <summary>
        /// This is the delimiter used by SendStringArr and the Read*Arr methods.
        /// </summary>
        public string ParamDelimiter
        {
            get { return DELIMITERs; }
        }

        #endregion
    } // clsMailslot
} // namespace
