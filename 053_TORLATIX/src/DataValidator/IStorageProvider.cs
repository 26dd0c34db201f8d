namespace DataValidator
{
    /// <summary>
    /// Defines an interface for a class that provides storage access for a project.
    /// </summary>
    public interface IStorageProvider
    {
        /// <summary>
        /// Determines whether a file exists in a project's storage.
        /// </summary>
        /// <param name="projectFolder">The project folder to search in.</param>
        /// <param name="subFolder">The subfolder to search in.</param>
        /// <param name="file">The file to look for.</param>
        /// <returns><c>true</c> if the named file exists, <c>false</c> otherwise.</returns>
        bool FileExists(string projectFolder, string subFolder, string file);
    }
}
