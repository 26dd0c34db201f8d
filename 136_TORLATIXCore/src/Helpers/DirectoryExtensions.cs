using System.IO;
using System.Linq;

namespace TORLATIX.Core.Helpers
{
    public static class DirectoryExtensions
    {
        /// <summary>
        /// Determines whether a path has a file or not.
        /// </summary>
        /// <param name="path">Path to the directory to be inspected.</param>
        /// <param name="includeSubfolders">Indicates if the method should search in the subfolders too.</param>
        /// <param name="searchPattern">Search pattern, default is "*" = any file.</param>
        /// <returns>true, if there are files in the directory or in the subfolders, false otherwise.</returns>
        public static bool HasFiles(string path, bool includeSubfolders = true, string searchPattern = "*")
        {
            if (string.IsNullOrWhiteSpace(path) || !Directory.Exists(path))
            {
                return false;
            }

            var files = Directory.EnumerateFiles(path, searchPattern, includeSubfolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
            // if files is empty then method returns false
            return files.Any();
        }
    }
}
