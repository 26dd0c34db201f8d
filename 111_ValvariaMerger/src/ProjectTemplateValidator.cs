/*
 * Checks that the target project and the source projects use compatible job templates and catalogs
 * before a merge. ValidateAsync reads every project's non-deleted 'TVI' jobs, grouped by their six
 * section, lateral and node template and catalog ids. It maps equivalent ids, then regroups all
 * rows across projects with summed counts. The result is an error unless the cross-standards
 * service accepts the template sets, at most one combination exists, or every combination is used
 * by more than one job.
 */
using System.Text;
using TORLATIX.ValvaRia.Template;

namespace Valvaria.Merger;

using Valvaria.Merger.ProjectCrossStandard;
using Valvaria.Merger.ProjectValidation;
using Valvaria.Merger.Shared;

public class ProjectTemplateValidator : IValidator
{
    #region Public Properties
    /// <summary>
    /// Decides whether the target and source template lists may be merged across standards; its
    /// verdict alone makes validation pass, whatever the combinations below.
    /// </summary>
    private ICrossStandardsService _crossStandardsConfiguration;

    /// <summary>
    /// Uses the cross-standards adapter supplied by CrossStandardsAdapterProvider.
    /// </summary>
    public ProjectTemplateValidator()
        : this(CrossStandardsAdapterProvider.CreateCrossStandardsAdapter())
    {
    }

    /// <summary>
    /// Maps a template or catalog id to the id it counts as; ids absent from the map stay
    /// unchanged, and a null map skips the mapping entirely.
    /// </summary>
    public Dictionary<Guid, Guid> EquivalentTemplatesAndCatalogs { get; init; } = new Dictionary<Guid, Guid>();

    public ProjectTemplateValidator(ICrossStandardsService crossStandardsConfiguration)
    {
        _crossStandardsConfiguration = crossStandardsConfiguration;
    }

    /// <summary>
    /// When true the error is marked as solvable and carries the short message; when false it
    /// carries the extended message listing every combination.
    /// </summary>
    public bool AllowResolve { get; set; }

    public List<(Guid, Guid, Guid, Guid)> CrossStandards { get; init; }
    #endregion
    public IEnumerable<ValidationTableModel> ValidationTableModel => Array.Empty<ValidationTableModel>();
    #region Public Methods

    /// <inheritdoc/>
    public async Task<ValidationResultData> ValidateAsync(ProjectWrapper targetProject, IReadOnlyList<ProjectWrapper> sourceProjects, CancellationToken token)
    {
        var result = new ValidationResultData(this);

        var targetProjectTemplates = new List<TemplateInfo>();
        var sourceProjectsTemplates = new List<TemplateInfo>();
        // The target comes first in this list; the loop compares by reference to split its rows
        // from the sources' rows.
        var projects = new List<ProjectWrapper> {targetProject}.Concat(sourceProjects).ToList();
        var projectValues = new Dictionary<int, List<TemplateInfo>>();
        foreach (var project in projects)
        {
            // Each row is one distinct combination of the six ids with the number of matching
            // jobs; deleted jobs and jobs of other types are left out.
            var query = $@"SELECT {string.Join(", ", Fields)}, Count(1) as Count FROM JOB WHERE JOB_Type = 'TVI' AND JOB_Deleted IS NULL  GROUP BY {string.Join(", ", Fields)}";
            var templates = (await project.UserDatabase.Handler.QueryAsync<TemplateInfo>(project.UserDatabase.Connection, query, token: token)).ToList();
            projectValues.Add(project.Project.GetProjectInformation().GetHashCode(), templates);
            
            if (project == targetProject)
            {
                targetProjectTemplates = templates;
            }
            else
            {
                sourceProjectsTemplates.AddRange(templates);
            }
        }
        

        // Regroups rows from all projects after mapping equivalent ids, so a combination found in
        // several projects, or two combinations that map to the same ids, becomes one row. For
        // example, rows of 4 and 1 jobs that differ only by an id mapped onto the other's id merge
        // into one row of 5. Rows are then ordered by count, largest first.
        var distinctRowJobs = projectValues
            .SelectMany(x => x.Value)
            .Select(MapEquivalentTemplatesAndCatalogs)
            .GroupBy(x => (x.JOB_DefSectionCat_REF, x.JOB_DefSectionTpl_REF, x.JOB_DefLateralCat_REF, x.JOB_DefLateralTpl_REF, x.JOB_DefNodeCat_REF, x.JOB_DefNodeTpl_REF))
            .Select(x => new TemplateInfo
            {
                JOB_DefSectionCat_REF = x.Key.JOB_DefSectionCat_REF, JOB_DefSectionTpl_REF = x.Key.JOB_DefSectionTpl_REF, JOB_DefLateralCat_REF = x.Key.JOB_DefLateralCat_REF, JOB_DefLateralTpl_REF = x.Key.JOB_DefLateralTpl_REF, JOB_DefNodeCat_REF = x.Key.JOB_DefNodeCat_REF, JOB_DefNodeTpl_REF = x.Key.JOB_DefNodeTpl_REF, Count = x.Sum(y => y.Count)
            }).OrderByDescending(x => x.Count).ToList();

        // Passes when the cross-standards check succeeds, when there is no combination or a single
        // one, or when no combination is used by just one job. Counts 5 and 3 pass; counts 5 and 1
        // fail because of the single-job combination.
        if (IsCrossStandardMergeValid(targetProjectTemplates, sourceProjectsTemplates) || distinctRowJobs.Count <= 1 || distinctRowJobs.TrueForAll(x => x.Count > 1))
        {
            return result;
        }

        result.Result = ValidationResultData.ValidationResult.Error;
        // The extended message is chosen when resolving is not allowed.
        result.Message = GetErrorMessage(distinctRowJobs, !AllowResolve);
        result.ValidationData = distinctRowJobs;
        result.ValidationEntities = new List<ValidationEntity>();
        result.CanBeSolved = AllowResolve;
        return result;
    }

    /// <summary>
    /// ValidateAsync passes the target's rows and the concatenated rows of all sources, before any
    /// id mapping.
    /// </summary>
    public bool IsCrossStandardMergeValid(List<TemplateInfo> targetTemplates, List<TemplateInfo> sourceTemplates)
    {
        return _crossStandardsConfiguration.IsCrossStandardMergeValid(targetTemplates, sourceTemplates);
    }

    /// <summary>
    /// Returns a copy with each of the six ids replaced by its mapped id and Count kept.
    /// </summary>
    private TemplateInfo MapEquivalentTemplatesAndCatalogs(TemplateInfo templateInfo)
    {
        if (EquivalentTemplatesAndCatalogs == null)
        {
            return templateInfo;
        }
        
        return new TemplateInfo
        {
            JOB_DefSectionCat_REF = EquivalentTemplatesAndCatalogs.GetValueOrDefault(templateInfo.JOB_DefSectionCat_REF, templateInfo.JOB_DefSectionCat_REF),
            JOB_DefSectionTpl_REF = EquivalentTemplatesAndCatalogs.GetValueOrDefault(templateInfo.JOB_DefSectionTpl_REF, templateInfo.JOB_DefSectionTpl_REF),
            JOB_DefLateralCat_REF = EquivalentTemplatesAndCatalogs.GetValueOrDefault(templateInfo.JOB_DefLateralCat_REF, templateInfo.JOB_DefLateralCat_REF),
            JOB_DefLateralTpl_REF = EquivalentTemplatesAndCatalogs.GetValueOrDefault(templateInfo.JOB_DefLateralTpl_REF, templateInfo.JOB_DefLateralTpl_REF),
            JOB_DefNodeCat_REF = EquivalentTemplatesAndCatalogs.GetValueOrDefault(templateInfo.JOB_DefNodeCat_REF, templateInfo.JOB_DefNodeCat_REF),
            JOB_DefNodeTpl_REF = EquivalentTemplatesAndCatalogs.GetValueOrDefault(templateInfo.JOB_DefNodeTpl_REF, templateInfo.JOB_DefNodeTpl_REF),
            Count = templateInfo.Count
        };
    }

    /// <summary>
    /// With extended false, only the translated error text is returned.
    /// </summary>
    private string GetErrorMessage(List<TemplateInfo> templates, bool extended = false)
    {
        if (!extended)
        {
            return ValvaRiaMergerTranslations.ProjectTemplateValidatorErrorMessage;
        }

        return GetExtendedErrorMessage(templates);
    }

    /// <summary>
    /// Builds the translated error text followed, for each combination in order, by a blank line
    /// and one line each for section, lateral and node, naming template and catalog.
    /// </summary>
    private string GetExtendedErrorMessage(List<TemplateInfo> templates)
    {
        var stringBuilder = new StringBuilder();
        stringBuilder.AppendLine(ValvaRiaMergerTranslations.ProjectTemplateValidatorErrorMessage);
        for (var i = 0; i < templates.Count; i++)
        {
            stringBuilder.AppendLine();
            var validationData = templates[i];
            
            var templatesAndCatalogs = GetMainObjectTemplateTypes(validationData);
            
            foreach (var (templateType, (templateId, catalogId)) in templatesAndCatalogs)
            {
                // An unknown template id is shown as the id itself; the catalog name is looked up
                // among that template's assigned catalogs, else the catalog id is shown.
                var template = TemplateCatalogProvider.Instance.GetWCTemplate(templateId);
                var templateName = template?.Name ?? templateId.ToString();
                var catalogName = template?.AssignedCatalogs.FirstOrDefault(x => x.Id == catalogId)?.Name ?? catalogId.ToString();
                stringBuilder.AppendLine($"{GetTemplateCaption(templateType)}: {templateName} - {GetCatalogCaption(templateType)}: {catalogName}");
            }
        }

        return stringBuilder.ToString();
    }

    /// <summary>
    /// Pairs each object type with its template id and catalog id, in that order within the tuple.
    /// </summary>
    private Dictionary<MainObjectType, (Guid, Guid)> GetMainObjectTemplateTypes(TemplateInfo templateInfo)
    {
        return new Dictionary<MainObjectType, (Guid, Guid)>
        {
            {MainObjectType.Section, (templateInfo.JOB_DefSectionTpl_REF, templateInfo.JOB_DefSectionCat_REF)},
            {MainObjectType.Lateral, (templateInfo.JOB_DefLateralTpl_REF, templateInfo.JOB_DefLateralCat_REF)},
            {MainObjectType.Node, (templateInfo.JOB_DefNodeTpl_REF, templateInfo.JOB_DefNodeCat_REF)}
        };
    }

    private string GetTemplateCaption(MainObjectType objectType)
    {
        switch (objectType)
        {
            case MainObjectType.Section:
                return ValvaRiaMergerTranslations.SectionTemplate;
            case MainObjectType.Lateral:
                return ValvaRiaMergerTranslations.LateralTemplate;
            case MainObjectType.Node:
                return ValvaRiaMergerTranslations.NodeTemplate;
        }

        // Values outside the three enum members get an empty caption.
        return string.Empty;
    }

    private string GetCatalogCaption(MainObjectType objectType)
    {
        switch (objectType)
        {
            case MainObjectType.Section:
                return ValvaRiaMergerTranslations.SectionCatalog;
            case MainObjectType.Lateral:
                return ValvaRiaMergerTranslations.LateralCatalog;
            case MainObjectType.Node:
                return ValvaRiaMergerTranslations.NodeCatalog;
        }

        return string.Empty;
    }
    #endregion

    #region Private members
    /// <summary>
    /// Column names used both to select and to group the JOB rows; they match TemplateInfo's
    /// property names.
    /// </summary>
    private static readonly string[] Fields = new[] { "JOB_DefSectionCat_REF", "JOB_DefSectionTpl_REF", "JOB_DefNodeCat_REF", "JOB_DefNodeTpl_REF", "JOB_DefLateralCat_REF", "JOB_DefLateralTpl_REF" };

    /// <summary>
    /// One row of the template query: six ids plus the number of jobs sharing them.
    /// </summary>
    public class TemplateInfo
    {
        public Guid JOB_DefSectionTpl_REF { get; set; }
        public Guid JOB_DefSectionCat_REF { get; set; }

        public Guid JOB_DefLateralTpl_REF { get; set; }
        public Guid JOB_DefLateralCat_REF { get; set; }

        public Guid JOB_DefNodeTpl_REF { get; set; }
        public Guid JOB_DefNodeCat_REF { get; set; }

        public int Count { get; set; }

        // Define equals and hash to compare the two classes used in mapping.
        public override bool Equals(object? obj)
        {
            // Equality covers the six ids only; Count is ignored, so rows with the same
            // combination but different counts are equal.
            if (obj is not TemplateInfo objCasted)
            {
                return false;
            }

            return JOB_DefSectionTpl_REF == objCasted.JOB_DefSectionTpl_REF && JOB_DefSectionCat_REF == objCasted.JOB_DefSectionCat_REF && JOB_DefLateralTpl_REF == objCasted.JOB_DefLateralTpl_REF && JOB_DefLateralCat_REF == objCasted.JOB_DefLateralCat_REF && JOB_DefNodeTpl_REF == objCasted.JOB_DefNodeTpl_REF && JOB_DefNodeCat_REF == objCasted.JOB_DefNodeCat_REF;
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(JOB_DefSectionTpl_REF, JOB_DefSectionCat_REF, JOB_DefLateralTpl_REF, JOB_DefLateralCat_REF, JOB_DefNodeTpl_REF, JOB_DefNodeCat_REF);
        }
    }

    /// <summary>
    /// Keys for the three kinds of main object whose template and catalog make up a combination.
    /// </summary>
    public enum MainObjectType
    {
        Section = 0,
        Lateral = 1,
        Node = 2
    }

    #endregion
}
