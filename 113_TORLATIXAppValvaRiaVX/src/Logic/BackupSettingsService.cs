/*
 * Builds a zip backup of settings files and of the project directory list. CreateBackup asks the
 * shared restore settings service for backup item paths and adds each one, whether a single file,
 * a directory tree or a wildcard pattern, then adds a JSON entry of project directories and saves
 * the archive to _fileName. Archive folder names are paths relative to _dataRoot.
 * CreateRestoreBackupRequest forwards to the same restore service, which is built with the same
 * root and file name.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
	using TORLATIX.Core;
	using TORLATIX.Core.UI.MessageDialogs;
	using TORLATIX.ValvaRia;
	using TORLATIX.ValvaRia.Data.EF;
	using TORLATIX.ValvaRia.Database;
	using Ionic.Zip;
    using Newtonsoft.Json;
    using System.Linq;
	using System.Text;
    using System.IO;
	using System.Windows.Forms;

	class BackupSettingsService
	{
		const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.BackupSettingsService";

		private string _dataRoot;
		private string _fileName;

		private TORLATIX.ValvaRia.RestoreSettings.RestoreSettingsService _restoreSettingsService;

		public BackupSettingsService(string dataRoot, string fileName = null)
		{
			this._dataRoot = dataRoot;
			this._fileName = fileName;

			this._restoreSettingsService = new TORLATIX.ValvaRia.RestoreSettings.RestoreSettingsService(this._dataRoot, this._fileName);
		}

		public bool CreateBackup(SystemDatabase system)
		{
			// With no target file name nothing is written and false is returned; otherwise the
			// result is true even when some files were skipped.
			if (string.IsNullOrWhiteSpace(this._fileName))
			{
				return false;
			}

			this.CreateDirectoryIfNotExist();

			// FileMode.Create replaces any existing archive at this path.
			using (var fs = new FileStream(this._fileName, FileMode.Create, FileAccess.Write, FileShare.Write))
			using (var zip = new ZipFile())
			{
				// A value of -1 turns off DotNetZip's parallel deflate, so entries are compressed
				// on one thread.
				zip.ParallelDeflateThreshold = -1;
				foreach (var item in this._restoreSettingsService.GetAllBackupItems())
				{
					this.DoBackup(item, zip);
				}

				this.DoProjectListBackup(system, zip);

				zip.Save(fs);
			}

			return true;
		}

		public bool CreateRestoreBackupRequest()
		{
			return this._restoreSettingsService.CreateRestoreBackupRequest();
		}

		private void DoBackup(string file, ZipFile zip)
		{
			// A path containing '*' is read as a directory plus a file pattern and expanded,
			// before the existence checks that a wildcard path would not pass.
			if (file.Contains('*'))
			{
				this.DoFilterFileBackup(file, zip);
				return;
			}

			// Backup items that do not exist are skipped silently.
			if (!File.Exists(file) && !Directory.Exists(file))
			{
				return;
			}

			if (this.IsDirectory(file))
			{
				this.DoDirectoryBackup(file, zip);
			}
			else
			{
				this.DoFileBackup(file, zip);
			}
		}

		private void DoFilterFileBackup(string path, ZipFile zip)
		{
			// Only a backslash counts as the separator, and a pattern with no backslash is
			// ignored; "C:\Data\*.xml" gives directory "C:\Data" and filter "*.xml".
			var lastSeparator = path.LastIndexOf('\\');
			if (lastSeparator < 0)
			{
				return;
			}

			var directory = path.Substring(0, lastSeparator);
			var filter = path.Substring(lastSeparator + 1);

			if (!Directory.Exists(directory))
			{
				return;
			}

			var files = Directory.GetFiles(directory, filter);
			foreach (var filePath in files)
			{
				this.DoFileBackup(filePath, zip);
			}
		}

		private bool IsDirectory(string file)
		{
			return File.GetAttributes(file).HasFlag(FileAttributes.Directory);
		}

		private void DoFileBackup(string file, ZipFile zip)
		{
			// The archive folder is the file's directory with the first _dataRoot.Length
			// characters cut off and separators trimmed, so root "C:\Root" and file
			// "C:\Root\Cfg\a.xml" give "Cfg".
			string directory = Path.GetDirectoryName(file).Remove(0, this._dataRoot.Length).Trim(Path.DirectorySeparatorChar);

			try
			{
				zip.AddFile(file, directory);
			}
			catch (System.Exception ex)
			{
				// A file that cannot be added raises a warning dialog, and the backup goes on with
				// the remaining items.
				VXMessageBox.Show(Translation.Msg(CLASS_NAME, "DoFileBackup_Exception", "Error occurred while adding file to the zip archive. File will be skipped.\n\nFile name: {0}\n\nError message: {1}\n\nPress OK to continue.", file, ex.Message),
					TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Adds the files in this directory first, then recurses into each subdirectory.
		/// </summary>
		private void DoDirectoryBackup(string directory, ZipFile zip)
		{
			foreach (string file in Directory.GetFiles(directory))
			{
				this.DoFileBackup(file, zip);
			}

			foreach (var subDirectory in Directory.GetDirectories(directory))
			{
				this.DoDirectoryBackup(subDirectory, zip);
			}
		}

		private void DoProjectListBackup(SystemDatabase system, ZipFile zip)
		{
			if (system == null)
			{
				//nothing to do
				return;
			}

			// Only rows whose PDIR_Deleted is null are serialized.
			var dirs = system.Entity.PROJDIR
				.Where(f => f.PDIR_Deleted == null)
				.ToList();
			var result = JsonConvert.SerializeObject(dirs);

			// The list is stored as a root-level entry named "PROJDIR" holding UTF-8 JSON text.
			zip.AddEntry("PROJDIR", result, Encoding.UTF8);
		}

		private void CreateDirectoryIfNotExist()
		{
			// Creates the archive's parent folder so the FileStream can be opened.
			string directoryName = Path.GetDirectoryName(this._fileName);

			if (directoryName != null && !Directory.Exists(directoryName))
			{
				Directory.CreateDirectory(directoryName);
			}
		}

	}
}
