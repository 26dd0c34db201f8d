/*
 * Holds one backup's file name, key, last-modified time and size as settable properties.
 */
using System;

namespace TORLATIX.ValvaRia.WebIntegration.Model
{
	public class BackupModel
	{
		public string FileName { get; set; }
		public string Key { get; set; }
		public DateTime LastModified { get; set; }

		public long Size { get; set; }
	}
}
