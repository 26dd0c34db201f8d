using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Ionic.Zip;

namespace TORLATIX.ValvaRia.RestoreSettings
{
	/// <summary>
	/// Backup group that is capable of backing up the selected pattern.
	/// For example "someFolder/pattern.*" will backup all files in "someFolder" directory that started with "pattern" like "pattern.xml" and "pattern.txt".
	/// </summary>
	public class WildcardBackupGroup : BackupGroup
	{
		public override IEnumerable<string> ItemsToBackup(string dataRoot)
		{
			return Items.SelectMany(item =>
			{
				var directory = Path.GetDirectoryName(item);
				var pattern = Path.GetFileName(item);
				if (directory == null)
				{
					// An item with no directory part, such as a root path, contributes nothing.
					return new List<string>();
				}
				return Directory.GetFiles(Path.Combine(dataRoot, directory), pattern).ToList();
			});
		}

		public override IEnumerable<string> ItemsToRestore(ZipFile zip)
		{
			// Each item is turned into a regex by escaping it and letting '*' match any run of
			// characters within one path segment. For example "Common\\Reports\\*.lst" matches "Common\\Reports\\a.lst".
			// The match is anchored, so it must cover the whole entry name.
			var result = new List<string>();
			foreach (var item in Items)
			{
				var zipEntries = zip.Entries.Where(entry => Regex.IsMatch(entry.FileName.Replace("/", "\\"), "^" + Regex.Escape(item).Replace("\\*", "[^\\\\]*") + "$"));
				result.AddRange(zipEntries.Select(entry => entry.FileName.Replace("/", "\\")));
			}

			return result;
		}
	}
}
