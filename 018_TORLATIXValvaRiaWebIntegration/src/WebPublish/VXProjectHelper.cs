/*
 * Checks whether a registered project can be opened locally and resolves its directory on disk.
 * Paths stored with a leading ..\ are resolved against the application directory before use.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using System;
using System.IO;
using System.Linq;
using static TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.ValvaRia.WebIntegration.WebPublish
{
    public static class VXProjectHelper
    {
        public static bool IsProjectAvailable(Guid projectId)
        {
            // Looks up the project row by primary key; an unknown id yields null and so false.
            return IsProjectAvailable(Application.Environment.SystemDatabase.Entity.PROJDIR.FirstOrDefault(i => i.PDIR_PK == projectId));
        }

        public static bool IsProjectAvailable(PROJDIR project)
        {
            if (project == null)
            {
                return false;
            }

            string projectPath = project.PDIR_ServerOrPath;
            if (projectPath.StartsWith("..\\"))
            {
                projectPath = Path.GetFullPath(Path.Combine(Application.Directory, project.PDIR_ServerOrPath));
            }

            // Available only when both the directory and the database file inside it exist.
            return Directory.Exists(projectPath) && File.Exists(Path.Combine(projectPath, project.PDIR_Database));
        }

        /// <summary>
        /// Resolves the same relative form and, for paths ending in \DB, removes that trailing \DB segment
        /// to return the project root.
        /// </summary>
        public static string ProjectDirectoryPath(PROJDIR project)
        {
            var path = project.PDIR_ServerOrPath;
            if (path.StartsWith("..\\"))
            {
                path = Path.GetFullPath(Path.Combine(Application.Directory, project.PDIR_ServerOrPath));
            }
            // For example C:\Projects\Alpha\DB becomes C:\Projects\Alpha; a path without that
            // ending is returned unchanged.
            return path.EndsWith("\\DB") ? path.Substring(0, path.Length - "\\DB".Length) : path;
        }
    }
}
