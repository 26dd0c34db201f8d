/*
 * Describes one Windows service for reporting. It holds the service's names, the command line read
 * from the registry and, when that leads to an existing file, the executable and its version info.
 * All text is stored lowercased. A failure while reading the registry or files leaves the later
 * properties unset instead of throwing.
 */
using App.Resources;
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.ServiceProcess;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace LicenseClient
{
	internal class ServiceInfo
	{
		private String _displayName;
		public String DisplayName
		{
			get { return _displayName; }
			private set { _displayName = value; }
		}

		private String _name;
		public String Name
		{
			get { return _name; }
			private set { _name = value; }
		}

		private String _commandLine;
		public String CommandLine
		{
			get { return _commandLine; }
			private set { _commandLine = value; }
		}

		private FileInfo _exeFile;
		public FileInfo Executable
		{
			get { return _exeFile; }
			private set { _exeFile = value; }
		}

		private FileVersionInfo _version;
		public FileVersionInfo Version
		{
			get { return _version; }
			private set { _version = value; }
		}

		private static Regex _doubleQuates = new Regex(StringTable.LookupString723(), RegexOptions.IgnoreCase);

		public ServiceInfo(ServiceController service)
		{
			Name = service.ServiceName.ToLower();
			DisplayName = service.DisplayName.ToLower();
			CommandLine = String.Empty;

			// A missing registry key or value throws inside this block and is swallowed, leaving
			// CommandLine empty and Executable and Version null.
			try
			{
				//Get service command line
				String key = StringTable.LookupString716() + service.ServiceName;
				RegistryKey registryServices = Registry.LocalMachine.OpenSubKey(key);
				String filepath = registryServices.GetValue(StringTable.LookupString717()).ToString();
				registryServices.Close();

				// Environment variables are expanded before lowercasing, so a path built from them
				// can be checked on disk.
				CommandLine = System.Environment.ExpandEnvironmentVariables(filepath).ToLower();

				Match match = _doubleQuates.Match(CommandLine);
				if (match.Success)
				{
					string executableFromCmd = match.Groups[StringTable.LookupString718()].Value;

					// If the extracted path is not found, a suffix is appended and the check
					// repeated; when neither exists, Executable stays null.
					if (!File.Exists(executableFromCmd))
					{
						executableFromCmd += StringTable.LookupString719();
					}

					if (File.Exists(executableFromCmd))
					{
						Executable = new FileInfo(executableFromCmd);
						if (Executable != null && Executable.Exists)
						{
							Version = FileVersionInfo.GetVersionInfo(executableFromCmd);
						}
					}
				}
			}
			catch
			{
			}
		}

		public override string ToString()
		{
			StringBuilder output = new StringBuilder();
			output.AppendFormat(StringTable.LookupString720(), DisplayName, Name);
			// Without a resolved executable the raw command line is reported in its place;
			// otherwise the report shows the file path and, when known, the product version.
			if (Executable == null)
			{
				output.AppendFormat(StringTable.LookupString721(), CommandLine);
			}
			else
			{
				if (Executable != null)
				{
					output.AppendFormat(StringTable.LookupString721(), Executable.ToString());
				}
				if (Version != null)
				{
					output.AppendFormat(StringTable.LookupString722(), Version.ProductVersion);
				}
			}

			return output.ToString();
		}
	}
}
