/*
 * Describes service-host jobs, their remote-server and database connection settings, and the
 * parameter sets a job carries, and converts them to and from a line-based text format. Jobs,
 * connection info and server configurations each write a block that opens and closes with the same
 * marker line, such as Type_ServiceHostJob, with one Key:=value line per field in between. A
 * nested object is written inline: the key line's value is the nested block's opening marker. The
 * reader collects lines up to the matching closing marker and passes that slice to the nested
 * type's DeSerialize. Writers and readers must therefore keep the same keys, markers and field
 * order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;

using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Data;

namespace TORLATIX.ServiceHost
{
    /// <summary>
    /// One job record: identity, timing, sender, status, target server and an ordered list of
    /// parameter sets. Apart from Result and Progress, which log on every set, its properties only
    /// wrap fields.
    /// </summary>
    [Serializable]
    public class ServiceHostJob
    {
        /// <summary>
        /// Shared by every instance. The Result and Progress setters log through it, so each
        /// assignment writes an info entry, including the assignments DeSerialize makes.
        /// </summary>
        private static ILogger _logger = Logger.Get("ServiceHostJob", VXComponent.ServiceHost);

        private Guid m_primaryKey;
        private string m_name;
        private string m_description;
        private ServiceHostJobType m_type;
        private DateTime m_dateTime;
        private int m_priority;
        private DateTime? m_startTime;
        private DateTime? m_endTime;
        private ServiceHostJobIntervall m_intervall;
        private Guid? m_senderId;
        private string m_senderName;
        private string m_status;
        /// <summary>
        /// Serialize does not write StatusImage, so it is lost on a text round trip.
        /// </summary>
        private Image m_statusImage;
        private ServerConfiguration m_serverConfig;
        private string m_triggerPath;

        /// <summary>
        /// Initialized here so that DeSerialize can Add parameter sets to a fresh job without
        /// creating the list. The setter can still assign null, which Serialize treats like an
        /// empty list.
        /// </summary>
        private List<BaseJobParams> m_jobParams = new List<BaseJobParams>();

        private string m_result;
        private int m_progress;

        public Guid PrimaryKey { get { return m_primaryKey; } set { m_primaryKey = value; } }
        public string Name { get { return m_name; } set { m_name = value; } }
        public string Description { get { return m_description; } set { m_description = value; } }
        public ServiceHostJobType Type { get { return m_type; } set { m_type = value; } }
        public DateTime DateTime { get { return m_dateTime; } set { m_dateTime = value; } }
        public int Priority { get { return m_priority; } set { m_priority = value; } }
        public DateTime? StartTime { get { return m_startTime; } set { m_startTime = value; } }
        public DateTime? EndTime { get { return m_endTime; } set { m_endTime = value; } }
        public ServiceHostJobIntervall Intervall { get { return m_intervall; } set { m_intervall = value; } }
        public Guid? SenderId { get { return m_senderId; } set { m_senderId = value; } }
        public string SenderName { get { return m_senderName; } set { m_senderName = value; } }
        public string Status { get { return m_status; } set { m_status = value; } }
        public Image StatusImage { get { return m_statusImage; } set { m_statusImage = value; } }
        public ServerConfiguration ServerConfig { get { return m_serverConfig; } set { m_serverConfig = value; } }
        public string TriggerPath { get { return m_triggerPath; } set { m_triggerPath = value; } }
        public List<BaseJobParams> JobParams { get { return m_jobParams; } set { m_jobParams = value; } }
        /// <summary>
        /// The setter stores the value first and then logs it exactly as assigned, null included.
        /// </summary>
        public string Result
        {
            get { return m_result; }
            set
            {
                m_result = value;
                _logger.Info("Job Result:" + m_result);
            }
        }
        /// <summary>
        /// Stored without any range check, so any int is accepted and logged, including whatever
        /// ToInt(0) yields in DeSerialize.
        /// </summary>
        public int Progress
        {
            get
            {
                return m_progress;
            }
            set
            {
                m_progress = value;
                _logger.Info("Job Progress:" + m_progress.ToString());
            }
        }

        /// <summary>
        /// Builds the job block by string concatenation. A null job yields a single CRLF.
        /// DeSerialize turns that back into null because every line is empty and no marker is ever
        /// seen.
        /// </summary>
        public static string Serialize(ServiceHostJob job)
        {
            string str = "";

            if (job != null)
            {
                // Opening marker. The identical line closes the block at the end, so the reader
                // tells the two apart only by order.
                str += "Type_ServiceHostJob\r\n";

                str += "PrimaryKey:=" + job.PrimaryKey.ToString() + "\r\n";
                str += "Name:=" + job.Name + "\r\n";
                str += "Description:=" + job.Description + "\r\n";
                // Enums are written as their integer values and cast back on read, so renumbering
                // an enum changes what stored text means.
                str += "JobType:=" + ((int)job.Type).ToString() + "\r\n";
                // DateTime.ToString() uses the current culture's format, so this text depends on
                // the culture of the machine that writes it.
                str += "DateTime:=" + job.DateTime.ToString() + "\r\n";
                str += "Priority:=" + job.Priority.ToString() + "\r\n";
                // A null Nullable prints as an empty string, which gives StartTime:= with no
                // value. EndTime and SenderId behave the same way.
                str += "StartTime:=" + job.StartTime.ToString() + "\r\n";
                str += "EndTime:=" + job.EndTime.ToString() + "\r\n";
                str += "Intervall:=" + ((int)job.Intervall).ToString() + "\r\n";
                str += "SenderId:=" + job.SenderId.ToString() + "\r\n";
                str += "SenderName:=" + job.SenderName + "\r\n";
                str += "Status:=" + job.Status + "\r\n";
                // No CRLF is added here. The nested text begins with its Type_ServerConfiguration
                // marker, so this line becomes ServerConfig:=Type_ServerConfiguration and the
                // nested fields follow on their own lines. For a null config the nested call
                // returns a bare CRLF, which leaves the value empty.
                str += "ServerConfig:=" + ServerConfiguration.Serialize(job.ServerConfig);
                str += "TriggerPath:=" + job.TriggerPath + "\r\n";

                if ((job.JobParams != null) && (job.JobParams.Count > 0))
                {
                    // Each item gets its own JobParams:=List_BaseJobParams header and
                    // List_BaseJobParams footer. A job with two parameter sets therefore has two
                    // JobParams sections, and DeSerialize appends each one to the same list as it
                    // meets it.
                    foreach (var item in job.JobParams)
                    {
                        str += "JobParams:=List_BaseJobParams\r\n";

                        // This is an exact type match, not an 'is' test, so only these four types
                        // have their fields written. Any other type, a subclass included, produces
                        // an empty header/footer pair that DeSerialize reads without adding
                        // anything.
                        if (item.GetType() == typeof(TransferJobParams))
                        {
                            str += TransferJobParams.Serialize((TransferJobParams)item);
                        }

                        else if (item.GetType() == typeof(MergerJobParams))
                        {
                            str += MergerJobParams.Serialize((MergerJobParams)item);
                        }

                        else if (item.GetType() == typeof(MaintenanceJobParams))
                        {
                            str += MaintenanceJobParams.Serialize((MaintenanceJobParams)item);
                        }

                        else if (item.GetType() == typeof(CityworksExportParams))
                        {
                            str += CityworksExportParams.Serialize((CityworksExportParams)item);
                        }

                        str += "List_BaseJobParams\r\n";
                    }
                }
                else
                {
                    // A null or empty list writes an empty value. DeSerialize then has no end
                    // marker to look for and leaves the list empty.
                    str += "JobParams:=\r\n";
                }

                str += "Result:=" + job.Result + "\r\n";
                str += "Progress:=" + job.Progress.ToString() + "\r\n";
                str += "Type_ServiceHostJob\r\n";
            }
            else
            {
                str += "\r\n";
            }

            return str;
        }

        /// <summary>
        /// Walks the lines once with a single index. The first Type_ServiceHostJob line creates the
        /// job, and the next one stops parsing, so any text after the closing marker is ignored.
        /// The opening marker must come before any field line, because every field branch writes to
        /// job. Unknown keys are ignored and missing keys leave the defaults. Nested sections move
        /// idx forward themselves, so their inner lines, which reuse keys such as Name:= or
        /// Status:=, never reach the job's own branches.
        /// </summary>
        public static ServiceHostJob DeSerialize(string str)
        {
            ServiceHostJob job = null;

            if (!string.IsNullOrEmpty(str))
            {
                // Removing CR before splitting on LF accepts both CRLF and bare LF line endings.
                // The empty entries this leaves are skipped below.
                string[] strs = str.Replace("\r", "").Split('\n');

                for (int idx = 0; idx < strs.Length; idx++)
                {
                    if (!string.IsNullOrEmpty(strs[idx]))
                    {
                        if (strs[idx].StartsWith("Type_ServiceHostJob"))
                        {
                            // The closing marker has the same text as the opening one, so meeting
                            // it a second time means the job block is complete.
                            if (job != null) break;

                            job = new ServiceHostJob();
                        }
                        else if (strs[idx].StartsWith("PrimaryKey:="))
                        {
                            string t = ServiceHostHelper.Value(strs[idx]);
                            // An empty value keeps Guid.Empty. Non-empty text that is not a valid
                            // GUID makes the Guid constructor throw a FormatException.
                            if (!string.IsNullOrEmpty(t))
                            {
                                job.PrimaryKey = new Guid(t);
                            }
                        }
                        else if (strs[idx].StartsWith("Name:="))
                        {
                            job.Name = ServiceHostHelper.Value(strs[idx]);
                        }
                        else if (strs[idx].StartsWith("Description:="))
                        {
                            job.Description = ServiceHostHelper.Value(strs[idx]);
                        }
                        else if (strs[idx].StartsWith("JobType:="))
                        {
                            job.Type = (ServiceHostJobType)ServiceHostHelper.Value(strs[idx]).ToInt(0);
                        }
                        else if (strs[idx].StartsWith("DateTime:="))
                        {
                            // DateTime is not nullable, so when ToDateTime returns null the
                            // property keeps its current value instead of being cleared.
                            DateTime? t = ServiceHostHelper.Value(strs[idx]).ToDateTime();
                            if (t != null)
                            {
                                job.DateTime = t.Value;
                            }
                        }
                        else if (strs[idx].StartsWith("Priority:="))
                        {
                            job.Priority = ServiceHostHelper.Value(strs[idx]).ToInt(0);
                        }
                        else if (strs[idx].StartsWith("StartTime:="))
                        {
                            // StartTime and EndTime take the nullable result directly, so an empty
                            // value written for null can come back as null.
                            job.StartTime = ServiceHostHelper.Value(strs[idx]).ToDateTime();
                        }
                        else if (strs[idx].StartsWith("EndTime:="))
                        {
                            job.EndTime = ServiceHostHelper.Value(strs[idx]).ToDateTime();
                        }
                        else if (strs[idx].StartsWith("Intervall:="))
                        {
                            job.Intervall = (ServiceHostJobIntervall)ServiceHostHelper.Value(strs[idx]).ToInt(0);
                        }
                        else if (strs[idx].StartsWith("SenderId:="))
                        {
                            // SenderId stays null for an empty value, which matches how a null
                            // SenderId was written.
                            string t = ServiceHostHelper.Value(strs[idx]);
                            if (!string.IsNullOrEmpty(t))
                            {
                                job.SenderId = new Guid(t);
                            }
                        }
                        else if (strs[idx].StartsWith("SenderName:="))
                        {
                            job.SenderName = ServiceHostHelper.Value(strs[idx]);
                        }
                        else if (strs[idx].StartsWith("Status:="))
                        {
                            job.Status = ServiceHostHelper.Value(strs[idx]);
                        }
                        else if (strs[idx].StartsWith("ServerConfig:="))
                        {
                            // t is the nested block's marker, for example
                            // Type_ServerConfiguration. It starts the rebuilt text h and is also
                            // the line that ends the scan.
                            string t = ServiceHostHelper.Value(strs[idx]);
                            string h = t;

                            if (!string.IsNullOrEmpty(t))
                            {
                                // Collects lines until one starts with the same marker, joining
                                // them with CRLF. idx is left on the closing marker, and the for
                                // loop's increment then steps past it. If no closing marker
                                // exists, the scan runs to the end of the text.
                                idx++;
                                while ((idx < strs.Length) && (!strs[idx].StartsWith(t)))
                                {
                                    h += CoreLib.CRLF + strs[idx];
                                    idx++;
                                }

                                // The closing marker is added back so that the text handed to
                                // ServerConfiguration.DeSerialize matches the block
                                // ServerConfiguration.Serialize wrote.
                                h += CoreLib.CRLF + t;

                                job.ServerConfig = ServerConfiguration.DeSerialize(h);
                            }
                        }
                        else if (strs[idx].StartsWith("TriggerPath:="))
                        {
                            job.TriggerPath = ServiceHostHelper.Value(strs[idx]);
                        }
                        else if (strs[idx].StartsWith("JobParams:="))
                        {
                            // t is the footer text, List_BaseJobParams as written by Serialize.
                            // Each parameter set between header and footer is its own
                            // marker-delimited block.
                            string t = ServiceHostHelper.Value(strs[idx]);

                            if (!string.IsNullOrEmpty(t))
                            {
                                idx++;
                                while ((idx < strs.Length) && (!strs[idx].StartsWith(t)))
                                {
                                    // h is the set's opening marker line, for example
                                    // Type_MergerJobParams. g accumulates that set's whole block.
                                    string h = strs[idx];
                                    string g = h;

                                    if (!string.IsNullOrEmpty(h))
                                    {
                                        idx++;

                                        // The scan stops on the set's closing marker. The idx++
                                        // after it steps past that marker, so the outer while next
                                        // tests the following line, which is normally the
                                        // List_BaseJobParams footer.
                                        while ((idx < strs.Length) && (!strs[idx].StartsWith(h)))
                                        {
                                            g += CoreLib.CRLF + strs[idx];
                                            idx++;
                                        }

                                        g += CoreLib.CRLF + h;
                                        idx++;

                                        // Dispatches on the exact marker text. A marker that
                                        // matches no case still has its lines consumed, but
                                        // nothing is added to JobParams.
                                        switch (h)
                                        {
                                            case "Type_TransferJobParams":
                                                job.JobParams.Add(TransferJobParams.DeSerialize(g));
                                                break;
                                            case "Type_MergerJobParams":
                                                job.JobParams.Add(MergerJobParams.DeSerialize(g));
                                                break;
                                            case "Type_MaintenanceJobParams":
                                                job.JobParams.Add(MaintenanceJobParams.DeSerialize(g));
                                                break;
                                            case "Type_CityworksExportParams":
                                                job.JobParams.Add(CityworksExportParams.Deserialize(g));
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        // Blank lines inside the list section are stepped over one
                                        // at a time.
                                        idx++;
                                    }
                                }
                            }
                        }
                        else if (strs[idx].StartsWith("Result:="))
                        {
                            job.Result = ServiceHostHelper.Value(strs[idx]);
                        }
                        else if (strs[idx].StartsWith("Progress:="))
                        {
                            job.Progress = ServiceHostHelper.Value(strs[idx]).ToInt(0);
                        }
                    }
                }
            }

            return job;
        }
    }

    /// <summary>
    /// Database connection settings with their own text block. It is read and written like a job
    /// but has flat fields only. DataSource and IntegratedSecurity are derived from other fields
    /// and are not written separately.
    /// </summary>
    [Serializable]
    public class ServiceConnectionInfo
    {
        private DatabaseType m_databaseType;
        private string m_serverOrPath;
        private string m_databaseName;
        private string m_service;
        private AuthenticationType m_authentication;
        private string m_userName;
        private string m_password;
        private bool m_encrypted;
        private string m_options;

        public DatabaseType DatabaseType { get { return m_databaseType; } set { m_databaseType = value; } }
        public string ServerOrPath { get { return m_serverOrPath; } set { m_serverOrPath = value; } }
        public string Service { get { return m_service; } set { m_service = value; } }
        /// <summary>
        /// Joins server and service with a backslash when a service is set. For example,
        /// ServerOrPath host and Service inst give host\inst. When Service is null or empty, the
        /// result is ServerOrPath alone.
        /// </summary>
        public string DataSource
        {
            get
            {
                if (!string.IsNullOrEmpty(m_service))
                {
                    return m_serverOrPath + "\\" + m_service;
                }
                else
                {
                    return m_serverOrPath;
                }
            }
        }
        public string DatabaseName { get { return m_databaseName; } set { m_databaseName = value; } }
        public AuthenticationType Authentication { get { return m_authentication; } set { m_authentication = value; } }
        public string UserName { get { return m_userName; } set { m_userName = value; } }
        public string Password { get { return m_password; } set { m_password = value; } }
        /// <summary>
        /// A view over Authentication. It reads true only when Authentication is Integrated.
        /// Setting false stores Mixed, which replaces any other AuthenticationType value.
        /// </summary>
        public bool IntegratedSecurity 
        { 
            get 
            {
                return m_authentication == AuthenticationType.Integrated;
            } 
            set 
            {
                m_authentication = value ? AuthenticationType.Integrated : AuthenticationType.Mixed;
            } 
        }
        public bool Encrypted { get { return m_encrypted; } set { m_encrypted = value; } }
        public string Options { get { return m_options; } set { m_options = value; } }

        /// <summary>
        /// Always reads false. The setter discards its value, so assigning this property has no
        /// effect.
        /// </summary>
        public bool AsSYSDBA { get { return false; } set { } }

        /// <summary>
        /// Uses the same block layout as ServiceHostJob.Serialize under the
        /// Type_ServiceConnectionInfo marker. A null conn yields a single CRLF, which reads back as
        /// null.
        /// </summary>
        public static string Serialize(ServiceConnectionInfo conn)
        {
            string str = "";

            if (conn != null)
            {
                str += "Type_ServiceConnectionInfo\r\n";

                str += "DatabaseType:=" + ((int)conn.DatabaseType).ToString() + "\r\n";
                str += "ServerOrPath:=" + conn.ServerOrPath + "\r\n";
                str += "Service:=" + conn.Service + "\r\n";
                str += "DatabaseName:=" + conn.DatabaseName + "\r\n";
                str += "Authentication:=" + ((int)conn.Authentication).ToString() + "\r\n";
                str += "UserName:=" + conn.UserName + "\r\n";
                str += "Password:=" + conn.Password + "\r\n";
                // bool.ToString() writes True or False, and DeSerialize reads it back with ToBool.
                str += "Encrypted:=" + conn.Encrypted.ToString() + "\r\n";
                str += "Options:=" + conn.Options + "\r\n";

                str += "Type_ServiceConnectionInfo\r\n";
            }
            else
            {
                str += "\r\n";
            }

            return str;
        }

        /// <summary>
        /// Mirrors ServiceHostJob.DeSerialize. The first marker creates the object, the second
        /// stops parsing, and each known key sets one property. The marker must come before the
        /// field lines, because each branch writes to conn.
        /// </summary>
        public static ServiceConnectionInfo DeSerialize(string str)
        {
            ServiceConnectionInfo conn = null;

            if (!string.IsNullOrEmpty(str))
            {
                string[] strs = str.Replace("\r", "").Split('\n');

                for (int idx = 0; idx < strs.Length; idx++)
                {
                    if (!string.IsNullOrEmpty(strs[idx]))
                    {
                        if (strs[idx].StartsWith("Type_ServiceConnectionInfo"))
                        {
                            if (conn != null) break;

                            conn = new ServiceConnectionInfo();
                        }
                        else if (strs[idx].StartsWith("DatabaseType:="))
                        {
                            conn.DatabaseType = (DatabaseType)ServiceHostHelper.Value(strs[idx]).ToInt(0);
                        }
                        else if (strs[idx].StartsWith("ServerOrPath:="))
                        {
                            conn.ServerOrPath = ServiceHostHelper.Value(strs[idx]);
                        }
                        else if (strs[idx].StartsWith("Service:="))
                        {
                            conn.Service = ServiceHostHelper.Value(strs[idx]);
                        }
                        else if (strs[idx].StartsWith("DatabaseName:="))
                        {
                            conn.DatabaseName = ServiceHostHelper.Value(strs[idx]);
                        }
                        else if (strs[idx].StartsWith("Authentication:="))
                        {
                            conn.Authentication = (AuthenticationType)ServiceHostHelper.Value(strs[idx]).ToInt(0);
                        }
                        else if (strs[idx].StartsWith("UserName:="))
                        {
                            conn.UserName = ServiceHostHelper.Value(strs[idx]);
                        }
                        else if (strs[idx].StartsWith("Password:="))
                        {
                            conn.Password = ServiceHostHelper.Value(strs[idx]);
                        }
                        else if (strs[idx].StartsWith("Encrypted:="))
                        {
                            conn.Encrypted = ServiceHostHelper.Value(strs[idx]).ToBool();
                        }
                        else if (strs[idx].StartsWith("Options:="))
                        {
                            conn.Options = ServiceHostHelper.Value(strs[idx]);
                        }
                    }
                }
            }

            return conn;
        }
    }

    /// <summary>
    /// Connection details for a remote target plus an optional list of plans. A job embeds it in
    /// its own text through the ServerConfig key.
    /// </summary>
    [Serializable]
    public class ServerConfiguration
    {
        private ServiceHostTransferType m_type;
        
        private string m_hostName;
        private string m_userName;
        private string m_password;

        private string m_remoteDir;

        /// <summary>
        /// Null by default. Serialize treats null and empty alike, and DeSerialize creates the list
        /// only when it reads a PlanList section with a non-empty value.
        /// </summary>
        private List<ServiceHostTransfer.Plan> m_planList;

        public ServiceHostTransferType Type
        {
            get { return m_type; }
            set { m_type = value; }
        }
        public string HostName
        {
            get { return m_hostName; }
            set { m_hostName = value; }
        }
        public string UserName
        {
            get { return m_userName; }
            set { m_userName = value; }
        }
        public string Password
        {
            get { return m_password; }
            set { m_password = value; }
        }
        public string RemoteDir
        {
            get { return m_remoteDir; }
            set { m_remoteDir = value; }
        }
        public List<ServiceHostTransfer.Plan> PlanList
        {
            get { return m_planList; }
            set { m_planList = value; }
        }

        public static string Serialize(ServerConfiguration config)
        {
            string str = "";

            if (config != null)
            {
                str += "Type_ServerConfiguration\r\n";

                // The key is ServerType even though the property is named Type. DeSerialize
                // matches on the same key.
                str += "ServerType:=" + ((int)config.Type).ToString() +"\r\n";

                str += "HostName:=" + config.HostName + "\r\n";
                str += "UserName:=" + config.UserName + "\r\n";
                str += "Password:=" + config.Password + "\r\n";

                str += "RemoteDir:=" + config.RemoteDir + "\r\n";

                // Plans are framed by a single PlanList:=List_Plan header and List_Plan footer for
                // the whole list, unlike job parameters, which get one header and footer per item.
                if ((config.PlanList != null) && (config.PlanList.Count > 0))
                {
                    str += "PlanList:=List_Plan\r\n";

                    foreach (var item in config.PlanList)
                    {
                        str += ServiceHostTransfer.Plan.Serialize(item);
                    }

                    str += "List_Plan\r\n";
                }
                else
                {
                    str += "PlanList:=\r\n";
                }

                str += "Type_ServerConfiguration\r\n";
            }
            else
            {
                str += "\r\n";
            }

            return str;
        }

        /// <summary>
        /// Same single-pass parse as ServiceHostJob.DeSerialize. When called from there, the text
        /// starts with the Type_ServerConfiguration marker taken from the ServerConfig key and ends
        /// with the matching closing marker.
        /// </summary>
        public static ServerConfiguration DeSerialize(string str)
        {
            ServerConfiguration conn = null;

            if (!string.IsNullOrEmpty(str))
            {
                string[] strs = str.Replace("\r", "").Split('\n');

                for (int idx = 0; idx < strs.Length; idx++)
                {
                    if (!string.IsNullOrEmpty(strs[idx]))
                    {
                        if (strs[idx].StartsWith("Type_ServerConfiguration"))
                        {
                            if (conn != null) break;

                            conn = new ServerConfiguration();
                        }
                        else if (strs[idx].StartsWith("ServerType:="))
                        {
                            conn.Type = (ServiceHostTransferType)ServiceHostHelper.Value(strs[idx]).ToInt(0);
                        }
                        else if (strs[idx].StartsWith("HostName:="))
                        {
                            conn.HostName = ServiceHostHelper.Value(strs[idx]);
                        }
                        else if (strs[idx].StartsWith("UserName:="))
                        {
                            conn.UserName = ServiceHostHelper.Value(strs[idx]);
                        }
                        else if (strs[idx].StartsWith("Password:="))
                        {
                            conn.Password = ServiceHostHelper.Value(strs[idx]);
                        }
                        else if (strs[idx].StartsWith("RemoteDir:="))
                        {
                            conn.RemoteDir = ServiceHostHelper.Value(strs[idx]);
                        }
                        else if (strs[idx].StartsWith("PlanList:="))
                        {
                            string t = ServiceHostHelper.Value(strs[idx]);
                            if (!string.IsNullOrEmpty(t))
                            {
                                if (conn.PlanList == null)
                                {
                                    conn.PlanList = new List<ServiceHostTransfer.Plan>();
                                }

                                idx++;

                                // Each non-empty line inside the list is taken as a plan's opening
                                // marker. The lines up to the next line starting with that marker
                                // form one plan block, which goes to Plan.DeSerialize whatever the
                                // marker text is.
                                while ((idx < strs.Length) && (!strs[idx].StartsWith(t)))
                                {
                                    string h = strs[idx];
                                    string g = h;

                                    if (!string.IsNullOrEmpty(h))
                                    {
                                        idx++;

                                        while ((idx < strs.Length) && (!strs[idx].StartsWith(h)))
                                        {
                                            g += CoreLib.CRLF + strs[idx];
                                            idx++;
                                        }

                                        g += CoreLib.CRLF + h;
                                        // Steps past the plan's closing marker, so the while
                                        // condition next checks either another plan marker or the
                                        // List_Plan footer.
                                        idx++;

                                        conn.PlanList.Add(ServiceHostTransfer.Plan.DeSerialize(g));
                                    }
                                    else
                                    {
                                        idx++;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return conn;
        }
    }

    /// <summary>
    /// XmlInclude registers the listed subclasses with XmlSerializer, so a member typed as
    /// BaseJobParams can hold them in XML. The text format in this file uses its own markers
    /// instead.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(TransferJobParams))]
    [XmlInclude(typeof(ConverterJobParams))]
    [XmlInclude(typeof(MergerJobParams))]
    [XmlInclude(typeof(DistributionJobParams))]
    [XmlInclude(typeof(ImportJobParams))]
    [XmlInclude(typeof(ExportJobParams))]
    [XmlInclude(typeof(MaintenanceJobParams))]
    public class BaseJobParams
    {
        private Guid m_primaryKey;
        private string m_name;
        private ServiceJobParamType m_type;

        private string m_dllLibrary;
        private string m_entryPoint;

        private bool m_stopOnError;

        private string m_status;
        private string m_result;

        public Guid PrimaryKey { get { return m_primaryKey; } set { m_primaryKey = value; } }
        public string Name { get { return m_name; } set { m_name = value; } }
        public ServiceJobParamType Type { get { return m_type; } set { m_type = value; } }
        public string DllLibrary { get { return m_dllLibrary; } set { m_dllLibrary = value; } }
        public string EntryPoint { get { return m_entryPoint; } set { m_entryPoint = value; } }
        public bool StopOnError { get { return m_stopOnError; } set { m_stopOnError = value; } }
        public string Status { get { return m_status; } set { m_status = value; } }
        public string Result { get { return m_result; } set { m_result = value; } }

        /// <summary>
        /// Writes only the shared fields, with no block marker, and ends with Result:= so the
        /// reader below can use that key as its stop signal. param must be non-null, because its
        /// members are read directly.
        /// </summary>
        public static string Serialize(BaseJobParams param)
        {
            return "" + 
                "PrimaryKey:=" + param.PrimaryKey.ToString() + "\r\n" +
                "Name:=" + param.Name + "\r\n" +
                "ParamType:=" + ((int)param.Type).ToString() + "\r\n" + 
                "DllLibrary:=" + param.DllLibrary + "\r\n" +
                "EntryPoint:=" + param.EntryPoint + "\r\n" + 
                "StopOnError:=" + param.StopOnError.ToString() + "\r\n" +
                "Status:=" + param.Status + "\r\n" +
                "Result:=" + param.Result + "\r\n";
        }

        /// <summary>
        /// Reads the shared fields for a subclass parser. It starts at the line after idx and stops
        /// on the Result:= line, leaving idx there through the ref parameter so the caller
        /// continues from that point. If there is no Result:= line, idx ends at strs.Length. If
        /// strs is null, idx is past the end or param is null, nothing is read and idx is
        /// unchanged.
        /// </summary>
        protected static void DeSerialize(string[] strs, ref int idx, BaseJobParams param)
        {
            if ((strs != null) && (strs.Length > idx) && (param != null))
            {
                // The pre-increment skips the line at idx, which is never examined here.
                for (idx++; idx < strs.Length; idx++)
                {
                    if (!string.IsNullOrEmpty(strs[idx]))
                    {
                        if (strs[idx].StartsWith("PrimaryKey:="))
                        {
                            string t = ServiceHostHelper.Value(strs[idx]);
                            if (!string.IsNullOrEmpty(t))
                            {
                                param.PrimaryKey = new Guid(t);
                            }
                        }
                        else if (strs[idx].StartsWith("Name:="))
                        {
                            param.Name = ServiceHostHelper.Value(strs[idx]);
                        }
                        else if (strs[idx].StartsWith("ParamType:="))
                        {
                            param.Type = (ServiceJobParamType)ServiceHostHelper.Value(strs[idx]).ToInt(0);
                        }
                        else if (strs[idx].StartsWith("DllLibrary:="))
                        {
                            param.DllLibrary = ServiceHostHelper.Value(strs[idx]);
                        }
                        else if (strs[idx].StartsWith("EntryPoint:="))
                        {
                            param.EntryPoint = ServiceHostHelper.Value(strs[idx]);
                        }
                        else if (strs[idx].StartsWith("StopOnError:="))
                        {
                            param.StopOnError = ServiceHostHelper.Value(strs[idx]).ToBool();
                        }
                        else if (strs[idx].StartsWith("Status:="))
                        {
                            param.Status = ServiceHostHelper.Value(strs[idx]);
                        }
                        else if (strs[idx].StartsWith("Result:="))
                        {
                            param.Result = ServiceHostHelper.Value(strs[idx]);
                            // Result is the last shared field Serialize writes, so it ends the
                            // loop. Any shared key placed after it in the text would not be read
                            // here.
                            break;
                        }
                    }
                }
            }
        }
    }
}
