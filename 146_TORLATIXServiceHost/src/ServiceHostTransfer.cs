/*
 * Copies files and folder trees between this machine and a remote target, using one of four modes
 * chosen at construction: a local folder, a Windows network share, FTP or SFTP. A caller
 * constructs the object, calls Open to connect and store the host, then calls the upload,
 * download, existence and listing methods, and finally calls Close or Dispose. Each public
 * operation branches on the transfer type. The folder and share modes use System.IO copies, while
 * FTP and SFTP drive the Ftp2 and SFtp clients, and Combine builds the path syntax each mode
 * expects. Failures are not thrown but recorded in shared error fields that GetError fills from
 * the client's LastErrorText, and two optional handlers receive progress and per-file
 * notifications.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using Chilkat;
using TORLATIX.Core.Logs;
using TORLATIX.Core;

namespace TORLATIX.ServiceHost
{
    /// <summary>
    /// ServiceHostTransfer is used to transfering files from the ServiceHost 
    /// to the workstation and vice versa
    /// </summary>
    public class ServiceHostTransfer : IDisposable
    {
        /// <summary>
        /// Shared by all instances. The constructor takes the FTP debug log folder from its
        /// LogFilePath, and the SFTP progress handler writes every progress item to it.
        /// </summary>
        private static ILogger _logger = Logger.Get<ServiceHostTransfer>(TORLATIX.Core.Logs.VXComponent.ServiceHost);

        public const int DEFAULT_FTP_PORT = 21;
        public const int DEFAULT_FTPS_PORT = 990;

        /// <summary>
        /// Passed to UnlockComponent of whichever client the constructor creates; a false result
        /// makes the constructor throw before any event is wired.
        /// </summary>
        private const string ChilkatUnlockCode = "CHILKAT-UNLOCK-CODE";


        /// <summary>
        /// Plan - describes a directory to transfer and its file masks
        /// </summary>
        public class Plan
        {
            private bool m_enabled;
            private string m_directory;
            private string m_includeMasks;
            private string m_excludeMasks;
            private bool m_successful;

            /// <summary>
            /// path is enabled or not
            /// </summary>
            public bool Enabled
            {
                get => m_enabled;
                set => m_enabled = value;
            }

            /// <summary>
            /// root path
            /// </summary>
            public string Directory
            {
                get => m_directory;
                set => m_directory = value;
            }

            /// <summary>
            /// include file masks
            /// </summary>
            public string IncludeMasks
            {
                get => m_includeMasks;
                set => m_includeMasks = value;
            }

            /// <summary>
            /// exclude file masks
            /// </summary>
            public string ExcludeMasks
            {
                get => m_excludeMasks;
                set => m_excludeMasks = value;
            }

            /// <summary>
            /// transfer for this path was successful
            /// </summary>
            public bool Successful
            {
                get => m_successful;
                set => m_successful = value;
            }

            /// <summary>
            /// Serialize
            /// </summary>
            /// <param name="plan"></param>
            /// <returns>plan as string</returns>
            public static string Serialize(Plan plan)
            {
                // Writes the plan as CRLF-separated 'Key:=value' lines between two 'Type_Plan'
                // marker lines. Null masks concatenate as empty text, so an enabled plan for
                // folder Docs with no masks gives Type_Plan, Enabled:=True, Directory:=Docs,
                // IncludeMasks:=, ExcludeMasks:=, Success:=False, Type_Plan. A null plan gives
                // only a line break.
                string str = "";
                if (plan != null)
                {
                    str += "Type_Plan" + "\r\n";
                    str += "Enabled:=" + plan.Enabled.ToString() + "\r\n";
                    str += "Directory:=" + plan.Directory + "\r\n";
                    str += "IncludeMasks:=" + plan.IncludeMasks + "\r\n";
                    str += "ExcludeMasks:=" + plan.ExcludeMasks + "\r\n";
                    str += "Success:=" + plan.Successful.ToString() + "\r\n";
                    str += "Type_Plan" + "\r\n";
                }
                else
                {
                    str += "\r\n";
                }
                return str;
            }

            /// <summary>
            /// DeSerialize
            /// </summary>
            /// <param name="str"></param>
            /// <returns></returns>
            public static Plan DeSerialize(string str)
            {
                return null;
            }
        }

        /// <summary>
        /// Describes one listed file or folder. GetDirectory fills name, time and size, with size
        /// -1 for folders and no FilePath. GetDirectoryTree also sets FilePath to the folder
        /// relative to the scanned root, and its form differs per mode: 'sub' for shares, '\sub'
        /// for FTP, '/sub' for SFTP.
        /// </summary>
        public class _Directory
        {
            private string m_fileName;
            private string m_filePath;
            private DateTime m_fileTime;
            private long m_fileSize;
            private bool m_exclude;


            public string FileName
            {
                get => m_fileName;
                set => m_fileName = value;
            }

            public string FilePath
            {
                get => m_filePath;
                set => m_filePath = value;
            }

            public DateTime FileTime
            {
                get => m_fileTime;
                set => m_fileTime = value;
            }

            public long FileSize
            {
                get => m_fileSize;
                set => m_fileSize = value;
            }

            public bool Exclude
            {
                get => m_exclude;
                set => m_exclude = value;
            }

            /// <summary>
            /// FullName joins FilePath and FileName with the platform separator. A null FilePath,
            /// as in entries from GetDirectory, is treated as empty.
            /// </summary>
            public string FullName
            {
                get => Path.Combine(m_filePath ?? "", m_fileName);
            }
        }

        /// <summary>
        /// Makes Dispose run once; a second call returns at once.
        /// </summary>
        private bool m_isDisposed = false;
        /// <summary>
        /// Only the client matching m_transferType is created, m_ftp for FTPTransfer and m_sftp for
        /// SFTPTransfer, and the other stays null. The transfer branches only touch the client of
        /// their own type.
        /// </summary>
        private Ftp2 m_ftp;
        private SFtp m_sftp;
        /// <summary>
        /// Set by Open for NetTransfer only when both a user name and a password are given; Close
        /// disposes it.
        /// </summary>
        private NetworkShareAccesser m_net;
        /// <summary>
        /// Fixed at construction. It selects the branch in every operation and the path form that
        /// Combine builds.
        /// </summary>
        private ServiceHostTransferType m_transferType;

        /// <summary>
        /// Upload root for the Undefined and NetTransfer modes, set by Open to the given path.
        /// Downloads, listings and existence checks use m_hostName instead, which Open sets to the
        /// same string.
        /// </summary>
        private string m_transferRoot;
        private string m_hostName;
        private string m_userName;
        private string m_password;

        /// <summary>
        /// Current depth of the FTP XML walk. GetDirectoryTree resets it to 0, and each
        /// FTPTraverseTree call raises it on entry and lowers it on exit, so folder names land in
        /// slot 1 upward and slot 0 stays empty.
        /// </summary>
        private int m_position;
        /// <summary>
        /// m_remotePath holds the folder name at each depth of the FTP tree walk. It starts with
        /// ten slots and grows when the walk goes deeper.
        /// </summary>
        private string[] m_remotePath;
        /// <summary>
        /// Result list and byte total built by one GetDirectoryTree call. The traversal helpers
        /// append to both, and TotalSize reads the total until the next call resets them.
        /// </summary>
        private List<_Directory> m_directory;
        private long m_totalSize;

        /// <summary>
        /// Error state of the last operation, cleared at the start of most public methods. GetError
        /// fills it with server codes, or it gets a negative code of this class: -1 share access,
        /// -2 exception while connecting, -3 and -6 target path too short, -4 local folder missing,
        /// -5 local file missing or empty target name, -11 host not reachable.
        /// </summary>
        private int m_errorNumber;
        private string m_lastResponse;
        private string m_lastWin32Error;
        private string m_lastWin32Detail;

        /// <summary>
        /// Optional callbacks. The progress handler is called before each local copy and when the
        /// FTP client starts a file; the transferred handler is called after each copy or finished
        /// FTP file and for SFTP byte-count progress.
        /// </summary>
        private Core_ShowProgress m_progressHandler;
        private ServiceHost_FileTransfered m_fileTransferedHandler;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="transferType"></param>
        /// <param name="securityLayer">0= us unsecure ftp, 1= use secure ftps, SFTP is always secure</param>
        public ServiceHostTransfer(ServiceHostTransferType transferType, int securityLayer = 0)
        {
            m_transferType = transferType;
            // FTP setup throws an exception as soon as the component cannot be unlocked. It writes
            // a debug log named ServiceHostTransfer.log in the logger's folder and hooks every
            // client event to the handlers below; Dispose unhooks the same set.
            if (transferType == ServiceHostTransferType.FTPTransfer)
            {
                m_ftp = new Ftp2();
                if (!m_ftp.UnlockComponent(ChilkatUnlockCode))
                {
                    Exception e = new Exception(m_lastResponse = "FTP component not licensed!");
                    _logger.Exception(e);
                    throw e;
                }
                m_ftp.DebugLogFilePath = Path.Combine(Path.GetDirectoryName(_logger.LogFilePath), "ServiceHostTransfer.log");
                // Security layer 1 turns Ssl on, leaves AuthTls off and selects active mode; any
                // other value keeps the client defaults. Open later sets Passive again from its
                // PASV probe, so the mode chosen here holds only until then.
                if (securityLayer == 1)
                {
                    m_ftp.Passive = false;
                    m_ftp.Ssl = true;
                    m_ftp.AuthTls = false;
                }

                m_ftp.OnBeginUploadFile += ftp_OnBeginUploadFile;
                m_ftp.OnEndUploadFile += ftp_OnEndUploadFile;
                m_ftp.OnBeginDownloadFile += ftp_OnBeginDownloadFile;
                m_ftp.OnEndDownloadFile += ftp_OnEndDownloadFile;
                m_ftp.OnAbortCheck += ftp_OnAbortCheck;
                m_ftp.OnVerifyUploadDir += ftp_OnVerifyUploadDir;
                m_ftp.OnVerifyDownloadDir += ftp_OnVerifyDownloadDir;
                m_ftp.OnProgressInfo += ftp_OnProgressInfo;
                return;
            }
            // SFTP setup logs to ServiceHostHelper.ProtocolPath and subscribes only to progress
            // info. Undefined and NetTransfer create no client at all.
            if (transferType == ServiceHostTransferType.SFTPTransfer)
            {
                m_sftp = new SFtp();
                if (!m_sftp.UnlockComponent(ChilkatUnlockCode))
                {
                    throw new Exception(m_lastResponse = "SFTP component not licensed!");
                }
                m_sftp.DebugLogFilePath = Path.Combine(ServiceHostHelper.ProtocolPath, "ServiceHostTransfer.log");
                m_sftp.OnProgressInfo += sftp_OnProgressInfo;
            }
        }
        /// <summary>
        /// Open the connection to the host
        /// </summary>
        /// <param name="hostOrPath"></param>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="timeout"></param>
        /// <returns>Error</returns>
        public bool Open(string hostOrPath, string userName = "anonymous", string password = null, int timeout = 3000)
        {
            // Each call resets the error state and stores host, user and password for later
            // operations, then connects according to the type. A false result means the target is
            // not usable, and ErrorNumber and LastResponse then tell why.
            bool success = false;
            m_errorNumber = 0;
            m_lastResponse = m_lastWin32Error = m_lastWin32Detail = null;
            m_hostName = hostOrPath;
            m_userName = userName;
            m_password = password;
            switch (m_transferType)
            {
                case ServiceHostTransferType.Undefined:
                    // Undefined mode opens no connection: the path only has to exist locally, and
                    // it becomes the upload root.
                    if (Directory.Exists(hostOrPath))
                    {
                        m_transferRoot = hostOrPath;
                        success = true;
                    }
                    break;
                case ServiceHostTransferType.NetTransfer:
                    try
                    {
                        // CheckHost pings the machine part of a UNC path or plain host.
                        // Credentials are applied only when both are non-empty; otherwise no share
                        // session is opened here and access relies on the rights the process
                        // already has.
                        if (CheckHost(hostOrPath, out string hostName, out string port, timeout: timeout))
                        {
                            if (!string.IsNullOrEmpty(userName) && !string.IsNullOrEmpty(password))
                            {
                                m_net = NetworkShareAccesser.Access(hostName, userName, password);
                            }
                            m_transferRoot = hostOrPath;
                            success = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception, for example from share access, becomes error -1 with its
                        // message, plus the inner message as detail when one exists.
                        m_errorNumber = -1;
                        m_lastResponse = m_lastWin32Error = ex.Message;
                        if (ex.InnerException != null)
                        {
                            m_lastWin32Detail = ex.InnerException.Message;
                        }
                    }
                    break;
                case ServiceHostTransferType.FTPTransfer:
                    try
                    {
                        if (CheckHost(hostOrPath, out string hostName, out string port, timeout: timeout))
                        {
                            // Drops an earlier session so the same object can reconnect.
                            if (m_ftp.IsConnected)
                            {
                                m_ftp.Disconnect();
                            }
                            // A port returned by CheckHost wins. When none comes back (the ping
                            // path), CheckPort reads the port from an absolute URI or falls back
                            // to 21.
                            m_ftp.Port = string.IsNullOrEmpty(port) ? CheckPort(hostOrPath) : port.ToInt();
                            m_ftp.ClearSessionLog();
                            m_ftp.KeepSessionLog = true;
                            m_ftp.Hostname = hostName;
                            m_ftp.Username = userName;
                            m_ftp.Password = password;
                            m_ftp.EnableEvents = true;
                            m_ftp.ConnectTimeout = 30;
                            // A HeartbeatMs of 10 makes the client raise its periodic events, such
                            // as the abort check, every 10 ms while a call runs.
                            m_ftp.HeartbeatMs = 10;
                            m_ftp.DirListingCharset = "utf-8";
                            // Connect is tried up to 11 times, since times counts down from 10 to
                            // 0, with no pause between tries. times ends at -1 only when every try
                            // failed.
                            int times = 10;
                            while (times >= 0)
                            {
                                if (m_ftp.Connect())
                                {
                                    break;
                                }
                                times--;
                            }
                            if (times < 0)
                            {
                                m_errorNumber = GetError(m_ftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                            }
                            else
                            {
                                if (m_ftp.IsConnected)
                                {
                                    // Probes passive-mode support. A null reply from
                                    // SendCommand("PASV") switches to active mode; any reply keeps
                                    // passive mode for later transfers.
                                    if (m_ftp.SendCommand("PASV") == null)
                                    {
                                        m_ftp.Passive = false;
                                    }
                                    else
                                    {
                                        m_ftp.Passive = true;
                                    }
                                    success = true;
                                }
                                else
                                {
                                    m_errorNumber = GetError(m_ftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                                }
                            }
                        }
                        else
                        {
                            // CheckHost found nothing reachable, so error -11 is set with the
                            // original host text in the message.
                            m_errorNumber = -11;
                            m_lastResponse = m_lastWin32Error = "Cannot resolve host address (port): " + hostOrPath + "!";
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception while connecting becomes error -2; the share branch uses
                        // -1.
                        m_errorNumber = -2;
                        m_lastResponse = m_lastWin32Error = ex.Message;
                        if (ex.InnerException != null)
                        {
                            m_lastWin32Detail = ex.InnerException.Message;
                        }
                    }
                    break;
                case ServiceHostTransferType.SFTPTransfer:
                    try
                    {
                        if (CheckHost(hostOrPath, out string hostName, out string port, timeout: timeout))
                        {
                            if (m_sftp.IsConnected)
                            {
                                m_sftp.Disconnect();
                            }
                            port = "22";
                            m_sftp.ClearSessionLog();
                            m_sftp.KeepSessionLog = true;
                            m_sftp.EnableEvents = true;
                            // Timeouts are in milliseconds: 5 s to connect and a 15 s idle limit.
                            m_sftp.ConnectTimeoutMs = 5000;
                            m_sftp.IdleTimeoutMs = 15000;
                            m_sftp.HeartbeatMs = 10;

                            // Same 11-try loop as the FTP branch, with the host name and port
                            // passed to Connect directly.
                            int times = 10;
                            while (times >= 0)
                            {
                                if (m_sftp.Connect(hostName, port.ToInt()))
                                {
                                    break;
                                }
                                times--;
                            }
                            if (times < 0)
                            {
                                m_errorNumber = GetError(m_sftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                            }
                            else
                            {
                                if (m_sftp.IsConnected)
                                {
                                    // The steps must run in this order: connect, then password
                                    // authentication, then InitializeSftp. Each failing step
                                    // records its error from LastErrorText and leaves success
                                    // false.
                                    if (m_sftp.AuthenticatePw(userName, password))
                                    {
                                        if (m_sftp.InitializeSftp())
                                        {
                                            success = true;
                                        }
                                        else
                                        {
                                            m_errorNumber = GetError(m_sftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                                        }
                                    }
                                    else
                                    {
                                        m_errorNumber = GetError(m_sftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                                    }
                                }
                                else
                                {
                                    m_errorNumber = GetError(m_sftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                                }
                            }
                        }
                        else
                        {
                            m_errorNumber = -11;
                            m_lastResponse = m_lastWin32Error = "Cannot resolve host address (port): " + hostOrPath + "!";
                        }
                    }
                    catch (Exception ex)
                    {
                        m_errorNumber = -2;
                        m_lastResponse = m_lastWin32Error = ex.Message;
                        if (ex.InnerException != null)
                        {
                            m_lastWin32Detail = ex.InnerException.Message;
                        }
                    }
                    break;
            }
            return success;
        }
        /// <summary>
        /// Close the connection
        /// </summary>
        /// <returns>Error</returns>
        public bool Close()
        {
            // Releases the connection object of the current mode and clears host, user and
            // password; the method always returns true. m_transferRoot is kept.
            switch (m_transferType)
            {
                case ServiceHostTransferType.NetTransfer:
                    if (m_net != null)
                    {
                        m_net.Dispose();
                    }
                    break;
                case ServiceHostTransferType.FTPTransfer:
                    if (m_ftp != null)
                    {
                        if (m_ftp.IsConnected)
                        {
                            m_ftp.Disconnect();
                        }
                        m_ftp.Dispose();
                    }
                    break;
                case ServiceHostTransferType.SFTPTransfer:
                    if (m_sftp != null)
                    {
                        if (m_sftp.IsConnected)
                        {
                            m_sftp.Disconnect();
                        }
                        m_sftp.Dispose();
                    }
                    break;
            }
            m_hostName = null;
            m_userName = null;
            m_password = null;
            return true;
        }
        /// <summary>
        /// Upload a directory to the host
        /// </summary>
        /// <param name="localDir"></param>
        /// <param name="remoteDir"></param>
        /// <param name="delete"></param>
        /// <returns>Error</returns>
        public bool UploadDirectory(string localDir, string remoteDir, bool delete = true)
        {
            // Replaces a remote folder with the contents of a local one. The delete flag (default
            // true) empties the target first in the share and FTP modes; the SFTP branch does not
            // use it.
            bool success = false;
            m_errorNumber = 0;
            m_lastResponse = m_lastWin32Error = m_lastWin32Detail = null;
            if (Directory.Exists(localDir))
            {
                // A null remoteDir targets the connection root itself, and in share mode that root
                // then falls under the delete below.
                if (remoteDir == null)
                {
                    remoteDir = "";
                }
                switch (m_transferType)
                {
                    case ServiceHostTransferType.Undefined:
                    case ServiceHostTransferType.NetTransfer:
                        // Combine joins root and subfolder; e.g. an Undefined root 'D:\data' with
                        // 'out' gives 'D:\data\out'. The length check rejects bare drive values
                        // such as 'D:', which Combine makes from root 'D:\' and an empty
                        // remoteDir, so the delete does not run on a drive root.
                        string path = Combine(m_transferType, m_transferRoot, remoteDir);
                        if (path.Length > 2)
                        {
                            if (delete)
                            {
                                // DeleteDirectory and CreateDirectory report failure only by
                                // return value, which is ignored here. CopyDirectory overwrites
                                // files, and any exception it throws reaches the caller.
                                DeleteDirectory(path);
                            }
                            CreateDirectory(path, true);
                            CopyDirectory(localDir, path, true, true);
                            success = true;
                        }
                        else
                        {
                            m_errorNumber = -3;
                            m_lastResponse = m_lastWin32Error = "Directory [" + path + "] too short! Perhaps only a drive letter?";
                            success = false;
                        }
                        break;
                    case ServiceHostTransferType.FTPTransfer:
                        // FTP paths are rooted with a slash, e.g. 'out' becomes '/out'.
                        // CreateRemoteDir makes one level only, and a 550 reply lets the upload
                        // continue with the error state cleared.
                        remoteDir = Combine(m_transferType, "", remoteDir);
                        if (!m_ftp.CreateRemoteDir(remoteDir))
                        {
                            m_errorNumber = GetError(m_ftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                            if (m_errorNumber != 550) //already exists
                            {
                                return false;
                            }
                            m_errorNumber = 0;
                            m_lastResponse = m_lastWin32Error = m_lastWin32Detail = null;
                        }
                        // DeleteTree works on the current remote folder, so the change into
                        // remoteDir must come first. PutTree then uploads the local tree into that
                        // same folder.
                        if (!m_ftp.ChangeRemoteDir(remoteDir))
                        {
                            m_errorNumber = GetError(m_ftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                            return false;
                        }
                        if (delete && !m_ftp.DeleteTree())
                        {
                            m_errorNumber = GetError(m_ftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                            return false;
                        }
                        if (!m_ftp.PutTree(localDir))
                        {
                            m_errorNumber = GetError(m_ftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                            return false;
                        }
                        success = true;
                        break;
                    case ServiceHostTransferType.SFTPTransfer:
                        // SFTP needs absolute paths, so SFTPAbsolutePath prefixes the server's
                        // resolved root or login folder. A GetError code of 4 after CreateDir lets
                        // the upload go on, and SyncTreeUpload then copies the local tree
                        // recursively into that folder.
                        string sftpPath = Combine(m_transferType, "", remoteDir);
                        string sftpAbsPath = SFTPAbsolutePath(sftpPath);
                        if (!m_sftp.CreateDir(sftpAbsPath))
                        {
                            m_errorNumber = GetError(m_sftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                            if (m_errorNumber != 4) //already exists
                            {
                                return false;
                            }
                            m_errorNumber = 0;
                            m_lastResponse = m_lastWin32Error = m_lastWin32Detail = null;
                        }
                        if (!m_sftp.SyncTreeUpload(localDir, sftpAbsPath, 0, true))
                        {
                            m_errorNumber = GetError(m_sftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                            return false;
                        }
                        success = true;
                        break;
                }
            }
            else
            {
                // When the local folder is missing, -4 is set and no remote call is made.
                m_errorNumber = -4;
                m_lastResponse = m_lastWin32Error = "Directory [" + localDir + "] does not eixst!";
            }
            return success;
        }
        /// <summary>
        /// Upload a file to the host
        /// </summary>
        /// <param name="localFile"></param>
        /// <param name="remoteFile"></param>
        /// <returns>Error</returns>
        public bool UploadFile(string localFile, string remoteFile)
        {
            // Sends one file. remoteFile is taken relative to the upload root (share or folder) or
            // to the server root (FTP, SFTP), and any folders in it are created as needed. The
            // share and FTP branches remove an existing target first.
            bool success = false;
            m_errorNumber = 0;
            m_lastResponse = m_lastWin32Error = m_lastWin32Detail = null;
            if (File.Exists(localFile) && !string.IsNullOrEmpty(remoteFile))
            {
                switch (m_transferType)
                {
                    case ServiceHostTransferType.Undefined:
                    case ServiceHostTransferType.NetTransfer:
                        // The delete result is ignored; CopyFile overwrites anyway and creates a
                        // missing destination folder.
                        remoteFile = Combine(m_transferType, m_transferRoot, remoteFile);
                        DeleteFile(remoteFile);
                        if (CopyFile(localFile, remoteFile))
                        {
                            success = true;
                        }
                        break;
                    case ServiceHostTransferType.FTPTransfer:
                        // Splits e.g. 'Temp\a.mdb' into remote folder '/Temp' and name 'a.mdb'.
                        // Path.GetDirectoryName follows local path rules, so on Windows either
                        // slash kind in remoteFile separates folders.
                        string remoteDir = Combine(m_transferType, "", Path.GetDirectoryName(remoteFile));
                        remoteFile = Path.GetFileName(remoteFile);
                        // Each level of the folder is created in turn, and the session then
                        // changes into it, so the delete and PutFile below can use the bare file
                        // name.
                        if (!FTPCreateRemoteDirRecursive(remoteDir))
                        {
                            m_errorNumber = GetError(m_ftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                            if (m_errorNumber != 550) //already exists
                            {
                                return false;
                            }
                            m_errorNumber = 0;
                            m_lastResponse = m_lastWin32Error = m_lastWin32Detail = null;
                        }
                        if (!m_ftp.ChangeRemoteDir(remoteDir))
                        {
                            m_errorNumber = GetError(m_ftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                            return false;
                        }
                        // Because the file is removed first, a 550 reply for a new file that does
                        // not exist yet is expected, and it is cleared.
                        if (!m_ftp.DeleteRemoteFile(remoteFile))
                        {
                            m_errorNumber = GetError(m_ftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                            if (m_errorNumber != 550)
                            {
                                return false;
                            }
                            m_errorNumber = 0;
                            m_lastResponse = m_lastWin32Error = m_lastWin32Detail = null;
                        }
                        if (!m_ftp.PutFile(localFile, remoteFile))
                        {
                            m_errorNumber = GetError(m_ftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                            return false;
                        }
                        success = true;
                        break;
                    case ServiceHostTransferType.SFTPTransfer:
                        // The SFTP target is built as absolute folder + '/' + name, e.g. '/srv/in'
                        // and 'a.mdb' give '/srv/in/a.mdb'. In this method a folder-creation code
                        // of 550 is tolerated; other codes abort.
                        string sftpDir = Combine(m_transferType, "", Path.GetDirectoryName(remoteFile));
                        string sftpAbsDir = SFTPAbsolutePath(sftpDir);
                        remoteFile = Path.GetFileName(remoteFile);
                        if (!SFTPCreateRemoteDirRecursive(sftpAbsDir))
                        {
                            m_errorNumber = GetError(m_sftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                            if (m_errorNumber != 550) //already exists
                            {
                                return false;
                            }
                            m_errorNumber = 0;
                            m_lastResponse = m_lastWin32Error = m_lastWin32Detail = null;
                        }
                        string remotePathFile = sftpAbsDir + "/" + remoteFile;
                        if (!m_sftp.UploadFileByName(remotePathFile, localFile))
                        {
                            m_errorNumber = GetError(m_sftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                            return false;
                        }
                        success = true;
                        break;
                }
            }
            else
            {
                // -5 covers both a missing local file and an empty remoteFile.
                m_errorNumber = -5;
                m_lastResponse = m_lastWin32Error = "File [" + localFile + "] does not eixst!";
            }
            return success;
        }
        /// <summary>
        /// Upload Plan to host
        /// </summary>
        /// <param name="localDir"></param>
        /// <param name="remoteDir"></param>
        /// <param name="planList"></param>
        /// <returns>Error</returns>
        public bool UploadPlan(string localDir, string remoteDir,  List<Plan> planList)
        {
            // Rebuilds a remote folder from selected local subfolders. The share and FTP modes
            // empty the target first; then each plan's Directory is created under it and, if the
            // plan is enabled, filled with all its files or only those passing the masks.
            bool success = false;
            m_errorNumber = 0;
            m_lastResponse = m_lastWin32Error = m_lastWin32Detail = null;

            if (Directory.Exists(localDir) && planList != null)
            {
                if (remoteDir == null)
                {
                    remoteDir = "";
                }
                string pLocal;
                string path;
                switch (m_transferType)
                {
                    case ServiceHostTransferType.Undefined:
                    case ServiceHostTransferType.NetTransfer:
                        path = Combine(m_transferType, m_transferRoot, remoteDir);
                        if (path.Length > 2)
                        {
                            // Unlike UploadDirectory, the delete here always runs.
                            DeleteDirectory(path);
                            CreateDirectory(path);
                            foreach (Plan plan in planList)
                            {
                                // Plans whose Directory is exactly 'DB' (case-sensitive) are left
                                // out. Disabled plans still get an empty remote folder.
                                if (plan.Directory != "DB")
                                {
                                    pLocal = Path.Combine(localDir, plan.Directory);
                                    path = Combine(m_transferType, m_transferRoot, remoteDir, plan.Directory);
                                    CreateDirectory(path, true);
                                    if (plan.Enabled)
                                    {
                                        // With any mask set, only the folder's top-level files are
                                        // considered. A file passes if ContainsCaseLess finds its
                                        // extension in IncludeMasks, or does not find it in
                                        // ExcludeMasks; when both are set, passing either test is
                                        // enough. E.g. ExcludeMasks '.tmp' alone sends every file
                                        // except .tmp ones. Without masks the whole subtree is
                                        // copied.
                                        if (!string.IsNullOrEmpty(plan.IncludeMasks) || !string.IsNullOrEmpty(plan.ExcludeMasks))
                                        {
                                            foreach (var file in Directory.GetFiles(pLocal))
                                            {
                                                if ((!string.IsNullOrEmpty(plan.IncludeMasks) && plan.IncludeMasks.ContainsCaseLess(Path.GetExtension(file))) ||
                                                    (!string.IsNullOrEmpty(plan.ExcludeMasks) && !plan.ExcludeMasks.ContainsCaseLess(Path.GetExtension(file))))
                                                {
                                                    CopyFile(file, Path.Combine(path, Path.GetFileName(file)));
                                                }
                                            }
                                        }
                                        else
                                        {
                                            //copy all
                                            CopyDirectory(pLocal, path);
                                        }
                                    }
                                }
                            }
                            // success only shows that the loop finished. Results of single copies
                            // and folder creations are not checked, and Successful is not set in
                            // this branch.
                            success = true;
                        }
                        else
                        {
                            m_errorNumber = -6;
                            m_lastResponse = m_lastWin32Error = "Directory [" + path + "] too short! Perhaps only a drive letter?";
                            success = false;
                        }
                        break;
                    case ServiceHostTransferType.FTPTransfer:
                        // The remote target is created level by level, then entered and emptied
                        // with DeleteTree before the plans run.
                        remoteDir = Combine(m_transferType, "", remoteDir);
                        if (!FTPCreateRemoteDirRecursive(remoteDir))
                        {
                            m_errorNumber = GetError(m_ftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                            if (m_errorNumber != 550) //already exists
                            {
                                return false;
                            }
                            m_errorNumber = 0;
                            m_lastResponse = m_lastWin32Error = m_lastWin32Detail = null;
                        }
                        if (!m_ftp.ChangeRemoteDir(remoteDir))
                        {
                            m_errorNumber = GetError(m_ftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                            return false;
                        }
                        if (!m_ftp.DeleteTree())
                        {
                            m_errorNumber = GetError(m_ftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                            return false;
                        }
                        foreach (Plan plan in planList)
                        {
                            if (plan.Directory != "DB")
                            {
                                // The local path is built in Undefined form with backslashes and
                                // the remote path with slashes; e.g. remoteDir '/plan' and
                                // Directory 'Docs' give '/plan/Docs'.
                                pLocal = Combine(ServiceHostTransferType.Undefined, localDir, plan.Directory);
                                path = Combine(m_transferType, "", remoteDir, plan.Directory);
                                if (!FTPCreateRemoteDirRecursive(path))
                                {
                                    m_errorNumber = GetError(m_ftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                                    if (m_errorNumber != 550) //already exists
                                    {
                                        return false;
                                    }
                                    m_errorNumber = 0;
                                    m_lastResponse = m_lastWin32Error = m_lastWin32Detail = null;
                                }
                                if (plan.Enabled)
                                {
                                    // The session changes into the plan folder only for enabled
                                    // plans, because PutFile and PutTree write into the current
                                    // remote folder.
                                    if (!m_ftp.ChangeRemoteDir(path))
                                    {
                                        m_errorNumber = GetError(m_ftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                                        return false;
                                    }
                                    if (!string.IsNullOrEmpty(plan.IncludeMasks) || !string.IsNullOrEmpty(plan.ExcludeMasks))
                                    {
                                        foreach (var file in Directory.GetFiles(pLocal))
                                        {
                                            if ((!string.IsNullOrEmpty(plan.IncludeMasks) && plan.IncludeMasks.ContainsCaseLess(Path.GetExtension(file))) ||
                                                (!string.IsNullOrEmpty(plan.ExcludeMasks) && !plan.ExcludeMasks.ContainsCaseLess(Path.GetExtension(file))))
                                            {
                                                if (!m_ftp.PutFile(file, Path.GetFileName(file)))
                                                {
                                                    m_errorNumber = GetError(m_ftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                                                    return false;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (!m_ftp.PutTree(pLocal))
                                        {
                                            m_errorNumber = GetError(m_ftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                                            return false;
                                        }
                                    }
                                }
                                // Disabled plans also reach this line, so Successful means the
                                // folder was handled, not that files were sent. The first failure
                                // returns false and leaves later plans unmarked.
                                plan.Successful = true;
                            }
                        }
                        success = true;
                        break;
                    case ServiceHostTransferType.SFTPTransfer:
                        // The SFTP branch does not empty the target, so remote files that are not
                        // in the plan stay.
                        string sftpPath = Combine(m_transferType, "", remoteDir);
                        string sftpAbsPath = SFTPAbsolutePath(sftpPath);
                        if (!SFTPCreateRemoteDirRecursive(sftpAbsPath))
                        {
                            m_errorNumber = GetError(m_sftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                            if (m_errorNumber != 4) //already exists
                            {
                                return false;
                            }
                            m_errorNumber = 0;
                            m_lastResponse = m_lastWin32Error = m_lastWin32Detail = null;
                        }
                        foreach (Plan plan in planList)
                        {
                            if (plan.Directory != "DB")
                            {
                                pLocal = Path.Combine(localDir, plan.Directory);
                                sftpPath = Combine(m_transferType, "", remoteDir, plan.Directory);
                                sftpAbsPath = SFTPAbsolutePath(sftpPath);
                                if (!SFTPCreateRemoteDirRecursive(sftpAbsPath))
                                {
                                    m_errorNumber = GetError(m_sftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                                    if (m_errorNumber != 4) //already exists
                                    {
                                        return false;
                                    }
                                    m_errorNumber = 0;
                                    m_lastResponse = m_lastWin32Error = m_lastWin32Detail = null;
                                }
                                if (plan.Enabled)
                                {
                                    if (!string.IsNullOrEmpty(plan.IncludeMasks) || !string.IsNullOrEmpty(plan.ExcludeMasks))
                                    {
                                        foreach (var file in Directory.GetFiles(pLocal))
                                        {
                                            if ((!string.IsNullOrEmpty(plan.IncludeMasks) && plan.IncludeMasks.ContainsCaseLess(Path.GetExtension(file))) ||
                                                (!string.IsNullOrEmpty(plan.ExcludeMasks) && !plan.ExcludeMasks.ContainsCaseLess(Path.GetExtension(file))))
                                            {
                                                // Combine keeps the absolute folder rooted; e.g.
                                                // '/home/u/x' and 'a.txt' give '/home/u/x/a.txt'.
                                                string remotePathFile = Combine(m_transferType, "", sftpAbsPath, Path.GetFileName(file));
                                                if (!m_sftp.UploadFileByName(remotePathFile, file))
                                                {
                                                    m_errorNumber = GetError(m_sftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                                                    return false;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Without masks the folder goes through UploadDirectory,
                                        // which resets and refills the error state and passes the
                                        // already absolute path through SFTPAbsolutePath again.
                                        if (!UploadDirectory(pLocal, sftpAbsPath))
                                        {
                                            m_errorNumber = GetError(m_sftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                                            return false;
                                        }
                                    }
                                }
                                plan.Successful = true;
                            }
                        }
                        success = true;
                        break;
                }
            }
            else
            {
                // -4 also covers a null planList.
                m_errorNumber = -4;
                m_lastResponse = m_lastWin32Error = "Directory [" + localDir + "] does not exist!";
            }
            return success;
        }
        /// <summary>
        /// Check if directory exists in host
        /// </summary>
        /// <param name="remoteDir"></param>
        /// <returns>exists</returns>
        public bool ExistsDirectory(string remoteDir)
        {
            // Checks a folder and returns false for an empty name. Share mode tests m_hostName
            // joined with the folder, FTP walks the path with ChangeRemoteDir, and SFTP tries to
            // open a directory handle.
            if (!string.IsNullOrEmpty(remoteDir))
            {
                switch (m_transferType)
                {
                    case ServiceHostTransferType.Undefined:
                    case ServiceHostTransferType.NetTransfer:
                        return Directory.Exists(Combine(m_transferType, m_hostName, remoteDir));
                    case ServiceHostTransferType.FTPTransfer:
                        remoteDir = Combine(m_transferType, "", remoteDir);
                        // FTPFolders turns '/a/b' into '/', 'a', 'b', so the walk starts at the
                        // server root and each change is relative to the one before. On success
                        // the session is left inside the folder; on failure it stays where the
                        // walk stopped.
                        string[] ftpPath = FTPFolders(remoteDir, out int index);
                        while (index < ftpPath.Length)
                        {
                            if (!string.IsNullOrEmpty(ftpPath[index]) && !m_ftp.ChangeRemoteDir(ftpPath[index]))
                            {
                                m_errorNumber = GetError(m_ftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                                return false;
                            }
                            index++;
                        }
                        return true;
                    case ServiceHostTransferType.SFTPTransfer:
                        string sftpPath = Combine(m_transferType, "", remoteDir);
                        string sftpAbsPath = SFTPAbsolutePath(sftpPath);
                        // The SFTP directory handle opened here is closed again once the folder is found.
                        string handle = m_sftp.OpenDir(sftpAbsPath);
                        if (!m_sftp.LastMethodSuccess)
                        {
                            m_errorNumber = GetError(m_sftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                            return false;
                        }
                        m_sftp.CloseHandle(handle);
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Check if a file exist in host
        /// </summary>
        /// <param name="remoteDir"></param>
        /// <param name="file"></param>
        /// <returns>exists</returns>
        public bool ExistsFile(string remoteDir, string file)
        {
            if (!string.IsNullOrEmpty(file))
            {
                switch (m_transferType)
                {
                    case ServiceHostTransferType.Undefined:
                    case ServiceHostTransferType.NetTransfer:
                        // The share form joins m_hostName, the folder and the file. Combine skips
                        // a null remoteDir, so the file is then looked up at the root.
                        file = Combine(m_transferType, m_hostName, remoteDir, file);
                        if (File.Exists(file))
                        {
                            return true;
                        }
                        break;
                    case ServiceHostTransferType.FTPTransfer:
                        remoteDir = Combine(m_transferType, "", remoteDir);
                        // Same folder walk as ExistsDirectory; the session stays inside remoteDir
                        // afterwards.
                        string[] ftpPath = FTPFolders(remoteDir, out int index);
                        while (index < ftpPath.Length)
                        {
                            if (!string.IsNullOrEmpty(ftpPath[index]) && !m_ftp.ChangeRemoteDir(ftpPath[index]))
                            {
                                m_errorNumber = GetError(m_ftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                                return false;
                            }
                            index++;
                        }
                        // ListPattern limits the listing to names matching file, which may include
                        // wildcards. Any entry that is not a directory makes the result true, so a
                        // pattern like '*.txt' succeeds for any text file.
                        m_ftp.ListPattern = file;
                        int n = m_ftp.NumFilesAndDirs;
                        for (int i = 0; i < n; i++)
                        {
                            if (!m_ftp.GetIsDirectory(i))
                            {
                                return true;
                            }
                        }
                        break;
                    case ServiceHostTransferType.SFTPTransfer:
                        string sftpPath = Combine(m_transferType, "", remoteDir, file);
                        string sftpAbsPath = SFTPAbsolutePath(sftpPath);
                        // Only a FileExists result of 1 counts; every other value gives false.
                        if (m_sftp.FileExists(sftpAbsPath, false) == 1)
                        {
                            return true;
                        }
                        break;
                }
            }
            return false;
        }
        /// <summary>
        /// GetDirectory
        /// </summary>
        /// <param name="remoteDir"></param>
        /// <param name="pattern"></param>
        /// <param name="listDirs"></param>
        /// <returns>_Directory</returns>
        public List<_Directory> GetDirectory(string remoteDir, string pattern, bool listDirs = false)
        {
            // Lists one folder without recursion and returns either only files or only folders,
            // depending on listDirs. Folders get size -1, and no entry has a FilePath. On an error
            // ErrorNumber is set and whatever was gathered so far is returned, usually an empty
            // list.
            m_errorNumber = 0;
            m_lastResponse = m_lastWin32Error = m_lastWin32Detail = null;
            var list = new List<_Directory>();
            switch (m_transferType)
            {
                case ServiceHostTransferType.Undefined:
                case ServiceHostTransferType.NetTransfer:
                    remoteDir = Combine(m_transferType, m_hostName, remoteDir);
                    if (Directory.Exists(remoteDir))
                    {
                        // pattern is a file system wildcard here. Share mode reports creation
                        // time, while FTP and SFTP report last modification time.
                        foreach (string s in Directory.GetFileSystemEntries(remoteDir, pattern, SearchOption.TopDirectoryOnly))
                        {
                            // Each entry is tested as a directory, which decides whether it
                            // belongs to the files-only or the folders-only view.
                            bool isDir = Directory.Exists(s);
                            if (((!isDir && !listDirs) || (isDir && listDirs)))
                            {
                                string name;
                                DateTime ft;
                                long fs;
                                if (!isDir)
                                {
                                    var info = new FileInfo(s);
                                    name = info.Name;
                                    ft = info.CreationTime;
                                    fs = info.Length;
                                }
                                else
                                {
                                    var info = new DirectoryInfo(s);
                                    name = info.Name;
                                    ft = info.CreationTime;
                                    fs = -1;
                                }
                                // Entries whose name comes back empty are left out, here and in
                                // the FTP branch.
                                if (!string.IsNullOrEmpty(name))
                                {
                                    list.Add(new _Directory()
                                    {
                                        FileName = name,
                                        FileTime = ft,
                                        FileSize = fs
                                    });
                                }
                            }
                        }
                    }
                    break;
                case ServiceHostTransferType.FTPTransfer:
                    {
                        remoteDir = Combine(m_transferType, "", remoteDir);
                        string[] ftpPath = FTPFolders(remoteDir, out int index);
                        while (index < ftpPath.Length)
                        {
                            if (!string.IsNullOrEmpty(ftpPath[index]) && !m_ftp.ChangeRemoteDir(ftpPath[index]))
                            {
                                m_errorNumber = GetError(m_ftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                                return list;
                            }
                            index++;
                        }
                        // ListPattern filters the server listing, and NumFilesAndDirs fetches the
                        // listing for the folder the walk above ended in; index is then reused as
                        // the entry position.
                        m_ftp.ListPattern = pattern;
                        int n = m_ftp.NumFilesAndDirs;
                        for (index = 0; index < n; index++)
                        {
                            bool isDir = m_ftp.GetIsDirectory(index);
                            if (((!isDir && !listDirs) || (isDir && listDirs)))
                            {
                                string name = m_ftp.GetFilename(index);
                                DateTime ft = m_ftp.GetLastModifiedTime(index);
                                long fs;
                                if (!isDir)
                                {
                                    fs = m_ftp.GetSize64(index);
                                }
                                else
                                {
                                    fs = -1;
                                }
                                if (!string.IsNullOrEmpty(name))
                                {
                                    list.Add(new _Directory()
                                    {
                                        FileName = name,
                                        FileTime = ft,
                                        FileSize = fs
                                    });
                                }
                            }
                        }
                        break;
                    }
                case ServiceHostTransferType.SFTPTransfer:
                    string sftpPath = Combine(m_transferType, "", remoteDir);
                    string sftpAbsPath = SFTPAbsolutePath(sftpPath);
                    string handle = m_sftp.OpenDir(sftpAbsPath);
                    if (!m_sftp.LastMethodSuccess)
                    {
                        m_errorNumber = GetError(m_sftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                        return list;
                    }
                    SFtpDir dirListing = m_sftp.ReadDir(handle);
                    if (!m_sftp.LastMethodSuccess)
                    {
                        m_errorNumber = GetError(m_sftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                        m_sftp.CloseHandle(handle);
                        return list;
                    }
                    for (int i = 0; i < dirListing.NumFilesAndDirs; i++)
                    {
                        SFtpFile fileInfo = dirListing.GetFileObject(i);
                        if (((!fileInfo.IsDirectory && !listDirs) || (fileInfo.IsDirectory && listDirs)))
                        {
                            // SFTP has no wildcard filter here: an entry is kept only when
                            // EqualsCaseLess matches its name against pattern, so pattern must be
                            // a literal name.
                            if (fileInfo.Filename.EqualsCaseLess(pattern))
                            {
                                if (!fileInfo.IsDirectory)
                                {
                                    list.Add(new _Directory()
                                    {
                                        FileName = fileInfo.Filename,
                                        FileTime = fileInfo.LastModifiedTime,
                                        FileSize = fileInfo.Size64
                                    });
                                }
                                else
                                {
                                    list.Add(new _Directory()
                                    {
                                        FileName = fileInfo.Filename,
                                        FileTime = fileInfo.LastModifiedTime,
                                        FileSize = -1
                                    });
                                }
                            }
                        }
                    }
                    // The handle is closed whether or not entries were found; a close failure is
                    // recorded, but the list is still returned.
                    if (!m_sftp.CloseHandle(handle))
                    {
                        m_errorNumber = GetError(m_sftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                    }
                    break;
            }
            return list;
        }
        /// <summary>
        /// Scan directory tree in host
        /// </summary>
        /// <param name="remoteDir"></param>
        /// <param name="localDir"></param>
        /// <returns>_Directory tree</returns>
        public List<_Directory> GetDirectoryTree(string remoteDir, string localDir)
        {
            // Collects the files under remoteDir, recursively. In share and FTP modes a file is
            // skipped when the local copy at the same relative path under localDir is at least as
            // new; SFTP lists every file. The shared fields are reset first, so each call starts a
            // new list and total.
            m_errorNumber = 0;
            m_lastResponse = m_lastWin32Error = m_lastWin32Detail = null;
            m_position = 0;
            // Ten depth slots to start; FTPTraverseTree enlarges the array when the tree is nested
            // deeper.
            m_remotePath = new string[10];
            m_directory = new List<_Directory>();
            m_totalSize = 0;
            switch (m_transferType)
            {
                case ServiceHostTransferType.Undefined:
                case ServiceHostTransferType.NetTransfer:
                    remoteDir = Combine(m_transferType, m_hostName, remoteDir);
                    // Searches all subfolders with '*.*'. A missing root throws out of this
                    // method, as this branch has no try block.
                    foreach (string file in Directory.GetFiles(remoteDir, "*.*", SearchOption.AllDirectories))
                    {
                        string fileName = Path.GetFileName(file);
                        // The relative folder is the file's folder with the root text removed and
                        // leading backslashes trimmed; e.g. root '\\pc\s' and file
                        // '\\pc\s\sub\a.txt' give 'sub', and files at the root give an empty
                        // string.
                        string remoteFilePath = Path.GetDirectoryName(file).Replace(remoteDir, "").TrimStart('\\');
                        string localFile = Path.Combine(localDir, remoteFilePath, fileName);
                        FileInfo fileInfo = new FileInfo(file);
                        DateTime fileTime = fileInfo.LastWriteTime;
                        long fileSize = fileInfo.Length;
                        bool transfer = true;
                        if (File.Exists(localFile))
                        {
                            DateTime localFileTime = File.GetLastWriteTime(localFile);
                            // Equal times also skip, so a file copied with its timestamp kept is
                            // not listed again.
                            if (localFileTime >= fileTime)
                            {
                                transfer = false;
                            }
                        }
                        if (transfer)
                        {
                            // Only listed files count toward TotalSize.
                            m_totalSize += fileSize;
                            m_directory.Add(new _Directory()
                            {
                                FileName = fileName,
                                FilePath = remoteFilePath,
                                FileTime = fileTime,
                                FileSize = fileSize
                            });
                        }
                    }
                    break;
                case ServiceHostTransferType.FTPTransfer:
                    {
                        string ftpDir = Combine(m_transferType, "", remoteDir);
                        string[] ftpPath = FTPFolders(ftpDir, out int index);
                        // Walks into remoteDir first, because DirTreeXml describes the tree below
                        // the current folder.
                        while (index < ftpPath.Length)
                        {
                            if (!m_ftp.ChangeRemoteDir(ftpPath[index]))
                            {
                                m_errorNumber = GetError(m_ftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                                return m_directory;
                            }
                            index++;
                        }
                        // The code looks for a top-level dirTree element whose children are dir
                        // elements (name attribute, nested children) and file elements (name as
                        // inner text). ClearDirCache drops the cached listing once the XML is
                        // loaded.
                        string dirTreeXml = m_ftp.DirTreeXml();
                        if (!string.IsNullOrEmpty(dirTreeXml))
                        {
                            XmlDocument xmlDoc = new XmlDocument();
                            xmlDoc.LoadXml(dirTreeXml);
                            m_ftp.ClearDirCache();
                            foreach (XmlNode node in xmlDoc.ChildNodes)
                            {
                                if (node.Name.Equals("dirTree", StringComparison.OrdinalIgnoreCase))
                                {
                                    FTPTraverseTree(node.ChildNodes, ftpDir, localDir);
                                }
                            }
                        }
                        break;
                    }
                case ServiceHostTransferType.SFTPTransfer:
                    string sftpPath = Combine(m_transferType, "", remoteDir);
                    string sftpAbsPath = SFTPAbsolutePath(sftpPath);
                    // The SFTP walk starts at the absolute folder, which is also the prefix
                    // removed from each FilePath; local times are not compared in this mode.
                    SFTPTraverseTree(sftpAbsPath, localDir, false, sftpAbsPath);
                    break;
            }
            return m_directory;
        }
        /// <summary>
        /// Get directory tree total size 
        /// </summary>
        public long TotalSize { get => m_totalSize; }

        #region helper functions

        /// <summary>
        /// Walks the dirTree XML depth-first. m_position rises on entry, each dir stores its name
        /// in m_remotePath at that depth before recursing, and RemotePath rebuilds the relative
        /// folder from the slots. For each file the method changes into remoteDir plus that folder,
        /// reads time and size by name and adds an entry unless a local copy is as new. A failed
        /// folder change adds an entry with only name and path.
        /// </summary>
        private void FTPTraverseTree(XmlNodeList childs, string remoteDir, string localDir, bool isDirectory = false)
        {
            if (childs != null)
            {
                // remotePath is computed on the first file after entering through a dir and reused
                // for later files at that level; top-level files keep the empty string.
                string remotePath = "";
                m_position++;
                foreach (XmlNode node in childs)
                {
                    if (node.NodeType == XmlNodeType.Element)
                    {
                        switch (node.Name.ToUpperInvariant())
                        {
                            case "DIR":
                                {
                                    XmlNode attr = node.Attributes.GetNamedItem("name");
                                    if (attr == null)
                                    {
                                        continue;
                                    }
                                    string dirName = attr.Value;
                                    // Grows the slot array by one when the depth reaches its
                                    // length; e.g. at depth 10 with ten slots it becomes eleven.
                                    if (m_position >= m_remotePath.Length)
                                    {
                                        Array.Resize(ref m_remotePath, m_position + 1);
                                    }
                                    m_remotePath[m_position] = dirName;
                                    FTPTraverseTree(node.ChildNodes, remoteDir, localDir, true);
                                    break;
                                }
                            case "FILE":
                                {
                                    string fileName = node.InnerText;
                                    if (isDirectory)
                                    {
                                        // Example: a file inside dir 'a' inside dir 'b' is read at
                                        // depth 3, with slot 1 = 'b' and slot 2 = 'a'. That gives
                                        // '\b\a', and the change goes to remoteDir + '/b/a'.
                                        remotePath = RemotePath();
                                    }
                                    isDirectory = false;
                                    // Replace turns the backslash folder into the slash form the
                                    // server uses.
                                    if (!m_ftp.ChangeRemoteDir(remoteDir + remotePath.Replace("\\", "/")))
                                    {
                                        m_errorNumber = GetError(m_ftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                                        m_directory.Add(new _Directory()
                                        {
                                            FileName = fileName,
                                            FilePath = remotePath
                                        });
                                    }
                                    else
                                    {
                                        // Time, and below size, are queried by bare name, which
                                        // works only because of the folder change just made.
                                        DateTime fileTime = m_ftp.GetLastModifiedTimeByName(fileName);
                                        bool transfer = true;
                                        if (!string.IsNullOrEmpty(localDir))
                                        {
                                            // The local path joins localDir, the backslash folder
                                            // and the name; e.g. 'C:\in' + '\b\a' + '\x.txt'.
                                            string localFilePath = localDir + remotePath + "\\" + fileName;
                                            if (File.Exists(localFilePath))
                                            {
                                                DateTime localFileTime = File.GetLastWriteTime(localFilePath);
                                                if (localFileTime >= fileTime)
                                                {
                                                    transfer = false;
                                                }
                                            }
                                        }
                                        if (transfer)
                                        {
                                            // Size is fetched only for files that will be listed,
                                            // which saves a call for files that are up to date.
                                            long fileSize = m_ftp.GetSizeByName64(fileName);
                                            m_totalSize += fileSize;
                                            m_directory.Add(new _Directory()
                                            {
                                                FileName = fileName,
                                                FilePath = remotePath,
                                                FileTime = fileTime,
                                                FileSize = fileSize
                                            });
                                        }
                                    }
                                }
                                break;
                        }
                    }
                }
                // Restores the depth, so a sibling dir overwrites the same slot.
                m_position--;
            }
        }

        /// <summary>
        /// Recursive SFTP walk. It lists remoteDir, descends into each subfolder by appending
        /// '/name', and adds every file and its size to the shared list and total. FilePath is the
        /// folder with rootDir removed; e.g. root '/srv/x' and folder '/srv/x/sub' give '/sub'. An
        /// error stops only the affected folder.
        /// </summary>
        private void SFTPTraverseTree(string remoteDir, string localDir, bool isDirectory, string rootDir)
        {
            string handle = m_sftp.OpenDir(remoteDir);
            // OpenDir and ReadDir failures are read from LastMethodSuccess; the handle is closed
            // on the ReadDir failure path and after the listing.
            if (!m_sftp.LastMethodSuccess)
            {
                m_errorNumber = GetError(m_sftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                return;
            }
            SFtpDir dirListing = m_sftp.ReadDir(handle);
            if (!m_sftp.LastMethodSuccess)
            {
                m_errorNumber = GetError(m_sftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                m_sftp.CloseHandle(handle);
                return;
            }
            for (int i = 0; i < dirListing.NumFilesAndDirs; i++)
            {
                SFtpFile fileInfo = dirListing.GetFileObject(i);
                if (fileInfo.IsDirectory)
                {
                    SFTPTraverseTree(remoteDir + "/" + fileInfo.Filename, localDir, isDirectory, rootDir);
                }
                else
                {
                    m_totalSize += fileInfo.Size64;
                    m_directory.Add(new _Directory()
                    {
                        FileName = fileInfo.Filename,
                        FilePath = remoteDir.Replace(rootDir, ""),
                        FileTime = fileInfo.LastModifiedTime,
                        FileSize = fileInfo.Size64
                    });
                }
            }
            if (!m_sftp.CloseHandle(handle))
            {
                m_errorNumber = GetError(m_sftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
            }
        }

        /// <summary>
        /// Download a directory fom the host
        /// </summary>
        /// <param name="remoteDir"></param>
        /// <param name="localDir"></param>
        /// <returns>Error</returns>
        public bool DownloadDirectory(string remoteDir, string localDir)
        {
            // Copies a remote folder tree into localDir. Share mode copies with overwrite through
            // CopyDirectory, creating local folders as needed. FTP changes into the folder,
            // because DownloadTree fetches the current remote folder.
            bool success = false;
            m_errorNumber = 0;
            m_lastResponse = m_lastWin32Error = m_lastWin32Detail = null;
            switch (m_transferType)
            {
                case ServiceHostTransferType.Undefined:
                case ServiceHostTransferType.NetTransfer:
                    remoteDir = Combine(m_transferType, m_hostName, remoteDir);
                    CopyDirectory(remoteDir, localDir, true, true);
                    success = true;
                    break;
                case ServiceHostTransferType.FTPTransfer:
                    remoteDir = Combine(m_transferType, "", remoteDir);
                    if (!m_ftp.ChangeRemoteDir(remoteDir))
                    {
                        m_errorNumber = GetError(m_ftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                        return false;
                    }
                    if (!m_ftp.DownloadTree(localDir))
                    {
                        m_errorNumber = GetError(m_ftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                        return false;
                    }
                    success = true;
                    break;
            }
            return success;
        }
        /// <summary>
        /// Download a file from the host
        /// </summary>
        /// <param name="remoteFile"></param>
        /// <param name="localFile"></param>
        /// <returns>Error</returns>
        public bool DownloadFile(string remoteFile, string localFile)
        {
            // Fetches one file. Both names must be non-empty, otherwise the result is false with
            // no error code.
            bool success = false;
            m_errorNumber = 0;
            m_lastResponse = m_lastWin32Error = m_lastWin32Detail = null;
            if (!string.IsNullOrEmpty(remoteFile) && !string.IsNullOrEmpty(localFile))
            {
                switch (m_transferType)
                {
                    case ServiceHostTransferType.Undefined:
                    case ServiceHostTransferType.NetTransfer:
                        remoteFile = Combine(m_transferType, m_hostName, remoteFile);
                        if (!CopyFile(remoteFile, localFile))
                        {
                            break;
                        }
                        success = true;
                        break;
                    case ServiceHostTransferType.FTPTransfer:
                        remoteFile = Combine(m_transferType, "", remoteFile);
                        // Every element but the last is a folder to walk, and the last is the file
                        // name; e.g. '/a/b/f.txt' changes to '/', 'a' and 'b', then gets 'f.txt'.
                        string[] ftpFolders = FTPFolders(remoteFile, out int index);
                        for (; index < ftpFolders.Length - 1; index++)
                        {
                            if (!string.IsNullOrEmpty(ftpFolders[index]) && !m_ftp.ChangeRemoteDir(ftpFolders[index]))
                            {
                                m_errorNumber = GetError(m_ftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                                return false;
                            }
                        }
                        string filter = ftpFolders[ftpFolders.Length - 1];
                        if (!m_ftp.GetFile(filter, localFile))
                        {
                            m_errorNumber = GetError(m_ftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                            return false;
                        }
                        success = true;
                        break;
                    case ServiceHostTransferType.SFTPTransfer:
                        remoteFile = Combine(m_transferType, "", remoteFile);
                        // SFTP downloads by absolute path in a single call.
                        string remoteAbsFile = SFTPAbsolutePath(remoteFile);
                        if (!m_sftp.DownloadFileByName(remoteAbsFile, localFile))
                        {
                            m_errorNumber = GetError(m_sftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                            return false;
                        }
                        success = true;
                        break;
                }
            }
            return success;
        }
        private int CheckPort(string host)
        {
            if(Uri.TryCreate(host, UriKind.RelativeOrAbsolute, out Uri uri) && uri.IsAbsoluteUri)
            {
                Uri hostUri = new Uri(host);
                return hostUri.Port;
            }
            return DEFAULT_FTP_PORT;
        }
        /// <summary>
        /// Parses a client's LastErrorText line by line. Lines mentioning FtpResponse, cwdResponse
        /// or statusCode give the response text after the first colon and a code built from its
        /// digits; e.g. 'statusCode: 550' gives response '550' and code 550. 'Win32 error' and
        /// 'Error details' lines fill win32 and detail. Returns 0 when no code line is found.
        /// </summary>
        private int GetError(string lastError, out string response, out string win32, out string detail)
        {
            int lastResponseCode = 0;
            response = win32 = detail = null;
            if (!string.IsNullOrEmpty(lastError))
            {
                string[] lines = lastError.Split('\n');
                if (lines != null)
                {
                    foreach (string l in lines)
                    {
                        if (l.IndexOf("FtpResponse", 0, StringComparison.OrdinalIgnoreCase) >= 0 ||
                            l.IndexOf("cwdResponse", 0, StringComparison.OrdinalIgnoreCase) >= 0 ||
                            l.IndexOf("statusCode", 0, StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            string[] items = l.Split(':');
                            if (items != null && items.Length > 1)
                            {
                                // Only the text between the first and second colon is taken. The
                                // literal two-character text backslash-r is removed, and Trim
                                // strips real carriage returns left by splitting on '\n'.
                                response = items[1].Replace("\\r", "").Trim();
                                // All non-digits are stripped, so a response with several numbers
                                // yields them run together; e.g. '550 2' gives 5502.
                                lastResponseCode = Regex.Replace(response, "[^0-9]", "").ToInt();
                            }
                        }
                        else if (l.IndexOf("Win32 error", 0, StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            string[] items = l.Split(':');
                            if (items != null && items.Length > 1)
                            {
                                win32 = items[1].Replace("\\r", "").Trim();
                            }
                        }
                        else if (l.IndexOf("Error details", 0, StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            string[] items = l.Split(':');
                            if (items != null && items.Length > 1)
                            {
                                detail = items[1].Replace("\\r", "").Trim();
                            }
                        }
                        else
                        {
                            // Runs for every unmatched line, including lines after a code line.
                            // response may therefore end up as the full error text while the
                            // returned code still comes from the matched line.
                            response = lastError;
                        }
                    }
                }
            }
            return lastResponseCode;
        }
        /// <summary>
        /// Creates each level of an absolute remote path in order, cutting it at each '/' after
        /// start. Example '/a/b': start 1 finds '/' at 2 and creates '/a'; the next call, with
        /// start 3, finds none and creates '/a/b'; the call after that gets start 0 and stops with
        /// true. A 550 reply at any level counts as existing; any other failure returns false.
        /// </summary>
        protected bool FTPCreateRemoteDirRecursive(string remoteDir, int start = 1)
        {
            if (!string.IsNullOrEmpty(remoteDir) && start >= 1 && remoteDir.Length > start)
            {
                string dir;
                int index = remoteDir.IndexOf('/', start);
                if (index > 0)
                {
                    dir = remoteDir.Substring(0, index);
                }
                else
                {
                    dir = remoteDir;
                }
                if (!m_ftp.CreateRemoteDir(dir))
                {
                    m_errorNumber = GetError(m_ftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                    if (m_errorNumber != 550) //already exists
                    {
                        return false;
                    }
                    m_errorNumber = 0;
                    m_lastResponse = m_lastWin32Error = m_lastWin32Detail = null;
                }
                // index + 1 is 0 when no further slash was found, which fails the start >= 1 test
                // and ends the recursion.
                return FTPCreateRemoteDirRecursive(remoteDir, index + 1);
            }
            return true;
        }
        /// <summary>
        /// Same level-by-level creation for SFTP, where a code of 4 instead of 550 is tolerated at
        /// each level.
        /// </summary>
        protected bool SFTPCreateRemoteDirRecursive(string remoteDir, int start = 1)
        {
            if (!string.IsNullOrEmpty(remoteDir) && start >= 1 && remoteDir.Length > start)
            {
                string dir;
                int index = remoteDir.IndexOf('/', start);
                if (index > 0)
                {
                    dir = remoteDir.Substring(0, index);
                }
                else
                {
                    dir = remoteDir;
                }
                if (!m_sftp.CreateDir(dir))
                {
                    m_errorNumber = GetError(m_sftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                    if (m_errorNumber != 4) //already exists
                    {
                        return false;
                    }
                    m_errorNumber = 0;
                    m_lastResponse = m_lastWin32Error = m_lastWin32Detail = null;
                }
                return SFTPCreateRemoteDirRecursive(remoteDir, index + 1);
            }
            return true;
        }
        /// <summary>
        /// Recurses to the root first, then on the way back creates each missing folder whose
        /// parent exists and is not read-only. A level that cannot be made is skipped silently, and
        /// every deeper level is then skipped too, because its parent is missing.
        /// </summary>
        private void CreateDirectoryRecursive(DirectoryInfo dirInfo)
        {
            if (dirInfo.Parent != null)
            {
                CreateDirectoryRecursive(dirInfo.Parent);
            }
            if (!dirInfo.Exists && dirInfo.Parent != null && dirInfo.Parent.Exists)
            {
                if (!dirInfo.Parent.Attributes.HasFlag(FileAttributes.ReadOnly))
                {
                    dirInfo.Create();
                }
            }
        }
        /// <summary>
        /// Joins the folder names stored for depths 0 to m_position-1, each with a leading
        /// backslash, and skips empty slots; the walk never fills slot 0.
        /// </summary>
        private string RemotePath()
        {
            string path = "";
            for (int i = 0; i < m_position; i++)
            {
                if (!string.IsNullOrEmpty(m_remotePath[i]))
                {
                    path += "\\" + m_remotePath[i];
                }
            }
            return path;
        }
        /// <summary>
        /// Makes an absolute SFTP path from a Combine result. A path starting '/.' is relative to
        /// the login folder: RealPath(".") is resolved and the text after the first two characters
        /// appended, e.g. '/home/u' and '/./in' give '/home/u/in'. Any other path is appended
        /// without its first character to the resolved '/', e.g. '/' and '/in' give '/in'. Returns
        /// null with the error recorded when resolution fails.
        /// </summary>
        private string SFTPAbsolutePath(string remotePath)
        {
            string sftpDir = null;

            if (remotePath.StartsWith("/."))
            {
                sftpDir = m_sftp.RealPath(".", "");
                if (!m_sftp.LastMethodSuccess)
                {
                    m_errorNumber = GetError(m_sftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                    return null;
                }
                sftpDir += remotePath.Substring(2);
            }
            else
            {
                sftpDir = m_sftp.RealPath("/", "");
                if (!m_sftp.LastMethodSuccess)
                {
                    m_errorNumber = GetError(m_sftp.LastErrorText, out m_lastResponse, out m_lastWin32Error, out m_lastWin32Detail);
                    return null;
                }
                sftpDir += remotePath.Substring(1);
            }
            return sftpDir;
        }
        /// <summary>
        /// Splits a slash path into folders for stepwise ChangeRemoteDir calls and sets index to
        /// the first element to use. '/./a/b' gives '', '.', 'a', 'b' with index 1, so the walk
        /// starts at the current folder. '/a/b' and 'a/b' both give '/', 'a', 'b' with index 0, so
        /// the walk starts at the server root.
        /// </summary>
        private string[] FTPFolders(string remotePath, out int index)
        {
            string[] ftpPath;
            if (remotePath.StartsWith("/."))
            {
                ftpPath = remotePath.Split('/');
                index = 1;
            }
            else if (remotePath.StartsWith("/"))
            {
                ftpPath = remotePath.Split('/');
                ftpPath[0] = "/";
                index = 0;
            }
            else
            {
                ftpPath = ("/" + remotePath).Split('/');
                ftpPath[0] = "/";
                index = 0;
            }
            return ftpPath;
        }
        /// <summary>
        /// Returns true when the folder already exists or creation raised no exception. Blank input
        /// and any exception give false. With recursive set, creation goes through
        /// CreateDirectoryRecursive, which may skip levels quietly, so true does not prove the
        /// folder exists.
        /// </summary>
        protected bool CreateDirectory(string directory, bool recursive = false)
        {
            if (string.IsNullOrWhiteSpace(directory))
            {
                return false;
            }
            try
            {
                DirectoryInfo dirInfo = new DirectoryInfo(directory);
                if (!dirInfo.Exists)
                {
                    if (recursive)
                    {
                        CreateDirectoryRecursive(dirInfo);
                    }
                    else
                    {
                        Directory.CreateDirectory(directory);
                    }
                }
                return true;
            }
            catch
            {
            }
            return false;
        }
        /// <summary>
        /// Deletes the folder and all its contents. Returns false when the folder is missing or
        /// Directory.Delete threw, for example on a read-only file inside.
        /// </summary>
        protected bool DeleteDirectory(string path)
        {
            bool success = false;
            if (Directory.Exists(path))
            {
                try
                {
                    Directory.Delete(path, true);
                    success = true;
                }
                catch
                {
                }
            }
            return success;
        }
        /// <summary>
        /// Creates the destination, copies the folder's files, then recurses into subfolders when
        /// includeSubDirs is set. Each file calls the progress handler with 'path,lastWriteTime'
        /// and 5 before the copy, and the transferred handler with destination, time and size
        /// after. Copy errors are not caught, so an existing file with overwrite false, or a locked
        /// file, ends the whole copy with an exception.
        /// </summary>
        protected long CopyDirectory(string srcDirectory, string dstDirectory, bool includeSubDirs = true, bool overwrite = false)
        {
            long totalSize = 0;
            if (Directory.Exists(srcDirectory))
            {
                DirectoryInfo dirInfoFrom = new DirectoryInfo(srcDirectory);
                DirectoryInfo[] subDirs = dirInfoFrom.GetDirectories();
                CoreLib.CreateDirectory(dstDirectory, recursive: true);

                string dstFilePath;
                foreach (FileInfo file in dirInfoFrom.GetFiles())
                {
                    dstFilePath = Path.Combine(dstDirectory, file.Name);
                    if (m_progressHandler != null)
                    {
                        m_progressHandler(this, file.FullName + "," + file.LastWriteTime.ToString(), Color.Black, FontStyle.Regular, 5);
                    }
                    file.CopyTo(dstFilePath, overwrite);
                    if (m_fileTransferedHandler != null)
                    {
                        m_fileTransferedHandler(this, dstFilePath, file.LastWriteTime, file.Length);
                    }
                }
                if (includeSubDirs)
                {
                    string newDstDir;
                    foreach (DirectoryInfo subDir in subDirs)
                    {
                        newDstDir = Path.Combine(dstDirectory, subDir.Name);
                        CopyDirectory(subDir.FullName, newDstDir, includeSubDirs, overwrite);
                    }
                }
            }
            return totalSize;
        }
        /// <summary>
        /// Clears attributes such as read-only before deleting, so marked files are removed too.
        /// Returns true when the file was absent or removed, and false only when deletion threw.
        /// </summary>
        protected bool DeleteFile(string filePath)
        {
            bool success = true;
            if (File.Exists(filePath))
            {
                try
                {
                    File.SetAttributes(filePath, FileAttributes.Normal);
                    File.Delete(filePath);
                }
                catch
                {
                    success = false;
                }
            }
            return success;
        }
        /// <summary>
        /// Copies with overwrite. A DirectoryNotFoundException makes the method create the
        /// destination folder and try again; any other exception, or a failed folder creation, ends
        /// with false. The progress handler runs before each attempt, and the transferred handler
        /// after success with the destination's time and size.
        /// </summary>
        protected bool CopyFile(string srcFilePath, string dstFilePath)
        {
            bool success = false;
            if (File.Exists(srcFilePath))
            {
                while (true)
                {
                    try
                    {
                        if (m_progressHandler != null)
                        {
                            m_progressHandler(this, srcFilePath + "," + File.GetLastWriteTime(srcFilePath).ToString(), Color.Black, FontStyle.Regular, 5);
                        }
                        File.Copy(srcFilePath, dstFilePath, true);
                        if (m_fileTransferedHandler != null)
                        {
                            FileInfo fileInfo = new FileInfo(dstFilePath);
                            m_fileTransferedHandler(this, dstFilePath, fileInfo.LastWriteTime, fileInfo.Length);
                        }
                        success = true;
                    }
                    catch (DirectoryNotFoundException)
                    {
                        // Creates only the destination file's folder; when that reports failure,
                        // the loop ends and false is returned.
                        if (CreateDirectory(new FileInfo(dstFilePath).DirectoryName))
                        {
                            continue;
                        }
                    }
                    catch
                    {
                    }
                    break;
                }
            }
            return success;
        }
        #endregion

        #region FTP events

        /// <summary>
        /// Raised by the FTP client when a tree transfer starts a file. It passes the path to the
        /// progress handler with 0 as the last argument, where local copies pass 5.
        /// </summary>
        private void ftp_OnBeginUploadFile(object sender, FtpTreeEventArgs args)
        {
            if (m_progressHandler != null)
            {
                m_progressHandler(this, args.Path, Color.Black, FontStyle.Regular, 0);
            }
        }

        /// <summary>
        /// After an uploaded file, reports local time and size when args.Path names an existing
        /// local file; otherwise it reports the current time and size 0.
        /// </summary>
        private void ftp_OnEndUploadFile(object sender, FtpTreeEventArgs args)
        {
            if (m_fileTransferedHandler != null)
            {
                if (File.Exists(args.Path))
                {
                    FileInfo fileInfo = new FileInfo(args.Path);
                    m_fileTransferedHandler(this, args.Path, fileInfo.LastWriteTime, fileInfo.Length);
                }
                else
                {
                    m_fileTransferedHandler(this, args.Path, DateTime.Now, 0);
                }
            }
        }
        private void ftp_OnBeginDownloadFile(object sender, FtpTreeEventArgs args)
        {
            if (m_progressHandler != null)
            {
                m_progressHandler(this, args.Path, Color.Black, FontStyle.Regular, 0);
            }
        }
        /// <summary>
        /// Same reporting for downloads: the local existence check decides whether real time and
        /// size or the current time and 0 are sent.
        /// </summary>
        private void ftp_OnEndDownloadFile(object sender, FtpTreeEventArgs args)
        {
            if (m_fileTransferedHandler != null)
            {
                if (File.Exists(args.Path))
                {
                    FileInfo fileInfo = new FileInfo(args.Path);
                    m_fileTransferedHandler(this, args.Path, fileInfo.LastWriteTime, fileInfo.Length);
                }
                else
                {
                    m_fileTransferedHandler(this, args.Path, DateTime.Now, 0);
                }
            }
        }
        /// <summary>
        /// Subscribed and unsubscribed along with the other events, but takes no action.
        /// </summary>
        private void ftp_OnAbortCheck(object sender, AbortCheckEventArgs args)
        {
        }
        private void ftp_OnVerifyUploadDir(object sender, FtpTreeEventArgs args)
        {
        }
        private void ftp_OnVerifyDownloadDir(object sender, FtpTreeEventArgs args)
        {
        }
        private void ftp_OnProgressInfo(object sender, ProgressInfoEventArgs args)
        {
        }

        #endregion

        #region SFTP events
        /// <summary>
        /// Passes each 'RcvByteCount' value to the transferred handler as a size, with a null path
        /// and the current time, and logs every name and value at info level.
        /// </summary>
        private void sftp_OnProgressInfo(object sender, ProgressInfoEventArgs args)
        {
            if (m_fileTransferedHandler != null)
            {
                if (args.Name == "RcvByteCount")
                {
                    m_fileTransferedHandler(this, null, DateTime.Now, CoreLib.ToLong(args.Value));
                }
            }
            _logger.Info("Info: " + args.Name + " = " + args.Value);
        }
        private void sftp_OnPercentDone(object sender, PercentDoneEventArgs args)
        {
            _logger.Info("Perc: " + args.PercentDone.ToString());
        }
        #endregion
        #region properties
        /// <summary>
        /// Separator for remote paths: '/' only for FTPTransfer; every other type, SFTP included,
        /// gets a backslash.
        /// </summary>
        public string DirDelim
        {
            get
            {
                if (m_transferType == ServiceHostTransferType.FTPTransfer)
                {
                    return "/";
                }
                return "\\";
            }
        }
        /// <summary>
        /// Error state of the last operation. Negative codes come from this class, as listed at the
        /// fields; positive ones are server reply codes taken by GetError.
        /// </summary>
        public int ErrorNumber { get => m_errorNumber; }
        public string LastResponse { get => m_lastResponse; }
        public string LastWin32Error { get => m_lastWin32Error; }
        public string LastWin32Detail { get => m_lastWin32Detail; }

        /// <summary>
        /// Handlers are read at call time, so setting them between operations affects only later
        /// transfers.
        /// </summary>
        public Core_ShowProgress ProgressHandler { get => m_progressHandler; set => m_progressHandler = value; }

        public ServiceHost_FileTransfered FileTransferedHandler { get => m_fileTransferedHandler; set => m_fileTransferedHandler = value; }

        #endregion

        #region test functions

        /// <summary>
        /// Manual exercise: opens an FTP session with fixed values and uploads one file and two
        /// folders without checking the results.
        /// </summary>
        public static void Test()
        {
            using (ServiceHostTransfer st = new ServiceHostTransfer(ServiceHostTransferType.FTPTransfer, 0))
            {
                if (st.Open("ftp://192.168.254.171", "FTP-User", "<password>"))
                {
                    st.UploadFile(@"C:\Temp\21_04_2016ff.mdb", @"Temp\21_04_2016.mdb");
                    st.UploadDirectory(@"C:\ValvaRia_Projects\NewZealand", @"NewZealand");
                    st.UploadDirectory(@"C:\ValvaRia_Projects\MergeTarget", @"MergeTarget");
                }
            }
        }
        /// <summary>
        /// Calls Combine for several transfer types with mixed separators and empty and null parts;
        /// the returned strings are not kept.
        /// </summary>
        public static void TestCombine()
        {
            Combine(ServiceHostTransferType.FTPTransfer, "ftp://192.168.254.187/", "test", "", "\\mega\\", "//bitter", null, "heute/abc\\");
            Combine(ServiceHostTransferType.NetTransfer, "devpc.example", "test", "", "\\mega\\", "//bitter", null, "heute/abc\\");
            Combine(ServiceHostTransferType.Undefined, "D:\\", "test", "", "\\mega\\", "//bitter", null, "heute/abc\\");
            Combine(ServiceHostTransferType.NetTransfer, "//devpc.example", "test", "", "\\mega\\", "//bitter", null, "heute/abc\\");
            Combine(ServiceHostTransferType.FTPTransfer, "ftp:", "192.168.254.187/", "test", "", "\\mega\\", "//bitter", null, "heute/abc\\");
        }

        #endregion

        /// <summary>
        /// Check whether host available
        /// </summary>
        /// <param name="host"></param>
        /// <param name="hostName"></param>
        /// <param name="port"></param>
        /// <param name="timeout"></param>
        /// <returns>Error</returns>
        public static bool CheckHost(string host, out string hostName, out string port, int timeout = 3000)
        {
            hostName = port = null;
            string prefix = null;
            bool urlHost = false;
            try
            {
                if(host.StartsWith("sftp://", StringComparison.OrdinalIgnoreCase))
                {
                    urlHost = true;
                    host = host.Replace(prefix = "sftp://", "");
                    // The port part is dropped and nothing is contacted; Open's SFTP branch uses
                    // port 22 in any case.
                    hostName = host.Split(':')[0];
                    return true;
                }
                if (host.StartsWith("ftp://", StringComparison.OrdinalIgnoreCase))
                {
                    urlHost = true;
                    host = host.Replace(prefix = "ftp://", "");
                }
                else if (host.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
                {
                    urlHost = true;
                    host = host.Replace(prefix = "http://", "");
                }
                else if (host.StartsWith("\\"))
                {
                    prefix = "\\";
                    host = host.TrimStart('\\').Split('\\')[0];
                }
                else if (host.StartsWith("/"))
                {
                    host = host.Replace(prefix = "/", "");
                }
                // Text after the first colon is the port, e.g. 'h:2121' gives 2121. Without one,
                // 21 is used for the TCP probe; the ping path ignores the port and returns none.
                string[] splitt = host.Split(':');
                host = splitt[0];
                int iPort = splitt.Length > 1 ? splitt[1].ToInt() : DEFAULT_FTP_PORT;
                try
                {
                    if (urlHost)
                    {
                        using (TcpClient tcp = new TcpClient())
                        {
                            tcp.Connect(host, iPort);
                            tcp.Close();
                        }
                        hostName = prefix + host;
                        port = iPort.ToString();
                        return true;
                    }
                    using (Ping pingSender = new Ping())
                    {
                        PingReply reply = pingSender.Send(host, timeout);
                        if (reply != null)
                        {
                            hostName = prefix + host;
                            // hostName is set even when the ping fails, but the result is then
                            // false.
                            return reply.Status == IPStatus.Success;
                        }
                    }
                }
                catch
                {
                }
            }
            catch
            {
            }
            return false;
        }
        /// <summary>
        /// Combine a set of strings to a valid file/directory path
        /// </summary>
        /// <param name="type"></param>
        /// <param name="host"></param>
        /// <param name="paramArray"></param>
        /// <returns>string path</returns>
        public static string Combine(ServiceHostTransferType type, string host, params string[] paramArray)
        {
            // Builds a path for the given type from an optional host and any number of parts. Null
            // or empty parts are skipped, and each part is trimmed of leading and trailing slashes
            // of both kinds before joining. The result is null when the host and all parts are
            // empty.
            string path = null;
            string newpath = "";
            switch (type)
            {
                case ServiceHostTransferType.FTPTransfer:
                case ServiceHostTransferType.SFTPTransfer:
                    string delim = "/";
                    if (!string.IsNullOrEmpty(host))
                    {
                        newpath = host.TrimStart('/', '\\').TrimEnd('/', '\\').Replace("\\", "/");
                        if (newpath.EqualsCaseLess("ftp:"))
                        {
                            path += newpath + "//";
                            delim = "";
                        }
                        else
                        {
                            path += newpath;
                        }
                    }
                    foreach (string p in paramArray.Where(r => !string.IsNullOrEmpty(r)))
                    {
                        newpath = p.TrimStart('/', '\\').TrimEnd('/', '\\').Replace("\\", "/");
                        path += delim + newpath;
                        delim = "/";
                    }
                    break;
                // The share form puts two backslashes before the host and joins with backslashes;
                // e.g. 'pc', 'share', 'a/b' give '\\pc\share\a\b'. Without a host the result
                // starts with a single backslash.
                case ServiceHostTransferType.NetTransfer:
                    if (!string.IsNullOrEmpty(host))
                    {
                        newpath = host.TrimStart('/', '\\').TrimEnd('/', '\\').Replace("/", "\\");
                        path += "\\\\" + newpath;
                    }
                    foreach (string p in paramArray.Where(r => !string.IsNullOrEmpty(r)))
                    {
                        newpath = p.TrimStart('/', '\\').TrimEnd('/', '\\').Replace("/", "\\");
                        path += "\\" + newpath;
                    }
                    break;
                // In the local form, a host shorter than three characters is read as a drive, so
                // 'D', 'D:' or 'D\' give 'D:'. Longer hosts are kept after trimming slashes, so
                // 'D:\' gives 'D:' and 'D:\data\' gives 'D:\data'. Parts follow with backslashes,
                // e.g. 'D:\' and 'in' give 'D:\in'.
                case ServiceHostTransferType.Undefined:
                    if (!string.IsNullOrEmpty(host))
                    {
                        if (host.Length < 3)
                        {
                            newpath = host.TrimStart('/', '\\', ':').TrimEnd('/', '\\', ':');
                            path += newpath + ":";
                        }
                        else
                        {
                            newpath = host.TrimStart('/', '\\').TrimEnd('/', '\\');
                            path += newpath;
                        }
                    }
                    foreach (string p in paramArray.Where(r => !string.IsNullOrEmpty(r)))
                    {
                        newpath = p.TrimStart('/', '\\').TrimEnd('/', '\\').Replace("/", "\\");
                        path += "\\" + newpath;
                    }
                    break;
            }
            return path;
        }
        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // Runs once: unhooks the client events wired in the constructor, then calls Close to
            // disconnect and release the clients and the share session.
            if (m_isDisposed)
            {
                return;
            }
            m_isDisposed = true;
            if (m_ftp != null)
            {
                m_ftp.OnBeginUploadFile -= ftp_OnBeginUploadFile;
                m_ftp.OnEndUploadFile -= ftp_OnEndUploadFile;
                m_ftp.OnBeginDownloadFile -= ftp_OnBeginDownloadFile;
                m_ftp.OnEndDownloadFile -= ftp_OnEndDownloadFile;
                m_ftp.OnAbortCheck -= ftp_OnAbortCheck;
                m_ftp.OnVerifyUploadDir -= ftp_OnVerifyUploadDir;
                m_ftp.OnVerifyDownloadDir -= ftp_OnVerifyDownloadDir;
                m_ftp.OnProgressInfo -= ftp_OnProgressInfo;
            }
            if (m_sftp != null)
            {
                m_sftp.OnProgressInfo -= sftp_OnProgressInfo;
            }
            Close();
        }
    }
}
