using System;
using System.IO;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.Logs;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.CommonBase;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia
{
    /// <summary>
    /// Operations on a project's files and its entry in the system database: a project renamed
    /// everywhere, project files made writable before a project opens, documents attached to the
    /// open project's objects.
    /// </summary>
    public class WCProjectHelper
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.WCProjectHelper";

        public const int RENAME_OK = 0;
        public const int RENAME_NO_PROJECT = 1;
        public const int RENAME_INVALID_NAME = 2;
        public const int RENAME_NAME_IN_USE = 3;
        public const int RENAME_FOLDER_EXISTS = 4;
        public const int RENAME_FOLDER_FAILED = 5;
        public const int RENAME_DATABASE_FAILED = 6;

        private readonly SystemDatabase m_systemDatabase;

        public WCProjectHelper(SystemDatabase systemDatabase)
        {
            m_systemDatabase = systemDatabase;
        }

        /// <summary>
        /// Renames a closed project everywhere: its entry in the system database (PDIR_Key), its
        /// record in its own database (PRJ_Key) and, for a file project (SQLite, SQL CE), its folder
        /// (the one above its DB folder, PRJ_Path and PDIR_ServerOrPath follow). Returns RENAME_OK
        /// or the code GetError turns into text; a name another project has is refused.
        /// </summary>
        public int RenameProjectFull(string newName, ProjectDir projectDir)
        {
            if (projectDir?.Data == null)
                return RENAME_NO_PROJECT;
            newName = newName?.Trim();
            if (string.IsNullOrEmpty(newName) || V9FileStructure.GetValidDirectoryName(newName) != newName || newName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                return RENAME_INVALID_NAME;
            var data = projectDir.Data;
            if (m_systemDatabase.Entity.PROJDIR.Any(p => p.PDIR_PK != data.PDIR_PK && p.PDIR_Deleted == null && p.PDIR_Key == newName))
                return RENAME_NAME_IN_USE;

            string newFolder = null;
            if (string.Equals(data.PDIR_DatabaseType, "SQLITE", StringComparison.OrdinalIgnoreCase) || string.Equals(data.PDIR_DatabaseType, "SQLCE", StringComparison.OrdinalIgnoreCase))
            {
                var databaseFolder = new DirectoryInfo(data.PDIR_ServerOrPath);
                bool inDbFolder = string.Equals(databaseFolder.Name, V9FileStructure.PROJECT_SUBDIR_DB, StringComparison.OrdinalIgnoreCase);
                string oldFolder = inDbFolder ? databaseFolder.Parent.FullName : databaseFolder.FullName;
                newFolder = Path.Combine(Path.GetDirectoryName(oldFolder), newName);
                if (!string.Equals(oldFolder, newFolder, StringComparison.OrdinalIgnoreCase))
                {
                    if (System.IO.Directory.Exists(newFolder))
                        return RENAME_FOLDER_EXISTS;
                    try
                    {
                        System.IO.Directory.Move(oldFolder, newFolder);
                    }
                    catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                    {
                        return RENAME_FOLDER_FAILED;
                    }
                }
                data.PDIR_ServerOrPath = inDbFolder ? Path.Combine(newFolder, V9FileStructure.PROJECT_SUBDIR_DB) : newFolder;
            }

            try
            {
                var userDatabase = new UserDatabase(new DataConnector(new DataConnector(projectDir.GetConnection()), "WCUSER", true), false);
                userDatabase.ExecuteAction(context =>
                {
                    var project = context.PROJECT.FirstOrDefault();
                    if (project == null)
                        return;
                    project.PRJ_Key = newName;
                    if (newFolder != null)
                        project.PRJ_Path = newFolder;
                    context.SaveChanges();
                });
            }
            catch (Exception ex)
            {
                Logger.Get(CLASS_NAME, VXComponent.VXDatabase).Exception(ex, "Renaming the project in its database failed.");
                return RENAME_DATABASE_FAILED;
            }
            data.PDIR_Key = newName;
            m_systemDatabase.Commit();
            return RENAME_OK;
        }

        /// <summary>The text of a RenameProjectFull result.</summary>
        public string GetError(int code)
        {
            switch (code)
            {
                case RENAME_OK: return string.Empty;
                case RENAME_NO_PROJECT: return Translation.Msg(CLASS_NAME, "ErrNoProject", "The project is not registered.");
                case RENAME_INVALID_NAME: return Translation.Msg(CLASS_NAME, "ErrInvalidName", "The name is empty or holds characters a folder name cannot have.");
                case RENAME_NAME_IN_USE: return Translation.Msg(CLASS_NAME, "ErrNameInUse", "Another project already has this name.");
                case RENAME_FOLDER_EXISTS: return Translation.Msg(CLASS_NAME, "ErrFolderExists", "A folder of this name already exists.");
                case RENAME_FOLDER_FAILED: return Translation.Msg(CLASS_NAME, "ErrFolderFailed", "The project folder could not be renamed (in use?).");
                case RENAME_DATABASE_FAILED: return Translation.Msg(CLASS_NAME, "ErrDatabaseFailed", "The project database could not be changed.");
                default: return Translation.Msg(CLASS_NAME, "ErrUnknown", "Unknown error {0}.", code);
            }
        }

        /// <summary>
        /// Clears the read-only attribute of the file, or of every file below the folder, so that
        /// the project can be opened for writing (files copied from a CD or an archive keep it).
        /// False when an attribute could not be changed.
        /// </summary>
        public static bool ChangeFileAttributesIfPossible(string path)
        {
            try
            {
                string[] files = System.IO.Directory.Exists(path)
                    ? System.IO.Directory.GetFiles(path, "*", SearchOption.AllDirectories)
                    : File.Exists(path) ? new[] { path } : new string[0];
                foreach (string file in files)
                {
                    FileAttributes attributes = File.GetAttributes(file);
                    if ((attributes & FileAttributes.ReadOnly) != 0)
                        File.SetAttributes(file, attributes & ~FileAttributes.ReadOnly);
                }
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>
        /// Attaches the file as a document of the given type to an object (table and key) of the
        /// open project and tells the windows that show the object; nothing without an open project.
        /// </summary>
        public static void AddDocument(string filePath, string tableName, Guid ownerId, string documentType)
        {
            WCProject project = WCProject.CurrentProject;
            if (project == null)
                return;
            project.UserDatabase.ExecuteAction(context =>
            {
                VxDocumentHelpers.AddDocumentToDb(filePath, tableName, context, ownerId, null, documentType);
                context.SaveChanges();
                VxDocumentHelpers.NotifyMainObjectDocumentsChanges(tableName, context, ownerId);
            });
        }
    }
}
