// Stand-in for the Chilkat .NET FTP and SFTP classes (Ftp2, SFtp, SFtpDir, SFtpFile and their event
// arguments): the members the product calls, handing the transfers to FluentFTP (FTP, FTPS) and
// SSH.NET (SFTP). As in Chilkat, a method answers true or false and leaves the reason in
// LastErrorText, with the server's reply on a line "FtpResponse: <code> <text>".
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using FluentFTP;
using FluentFTP.Exceptions;
using Renci.SshNet;
using Renci.SshNet.Sftp;

namespace Chilkat
{
    public partial class FtpTreeEventArgs : EventArgs
    {
        public string Path { get; set; }
    }

    public partial class AbortCheckEventArgs : EventArgs
    {
        public bool Abort { get; set; }
    }

    public partial class ProgressInfoEventArgs : EventArgs
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    public partial class PercentDoneEventArgs : EventArgs
    {
        public int PercentDone { get; set; }
    }

    public partial class Ftp2 : IDisposable
    {
        private FtpClient _client;
        private FtpListItem[] _listing;

        public string Hostname { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public int Port { get; set; } = 21;
        public bool Passive { get; set; } = true;
        public bool Ssl { get; set; }
        public bool AuthTls { get; set; }
        public int ConnectTimeout { get; set; } = 60;
        /// <summary>
        /// Chilkat raises OnAbortCheck every HeartbeatMs milliseconds during a transfer, but this
        /// stub never reads the value, so OnAbortCheck is never raised and a transfer cannot be
        /// aborted from a handler.
        /// </summary>
        public int HeartbeatMs { get; set; }
        public bool EnableEvents { get; set; }
        public bool KeepSessionLog { get; set; }
        /// <summary>
        /// Chilkat writes a debug log to this file; this stub ignores the path and writes no log.
        /// </summary>
        public string DebugLogFilePath { get; set; }
        public string DirListingCharset { get; set; }
        public string LastErrorText { get; private set; } = "";
        public string ListPattern { get; set; } = "*";

        public bool IsConnected => _client != null && _client.IsConnected;

        public event EventHandler<FtpTreeEventArgs> OnBeginUploadFile;
        public event EventHandler<FtpTreeEventArgs> OnEndUploadFile;
        public event BeginDownloadFileEventHandler OnBeginDownloadFile;
        public event EndDownloadFileEventHandler OnEndDownloadFile;
        public event AbortCheckEventHandler OnAbortCheck;
        public event EventHandler<FtpTreeEventArgs> OnVerifyUploadDir;
        public event VerifyDownloadDirEventHandler OnVerifyDownloadDir;
        public event ProgressInfoEventHandler OnProgressInfo;

        /// <summary>The stand-in needs no unlock code.</summary>
        public bool UnlockComponent(string code) => true;

        /// <summary>
        /// Empty in this stub, since no session log is kept, while Chilkat clears the session log
        /// it gathered under KeepSessionLog.
        /// </summary>
        public void ClearSessionLog() { }

        /// <summary>Sets ConnectFailReason as Chilkat does: 1 empty host name, 2 host not found, 6 timeout, 7 refused, 301 login failed, 5 other.</summary>
        public bool Connect()
        {
            ConnectFailReason = string.IsNullOrEmpty(Hostname) ? 1 : 0;
            bool connected = ConnectFailReason == 0 && Try(nameof(Connect), () =>
            {
                _client?.Dispose();
                // a host given as an FTP address (ftp://host:port, as the transfer settings keep it, the caller takes
                // the port from it) connects to the address's host
                _client = new FtpClient(Uri.TryCreate(Hostname, UriKind.Absolute, out Uri address) ? address.Host : Hostname, Username, Password, Port);
                _client.Config.ConnectTimeout = ConnectTimeout * 1000;
                _client.Config.DataConnectionType = Passive ? FtpDataConnectionType.PASV : FtpDataConnectionType.PORT;
                _client.Config.EncryptionMode = Ssl ? FtpEncryptionMode.Implicit : AuthTls ? FtpEncryptionMode.Explicit : FtpEncryptionMode.None;
                _client.Config.ValidateAnyCertificate = true;
                if (!string.IsNullOrEmpty(DirListingCharset))
                    _client.Encoding = Encoding.GetEncoding(DirListingCharset);
                try
                {
                    _client.Connect();
                }
                catch (FtpAuthenticationException) { ConnectFailReason = 301; throw; }
                catch (SocketException ex) { ConnectFailReason = ex.SocketErrorCode == SocketError.HostNotFound ? 2 : ex.SocketErrorCode == SocketError.TimedOut ? 6 : 7; throw; }
                catch (TimeoutException) { ConnectFailReason = 6; throw; }
            });
            if (!connected && ConnectFailReason == 0)
                ConnectFailReason = 5;
            return connected;
        }

        public bool Disconnect()
        {
            return Try(nameof(Disconnect), () => _client?.Disconnect());
        }

        /// <summary>The server's reply text, null when the command failed.</summary>
        public string SendCommand(string command)
        {
            string reply = null;
            Try(nameof(SendCommand), () =>
            {
                var r = _client.Execute(command);
                if (!r.Success)
                    throw new FtpCommandException(r);
                reply = r.Code + " " + r.Message;
            });
            return reply;
        }

        public bool ChangeRemoteDir(string dir) => Try(nameof(ChangeRemoteDir), () => { _client.SetWorkingDirectory(dir); _listing = null; });

        public bool CreateRemoteDir(string dir) => Try(nameof(CreateRemoteDir), () =>
        {
            if (!_client.CreateDirectory(dir))
                throw new IOException("Failed to create " + dir);
        });

        public bool DeleteRemoteFile(string file) => Try(nameof(DeleteRemoteFile), () => _client.DeleteFile(file));

        /// <summary>Deletes every file and folder below the current remote folder, which stays.</summary>
        public bool DeleteTree() => Try(nameof(DeleteTree), () =>
        {
            foreach (var item in _client.GetListing(_client.GetWorkingDirectory()))
            {
                if (item.Type == FtpObjectType.Directory)
                    _client.DeleteDirectory(item.FullName);
                else
                    _client.DeleteFile(item.FullName);
            }
            _listing = null;
        });

        public bool PutFile(string localFile, string remoteFile) => Try(nameof(PutFile), () => Upload(localFile, remoteFile));

        public bool GetFile(string remoteFile, string localFile) => Try(nameof(GetFile), () => Download(remoteFile, localFile));

        /// <summary>Uploads the local folder's files and subfolders into the current remote folder.</summary>
        public bool PutTree(string localDir) => Try(nameof(PutTree), () => PutTree(localDir, _client.GetWorkingDirectory()));

        /// <summary>Downloads the current remote folder's files and subfolders into the local folder.</summary>
        public bool DownloadTree(string localDir) => Try(nameof(DownloadTree), () => DownloadTree(_client.GetWorkingDirectory(), localDir));

        public int NumFilesAndDirs
        {
            get
            {
                if (_listing == null)
                {
                    var pattern = new Regex("^" + Regex.Escape(string.IsNullOrEmpty(ListPattern) ? "*" : ListPattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase);
                    _listing = _client.GetListing(_client.GetWorkingDirectory()).Where(i => pattern.IsMatch(i.Name)).ToArray();
                }
                return _listing.Length;
            }
        }

        public bool GetIsDirectory(int index) => Item(index).Type == FtpObjectType.Directory;
        public string GetFilename(int index) => Item(index).Name;
        public DateTime GetLastModifiedTime(int index) => Item(index).Modified;
        public long GetSize64(int index) => Item(index).Size;

        public DateTime GetLastModifiedTimeByName(string name) => _client.GetModifiedTime(name);
        public long GetSizeByName64(string name) => _client.GetFileSize(name);

        public void ClearDirCache() => _listing = null;

        /// <summary>
        /// The current remote folder as XML: dirTree holding a dir element (with its name) per
        /// folder and a file element per file, recursively.
        /// </summary>
        public string DirTreeXml()
        {
            XElement tree = null;
            Try(nameof(DirTreeXml), () => tree = DirTree(new XElement("dirTree"), _client.GetWorkingDirectory()));
            return tree?.ToString();
        }

        public void Dispose()
        {
            _client?.Dispose();
            _client = null;
        }

        private FtpListItem Item(int index)
        {
            if (_listing == null) { var n = NumFilesAndDirs; }
            return _listing[index];
        }

        private XElement DirTree(XElement parent, string remoteDir)
        {
            foreach (var item in _client.GetListing(remoteDir))
            {
                if (item.Type == FtpObjectType.Directory)
                    parent.Add(DirTree(new XElement("dir", new XAttribute("name", item.Name)), item.FullName));
                else if (item.Type == FtpObjectType.File)
                    parent.Add(new XElement("file", item.Name));
            }
            return parent;
        }

        private void PutTree(string localDir, string remoteDir)
        {
            Raise(OnVerifyUploadDir, localDir);
            _client.CreateDirectory(remoteDir);
            foreach (var file in Directory.GetFiles(localDir))
                Upload(file, remoteDir.TrimEnd('/') + "/" + Path.GetFileName(file));
            foreach (var dir in Directory.GetDirectories(localDir))
                PutTree(dir, remoteDir.TrimEnd('/') + "/" + Path.GetFileName(dir));
        }

        private void DownloadTree(string remoteDir, string localDir)
        {
            Raise(OnVerifyDownloadDir, localDir);
            Directory.CreateDirectory(localDir);
            foreach (var item in _client.GetListing(remoteDir))
            {
                if (item.Type == FtpObjectType.Directory)
                    DownloadTree(item.FullName, Path.Combine(localDir, item.Name));
                else if (item.Type == FtpObjectType.File)
                    Download(item.FullName, Path.Combine(localDir, item.Name));
            }
        }

        /// <summary>A handler of the begin event may skip the file (Skip) or have it resumed (RestartNext).</summary>
        private void Upload(string localFile, string remoteFile)
        {
            if (Raise(OnBeginUploadFile, localFile).Skip)
                return;
            var exists = RestartNext ? FtpRemoteExists.Resume : FtpRemoteExists.Overwrite;
            RestartNext = false;
            if (_client.UploadFile(localFile, remoteFile, exists, true) == FtpStatus.Failed)
                throw new IOException("Failed to upload " + localFile);
            AsyncBytesSent64 = new FileInfo(localFile).Length;
            Raise(OnEndUploadFile, localFile, AsyncBytesSent64);
            if (EnableEvents)
                OnProgressInfo?.Invoke(this, new ProgressInfoEventArgs { Name = "SendOnSocketFromSource", Value = "Finished, success=1" });
        }

        private void Download(string remoteFile, string localFile)
        {
            if (Raise(OnBeginDownloadFile, localFile).Skip)
                return;
            var exists = RestartNext ? FtpLocalExists.Resume : FtpLocalExists.Overwrite;
            RestartNext = false;
            if (_client.DownloadFile(localFile, remoteFile, exists) == FtpStatus.Failed)
                throw new IOException("Failed to download " + remoteFile);
            Raise(OnEndDownloadFile, localFile, new FileInfo(localFile).Length);
        }

        private FtpTreeEventArgs Raise(Delegate handler, string path, long numBytes = 0)
        {
            var args = new FtpTreeEventArgs { Path = path, NumBytes = numBytes };
            if (EnableEvents)
                handler?.DynamicInvoke(this, args);
            return args;
        }

        private bool Try(string method, Action action)
        {
            try
            {
                if (_client == null && method != nameof(Connect))
                    throw new InvalidOperationException("Not connected");
                action();
                LastErrorText = "";
                return true;
            }
            catch (FtpCommandException ex)
            {
                LastErrorText = method + ":\r\n  FtpResponse: " + ex.CompletionCode + " " + ex.Message + "\r\n";
            }
            catch (Exception ex) when (ex is FtpException || ex is IOException || ex is SocketException || ex is TimeoutException || ex is InvalidOperationException || ex is UnauthorizedAccessException || ex is System.Security.Authentication.AuthenticationException)
            {
                LastErrorText = method + ":\r\n  Error details: " + ex.Message + "\r\n";
            }
            return false;
        }
    }

    public partial class SFtpFile
    {
        public string Filename { get; internal set; }
        public bool IsDirectory { get; internal set; }
        public DateTime LastModifiedTime { get; internal set; }
        public long Size64 { get; internal set; }
    }

    public partial class SFtpDir
    {
        private readonly List<SFtpFile> _files;

        internal SFtpDir(List<SFtpFile> files) { _files = files; }

        public int NumFilesAndDirs => _files.Count;

        public SFtpFile GetFileObject(int index) => _files[index];
    }

    public partial class SFtp : IDisposable
    {
        private SftpClient _client;
        private string _host;
        private int _port;
        private bool _transport;
        private readonly Dictionary<string, string> _handles = new Dictionary<string, string>();

        public int ConnectTimeoutMs { get; set; } = 30000;
        /// <summary>
        /// Ignored by this stub: an idle SFTP transfer does not time out on this value as it does
        /// in Chilkat.
        /// </summary>
        public int IdleTimeoutMs { get; set; }
        public int HeartbeatMs { get; set; }
        public bool EnableEvents { get; set; }
        public bool KeepSessionLog { get; set; }
        public string DebugLogFilePath { get; set; }
        public string LastErrorText { get; private set; } = "";
        public bool LastMethodSuccess { get; private set; }

        public bool IsConnected => _transport || (_client != null && _client.IsConnected);

        public event EventHandler<ProgressInfoEventArgs> OnProgressInfo;

        /// <summary>The stand-in needs no unlock code.</summary>
        public bool UnlockComponent(string code) => true;

        /// <summary>
        /// Empty in this stub, which keeps no session log, unlike Chilkat, which clears the log
        /// gathered under KeepSessionLog.
        /// </summary>
        public void ClearSessionLog() { }

        /// <summary>Opens the connection to the host; the login follows with AuthenticatePw.</summary>
        public bool Connect(string host, int port)
        {
            // Unlike Chilkat, whose Connect completes the SSH handshake, this stub only checks
            // that a TCP connection to host:port opens within ConnectTimeoutMs and then closes it.
            // The SSH session starts in AuthenticatePw, so a failing handshake or server key is
            // reported there rather than here.
            return Try(nameof(Connect), () =>
            {
                using (var tcp = new TcpClient())
                {
                    if (!tcp.ConnectAsync(host, port).Wait(ConnectTimeoutMs))
                        throw new TimeoutException("No answer from " + host + ":" + port);
                }
                _host = host;
                _port = port;
                _transport = true;
            });
        }

        public bool AuthenticatePw(string user, string password)
        {
            return Try(nameof(AuthenticatePw), () =>
            {
                _client?.Dispose();
                _client = new SftpClient(_host, _port, user, password);
                _client.ConnectionInfo.Timeout = TimeSpan.FromMilliseconds(ConnectTimeoutMs);
                _client.Connect();
            });
        }

        /// <summary>
        /// Chilkat starts the SFTP subsystem here; this stub starts nothing and only fails when
        /// AuthenticatePw has not left a connected client.
        /// </summary>
        public bool InitializeSftp() => Try(nameof(InitializeSftp), () =>
        {
            if (_client == null || !_client.IsConnected)
                throw new InvalidOperationException("Not authenticated");
        });

        public bool Disconnect()
        {
            _transport = false;
            return Try(nameof(Disconnect), () => _client?.Disconnect());
        }

        public bool CreateDir(string path) => Try(nameof(CreateDir), () => _client.CreateDirectory(path));

        public bool UploadFileByName(string remotePath, string localPath) => Try(nameof(UploadFileByName), () => Upload(localPath, remotePath));

        public bool DownloadFileByName(string remotePath, string localPath) => Try(nameof(DownloadFileByName), () =>
        {
            using (var stream = File.Create(localPath))
                _client.DownloadFile(remotePath, stream);
            if (EnableEvents)
                OnProgressInfo?.Invoke(this, new ProgressInfoEventArgs { Name = "RcvByteCount", Value = new FileInfo(localPath).Length.ToString() });
        });

        /// <summary>Uploads the local folder into the remote one; mode 0 sends every file.</summary>
        public bool SyncTreeUpload(string localDir, string remoteDir, int mode, bool recurse) => Try(nameof(SyncTreeUpload), () => UploadTree(localDir, remoteDir, recurse));

        /// <summary>1 for a file, 2 for a folder, 0 when nothing is there, -1 on error.</summary>
        public int FileExists(string path, bool followLinks)
        {
            // The followLinks argument is ignored in this stub, while Chilkat uses it to choose
            // whether a symbolic link is followed.
            int result = -1;
            Try(nameof(FileExists), () => result = !_client.Exists(path) ? 0 : _client.Get(path).IsDirectory ? 2 : 1);
            return result;
        }

        public string RealPath(string path, string composeOption)
        {
            // The composeOption argument is ignored in this stub, unlike Chilkat, which uses it to
            // build the path. A relative path is resolved against the client's working folder, and
            // a path that does not exist gives null.
            string result = null;
            Try(nameof(RealPath), () => result = path.StartsWith("/") ? _client.Get(path).FullName : _client.Get(_client.WorkingDirectory.TrimEnd('/') + "/" + path).FullName);
            return result;
        }

        public string OpenDir(string path)
        {
            string handle = null;
            Try(nameof(OpenDir), () =>
            {
                if (!_client.Get(path).IsDirectory)
                    throw new IOException(path + " is no folder");
                handle = Guid.NewGuid().ToString("N");
                _handles[handle] = path;
            });
            return handle;
        }

        public SFtpDir ReadDir(string handle)
        {
            SFtpDir dir = null;
            Try(nameof(ReadDir), () =>
            {
                var files = _client.ListDirectory(_handles[handle])
                    .Where(f => f.Name != "." && f.Name != "..")
                    .Select(f => new SFtpFile { Filename = f.Name, IsDirectory = f.IsDirectory, LastModifiedTime = f.LastWriteTime, Size64 = f.Length })
                    .ToList();
                dir = new SFtpDir(files);
            });
            return dir;
        }

        public bool CloseHandle(string handle) => Try(nameof(CloseHandle), () =>
        {
            if (!_handles.Remove(handle))
                throw new InvalidOperationException("Unknown handle");
        });

        public void Dispose()
        {
            _client?.Dispose();
            _client = null;
            _transport = false;
        }

        private void Upload(string localPath, string remotePath)
        {
            using (var stream = File.OpenRead(localPath))
                _client.UploadFile(stream, remotePath, true);
        }

        private void UploadTree(string localDir, string remoteDir, bool recurse)
        {
            if (!_client.Exists(remoteDir))
                _client.CreateDirectory(remoteDir);
            foreach (var file in Directory.GetFiles(localDir))
                Upload(file, remoteDir.TrimEnd('/') + "/" + Path.GetFileName(file));
            if (recurse)
                foreach (var dir in Directory.GetDirectories(localDir))
                    UploadTree(dir, remoteDir.TrimEnd('/') + "/" + Path.GetFileName(dir), true);
        }

        private bool Try(string method, Action action)
        {
            try
            {
                if (_client == null && method != nameof(Connect) && method != nameof(AuthenticatePw) && method != nameof(Disconnect))
                    throw new InvalidOperationException("Not connected");
                action();
                LastErrorText = "";
                LastMethodSuccess = true;
            }
            catch (Exception ex) when (ex is Renci.SshNet.Common.SshException || ex is IOException || ex is SocketException || ex is TimeoutException || ex is InvalidOperationException || ex is KeyNotFoundException || ex is AggregateException || ex is UnauthorizedAccessException)
            {
                // Chilkat's LastErrorText holds a detailed log of the call; this stub keeps only
                // the method name and the exception message.
                LastErrorText = method + ":\r\n  Error details: " + ex.Message + "\r\n";
                LastMethodSuccess = false;
            }
            return LastMethodSuccess;
        }
    }
}
