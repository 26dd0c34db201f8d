/*
 * Flags section keys that link to different from and to node primary keys across the target and
 * source projects. For each project, the query inner-joins SECTION to NODE twice and keeps only
 * rows where the section and both end nodes have a null deleted column, so a section whose
 * reference has no matching node row is never read. Rows from all projects, target first, are
 * grouped by OBJ_Key, and every row of a mismatched group becomes an error entity.
 */
using Valvaria.Merger.ProjectValidation;
using Valvaria.Project;

namespace Valvaria.Merger;

public class SectionReferenceValidator : IValidator
{
    public IEnumerable<ValidationTableModel> ValidationTableModel => new List<ValidationTableModel>
         {
             new ValidationTableModel("SECTION", new List<ValidationColumnModel>
             {
                new ValidationColumnModel("OBJ_Key", true),
                new ValidationColumnModel("OBJ_FromNode_REF", false),
                new ValidationColumnModel("OBJ_ToNode_REF", false),
             })
         };
    public async Task<ValidationResultData> ValidateAsync(ProjectWrapper targetProject, IReadOnlyList<ProjectWrapper> sourceProjects, CancellationToken token)
    {
        ValidationResultData result = new ValidationResultData(this);

        var projects = (new ProjectWrapper[] { targetProject }.Concat(sourceProjects)).ToList();

        var entities = new List<(IValvariaProject Project, SectionReferenceValidationData Entity)>();
        foreach (var project in projects)
        {
            var query = @"SELECT section.OBJ_Key, section.OBJ_PK, section.OBJ_FromNode_REF, section.OBJ_ToNode_REF, nodeFrom.OBJ_Key as FromNodeKey, nodeTo.OBJ_Key as ToNodeKey
		            FROM SECTION section
					join NODE nodeFrom on nodeFrom.OBJ_PK = section.OBJ_FromNode_REF 
					join NODE nodeTo on nodeTo.OBJ_PK = section.OBJ_ToNode_REF 
		            where section.OBJ_Deleted is NULL and nodeFrom.OBJ_Deleted is NULL and nodeTo.OBJ_Deleted is NULL";
            var part = await project.UserDatabase.Handler.QueryAsync<SectionReferenceValidationData>(project.UserDatabase.Connection, query, null, token);
            entities.AddRange(part.Select(e => (project.Project, e)));
        }
        // Keys are compared exactly, so "S1" and "s1" form separate groups. Only the Guid
        // references are compared: "S1" with From A and To B in the target and From A and To C in
        // a source is flagged, even if both To nodes share a key.
        var invalidReferenceSections = entities.GroupBy(e => e.Entity.OBJ_Key)
            .Where(g => g.Any(e => e.Entity.OBJ_FromNode_REF != g.First().Entity.OBJ_FromNode_REF || e.Entity.OBJ_ToNode_REF != g.First().Entity.OBJ_ToNode_REF)).ToList();

        if (invalidReferenceSections.Any())
        {
            result.Result = ValidationResultData.ValidationResult.Error;
            result.Message = Merger.Shared.ValvaRiaMergerTranslations.SectionReferenceValidatorErrorMessage;
            result.ValidationEntities = invalidReferenceSections.SelectMany(e => e.Select(c => new ValidationEntity(c.Project, "SECTION", c.Entity.OBJ_Key, c.Entity, null))).ToList();
        }

        return result;
    }
}

/// <summary>
/// The query fills FromNodeKey and ToNodeKey, but they are not compared; they travel with the
/// reported entity.
/// </summary>
public class SectionReferenceValidationData
{
    public string OBJ_Key { get; set; }
    public Guid OBJ_PK { get; set; } 
    public Guid OBJ_FromNode_REF { get; set; }
    public Guid OBJ_ToNode_REF { get; set; }

    public string FromNodeKey { get; set; }
    public string ToNodeKey { get; set; }
}
