/*
 * Holds the state of one queued download and derives its working paths: files land in ProjectPath
 * plus _downloading, then move to ProjectPath, or to ProjectPath plus _temp when a collision
 * suffix is set.
 */
using System;
using TORLATIX.ValvaRia.WebIntegration.Model;

namespace TORLATIX.ValvaRia.WebIntegration.WebPublish
{
    public class DownloadProjectInfo
    {
        private const string TEMPORARY_POSTFIX = "_downloading";
        private const string TEMPORARY_COLLISION_SUFFIX = "_temp";

        private string _projectPath;

        public Guid ProjectId => ProjectInfo.ProjectId;

        public string ProjectName => ProjectInfo.ProjectName;

        public string ProjectPath
        {
            get => _projectPath;
            // Trimmed on set, so null cannot be assigned.
            set => _projectPath = value.Trim();
        }
        public string ProjectPathTemporary => string.IsNullOrEmpty(ProjectPath) ? null : ProjectPath + TEMPORARY_POSTFIX;

        public string CollisionSuffix { get; set; }

        public string ProjectPathAfterDownload => ProjectPath + (CollisionSuffix == null ? string.Empty : TEMPORARY_COLLISION_SUFFIX);

        public ProjectInfo ProjectInfo { get; set; }

        public string ProjectBackupDatabasePath { get; set; }

        public bool IsReadyToDownload { get; set; }
    }
}
