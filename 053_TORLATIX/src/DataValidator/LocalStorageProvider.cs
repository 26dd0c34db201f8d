/*
 * Answers file-existence queries by joining project folder, subfolder and file name into a local
 * path.
 */
using System.IO;

namespace DataValidator 
{
    internal class LocalStorageProvider : IStorageProvider
    {
        public bool FileExists(string projectFolder, string subFolder, string file)
        {
            return File.Exists(Path.Combine(projectFolder, subFolder, file));
        }
    }
}
