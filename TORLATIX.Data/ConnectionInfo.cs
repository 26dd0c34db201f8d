using System;
using System.Data.SqlClient;
using System.IO;

namespace TORLATIX.Data
{
    /// <summary>
    /// Where a database lives and how to sign in to it: the engine, the server or folder, the
    /// database (or file) name and the credentials. A <see cref="DataConnector"/> opens it.
    /// For file databases (SQLite, SQL CE, Access) <see cref="DataSource"/> is the folder and
    /// <see cref="DatabaseName"/> the file name.
    /// </summary>
    [Serializable]
    public partial class ConnectionInfo
    {
        private const char SerialSeparator = ';';

        public ConnectionInfo()
        {
        }

        public ConnectionInfo(DatabaseType databaseType)
        {
            DatabaseType = databaseType;
        }

        public ConnectionInfo(ConnectionInfo source)
        {
            if (source == null) return;
            DatabaseType = source.DatabaseType;
            ServerOrPath = source.ServerOrPath;
            Service = source.Service;
            DatabaseName = source.DatabaseName;
            UserName = source.UserName;
            Password = source.Password;
            Authentication = source.Authentication;
            Encrypted = source.Encrypted;
            Options = source.Options;
            ReadOnly = source.ReadOnly;
            AsSYSDBA = source.AsSYSDBA;
            MultiDB = source.MultiDB;
            ATTACHFile = source.ATTACHFile;
            OraPassword = source.OraPassword;
        }

        /// <summary>A copy of <paramref name="source"/> naming another database on the same server or folder; a null name keeps the source's.</summary>
        public ConnectionInfo(ConnectionInfo source, string databaseName) : this(source)
        {
            if (databaseName != null) DatabaseName = databaseName;
        }

        public DatabaseType DatabaseType { get; set; }

        /// <summary>The engine as stored in the directory tables (PDIR_DatabaseType and the like).</summary>
        public string DatabaseTypeText
        {
            get { return Data.GetDbTypeDisplay(DatabaseType); }
            set { DatabaseType = Data.GetTypeByDbTypeDisplay(value); }
        }

        /// <summary>Server name, or the folder of a file database.</summary>
        public string ServerOrPath { get; set; }

        public string DataSource
        {
            get { return ServerOrPath; }
            set { ServerOrPath = value; }
        }

        public string Service { get; set; }
        public string DatabaseName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public AuthenticationType Authentication { get; set; }
        public bool Encrypted { get; set; }
        public string Options { get; set; }
        public bool ReadOnly { get; set; }

        /// <summary>Sign in with the administrator role (an Oracle SYSDBA login).</summary>
        public bool AsSYSDBA { get; set; }
        /// <summary>The server holds several databases of the program (a database is chosen on it).</summary>
        public bool MultiDB { get; set; }
        /// <summary>The database file is attached to the server when connecting.</summary>
        public bool ATTACHFile { get; set; }
        /// <summary>The password an Oracle database created for this info gets for its user (the database is a user schema there); none: the name in lower case.</summary>
        public string OraPassword { get; set; }

        // What the server reported at the last connection check (DataConnector.Provider.CheckConnection).
        public string ServerVersion { get; set; }
        public string ServerDataFolder { get; set; }
        public string Workstation { get; set; }
        public Exception ServerError { get; set; }

        /// <summary>Appends the lines that describe the connection (its <see cref="Dump"/>, without the password), as a log writes them.</summary>
        public void ToTextLines(System.Collections.Generic.List<string> lines)
        {
            lines.AddRange(Dump("\n").TrimEnd('\n').Split('\n'));
        }

        /// <summary>Forgets every value, as a new info.</summary>
        public void Clear()
        {
            DatabaseType = DatabaseType.Unknown;
            ServerOrPath = Service = DatabaseName = UserName = Password = Options = OraPassword = null;
            Authentication = AuthenticationType.None;
            Encrypted = ReadOnly = AsSYSDBA = MultiDB = ATTACHFile = false;
            ServerVersion = ServerDataFolder = Workstation = null;
            ServerError = null;
        }

        public bool IntegratedSecurity
        {
            get { return Authentication == AuthenticationType.Integrated; }
            set
            {
                if (value) Authentication = AuthenticationType.Integrated;
                else if (Authentication == AuthenticationType.Integrated) Authentication = AuthenticationType.Provider;
            }
        }

        public bool IsFileDatabase
        {
            get { return DatabaseType == DatabaseType.SQLite || DatabaseType == DatabaseType.SqlCe || DatabaseType == DatabaseType.MSACCESS; }
        }

        /// <summary>A server database whose server runs on this machine ('.', '(local)', 'localhost', 127.0.0.1 or the machine's name, with or without an instance): its data folder is a local folder too.</summary>
        public bool IsLocalServer
        {
            get
            {
                if (IsFileDatabase || string.IsNullOrWhiteSpace(ServerOrPath)) return false;
                string host = ServerOrPath.Trim().Split('\\', ',')[0].Trim();
                if (host.StartsWith("tcp:", StringComparison.OrdinalIgnoreCase)) host = host.Substring(4);
                return host == "." || host == "127.0.0.1"
                    || string.Equals(host, "(local)", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(host, Environment.MachineName, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>Folder and file name of a file database, or null for a server database.</summary>
        public string FullName
        {
            get
            {
                if (!IsFileDatabase || string.IsNullOrEmpty(DatabaseName)) return null;
                return string.IsNullOrEmpty(ServerOrPath) ? DatabaseName : Path.Combine(ServerOrPath, DatabaseName);
            }
        }

        /// <summary>The fields in one line, as kept in settings and job files.</summary>
        public string AsSerialized
        {
            get { return Serialize(this); }
            set
            {
                ConnectionInfo read = DeSerialize(value) ?? new ConnectionInfo();
                DatabaseType = read.DatabaseType;
                ServerOrPath = read.ServerOrPath;
                DatabaseName = read.DatabaseName;
                UserName = read.UserName;
                Password = read.Password;
                Authentication = read.Authentication;
                Encrypted = read.Encrypted;
                Options = read.Options;
                Service = read.Service;
            }
        }

        public static string Serialize(ConnectionInfo info)
        {
            if (info == null) return null;
            return string.Join(SerialSeparator.ToString(), new[]
            {
                info.DatabaseTypeText, info.ServerOrPath, info.DatabaseName, info.UserName, info.Password,
                ((int)info.Authentication).ToString(), info.Encrypted.ToString(), info.Options, info.Service
            });
        }

        public static ConnectionInfo DeSerialize(string text)
        {
            if (string.IsNullOrEmpty(text)) return null;
            string[] values = text.Split(SerialSeparator);
            var info = new ConnectionInfo();
            if (values.Length > 0) info.DatabaseTypeText = values[0];
            if (values.Length > 1) info.ServerOrPath = values[1];
            if (values.Length > 2) info.DatabaseName = values[2];
            if (values.Length > 3) info.UserName = values[3];
            if (values.Length > 4) info.Password = values[4];
            int auth;
            if (values.Length > 5 && int.TryParse(values[5], out auth)) info.Authentication = (AuthenticationType)auth;
            bool encrypted;
            if (values.Length > 6 && bool.TryParse(values[6], out encrypted)) info.Encrypted = encrypted;
            if (values.Length > 7) info.Options = values[7];
            if (values.Length > 8) info.Service = values[8];
            return info;
        }

        /// <summary>True when the info names an engine and a database (a file database also needs its file name).</summary>
        public static bool IsValid(ConnectionInfo info)
        {
            if (info == null || info.DatabaseType == DatabaseType.Unknown) return false;
            if (string.IsNullOrEmpty(info.DatabaseName) && string.IsNullOrEmpty(info.ServerOrPath)) return false;
            if (info.IsFileDatabase) return !string.IsNullOrEmpty(info.DatabaseName);
            return true;
        }

        /// <summary>The ADO.NET connection string of the engine's provider.</summary>
        public string ToConnectionString()
        {
            switch (DatabaseType)
            {
                case DatabaseType.SQLite:
                    {
                        string cs = "Data Source=" + FullName + ";Version=3;foreign keys=True;BinaryGUID=False";
                        if (ReadOnly || string.Equals(Options, "READONLY", StringComparison.OrdinalIgnoreCase)) cs += ";Read Only=True";
                        if (Encrypted && !string.IsNullOrEmpty(Password)) cs += ";Password=" + Password;
                        return cs;
                    }
                case DatabaseType.SqlCe:
                    return "Data Source=" + FullName + (string.IsNullOrEmpty(Password) ? "" : ";Password=" + Password) + (Encrypted ? ";Encrypt Database=True" : "");
                case DatabaseType.MSACCESS:
                    return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + FullName + (string.IsNullOrEmpty(Password) ? "" : ";Jet OLEDB:Database Password=" + Password);
                case DatabaseType.Oracle:
                    return "Data Source=" + ServerOrPath + (string.IsNullOrEmpty(Service) ? "" : "/" + Service) + ";User Id=" + UserName + ";Password=" + Password;
                case DatabaseType.Postgres:
                    return "Host=" + ServerOrPath + ";Database=" + DatabaseName + ";Username=" + UserName + ";Password=" + Password;
                default:
                    {
                        var b = new SqlConnectionStringBuilder { DataSource = ServerOrPath ?? "", MultipleActiveResultSets = true };
                        if (!string.IsNullOrEmpty(DatabaseName)) b.InitialCatalog = DatabaseName;
                        if (IntegratedSecurity) b.IntegratedSecurity = true;
                        else
                        {
                            b.UserID = UserName ?? "";
                            b.Password = Password ?? "";
                        }
                        if (Encrypted) b.Encrypt = true;
                        if (ReadOnly || string.Equals(Options, "READONLY", StringComparison.OrdinalIgnoreCase)) b.ApplicationIntent = ApplicationIntent.ReadOnly;
                        return b.ConnectionString;
                    }
            }
        }

        public override string ToString()
        {
            return IsFileDatabase ? DatabaseTypeText + ": " + FullName : DatabaseTypeText + ": " + ServerOrPath + "/" + DatabaseName;
        }
    }

    /// <summary>Display names of the database engines.</summary>
    public static partial class Data
    {
        /// <summary>Name, file location and version of this assembly, in that order.</summary>
        public static string[] AssemblyInfo
        {
            get
            {
                var assembly = System.Reflection.Assembly.GetExecutingAssembly();
                return new[] { assembly.GetName().Name, assembly.Location, assembly.GetName().Version.ToString() };
            }
        }

        /// <summary>Reports an error of <paramref name="function"/>.<paramref name="method"/> to the trace and gives it as an exception (the caller may throw it).</summary>
        public static Exception GenerateError(string function, string method, int code, Exception e)
        {
            var error = new Exception(function + "." + method + " #" + code + ": " + (e != null ? e.Message : ""), e);
            System.Diagnostics.Trace.TraceError(error.Message);
            return error;
        }

        /// <summary>The engine named by a stored or displayed text; Unknown when none matches.</summary>
        public static DatabaseType GetTypeByDbTypeDisplay(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return DatabaseType.Unknown;
            DatabaseType type;
            if (Enum.TryParse(text.Trim().Replace(" ", ""), true, out type)) return type;
            string t = text.Trim().ToUpperInvariant();
            if (t.Contains("SQLITE")) return DatabaseType.SQLite;
            if (t.Contains("CE") && t.Contains("SQL")) return DatabaseType.SqlCe;
            if (t.Contains("SQL")) return DatabaseType.MSSQL;
            if (t.Contains("ACCESS") || t.EndsWith("MDB")) return DatabaseType.MSACCESS;
            if (t.Contains("ORACLE")) return DatabaseType.Oracle;
            if (t.Contains("POSTGRE")) return DatabaseType.Postgres;
            return DatabaseType.Unknown;
        }

        /// <summary>The one name of an engine (the enum's aliases share its value).</summary>
        public static string GetDbTypeDisplay(DatabaseType type)
        {
            switch (type)
            {
                case DatabaseType.SQLite: return "SQLite";
                case DatabaseType.SqlCe: return "SqlCe";
                case DatabaseType.MSSQL: return "MSSQL";
                case DatabaseType.MSACCESS: return "MSACCESS";
                case DatabaseType.Oracle: return "Oracle";
                case DatabaseType.Postgres: return "Postgres";
                case DatabaseType.FireBird: return "FireBird";
                case DatabaseType.MySql: return "MySql";
                case DatabaseType.iFM: return "iFM";
                default: return "Unknown";
            }
        }
    }
}
