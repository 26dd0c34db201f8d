/*
 * A static hub for a job-processing service host, holding shared settings such as the data and
 * host roots, module root, login user, mode flags and system database info, and deriving the job
 * folder paths from the host root. It wraps one publisher and one subscriber that pass messages as
 * strings or ZeroMQ frames; the Start methods create them and the Stop methods tear them down.
 * Each incoming message passes through MessageReceiver, which captures ping replies for Ping and
 * then hands the message on to MessageReceiverHandler. Jobs and their parameters are turned into
 * XML with cached XmlSerializer instances, or into their types' own serial text, which LoadJob and
 * SaveJob read from and write to files. The example builders return sample single, automatic,
 * timed and internal maintenance jobs in that serial form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.IO.Compression;
using System.Xml.Serialization;

using ZeroMQ;

using TORLATIX.Core;
using TORLATIX.Data;

namespace TORLATIX.ServiceHost
{
	/// <summary>
	/// All state here is static, so every caller in the process shares one set of paths, flags,
	/// publisher and subscriber.
	/// </summary>
	public static class ServiceHostHelper
	{
		public const string SERVICE_HOST_VERSION = "1.0.2.14";

		/// <summary>
		/// Extension that MaintenanceName appends when the stored name lacks it.
		/// </summary>
		public const string SERVICE_HOST_FILE = ".shf";

		/// <summary>
		/// Base for ProtocolPath; it starts as null, so it must be set before ProtocolPath is read,
		/// because Path.Combine throws on a null argument.
		/// </summary>
		private static string m_dataRoot;
		/// <summary>
		/// Base for all Jobs*Path properties; like m_dataRoot it starts null and must be assigned
		/// before any of those paths is read.
		/// </summary>
		private static string m_serviceHostRoot;
		private static string m_uploadMediaFile;
		private static BaseConfig m_configuration;
		/// <summary>
		/// Default assembly folder, kept until ModuleRoot is assigned.
		/// </summary>
		private static string m_moduleRoot = @"C:\Program Files\TORLATIX\Assemblies";

		private static string m_loginUser = "Admin";
		private static bool m_remoteEnabled = true;
		private static bool m_serviceEnabled = true;
		/// <summary>
		/// Stored without forcing the extension; MaintenanceName adds the extension on read.
		/// </summary>
		private static string m_maintenanceName = "Maintenance";
		private static bool m_serviceMode = true;
		private static ConnectionInfo m_systemDatabaseInfo;
		/// <summary>
		/// Reply slot shared by Ping and MessageReceiver: Ping clears it and waits, and
		/// MessageReceiver fills it when a ping response arrives.
		/// </summary>
		private static string m_pingResult = null;

		// Subcriber class that handles the communication
		public static ServiceHostSubscriber Subscriber
		{ 
			// Replaced by StartSubscriber and cleared to null by StopSubscriber.
			get { return m_subscriber; } 
			set { m_subscriber = value; }
		}
		private static ServiceHostSubscriber m_subscriber = null;

		// Publisher class that handles the communication
		public static ServiceHostPublisher Publisher
		{ 
			// Set by StartPublisher and cleared to null by StopPublisher; while it is null, both
			// Publish overloads do nothing.
			get { return m_publisher; }
			set { m_publisher = value; }
		}
		private static ServiceHostPublisher m_publisher = null;

		// Message handler that handles the received messages and passes them to the handler defined
		// in the calling class
		public static ServiceHost_MessageReceived MessageReceiverHandler
		{ 
			// Callback that MessageReceiver invokes for every received message, ping responses
			// included; with no handler set, messages are only inspected for ping replies.
			get { return m_messageReceiverHandler; }
			set { m_messageReceiverHandler = value; }
		}
		public static ServiceHost_MessageReceived m_messageReceiverHandler;

		/// <value>
		/// Set service host to local or service mode
		/// </value>
		public static bool ServiceMode
		{
			get { return m_serviceMode; }
			set { m_serviceMode = value; }
		}

		public static string DataRoot
		{
			get { return m_dataRoot; }
			set { m_dataRoot = value; }
		}

		/// <value>
		/// Specifies the base directory for the folders: JobsPool, JobsDone, JobsFailes and Archived
		/// </value>
		public static string ServiceHostRoot
		{
			get { return m_serviceHostRoot; }
			set { m_serviceHostRoot = value; }
		}

		/// <value>
		/// The folder to store new jobs
		/// </value>
		public static string JobsPoolPath
		{
			// Each job folder is a fixed subfolder name under ServiceHostRoot, e.g. a root of
			// D:\Host gives D:\Host\JobsPool. The getter only builds the string and does not
			// create the folder.
			get { return Path.Combine(m_serviceHostRoot, "JobsPool"); }
		}

		/// <value>
		/// The folder to store done jobs
		/// </value>
		public static string JobsDonePath
		{
			get { return Path.Combine(m_serviceHostRoot, "JobsDone"); }
		}

		/// <value>
		/// The folder to store failed jobs
		/// </value>
		public static string JobsFailedPath
		{
			get { return Path.Combine(m_serviceHostRoot, "JobsFailed"); }
		}

		/// <value>
		/// The folder to store arvhived folders
		/// </value>
		public static string JobsArchivedPath
		{
			get { return Path.Combine(m_serviceHostRoot, "JobsArchived"); }
		}

		/// <value>
		/// The folder for transfers
		/// </value>
		public static string JobsTransferPath
		{
			get { return Path.Combine(m_serviceHostRoot, "Transfer"); }
		}

		/// <value>
		/// The folder to check for uploaded files
		/// </value>
		public static string UploadMediaFile
		{
			get { return m_uploadMediaFile; }
			set { m_uploadMediaFile = value; }
		}

		public static string ProtocolPath
		{
			get 
			{
				// Builds a path two levels below DataRoot, e.g. a DataRoot of D:\Data gives
				// D:\Data\Common\Protocols.
				return Path.Combine(m_dataRoot, @"Common\Protocols");
			}
		}

		public static string ModuleRoot
		{
			get { return m_moduleRoot; }
			set { m_moduleRoot = value; }
		}

		public static BaseConfig Configuration
		{
			get { return m_configuration; }
			set { m_configuration = value; }
		}

		public static string LoginUser
		{
			get { return m_loginUser; }
			set { m_loginUser = value; }
		}

		/// <value>
		/// Specifies wether remote commands are executed to manipulate the windows service
		/// </value>
		public static bool RemoteEnabled
		{
			get { return m_remoteEnabled; }
			set { m_remoteEnabled = value; }
		}

		/// <value>
		/// The server enables periodic service cycles (true) or is disabled (false)
		/// </value>
		public static bool ServiceEnabled
		{
			get { return m_serviceEnabled; }
			set { m_serviceEnabled = value; }
		}

		public static string MaintenanceName
		{
			get
			{
				// The check ignores case, so a stored "Maint.SHF" is returned unchanged, while
				// "Maintenance" becomes "Maintenance.shf".
				if(!m_maintenanceName.EndsWith(SERVICE_HOST_FILE, StringComparison.OrdinalIgnoreCase))
					return m_maintenanceName + SERVICE_HOST_FILE;
				else
					return m_maintenanceName;
			}
			// Whatever is assigned is kept as is; the extension is added only in the getter, so
			// reading back can differ from what was set.
			set { m_maintenanceName = value; }
		}

		public static ConnectionInfo SystemDatabaseInfo
		{
			get { return m_systemDatabaseInfo; }
			set { m_systemDatabaseInfo = value; }
		}

		/// <summary>
		/// Publish a message 
		/// </summary>
		/// <param name="messageType"></param>
		/// <param name="messageArray"></param>
		public static void Publish(string messageType, params string[] messageArray)
		{
			// Both overloads pass "0" as the first argument to Send, and both silently drop the
			// message when no publisher has been started.
			if(Publisher != null)
				Publisher.Send("0", messageType, messageArray);
		}

		/// <summary>
		/// Overload for callers that already hold a list of ZeroMQ frames rather than plain
		/// strings.
		/// </summary>
		public static void Publish(string messageType, List<ZFrame> messageList)
		{
			if(Publisher != null)
				Publisher.Send("0", messageType, messageList);
		}

		public static string Ping()
		{
			// The slot is cleared first so a reply left over from an earlier ping cannot end the
			// wait at once.
			m_pingResult = null;
			// The reply comes back as a "Maintenance.ResponsePing" message on the subscriber, so
			// both StartPublisher and StartSubscriber need to have run for a reply to be seen.
			Publish("Maintenance.RequestPing", "");
			Stopwatch watch = Stopwatch.StartNew();
			// Polls for at most about 1000 ms, pumping events each pass so the reply can be
			// delivered; the loop ends early once MessageReceiver stores a non-empty first string.
			while(watch.ElapsedMilliseconds < 1000 && string.IsNullOrEmpty(m_pingResult))
				Core.Core.DoEvents();
			// Gives null, or an empty string if the reply's first string was empty, when the time
			// runs out with no usable reply.
			return m_pingResult;
		}

		/// <summary>
		/// Start the ServiceHost subscriber to communicate with
		/// </summary>
		/// <param name="subscriberEndpoint"></param>
		public static void StartSubscriber(string subscriberEndpoint)
		{
			// A null or empty endpoint leaves the current Subscriber untouched.
			if(!string.IsNullOrEmpty(subscriberEndpoint))
			{
				Subscriber = new ServiceHostSubscriber(new string[] { subscriberEndpoint });
				// The handler is attached before StartListener, so messages that arrive as soon as
				// listening begins already go through MessageReceiver.
				Subscriber.MessageHandler += MessageReceiver;
				Subscriber.StartListener();
			}
		}

		/// <summary>
		/// Start the ServiceHost publisher to communicate with
		/// </summary>
		/// <param name="publisherEndpoint"></param>
		public static void StartPublisher(string publisherEndpoint)
		{
			// A null or empty endpoint leaves the current Publisher untouched.
			if(!string.IsNullOrEmpty(publisherEndpoint))
			{
				Publisher = new ServiceHostPublisher(new string[] { publisherEndpoint });
			}
		}

		public static void StopSubscriber()
		{
			// Stops listening, detaches MessageReceiver, then disposes the subscriber; the
			// property is reset to null even when nothing was running, so calling this twice is
			// harmless.
			if(Subscriber != null)
			{
				Subscriber.StopListener();
				Subscriber.MessageHandler -= MessageReceiver;
				Subscriber.Dispose();
			}
			Subscriber = null;
		}

		public static void StopPublisher()
		{
			// Disposes any existing publisher, then always clears the property so later Publish
			// calls become no-ops.
			if(Publisher != null)
			{
				Publisher.Dispose();
			}
			Publisher = null;
		}

		static void MessageReceiver(object sender, string status, string messageType, string[] messages)
		{
			// Only the first string of a ping response is kept; a response with no strings leaves
			// m_pingResult unchanged, and Ping keeps waiting.
			if(messageType == "Maintenance.ResponsePing" && messages.Length > 0)
				m_pingResult = messages[0];

			// Forward the event to the calling class
			if(MessageReceiverHandler != null)
				MessageReceiverHandler(sender, status, messageType, messages);
		}

		/// <summary>
		/// Returns null when obj is null or when serialization throws, because the exception is
		/// swallowed. The serializer is built for ServiceHostJob and also knows the derived
		/// parameter types listed in its construction.
		/// </summary>
		public static string JobToXml(object obj)
		{
			string result = null;

			if(obj != null)
			{
				try
				{
					// A new StringWriter per call; only the XmlSerializer instance is shared
					// between calls.
					using(StringWriter writer = new StringWriter())
					{
						// Serialize the XML message.
						m_jobToXmlSerializer.Serialize(writer, obj);
						result = writer.ToString();
					}
				}
				catch(Exception)
				{
				}
			}
			return result;
		}

		/// <summary>
		/// Casts to ServiceHostJob before delegating, so passing any other non-null type throws
		/// InvalidCastException instead of returning null.
		/// </summary>
		public static string JobToSerial(object obj)
		{
			return ServiceHostJob.Serialize((ServiceHostJob)obj);
		}

		/// <summary>
		/// Any failure during reading, including a null xml argument that makes the StringReader
		/// constructor throw, is caught, and null is returned.
		/// </summary>
		public static object XmlToJob(string xml)
		{
			object result = null;

			try
			{
				// Deserialize the XML as request.
				using(StringReader reader = new StringReader(xml))
				{
					result = m_xmlToJobSerializer.Deserialize(reader);
				}
			}
			catch(Exception)
			{
			}
			return result;
		}

		/// <summary>
		/// Delegates directly to the job type's own parser; despite the parameter name, the text is
		/// the serial format that JobToSerial produces.
		/// </summary>
		public static object SerialToJob(string xml)
		{
			return ServiceHostJob.DeSerialize(xml);
		}

		/// <summary>
		/// Same pattern as JobToXml, but the root type is BaseJobParams with the derived parameter
		/// types registered, so a concrete parameter object serializes under the base type.
		/// </summary>
		public static string ParamToXml(object obj)
		{
			string result = null;

			if(obj != null)
			{
				try
				{
					using(StringWriter writer = new StringWriter())
					{
						// Serialize the XML message.
						m_paramToXmlSerializer.Serialize(writer, obj);
						result = writer.ToString();
					}
				}
				catch(Exception)
				{
				}
			}
			return result;
		}

		public static string ParamToSerial(object obj)
		{
			// The first three branches compare exact runtime types, so a subclass of those types
			// falls through to null. The last branch uses "is", so it also accepts derived types.
			// A null obj throws on GetType, and any unlisted type returns null.
			if(obj.GetType() == typeof(TransferJobParams))
				return TransferJobParams.Serialize((TransferJobParams)obj);
			else if(obj.GetType() == typeof(MergerJobParams))
				return MergerJobParams.Serialize((MergerJobParams)obj);
			else if(obj.GetType() == typeof(MaintenanceJobParams))
				return MaintenanceJobParams.Serialize((MaintenanceJobParams)obj);
			else if(obj is CityworksExportParams)
				return CityworksExportParams.Serialize((CityworksExportParams)obj);
			else
				return null;
		}

		/// <summary>
		/// Mirrors XmlToJob for parameter objects: it returns whatever the BaseJobParams serializer
		/// reads, or null if reading throws.
		/// </summary>
		public static object XmlToParam(string xml)
		{
			object result = null;

			try
			{
				// Deserialize the XML as request.
				using(StringReader reader = new StringReader(xml))
				{
					result = m_xmlToParamSerializer.Deserialize(reader);
				}
			}
			catch(Exception)
			{
			}
			return result;
		}

		/// <summary>
		/// The caller must name the exact target type, because the serial text alone does not pick
		/// the parser. Only the three types listed here are handled; any other type returns null.
		/// </summary>
		public static object SerialToParam(string xml, Type type)
		{
			if(type == typeof(TransferJobParams))
				return TransferJobParams.DeSerialize(xml);
			else if(type == typeof(MergerJobParams))
				return MergerJobParams.DeSerialize(xml);
			else if(type == typeof(MaintenanceJobParams))
				return MaintenanceJobParams.DeSerialize(xml);
			else
				return null;
		}

		public static Guid? SenderId()
		{
			// Reads the GuidAttribute of the executing assembly, looking at inherited attributes
			// too, and uses the first one found as the sender's identity.
			object[] list = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(GuidAttribute), true);
			// An assembly without a GuidAttribute returns null, so callers such as the job
			// examples may store a null SenderId.
			if(list.Length > 0)
				return new Guid((list[0] as GuidAttribute).Value);
			else
				return null;
		}

		/// <summary>
		/// A serializable tree of directory names built by walking the file system recursively.
		/// </summary>
		[Serializable]
		public class Folders
		{
			private string m_folder;

			private List<Folders> m_subFolders = new List<Folders>();


			/// <summary>
			/// A parameterless constructor, as serializers that rebuild the object from data
			/// generally require.
			/// </summary>
			public Folders()
			{
			}

			/// <summary>
			/// Returns this on success so the call can be chained; a null or empty folder returns
			/// null and leaves the object unchanged.
			/// </summary>
			public Folders Read(string folder)
			{
				if(!string.IsNullOrEmpty(folder))
				{
					// Only the root node stores the full path; child nodes store their names
					// relative to their parent.
					m_folder = folder;
					Read(folder, SubFolders);
					return this;
				}
				return null;
			}

			/// <summary>
			/// Recursive walk: each subdirectory becomes a child node, and its own subdirectories
			/// are added under it before moving to the next sibling.
			/// </summary>
			private void Read(string folder, List<Folders> folders)
			{
				foreach(string d in Directory.GetDirectories(folder))
				{
					Folders f = new Folders();
					// Removes the parent path from the full directory path, e.g. parent C:\A and
					// child C:\A\B give "\B", keeping the leading separator.
					f.Folder = d.Replace(folder, "");
					folders.Add(f);
					Read(d, f.SubFolders);
				}
			}

			public string Folder
			{
				get { return m_folder; }
				set { m_folder = value; }
			}

			public List<Folders> SubFolders
			{
				get { return m_subFolders; }
				set { m_subFolders = value; }
			}
		}

		/// <summary>
		/// Returns null for a missing file, empty content, or text that the job parser turns into
		/// null; read or parse exceptions are not caught here.
		/// </summary>
		public static ServiceHostJob LoadJob(string fromFile)
		{
			if(File.Exists(fromFile))
			{
				string job = File.ReadAllText(fromFile);
				if(!string.IsNullOrEmpty(job))
				{
					object serialJob = SerialToJob(job);
					if(serialJob != null)
					{
						return (ServiceHostJob)serialJob;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Changes the job passed in: its Name is overwritten with the target file name minus
		/// extension before serializing, e.g. saving to D:\Pool\Job7.shf sets Name to "Job7".
		/// </summary>
		public static bool SaveJob(ServiceHostJob job, string toFile)
		{
			if(job != null)
			{
				// Only the parent directory is checked; it is never created, so a missing folder
				// makes the method return false without writing anything.
				if(Directory.Exists(Path.GetDirectoryName(toFile)))
				{
					string name = Path.GetFileNameWithoutExtension(toFile);
					job.Name = name;
					string serialJob = JobToSerial(job);
					if(!string.IsNullOrEmpty(serialJob))
					{
						// WriteAllText replaces any existing file with the same name.
						File.WriteAllText(toFile, serialJob);
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Parses a status line of up to eight fields separated by '~', in the order id, IP,
		/// version, memory, running, pool, done and failed.
		/// </summary>
		public static void SplitStatus(string status, out string hostID, out string hostIP, out string hostVersion, out string hostMemory, out string running, out string nOfPool, out string nOfDone, out string nOfFailed)
		{
			hostID = "<unknown>";
			hostIP = "<?.?.?.?>";
			hostVersion = "?";
			hostMemory = "? MB";
			// Defaults stay for any field the status line lacks, e.g. "H1~X~2" sets only the id,
			// IP and version, and the remaining fields keep the placeholder or "0" values. Extra
			// fields after the eighth are ignored.
			running = nOfPool = nOfDone = nOfFailed = "0";

			if(!string.IsNullOrEmpty(status))
			{
				string[] parts = status.Split(new char[] { '~' });
				if(parts.Length > 0) hostID = parts[0];
				if(parts.Length > 1) hostIP = parts[1];
				if(parts.Length > 2) hostVersion = parts[2];
				if(parts.Length > 3) hostMemory = parts[3];
				if(parts.Length > 4) running = parts[4];
				if(parts.Length > 5) nOfPool = parts[5];
				if(parts.Length > 6) nOfDone = parts[6];
				if(parts.Length > 7) nOfFailed = parts[7];
			}
		}

		/// <summary>
		/// Returns the text after the first ":=" marker, e.g. "Name:=Plan A" gives "Plan A", and a
		/// string without the marker gives "". The argument must not be null.
		/// </summary>
		public static string Value(string str)
		{
			int pos = str.IndexOf(":=");
			if(pos >= 0)
				return str.Substring(pos + 2);
			else
				return "";
		}

		#region XML serializer
		/// <summary>
		/// The serializers are built once and reused, since creating XmlSerializer is costly. The
		/// writing serializers register the derived parameter types so lists typed as BaseJobParams
		/// can hold them.
		/// </summary>
		private static readonly XmlSerializer m_jobToXmlSerializer = new XmlSerializer(typeof(ServiceHostJob), new Type[] { typeof(TransferJobParams), typeof(ConverterJobParams), typeof(MergerJobParams), typeof(DistributionJobParams), typeof(ImportJobParams), typeof(ExportJobParams), typeof(MaintenanceJobParams) });
		/// <summary>
		/// The reading serializers are built only from the root type, without the list of derived
		/// parameter types used by the writing serializers.
		/// </summary>
		private static readonly XmlSerializer m_xmlToJobSerializer = new XmlSerializer(typeof(ServiceHostJob));
		private static readonly XmlSerializer m_paramToXmlSerializer = new XmlSerializer(typeof(BaseJobParams), new Type[] { typeof(TransferJobParams), typeof(ConverterJobParams), typeof(MergerJobParams), typeof(DistributionJobParams), typeof(ImportJobParams), typeof(ExportJobParams), typeof(MaintenanceJobParams) });
		private static readonly XmlSerializer m_xmlToParamSerializer = new XmlSerializer(typeof(BaseJobParams));
		#endregion

		#region Job examples
		/// <summary>
		/// Builds a single-run job with two merge steps that each copy a project from local file
		/// databases into server databases. It returns the job in serial form rather than XML.
		/// </summary>
		public static string SingleJobExample1()
		{
			ServiceHostJob job = new ServiceHostJob
			{
				PrimaryKey = Guid.NewGuid(),
				Name = "VX-Merge",
				Description = "Merge div. projects to '.\\SQLEXPRESS\\WCUSER'",
				Type = ServiceHostJobType.Single,
				DateTime = DateTime.Now,
				Priority = 5,
				StartTime = null,
				Intervall = ServiceHostJobIntervall.Undefined,
				SenderId = SenderId(),
				SenderName = @"WORKSTATION01\Admin",
				JobParams = new List<BaseJobParams>()
				{
					new MergerJobParams()
					{
						// Every job and every parameter entry gets its own fresh GUID, so each
						// call to an example yields new keys.
						PrimaryKey = Guid.NewGuid(),
						Name = "Merge DEMO_DE_ISYBauXML",
						Type = ServiceJobParamType.Merger,
						DllLibrary = "TORLATIX.ValvaRia.Merger.DLL",
						EntryPoint = "Start",
						StopOnError = true,
						SrcUserInfo = new ServiceConnectionInfo
						{
							DatabaseType = DatabaseType.SqlCe40,
							ServerOrPath = @"C:\ValvaRia_Projects\DEMO_DE_ISYBauXML\DB",
							Service = null,
							DatabaseName = @"DEMO_DE_ISYBauXML.SDF",
							Authentication = AuthenticationType.Provider,
							Options = "",
						},
						SrcMetaInfo = new ServiceConnectionInfo
						{
							DatabaseType = DatabaseType.SqlCe40,
							ServerOrPath = @"C:\ValvaRia_Projects\DEMO_DE_ISYBauXML\DB",
							Service = null,
							DatabaseName = @"DEMO_DE_ISYBauXML_Meta.SDF",
							Authentication = AuthenticationType.Provider,
							Options = "",
						},
						DstUserInfo = new ServiceConnectionInfo
						{
							DatabaseType = DatabaseType.SqlClient,
							ServerOrPath = @".",
							Service = @"SQLEXPRESS",
							DatabaseName = @"WCUSER",
							Authentication = AuthenticationType.Provider,
							Options = "",
						},
						DstMetaInfo = new ServiceConnectionInfo
						{
							DatabaseType = DatabaseType.SqlClient,
							ServerOrPath = @".",
							Service = @"SQLEXPRESS",
							DatabaseName = @"WCMETA",
							Authentication = AuthenticationType.Provider,
							Options = "",
						},
						SrcMediaRoot = @"C:\ValvaRia_Projects\DEMO_DE_ISYBauXML",
						ObjectHistory = false,
						UseTimestamps = false,
						SimulationMode = false,
						FullCopyMode = false,
						LogDuplicates = true,
						UseUpDownStream = true,
						ImportDrawings = true,
						UserOptions = "33111111111333111133320010000000",
						MetaOptions = "33333000033333300000000000000000",
					},
					new MergerJobParams()
					{
						PrimaryKey = Guid.NewGuid(),
						Name = "DEMO_DE_DWA_Murten_3D",
						Type = ServiceJobParamType.Merger,
						DllLibrary = "TORLATIX.ValvaRia.Merger.DLL",
						EntryPoint = "Start",
						StopOnError = true,
						SrcUserInfo = new ServiceConnectionInfo
						{
							DatabaseType = DatabaseType.SqlCe40,
							ServerOrPath = @"C:\ValvaRia_Projects\DEMO_DE_DWA_Murten_3D\DB",
							Service = null,
							DatabaseName = @"DEMO_DE_DWA_Murten_3D.SDF",
							Authentication = AuthenticationType.Provider,
							Options = "",
						},
						SrcMetaInfo = new ServiceConnectionInfo
						{
							DatabaseType = DatabaseType.SqlCe40,
							ServerOrPath = @"C:\ValvaRia_Projects\DEMO_DE_DWA_Murten_3D\DB",
							Service = null,
							DatabaseName = @"DEMO_DE_DWA_Murten_3D_Meta.SDF",
							Authentication = AuthenticationType.Provider,
							Options = "",
						},
						DstUserInfo = new ServiceConnectionInfo
						{
							DatabaseType = DatabaseType.SqlClient,
							ServerOrPath = @".",
							Service = @"SQLEXPRESS",
							DatabaseName = @"WCUSER",
							Authentication = AuthenticationType.Provider,
							Options = "",
						},
						DstMetaInfo = new ServiceConnectionInfo
						{
							DatabaseType = DatabaseType.SqlClient,
							ServerOrPath = @".",
							Service = @"SQLEXPRESS",
							DatabaseName = @"WCMETA",
							Authentication = AuthenticationType.Provider,
							Options = "",
						},
						SrcMediaRoot = @"C:\ValvaRia_Projects\DEMO_DE_DWA_Murten_3D",
						ObjectHistory = false,
						UseTimestamps = false,
						SimulationMode = false,
						FullCopyMode = false,
						LogDuplicates = true,
						UseUpDownStream = true,
						ImportDrawings = true,
						UserOptions = "33111111111333111133320010000000",
						MetaOptions = "33333000033333300000000000000000",
					},
				},
			};
			return JobToSerial(job);
		}

		/// <summary>
		/// Same shape as the first example, but with only one merge step for a single project.
		/// </summary>
		public static string SingleJobExample2()
		{
			ServiceHostJob job = new ServiceHostJob
			{
				PrimaryKey = Guid.NewGuid(),
				Name = "VX-Merge_Version-2",
				Description = "Merge div. projects to '.\\SQLEXPRESS\\WCUSER'",
				Type = ServiceHostJobType.Single,
				DateTime = DateTime.Now,
				Priority = 5,
				StartTime = null,
				Intervall = ServiceHostJobIntervall.Undefined,
				SenderId = SenderId(),
				SenderName = @"WORKSTATION01\Admin",
				JobParams = new List<BaseJobParams>()
				{
					new MergerJobParams()
					{
						// StopOnError is set on this step, while the transfer examples below leave
						// it false.
						PrimaryKey = Guid.NewGuid(),
						Name = "Merge DEMO_UK_WRC4_3D",
						Type = ServiceJobParamType.Merger,
						DllLibrary = "TORLATIX.ValvaRia.Merger.DLL",
						EntryPoint = "Start",
						StopOnError = true,
						SrcUserInfo = new ServiceConnectionInfo
						{
							DatabaseType = DatabaseType.SqlCe40,
							ServerOrPath = @"C:\ValvaRia_Projects\DEMO_UK_WRC4_3D\DB",
							Service = null,
							DatabaseName = @"DEMO_UK_WRC4_3D.SDF",
							Authentication = AuthenticationType.Provider,
							Options = "",
						},
						SrcMetaInfo = new ServiceConnectionInfo
						{
							DatabaseType = DatabaseType.SqlCe40,
							ServerOrPath = @"C:\ValvaRia_Projects\DEMO_UK_WRC4_3D\DB",
							Service = null,
							DatabaseName = @"DEMO_UK_WRC4_3D_Meta.SDF",
							Authentication = AuthenticationType.Provider,
							Options = "",
						},
						DstUserInfo = new ServiceConnectionInfo
						{
							DatabaseType = DatabaseType.SqlClient,
							ServerOrPath = @".",
							Service = @"SQLEXPRESS",
							DatabaseName = @"WCUSER",
							Authentication = AuthenticationType.Provider,
							Options = "",
						},
						DstMetaInfo = new ServiceConnectionInfo
						{
							DatabaseType = DatabaseType.SqlClient,
							ServerOrPath = @".",
							Service = @"SQLEXPRESS",
							DatabaseName = @"WCMETA",
							Authentication = AuthenticationType.Provider,
							Options = "",
						},
						SrcMediaRoot = @"C:\ValvaRia_Projects\DEMO_UK_WRC4_3D",
						ObjectHistory = false,
						UseTimestamps = false,
						SimulationMode = false,
						FullCopyMode = false,
						LogDuplicates = true,
						UseUpDownStream = true,
						ImportDrawings = true,
						UserOptions = "33111111111333111133320010000000",
						MetaOptions = "33333000033333300000000000000000",
					},
				},
			};
			return JobToSerial(job);
		}

		/// <summary>
		/// Builds a single-run job with five transfer steps whose targets show the forms the inline
		/// comments describe: a local drive path, a network share with credentials, and FTP.
		/// </summary>
		public static string SingleJobExample3()
		{
			ServiceHostJob job = new ServiceHostJob
			{
				PrimaryKey = Guid.NewGuid(),
				Name = "TransferJob",
				Description = "Transfer rehabilitation jobs to several folders",
				Type = ServiceHostJobType.Single,
				DateTime = DateTime.Now,
				Priority = 5,
				StartTime = null,
				Intervall = ServiceHostJobIntervall.Undefined,
				SenderId = SenderId(),
				SenderName = @"WORKSTATION01\Admin",
				JobParams = new List<BaseJobParams>()
				{
					new TransferJobParams()
					{
						// DllLibrary and EntryPoint are null for transfer steps, unlike the merge
						// examples, which name a library and an "Start" entry point.
						PrimaryKey = Guid.NewGuid(),
						Name = "Transfer to KT8",
						Type = ServiceJobParamType.Transfer,
						DllLibrary = null,
						EntryPoint = null,
						StopOnError = false,
						Direction = 0,
						Timeout = 3000, // Timeout > 0: escape after specified time (ms); Timeout == 0: deadless
						ServerOrPath1 = new ServerConfiguration()
						{
							Type = ServiceHostTransferType.Undefined,
							HostName = null, // no hostname, local transfer only
							UserName = null,
							Password = null,
							RemoteDir = @"C:\ValvaRia_Projects\WRc4",
							PlanList = null,
						},
						ServerOrPath2 = new ServerConfiguration()
						{
							Type = ServiceHostTransferType.Undefined,
							HostName = @"D:\", // drive is part of the path, otherwise D:\Temp\WRC4 results
							UserName = null,
							Password = null,
							RemoteDir = @"Temp\WRc4",
							PlanList = null,
						},
					},
					new TransferJobParams()
					{
						PrimaryKey = Guid.NewGuid(),
						Name = "Transfer to UV3",
						Type = ServiceJobParamType.Transfer,
						DllLibrary = null,
						EntryPoint = null,
						StopOnError = false,
						Direction = 0,
						Timeout = 3000, // Timeout > 0: escape after specified time (ms); Timeout == 0: deadless
						ServerOrPath1 = new ServerConfiguration()
						{
							Type = ServiceHostTransferType.Undefined,
							HostName = null, // no hostname, local transfer only
							UserName = null,
							Password = null,
							RemoteDir = @"C:\ValvaRia_Projects\NewZealand",
							PlanList = null,
						},
						ServerOrPath2 = new ServerConfiguration()
						{
							Type = ServiceHostTransferType.NetTransfer,
							HostName = @"\\fileserver.example", // use '\\' for a network transfer
							UserName = @"EXAMPLEDOMAIN\user1",
							Password = @"<password>",
							RemoteDir = @"d\Temp\NewZealand", // no drive for network transfer
							PlanList = null,
						},
					},
					new TransferJobParams()
					{
						PrimaryKey = Guid.NewGuid(),
						Name = "Transfer to SAT2",
						Type = ServiceJobParamType.Transfer,
						DllLibrary = null,
						EntryPoint = null,
						StopOnError = false,
						Direction = 0,
						Timeout = 3000, // Timeout > 0: escape after specified time (ms); Timeout == 0: deadless
						ServerOrPath1 = new ServerConfiguration()
						{
							Type = ServiceHostTransferType.Undefined,
							HostName = null, // no hostname, local transfer only
							UserName = null,
							Password = null,
							RemoteDir = @"C:\ValvaRia_Projects\MergeTarget",
							PlanList = null,
						},
						ServerOrPath2 = new ServerConfiguration()
						{
							Type = ServiceHostTransferType.FTPTransfer,
							HostName = @"ftp://203.0.113.171",
							UserName = @"FTP-User",
							Password = @"<password>",
							RemoteDir = @"MergeTarget",
							PlanList = new List<ServiceHostTransfer.Plan>()
							{
								new ServiceHostTransfer.Plan() { Enabled = false, Directory = @"DB", IncludeMasks = ".SDF"},
								new ServiceHostTransfer.Plan() { Enabled = false, Directory = @"Misc\Backup", IncludeMasks = null },
								new ServiceHostTransfer.Plan() { Enabled = true, Directory = @"Misc\Docu", IncludeMasks = null },
								new ServiceHostTransfer.Plan() { Enabled = false, Directory = @"Misc\Exchange", IncludeMasks = null },
								new ServiceHostTransfer.Plan() { Enabled = true, Directory = @"Misc\Logo", IncludeMasks = null },
								new ServiceHostTransfer.Plan() { Enabled = true, Directory = @"Misc\Report", IncludeMasks = null },
								new ServiceHostTransfer.Plan() { Enabled = false, Directory = @"Misc\Transfer", IncludeMasks = null },
								new ServiceHostTransfer.Plan() { Enabled = false, Directory = @"Module\3D", IncludeMasks = null }, 
								new ServiceHostTransfer.Plan() { Enabled = true, Directory = @"Module\CleverScan", IncludeMasks = null },
								new ServiceHostTransfer.Plan() { Enabled = false, Directory = @"Module\TallaDor", IncludeMasks = null },
								new ServiceHostTransfer.Plan() { Enabled = false, Directory = @"Module\Inclination", IncludeMasks = null },
								new ServiceHostTransfer.Plan() { Enabled = false, Directory = @"Module\Laser", IncludeMasks = null },
								new ServiceHostTransfer.Plan() { Enabled = false, Directory = @"Module\Map", IncludeMasks = null },
								new ServiceHostTransfer.Plan() { Enabled = false, Directory = @"Module\Pressure", IncludeMasks = null },
								new ServiceHostTransfer.Plan() { Enabled = false, Directory = @"Module\ScanEx", IncludeMasks = null },
								new ServiceHostTransfer.Plan() { Enabled = false, Directory = @"Module\Sonar", IncludeMasks = null },
								new ServiceHostTransfer.Plan() { Enabled = false, Directory = @"Module\Temperature", IncludeMasks = null },
								new ServiceHostTransfer.Plan() { Enabled = false, Directory = @"Picture\Nod", IncludeMasks = null },
								new ServiceHostTransfer.Plan() { Enabled = true, Directory = @"Picture\Sec", IncludeMasks = null },
								new ServiceHostTransfer.Plan() { Enabled = false, Directory = @"Trash", IncludeMasks = null },
								new ServiceHostTransfer.Plan() { Enabled = false, Directory = @"Video\Nod", IncludeMasks = null },
								new ServiceHostTransfer.Plan() { Enabled = false, Directory = @"Video\Sec", IncludeMasks = null },
							},
						},
					},
					new TransferJobParams()
					{
						PrimaryKey = Guid.NewGuid(),
						Name = "Transfer User Project to UV3",
						Type = ServiceJobParamType.Transfer,
						DllLibrary = null,
						EntryPoint = null,
						StopOnError = false,
						Direction = 0,
						Timeout = 3000, // Timeout > 0: escape after specified time (ms); Timeout == 0: deadless
						ServerOrPath1 = new ServerConfiguration()
						{
							Type = ServiceHostTransferType.Undefined,
							HostName = null, // no hostname, local transfer only
							UserName = null,
							Password = null,
							RemoteDir = @"C:\ValvaRia_Projects\MergeTarget\DB\MergeTarget.sdf",
							PlanList = null,
						},
						ServerOrPath2 = new ServerConfiguration()
						{
							Type = ServiceHostTransferType.FTPTransfer,
							HostName = @"ftp://203.0.113.171",
							UserName = @"FTP-User",
							Password = @"<password>",
							RemoteDir = @"MergeTarget\DB\MergeTarget.sdf",
							PlanList =  null,
						},
					},
					new TransferJobParams()
					{
						PrimaryKey = Guid.NewGuid(),
						Name = "Transfer Meta Project to UV3",
						Type = ServiceJobParamType.Transfer,
						DllLibrary = null,
						EntryPoint = null,
						StopOnError = false,
						Direction = 0,
						Timeout = 3000, // Timeout > 0: escape after specified time (ms); Timeout == 0: deadless
						ServerOrPath1 = new ServerConfiguration()
						{
							Type = ServiceHostTransferType.Undefined,
							HostName = null, // no hostname, local transfer only
							UserName = null,
							Password = null,
							RemoteDir = @"C:\ValvaRia_Projects\MergeTarget\DB\MergeTarget_Meta.sdf",
							PlanList = null,
						},
						ServerOrPath2 = new ServerConfiguration()
						{
							Type = ServiceHostTransferType.FTPTransfer,
							HostName = @"ftp://203.0.113.171",
							UserName = @"FTP-User",
							Password = @"<password>",
							RemoteDir = @"MergeTarget\DB\MergeTarget_Meta.sdf",
							PlanList =  null,
						},
					},
				},
			};
			return JobToSerial(job);
		}

		/// <summary>
		/// Builds an automatic job tied to a server configuration and a TriggerPath folder, in
		/// place of the fixed schedule used by the timed example. Its source connection fields are
		/// "*" instead of concrete paths and names.
		/// </summary>
		public static string AutoJobExample1()
		{
			ServiceHostJob job = new ServiceHostJob
			{
				PrimaryKey = Guid.NewGuid(),
				Name = "Plan A",
				Description = "Merge each project from 'D:\\FTP-User\\Uploads1' to '.\\SQLEXPRESS\\WCUSER'",
				Type = ServiceHostJobType.Auto,
				DateTime = DateTime.Now,
				Priority = 0,
				StartTime = null,
				Intervall = ServiceHostJobIntervall.Undefined,
				SenderId = SenderId(),
				SenderName = @"WORKSTATION01\Admin",
				ServerConfig = new ServerConfiguration
				{
					HostName = "ftp://203.0.113.123",
					UserName = "FTP-User",
					Password = "<password>",
					RemoteDir = "Uploads1",
				},
				TriggerPath = @"D:\FTP-User\Uploads1",
				JobParams = new List<BaseJobParams>()
				{
					new MergerJobParams() 
					{ 
						// The source connection fields below use "*" for path, name and media
						// root, while the destination fields name fixed databases.
						PrimaryKey = Guid.NewGuid(),
						Name = "Merge Process",
						Type = ServiceJobParamType.Merger,
						DllLibrary = "TORLATIX.ValvaRia.Merger.DLL",
						EntryPoint = "Start",
						StopOnError = true,
						SrcUserInfo = new ServiceConnectionInfo
						{
							DatabaseType = DatabaseType.SqlCe40,
							ServerOrPath = @"*",
							Service = @"",
							DatabaseName = @"*",
							Authentication = AuthenticationType.Provider,
							Options = "",
						},
						SrcMetaInfo = new ServiceConnectionInfo
						{
							DatabaseType = DatabaseType.SqlCe40,
							ServerOrPath = @"*",
							Service = @"",
							DatabaseName = @"*",
							Authentication = AuthenticationType.Provider,
							Options = "",
						},
						DstUserInfo = new ServiceConnectionInfo
						{
							DatabaseType = DatabaseType.SqlClient,
							ServerOrPath = @".",
							Service = @"SQLEXPRESS",
							DatabaseName = @"WCUSER",
							Authentication = AuthenticationType.Provider,
							Options = "",
						},
						DstMetaInfo = new ServiceConnectionInfo
						{
							DatabaseType = DatabaseType.SqlClient,
							ServerOrPath = @".",
							Service = @"SQLEXPRESS",
							DatabaseName = @"WCMETA",
							Authentication = AuthenticationType.Provider,
							Options = "",
						},
						SrcMediaRoot = @"*",
						ObjectHistory = false,
						UseTimestamps = false,
						SimulationMode = false,
						FullCopyMode = false,
						LogDuplicates = true,
						UseUpDownStream = true,
						ImportDrawings = true,
						UserOptions = "33111111111333111133320010000000",
						MetaOptions = "33333000033333300000000000000000",
					},
				},
			};
			return JobToSerial(job);
		}

		/// <summary>
		/// Like the first automatic example, but with a second distribution step after the merge
		/// and a different upload folder and trigger path.
		/// </summary>
		public static string AutoJobExample2()
		{
			ServiceHostJob job = new ServiceHostJob
			{
				PrimaryKey = Guid.NewGuid(),
				Name = "Plan B",
				Description = "Merge each project from 'D:\\FTP-User\\Uploads2' to '.\\SQLEXPRESS\\WCUSER' and distribute",
				Type = ServiceHostJobType.Auto,
				DateTime = DateTime.Now,
				Priority = 0,
				StartTime = null,
				Intervall = ServiceHostJobIntervall.Undefined,
				SenderId = SenderId(),
				SenderName = @"WORKSTATION01\Admin",
				ServerConfig = new ServerConfiguration
				{
					HostName = "ftp://203.0.113.123",
					UserName = "FTP-User",
					Password = "<password>",
					RemoteDir = "Uploads2",
				},
				TriggerPath = @"D:\FTP-User\Uploads2",
				JobParams = new List<BaseJobParams>()
				{
					new MergerJobParams() 
					{ 
						// Unlike the first automatic example, DstMetaInfo here leaves Options
						// unset.
						PrimaryKey = Guid.NewGuid(),
						Name = "Merge Process",
						Type = ServiceJobParamType.Merger,
						DllLibrary = "TORLATIX.ValvaRia.Merger.DLL",
						EntryPoint = "Start",
						StopOnError = true,
						SrcUserInfo = new ServiceConnectionInfo
						{
							DatabaseType = DatabaseType.SqlCe40,
							ServerOrPath = @"*",
							Service = @"",
							DatabaseName = @"*",
							Authentication = AuthenticationType.Provider,
							Options = "",
						},
						SrcMetaInfo = new ServiceConnectionInfo
						{
							DatabaseType = DatabaseType.SqlCe40,
							ServerOrPath = @"*",
							Service = @"",
							DatabaseName = @"*",
							Authentication = AuthenticationType.Provider,
							Options = "",
						},
						DstUserInfo = new ServiceConnectionInfo
						{
							DatabaseType = DatabaseType.SqlClient,
							ServerOrPath = @".",
							Service = @"SQLEXPRESS",
							DatabaseName = @"WCUSER",
							Authentication = AuthenticationType.Provider,
							Options = "",
						},
						DstMetaInfo = new ServiceConnectionInfo
						{
							DatabaseType = DatabaseType.SqlClient,
							ServerOrPath = @".",
							Service = @"SQLEXPRESS",
							DatabaseName = @"WCMETA",
							Authentication = AuthenticationType.Provider
						},
						SrcMediaRoot = @"*",
						ObjectHistory = false,
						UseTimestamps = false,
						SimulationMode = false,
						FullCopyMode = false,
						LogDuplicates = true,
						UseUpDownStream = true,
						ImportDrawings = true,
						UserOptions = "33111111111333111133320010000000",
						MetaOptions = "33333000033333300000000000000000",
					},
					new DistributionJobParams() 
					{ 
						PrimaryKey = Guid.NewGuid(),
						Name = "Distribution Process",
						Type = ServiceJobParamType.Distribution,
						DllLibrary = "TORLATIX.ValvaRia.MediaDistribution.DLL",
						EntryPoint = "Start",
						StopOnError = true,
					},
				},
			};
			return JobToSerial(job);
		}

		/// <summary>
		/// Builds a timed job with an hourly interval from a fixed start time. It has two FileCopy
		/// maintenance steps that copy the done and failed job folders into subfolders of the
		/// archive.
		/// </summary>
		public static string TimedJobExample1()
		{
			ServiceHostJob job = new ServiceHostJob
			{
				PrimaryKey = Guid.NewGuid(),
				Name = "MoveJobsToArchive",
				Description = "Move finished jobs to archive",
				Type = ServiceHostJobType.Timed,
				DateTime = DateTime.Now,
				Priority = 0,
				StartTime = new DateTime(2016, 02, 24, 12, 00, 00),
				Intervall = ServiceHostJobIntervall.EveryHour,
				SenderId = SenderId(),
				SenderName = "Admin",
				JobParams = new List<BaseJobParams>()
				{
					new MaintenanceJobParams() 
					{ 
						// The maintenance steps carry their source and target as an untyped object
						// array of wildcard paths. These paths are written out in full rather than
						// built from JobsDonePath or JobsArchivedPath.
						PrimaryKey = Guid.NewGuid(),
						Name = "Move done jobs to archive",
						Type = ServiceJobParamType.Maintenance,
						DllLibrary = "",
						EntryPoint = "",
						StopOnError = false,
						Maintenance = ServiceHostMaintenance.FileCopy,
						Parameters = new object[] { "C:\\Users\\Public\\Documents\\TORLATIX\\Common\\ServiceHost\\JobsDone\\*.*"
						, "C:\\Users\\Public\\Documents\\TORLATIX\\Common\\ServiceHost\\JobsArchived\\Done\\*.*"},
					},
					new MaintenanceJobParams() 
					{ 
						PrimaryKey = Guid.NewGuid(),
						Name = "Move failed jobs to archive",
						Type = ServiceJobParamType.Maintenance,
						DllLibrary = "",
						EntryPoint = "",
						StopOnError = false,
						Maintenance = ServiceHostMaintenance.FileCopy,
						Parameters = new object[] { "C:\\Users\\Public\\Documents\\TORLATIX\\Common\\ServiceHost\\JobsFailed\\*.*"
						, "C:\\Users\\Public\\Documents\\TORLATIX\\Common\\ServiceHost\\JobsArchived\\Failed\\*.*"},
					},
				},
			};
			return JobToSerial(job);
		}

		/// <summary>
		/// Builds the internal maintenance job: three FolderBrowser entries, each with one folder,
		/// and one TriggerPath entry listing both upload folders. No start time or interval is set.
		/// </summary>
		public static string Maintenance()
		{
			ServiceHostJob job = new ServiceHostJob
			{
				PrimaryKey = Guid.NewGuid(),
				Name = "Maintenance",
				Description = "Maintenance main job file",
				Type = ServiceHostJobType.Internal,
				DateTime = DateTime.Now,
				Priority = 0,
				SenderId = SenderId(),
				SenderName = "Admin",
				JobParams = new List<BaseJobParams>()
				{
					new MaintenanceJobParams() 
					{ 
						// Each maintenance entry differs only in its Maintenance kind and its
						// Parameters array; the library and entry point are empty strings.
						PrimaryKey = Guid.NewGuid(),
						Name = "Upload folder 1",
						Type = ServiceJobParamType.Maintenance,
						DllLibrary = "",
						EntryPoint = "",
						StopOnError = false,
						Maintenance = ServiceHostMaintenance.FolderBrowser,
						Parameters = new object[]{ "D:\\FTP-User\\Uploads1" },
					},
					new MaintenanceJobParams() 
					{ 
						PrimaryKey = Guid.NewGuid(),
						Name = "Upload folder 2",
						Type = ServiceJobParamType.Maintenance,
						DllLibrary = "",
						EntryPoint = "",
						StopOnError = false,
						Maintenance = ServiceHostMaintenance.FolderBrowser,
						Parameters = new object[]{ "D:\\FTP-User\\Uploads2" },
					},
					new MaintenanceJobParams() 
					{
						PrimaryKey = Guid.NewGuid(),
						Name = "ValvaRia data folder",
						Type = ServiceJobParamType.Maintenance,
						DllLibrary = "",
						EntryPoint = "",
						StopOnError = false,
						Maintenance = ServiceHostMaintenance.FolderBrowser,
						Parameters = new object[]{ "C:\\Users\\Public\\Documents\\TORLATIX\\Common" },
					},
					new MaintenanceJobParams() 
					{
						PrimaryKey = Guid.NewGuid(),
						Name = "ValvaRia trigger path",
						Type = ServiceJobParamType.Maintenance,
						DllLibrary = "",
						EntryPoint = "",
						StopOnError = false,
						Maintenance = ServiceHostMaintenance.TriggerPath,
						Parameters = new object[]{ "D:\\FTP-User\\Uploads1", "D:\\FTP-User\\Uploads2" },
					},
				},
			};
			return JobToSerial(job);
		}
		#endregion
	}
}
