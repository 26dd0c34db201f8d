/*
 * Prepares a project for web upload by working on SQLite copies of its user and meta databases in
 * the temp folder. CreateTemporaryDatabaseFiles has to run first, because it sets the two private
 * temp file names that ChangeMediaPathsToRelative, GetProjectFilesToUpload and
 * DeleteTemporaryDatabaseFiles all read. ChangeMediaPathsToRelative stores in ExternalMediaFiles
 * the files that multimedia rows point to by absolute path, then rewrites those rows to fixed
 * relative folders. GetProjectFilesToUpload then keys the database copies, those external files
 * and the project's media folders by upload path. ValidateConstrainstIntegrity checks the original
 * user database and throws when the check fails.
 */
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.WebIntegration.Model;
using TORLATIX.ValvaRia.WebIntegration.WebApi;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;

namespace TORLATIX.ValvaRia.WebIntegration.WebPublish
{
    public class UploadProjectInfo
    {
        public bool ShouldUpdateWorkOrderStatus { get; set; } = true;
        public UploadProjectInfo()
        {
            // Starts empty, so GetProjectFilesToUpload can filter it even when
            // ChangeMediaPathsToRelative never filled it, for example after a cancellation.
            this.ExternalMediaFiles = new Dictionary<string, string>();
        }

        public Guid ProjectId => ProjectInfo.ProjectId;

        public string ProjectName { get; set; }

        public string ProjectPath { get; set; }

        public ProjectInfo ProjectInfo { get; set; }

        public Guid CompanyId { get; set; }

        public IDictionary<string, string> ExternalMediaFiles { get; set; }

        /// <summary>
        /// Empty until PrepareTemporaryUserDatabase sets the file name; after that it is the name
        /// joined to the temp folder, e.g. ProjectName "P1" gives "&lt;temp&gt;\P1.db3".
        /// </summary>
        public string TemporaryUserDbFullPath
        {
            get
            {
                if (!string.IsNullOrEmpty(this._TemporaryUserDbFile))
                {
                    return Path.Combine(Path.GetTempPath(), _TemporaryUserDbFile);
                }
                return string.Empty;
            }
        }
        /// <summary>
        /// Same rule for the meta copy: ProjectName "P1" gives "&lt;temp&gt;\P1_Meta.db3".
        /// </summary>
        public string TemporaryMetaDbFullPath
        {
            get
            {
                if (!string.IsNullOrEmpty(this._TemporaryMetaDbFile))
                {
                    return Path.Combine(Path.GetTempPath(), _TemporaryMetaDbFile);
                }
                return string.Empty;
            }
        }
         
        /// <summary>
        /// Bare file names, not paths. Only the two Prepare methods set them, and the later steps
        /// read them.
        /// </summary>
        string _TemporaryUserDbFile { get; set; }
        string _TemporaryMetaDbFile { get; set; }

        public long Size { get; set; }

        /// <summary>
        /// True only for UploadFiles.All; any other value limits GetProjectFilesToUpload to the two
        /// database files.
        /// </summary>
        public bool UploadAllProjectFiles
        {
            get { return UploadFiles == WebPublish.UploadFiles.All; }
        }

        public UploadFiles UploadFiles { get; set; }

        /// <summary>
        /// Returns quietly, without creating files, if cancelled, if the project has no directory
        /// record, or if its user database names no meta server or path. Cancellation is also
        /// checked between the two copies, so a cancel there leaves only the user copy behind.
        /// </summary>
        public virtual void CreateTemporaryDatabaseFiles(CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }
            ProjectDir filesProjDir = TORLATIXCommon.Application.Environment.SystemDatabase.FindProjectDirByPK(ProjectInfo.ProjectId);
            if (filesProjDir == null)
            {
                return;
            }
            ConnectionInfo userConnInfo = filesProjDir.GetConnection();
            ConnectionInfo metaConnInfo = GetMetaConnection(userConnInfo);
            if (metaConnInfo == null)
            {
                return;
            }

            // One object serves as the target for both copies: each Prepare method sets its own
            // DatabaseName on it just before use.
            ConnectionInfo connWorkFiles = new ConnectionInfo
            {
                DatabaseType = DatabaseType.SQLite,
                ServerOrPath = Path.GetTempPath(),
                Authentication = AuthenticationType.Database
            };

            // Runs pending finalizers before the files are copied, so unreferenced database
            // objects get the chance to release what they hold first.
            GC.Collect();
            GC.WaitForPendingFinalizers();

            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }
            this.PrepareTemporaryUserDatabase(connWorkFiles, userConnInfo);
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }
            this.PrepareTemporaryMetaDatabase(connWorkFiles, metaConnInfo);
        }

        public virtual void ChangeMediaPathsToRelative(CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }
            // Has to run before the rows are rewritten below. ReadExternalPathsWithMultimedia is
            // lazy, and ToDictionary forces it now, while OMM_FilePath still holds the absolute
            // paths. Two rows with the same folder and lowercased file name make ToDictionary
            // throw.
            ExternalMediaFiles = ReadExternalPathsWithMultimedia().ToDictionary(f => f.Key, f => f.Value);
            using (UserDatabase db = GetTemporaryUserDatabase())
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    return;
                }
                UpdateSectionMultimediaTable(db);
                if (cancellationToken.IsCancellationRequested)
                {
                    return;
                }
                UpdateNodeMultimediaTable(db);
                // Saves the rewritten paths into the temporary copy only; the project's own
                // database keeps its paths.
                db.Entity.SaveChanges(false);
            }
        }

        /// <summary>
        /// Deletes whichever temp copies have names set. Delete errors are swallowed, so a file
        /// that cannot be deleted stays behind without any error. The names stay set, so the
        /// FullPath properties still point at the removed files.
        /// </summary>
        public virtual void DeleteTemporaryDatabaseFiles()
        {
            if (!string.IsNullOrWhiteSpace(_TemporaryMetaDbFile))
            {
                var path = Path.Combine(Path.GetTempPath(), _TemporaryMetaDbFile);
                if(File.Exists(path))
                {
                    try
                    {
                        File.Delete(path);
                    }
                    catch(Exception)
                    {}
                }
            }
            if (!string.IsNullOrWhiteSpace(_TemporaryUserDbFile))
            {
                var path = Path.Combine(Path.GetTempPath(), _TemporaryUserDbFile);
                if(File.Exists(path))
                {
                    try
                    {
                        File.Delete(path);
                    }
                    catch(Exception)
                    {}
                }
            }
        }

        /// <summary>
        /// Yields only rows whose OMM_FilePath is rooted. The key is the target folder plus the
        /// file name, lowercased: e.g. a type starting with "PI" and file "a.JPG" gives
        /// "picture\sec\a.jpg". The value is the absolute source path. As an iterator, it opens the
        /// database only when enumerated and closes it when enumeration ends.
        /// </summary>
        private IEnumerable<KeyValuePair<string, string>> ReadExternalPathsWithMultimedia()
        {
            using (UserDatabase db = GetTemporaryUserDatabase())
            {
                foreach (SECOBSMM externalSectionFile in db.Entity.SECOBSMM.Where(f => f.OMM_Type.StartsWith("PI") || f.OMM_Type == "CLI"))
                {
                    if (Path.IsPathRooted(externalSectionFile.OMM_FilePath))
                    {
                        yield return new KeyValuePair<string, string>(Path.Combine(externalSectionFile.OMM_Type.StartsWith("PI") ? "Picture\\Sec" : "Video\\Sec", externalSectionFile.OMM_FileName).ToLowerInvariant(), Path.Combine(externalSectionFile.OMM_FilePath, externalSectionFile.OMM_FileName));
                    }
                }
                foreach (NODOBSMM externalNodeFile in db.Entity.NODOBSMM.Where(f => f.OMM_Type.StartsWith("PI") || f.OMM_Type == "CLI"))
                {
                    if (Path.IsPathRooted(externalNodeFile.OMM_FilePath))
                    {
                        yield return new KeyValuePair<string, string>(Path.Combine(externalNodeFile.OMM_Type.StartsWith("PI") ? "Picture\\Nod" : "Video\\Nod", externalNodeFile.OMM_FileName).ToLowerInvariant(), Path.Combine(externalNodeFile.OMM_FilePath, externalNodeFile.OMM_FileName));
                    }
                }
            }
        }

        /// <summary>
        /// Opens the temp user copy through GetConnectionInfo; the caller owns the returned
        /// database and must dispose it.
        /// </summary>
        private UserDatabase GetTemporaryUserDatabase()
        {
            UserDatabase db = new UserDatabase(new DataConnector(new DataConnector(GetConnectionInfo(_TemporaryUserDbFile)), "WCUSER", true), false);
            return db;
        }

        /// <summary>
        /// Copies the meta file directly when the source is SQLite or MsSQLExpress and is not the
        /// meta database of the currently open project. Otherwise, or when FastFileAction.Copy
        /// returns false, it creates a new SQLite file and fills it through CopyFrom.
        /// </summary>
        private void PrepareTemporaryMetaDatabase(ConnectionInfo connectionInfoTo, ConnectionInfo sourceConnectionInfo)
        {
            if (sourceConnectionInfo.DatabaseType == DatabaseType.FireBird)
            {
                // Uppercases Firebird database names; this changes the caller's ConnectionInfo
                // object as well.
                sourceConnectionInfo.DatabaseName = sourceConnectionInfo.DatabaseName.ToUpperInvariant();
            }
            var fileName = ".db3";

            // The name is set before any copying, so DeleteTemporaryDatabaseFiles can find the
            // file even if a later step throws.
            this._TemporaryMetaDbFile = $"{ProjectName}{"_Meta"}{fileName}";
            connectionInfoTo.DatabaseName = _TemporaryMetaDbFile;
           
            if (WCProject.CurrentProject == null || WCProject.CurrentProject.MetaDatabase.Connector.InformationEx.FullName != sourceConnectionInfo.FullName)
            {
                if(sourceConnectionInfo.DatabaseType == DatabaseType.SQLite || sourceConnectionInfo.DatabaseType ==  DatabaseType.MsSQLExpress)
                    if (FastFileAction.Copy(sourceConnectionInfo.FullName, connectionInfoTo.FullName, true))
                    {
                        return;
                    }
            }
            MetaDatabase.Create(4096, connectionInfoTo, connectionInfoTo.DataSource);
            using (MetaDatabase dbWithLicInfo = new MetaDatabase(new DataConnector(new DataConnector(connectionInfoTo), "WCMETA", true), false))
            {
                dbWithLicInfo.CopyFrom(new DataConnector(sourceConnectionInfo), TORLATIXCommon.Application.Environment.SystemDatabase);
            }
        }

        /// <summary>
        /// Same steps as the meta copy, without the Firebird uppercasing, compared against the open
        /// project's user database, and with ProjectName plus ".db3" as the file name.
        /// </summary>
        private void PrepareTemporaryUserDatabase(ConnectionInfo connectionInfoTo, ConnectionInfo sourceConnectionInfo)
        {
            var fileName = ".db3";
            
            this._TemporaryUserDbFile = $"{ProjectName}{fileName}";
            connectionInfoTo.DatabaseName = _TemporaryUserDbFile;

            if (WCProject.CurrentProject == null || WCProject.CurrentProject.UserDatabase.Connector.InformationEx.FullName != sourceConnectionInfo.FullName)
            {
                if(sourceConnectionInfo.DatabaseType == DatabaseType.SQLite || sourceConnectionInfo.DatabaseType == DatabaseType.MsSQLExpress)
                    if (FastFileAction.Copy(sourceConnectionInfo.FullName, connectionInfoTo.FullName, true))
                    {
                        return;
                    }
            }
            UserDatabase.Create(4096, connectionInfoTo, connectionInfoTo.ServerOrPath);
            using (UserDatabase dbWithLicInfo = new UserDatabase(new DataConnector(new DataConnector(connectionInfoTo), "WCUSER", true), false))
            {
                dbWithLicInfo.CopyFrom(new DataConnector(sourceConnectionInfo), TORLATIXCommon.Application.Environment.SystemDatabase);
            }
        }

        /// <summary>
        /// Rewrites every node multimedia row of these types, including rows whose path was already
        /// relative; rows of other types keep their path. The folders match the key prefixes built
        /// by ReadExternalPathsWithMultimedia, apart from case. The caller saves the changes.
        /// </summary>
        private void UpdateNodeMultimediaTable(UserDatabase db)
        {
            foreach (var row in db.Entity.NODOBSMM)
            {
                if (row.OMM_Type.StartsWith("PI"))
                {
                    row.OMM_FilePath = @"Picture\Nod";
                }
                else if (row.OMM_Type == "CLI")
                {
                    row.OMM_FilePath = @"Video\Nod";
                }
            }
        }

        /// <summary>
        /// Section counterpart of UpdateNodeMultimediaTable, with the same rules and the "Sec"
        /// folders.
        /// </summary>
        private void UpdateSectionMultimediaTable(UserDatabase db)
        {
            foreach (var row in db.Entity.SECOBSMM)
            {
                if (row.OMM_Type.StartsWith("PI"))
                {
                    row.OMM_FilePath = @"Picture\Sec";
                }
                else if (row.OMM_Type == "CLI")
                {
                    row.OMM_FilePath = @"Video\Sec";
                }
            }
        }

        /// <summary>
        /// Starts from the project's stored connection and redirects it to a file in the temp
        /// folder with no credentials. Returns null when the project has no directory record.
        /// </summary>
        private ConnectionInfo GetConnectionInfo(string databaseName)
        {
            ProjectDir filesProjDir = TORLATIXCommon.Application.Environment.SystemDatabase.FindProjectDirByPK(ProjectInfo.ProjectId);
            if (filesProjDir == null)
            {
                return null;
            }
            ConnectionInfo conn = filesProjDir.GetConnection();
            // Any stored type other than SQLite is treated as MsSQLExpress. (The stored name is read as the type: its names
            // stand for one value, so the value's ToString may give another of them.)
            conn.DatabaseType = Enum.TryParse(filesProjDir.Data.PDIR_DatabaseType, true, out DatabaseType stored) && stored == DatabaseType.SQLite ? DatabaseType.SQLite : DatabaseType.MsSQLExpress;
            conn.DataSource = Path.GetTempPath();
            conn.Authentication = AuthenticationType.None;
            conn.Password = string.Empty;
            conn.UserName = string.Empty;
            conn.DatabaseName = databaseName;
            return conn;
        }

        /// <summary>
        /// Opens the original user database and reads its current project. Returns null when that
        /// project is not valid or names no meta server or path, which makes
        /// CreateTemporaryDatabaseFiles stop.
        /// </summary>
        private ConnectionInfo GetMetaConnection(ConnectionInfo userConn)
        {
            using (UserDatabase userDb = new UserDatabase(new DataConnector(new DataConnector(userConn), "WCUSER", true), false))
            {
                Project project = userDb.CurrentProject();
                if (project.IsValid() && !string.IsNullOrEmpty(project.Data.PRJ_MetaServerOrPath))
                {
                    return project.GetMetaConnection();
                }
            }
            return null;
        }

        /// <summary>
        /// Needs both temp names set by CreateTemporaryDatabaseFiles, since FileInfo throws for an
        /// empty path. Keys are upload-relative paths passed through changeKeySeparator, e.g.
        /// "DB\P1.db3" for the user copy.
        /// </summary>
        public virtual Dictionary<string, FileInfo> GetProjectFilesToUpload(List<string> directoriesLocation,
            Func<string, string> changeKeySeparator,
            Func<string, string, string> getFileKey)
        {
            Dictionary<string, FileInfo> files = new Dictionary<string, FileInfo>();

            files.Add(changeKeySeparator(Path.Combine("DB", Path.GetFileName(this.TemporaryUserDbFullPath))), new FileInfo(this.TemporaryUserDbFullPath));
            files.Add(changeKeySeparator(Path.Combine("DB", Path.GetFileName(this.TemporaryMetaDbFullPath))), new FileInfo(this.TemporaryMetaDbFullPath));

            // Any value other than All uploads only the two database files.
            if (UploadFiles != UploadFiles.All)
            {
                return files;
            }

            // External files that no longer exist on disk are dropped without notice.
            var externalFilesToUpload = ExternalMediaFiles
                .Where(f => File.Exists(f.Value))
                .ToDictionary(externalMediaFile => changeKeySeparator(externalMediaFile.Key), externalMediaFile => new FileInfo(externalMediaFile.Value));

            files = CommonTools.Merge(files, externalFilesToUpload);

            // The user settings are loaded once per call, not once per file.
            var userSettings = new WebUserSettingApiService().Load();
            directoriesLocation.ForEach((directoryLocation) =>
            {
                // Each entry is a folder relative to ProjectPath, and missing folders are skipped.
                // A file whose key is already in the dictionary makes Add throw.
                DirectoryInfo pictureSecDirectory = new DirectoryInfo(Path.Combine(ProjectPath, directoryLocation));

                if (pictureSecDirectory.Exists)
                {
                    foreach (var item in pictureSecDirectory.GetFiles())
                    {
                        // Files under Misc\Exchange with an image or video extension are left out
                        // unless the user setting UploadExchangeMedia is on.
                        if (userSettings.UploadExchangeMedia || !IsExchangeMediaFile(item))
                            files.Add(getFileKey(ProjectPath, item.FullName), item);
                    }
                }
            });
            return files;
        }

        /// <summary>
        /// True for a file whose directory path contains Misc\Exchange and whose name ends with any
        /// extension listed in MediaHelper.
        /// </summary>
        private bool IsExchangeMediaFile(FileInfo item)
        {
            // Greater than zero, not >= 0: a match at position 0 is ignored. Extension checks
            // ignore case.
            return item.DirectoryName.IndexOf("Misc\\Exchange", StringComparison.InvariantCultureIgnoreCase) > 0
                && (MediaHelper.ImageExtensions.Any(item.Name.ToLowerInvariant().EndsWith) || MediaHelper.VideoExtensions.Any(item.Name.ToLowerInvariant().EndsWith));
        }

        /// <summary>
        /// Checks the project's original user database, not the temp copy. Throws
        /// ValidateDatabaseIntegrityExeption with the check's message when it fails, and returns
        /// quietly if cancelled or if the project has no directory record.
        /// </summary>
        public virtual void ValidateConstrainstIntegrity(CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }
            var project = TORLATIXCommon.Application.Environment.SystemDatabase.FindProjectDirByPK(this.ProjectInfo.ProjectId);
            if (project == null)
            {
                return;
            }
            using (UserDatabase userDb = new UserDatabase(new DataConnector(new DataConnector(project.GetConnection()), "WCUSER", true), false))
            {
                string message;
                if (!userDb.CheckDbIntegrity(out message, false, false))
                {
                    throw new ValidateDatabaseIntegrityExeption(message);
                }
            }
            // Reached only after a passed check, since a failure throws first.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
    }
}
