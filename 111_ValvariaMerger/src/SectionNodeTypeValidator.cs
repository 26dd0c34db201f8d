/*
 * Flags NODE and SECTION keys that appear with different types across the target and source
 * projects. ValidateAsync calls CheckForDuplicatesAsync for NODE, then for SECTION, and merges
 * each outcome into one ValidationResultData through AddValidationResult. Each check reads the
 * rows whose deleted column is null from every project's user database, tags each row with its
 * project and groups the rows by key. Every row of a group whose types disagree is reported as an
 * error.
 */
using System.Data;
using SectionData = Valvaria.Project.Model.UserDb.Entities.SECTION;
using NodeData = Valvaria.Project.Model.UserDb.Entities.NODE;
using Valvaria.Merger.ProjectValidation;
using Valvaria.Project;

namespace Valvaria.Merger;

public class SectionNodeTypeValidator : IValidator
{
    /// <summary>
    /// Rebuilt as a new list on every read. In both table entries OBJ_Key is the only column
    /// flagged true, and OBJ_Type is flagged false.
    /// </summary>
    public IEnumerable<ValidationTableModel> ValidationTableModel => new List<ValidationTableModel>
         {
             new ValidationTableModel("SECTION", new List<ValidationColumnModel>
             {
                new ValidationColumnModel(nameof(SectionData.OBJ_Key), true),
                new ValidationColumnModel(nameof(SectionData.OBJ_Type), false)
             }),
             new ValidationTableModel("NODE", new List<ValidationColumnModel>
             {
                 new ValidationColumnModel(nameof(NodeData.OBJ_Key), true),
                 new ValidationColumnModel(nameof(NodeData.OBJ_Type), false)
             })
         };
    public async Task<ValidationResultData> ValidateAsync(ProjectWrapper targetProject, IReadOnlyList<ProjectWrapper> sourceProjects, CancellationToken token)
    {
        ValidationResultData result = new ValidationResultData(this);

        // The target comes first, so when the target has a key, its row leads that key's group and
        // its type is the one the other rows are compared against.
        var projects = (new ProjectWrapper[] { targetProject }.Concat(sourceProjects)).ToList();

        // The column names come from nameof on the entity classes, so they are the property names,
        // which the query then aliases to Id, Key and Type.
        var secResult = await CheckForDuplicatesAsync(projects, "NODE", nameof(NodeData.OBJ_PK),
            nameof(NodeData.OBJ_Key), nameof(NodeData.OBJ_Type), nameof(NodeData.OBJ_Deleted), Valvaria.Merger.Shared.ValvaRiaMergerTranslations.SectionNodeTypeValidatorNodeErrorMessage, token);
        result.AddValidationResult(secResult);
        secResult = await CheckForDuplicatesAsync(projects, "SECTION", nameof(SectionData.OBJ_PK),
            nameof(SectionData.OBJ_Key), nameof(SectionData.OBJ_Type), nameof(SectionData.OBJ_Deleted), Valvaria.Merger.Shared.ValvaRiaMergerTranslations.SectionNodeTypeValidatorSectionErrorMessage, token);
        result.AddValidationResult(secResult);

        return result;
    }

    private async Task<ValidationResultData> CheckForDuplicatesAsync(IReadOnlyList<ProjectWrapper> projects, string tableName,
        string primaryKeyField, string keyField, string typeField, string deletedField, string message, CancellationToken token)
    {
        // Returned as constructed when no group conflicts; only a conflict sets Result, Message
        // and ValidationEntities.
        ValidationResultData result = new ValidationResultData(this);

        var entities = new List<(IValvariaProject Project, SectionNodeTypeValidationData Entity)>();
        foreach (var project in projects)
        {
            // The aliases equal the property names of SectionNodeTypeValidationData, the type the
            // rows are read into.
            var query = $"SELECT {primaryKeyField} as [Id], {keyField} as [Key], {typeField} as [Type] FROM {tableName} WHERE {deletedField} is null";
            var part = await project.UserDatabase.Handler.QueryAsync<SectionNodeTypeValidationData>(project.UserDatabase.Connection, query, null, token);
            entities.AddRange(part.Select(p => (project.Project, p)));
        }
        // Keys are grouped case-insensitively through ToLower, and types are compared ignoring
        // case. A group is a conflict when any row's type differs from the first row's type. For
        // example, "N1" as Node and "n1" as Connector form one flagged group. All rows with a null
        // key fall into a single group. A null Type differs from any non-null type.
        var countDuplicates = entities.GroupBy(e => e.Entity.Key?.ToLower()).Where(g => g.Any(e => !string.Equals(e.Entity.Type, g.First().Entity.Type, StringComparison.InvariantCultureIgnoreCase))).Select(g => new { Key = g.Key, Entities = g.Select(x => x).Distinct().ToList() }).ToList();
        if (countDuplicates.Any())
        {
            result.Result = ValidationResultData.ValidationResult.Error;
            result.Message = message;
            // Every row of a flagged group is reported, including the rows that match the first
            // row's type, and each is listed under its own original-case Key.
            result.ValidationEntities = countDuplicates.SelectMany(k => k.Entities.Select(e => new ValidationEntity(e.Project, tableName, e.Entity.Key, e.Entity, null))).ToList();
        }

        return result;
    }
}

/// <summary>
/// Row shape for the type check: Id receives the table's primary key, and Key and Type receive the
/// aliased key and type columns.
/// </summary>
public class SectionNodeTypeValidationData
{
    public Guid Id { get; set; }
    public string Key { get; set; }
    public string Type { get; set; }

}
