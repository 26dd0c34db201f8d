/*
 * Sends and receives messages over Windows mailslots through kernel32 calls. One handle is a
 * mailslot this process creates and reads from, and the other is a write handle opened on a named
 * slot, on this machine or another. Callers create the read side with CreateMailslot and the write
 * side with ConnectMailslot, and the names are kept so that ReadData and SendData can reopen a
 * closed handle on their own. Strings are encoded with Encoding.Default, arrays are joined with
 * ';', and command messages carry a four-byte header before the text. The string read methods
 * share the m_DataIn buffer, and each read replaces it.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

using System.IO.Compression;


namespace TORLATIX.Core.Comm
{
    public class Mailslot : IDisposable
    {
        /// <summary>
        /// Split uses the char form and Join uses the string form; both are ';'. ParamDelimiter
        /// exposes the string form so callers can build or take apart the same format.
        /// </summary>
        private const char DELIMITER = ';';
        private const string DELIMITERs = ";";

        /// <summary>
        /// P/Invoke declarations for the kernel32 file and mailslot calls. The functions declared
        /// with SetLastError = true let Marshal.GetLastWin32Error report why a call failed.
        /// </summary>
        private class Win32Com
        {
            /// <summary>
            /// Handle-returning calls give this value, as an IntPtr, on failure. The class also
            /// stores it in a handle field to mean that the handle is closed.
            /// </summary>
            internal const int INVALID_HANDLE_VALUE = -1;
            internal const int MAILSLOT_WAIT_FOREVER = -1;

            internal const uint GENERIC_WRITE = 0x40000000;
            internal const uint OPEN_EXISTING = 3;
            internal const uint FILE_ATTRIBUTE_NORMAL = 0x80;
            internal const uint FILE_SHARE_READ = 0x00000001;
            internal const uint FILE_SHARE_WRITE = 0x00000002;

            [DllImport("kernel32.dll", SetLastError = true)]
            internal extern static IntPtr CreateFile(
                String lpFileName,
                uint dwDesiredAccess,
                uint dwShareMode,
                IntPtr lpSecurityAttributes,
                uint dwCreationDisposition,
                uint dwFlagsAndAttributes,
                IntPtr hTemplateFile);

            [DllImport("kernel32.dll", SetLastError = true)]
            internal extern static bool WriteFile(
                IntPtr fFile,
                byte[] lpBuffer,
                uint nNumberOfBytesToWrite,
                out uint lpNumberOfBytesWritten,
                IntPtr lpOverlapped);

            [DllImport("kernel32.dll", SetLastError = true)]
            internal extern static bool ReadFile(
                IntPtr hFile,
                [Out] byte[] lpBuffer,
                uint nNumberOfBytesToRead,
                out uint nNumberOfBytesRead,
                IntPtr lpOverlapped);

            [DllImport("kernel32.dll")]
            internal extern static bool CloseHandle(IntPtr hObject);

            [DllImport("kernel32.dll", SetLastError = true)]
            internal extern static IntPtr CreateMailslot(
                String lpFile,
                uint nMaxMessageSize,
                uint lReadTimeout,
                uint lpSecurityAttributes);

            [DllImport("kernel32.dll", SetLastError = true)]
            internal extern static bool GetMailslotInfo(
                IntPtr hMailslot,
                out uint lpMaxMessageSize,
                out uint lpNextSize,
                out uint lpMessageCount,
                out uint lpReadTimeout);
        }

        /// <summary>
        /// Read handle owned by this object, set by CreateMailslot. INVALID_HANDLE_VALUE means not
        /// open, and ReadData recreates the slot from m_slotNameIn when it finds that value.
        /// </summary>
        private IntPtr hInputSlot = (IntPtr)Win32Com.INVALID_HANDLE_VALUE;
        /// <summary>
        /// Write handle from CreateFile on the target slot. SendData reopens it from
        /// m_FullSlotNameOut when it is closed or when a write fails.
        /// </summary>
        private IntPtr hOutputSlot = (IntPtr)Win32Com.INVALID_HANDLE_VALUE;

        /// <summary>
        /// Name last given to CreateMailslot, without the \\.\mailslot\ prefix. ReadData uses it to
        /// recreate the read slot.
        /// </summary>
        private string m_slotNameIn = "";
        private string m_slotNameOut = "";
        private string m_domainName = "";
        /// <summary>
        /// Full path built by ConnectMailslot. ReConnectMailslot opens this same path again.
        /// </summary>
        private string m_FullSlotNameOut = "";

        /// <summary>
        /// Buffer that the string read methods pass to ReadData by ref. Each read replaces it with
        /// a new array sized to the message, or with an empty array when no message is waiting.
        /// </summary>
        private Byte[] m_DataIn = new Byte[0];

        public Mailslot() : base()
        {
        }

        // IDisposable implementation
        public void Dispose()
        {
            // SuppressFinalize spares the finalizer run, since the handles are already closed at
            // this point.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Dispose and the finalizer both reach this same handle closing. Resetting each field
            // to INVALID_HANDLE_VALUE makes a repeat call do nothing.
            if (hInputSlot != (IntPtr)Win32Com.INVALID_HANDLE_VALUE)
            {
                Win32Com.CloseHandle(hInputSlot);
                hInputSlot = (IntPtr)Win32Com.INVALID_HANDLE_VALUE;
            }
            if (hOutputSlot != (IntPtr)Win32Com.INVALID_HANDLE_VALUE)
            {
                Win32Com.CloseHandle(hOutputSlot);
                hOutputSlot = (IntPtr)Win32Com.INVALID_HANDLE_VALUE;
            }
        }

        /// <summary>
        /// Finalizer for an object that was never disposed; it closes any handle still open.
        /// </summary>
        ~Mailslot()
        {
            Dispose(false);
        }
        //--------------------

        /// <summary>
        /// Create a Mailslot
        /// </summary>
        /// <param name="MailslotName">Name of the Mailslot</param>
        /// <returns>0=ok, else win32 error-code</returns>
        public int CreateMailslot(string MailslotName)
        {
            // A slot that is already open is closed first, so calling this again replaces the read
            // handle instead of leaving the old one open.
            if (hInputSlot != (IntPtr)Win32Com.INVALID_HANDLE_VALUE)
            {
                Win32Com.CloseHandle(hInputSlot);
                hInputSlot = (IntPtr)Win32Com.INVALID_HANDLE_VALUE;
            }

            // Slots created here are always local: the name "status" gives \\.\mailslot\status.
            string fullSlotName = @"\\.\mailslot\" + MailslotName;
            m_slotNameIn = MailslotName;

            // Use 0 as max message size to "match any" Proto: https://docs.microsoft.com/en-us/windows/win32/api/winbase/nf-winbase-createmailslota
            hInputSlot = Win32Com.CreateMailslot(fullSlotName, 0, 0, 0);
            // The read timeout of 0 passed above makes reads on this handle return at once. On
            // failure the Win32 error code is returned; on success the result is 0.
            if (hInputSlot == (IntPtr)Win32Com.INVALID_HANDLE_VALUE)
            {
                return Marshal.GetLastWin32Error();
            }
            return 0;
        }

        /// <summary>
        /// Connect to a Mailslot
        /// </summary>
        /// <param name="MailslotName">Name of the Mailslot</param>
        /// <param name="DomainOrServerName">"." for local machine, else Domain or server name</param>
        /// <returns>0=ok, else win32 error-code</returns>
        public int ConnectMailslot(string MailslotName, string DomainOrServerName)
        {
            // Any earlier write handle is closed before the target path may change.
            if (hOutputSlot != (IntPtr)Win32Com.INVALID_HANDLE_VALUE)
            {
                Win32Com.CloseHandle(hOutputSlot);
                hOutputSlot = (IntPtr)Win32Com.INVALID_HANDLE_VALUE;
            }
            // An empty server name means the local machine, the same as ".". ("status", "") and
            // ("status", ".") both open \\.\mailslot\status. A null name throws
            // NullReferenceException here.
            if (DomainOrServerName.Length > 0)
            {
                m_FullSlotNameOut = @"\\" + DomainOrServerName + @"\mailslot\" + MailslotName;
            }
            else
            {
                m_FullSlotNameOut = @"\\.\mailslot\" + MailslotName;
            }

            m_slotNameOut = MailslotName;
            m_domainName = DomainOrServerName;

            // OPEN_EXISTING requires that the slot has already been created by its reader.
            // Otherwise CreateFile fails and its Win32 error is returned.
            hOutputSlot = Win32Com.CreateFile(
                m_FullSlotNameOut,
                Win32Com.GENERIC_WRITE,
                Win32Com.FILE_SHARE_READ | Win32Com.FILE_SHARE_WRITE,
                (IntPtr)0,
                Win32Com.OPEN_EXISTING,
                Win32Com.FILE_ATTRIBUTE_NORMAL,
                (IntPtr)0);

            if (hOutputSlot == (IntPtr)Win32Com.INVALID_HANDLE_VALUE)
            {
                return Marshal.GetLastWin32Error();
            }

            return 0;
        }

        /// <summary>
        /// Re-connect in case of failed send attempt
        /// </summary>
        /// <returns>0=ok, else fail-code</returns>
        private int ReConnectMailslot()
        {
            // Reopens the path stored by the last ConnectMailslot. Unlike that method, it reports
            // failure as -1 instead of the Win32 code, and SendData passes that -1 on.
            if (hOutputSlot != (IntPtr)Win32Com.INVALID_HANDLE_VALUE)
            {
                Win32Com.CloseHandle(hOutputSlot);
                hOutputSlot = (IntPtr)Win32Com.INVALID_HANDLE_VALUE;
            }

            hOutputSlot = Win32Com.CreateFile(
                m_FullSlotNameOut,
                Win32Com.GENERIC_WRITE,
                Win32Com.FILE_SHARE_READ | Win32Com.FILE_SHARE_WRITE,
                (IntPtr)0,
                Win32Com.OPEN_EXISTING,
                Win32Com.FILE_ATTRIBUTE_NORMAL,
                (IntPtr)0);

            if (hOutputSlot == (IntPtr)Win32Com.INVALID_HANDLE_VALUE)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Close Mailslot
        /// </summary>
        public void Close()
        {
            // Closes both handles like Dispose, but the object stays usable: a later SendData or
            // ReadData reopens the handle it needs from the stored names.
            Dispose();
        }

        /// <summary>
        /// Check a Mailslot
        /// </summary>
        /// <param name="MessageCount">out: current message count</param>
        /// <param name="NextMessageSize">out: size of the next message</param>
        /// <returns>0=ok, else win32 error-code</returns>
        public int CheckMailslot(out uint MessageCount, out uint NextMessageSize)
        {
            // A closed read slot gives -1 with both outputs set to zero. ReadData avoids this by
            // recreating the slot before it checks.
            if (hInputSlot == (IntPtr)Win32Com.INVALID_HANDLE_VALUE)
            {
                MessageCount = 0;
                NextMessageSize = 0;
                return -1;
            }

            uint lpMaxMessageSize, lpNextSize, lpMessageCount, lpReadTimeout2;
            bool ret = Win32Com.GetMailslotInfo(
                hInputSlot,
                out lpMaxMessageSize,
                out lpNextSize,
                out lpMessageCount,
                out lpReadTimeout2);
            // The error is taken right after the call, before any later call can overwrite the
            // thread's last Win32 error.
            int err = Marshal.GetLastWin32Error();

            // Both outputs are set even when the call fails. In that case MessageCount is then
            // cleared to 0, and NextMessageSize keeps whatever value came back.
            NextMessageSize = lpNextSize;
            MessageCount = lpMessageCount;

            if (!ret)
            {
                MessageCount = 0;
                return err;
            }

            return 0;
        }

        /// <summary>
        /// Send byte-array to the Mailslot
        /// </summary>
        /// <param name="Data">data to be sent</param>
        /// <returns>0=ok, else win32-error-code</returns>
        public int SendData(byte[] Data)
        {
            uint lpNumberOfBytesWritten;
            int err = 0;
            int reties = 1;
            bool success = false;

            // A closed write handle, after Close or a failed connect, is reopened from
            // m_FullSlotNameOut before writing. If reopening fails, -1 is returned.
            if (hOutputSlot == (IntPtr)Win32Com.INVALID_HANDLE_VALUE)
            {
                err = ReConnectMailslot();
                if (err != 0)
                {
                    return err;
                }
            }

            while (true)
            {
                // The whole array goes out as one mailslot message. Success is judged by
                // WriteFile's return value alone.
                success = Win32Com.WriteFile(hOutputSlot, Data, (uint)Data.GetLength(0), out lpNumberOfBytesWritten, (IntPtr)0);

                if (success) break;

                // A failed write closes and reopens the handle before the next attempt. If
                // reopening fails, -1 is returned at once.
                err = ReConnectMailslot();
                if (err != 0)
                {
                    return err;
                }
                // reties allows one retry. The first failed write reconnects and decrements it to
                // 0; the second failed write reconnects and returns -1. At most two WriteFile
                // calls are made.
                if (reties-- == 0) return -1;
            }
            return 0;
        }

        /// <summary>
        /// Send string to the Mailslot
        /// </summary>
        /// <param name="toSend">string to be sent</param>
        /// <returns>0=ok, else win32-error-code</returns>
        public int SendString(string toSend)
        {
            // The read methods decode with Encoding.Default too, so sender and receiver must share
            // the same default. No terminator or length prefix is added; the message size alone
            // marks the end.
            uint count = (uint)Encoding.Default.GetByteCount(toSend);
            byte[] data = new byte[count];
            Encoding.Default.GetBytes(toSend, 0, (int)count, data, 0);
            return SendData(data);
        }

        /// <summary>
        /// Send string-array to the Mailslot
        /// </summary>
        /// <param name="toSend">string-array to be sent</param>
        /// <returns>0=ok, else win32-error-code</returns>
        public int SendStringArr(string[] toSend)
        {
            // Elements are joined with ';', so {"a","b"} is sent as "a;b". An element that itself
            // contains ';' comes back as more than one element after ReadStringArr splits it.
            return SendString(string.Join(DELIMITERs, toSend));
        }

        /// <summary>
        /// Send an IPC-mailslot-command to the Mailslot
        /// </summary>
        /// <param name="cmd">Command to be sent</param>
        /// <param name="toSend">string to be sent</param>
        /// <returns>0=ok, else win32-error-code</returns>
        public int SendCmdString(int cmd, string toSend)
        {
            // A null text sends only the four header bytes, the same bytes that an empty string
            // produces.
            if (toSend == null)
            {
                byte[] data0 = new byte[4];
                // Bytes 0 and 1 hold the low 16 bits of cmd, low byte first, and bytes 2 and 3 are
                // zero. cmd 0x0102 gives 02 01 00 00, which ReadCmdString reads back as 0x0102 on
                // a little-endian machine. Higher bits are dropped, so 0x10001 arrives as 1 and -1
                // arrives as 65535.
                data0[0] = (byte)(cmd & 0x00FF);
                data0[1] = (byte)((cmd >> 8) & 0x00FF);
                data0[2] = 0;
                data0[3] = 0;
                return SendData(data0);
            }

            uint count = (uint)Encoding.Default.GetByteCount(toSend);
            byte[] data = new byte[count + 4];

            data[0] = (byte)(cmd & 0x00FF);
            data[1] = (byte)((cmd >> 8) & 0x00FF);
            data[2] = 0;
            data[3] = 0;
            // The text bytes follow the header, starting at offset 4.
            Encoding.Default.GetBytes(toSend, 0, (int)count, data, 4);
            return SendData(data);
        }


        /// <summary>
        /// Send string-array to the Mailslot
        /// </summary>
        /// <param name="cmd">Command of the list of strings</param>
        /// <param name="toSend">string-array to be sent</param>
        /// <returns>0=ok, else win32-error-code</returns>
        public int SendStringArr(int cmd, string[] toSend)
        {
            // The joined text follows the command header. cmd 5 with {"x","y"} sends 05 00 00 00
            // followed by "x;y".
            return SendCmdString(cmd, string.Join(DELIMITERs, toSend));
        }

        /// <summary>
        /// Read byte-array Data from the Mailslot
        /// </summary>
        /// <param name="Data">out:byte-array containing the received data</param>
        /// <param name="NumberOfBytesRead">out:actually read bytes from mailslot</param>
        /// <returns>0=ok, else win32-error-code / -1 = mailslot not open</returns>
        public int ReadData(ref byte[] Data, out uint NumberOfBytesRead)
        {
            int err = 0;
            uint nextMessageSize;
            uint messageCount;

            // A closed read slot is recreated, under the name last given to CreateMailslot, before
            // checking for mail.
            if (hInputSlot == (IntPtr)Win32Com.INVALID_HANDLE_VALUE)
            {
                err = CreateMailslot(m_slotNameIn);
                if (err != 0)
                {
                    NumberOfBytesRead = 0;
                    return err;
                }
            }

            err = CheckMailslot(out messageCount, out nextMessageSize);
            if (err != 0)
            {
                NumberOfBytesRead = 0;
                return err;
            }

            // ReadFile is called only when GetMailslotInfo reports a waiting message. The buffer
            // is sized from the next-message size, so one call reads exactly one whole message.
            if (messageCount != 0)
            {
                Data = new byte[nextMessageSize];

                if (!Win32Com.ReadFile(hInputSlot, Data, nextMessageSize, out NumberOfBytesRead, (IntPtr)0))
                {
                    NumberOfBytesRead = 0;
                    err = Marshal.GetLastWin32Error();
                    return err;
                }
                return 0;
            }
            // An empty mailbox is not an error: the result is 0, with an empty array and zero
            // bytes read.
            Data = new byte[0];
            NumberOfBytesRead = 0;
            return 0;
        }

        /// <summary>
        /// Read a string from the Mailslot
        /// </summary>
        /// <param name="s">out:string in ASCII</param>
        /// <returns>0=ok, else win32-error-code / -1 = mailslot not open</returns>
        public int ReadString(out string s)
        {
            uint numberOfBytesRead;
            // Any ReadData failure is reported as -1; the Win32 code is not passed on. The whole
            // buffer is decoded, which is the whole message because ReadData sized it to fit. An
            // empty mailbox gives an empty string.
            if (ReadData(ref m_DataIn, out numberOfBytesRead) != 0)
            {
                s = "";
                return -1;
            }
            s = Encoding.Default.GetString(m_DataIn);
            return 0;
        }

        /// <summary>
        /// Read a string-array from the Mailslot
        /// </summary>
        /// <param name="sa">out:string-array</param>
        /// <returns>0=ok, else win32-error-code / -1 = mailslot not open</returns>
        public int ReadStringArr(out string[] sa)
        {
            uint numberOfBytesRead;
            if (ReadData(ref m_DataIn, out numberOfBytesRead) != 0)
            {
                sa = new string[0];
                return -1;
            }
            string s = Encoding.Default.GetString(m_DataIn);
            // Split on ';' always gives at least one element: an empty mailbox yields one empty
            // string, and "a;b" yields {"a","b"}.
            sa = s.Split(DELIMITER);

            return 0;
        }

        /// <summary>
        /// Read an IPC-mailslot-command from the Mailslot
        /// </summary>
        /// <param name="cmd">out:command</param>
        /// <param name="s">out:string in ASCII</param>
        /// <returns>0=ok, else win32-error-code / -1 = mailslot not open</returns>
        public int ReadCmdString(out int cmd, out string s)
        {
            uint numberOfBytesRead;
            if (ReadData(ref m_DataIn, out numberOfBytesRead) != 0)
            {
                s = "";
                cmd = 0;
                return -1;
            }
            // A message shorter than four bytes, including no message at all, returns success with
            // cmd 0 and an empty string. These are the same outputs as a command 0 sent with no
            // text.
            if (m_DataIn.Length < 4)
            {
                s = "";
                cmd = 0;
                return 0;
            }
            // All four header bytes are read as one Int32 in machine byte order, and the rest is
            // decoded as text.
            cmd = BitConverter.ToInt32(m_DataIn, 0);
            s = Encoding.Default.GetString(m_DataIn, 4, m_DataIn.Length - 4);
            return 0;
        }


        /// <summary>
        /// Read a command and string-array from the Mailslot
        /// </summary>
        /// <param name="cmd">out:command</param>
        /// <param name="sa">out:string-array</param>
        /// <returns>0=ok, else win32-error-code / -1 = mailslot not open</returns>
        public int ReadCmdStringArr(out int cmd, out string[] sa)
        {
            uint numberOfBytesRead;
            if (ReadData(ref m_DataIn, out numberOfBytesRead) != 0)
            {
                sa = new string[0];
                cmd = 0;
                return -1;
            }
            // Short messages follow the same rule as ReadCmdString, but the array comes back
            // empty. A full header with no text instead splits into one empty element.
            if (m_DataIn.Length < 4)
            {
                sa = new string[0];
                cmd = 0;
                return 0;
            }

            cmd = BitConverter.ToInt32(m_DataIn, 0);
            string s = Encoding.Default.GetString(m_DataIn, 4, m_DataIn.Length - 4);
            sa = s.Split(DELIMITER);

            return 0;
        }

        /// <summary>
        /// Get the parameter-delimiter: ";"
        /// </summary>
        public string ParamDelimiter
        {
            get { return DELIMITERs; }
        }
    }
}
