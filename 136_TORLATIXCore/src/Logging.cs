/*
 * Routes formatted log records either to the attached debugger's log or, through a Windows
 * mailslot, to a separate debug monitor process. Most static entry points lazily create one shared
 * Logging instance under a shared lock. That instance reads its settings once and maps a numeric
 * log level to a bit mask of message types. WriteMsgC checks each message against that mask,
 * unless a static forced-write flag is set, and builds the record in a reused StringBuilder while
 * holding the same lock. The nested mailslot helper keeps static handles, reconnects and retries
 * once when a write fails, and is closed when the last Logging instance is finalized. Private
 * flags, levels and settings are handed through per id string to the settings object.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;

using System.Runtime.InteropServices;
using System.Threading;

/*  Configure and create:
 *  LogFlags: Which types of messages should be logged
 *  
 */

namespace TORLATIX.Core
{
    public partial class Logging
    {
		#region Variables
		/// <summary>
		/// Used as the class name in the settings record that ReadSettings writes about itself.
		/// </summary>
		private const string CLASS_NAME = "Logging";

		/// <summary>
		/// Indent level sent to the monitor with every text record; SendText keeps only the low
		/// byte, so an indent of 300 goes out as 44.
		/// </summary>
		private uint m_indent;

		/// <summary>
		/// Created by both initialisation paths before ReadSettings runs. The LogLevelC setter and
		/// every private flag, level and setting lookup go through it, so it stays null on a
		/// parameterless instance until InitFromCOM is called.
		/// </summary>
		private SettingsForLogging m_settings;

		/// <summary>
		/// Send debug messages to Visual studio .NET debug monitor window
		/// </summary>
		private bool m_sendToDebuggerLog;

		/// <summary>
		/// Write name of application in log file entries. Usefull if similar DLL's are used by many programs.
		/// </summary>
		private bool m_writeAppName;

		/// <summary>
		/// Write also class information in log file entries. Usefull for memory managemnet debugging.
		/// </summary>
		private bool m_writeClassInfo;


		/// <summary>
		/// Disable not blockable messages
		/// </summary>
		private bool m_disableNotBlockableMessages;


		/// <summary>
		/// Enable all actions from private flags
		/// </summary>
		private bool m_enableAllPrivateFlags;

		/// <summary>
		/// Enable all actions from private flags for class logger instance
		/// </summary>
		private bool m_enableAllPrivateFlags_Cls;

		/// <summary>
		/// Read once in ReadSettings; the LogLevelC setter writes only to the settings store, so
		/// this field and m_commonLogFlags change only when ReadSettings runs again.
		/// </summary>
		private int m_currentLogLevel;

        /// <summary>
        /// Each type is a single bit, so masks are built with | and a message counts as enabled
        /// when its bit ANDed with the mask is nonzero. All sets every bit of the 32-bit value and
        /// None clears them all.
        /// </summary>
        public enum enmMsgTypes : uint
        {
            All = 0xFFFFFFFF,
            None = 0x00,
            Info = 0x01,
            Warn = 0x02,
            Error = 0x04,
            Exception = 0x08,
            LngKeyMissing = 0x10,
            DebugInfo = 0x20,
            ObjectLifeCycle = 0x40,
            FunctionExecute = 0x80,
            Init = 0x100,
            Event = 0x200,
            Performance = 0x400,
            InfoImportant = 0x800,
            InfoSystem = 0x1000,
            InfoNotBlockable = 0x2000,
            ProgFlow = 0x4000,
            CodingError = 0x8000,
            ProgFlowFrq1 = 0x10000,
            ProgFlowFrq2 = 0x20000
        };

        /// <summary>
        /// Mask produced by LogLevel2LogFlags from the current level; WriteMsgC and IsMsgEnabledC
        /// both test message types against it.
        /// </summary>
        private enmMsgTypes m_commonLogFlags;


        /// <summary>
        /// Every member is static, so the handles are shared by the whole process. Creating or
        /// finalizing an instance only matters because the finalizer closes those shared handles.
        /// </summary>
        private class clsDebugMonIf
        {
            /// <summary>
            /// The numeric value of each command is the first byte of every packet: WriteText is 0,
            /// Cls 1, SetWatchValue 2, and so on up to Exit at 7.
            /// </summary>
            private enum enmDebugMonitorCommands
            {
                WriteText,
                Cls,
                SetWatchValue,
                OpenLogFile,
                CloseLogFile,
                WinMinimize,
                WinRestore,
                Exit
            };


            /// <summary>
            /// True once an output handle has been opened; -1 here is the same sentinel as
            /// Win32Com.INVALID_HANDLE_VALUE.
            /// </summary>
            private static bool IsSenderReady
            {
                get
                {
                    if (hOutputSlot == new IntPtr(-1))   // INVALID_HANDLE
                        return false;

                    return true;
                }
            }

            private static bool IsReceiverReady
            {
                get
                {
                    if (hInputSlot == new IntPtr(-1))   // INVALID_HANDLE
                        return false;

                    return true;
                }
            }


            /// <summary>
            /// Both handles start at the invalid sentinel, and Close, Create_Mailslot and
            /// Connect_Mailslot reset them to it, so "equals -1" is the only test for "not open".
            /// </summary>
            private static IntPtr hInputSlot = new IntPtr(Win32Com.INVALID_HANDLE_VALUE);
            private static IntPtr hOutputSlot = new IntPtr(Win32Com.INVALID_HANDLE_VALUE);
            /// <summary>
            /// Default slot name used both for creating the read side and for connecting the write
            /// side; Create_Mailslot and Connect_Mailslot overwrite m_slotName with whatever name
            /// they are given.
            /// </summary>
            private const string MAIL_SLOT_DATA_TO_MONITOR = "MLMailSlotDataToDebug";

            private static string m_slotName = MAIL_SLOT_DATA_TO_MONITOR;
            /// <summary>
            /// An empty domain name makes Connect_Mailslot target the local machine rather than a
            /// UNC server path.
            /// </summary>
            private static string m_domainName = "";

            
            public clsDebugMonIf()
            {
            }


            /// <summary>
            /// Closes both handles; a later send still works because SendData reconnects whenever
            /// the output handle is invalid.
            /// </summary>
            public static void Dispose()
            {
                Close();
            }


            /// <summary>
            /// Finalizing any instance closes the process-wide handles, not just resources of that
            /// instance.
            /// </summary>
            ~clsDebugMonIf()
            {
                Close();
            }


            #region Debug Monitor Communication



            /// <summary>
            /// Packet layout: byte 0 is the command, byte 1 is 0, byte 2 is the low byte of the
            /// indent, byte 3 is 0, and the text follows. For "abc" with indent 2 this gives seven
            /// bytes: 0,0,2,0 and then the three character bytes. An empty string sends only the
            /// 4-byte header.
            /// </summary>
            public static int SendText(string toSend, uint Indent)
            {
                // The buffer is sized from the encoded byte count, not the character count, so
                // characters that encode to several bytes still fit after the header.
                byte[] sendBuffer = new byte[System.Text.Encoding.Default.GetByteCount(toSend) + 4];
                sendBuffer[0] = (byte)enmDebugMonitorCommands.WriteText;
                sendBuffer[1] = 0;
                sendBuffer[2] = (byte)(Indent & 0xff);
                sendBuffer[3] = 0;
                System.Text.Encoding.Default.GetBytes(toSend, 0, toSend.Length, sendBuffer, 4);

                return SendData(sendBuffer);
            }

            /// <summary>
            /// Three-byte header with the watch slot number truncated to one byte, so ValueNo 258
            /// is sent as slot 2.
            /// </summary>
            public static int WriteWatchValue(int ValueNo, string toSend)
            {
                byte[] sendBuffer = new byte[System.Text.Encoding.Default.GetByteCount(toSend) + 3];
                sendBuffer[0] = (byte)enmDebugMonitorCommands.SetWatchValue;
                sendBuffer[1] = 0;
                sendBuffer[2] = (byte)(ValueNo & 0xff);
                System.Text.Encoding.Default.GetBytes(toSend, 0, toSend.Length, sendBuffer, 3);

                return SendData(sendBuffer);
            }


            /// <summary>
            /// Commands without a payload are sent as two bytes: the command code followed by 0.
            /// </summary>
            public static int CLS()
            {
                byte[] sendBuffer = new byte[2];

                sendBuffer[0] = (byte)enmDebugMonitorCommands.Cls;
                sendBuffer[1] = 0;

                return SendData(sendBuffer);
            }

            public static int WinMinimize()
            {
                byte[] sendBuffer = new byte[2];

                sendBuffer[0] = (byte)enmDebugMonitorCommands.WinMinimize;
                sendBuffer[1] = 0;

                return SendData(sendBuffer);
            }

            public static int WinRestore()
            {
                byte[] sendBuffer = new byte[2];

                sendBuffer[0] = (byte)enmDebugMonitorCommands.WinRestore;
                sendBuffer[1] = 0;

                return SendData(sendBuffer);
            }

            /// <summary>
            /// Two-byte header followed by the encoded file name; no terminator is added, so the
            /// name ends where the mailslot message ends.
            /// </summary>
            public static int OpenLogFile(string logFileName)
            {
                byte[] sendBuffer = new byte[System.Text.Encoding.Default.GetByteCount(logFileName) + 2];

                sendBuffer[0] = (byte)enmDebugMonitorCommands.OpenLogFile;
                sendBuffer[1] = 0;
                System.Text.Encoding.Default.GetBytes(logFileName, 0, logFileName.Length, sendBuffer, 2);

                return SendData(sendBuffer);
            }

            public static int CloseLogFile()
            {
                byte[] sendBuffer = new byte[2];

                sendBuffer[0] = (byte)enmDebugMonitorCommands.CloseLogFile;
                sendBuffer[1] = 0;

                return SendData(sendBuffer);
            }

            public static int Exit()
            {
                byte[] sendBuffer = new byte[2];

                sendBuffer[0] = (byte)enmDebugMonitorCommands.Exit;
                sendBuffer[1] = 0;

                return SendData(sendBuffer);
            }

            #endregion


            #region Low level mailslot functions

            /// <summary>
            /// Closes each handle only if it is open and resets it to the sentinel, so calling
            /// Close twice is harmless and later code sees both sides as closed.
            /// </summary>
            static void Close()
            {
                if (hInputSlot != new IntPtr(Win32Com.INVALID_HANDLE_VALUE))
                {
                    Win32Com.CloseHandle(hInputSlot);
                    hInputSlot = new IntPtr(Win32Com.INVALID_HANDLE_VALUE);
                }

                if (hOutputSlot != new IntPtr(Win32Com.INVALID_HANDLE_VALUE))
                {
                    Win32Com.CloseHandle(hOutputSlot);
                    hOutputSlot = new IntPtr(Win32Com.INVALID_HANDLE_VALUE);
                }
            }

            /// <summary>
            /// Read side: closes any earlier read handle, creates the local slot "\\.\mailslot\"
            /// plus the name, and records that name in m_slotName, which also becomes the target
            /// SendData reconnects to. Returns 0 on success or the last Win32 error when the handle
            /// is invalid.
            /// </summary>
            static int Create_Mailslot(string MailslotName)
            {
                if (hInputSlot != new IntPtr(Win32Com.INVALID_HANDLE_VALUE))
                {
                    Win32Com.CloseHandle(hInputSlot);
                    hInputSlot = new IntPtr(Win32Com.INVALID_HANDLE_VALUE);
                }

                string slotName = "\\\\.\\mailslot\\" + MailslotName;
                m_slotName = MailslotName;
                // A maximum message size of 0 allows messages of any size, and a read timeout of 0
                // makes reads return at once instead of waiting.
                hInputSlot = Win32Com.CreateMailslot(slotName, 0, 0, 0);

                int lastError = Marshal.GetLastWin32Error();

                if (hInputSlot == new IntPtr(-1))
                    return lastError;

                return 0;
            }

            /// <summary>
            /// An empty server name targets the local machine ("\\.\mailslot\ndorvolio"); otherwise the
            /// name is put in the UNC path. The name and server are kept so SendData can reconnect
            /// later.
            /// </summary>
            static int Connect_Mailslot(string MailslotName, string DomainOrServerName)
            {
                // The previous write handle is closed first so that a reconnect does not leave the
                // old handle open.
                if (hOutputSlot != new IntPtr(Win32Com.INVALID_HANDLE_VALUE))
                {
                    Win32Com.CloseHandle(hOutputSlot);
                    hOutputSlot = new IntPtr(Win32Com.INVALID_HANDLE_VALUE);
                }

                string slotName;
                if (DomainOrServerName.Length != 0)
                    slotName = "\\\\" + DomainOrServerName + "\\mailslot\\" + MailslotName;
                else
                    slotName = "\\\\.\\mailslot\\" + MailslotName;

                m_slotName = MailslotName;
                m_domainName = DomainOrServerName;

                // Opens the slot as a file for writing with OPEN_EXISTING, so the call fails while
                // no process has created a mailslot of that name; the Win32 error is then
                // returned.
                hOutputSlot = Win32Com.CreateFile(slotName, Win32Com.GENERIC_WRITE, Win32Com.FILE_SHARE_READ | Win32Com.FILE_SHARE_WRITE, IntPtr.Zero, Win32Com.OPEN_EXISTING, Win32Com.FILE_ATTRIBUTE_NORMAL, IntPtr.Zero);
                int lastError = Marshal.GetLastWin32Error();

                if (hOutputSlot == new IntPtr(-1))
                    return lastError;

                return 0;
            }



            /// <summary>
            /// Makes at most two write attempts. If the handle is invalid, it connects first; after
            /// a failed write, it reconnects and tries again. Trace: TryCount 2, write fails,
            /// reconnect, TryCount 1; write fails again, reconnect, TryCount 0, and the second
            /// write's error is returned. Returns 0 when a write succeeds.
            /// </summary>
            static int SendData(byte[] Data)
            {
                int lastError;
                uint BytesWritten;

                int TryCount = 2;
                while (true)
                {
                    if (hOutputSlot == new IntPtr(Win32Com.INVALID_HANDLE_VALUE))
                        Connect_Mailslot(m_slotName, m_domainName);

                    bool result = Win32Com.WriteFile(hOutputSlot, Data, (uint)Data.GetLength(0), out BytesWritten, IntPtr.Zero);
                    // The error is captured right after WriteFile, before the reconnect call can
                    // overwrite it.
                    lastError = Marshal.GetLastWin32Error();
                    if (result)
                        break;

                    Connect_Mailslot(m_slotName, m_domainName);

                    TryCount--;

                    if (TryCount == 0)
                        return lastError;
                }

                return 0;
            }

            /// <summary>
            /// Creates the read slot on first use and checks the pending message count first, so
            /// ReadFile is only called when a message is waiting. When nothing is waiting, it
            /// returns 0 with NumberOfBytesRead set to 0. The caller's buffer must hold at least
            /// DataSize bytes.
            /// </summary>
            static int ReadData(byte[] Data, uint DataSize, ref uint NumberOfBytesRead)
            {
                if (hInputSlot == new IntPtr(-1))
                    Create_Mailslot(m_slotName);

                uint MessageCount;
                uint NextMessageSize;
                int lastError;

                int Result = CheckMailslot(out MessageCount, out NextMessageSize);
                if (Result != 0)
                {
                    lastError = Result;
                    NumberOfBytesRead = 0;
                }
                else if (MessageCount != 0)
                {
                    if (DataSize < 0)
                    {
                        Data = new byte[NextMessageSize];
                        DataSize = NextMessageSize;
                    }

                    // Reads one whole mailslot message; if it is larger than DataSize the read
                    // fails, and the error is returned with zero bytes reported.
                    bool result = Win32Com.ReadFile(hInputSlot, Data, DataSize, out NumberOfBytesRead, IntPtr.Zero);
                    int getLastErrorResult = Marshal.GetLastWin32Error();

                    if (!result)
                    {
                        lastError = getLastErrorResult;
                        NumberOfBytesRead = 0;
                    }
                    else
                        lastError = 0;
                }
                else
                {
                    lastError = 0;
                    NumberOfBytesRead = 0;
                }

                return lastError;
            }

            /// <summary>
            /// Returns -1 when no read handle exists. Otherwise it asks GetMailslotInfo for the
            /// number of pending messages and the size of the next one. On failure the count is
            /// forced to 0, so callers treat the slot as empty.
            /// </summary>
            static int CheckMailslot(out uint MessageCount, out uint NextMessageSize)
            {
                if (hInputSlot == new IntPtr(-1))
                {
                    MessageCount = 0;
                    NextMessageSize = 0;
                    return -1;
                }

                uint lpMaxMessageSize;
                uint lpReadTimeout;
                int lastError;

                bool result = Win32Com.GetMailslotInfo(hInputSlot, out lpMaxMessageSize, out NextMessageSize, out MessageCount, out lpReadTimeout);
                lastError = Marshal.GetLastWin32Error();

                if (!result)
                {
                    MessageCount = 0;
                    return lastError;
                }

                return 0;
            }
            #endregion
        }


        /// <summary>
        /// P/Invoke declarations for the kernel32 file and mailslot functions, with the constants
        /// the mailslot helper passes to them.
        /// </summary>
        private class Win32Com
        {
            [DllImport("kernel32.dll", SetLastError = true)]
            internal static extern IntPtr CreateFile(
               string lpFileName, uint dwDesiredAccess, uint dwShareMode,
               IntPtr lpSecurityAttributes, uint dwCreationDisposition,
               uint dwFlagsAndAttributes, IntPtr hTemplateFile);

            [DllImport("kernel32.dll", SetLastError = true)]
            internal static extern bool WriteFile(
                IntPtr fFile, byte[] lpBuffer,
                uint nNumberOfBytesToWrite, out uint lpNumberOfBytesWritten,
                IntPtr lpOverlapped);

            [DllImport("kernel32.dll", SetLastError = true)]
            internal static extern bool ReadFile(IntPtr hFile, [Out] byte[] lpBuffer,
                uint nNumberOfBytesToRead, out uint nNumberOfBytesRead,
                IntPtr lpOverlapped);

            [DllImport("kernel32.dll")]
            internal static extern bool CloseHandle(IntPtr hObject);


            /// <summary>
            /// Matches the new IntPtr(-1) comparisons used throughout the mailslot helper.
            /// </summary>
            internal const int INVALID_HANDLE_VALUE = -1;
            internal const int MAILSLOT_WAIT_FOREVER = -1;
            internal const uint GENERIC_WRITE = 0x40000000;
            internal const uint OPEN_EXISTING = 3;
            internal const uint FILE_ATTRIBUTE_NORMAL = 0x00000080;
            internal const uint FILE_SHARE_READ = 0x00000001;
            internal const uint FILE_SHARE_WRITE = 0x00000002;

            [DllImport("kernel32.dll")]
            internal static extern IntPtr CreateMailslot(string lpFile, uint nMaxMessageSize,
                uint lReadTimeout, uint lpSecurityAttributes);


            [DllImport("kernel32.dll")]
            internal static extern bool GetMailslotInfo(IntPtr hMailslot, out uint lpMaxMessageSize, out uint lpNextSize,
              out uint lpMessageCount, out uint lpReadTimeout);
        }


		#endregion

		#region static properties

		/// <summary>
		/// Per-instance name used in the record prefix and as the settings key; it is separate from
		/// the static m_sappName.
		/// </summary>
		private string m_appNameC = "";

		/// <summary>
		/// Effectively set once: an assignment is taken only while the stored name is still empty,
		/// so the first non-empty value sticks. It must be set before the first message, because
		/// the shared instance captures the name when it is created.
		/// </summary>
		public static string AppName
		{
			get
			{
				return Logging.m_sappName;
			}
			set
			{
				if (Logging.m_sappName.Length == 0)
					Logging.m_sappName = value;
			}
		}



        /// <summary>
        /// The getter returns the level read when the shared instance was created; the setter only
        /// stores the new value through LogLevelC into the settings.
        /// </summary>
        public static int LogLevel
		{
			get
			{
				if (m_myOutputInstance == null)
					Logging.CreateMyOutputInstance();

				return Logging.m_myOutputInstance.LogLevelC;
			}
			set
			{
				if (m_myOutputInstance == null)
					Logging.CreateMyOutputInstance();

				Logging.m_myOutputInstance.LogLevelC = value;
			}
		}



		/// <summary>
		/// Read-only view of the shared instance's type mask, creating that instance if needed.
		/// </summary>
		public static enmMsgTypes CommonLogFlags
		{
			get
			{
				if (m_myOutputInstance == null)
					Logging.CreateMyOutputInstance();

				return Logging.m_myOutputInstance.CommonLogFlagsC;
			}
		}


        /// <summary>
        /// Checked by the static write methods and IsMsgEnabled before anything else; the
        /// private-flag methods and the instance methods do not look at it.
        /// </summary>
        public static bool DisableLogging { get; set; }
        #endregion

        #region higher Level functions


        /// <summary>
        /// Logs an exception
        /// </summary>
        /// <param name="exception"></param>
        public static void Exception(TORLATIXGeneralException exception)
        {
            // The exception number becomes the procedure part, so number 42 appears as "#42".
            // Because it goes through WriteException, the type is Exception, which
            // LogLevel2LogFlags enables at every level.
            Logging.WriteException(CoreLib.enmClassTypes.Undefined, exception.AssemblyName, "#" + exception.Number.ToString(), exception.Text, exception);
        }



        /// <summary>
        /// Writes to log file information about entering a function in the program.
        /// </summary>
        /// <param name="AssemblyName"></param>
        /// <param name="Function"></param>
        public static void FunctionEntry(String AssemblyName, String Function)
        {
            // ProgFlow is in the mask at levels 5 through 10 and at -1, so entry records are
            // dropped at lower levels.
            Logging.WriteMsg(enmMsgTypes.ProgFlow, CoreLib.enmClassTypes.Undefined, AssemblyName, Function, "Function entry");
        }

        /// <summary>
        /// Writes to log file information about leaving a function in the program.
        /// </summary>
        /// <param name="AssemblyName"></param>
        /// <param name="Function"></param>
        public static void FunctionExit(String AssemblyName, String Function)
        {
            Logging.WriteMsg(enmMsgTypes.ProgFlow, CoreLib.enmClassTypes.Undefined, AssemblyName, Function, "Function exit");
        }
        #endregion

        #region object members
        /// <summary>
        /// Opens log file in debug monitor.
        /// </summary>
        /// <returns>True if succesfull</returns>
        public static bool OpenLogFile(string logFileName)
        {
            // True only when SendData reports 0, meaning a write to the monitor slot succeeded.
            return clsDebugMonIf.OpenLogFile(logFileName) == 0;
        }

        /// <summary>
        /// Closes log file in debug monitor.
        /// </summary>
        /// <returns>True if succesfull</returns>
        public bool CloseLogFile()
        {
            // An instance method, although it relies only on the static mailslot helper.
            return clsDebugMonIf.CloseLogFile() == 0;
        }

        /// <summary>
        /// Closes debug monitor program
        /// </summary>
        /// <returns>True if succesfull</returns>
        public bool CloseDebugMonitor()
        {
            return clsDebugMonIf.Exit() == 0;
        }
        #endregion


        #region Static methods
        /// <summary>
        /// The enabled check is made here before WriteMsgC, which repeats the mask test under the
        /// lock unless a forced write is in progress.
        /// </summary>
        public static void WriteMsg(enmMsgTypes msgType, CoreLib.enmClassTypes msgClass, string className, string procName, string message)
        {
            if (DisableLogging)
                return;

            if (Logging.m_myOutputInstance == null)
                Logging.CreateMyOutputInstance();

            if (Logging.m_myOutputInstance.IsMsgEnabledC(msgType, msgClass))
                Logging.m_myOutputInstance.WriteMsgC(msgType, msgClass, className, procName, message);
        }

        /// <summary>
        /// The object's type name and ToString are built only when the type is enabled. With
        /// message "x" and obj 5 the text becomes "x -&gt; object type: Int32, value= 5". obj must
        /// not be null, because GetType is called on it.
        /// </summary>
        public static void WriteObject(enmMsgTypes msgType, CoreLib.enmClassTypes msgClass, string className, string procName, string message, object obj)
        {
            if (DisableLogging)
                return;

            if (Logging.m_myOutputInstance == null)
                Logging.CreateMyOutputInstance();

            if (Logging.m_myOutputInstance.IsMsgEnabledC(msgType, msgClass))
            {
                Type type = obj.GetType();
                Logging.m_myOutputInstance.WriteMsgC(msgType, msgClass, className, procName, message + " -> object type: " + type.Name + ", value= " + obj.ToString());
            }
        }

        /// <summary>
        /// Bypasses the type mask but not DisableLogging.
        /// </summary>
        public static void WriteForcedMsg(enmMsgTypes msgType, CoreLib.enmClassTypes msgClass, string className, string procName, string message)
        {
            if (DisableLogging)
                return;

            if (Logging.m_myOutputInstance == null)
                Logging.CreateMyOutputInstance();

            // The flag is static; the shared lock keeps other writers out while it is set, and it
            // is reset even if WriteMsgC throws.
            lock (Logging.m_syncLock)
            {
                // Monitor locks are reentrant, so WriteMsgC taking m_syncLock again on the same
                // thread does not block.
                Logging.m_forceWriteNextMessage = true;
                try
                {
                    Logging.m_myOutputInstance.WriteMsgC(msgType, msgClass, className, procName, message);
                }
                finally
                {
                    Logging.m_forceWriteNextMessage = false;
                }
            }
        }

        /// <summary>
        /// No enabled check is made here; WriteMsgC filters by mask, and Exception is always
        /// included. Output looks like "Load failed", a CR-LF and tab, then the full exception type
        /// name, ": " and the exception message.
        /// </summary>
        public static void WriteException(CoreLib.enmClassTypes msgClass, string className, string procName, string message, Exception ex)
        {
            if (DisableLogging)
                return;

            if (Logging.m_myOutputInstance == null)
                Logging.CreateMyOutputInstance();

            Logging.m_myOutputInstance.WriteMsgC(enmMsgTypes.Exception, msgClass, className, procName, message + "\r\n\t" + ex.GetType().ToString() + ": " + ex.Message);
        }


        /// <summary>
        /// Returns false when logging is disabled; otherwise the result depends only on the type
        /// bit and the shared mask.
        /// </summary>
        public static bool IsMsgEnabled(enmMsgTypes msgType, CoreLib.enmClassTypes msgClass)
        {
            if (DisableLogging)
                return false;

            if (Logging.m_myOutputInstance == null)
                Logging.CreateMyOutputInstance();

            return Logging.m_myOutputInstance.IsMsgEnabledC(msgType, msgClass);
        }


        /// <summary>
        /// Thin static wrapper; the override rules and the lookup are in GetPrivateLogFlagsC.
        /// </summary>
        public static uint GetPrivateLogFlags(string idString, bool standardFlags)
        {
            if (Logging.m_myOutputInstance == null)
                Logging.CreateMyOutputInstance();

            return Logging.m_myOutputInstance.GetPrivateLogFlagsC(idString, standardFlags);
        }

        public static void SetPrivateLogFlags(string idString, bool standardFlags, uint value)
        {
            if (Logging.m_myOutputInstance == null)
                Logging.CreateMyOutputInstance();

            Logging.m_myOutputInstance.SetPrivateLogFlagsC(idString, standardFlags, value);
        }

        public static bool PrivateLogFlagsExist(string idString, bool standardFlags)
        {
            if (Logging.m_myOutputInstance == null)
                Logging.CreateMyOutputInstance();

            return Logging.m_myOutputInstance.PrivateLogFlagsExistC(idString, standardFlags);
        }

        public static void DeletePrivateLogFlags(string idString, bool standardFlags)
        {
            if (Logging.m_myOutputInstance == null)
                Logging.CreateMyOutputInstance();

            Logging.m_myOutputInstance.DeletePrivateLogFlagsC(idString, standardFlags);
        }

        public static void CreatePrivateLogFlags(string idString, bool standardFlags)
        {
            if (Logging.m_myOutputInstance == null)
                Logging.CreateMyOutputInstance();

            Logging.m_myOutputInstance.CreatePrivateLogFlagsC(idString, standardFlags);
        }




        /// <summary>
        /// The stored private level is returned as a type mask, converted the same way as the
        /// common level.
        /// </summary>
        public static enmMsgTypes GetPrivateLogLevelFlags(string idString)
        {
            if (Logging.m_myOutputInstance == null)
                Logging.CreateMyOutputInstance();

            return Logging.m_myOutputInstance.GetPrivateLogLevelFlagsC(idString);
        }



        public static int GetPrivateLogSetting(string idString, string key)
        {
            if (Logging.m_myOutputInstance == null)
                Logging.CreateMyOutputInstance();

            return Logging.m_myOutputInstance.GetPrivateLogSettingC(idString, key);
        }
        #endregion

        #region private static members
        /// <summary>
        /// Double-checked creation: the null test is repeated inside the lock so that two racing
        /// threads build only one instance, and the volatile field lets other threads see the
        /// assigned reference. The instance is created with indent 0.
        /// </summary>
        private static void CreateMyOutputInstance()
        {
            // falls back to the running executable name if records are written before the application name is set
            lock (Logging.m_syncLock)
            {
                if (Logging.m_myOutputInstance == null)
                    Logging.m_myOutputInstance = new Logging(Logging.m_sappName.Length > 0 ? Logging.m_sappName : CoreLib.RunningAppName, 0);
            }
        }


        /// <summary>
        /// Shared lock that guards instance creation, the forced-write flag and record formatting
        /// in WriteMsgC.
        /// </summary>
        private static readonly object m_syncLock = new object();
        /// <summary>
        /// Shared instance used by the static API; it stays null until the first call that needs
        /// it.
        /// </summary>
        private static volatile Logging m_myOutputInstance = null;
        /// <summary>
        /// Static application name set through AppName or AppNameC; it is read only when the shared
        /// instance is created.
        /// </summary>
        private static string m_sappName = "";
        /// <summary>
        /// Set only while m_syncLock is held and read by WriteMsgC under the same lock, so only the
        /// forced call sees it as true.
        /// </summary>
        private static bool m_forceWriteNextMessage = false;
        #endregion

        #region Constructor

        /// <summary>
        /// Record buffer with an initial capacity of 300 characters; it grows as needed and is
        /// cleared at the start of each WriteMsgC.
        /// </summary>
        private StringBuilder sb_wm = new StringBuilder(300);      // prepare buffer

        /// <summary>
        /// Counts constructed instances: both constructors increment it, and the finalizer
        /// decrements it; when it reaches 0 the mailslot handles are closed.
        /// </summary>
        private static int m_refcount = 0;

        /// <summary>
        /// Leaves the settings, name and indent unset. Until InitFromCOM runs, the mask is None, so
        /// only forced messages are written, and the settings-backed methods have no settings
        /// object to use.
        /// </summary>
        public Logging()
        {
            Interlocked.Increment(ref m_refcount);
        }

        /// <summary>
        /// Finalizers run in any order; only the one that brings the count to 0 closes the shared
        /// handles.
        /// </summary>
        ~Logging()
        {
            if (Interlocked.Decrement(ref m_refcount) == 0)
                clsDebugMonIf.Dispose();
        }

        /// <summary>
        /// Initialises an instance made with the parameterless constructor, which already counted
        /// it, so the count is not incremented again. A negative indent wraps when cast: -1 becomes
        /// 0xFFFFFFFF, of which SendText sends 0xFF.
        /// </summary>
        public void InitFromCOM(string appName, int indent)
        {
            // *********************************************************
            // DO NOT USE IMPORTANT LOGGED MESSAGES (case we get exception)
            // ********************************************************
            if (appName.Length > 0)
                m_appNameC = appName;
            else
                m_appNameC = CoreLib.RunningAppName;
            m_indent = (uint)indent;

            // The settings object must exist before ReadSettings, which reads every option from it
            // and then logs through WriteMsgC.
            m_settings = new SettingsForLogging(m_appNameC);
            this.ReadSettings();
        }

        public Logging(string appName, uint indent)
        {

            // The instance is counted before its settings are read, matching the parameterless
            // constructor.
            Interlocked.Increment(ref m_refcount);
            // *********************************************************
            // DO NOT USE IMPORTANT LOGGED MESSAGES (case we get exception)
            // ********************************************************
            if (appName.Length > 0)
                m_appNameC = appName;
            else
                m_appNameC = CoreLib.RunningAppName;
            m_indent = indent;

            m_settings = new SettingsForLogging(m_appNameC);
            this.ReadSettings();
        }
        #endregion

        #region Object properties
        /// <summary>
        /// The getter returns the cached level; the setter persists the value to the settings store
        /// without recomputing m_commonLogFlags.
        /// </summary>
        public int LogLevelC
        {
            get
            {
                return m_currentLogLevel;
            }
            set
            {
                m_settings.GetSetSetting(SettingsForLogging.enmSettings.LogLevel, true, value);
            }
        }

        public enmMsgTypes CommonLogFlagsC
        {
            get
            {
                return m_commonLogFlags;
            }
        }

        /// <summary>
        /// Shares the set-once static name with AppName; changing it does not alter m_appNameC of
        /// an existing instance.
        /// </summary>
        public string AppNameC
        {
            get
            {
                return Logging.m_sappName;
            }
            set
            {
                if (Logging.m_sappName.Length == 0)
                    Logging.m_sappName = value;
            }
        }



        #endregion

        #region Object methods
        /// <summary>
        /// Instance forwarders to the static monitor commands; each returns true only when the
        /// mailslot write succeeded.
        /// </summary>
        public bool OpenLogFileC(string logFileName)
        {
            return Logging.OpenLogFile(logFileName);
        }

        public bool CloseLogFileC()
        {
            return CloseLogFile();
        }

        public bool CloseDebugMonitorC()
        {
            return CloseDebugMonitor();
        }
        #endregion



        #region Members

        /// <summary>
        /// Builds one record and sends it to exactly one target. With app name writing on, app
        /// "App", class "Cam", procedure "Start", no class tag and type Info, message "ok" becomes
        /// "App.Cam.Start(): LT01, Info: ok". No line terminator is appended.
        /// </summary>
        public void WriteMsgC(enmMsgTypes msgType, CoreLib.enmClassTypes msgClass, string className, string procName, string message)
        {
            // Do logging if, message type is allowed OR forced message.

            lock (Logging.m_syncLock)
            {
            if (!Logging.m_forceWriteNextMessage)
            {
                // A combined value such as Info|Warn passes if either bit is in the mask, but its
                // label then falls through to the "LT99" default below.
                if ((msgType & this.m_commonLogFlags) == 0)
                    return;
            }

            // The builder is reused by every call on this instance; the shared lock serializes
            // writes from several threads.
            this.sb_wm.Length = 0;

            if (this.m_writeAppName)
            {
                this.sb_wm.Append(this.m_appNameC);
                this.sb_wm.Append(".");
            }

            sb_wm.Append(className);
            sb_wm.Append(".");
            sb_wm.Append(procName);
            sb_wm.Append("(): ");


            // Adds a short tag for the class type before the message-type label; values not listed
            // get "CXX ".
            if (this.m_writeClassInfo)
            {
                switch (msgClass)
                {

                    case CoreLib.enmClassTypes.VideoLive:
                        this.sb_wm.Append("CVL ");
                        break;

                    case CoreLib.enmClassTypes.VideoPlayback:
                        this.sb_wm.Append("CVP ");
                        break;

                    case CoreLib.enmClassTypes.System:
                        this.sb_wm.Append("CSY ");
                        break;

                    case CoreLib.enmClassTypes.DatabaseCommon:
                        this.sb_wm.Append("CDC ");
                        break;

                    case CoreLib.enmClassTypes.Panel:
                        this.sb_wm.Append("CPA ");
                        break;

                    case CoreLib.enmClassTypes.VCR:
                        this.sb_wm.Append("CVR ");
                        break;

                    case CoreLib.enmClassTypes.Templates:
                        this.sb_wm.Append("CTE ");
                        break;

                    case CoreLib.enmClassTypes.OSD:
                        this.sb_wm.Append("CDE ");
                        break;

                    case CoreLib.enmClassTypes.Observations:
                        this.sb_wm.Append("COB ");
                        break;

                    case CoreLib.enmClassTypes.Sections:
                        this.sb_wm.Append("CSE ");
                        break;

                    case CoreLib.enmClassTypes.Undefined:
                        this.sb_wm.Append("CUD ");
                        break;

                    case CoreLib.enmClassTypes.Languages:
                        this.sb_wm.Append("CLG ");
                        break;

                    case CoreLib.enmClassTypes.VideoGrabber:
                        this.sb_wm.Append("CVG ");
                        break;

                    case CoreLib.enmClassTypes.Multimedia:
                        this.sb_wm.Append("CVG ");
                        break;

                    case CoreLib.enmClassTypes.Configuration:
                        this.sb_wm.Append("CCO ");
                        break;

                    case CoreLib.enmClassTypes.CommSerial:
                        this.sb_wm.Append("CCS ");
                        break;

                    case CoreLib.enmClassTypes.CommNetwork:
                        this.sb_wm.Append("CCN ");
                        break;

                    default:
                        this.sb_wm.Append("CXX ");
                        break;
                }

            }

            // Matches exact single-bit values only; any combined or unlisted value gets the
            // unknown-type label.
            switch (msgType)
            {
                case enmMsgTypes.Info:
                    this.sb_wm.Append("LT01, Info: ");
                    break;

                case enmMsgTypes.Warn:
                    this.sb_wm.Append("LT02, Warning: ");
                    break;

                case enmMsgTypes.Error:
                    this.sb_wm.Append("LT03, Error: ");
                    break;

                case enmMsgTypes.Exception:
                    this.sb_wm.Append("LT04 ***, Exception: ");
                    break;

                case enmMsgTypes.LngKeyMissing:
                    this.sb_wm.Append("LT05: Language key missing: ");
                    break;

                case enmMsgTypes.DebugInfo:
                    this.sb_wm.Append("LT06, DebugInfo: ");
                    break;

                case enmMsgTypes.ObjectLifeCycle:
                    this.sb_wm.Append("LT07, Object lifecycle: ");
                    break;

                case enmMsgTypes.FunctionExecute:
                    this.sb_wm.Append("LT08, Function execute: ");
                    break;

                case enmMsgTypes.Init:
                    this.sb_wm.Append("LT09: Init: ");
                    break;

                case enmMsgTypes.Event:
                    this.sb_wm.Append("LT10, Event: ");
                    break;

                case enmMsgTypes.Performance:
                    this.sb_wm.Append("LT11, Performance: ");
                    break;

                case enmMsgTypes.InfoImportant:
                    this.sb_wm.Append("LT12, Important info: ");
                    break;

                case enmMsgTypes.InfoSystem:
                    this.sb_wm.Append("LT13, System info: ");
                    break;

                case enmMsgTypes.InfoNotBlockable:
                    this.sb_wm.Append("LT98, Info: ");
                    break;

                case enmMsgTypes.ProgFlow:
                    this.sb_wm.Append("LT14, Prog flow: ");
                    break;

                case enmMsgTypes.CodingError:
                    this.sb_wm.Append("LT15, Coding error: ");
                    break;

                case enmMsgTypes.ProgFlowFrq1:
                    this.sb_wm.Append("LT16, Prog flow F1: ");
                    break;

                case enmMsgTypes.ProgFlowFrq2:
                    this.sb_wm.Append("LT17, Prog flow F1: ");
                    break;

                default:
                    this.sb_wm.Append("LT99, Unknown type: ");
                    break;
            }

            this.sb_wm.Append(message);

            // SendText reports failure only through its return code, which is not checked here, so
            // a record that cannot reach the monitor raises no exception.
            if (this.m_sendToDebuggerLog)
                Debugger.Log(0, null, this.sb_wm.ToString());
            else
                clsDebugMonIf.SendText(this.sb_wm.ToString(), this.m_indent);
            }
        }

        /// <summary>
        /// Same as the static WriteObject but without the DisableLogging check; obj must not be
        /// null.
        /// </summary>
        public void WriteObjectC(enmMsgTypes msgType, CoreLib.enmClassTypes msgClass, string className, string procName, string message, object obj)
        {
            if (this.IsMsgEnabledC(msgType, msgClass))
            {
                Type type = obj.GetType();
                this.WriteMsgC(msgType, msgClass, className, procName, message + " -> object type: " + type.Name + ", value= " + obj.ToString());
            }
        }

        /// <summary>
        /// Reentrant on m_syncLock, so the nested lock in WriteMsgC does not block.
        /// </summary>
        public void WriteForcedMsgC(enmMsgTypes msgType, CoreLib.enmClassTypes msgClass, string className, string procName, string message)
        {
            // Same static flag as in WriteForcedMsg; it is reset even if WriteMsgC throws.
            lock (Logging.m_syncLock)
            {
                Logging.m_forceWriteNextMessage = true;
                try
                {
                    this.WriteMsgC(msgType, msgClass, className, procName, message);
                }
                finally
                {
                    Logging.m_forceWriteNextMessage = false;
                }
            }
        }

        /// <summary>
        /// Relies on WriteMsgC to filter by mask, and Exception is always in the mask; there is no
        /// separate enabled check.
        /// </summary>
        public void WriteExceptionC(CoreLib.enmClassTypes msgClass, string className, string procName, string message, Exception ex)
        {
            this.WriteMsgC(enmMsgTypes.Exception, msgClass, className, procName, message + "\r\n\t" + ex.GetType().ToString() + ": " + ex.Message);
        }

        /// <summary>
        /// Only the type bit and the mask decide the result; level 1, for example, enables Error
        /// but not Warn.
        /// </summary>
        public bool IsMsgEnabledC(enmMsgTypes msgType, CoreLib.enmClassTypes msgClass)
        {
            return (msgType & m_commonLogFlags) != 0;
        }


        /// <summary>
        /// standardFlags selects which override applies: m_enableAllPrivateFlags when true,
        /// m_enableAllPrivateFlags_Cls when false. Either override returns every bit without
        /// consulting the settings.
        /// </summary>
        public uint GetPrivateLogFlagsC(string idString, bool standardFlags)
        {
            if ((standardFlags && m_enableAllPrivateFlags) || (!standardFlags && m_enableAllPrivateFlags_Cls))
                return 0xFFFFFFFF;

            uint retVal = m_settings.GetSetPrivateFlags(idString, false, 0, standardFlags);
            return retVal;
        }

        public void SetPrivateLogFlagsC(string idString, bool standardFlags, uint value)
        {
            m_settings.GetSetPrivateFlags(idString, true, value, standardFlags);
        }



        /// <summary>
        /// COM-facing variants only reinterpret the bits, so 0xFFFFFFFF is returned as -1, and -1
        /// passed in is stored as 0xFFFFFFFF.
        /// </summary>
        public int GetPrivateLogFlagsCOM(string idString, bool standardFlags)
        {
            return (int)GetPrivateLogFlagsC(idString, standardFlags);
        }

        public void SetPrivateLogFlagsCOM(string idString, bool standardFlags, int value)
        {
            SetPrivateLogFlagsC(idString, standardFlags, (uint)value);
        }





        /// <summary>
        /// Existence checks, deletion and creation of private flag sets are handled entirely by the
        /// settings object.
        /// </summary>
        public bool PrivateLogFlagsExistC(string idString, bool standardFlags)
        {
            return m_settings.PrivateFlagsExist(idString, standardFlags);
        }

        public void DeletePrivateLogFlagsC(string idString, bool standardFlags)
        {
            m_settings.DeletePrivateFlags(idString, standardFlags);
        }

        public void CreatePrivateLogFlagsC(string idString, bool standardFlags)
        {
            m_settings.CreatePrivateFlags(idString, standardFlags);
        }





        /// <summary>
        /// With the override on, 9999 is clamped to 10 by LogLevel2LogFlags and so yields All.
        /// </summary>
        public enmMsgTypes GetPrivateLogLevelFlagsC(string idString)
        {
            if (m_enableAllPrivateFlags)
                return LogLevel2LogFlags(9999);
            else
                return LogLevel2LogFlags(m_settings.GetSetPrivateLevel(idString, false, 0));
        }

        /// <summary>
        /// Plain lookup of a named integer setting for the id; the false argument makes
        /// GetSetPrivateSetting read rather than write.
        /// </summary>
        public int GetPrivateLogSettingC(string idString, string key)
        {
            return m_settings.GetSetPrivateSetting(idString, key, false, 0);
        }
        #endregion

        #region Local routines

        /// <summary>
        /// Each value comes back boxed and is cast directly, so a stored value of the wrong type
        /// throws. m_disableNotBlockableMessages must be read before LogLevel2LogFlags is called,
        /// because that method reads it.
        /// </summary>
        private void ReadSettings()
        {
            m_sendToDebuggerLog = (bool)m_settings.GetSetSetting(SettingsForLogging.enmSettings.SendToDebuggerLog, false, null);
            m_writeAppName = (bool)m_settings.GetSetSetting(SettingsForLogging.enmSettings.WriteAppName, false, null);
            m_writeClassInfo = (bool)m_settings.GetSetSetting(SettingsForLogging.enmSettings.WriteClassInfo, false, null);
            m_disableNotBlockableMessages = (bool)m_settings.GetSetSetting(SettingsForLogging.enmSettings.DisableNotBlockableMessages, false, null);

            m_enableAllPrivateFlags = (bool)m_settings.GetSetSetting(SettingsForLogging.enmSettings.EnableAllPrivateFlags, false, null);
            m_enableAllPrivateFlags_Cls = (bool)m_settings.GetSetSetting(SettingsForLogging.enmSettings.EnableAllPrivateFlags_Cls, false, null);
            m_currentLogLevel = (int)m_settings.GetSetSetting(SettingsForLogging.enmSettings.LogLevel, false, null);
            m_commonLogFlags = LogLevel2LogFlags(m_currentLogLevel);

            // InfoNotBlockable is in the mask unless DisableNotBlockableMessages is set, so this
            // record is normally written even at level 0.
            this.WriteMsgC(enmMsgTypes.InfoNotBlockable, CoreLib.enmClassTypes.System, CLASS_NAME, "ReadSettings", "Setting file: " + m_settings.ToString());
        }


        /// <summary>
        /// Each level adds types to the previous one. Level 3 gives
        /// Warn|Error|LngKeyMissing|InfoImportant|InfoSystem = 0x1816. Exception makes it 0x181E,
        /// and the not-blockable additions make it 0xB81E.
        /// </summary>
        private enmMsgTypes LogLevel2LogFlags(int logLevel)
        {
            enmMsgTypes result = enmMsgTypes.None;

            // Values below -1 or above 10 are treated as 10, so -5 and 11 both give All.
            if ((logLevel < -1) || (logLevel > 10))
                logLevel = 10;

            switch (logLevel)
            {
                case -1:		// everything
                    result = enmMsgTypes.All;
                    break;

                // Even at this level the final mask still holds Exception, and holds Error,
                // InfoNotBlockable and CodingError unless they are disabled.
                case 0:			// basically nothing - not blockable messages occur
                    result = enmMsgTypes.None;
                    break;

                case 1:			// error + important info
                    result = enmMsgTypes.Error | enmMsgTypes.InfoImportant;
                    break;

                case 2:			// case 1 + warning + system info
                    result = enmMsgTypes.Warn | enmMsgTypes.Error | enmMsgTypes.InfoImportant | enmMsgTypes.InfoSystem;
                    break;

                case 3:			// case 2 + language key missing
                    result = enmMsgTypes.Warn | enmMsgTypes.Error | enmMsgTypes.LngKeyMissing | enmMsgTypes.InfoImportant | enmMsgTypes.InfoSystem;
                    break;

                case 4:			// case 3 + performance
                    result = enmMsgTypes.Warn | enmMsgTypes.Error | enmMsgTypes.LngKeyMissing | enmMsgTypes.Performance | enmMsgTypes.InfoImportant | enmMsgTypes.InfoSystem;
                    break;

                case 5:			// case 4 + init + prog flow
                    result = enmMsgTypes.Warn | enmMsgTypes.Error | enmMsgTypes.LngKeyMissing | enmMsgTypes.Init | enmMsgTypes.Performance | enmMsgTypes.InfoImportant | enmMsgTypes.InfoSystem | enmMsgTypes.ProgFlow;
                    break;


                case 6:			// case 5 + object lifecycle + event + prog flow F1
                    result = enmMsgTypes.Warn | enmMsgTypes.Error | enmMsgTypes.LngKeyMissing | enmMsgTypes.ObjectLifeCycle | enmMsgTypes.Init | enmMsgTypes.Event | enmMsgTypes.Performance | enmMsgTypes.InfoImportant | enmMsgTypes.InfoSystem | enmMsgTypes.ProgFlow | enmMsgTypes.ProgFlowFrq1;
                    break;

                case 7:		// case 6 + prog flow F2
                // Levels 7 and 8 produce the same mask.
                case 8:
                    result = enmMsgTypes.Warn | enmMsgTypes.Error | enmMsgTypes.LngKeyMissing | enmMsgTypes.ObjectLifeCycle | enmMsgTypes.Init | enmMsgTypes.Event | enmMsgTypes.Performance | enmMsgTypes.InfoImportant | enmMsgTypes.InfoSystem | enmMsgTypes.ProgFlow | enmMsgTypes.ProgFlowFrq1 | enmMsgTypes.ProgFlowFrq2;
                    break;

                case 9:		// everything but debug info
                    // Clears only the DebugInfo bit, 0x20, from the full mask.
                    result = enmMsgTypes.All & ~enmMsgTypes.DebugInfo;
                    break;


                // equal to 10
                default:
                    result = enmMsgTypes.All;
                    break;
            }

            // Always add exceptions
            result = result | enmMsgTypes.Exception;

            // When not disabled, Error, InfoNotBlockable and CodingError are added at every level,
            // including 0.
            if (!this.m_disableNotBlockableMessages)
                result = result | (enmMsgTypes.Error | enmMsgTypes.InfoNotBlockable | enmMsgTypes.CodingError);



            return result;
        }

        #endregion
    }
}
