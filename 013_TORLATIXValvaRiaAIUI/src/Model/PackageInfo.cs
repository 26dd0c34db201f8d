/*
 * Points at a downloaded package file. Entries opens the zip on every read and counts its entries.
 */
using System.IO.Compression;

namespace TORLATIX.ValvaRia.AI.UI.Model
{
    public class PackageInfo
    {
        public string FilePath { get; set; }

        public int Entries
        {
            get
            {
                using (ZipArchive archive = ZipFile.OpenRead(FilePath))
                {
                    return archive.Entries.Count;
                }
            }
        }
    }
}
