/*
 * Prepares the shared application state that lives on TORLATIXCommon.Application. Init tags the
 * product name with a release label, picks the data root, loads program configuration, sets the
 * program, project and Common folders, and seeds configuration defaults. It then saves the
 * configuration and hands folder paths to DatabaseUpdater. Start must follow Init, because it
 * reads ResourcesPath, ProgramRoot and Configuration to load translations and pick the language.
 * AfterLogin passes databases to DatabaseUpdater once a login exists. CheckForDownloads may start
 * a transfer tool when a setting asks for it.
 */
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DatabaseUpdater;
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;
using TORLATIX.ValvaRia.Reporting;
using TORLATIX.ValvaRia.Database;
using TORLATIX.Core.LOGIC;
using static TORLATIX.Core.Core;

namespace TORLATIX.App.ValvaRia.SHARED
{
	static public partial class Shared
	{
		public static bool IsRestored;

		static public void Init(bool viewer = false)
		{

			// Reads the release attributes declared on this assembly itself, with inherit set to
			// false.
			var versionAttributes =
			from attribute in (IEnumerable<AssemblyReleaseVersionType>)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyReleaseVersionType), false)
			select attribute;

			string Vstring = "";
			// The first non-empty value wins. For example, Value "beta" yields " (-beta-) ", which
			// is appended to the product name below; with no such value the name gets nothing
			// added.
			foreach (AssemblyReleaseVersionType v in versionAttributes)
			{
				if (!string.IsNullOrEmpty(v.Value))
				{
					Vstring = string.Format(" (-{0}-) ", v.Value);
					break;
				}
			}


			// In Citrix mode each Windows user gets a separate data root, e.g. RootFolder +
			// "-user1". A viewer always shares the common root.
			if(TORLATIXCommon.Application.CitrixMode && !viewer)
			{
				TORLATIXCommon.Application.Environment.SetDataRoot(V9DataStructure.RootFolder + "-" + Environment.UserName);

			}
			else
			{
				TORLATIXCommon.Application.Environment.SetDataRoot(V9DataStructure.RootFolder);

			}

			TORLATIXCommon.Application.Copyright = Copyright;

            // ProgramID and the config path are set before ProgramConfig is built, because the
            // constructor is given the ID.
            TORLATIXCommon.Application.ProgramID = TORLATIXCommon.ProgramID();
			TORLATIXCommon.Application.Environment.SetConfigPath("ValvaRiaVX\\Config");
            TORLATIXCommon.Application.Configuration = new ProgramConfig(TORLATIXCommon.Application.ProgramID, "Program.config");

			// The cast throws unless the configuration object is a BaseConfig.
			BaseConfig.Instance = (BaseConfig)TORLATIXCommon.Application.Configuration;

			// The first flag asks for the full license path unless this is a viewer. The second
			// tells whether an activation code came on the command line.
			ValvaRiaCommon.Application.Environment.InitializeLicenseAsync(!viewer, !string.IsNullOrEmpty(TORLATIX.Core.Core.CommandLine.LicenseActivationCode));

			TORLATIXCommon.Application.Name = Application.ProductName + Vstring;
			TORLATIXCommon.Application.Version = Application.ProductVersion;
			TORLATIXCommon.Application.Directory = Path.GetDirectoryName(Application.ExecutablePath);
			TORLATIXCommon.Application.WorkstationName = CoreLib.ComputerName();

			TORLATIXCommon.Application.Environment.SetProgramRoot(VXRootPathsProvider.ApplicationRootPath);

            TORLATIXCommon.Application.WorkstationID = TORLATIXCommon.WorkstationID();

            TORLATIXCommon.Application.Environment.SetProjectRoot(@"C:\ValvaRia_Projects");

			if (System.Diagnostics.Debugger.IsAttached)
			{
				DirectoryInfo dir = new DirectoryInfo(Application.StartupPath);
				// When running under the debugger, climb from the startup folder until a folder
				// named TORLATIX is reached, or a folder with a sibling "Program Files\TORLATIX".
				// Resources then come from the installed tree and not from the build output.
				while (dir != null && dir.Name != "TORLATIX" && !Directory.Exists(Path.Combine(dir.FullName, @"..\Program Files\TORLATIX")))
				{
					dir = dir.Parent;
				}
				// The climb reached the drive root without a match, so the debugger run falls back
				// to the same relative folder a normal run uses.
				if (dir == null)
				{
					TORLATIXCommon.Application.Environment.SetMetaResourcesPath("MetaResources");
				}
				else
				{
					// GetFullPath collapses the "..". For example, a dir of C:\src\TORLATIX gives
					// C:\src\Program Files\TORLATIX\MetaResources.
					TORLATIXCommon.Application.Environment.SetMetaResourcesPath(Path.GetFullPath(Path.Combine(dir.FullName, @"..\Program Files\TORLATIX\MetaResources")));
				}
			}
			else
			{
				TORLATIXCommon.Application.Environment.SetMetaResourcesPath("MetaResources");
			}

			// The loggers and DatabaseUpdater read these folders back from the environment further
			// down, so these setters must run first.
			TORLATIXCommon.Application.Environment.SetModulePath("Modules");
			TORLATIXCommon.Application.Environment.SetBackupPath("Common\\Backups");
			TORLATIXCommon.Application.Environment.SetCatalogPath("Common\\Catalogs");
			TORLATIXCommon.Application.Environment.SetDataExchangePath("Common\\DataExchange");
			TORLATIXCommon.Application.Environment.SetMetaPath("Common\\Metas");
			TORLATIXCommon.Application.Environment.SetMasterPath("Common\\Master");
			TORLATIXCommon.Application.Environment.SetMemoPath("Common\\Memos");
			TORLATIXCommon.Application.Environment.SetResourcesPath("Common\\Resources");
			TORLATIXCommon.Application.Environment.SetSchemaPath("Common\\Schemas");
			TORLATIXCommon.Application.Environment.SetScriptPath("Common\\Scripts");
			TORLATIXCommon.Application.Environment.SetExportPath("Common\\Exports");
			TORLATIXCommon.Application.Environment.SetImportPath("Common\\Imports");
			TORLATIXCommon.Application.Environment.SetUpdatePath("Common\\Updates");
			TORLATIXCommon.Application.Environment.SetCommandPath("Common\\Commands");
			TORLATIXCommon.Application.Environment.SetProtocolPath("Common\\Protocols");
			TORLATIXCommon.Application.Environment.SetReportsPath("Common\\Reports");
			TORLATIXCommon.Application.Environment.SetImagesPath("Common\\Images");
			TORLATIXCommon.Application.Environment.SetLogoPath("Common\\Logo");
			TORLATIXCommon.Application.Environment.SetMappingPath("Common\\Mappings");
			TORLATIXCommon.Application.Environment.SetMediaDistributionPath("Common\\MediaDistribution");
			TORLATIXCommon.Application.Environment.SetServiceHostPath("Common\\ServiceHost");

			ErrorLogger.LoggerPath = TORLATIXCommon.Application.Environment.ProtocolPath;
			ProcessLogger.LoggerPath = TORLATIXCommon.Application.Environment.ProtocolPath;

			// Get returns an object array, and element 0 holds the value. "USA" and "ENG" are the
			// defaults.
			TORLATIXCommon.Application.CountryType = (string)((object[])TORLATIXCommon.Application.Configuration.Get("[Program]", "CountryType", "USA", true, true, false))[0];
			TORLATIXCommon.Application.LanguageType = (string)((object[])TORLATIXCommon.Application.Configuration.Get("[Program]", "LanguageType", "ENG", true, true, false))[0];

			// Each SetOnce names a section, a key, a ConfigControl mode and a default in an object
			// array. The activity values are minutes given as doubles, 0.9 and 10.
			TORLATIXCommon.Application.Configuration.SetOnce("[Program]", "ActivityWarningMinutes", ConfigControl.NoControlSave, new object[] { 0.9 });
            TORLATIXCommon.Application.Configuration.SetOnce("[Program]", "ActivityIdleMinutes", ConfigControl.NoControlSave, new object[] { 10d });

			TORLATIXCommon.Application.Configuration.SetOnce("[Login]", "DoNotSaveServerLogins", ConfigControl.DoNotSave, new object[] { false });
			TORLATIXCommon.Application.Configuration.SetOnce("[Login]", "DoNotSaveValvaRiaLogins", ConfigControl.DoNotSave, new object[] { false });
			TORLATIXCommon.Application.Configuration.SetOnce("[Login]", "ServerLoginIsValvaRiaLogin", ConfigControl.DoNotSave, new object[] { true });

			TORLATIXCommon.Application.Configuration.SetOnce("[Layout]", "Layouts", ConfigControl.DoNotSave, new object[] { "Inspection", "Office", "ValvaRia v8" });
			TORLATIXCommon.Application.Configuration.SetOnce("[Program]", "PlaySound", ConfigControl.DoNotSave, new object[] { 0 });
			TORLATIXCommon.Application.Configuration.SetOnce("[Program]", "UseMetadataWorkspace", ConfigControl.NoControlSave, new object[] { true });
			// The value is read back right after its default is seeded, so a stored value wins and
			// true is used otherwise. Scalar takes element 0.
			DataConnector.UseMetadataWorkspace = BaseConfig.Scalar<bool>((object[])TORLATIXCommon.Application.Configuration.GetProgram("UseMetadataWorkspace"), 0);
			TORLATIXCommon.Application.Configuration.SetOnce("[Folder]", "MSSQLDataFolder", ConfigControl.DoNotSave, new object[] { "" });
			TORLATIXCommon.Application.Configuration.SetOnce("[Folder]", "ORACLEDataFolder", ConfigControl.DoNotSave, new object[] { "" });
			// The data folders default to an empty string when no folder is configured.
			TORLATIXCommon.Application.Environment.SetMSSQLDataPath(BaseConfig.Scalar<string>((object[])TORLATIXCommon.Application.Configuration.Get("[Folder]", "MSSQLDataFolder", "", true, true, false), 0));
			TORLATIXCommon.Application.Environment.SetORACLEDataPath(BaseConfig.Scalar<string>((object[])TORLATIXCommon.Application.Configuration.Get("[Folder]", "ORACLEDataFolder", "", true, true, false), 0));

			// Save runs once, after every default above has been seeded and read.
			TORLATIXCommon.Application.Configuration.Save();

			// These assignments take the environment paths as they stand now, after every setter
			// above has run.
			DatabaseUpdater.MasterPath = TORLATIXCommon.Application.Environment.MasterPath;
			DatabaseUpdater.ProtocolPath = TORLATIXCommon.Application.Environment.ProtocolPath;
			DatabaseUpdater.SchemaPath = TORLATIXCommon.Application.Environment.SchemaPath;
			DatabaseUpdater.ScriptPath = TORLATIXCommon.Application.Environment.ScriptPath;
			DatabaseUpdater.ResourcesPath = TORLATIXCommon.Application.Environment.ResourcesPath;
			DatabaseUpdater.UpdatePath = TORLATIXCommon.Application.Environment.UpdatePath;

		}

		static public void Start(bool isTurkish = false)
		{
			// A Translation.lng in the resources folder is used when present. Otherwise
			// translation starts with an empty file name and the program root.
			string resPath = System.IO.Path.Combine(TORLATIXCommon.Application.Environment.ResourcesPath, "Translation.lng");
			if (File.Exists(resPath))
				Translation.Initialize(resPath);
			else
				Translation.Initialize(string.Empty, TORLATIXCommon.Application.Environment.ProgramRoot);

			// FirstOrDefault gives null when the setting holds no element.
			var o = ((object[])TORLATIXCommon.Application.Configuration.GetSetting(@"CurrentLanguage")).FirstOrDefault();
			if (o == null)
			{
				// With no stored language, the Windows language is applied unless isTurkish is
				// set. In that case the language stays as Initialize left it.
				if (!isTurkish)
					Translation.ChangeToWindowsSettings();
			}
			else
				Translation.ChangeLanguage(o.ToString());

		}

		static public void Exit()
		{
		}

		static public T GetAssemblyAttribute<T>() where T : Attribute
		{
			// Inherited attributes are searched as well. Only the first match is returned, and
			// null comes back when there is none.
			var att = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(T), true);
			if (att == null)
				return null;
			if (att.Length == 0)
				return null;
			return (T)att[0];

		}

		static public string Copyright
		{
			get
			{
				try
				{
					return GetAssemblyAttribute<AssemblyCopyrightAttribute>().Copyright;
				}
				catch
				{
					return "©2011 Example Software AG";
				}
			}
		}

		/// <summary>
		/// Must run after login, because SystemDatabase is only read here.
		/// </summary>
		static public void AfterLogin()
		{
			DatabaseUpdater.GlobalMeta = ValvaRiaCommon.Application.PresetGlobalMetaDatabase();
			DatabaseUpdater.SystemDatabase = TORLATIXCommon.Application.Environment.SystemDatabase;
		}

		static public void CheckForDownloads()
		{
			// Nothing happens unless the setting is true; it defaults to false.
			if (TORLATIXCommon.Application.Configuration.GetFirstSettingBool("GeneralSettings_AutoCheckForDownloads", false))
			{
				// production environment
				string valvaRiaTransfer = System.IO.Path.Combine(TORLATIXCommon.Application.Environment.ProgramRoot, "Assemblies\\ValvaRiaTransfer.exe");
				if (File.Exists(valvaRiaTransfer))
				{
					// The transfer tool runs minimized with "/autodownload". Disposing the
					// returned Process only frees the handle, and the null check covers the case
					// where no new process was started. The return keeps the second path from also
					// being tried.
					Process.Start(new ProcessStartInfo(valvaRiaTransfer) { WindowStyle = ProcessWindowStyle.Minimized, Arguments = "/autodownload" })?.Dispose();
					return;
				}

				// development environment
				valvaRiaTransfer = @"C:\valvaria9\TORLATIX\App\ValvaRia.Transfer\bin\Debug\ValvaRiaTransfer.exe";
				if (File.Exists(valvaRiaTransfer))
				{
					// This path starts the tool without arguments and with its default window
					// style.
					Process.Start(valvaRiaTransfer)?.Dispose();
					return;
				}
			}
		}

		private static void OnExport(object sender, string table, EntityObject obj)
		{
			// Only rows of table "SECOBSMM" are changed, getting file number 99. The cast throws
			// if obj is not a SECOBSMM.
			if (table == "SECOBSMM")
			{
				((SECOBSMM)obj).OMM_FileNo = 99;
			}
		}
	}

	/// <summary>
	/// Applies to assemblies only. The parameterless constructor gives an empty value, which Init
	/// skips when building the release label.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly)]
	public class AssemblyReleaseVersionType : Attribute
	{
		public string Value { get => _value; }

		public AssemblyReleaseVersionType() : this(string.Empty) { }


		public AssemblyReleaseVersionType(string txt) => _value = txt;
		readonly string _value;
	}
}
