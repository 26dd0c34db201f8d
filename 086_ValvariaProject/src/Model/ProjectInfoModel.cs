/*
 * Immutable summary of a project: schema version, type, names, path, size, template id, and record
 * counts. The counts are held as preformatted strings, plus per-table lists for the user and meta
 * databases. Equals and GetHashCode use the same scalar fields, so equal models match as
 * dictionary keys.
 */
using System;
using System.Collections.Generic;
using Valvaria.Project.Database;

namespace Valvaria.Project.Model
{
    public class ProjectInfoModel
    {
        /// <summary>
        /// Arguments follow this signature's order, with databaseSize sixth and templateId seventh,
        /// unlike the property order.
        /// </summary>
        public ProjectInfoModel(string schemaVersion, string projectType, string shortName, string fullName, string path, string databaseSize, Guid templateId, IReadOnlyList<TableRecordCountInfo> userDatabaseRecordCounts, IReadOnlyList<TableRecordCountInfo> metaDatabaseRecordCounts, string totalRecordsCount, string sectionsCount, string lateralsCount, string nodesCount)
        {
            SchemaVersion = schemaVersion;
            ProjectType = projectType;
            ShortName = shortName;
            FullName = fullName;
            Path = path;
            TemplateId = templateId;
            UserDatabaseRecordCounts = userDatabaseRecordCounts;
            MetaDatabaseRecordCounts = metaDatabaseRecordCounts;
            TotalRecordsCount = totalRecordsCount;
            SectionsCount = sectionsCount;
            LateralsCount = lateralsCount;
            NodesCount = nodesCount;
            DatabaseSize = databaseSize;
        }

        public string SchemaVersion { get; }

        public string ProjectType { get; }

        public string ShortName { get; }

        public string FullName { get; }

        public string Path { get; }

        public IReadOnlyList<TableRecordCountInfo> UserDatabaseRecordCounts { get; }

        public IReadOnlyList<TableRecordCountInfo> MetaDatabaseRecordCounts { get; }

        public string TotalRecordsCount { get; }

        public string SectionsCount { get; }

        public string LateralsCount { get; }

        public string NodesCount { get; }

        public string DatabaseSize { get; }

        public Guid TemplateId { get; }

        /// <summary>
        /// Compares every scalar property, strings by ordinal value and TemplateId by Guid value.
        /// The two record-count lists are not compared, so models that differ only in those lists
        /// are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is ProjectInfoModel other
                && SchemaVersion == other.SchemaVersion
                && ProjectType == other.ProjectType
                && ShortName == other.ShortName
                && FullName == other.FullName
                && Path == other.Path
                && TotalRecordsCount == other.TotalRecordsCount
                && SectionsCount == other.SectionsCount
                && LateralsCount == other.LateralsCount
                && NodesCount == other.NodesCount
                && DatabaseSize == other.DatabaseSize
                && TemplateId.Equals(other.TemplateId);
        }

        public override int GetHashCode()
        {
            // Combines the same fields Equals compares, so equal models always hash alike. Each
            // step multiplies the running value by -1521134295 and adds the next field's hash. The
            // int arithmetic wraps on overflow in the default unchecked context, and
            // EqualityComparer hashes a null string to 0.
            int hashCode = 628056969;
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(SchemaVersion);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ProjectType);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ShortName);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(FullName);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Path);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(TotalRecordsCount);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(SectionsCount);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(LateralsCount);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(NodesCount);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(DatabaseSize);
            hashCode = hashCode * -1521134295 + TemplateId.GetHashCode();
            return hashCode;
        }
    }
}
