/*
 * Keeps a file database (SQL CE or SQLite) that sits on a shared folder usable by working on a
 * local temp copy and writing that copy back over the original. Create activates this only when a
 * marker file named NasSync sits beside the database, and points GetConnectionToUse at the copy.
 * Run starts a UI timer that checks every two minutes whether the original folder is reachable and
 * performs any write-back requested through Sync on a background task. Finish stops the timer and
 * writes back on the calling thread. The instance lock _syncLock serialises the initial copy and
 * every write-back, and a static list of configured drives lets the static methods treat those
 * drives as shared storage.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Data;

namespace TORLATIX.ValvaRia.Database
{
	public class NasSynchronizer
	{
		#region Static stuff

		/// <summary>
		/// Guards both the replacement and every enumeration of _nasSyncDrives.
		/// </summary>
		static object _lock_nasSyncDrives = new object();
		private static IEnumerable<string> _nasSyncDrives;

		public static void SetNasSyncDrives(IEnumerable<string> drives)
		{
			lock (_lock_nasSyncDrives)
			{
				_nasSyncDrives = drives;
			}
		}

		/// <summary>
		/// Reduces the path to its first non-empty segment and prefixes it with \\ unless it is a
		/// drive letter. It then looks for that segment as a whole comma-separated entry in the
		/// configured list, ignoring case. Example: @"\\server\share\db" gives "server", then
		/// @"\\server", which matches only an entry of exactly that text; "C:\Data" gives "C:". The
		/// surrounding commas stop "C:" from matching "CC:". An exception while parsing leaves the
		/// result false.
		/// </summary>
		public static bool IsNasSyncDrive(string drive)
		{
			if (drive == null) return false;
			bool isNasDrive = false;
			lock (_lock_nasSyncDrives)
			{
				if (_nasSyncDrives != null && _nasSyncDrives.Count() > 0)
				{
					try
					{
						drive = drive.TrimEnd('\\');
						var dirPartContainer = drive;
						foreach (var part in drive.Split('\\'))
						{
							if (!string.IsNullOrEmpty(part))
							{
								dirPartContainer = part;
								break;
							}
						}

						drive = dirPartContainer;
						if (drive.Substring(1, 1) != ":" && !drive.StartsWith(@"\\"))
						{
							drive = @"\\" + drive;
						}

						string formattedSourceDrive = $",{drive},".ToUpperInvariant();
						string formattedConfigDrives = $",{string.Join(",", _nasSyncDrives)},".ToUpperInvariant();
						
						isNasDrive = formattedConfigDrives.Contains(formattedSourceDrive);
					}
					catch
					{
					}
					

				}
			}
			return isNasDrive;
		}

		#endregion Static stuff

		private const string CLASS_NAME = "TORLATIX.ValvaRia.Database.NasSynchronizer";

		private object _syncLock = new object();

		/// <summary>
		/// Only a file database whose folder, database file and NasSync marker all exist becomes
		/// active; otherwise the instance stays inactive and the original connection is used. When
		/// active, the database is copied into a fixed folder under the temp path. If nasRestore is
		/// set and a copy is already there, that copy is kept instead. The marker is then
		/// overwritten with this machine's name.
		/// </summary>
		public static NasSynchronizer Create(ConnectionInfo connInfo, bool nasRestore = false)
		{
			NasSynchronizer nasSync = new NasSynchronizer();
			nasSync.OriginalConnectionInfo = connInfo;
			if (connInfo.DatabaseType == DatabaseType.MsSqlCe || connInfo.DatabaseType == DatabaseType.Sqlite)
			{
				DirectoryInfo origDir = new DirectoryInfo(connInfo.ServerOrPath);
				if (origDir.Exists)
				{
					var dbFile =
						new FileInfo(Path.Combine(origDir.FullName, connInfo.DatabaseName));
					nasSync.OriginalDbFile = dbFile;
					if (dbFile.Exists)
					{
						var nasSyncFile =
							new FileInfo(Path.Combine(origDir.FullName, "NasSync"));
						if (nasSyncFile.Exists)
						{
							var tempDir =
								new DirectoryInfo(Path.Combine(Path.GetTempPath(), "WCVX_NasSync"));
							if (!tempDir.Exists)
							{
								tempDir.Create();
							}
							nasSync.SyncDbFile = new FileInfo(Path.Combine(tempDir.FullName, dbFile.Name));
							if (!nasRestore || !nasSync.SyncDbFile.Exists)
							{
								// Gives up after 120 one-second tries by throwing TimeoutException
								// instead of returning false. The lock taken here is released in
								// the finally block.
								if (WaitForObjectToUnlockWithTimeout(nasSync._syncLock, 120))
								{
									try
									{
										if (nasSync.SyncDbFile.Exists)
										{
											nasSync.SyncDbFile.Delete();
										}
										dbFile.CopyTo(nasSync.SyncDbFile.FullName);
									}
									finally
									{
										Monitor.Exit(nasSync._syncLock);
									}
								}
							}
							nasSync.IsActive = true;
							nasSync.SyncConnectionInfo =
								new ConnectionInfo(connInfo, null) { ServerOrPath = tempDir.FullName };
							using (TextWriter tw = new StreamWriter(nasSyncFile.FullName, false))
							{
								tw.WriteLine(Environment.MachineName);
							}
						}
					}

				}
			}

			return nasSync;
		}

		/// <summary>
		/// Lets code in this assembly hold _syncLock so that no write-back runs meanwhile. Every
		/// call that sets lockTaken must be paired with Unlock on the same thread.
		/// </summary>
		internal void Lock(ref bool lockTaken)
		{
			Monitor.Enter(_syncLock, ref lockTaken);
		}

		internal void Unlock()
		{
			Monitor.Exit(_syncLock);
		}

		/// <summary>
		/// Tries the lock once per second and returns true with the lock held. After timeout failed
		/// tries it throws, so it never returns false.
		/// </summary>
		private static bool WaitForObjectToUnlockWithTimeout(object lockObj, int timeout)
		{
			int i = 0;
			while (!Monitor.TryEnter(lockObj))
			{
				Thread.Sleep(1000);
				i++;
				if (i >= timeout)
				{
					throw new TimeoutException("Waiting for lockObj to unlock timed out.");
				}
			}
			return true;
		}

		/// <summary>
		/// Returns an empty string when the project has no marker. Otherwise it returns the
		/// marker's first line, which is the machine name written by Create, or "#ACTIVE#" when
		/// that line is empty. If there is no marker but the root is a configured drive, an empty
		/// marker is created and "#ACTIVE#" is returned.
		/// </summary>
		public static string IsActiveForProject(ConnectionInfo connInfo)
		{
			string machineName = string.Empty;

			if (connInfo.DatabaseType == DatabaseType.MsSqlCe || connInfo.DatabaseType == DatabaseType.Sqlite)
			{
				DirectoryInfo origDir = new DirectoryInfo(connInfo.ServerOrPath);
				if (origDir.Exists)
				{
					var dbFile =
						new FileInfo(Path.Combine(origDir.FullName, connInfo.DatabaseName));
					if (dbFile.Exists)
					{
						bool isBackup = false;     
						var nasSyncFile =
							new FileInfo(Path.Combine(origDir.FullName, "NasSync"));
						if (nasSyncFile.Exists)
						{
							DriveInfo source = null;
							// Only drive-letter roots get a DriveInfo, so UNC paths never reach
							// the question below.
							if (nasSyncFile.Directory.Root.FullName.Substring(1, 1) == ":")
							{
								source = new DriveInfo(nasSyncFile.Directory.Root.FullName);	
							}
							if ((source != null && source.DriveType != DriveType.Network && !IsNasSyncDrive(source.Name)))
							{
								var result = VXMessageBox.Show(Translation.Msg(CLASS_NAME, "IsActiveForProject_AskRemove", "This project is marked with a file lock but its not on a network drive.\r\n\r\nAre you sure you want to keep this file lock?\r\n\r\n(To control project file locking, checkout application settings)"),
									Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
								if (result == DialogResult.No)
								{
									nasSyncFile.Delete();
									// Refresh is needed so the Exists check below sees the
									// deletion.
									nasSyncFile.Refresh();
								}
							}
						}
						if (nasSyncFile.Exists && !isBackup)
						{
							machineName = "#ACTIVE#";
							using (TextReader tr = new StreamReader(nasSyncFile.FullName))
							{
								string line = tr.ReadLine();
								if (!string.IsNullOrEmpty(line))
								{
									machineName = line;
								}
							}
						}
						else if (IsNasSyncDrive(nasSyncFile.Directory.Root.FullName))
						{
							using (TextWriter tw = new StreamWriter(nasSyncFile.FullName))
							{
								tw.Write("");
							}
							machineName = "#ACTIVE#";
						}
					}
				}
			}

			return machineName;
		}

		public NasSynchronizer() { }

		public bool IsRunning { get; set; }

		public bool IsActive { get; private set; }
		public bool SuppressDriveConnectionLostMessage { get; set; }
		public FileInfo OriginalDbFile { get; set; }
		public FileInfo SyncDbFile { get; set; }

		public ConnectionInfo OriginalConnectionInfo { get; set; }

		public ConnectionInfo SyncConnectionInfo { get; set; }

		public ConnectionInfo GetConnectionToUse()
		{
			if (IsActive)
			{
				return SyncConnectionInfo;
			}

			return OriginalConnectionInfo;
		}

		private System.Windows.Forms.Timer _runTimer;
		private bool m_requestSync = false;
		private bool m_syncInProgress = false;

		/// <summary>
		/// Further calls do nothing while IsRunning is set. The Windows Forms timer raises Tick on
		/// the UI thread every 120000 ms, which is two minutes.
		/// </summary>
		public void Run()
		{
			if (IsRunning)
				return;

			IsRunning = true;

			_runTimer = new System.Windows.Forms.Timer();
			_runTimer.Interval = 120000;
			_runTimer.Tick += RunTimer_Tick;
			_runTimer.Start();
		}


		/// <summary>
		/// The timer is stopped on entry and restarted at the end, so a slow tick or a modal
		/// warning cannot overlap the next tick. An early return leaves the timer stopped. The
		/// drive counts as reachable when the folder exists and the marker can be read.
		/// </summary>
		private void RunTimer_Tick(object sender, EventArgs e)
		{
			_runTimer.Stop();

			if (!IsActive || !IsRunning)
				return;

			var msg = Translation.Msg(CLASS_NAME, 
				"NasSync_LostConNas", 
				"The drive on '{0}' seems not to be available anymore\r\n(Trying to access the path on '{1}').\r\n\r\nPlease check the connection to it, before you continue. Otherwise you might loose data.", 
				new object[] { OriginalDbFile.Directory.Root.FullName, OriginalDbFile.Directory.FullName });
			if (!Directory.Exists(OriginalDbFile.Directory.FullName))
			{
				if(!SuppressDriveConnectionLostMessage)
				{
					VXMessageBox.Show(msg, "Nas Synchronizer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			else
			{
				try
				{
					using (TextReader tw = new StreamReader(Path.Combine(OriginalDbFile.Directory.FullName, "NasSync")))
					{
						var x = tw.ReadToEnd();
					}
				}
				catch
				{
					if(!SuppressDriveConnectionLostMessage)
					{
						VXMessageBox.Show(msg, "Nas Synchronizer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
			}
			// A write-back requested through Sync runs only when none is in progress, and the flag
			// is cleared first so one request gives one write-back.
			if (m_requestSync && !m_syncInProgress)
			{
				m_requestSync = false;
				DoSync(true);
			}
			_runTimer.Start();
		}

		/// <summary>
		/// Only records the request; the write-back runs on a later tick, up to two minutes
		/// afterwards.
		/// </summary>
		public void Sync()
		{
			if (!IsActive || !IsRunning)
				return;
			m_requestSync = true;
		}

		private void DoSync(bool background=false)
		{
			if(background)
			{
				// The continuation runs only when the task faults, and it is scheduled on the
				// caller's synchronization context so the warning appears on the UI thread.
				Task.Factory.StartNew(() =>
				{
					DoSyncBackground();
				}).ContinueWith(t =>
				{
					VXMessageBox.Show(Translation.Msg(CLASS_NAME,
						"NasSync_SyncFailed",
						"Writing the project back to '{0}' failed:\r\n{1}",
						new object[] { OriginalDbFile.Directory.FullName, t.Exception.GetBaseException().Message }),
						"Nas Synchronizer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}, CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted, TaskScheduler.FromCurrentSynchronizationContext());
			} 
			else
			{
				DoSyncBackground();
			}
		}

		/// <summary>
		/// Backs up the original to a temp_ file named with a GUID beside it and deletes the
		/// original. It then copies the local copy to a file of the same temp name and from there
		/// over the original, and removes both temp files. If a step fails after the original was
		/// deleted but before the copy-back, the backup is restored. The exception is rethrown in
		/// every case.
		/// </summary>
		private void DoSyncBackground()
		{
			lock (_syncLock)//will be locked when it has to, when its still syncing do not sync again
			{
				m_syncInProgress = true;
				string tempName = $"temp_{Guid.NewGuid()}";
				bool originalDeleted = false;
				bool copiedBack = false;
				try
				{
				File.Copy(OriginalDbFile.FullName, Path.Combine(OriginalDbFile.Directory.FullName, tempName),true);
				OriginalDbFile.Delete();
				originalDeleted = true;
				File.Copy(SyncDbFile.FullName, Path.Combine(SyncDbFile.Directory.FullName, tempName),true);
				File.Copy(Path.Combine(SyncDbFile.Directory.FullName, tempName), OriginalDbFile.FullName,true);
				copiedBack = true;
				File.Delete(Path.Combine(SyncDbFile.Directory.FullName, tempName));
				File.Delete(Path.Combine(OriginalDbFile.Directory.FullName, tempName));
				SyncDbFile.Refresh();
				OriginalDbFile.Refresh();
				}
				catch
				{
					string backupFile = Path.Combine(OriginalDbFile.Directory.FullName, tempName);
					if (originalDeleted && !copiedBack && File.Exists(backupFile))
					{
						File.Copy(backupFile, OriginalDbFile.FullName, true);
						File.Delete(backupFile);
						OriginalDbFile.Refresh();
					}
					throw;
				}
				finally
				{
					m_syncInProgress = false;
				}
			}
		}

		/// <summary>
		/// Acts only on an active, running instance. It clears IsRunning, stops the timer and
		/// writes back on the calling thread, so any exception reaches the caller.
		/// </summary>
		public void Finish()
		{
			if (!IsActive || !IsRunning)
				return;

			IsRunning = false;

			_runTimer.Stop();

			DoSync();
		}
	}
}
