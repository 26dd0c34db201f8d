using System.IO;
using Valvaria.Project.Connection;

namespace Valvaria.Project.Helpers
{
    /// <summary>
    /// Finds a project's folder and name from its database address.
    /// </summary>
    public static class PathHelpers
    {
        /// <summary>
        /// Projects created with newer versions of Valvaria have a fixed path
        /// exposed by the project info model. Sometimes databases are moved
        /// to different paths though.
        /// This method tries to find the actual path in such cases.
        /// </summary>
        /// <param name="project">A project.</param>
        /// <returns>The paths based on project contents and path information.</returns>
        public static string GetProjectPath(this IValvariaProject project)
        {
            // This path determination causes problems with new offline databases.
            // In cases where the user database is moved with the database files, its path might not correct.

            string projectInformationPath = project.GetProjectInformation().Path;

            // A stored path is used only while it still exists on disk.
            if (Directory.Exists(projectInformationPath))
            {
                return projectInformationPath;
            }

            if (project.UserDatabase.Address is LocalDatabaseAddress localDatabaseAddress)
            {
                string directory = Path.GetDirectoryName(localDatabaseAddress.DatabasePath);

                // A database kept in a folder ending in "DB" (case ignored) has its project folder
                // one level up. Example: C:\P\DB\x.db3 gives C:\P.
                if (directory.EndsWith("DB", System.StringComparison.InvariantCultureIgnoreCase))
                {
                    return Path.GetDirectoryName(directory);
                }
            }
            else if (project.UserDatabase.Address is IRemoteAddress remoteAddress && !string.IsNullOrEmpty(remoteAddress.ProjectPath))
            {
                return remoteAddress.ProjectPath;
            }

            // In memory projects have no path.
            return null;
        }

        /// <summary>
        /// Returns null when the address is neither local nor remote.
        /// </summary>
        public static string GetProjectName(this IValvariaProject project)
        {
            if (project.UserDatabase.Address is LocalDatabaseAddress localDatabaseAddress)
            {
                return Path.GetFileNameWithoutExtension(localDatabaseAddress.ShortName);
            }
            else if (project.UserDatabase.Address is IRemoteAddress remoteAddress)
            {
                return remoteAddress.DatabaseName;
            }
            return null;
        }

    }
}
