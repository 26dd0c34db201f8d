/*
 * Holds everything one merge run works from: where the temporary user database lives, the settings
 * for the resulting project, the merge options, the target project, the source projects and a log
 * context. The constructor fixes these. TemporaryProjectProvider, NewProjectInstance and
 * TargetCatalogAndTemplate have setters and are filled in later. The derived flags say whether
 * existing data may be deleted and, when it may not, how much is copied. GetAllProjects always
 * yields the target first and then the sources in list order, and GetProjectTargetOrder reports
 * positions in that order.
 */
using System.Collections.Generic;
using System.Linq;
using Valvaria.Merger.Logging;
using Valvaria.Project;
using Valvaria.Project.Connection;

namespace Valvaria.Merger.Configuration
{
    public class CatalogTemplateData
    {
        public System.Guid SectionTemplateId { get; set; }
        public System.Guid SectionCatalogId { get; set; }
        public System.Guid LateralTemplateId { get; set; }
        public System.Guid LateralCatalogId { get; set; }
        public System.Guid NodeTemplateId { get; set; }
        public System.Guid NodeCatalogId { get; set; }
    }


    public class MergerConfiguration
    {
        /// <summary>
        /// Fixed list of five table names, visible only inside the merger assembly.
        /// </summary>
        internal readonly string[] ParticipantRelationTables = { "JOBPX", "NODPX", "PROJECTPX", "SECPX", "TAPX" };

        public MergerConfiguration(
            IDatabaseAddress temporaryUserDbAddress,
            NewProjectConfiguration newProject,
            MergerOptions options,
            IValvariaProject targetProject,
            IReadOnlyList<IValvariaProject> sourceProjects,
            LogContext logContext)
        {
            this.TemporaryUserDbAddress = temporaryUserDbAddress;
            this.NewProject = newProject;
            this.Options = options;
            this.SourceProjects = sourceProjects;
            this.TargetProject = targetProject;
            this.LogContext = logContext;
        }

        public IDatabaseAddress TemporaryUserDbAddress { get; }
        public IProjectProvider TemporaryProjectProvider { get; set; }
        public NewProjectConfiguration NewProject { get; }
        public MergerOptions Options { get; }
        public IReadOnlyList<IValvariaProject> SourceProjects { get; }
        public IValvariaProject TargetProject { get; }
        public IValvariaProject NewProjectInstance { get; set; }
        public LogContext LogContext { get; }
        public CatalogTemplateData TargetCatalogAndTemplate { get; set; }

        /// <summary>
        /// True when the merge writes into a new project or when Efficiency is exactly
        /// ClearExistingProject (value 0).
        /// </summary>
        internal bool IsDeleteAvailable => NewProject.Target == MergerTarget.NewProject
                                           || Options.Efficiency == MergerEfficiency.ClearExistingProject;

        internal bool CopyRelevantColumnsOnly => !IsDeleteAvailable;
        /// <summary>
        /// Efficiency is compared by equality, not as a flag. For an existing project,
        /// CopyDuplicatedDataOnly (2) makes this true, but AutomaticMerge (3) makes it false even
        /// though it contains the same bit.
        /// </summary>
        internal bool CopyDuplicatedDataOnly => CopyRelevantColumnsOnly
                                                && Options.Efficiency == MergerEfficiency
                                                    .CopyDuplicatedDataOnly;


        public IEnumerable<IValvariaProject> GetAllProjects()
        {
            yield return TargetProject;

            foreach (var project in SourceProjects)
            {
                yield return project;
            }
        }

        /// <summary>
        /// Returns a zero-based position: 0 for the target and 1 upward for the sources. The first
        /// project whose user database short name contains projectName, ignoring case, wins, and
        /// null means none matched. With a target "Main" and sources "CityA" and "CityB", "cityb"
        /// gives 2. "a" gives 0, because "Main" already contains it.
        /// </summary>
        public int? GetProjectTargetOrder(string projectName)
        {
            return GetAllProjects()
                .Select((p, i) => new { Project = p, Index = i })
                .FirstOrDefault(p => p.Project.UserDatabase.Address.ShortName.Contains(projectName,
                    System.StringComparison.InvariantCultureIgnoreCase))?.Index;
        }
    }
}
