using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CalveFen.Api.Common.Interfaces;

namespace CalveFen.Api.Common
{
    /// <summary>
    /// Provides an implementation of <see cref="IApiFileSystemProvider"/> for accessing the local file system,
    /// including methods for retrieving files and folders under specified root and application data directories.
    /// </summary>
    /// <remarks>This provider abstracts file and folder access for both program files and application data
    /// files, offering methods that support recursive search and pattern matching. All file operations are performed relative to the configured root folders,
    /// and subfolder navigation is restricted to within those boundaries to prevent unauthorized access.</remarks>
    public class WCv2ApiLocalFileSystemProvider : IApiFileSystemProvider
    {

        private readonly ILogger _logger;

        /// <summary>
        /// Provides access to file system operations within the application context.
        /// </summary>
        public WCv2ApiLocalFileSystemProvider(ILogger<WCv2ApiLocalFileSystemProvider> logger, string programRoot, string appDataRoot)
        {
            _logger = logger;
            ProgramRootFolderPath = programRoot;
            AppDataRootFolderPath = appDataRoot;
        }

        /// <summary>
        /// Gets the root directory path for files that are shipped with the software.
        /// </summary>
        public string ProgramRootFolderPath { get; }

        /// <summary>
        /// Gets the directory path where application-specific data files are stored.
        /// </summary>
        public string AppDataRootFolderPath { get; }



        /// <summary>
        /// Reports failure through the out parameter instead of throwing, so each public caller can
        /// log the exception before rethrowing it. An empty or whitespace sub path skips the
        /// containment test and means the root itself.
        /// </summary>
        private static bool CheckPrerequisites(string rootFolderPath, string subFolderPath, out Exception exception)
        {
            exception = null;
            if (string.IsNullOrWhiteSpace(rootFolderPath))
            {
                exception = new ArgumentException("Root folder path is null or empty.", nameof(rootFolderPath));
                return false;
            }
            // Only a non-blank sub path is compared against the root; a blank one has nothing to
            // escape with.
            if (!string.IsNullOrWhiteSpace(subFolderPath))
            {
                // DirectoryInfo.FullName resolves ".." and relative segments, so a sub path such
                // as "..\other" normalizes to a location beside the root and fails this
                // case-insensitive prefix test.
                var rootFullPath = new DirectoryInfo(rootFolderPath).FullName.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                if (!(new DirectoryInfo(Path.Combine(rootFolderPath, subFolderPath)).FullName.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar).StartsWith(rootFullPath, StringComparison.OrdinalIgnoreCase))
                {
                    exception = new ArgumentException("Sub folder path is outside of the root folder path.", nameof(subFolderPath));
                    return false;
                }

            }
            return true;
        }

        /// <summary>
        /// Retrieves folders starting from a specified root folder path and sub folder path.
        /// </summary>
        /// <remarks>
        /// This method is designed to be used for both program and app data folders.
        /// </remarks>
        private static IEnumerable<(string relativePath, string absolutePath, string fileName)> GetSubFolders(string rootFolderPath, string subFolderPath, bool recursive, string searchPattern = "*")
        {
            // When recursive, the search pattern is matched against folder names at every depth,
            // not only the first level.
            var searchOption = recursive ? System.IO.SearchOption.AllDirectories : System.IO.SearchOption.TopDirectoryOnly;
            var startingFolder = string.IsNullOrWhiteSpace(subFolderPath) ? new DirectoryInfo(rootFolderPath) : new DirectoryInfo(Path.Combine(rootFolderPath, subFolderPath));
            var subfolders = startingFolder.GetDirectories(searchPattern, searchOption);
            var startingPath = startingFolder.FullName.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            foreach (var file in subfolders)
            {
                // Skips the starting folder's path plus one separator character. Example: starting
                // folder C:\App\data and match C:\App\data\a\b give "a\b". Here the relative path
                // includes the matched folder itself.
                var relativePath = file.FullName == startingPath ? string.Empty : file.FullName.Substring(startingPath.Length + 1);
                yield return (relativePath, file.FullName, file.Name);
            }
        }

        /// <summary>
        /// Retrieves files starting from a specified root folder path and sub folder path.
        /// </summary>
        /// <remarks>
        /// This method is designed to be used for both program and app data folders.
        /// </remarks>
        private static IEnumerable<(string relativePath, string absolutePath, string fileName)> GetFiles(string rootFolderPath, string subFolderPath, bool recursive, string searchPattern = "*")
        {
            var searchOption = recursive ? System.IO.SearchOption.AllDirectories : System.IO.SearchOption.TopDirectoryOnly;
            var startingFolder = string.IsNullOrWhiteSpace(subFolderPath) ? new DirectoryInfo(rootFolderPath) : new DirectoryInfo(Path.Combine(rootFolderPath, subFolderPath));
            var files = startingFolder.GetFiles(searchPattern, searchOption);
            var startingPath = startingFolder.FullName.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            foreach (var file in files)
            {
                // The relative path is that of the file's containing directory, not of the file. A
                // file directly in the starting folder gets an empty string. Example:
                // C:\App\data\a\x.txt under C:\App\data gives "a".
                var relativePath = file.Directory.FullName == startingPath ? string.Empty : file.Directory.FullName.Substring(startingPath.Length + 1);
                yield return (relativePath, file.FullName, file.Name);
            }
        }

        /// <summary>
        /// Retrieves a collection of files from the program directory that match the specified path, search pattern, and
        /// optional subdirectory inclusion.
        /// </summary>
        /// <remarks>This method is useful for visualizing or importing files that are shipped with the
        /// application. The returned collection is enumerable and supports pattern matching as on a standard directory
        /// path.</remarks>
        /// <param name="subFolderPath">The relative path within the program directory to search for files.</param>
        /// <param name="searchPattern">The search string to match file names against. Supports wildcards such as  "*" to match any sequence of
        /// characters. Defaults to "*", which matches all files.</param>
        /// <param name="includeSubFolders">A value indicating whether to include files from subdirectories of the specified path.  Set to <see
        /// langword="true"/> to search subdirectories; otherwise, only files in the specified path are returned.</param>
        /// <returns>An enumerable collection of tuples, where each tuple contains the file's relative path, absolute path, and
        /// file name. The collection will be empty if no files match the specified criteria.</returns>
        public IEnumerable<(string relativePath, string absolutePath, string fileName)> GetProgramFiles(string subFolderPath, string searchPattern = "*", bool includeSubFolders = false)
        {
            // The check uses the same root that is later passed to GetFiles, so validation and
            // listing agree on the boundary.
            if (!CheckPrerequisites(ProgramRootFolderPath, subFolderPath, out var exception))
            {
                _logger.LogError(exception, "{GetProgramFiles} prerequisites check failed.", "GetProgramFiles");
                throw exception;
            }
            return GetFiles(ProgramRootFolderPath, subFolderPath, includeSubFolders, searchPattern);
        }

        /// <summary>
        /// Retrieves a collection of subfolders within a specified relative path under the program directory.
        /// </summary>
        /// <remarks>The method searches for subfolders matching the specified pattern and optionally
        /// includes nested subfolders. If no subfolders match the criteria, the returned collection will be
        /// empty.</remarks>
        /// <param name="subFolderPath">The relative path within the program directory from which to retrieve subfolders.</param>
        /// <param name="searchPattern">A search string to filter the subfolder names. Supports wildcards such as "*" for partial matches.</param>
        /// <param name="includeSubFolders">A value indicating whether to include nested subfolders in the result. Set to <see
        /// langword="true"/> to include all subfolders recursively; otherwise, only immediate subfolders are included.</param>
        /// <returns>An enumerable collection of subfolder details, where each item includes the folder's relative path,
        /// absolute path, and name. Returns an empty collection if no subfolders match the specified criteria.</returns>
        public IEnumerable<(string relativePath, string absolutePath, string fileName)> GetProgramSubFolders(string subFolderPath, string searchPattern = "*", bool includeSubFolders = false)
        {
            if (!CheckPrerequisites(ProgramRootFolderPath, subFolderPath, out var exception))
            {
                _logger.LogError(exception, "{GetProgramSubFolders} prerequisites check failed.", "GetProgramSubFolders");
                throw exception;
            }
            return GetSubFolders(ProgramRootFolderPath, subFolderPath, includeSubFolders, searchPattern);
        }

        /// <summary>
        /// Retrieves a collection of files from the application data directory that match the specified criteria.
        /// </summary>
        /// <remarks>This method is useful for visualizing or importing data files created via the
        /// application. The method searches within the application's data directory,  starting from the specified
        /// relative path. The search can be restricted to a specific file pattern and optionally  include files in
        /// subdirectories.</remarks>
        /// <param name="subFolderPath">The relative path within the application data directory to search for files.</param>
        /// <param name="searchPattern">A search pattern to filter the files. Defaults to "*" to match all files.  Supports standard wildcard patterns
        /// such as "*.txt" for text files or "data_*" for files starting with "data_".</param>
        /// <param name="includeSubFolders">A value indicating whether to include files from subdirectories of the specified relative path.  Set to <see
        /// langword="true"/> to include subdirectories; otherwise, only files in the specified path are considered.</param>
        /// <returns>An enumerable collection of tuples, where each tuple contains the file's relative path, absolute path, and
        /// file name.  The collection will be empty if no files match the specified criteria.</returns>
        public IEnumerable<(string relativePath, string absolutePath, string fileName)> GetAppDataFiles(string subFolderPath, string searchPattern = "*", bool includeSubFolders = false)
        {
            if (!CheckPrerequisites(AppDataRootFolderPath, subFolderPath, out var exception))
            {
                _logger.LogError(exception, "{GetAppDataFiles} prerequisites check failed.", "GetAppDataFiles");
                throw exception;
            }
            return GetFiles(AppDataRootFolderPath, subFolderPath, includeSubFolders, searchPattern);
        }

        /// <summary>
        /// Retrieves a collection of subfolders within a specified relative path under the application data directory.
        /// </summary>
        /// <remarks>The method searches for subfolders within the application data directory, starting
        /// from the specified <paramref name="subFolderPath"/>. The search can be restricted to direct subfolders or
        /// extended to include nested subfolders by setting <paramref name="includeSubFolders"/> to <see
        /// langword="true"/>.</remarks>
        /// <param name="subFolderPath">The relative path within the application data directory from which to retrieve subfolders.</param>
        /// <param name="searchPattern">The search pattern used to filter subfolder names.  Defaults to "*", which matches all subfolders.</param>
        /// <param name="includeSubFolders">A value indicating whether to include subfolders recursively.  <see langword="true"/> to include all nested
        /// subfolders; otherwise, <see langword="false"/>.</param>
        /// <returns>An enumerable collection of subfolder details, where each item contains the relative path, absolute path, and
        /// name of the subfolder.</returns>
        public IEnumerable<(string relativePath, string absolutePath, string fileName)> GetAppDataSubFolders(string subFolderPath, string searchPattern = "*", bool includeSubFolders = false)
        {
            if (!CheckPrerequisites(AppDataRootFolderPath, subFolderPath, out var exception))
            {
                _logger.LogError(exception, "{GetAppDataSubFolders} prerequisites check failed.", "GetAppDataSubFolders");
                throw exception;
            }
            return GetSubFolders(AppDataRootFolderPath, subFolderPath, includeSubFolders, searchPattern);
        }

        /// <summary>
        /// Opens with FileShare.Read, so other readers may open the file at the same time but
        /// writers are refused while the stream is open. The caller owns the returned stream and
        /// must dispose it.
        /// </summary>
        public Stream GetFileStreamReader(string absoluteFilePath)
        {
            return new FileStream(absoluteFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
        }

    }
}
