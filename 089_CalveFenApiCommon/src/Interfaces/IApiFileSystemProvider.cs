using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CalveFen.Api.Common.Interfaces
{
    /// <summary>
    /// Provides methods for navigating and accessing data files on a file system.
    /// </summary>
    public interface IApiFileSystemProvider
    {

        /// <summary>
        /// Gets a stream for reading the contents of the specified file.
        /// </summary>
        Stream GetFileStreamReader(string absoluteFilePath);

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
        IEnumerable<(string relativePath, string absolutePath, string fileName)> GetProgramFiles(string subFolderPath, string searchPattern = "*", bool includeSubFolders = false);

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
        IEnumerable<(string relativePath, string absolutePath, string fileName)> GetProgramSubFolders(string subFolderPath, string searchPattern = "*", bool includeSubFolders = false);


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
        IEnumerable<(string relativePath, string absolutePath, string fileName)> GetAppDataFiles(string subFolderPath, string searchPattern = "*", bool includeSubFolders = false);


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
        IEnumerable<(string relativePath, string absolutePath, string fileName)> GetAppDataSubFolders(string subFolderPath, string searchPattern = "*", bool includeSubFolders = false);
    }
}
