using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using TORLATIX.Core.LOGIC;

namespace TORLATIX.ValvaRia.WebIntegration.Enterprise.Repository {

	public class RepositorySerializer {
		private readonly string _repositoryFolder = Path.Combine(V9DataStructure.RootFolder, "ValvaRiaVX", "Enterprise");
		private readonly ReaderWriterLockSlim _cacheFileLock;

		public RepositorySerializer() {
			_cacheFileLock = new ReaderWriterLockSlim();
		}

		public string GetRepositoryFileName(string userId) {
			return Path.Combine(_repositoryFolder, userId + ".bin");
		}

		public bool RepositoryFileExists(string userId) {
			return File.Exists(GetRepositoryFileName(userId));
		}

		public string[] GetRepositoryFileNames() {
			if(!Directory.Exists(_repositoryFolder)) return new string[0];
			return Directory.GetFiles(_repositoryFolder, "*.bin", SearchOption.TopDirectoryOnly)
				.Select(f => Path.GetFileNameWithoutExtension(f))
				.ToArray();
		}

		public void Serialize(string userId, EnterpriseUserProjectRepository repository) {
			var filename = GetRepositoryFileName(userId);
			Directory.CreateDirectory(Path.GetDirectoryName(filename));
			_cacheFileLock.EnterWriteLock();

			//WARNING: If another application is writing to the cache file (that is, VX thread trying to saving the repository 
			// after receiving some information from web) then the current application will not be able to save the data and an exception will be thrown
			var backupHelper = new FileBackupHelper(filename);
			var originalFileExisted = backupHelper.OriginalFileExists;
			try {
				//backup original file
				if(originalFileExisted)
					backupHelper.CreateBackup();

				using(Stream stream = File.Open(filename, FileMode.Create)) {
					var formatter = new BinaryFormatter();
					formatter.Serialize(stream, repository);
				}
			} catch(Exception ex) {
				if(originalFileExisted)
					backupHelper.RestoreBackup(); //if you can't save the file then it is need to restore the original
				else
					File.Delete(filename);
				throw new Exception("Error while saving data to file: " + filename + ". See inner exception", ex);
			} finally {
				backupHelper.TryDeleteBackup();
				_cacheFileLock.ExitWriteLock();
			}
		}

		public EnterpriseUserProjectRepository Deserialize(string userId) {
			var filename = GetRepositoryFileName(userId);
			if(!File.Exists(filename))
				throw new FileNotFoundException("File with repository does not exists. Path: " + filename);

			_cacheFileLock.EnterReadLock();
			try {
				using(Stream stream = File.Open(filename, FileMode.Open)) {
					var formatter = new BinaryFormatter();
					return (EnterpriseUserProjectRepository)formatter.Deserialize(stream);
				}
			} catch(Exception ex) {
				//if deserialization error, then file is broken and used may not correctly or at all use repository
				File.Delete(filename);
				throw new Exception("Error while getting data from file: " + filename + ". File was deleted.", ex);
			} finally {
				_cacheFileLock.ExitReadLock();
			}
		}
	}
}
