/*
 * Works out which directories under a project root should be uploaded, as paths relative to that
 * root. Every directory is enumerated recursively. Directories under ignored paths or inside media
 * Web folders are dropped, and then any directory under an allowed prefix is added back. The
 * ignored list is shared mutable state, and before each computation its Exchange entry is switched
 * on or off from the web user settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.WebIntegration.WebApi;

namespace TORLATIX.ValvaRia.WebIntegration.WebPublish
{
    public class ProjectDirectoriesService
    {
        private const string ExchangeRelativePath = @"Misc\Exchange";
        private readonly List<string> _allowedPaths;
        /// <summary>
        /// Entries are backslash-separated relative paths that IsUnderPath compares whole segment
        /// by segment. The setter can replace the whole list.
        /// </summary>
        private List<string> _ignoredPaths;

        public ProjectDirectoriesService()
        {
            _allowedPaths = new List<string>();
            _ignoredPaths = new List<string>
            {
                @"Misc\Backup",
                ExchangeRelativePath,
                @"Misc\Transfer",
                "Trash",
                "DB"
            };
        }

        /// <summary>
        /// Relative paths are made by cutting ProjectPath.Length characters off each FullName, so
        /// FullName must begin with ProjectPath exactly. The root directory becomes "" and is kept,
        /// because no ignored entry or regex matches an empty path.
        /// </summary>
        public List<string> GetProjectUploadFilesDirectories(UploadProjectInfo project)
        {
            var directory = new DirectoryInfo(project.ProjectPath);
            var projectPathLength = project.ProjectPath.Length;
            // This loads the user settings on every call, before any filtering.
            AdjustIgnoredPaths();

            var fileDirectories = directory.GetDirectories("*", SearchOption.AllDirectories).ToList();
            fileDirectories.Add(directory);

            var onlyDirectoriesToUpload = fileDirectories.Where(x =>
                !IgnoredPaths.Any(ignoredPath => IsUnderPath(GetFileRelativePath(x, projectPathLength), ignoredPath)) &&
                !MediaHelper.InsideMediaWebDirectory(GetFileRelativePath(x, projectPathLength))).ToList();

            // Allowed paths are added back even when ignored, each folder only once.
            if (AllowedPaths.Count > 0)
            {
                // Unlike IgnoredPaths, allowed entries are plain prefixes, not segment matches, so
                // "Misc\Ex" also re-adds "Misc\Exchange". Contains compares DirectoryInfo
                // references, which works here because both lists hold the same objects.
                var d = fileDirectories.Where(x => AllowedPaths.Any(ignoredPath => GetFileRelativePath(x, project.ProjectPath.Length).StartsWith(ignoredPath, StringComparison.InvariantCultureIgnoreCase)) && !onlyDirectoriesToUpload.Contains(x)).ToList();
                onlyDirectoriesToUpload.AddRange(d);
            }

            return onlyDirectoriesToUpload.Select(x => x.FullName.Remove(0, project.ProjectPath.Length).Trim(Path.DirectorySeparatorChar)).ToList();
        }

        /// <summary>
        /// When the setting is on, the Exchange entry is removed. Otherwise it is added only if
        /// missing, so repeated calls never duplicate it. This also acts on a list supplied through
        /// the setter.
        /// </summary>
        public void AdjustIgnoredPaths()
        {
            var webUsersSettingSerivce = new WebUserSettingApiService();
            var userSettigns = webUsersSettingSerivce.Load();

            if (userSettigns.UploadExchangeFolder)
            {
                _ignoredPaths.Remove(ExchangeRelativePath);
            }
            else
            {
                if (!_ignoredPaths.Contains(ExchangeRelativePath))
                {
                    _ignoredPaths.Add(ExchangeRelativePath);
                }
            }
        }

        public List<string> AllowedPaths
        {
            get { return _allowedPaths; }
        }

        public List<string> IgnoredPaths
        {
            get { return _ignoredPaths; }
            set { _ignoredPaths = value; }
        }

        /// <summary>
        /// Example: with project "C:\P", the directory "C:\P\Misc\Backup" loses 4 characters to
        /// give "\Misc\Backup", and the trim leaves "Misc\Backup".
        /// </summary>
        public static string GetFileRelativePath(DirectoryInfo x, int projectPathLength)
        {
            return x.FullName.Remove(0, projectPathLength).Trim(Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// A path must equal the entry or continue after a separator, so "Misc\Backup\x" is under
        /// "Misc\Backup" but "Misc\BackupOld" is not.
        /// </summary>
        private static bool IsUnderPath(string relativePath, string path)
        {
            var trimmed = path.TrimEnd(Path.DirectorySeparatorChar);
            return relativePath.Equals(trimmed, StringComparison.InvariantCultureIgnoreCase) ||
                relativePath.StartsWith(trimmed + Path.DirectorySeparatorChar, StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
