/*
 * Checks that an inspection primary key shared across the target and source projects points to the
 * same parent in every project, once for node inspections and once for section inspections.
 * ValidateAsync queries each project's user database in turn. It tags every inspection row with
 * its project and passes the pooled rows to CheckForDuplicatesAsync. That method returns a child
 * result, which is added to one envelope. The node pass and the section pass each build their own
 * list, so rows of the two tables are never compared with each other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Merger.ProjectValidation;
using Valvaria.Merger.Shared;
using static Valvaria.Merger.ValidationResultData;

namespace Valvaria.Merger
{
    public class SectionNodeInspectionReferenceValidator : IValidator
    {
        /// <summary>
        /// A new array is built on each access; it names the two inspection tables and the key and
        /// foreign-key columns the queries below read.
        /// </summary>
        public IEnumerable<ValidationTableModel> ValidationTableModel => new ValidationTableModel[]
        {
            new ValidationTableModel("SECINSP", new ValidationColumnModel[]
            {
                new ValidationColumnModel("INS_PK", true),
                new ValidationColumnModel("INS_Section_FK", false),
            }),
            new ValidationTableModel("NODINSP", new ValidationColumnModel[]
            {
                new ValidationColumnModel("INS_PK", true),
                new ValidationColumnModel("INS_Node_FK", false),
            }),
        };

        public async Task<ValidationResultData> ValidateAsync(ProjectWrapper targetProject, IReadOnlyList<ProjectWrapper> sourceProjects, CancellationToken token)
        {
            var resultEnvelope = new ValidationResultData(this);

            // The target comes first, so within any primary-key group its row, when present, is
            // the one every other row is compared against.
            var projects = new[] { targetProject }.Concat(sourceProjects).ToList();
            var entities = new List<(Valvaria.Project.IValvariaProject ValvariaProject, InspectionReferenceValidationContext Inspection)>(sourceProjects.Count()+1);

            // Task to handle the foreign key of the node

            foreach (var project in projects)
            {
                // The inner join leaves out inspections whose node foreign key matches no NODE
                // row, and ParentKey is filled from the joined node's key.
                var sqlQuery = @"SELECT INS_PK as [PrimaryKey], INS_Key as [Key], 
                               INS_Node_FK as [ForeignKey], INS_StartDate as [Date], 
                               INS_StartTime as [Time], INS_SortOrder as [SortOrder],
                               node.OBJ_Key as [ParentKey]   
                                FROM NODINSP inspection
                                JOIN NODE node on inspection.INS_Node_FK = node.OBJ_PK";

                var context = await project.UserDatabase.Handler.QueryAsync<InspectionReferenceValidationContext>(project.UserDatabase.Connection, sqlQuery, default, token);

                // Each row is paired with its project so a reported entity can say which project
                // it came from.
                entities.AddRange(context.Select(e => (project.Project, e)));
            }

            // Rows from all projects are checked together, so a clash between the target and a
            // source is found as well as one between two sources.
            var validationResultData = CheckForDuplicatesAsync(entities, "NODINSP", "INS_Node_FK", ValvaRiaMergerTranslations.SectionNodeInspectionReferenceValidatorNodeErrorMessage);
            resultEnvelope.AddValidationResult(validationResultData);

            //Task to handle the foreign keys of the section


            entities = new List<(Valvaria.Project.IValvariaProject ValvariaProject, InspectionReferenceValidationContext Inspection)>();

            // The list was replaced just above so section rows are checked apart from node rows.
            foreach (var project in projects)
            {
                // No ParentKey column is selected here, so that property keeps its default on
                // section rows.
                var sqlQuery =@"SELECT INS_PK as [PrimaryKey], INS_Key as [Key], 
                               INS_Section_FK as [ForeignKey], INS_StartDate as [Date], 
                               INS_StartTime as [Time], INS_SortOrder as [SortOrder]
                                FROM SECINSP inspection
                                JOIN SECTION section on inspection.INS_Section_FK = section.OBJ_PK";

                var context = await project.UserDatabase.Handler.QueryAsync<InspectionReferenceValidationContext>(project.UserDatabase.Connection, sqlQuery, default, token);

                entities.AddRange(context.Select(e => (project.Project, e)));
            }

            validationResultData = CheckForDuplicatesAsync(entities, "SECINSP", "INS_Section_FK", ValvaRiaMergerTranslations.SectionNodeInspectionReferenceValidatorSectionErrorMessage);
            resultEnvelope.AddValidationResult(validationResultData);

            return resultEnvelope;
        }

        /// <summary>
        /// Returns an Error result only when some primary key maps to more than one foreign key;
        /// otherwise it returns the fresh result with its message and entities unset.
        /// </summary>
        private ValidationResultData CheckForDuplicatesAsync(
            List<(Valvaria.Project.IValvariaProject ValvariaProject, InspectionReferenceValidationContext Inspection)> entities, 
            string inspectionTableName,
            string foreignKeyColumnName, 
            string message)
        {
            var validationResultData = new ValidationResultData(this);

            // For example, if key X has node FK A in the target and FK B in a source, X is
            // flagged; if both rows carry FK A, X is not flagged even though it occurs twice.
            var duplicatedEntities = entities.GroupBy(e => e.Inspection.PrimaryKey).Where(g => g.Any(e => e.Inspection.ForeignKey != g.First().Inspection.ForeignKey)).ToList();

            if (duplicatedEntities.Any())
            {
                validationResultData.Result = ValidationResult.Error;
                validationResultData.Message = message;

                // Every row of a flagged key is reported, including rows that agree with the first
                // one, so each side of the conflict is visible.
                validationResultData.ValidationEntities = entities.Where(e => duplicatedEntities.Any(g => g.Key == e.Inspection.PrimaryKey))
                    .Select(e => new ValidationEntity(e.ValvariaProject, inspectionTableName, e.Inspection.PrimaryKey, e.Inspection, null))
                    .ToList();
            }

            return validationResultData;
        }

        /// <summary>
        /// Target of the column aliases in the two queries; the names here must match those
        /// aliases.
        /// </summary>
        public class InspectionReferenceValidationContext
        {
            public Guid PrimaryKey { get; set; }
            public string Key { get; set; }

            public Guid ForeignKey { get; set; }

            public DateTime? Date { get; set; }
            public DateTime? Time { get; set; }

            public int? SortOrder {  get; set; }
            public string ParentKey { get; set; }
        }
    }
}
