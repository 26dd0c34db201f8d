/*
 * Makes and restores a copy of one file in the same folder. CreateBackup copies the original to
 * its base name plus "_temp" and a timestamp, dropping the extension. RestoreBackup deletes the
 * original and moves the copy into its place. Until a backup is made, BackupFileName is null, so
 * BackupExists is false and TryDeleteBackup returns false.
 */
using System;
using System.IO;

namespace TORLATIX.ValvaRia.WebIntegration.Enterprise.Repository
{
	public class FileBackupHelper
	{
		public bool BackupExists => File.Exists(BackupFileName);

		public string BackupFileName { get; set; }

		public string OriginalFileName { get; private set; }

		public bool OriginalFileExists => File.Exists(OriginalFileName);

		public FileBackupHelper(string fileNameToBackup)
		{
			OriginalFileName = fileNameToBackup;
		}

        public string CreateBackup()
		{
			if (!OriginalFileExists)
			{
				throw new FileNotFoundException("Original file not exits!", OriginalFileName);
			}

			BackupFileName = Path.Combine(Path.GetDirectoryName(OriginalFileName),  
                string.Format("{0}_temp{1:ddMMyyhhmmss}", Path.GetFileNameWithoutExtension(OriginalFileName), DateTime.Now));
			File.Copy(OriginalFileName, BackupFileName);
			
			return BackupFileName;
		}

		public string RestoreBackup(bool removeBackupFileAfter = true)
		{
			if (!BackupExists)
			{
				throw new FileNotFoundException("Backup file not exits!", BackupFileName);
			}

            // delete original if exists
			DeleteIfExists(OriginalFileName);
            
			File.Move(BackupFileName, OriginalFileName);
			if (removeBackupFileAfter)
				DeleteIfExists(BackupFileName); 
			
			return OriginalFileName;
		}

        public bool TryDeleteBackup() {
            if(BackupExists) {
                File.Delete(BackupFileName);
                return true;
            }
            return false;
        }

        private void DeleteIfExists(string filename)
        {
            if (File.Exists(filename)) { File.Delete(filename); }
        }
    }
}
