/*
 * Backs up and restores application settings in two passes, linked by a request file in the data
 * root. CreateRestoreBackupRequest lets the user pick groups in a tree dialog. It then writes to
 * that file the chosen archive path, the merge choice and every matching archive entry name.
 * RestoreBackup reads the request back, extracts the listed entries into the data root and
 * extracts participant metadata databases into the temp folder; MergeParticipants then copies or
 * synchronizes that temp file. RestoreProjectList rebuilds the system project table from the
 * archive's PROJDIR entry. RestoreBackup must run before MergeParticipants, since only it sets the
 * temp file path, and DeleteBackupRestoreRequest removes the request file.
 */
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Data;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.LOGIC;
using Ionic.Zip;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.RestoreSettings
{
    public class RestoreSettingsService
    {
        /// <summary>
        /// Context key passed to Translation.Txt together with each text key and its fallback text.
        /// </summary>
        private const String CLASS_NAME = "TORLATIX.ValvaRia.RestoreSettings.RestoreSettingsService";
		private static readonly Logger _logger = Logger.Get<RestoreSettingsService>(VXComponent.RestoreSettings);
		private readonly string _dataRoot;
		/// <summary>
		/// Path of the backup archive; set by the constructor or replaced from the first line of
		/// the request file in CheckRestoreBackupRequest.
		/// </summary>
		private string _fileName;
		/// <summary>
		/// Temp-folder path of the participants metadata database chosen by RestoreBackup; null
		/// until then, so MergeParticipants returns false if called first.
		/// </summary>
		private string _mergeParticipantsFile;
		/// <summary>
		/// True when _mergeParticipantsFile came from a GlobalMeta entry rather than a legacy
		/// WCMETA entry; with _merge false this selects a plain file copy.
		/// </summary>
		private bool _mergeParticipantsFileIsCurrentFormat;
		/// <summary>
		/// True only when the request file's second field is exactly "Merge=true"; any other text,
		/// including other casing, reads as false.
		/// </summary>
		private bool _merge;
		private List<BackupGroup> BackupGroups;
		/// <summary>
		/// Lines after the first one in the request file; RestoreBackup cuts each at its first '*'
		/// and matches archive entry names against them by substring.
		/// </summary>
		private IEnumerable<string> _filesToBackup;
		/// <summary>
		/// Exact archive entry name that holds the project list as JSON; it is never extracted to
		/// the data root and is read only by RestoreProjectList.
		/// </summary>
		public const string ProjectListEntryName = "PROJDIR";
		private const string BackupRequestFileName = "720b7016d7b44e58a7fced454149c500";
		private const string WcmetaPath = "Common\\Resources\\sqlCE\\WCMETA";
		private const string NewWcMetaPath = "Common\\Data\\GlobalMeta";
		private const string WcsysPath = "Common\\Resources\\sqlCE\\WCSYS";
		private const string ProjectListFile = "Common\\Data\\ProjectList.json";
		private const string MergeTrue = "Merge=true";
		private const string MergeFalse = "Merge=false";
		/// <summary>
		/// Writing and reading of the request both go through this path, so both passes must be
		/// built with the same data root.
		/// </summary>
		public string BackupRequestFilePath => Path.Combine(_dataRoot, BackupRequestFileName);

		public RestoreSettingsService(string dataRoot, string fileName = null)
		{
			_dataRoot = dataRoot;
			_fileName = fileName;
			InitializeBackupGroups();
		}

		#region Create Restore Backup Request
		public bool CreateRestoreBackupRequest()
		{
			var restoreDialog = new BackupRestoreDialog
			{
				Title = TORLATIXCommon.Application.Title,
				StartPosition = System.Windows.Forms.FormStartPosition.CenterParent
			};

			var lines = new List<string>();

			// The tree is filled from the top-level groups only; GetAllBackupGroups later flattens
			// descendants so that checked child names are matched too.
			restoreDialog.AddToTreeView(BackupGroups, null);

			if (restoreDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				try
				{
					// The archive is opened inside the try, so an unreadable zip shows the message
					// below and the method returns false without writing a request file.
					using (var zip = ZipFile.Read(_fileName))
					{
						// The first line has the form "<archive path>;Merge=true" or "<archive
						// path>;Merge=false", which CheckRestoreBackupRequest splits on ';'.
						lines.Add($"{_fileName};{(restoreDialog.MergeChecked ? MergeTrue : MergeFalse)}");
						// Group names are compared to the checked names by exact, case-sensitive
						// equality; each matching group supplies the archive entry names it would
						// restore, one per following line.
						var backupItems = GetAllBackupGroups()
							.Where(group => restoreDialog.CheckedItems
								.Any(check => group.Name.Equals(check)))
							.SelectMany(group => group.ItemsToRestore(zip));
						lines.AddRange(backupItems);
						// An existing request file is overwritten, and lines are joined with the
						// platform newline so File.ReadLines reads them back one entry per line.
						File.WriteAllText(BackupRequestFilePath, string.Join(Environment.NewLine, lines));
						return true;
					}
				}
				catch (ZipException)
				{
					var caption = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ErrorInOpeningBackupFileTitle", "Failed to open backup file");
					var text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ErrorInOpeningBackupFileMessage", "Backup file is corrupted.\nBackup file is a zip file with '.vxbac' extension. You can try to fix file by fixing zip archive.");
					VXMessageBox.Show(text, caption);
				}
			}

			return false;
		}

		/// <summary>
		/// Flattens the group tree level by level: the given list comes first, then the flattened
		/// descendants of each group in order. For [A with child B (child D), E] the result is [A,
		/// E, B, D]. Groups with null Descendants add nothing further.
		/// </summary>
		private List<BackupGroup> GetAllBackupGroups(List<BackupGroup> mainGroup = null)
		{
			mainGroup = mainGroup ?? BackupGroups;
			var result = mainGroup.ToList();
			foreach (var group in mainGroup.Where(grp => grp.Descendants != null))
			{
				result.AddRange(GetAllBackupGroups(group.Descendants.ToList()));
			}
			return result;
		}

		/// <summary>
		/// Names the data-root files to back up; groups whose Items is null are skipped before
		/// ItemsToBackup is called on them.
		/// </summary>
		public List<string> GetAllBackupItems()
		{
			return GetAllBackupGroups()
				.Where(grp => grp.Items != null)
				.SelectMany(grp => grp.ItemsToBackup(_dataRoot))
				.ToList();
		}
		#endregion

		#region Restore Backup

		public bool RestoreBackup()
		{
			// Without a readable request that names an existing archive, nothing is extracted and
			// the caller gets false.
			if (!CheckRestoreBackupRequest())
			{
				return false;
			}

			// Each item is cut at its first '*' so that a pattern becomes a prefix for the
			// substring test below; "ValvaRiaVX\Config\*REMARKS.txt" becomes "ValvaRiaVX\Config\".
			// An item that starts with '*' has index 0 and stays whole.
			_filesToBackup = _filesToBackup.Select(x =>
			{
				var wildCard = x.IndexOf('*');
				return wildCard > 0 ? x.Substring(0, wildCard) : x;
			}).ToList();

			var tempFolder = Path.GetTempPath();
			using (var zip = ZipFile.Read(_fileName))
			{
				string legacyMergeParticipantsFile = null;
				string currentMergeParticipantsFile = null;
				foreach (var entry in zip)
				{
					// Zip entry names use '/', while the paths and items here use '\', so names
					// are converted before each path comparison.
					var correctedFileName = entry.FileName.Replace("/", "\\");
					// Metadata database entries are handled apart from the selected items: they
					// are extracted into the temp folder whatever the request lists, and never
					// into the data root.
					if (correctedFileName.Contains(WcmetaPath) ||
						correctedFileName.Contains(NewWcMetaPath))
					{
						// Entries whose name would resolve outside the target folder, for example
						// through "..", are skipped.
						if (!IsInsideFolder(tempFolder, correctedFileName))
						{
							continue;
						}

						// Current and legacy files are tracked separately. Once a .db3 path is
						// recorded for a kind, later entries of that kind are skipped; otherwise a
						// later entry replaces the earlier one. With WCMETA.sdf then WCMETA.db3
						// the .db3 wins, and in the reverse order the .sdf is skipped.
						if (correctedFileName.Contains(NewWcMetaPath))
						{
							if (!string.IsNullOrEmpty(currentMergeParticipantsFile) &&
								Path.GetExtension(currentMergeParticipantsFile).EqualsCaseLess(".db3"))
							{
								continue;
							}

							currentMergeParticipantsFile = Path.Combine(tempFolder, correctedFileName);
						}
						else
						{
							if (!string.IsNullOrEmpty(legacyMergeParticipantsFile) &&
								Path.GetExtension(legacyMergeParticipantsFile).EqualsCaseLess(".db3"))
							{
								continue;
							}

							legacyMergeParticipantsFile = Path.Combine(tempFolder, correctedFileName);
						}
						// Extract recreates the entry's folder path below the temp folder, which
						// is why the recorded path joins the temp folder with the full entry name.
						entry.Extract(tempFolder, ExtractExistingFileAction.OverwriteSilently);
						continue;
					}

					// A regular entry is restored only if its name contains one of the requested
					// prefixes, it is not the project list entry and it resolves inside the data
					// root; existing files are overwritten.
					if (_filesToBackup.Any(file => correctedFileName.Contains(file)) && entry.FileName != ProjectListEntryName &&
						IsInsideFolder(_dataRoot, correctedFileName))
					{
						entry.Extract(_dataRoot, ExtractExistingFileAction.OverwriteSilently);
					}
				}

				// The GlobalMeta file takes priority over the legacy WCMETA file when the archive
				// holds both.
				_mergeParticipantsFile = currentMergeParticipantsFile ?? legacyMergeParticipantsFile;
				_mergeParticipantsFileIsCurrentFormat = currentMergeParticipantsFile != null;
			}

			return true;
		}

		/// <summary>
		/// Returns whether baseFolder joined with relativePath stays inside baseFolder. A trailing
		/// separator is added so that "C:\Data" does not accept "C:\DataOld\x". For base "C:\Data\"
		/// and "..\x" the full path is "C:\x", so the result is false. The prefix test ignores
		/// case, and an empty base means the current directory.
		/// </summary>
		private static bool IsInsideFolder(string baseFolder, string relativePath)
		{
			var basePath = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
			if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
			{
				basePath += Path.DirectorySeparatorChar;
			}

			var targetPath = Path.GetFullPath(Path.Combine(basePath, relativePath));
			return targetPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
		}

		#region Merge Participants

		public bool MergeParticipants()
		{
			// Returns false when RestoreBackup found no metadata entry or has not run on this
			// instance.
			if (string.IsNullOrEmpty(_mergeParticipantsFile))
			{
				return false;
			}

			var extension = Path.GetExtension(_mergeParticipantsFile);
			// Without merge, a current-format file overwrites <data root>\Common\Data\GlobalMeta
			// with the same extension, and the temp copy is removed. A legacy file, or any file
			// when merge was requested, goes through the synchronizer below instead.
			if (!_merge && _mergeParticipantsFileIsCurrentFormat)
			{
				File.Copy(_mergeParticipantsFile, Path.Combine(_dataRoot, $"{NewWcMetaPath}{extension}"), true);
				DeleteTempMergeParticipantsFile();
				return true;
			}

			// Only .db3 opens as SQLite; every other extension, such as .sdf, opens as MS Access.
			// For temp\Common\Data\GlobalMeta.db3 the data source is temp\Common\Data, while a
			// non-.db3 file is named without its extension.
			var isDb3 = extension.EqualsCaseLess(".db3");
			var connectionInfo = new ConnectionInfo()
			{
				DatabaseType = isDb3 ? DatabaseType.SQLite : DatabaseType.MSAccess,
				DataSource = Path.GetDirectoryName(_mergeParticipantsFile),
				// a SQLite database is named with its file's extension (without it SQLite makes a new, empty file)
				DatabaseName = isDb3 ? Path.GetFileName(_mergeParticipantsFile) : Path.GetFileNameWithoutExtension(_mergeParticipantsFile)
			};

			// The connectors and databases are disposed in reverse order of creation; the
			// synchronization runs only when the application's GlobalMeta database is available.
			using (var dataConnector = new DataConnector(connectionInfo))
			using (var wcmetaConnector = new DataConnector(dataConnector, "WCMETA", true))
			using (var wcmeta = new MetaDatabase(wcmetaConnector, false))
			using (var globalmeta = ValvaRiaCommon.Application.GlobalMeta())
			{
				if (globalmeta != null)
				{
					using (var synch = new MetaSynchronizer())
					{
						if ((synch.LocalMetaDatabase = wcmeta) != null)
						{
							synch.GlobalMetaDatabase = globalmeta;

							// Five entity tables are synchronized in the global-to-local
							// direction, in this order, with the extracted file as the local side.
							synch.Synchronize<PARTICIPANT>(SynchronizeDirection.GlobalToLocal);
							synch.Synchronize<EQUIPMENT>(SynchronizeDirection.GlobalToLocal);
							synch.Synchronize<OPERATOR>(SynchronizeDirection.GlobalToLocal);
							synch.Synchronize<WORKGROUP>(SynchronizeDirection.GlobalToLocal);
							synch.Synchronize<WORKPROC>(SynchronizeDirection.GlobalToLocal);
						}
					}
				}

				wcmeta?.Entity?.Dispose();
			}

			// The temp file is removed whether or not synchronization ran, and true is returned
			// even when no GlobalMeta database was available.
			DeleteTempMergeParticipantsFile();
			return true;
		}

		/// <summary>
		/// Delete failures are logged and not rethrown, so this cleanup does not change the
		/// caller's result.
		/// </summary>
		private void DeleteTempMergeParticipantsFile()
		{
			try
			{
				if (!string.IsNullOrEmpty(_mergeParticipantsFile) && File.Exists(_mergeParticipantsFile))
				{
					File.Delete(_mergeParticipantsFile);
				}
			}
			catch (Exception ex)
			{
				_logger.Exception(ex, "Failed to delete temporary participants file after restore.");
			}
		}

		#endregion


        #region Check BackupRequestFile

        /// <summary>
        /// Reads the request written by CreateRestoreBackupRequest. The first line must have at
        /// least two ';'-separated fields and name an existing archive, otherwise the result is
        /// false. Fields after the second are ignored.
        /// </summary>
        private bool CheckRestoreBackupRequest()
		{
			if (!File.Exists(BackupRequestFilePath))
			{
				return false;
			}

			var lines = File.ReadLines(BackupRequestFilePath).ToList();

			var firstLine = lines.FirstOrDefault()?.Split(';');
			if (firstLine == null || firstLine.Length < 2)
			{
				return false;
			}

			_fileName = firstLine[0];
			_merge = firstLine[1].Equals(MergeTrue);
			if (string.IsNullOrWhiteSpace(_fileName) || !File.Exists(_fileName))
			{
				return false;
			}

			// When the file holds only the first line this is empty, and RestoreBackup extracts
			// only the metadata entries.
			_filesToBackup = lines.Skip(1);
			return true;
		}
		#endregion

		#endregion

		#region Project List

		/// <summary>
		/// Replaces the system database's project list with the contents of the archive's PROJDIR
		/// entry. False means nothing was changed: the archive path is empty or missing, the
		/// configuration is null, the entry is absent, or deserialization gave null.
		/// </summary>
		public bool RestoreProjectList(ProgramConfig configuration)
		{
			if (string.IsNullOrWhiteSpace(_fileName) || !File.Exists(_fileName) || configuration == null)
			{
				return false;
			}

			using (var zip = ZipFile.Read(_fileName))
			{
				var zipEntry = zip.FirstOrDefault(f => f.FileName == ProjectListEntryName);

				// restore backup file not contains ProjectList file
				if (zipEntry == null)
				{
					return false;
				}

				var deserialized = JsonConvert.DeserializeObject<PROJDIR[]>(ReadProjectListContent(zipEntry));
				// Select is lazy, so the clones are made only when HandleProjectList enumerates
				// the sequence.
				var projectCollection = deserialized?.Select(ClonePROJDIR);

				if (projectCollection == null)
				{
					return false;
				}

				HandleProjectList(projectCollection, configuration);
			}


			return true;
		}
		private void HandleProjectList(IEnumerable<PROJDIR> projectCollection, ProgramConfig configuration)
		{
			// The system database is reached through the login connection for the configuration's
			// "LastDirectory" login string, which defaults to an empty string.
			var wcsysDatabase = new SystemDatabase(new DataConnector(new DataConnector(ValvaRia.ValvaRiaLib.GetLoginConnectionInfo(configuration.GetFirstLoginString("LastDirectory", ""), configuration)), "WCSYS", true), false);

			// cleanup project list from wcsys
			wcsysDatabase.Entity.ExecuteStoreCommand("DELETE FROM PROJDIR");

			// All rows are deleted before the inserts, so the table ends up holding exactly the
			// archive's entries with their original primary keys.
			foreach (var projdir in projectCollection)
			{
				wcsysDatabase.Entity.PROJDIR.AddObject(ClonePROJDIR(projdir));
			}

			// The inserts are saved in one SaveChanges call; the delete command above has already
			// run against the store by then.
			wcsysDatabase.Entity.SaveChanges(false);
		}

		/// <summary>
		/// Copies every field into a new PROJDIR, so the object added to the context is a fresh
		/// instance built from the deserialized values.
		/// </summary>
		private PROJDIR ClonePROJDIR(PROJDIR source)
		{
			return new PROJDIR
			{
				PDIR_PK = source.PDIR_PK,
				PDIR_Mandator_FK = source.PDIR_Mandator_FK,
				PDIR_Key = source.PDIR_Key,
				PDIR_Type = source.PDIR_Type,
				PDIR_Description = source.PDIR_Description,
				PDIR_Usage = source.PDIR_Usage,
				PDIR_Status = source.PDIR_Status,
				PDIR_GlobalVisible = source.PDIR_GlobalVisible,
				PDIR_WebVisible = source.PDIR_WebVisible,
				PDIR_ShowInSidebar = source.PDIR_ShowInSidebar,
				PDIR_Workstation_ID = source.PDIR_Workstation_ID,
				PDIR_DatabaseType = source.PDIR_DatabaseType,
				PDIR_Authentication = source.PDIR_Authentication,
				PDIR_ServerOrPath = source.PDIR_ServerOrPath,
				PDIR_Port = source.PDIR_Port,
				PDIR_Service = source.PDIR_Service,
				PDIR_Database = source.PDIR_Database,
				PDIR_DatabaseOption = source.PDIR_DatabaseOption,
				PDIR_User = source.PDIR_User,
				PDIR_Password = source.PDIR_Password,
				PDIR_Encrypted = source.PDIR_Encrypted,
				PDIR_HostDir_REF = source.PDIR_HostDir_REF,
				PDIR_AltDatabaseType = source.PDIR_AltDatabaseType,
				PDIR_AltAuthentication = source.PDIR_AltAuthentication,
				PDIR_AltServerOrPath = source.PDIR_AltServerOrPath,
				PDIR_AltPort = source.PDIR_AltPort,
				PDIR_AltService = source.PDIR_AltService,
				PDIR_AltDatabase = source.PDIR_AltDatabase,
				PDIR_AltDatabaseOption = source.PDIR_AltDatabaseOption,
				PDIR_AltUser = source.PDIR_AltUser,
				PDIR_AltPassword = source.PDIR_AltPassword,
				PDIR_AltEncrypted = source.PDIR_AltEncrypted,
				PDIR_AltHostDir_REF = source.PDIR_AltHostDir_REF,
				PDIR_GUID_REF = source.PDIR_GUID_REF,
				PDIR_Ordinal_ID = source.PDIR_Ordinal_ID,
				PDIR_CreationDate = source.PDIR_CreationDate,
				PDIR_LastDate = source.PDIR_LastDate,
				PDIR_Owner = source.PDIR_Owner,
				PDIR_LastUsed = source.PDIR_LastUsed,
				PDIR_LastUsedBy = source.PDIR_LastUsedBy,
				PDIR_LastProcess = source.PDIR_LastProcess,
				PDIR_RecKey1 = source.PDIR_RecKey1,
				PDIR_RecKey2 = source.PDIR_RecKey2,
				PDIR_RecKey3 = source.PDIR_RecKey3,
				PDIR_OrderNumber = source.PDIR_OrderNumber,
				PDIR_Memo = source.PDIR_Memo,
				PDIR_SortOrder = source.PDIR_SortOrder,
				PDIR_SysData = source.PDIR_SysData,
				PDIR_Deleted = source.PDIR_Deleted,
				PDIR_TimeStamp = source.PDIR_TimeStamp
			};
		}
		/// <summary>
		/// Extracts the entry into memory and returns its whole text; an empty entry yields an
		/// empty string.
		/// </summary>
		private string ReadProjectListContent(ZipEntry zipEntry)
		{
			using (var stream = new MemoryStream())
			{
				zipEntry.Extract(stream);

				// empty stream - cannot read
				if (stream.Length == 0)
				{
					return string.Empty;
				}

				// Extract leaves the position at the end of the stream; without rewinding,
				// ReadToEnd would return an empty string.
				stream.Position = 0;

				using (var sr = new StreamReader(stream))
				{
					return sr.ReadToEnd();
				}
			}
		}
		#endregion

		#region DeleteBackupRestoreRequest
		/// <summary>
		/// Removes the request file, so a later RestoreBackup finds no request and returns false; a
		/// missing file is not an error.
		/// </summary>
		public void DeleteBackupRestoreRequest()
		{
			if (File.Exists(BackupRequestFilePath))
			{
				File.Delete(BackupRequestFilePath);
			}
		}
		#endregion

		#region Init groups


		/// <summary>
		/// Each group pairs a fixed name, which CreateRestoreBackupRequest compares with the
		/// dialog's checked names, with a translated display text and paths relative to the data
		/// root. Project Participants lists the same metadata paths that RestoreBackup sends to the
		/// temp folder.
		/// </summary>
		private void InitializeBackupGroups()
		{
			BackupGroups = new List<BackupGroup>()
			{
				new BackupGroup("ValvaRia VX Settings", TORLATIX.Core.Translation.Txt(CLASS_NAME, "BackupGroup_ValvaRiaVXSettings", "ValvaRia VX Settings"))
				{
					Items = new List<string>()
					{
						"ValvaRiaVX\\Config\\Program.config"
					}
				},
				new BackupGroup("Project Participants", TORLATIX.Core.Translation.Txt(CLASS_NAME, "BackupGroup_ProjectParticipants", "Project Participants"))
				{
					Items = new List<string>()
					{
						WcmetaPath + ".db3",
						WcmetaPath + ".sdf",
						NewWcMetaPath + ".db3"
					},
					IsRestoreActiveByDefault = true
				},
				new BackupGroup("Valvaria System", TORLATIX.Core.Translation.Txt(CLASS_NAME, "BackupGroup_ValvariaSystem", "ValvaRia System"))
				{
					Items = new List<string>()
					{
						WcsysPath + ".db3",
						ProjectListFile
					}
				},
				new BackupGroup("View Profiles", TORLATIX.Core.Translation.Txt(CLASS_NAME, "BackupGroup_ViewProfiles", "View Profiles"))
				{
					Items = new List<string>() {"ValvaRiaVX\\Config\\Profiles"},
					IsRestoreActiveByDefault = true
				},
				new BackupGroup("Logo Files", TORLATIX.Core.Translation.Txt(CLASS_NAME, "BackupGroup_LogoFiles", "Logo Files"))
				{
					Items = new List<string>() {"Common\\Logo"}
				},
				new BackupGroup("Video and OSD Settings", TORLATIX.Core.Translation.Txt(CLASS_NAME, "BackupGroup_VideoAndOSDSettings", "Video and OSD Settings"))
				{
					Items = new List<string>() {"ValvaRiaVX\\Ini"},
					IsRestoreActiveByDefault = true
				},
				new BackupGroup("Backpages", TORLATIX.Core.Translation.Txt(CLASS_NAME, "BackupGroup_Backpages", "Printing Back Pages"))
				{
					Items = new List<string>() {"Common\\Config\\Disclaimers"}
				},
				new BackupGroup("Custom Remarks", TORLATIX.Core.Translation.Txt(CLASS_NAME, "BackupGroup_CustomRemarks", "Custom Observation Remarks"))
				{
					Items = new List<string>() {"ValvaRiaVX\\Config\\*REMARKS.txt"}
				},
				new BackupGroup("Filters config", TORLATIX.Core.Translation.Txt(CLASS_NAME, "BackupGroup_FiltersConfig", "Filters Config"))
				{
					Items = new List<string>() {"Common\\Config\\FilterConfig.conf", "Common\\Config\\FilterUserConfig.conf"}
				},
				new BackupGroup("Logic queries", TORLATIX.Core.Translation.Txt(CLASS_NAME, "BackupGroup_LogicQueries", "Rehab Logic Queries"))
				{
					Items = new List<string>() {"Common\\Config\\RehabWorkOrderQuery.xml"}
				},
				new BackupGroup("Auto-Create Connections", TORLATIX.Core.Translation.Txt(CLASS_NAME, "BackupGroup_AutoCreateConnections","Auto-Create Connections"))
				{
					Items = new List<string>() { "Plugins\\AutoCreateConnections", "Common\\Config\\AutoCreateConnections.conf"}
				},
				new BackupGroup("Media renaming patterns", TORLATIX.Core.Translation.Txt(CLASS_NAME, "BackupGroup_MediaRenamingPatterns", "Media Renaming Patterns"))
				{
					Items = new List<string>() {"ValvaRiaVX\\Config\\MediaRenaming.xml"}
				},
				new BackupGroup("Renaming config", TORLATIX.Core.Translation.Txt(CLASS_NAME, "BackupGroup_RenamingConfig", "Printing Renaming Config"))
				{
					Items = new List<string>() {"ValvaRiaVX\\Config\\MediaRenamingSettings.xml"}
				},
				new BackupGroup("OSD", TORLATIX.Core.Translation.Txt(CLASS_NAME, "BackupGroup_OSD", "OSD"))
				{
					Items = new List<string>() {"ValvaRiaVX\\Config\\OSD"},
					IsRestoreActiveByDefault = true
				},
				new BackupGroup("Reporting", TORLATIX.Core.Translation.Txt(CLASS_NAME, "BackupGroup_Reporting", "Printing Report Files"))
				{
					Items = new List<string>() {"ValvaRiaVX\\Reporting", "ValvaRiaVX\\ReportGenerator", "ValvaRiaVX\\Config\\Reporting", "Common\\Symbols", "Common\\Reports\\*.lst"}
				},
				new BackupGroup("Method Catalogs", TORLATIX.Core.Translation.Txt(CLASS_NAME, "BackupGroup_MethodCatalogs", "Rehab Method Catalogs"))
				{
					Items = new List<string>() {"Common\\Catalogs\\MethodCatalogs"}
				},
				new BackupGroup("ValvaRiaDraw Config", TORLATIX.Core.Translation.Txt(CLASS_NAME, "BackupGroup_ValvaRiaDrawConfig", "ValvaRia Draw Config"))
				{
					Items = new List<string>() {"ValvaRiaDraw\\Config"}
				},
				new BackupGroup("Ribbon Customization", TORLATIX.Core.Translation.Txt(CLASS_NAME, "BackupGroup_RibbonCustomization", "Ribbon Customization"))
				{
					Items = new List<string>() {"ValvaRiaVX\\Config\\Ribbon"}
				},
				new BackupGroup("Validation rulesets", TORLATIX.Core.Translation.Txt(CLASS_NAME, "BackupGroup_ValidationRulesets", "VX Validation Rulesets"))
				{
					Items = new List<string>() {"Common\\DataValidator"}
				},
				new BackupGroup("Macro definitions", TORLATIX.Core.Translation.Txt(CLASS_NAME, "BackupGroup_Macrodefinitions", "Macro Definitions"))
				{
					Items = new List<string>() {"ValvaRiaVX\\Config\\Macros"}
				},
				new BackupGroup("Custom Templates", TORLATIX.Core.Translation.Txt(CLASS_NAME, "BackupGroup_CustomTemplates", "Custom Templates"))
				{
					Items = new List<string>() {"Common\\Templates\\Custom"}
				},
				new BackupGroup("Shape Mappings", TORLATIX.Core.Translation.Txt(CLASS_NAME, "BackupGroup_ShapeMappings", "GIS Import Mappings"))
				{
					Items = new List<string>() {"Common\\DataExchange\\ShapeMappings"}
				},
				new BackupGroup("Map Settings", TORLATIX.Core.Translation.Txt(CLASS_NAME, "BackupGroup_MapSettings", "Map Settings"))
				{
					Items = new List<string>() {"PeldeVex\\PeldeVex.xml"}
				},
				new BackupGroup("Map Themes", TORLATIX.Core.Translation.Txt(CLASS_NAME, "BackupGroup_MapThemes", "Map Layer Themes"))
				{
					Items = new List<string>() {"PeldeVex\\Themes"}
				},
				new BackupGroup("Map Node Template Configuration", TORLATIX.Core.Translation.Txt(CLASS_NAME, "BackupGroup_MapNodeTemplateConfiguration", "Map Node Templates"))
				{
					Items = new List<string>() {"PeldeVex\\NodeTemplates"}
				},
				new BackupGroup("Map Ribbon Customization", TORLATIX.Core.Translation.Txt(CLASS_NAME, "BackupGroup_MapRibbonCustomization", "Map Ribbon Customization"))
				{
					Items = new List<string>() {"PeldeVex\\RibbonCustomizations"}
				},
				new BackupGroup("Project Standards", TORLATIX.Core.Translation.Txt(CLASS_NAME, "BackupGroup_ProjectStandards", "Project Standards"))
				{
					Items = new List<string>() {"ValvaRiaVX\\Config\\NewProjectStandards.ini", "ValvaRiaVX\\Config\\CatalogsTemplatesConfig.ini"}
				}
			};
		}
		#endregion
	}
}
