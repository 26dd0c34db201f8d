/*
 * Tunable settings for a merge: the efficiency mode, validators and a solver manager, and actions
 * run before validation, before merging and after merging. It also holds custom strategies,
 * collected conflicts and per-table query builders that restrict row selection. Every collection
 * starts out empty rather than null. MergeConflicts has no setter, so callers add to the existing
 * list.
 */
using System.Collections.Generic;
using Valvaria.Merger.ProjectMerge.MergeCondition;
using Valvaria.Merger.ProjectMergeConflict;
using Valvaria.Merger.ProjectPreMerge;
using Valvaria.Merger.ProjectPreValidate;
using Valvaria.Merger.ProjectValidationSolving;

namespace Valvaria.Merger.Configuration;

public class MergerOptions
{
    public MergerEfficiency Efficiency { get; set; } = MergerEfficiency.Default;
    public bool UseAddOnlyMerging { get; set; } = false;

    public IList<IValidator> Validators { get; set; } = new List<IValidator>();
    public IValidationSolverManager ValidationSolverManager { get; set; } = new DefaultValidationSolverManager();
    public IList<IPreMergeAction> PreMergeActions { get; set; } = new List<IPreMergeAction>();
    public IList<IPreValidateAction> PreValidationActions { get; set; } = new List<IPreValidateAction>();
    public IList<IPostMergeAction> PostMergeActions { get; set; } = new List<IPostMergeAction>();
    public IList<IMergeStrategy> CustomMergeStrategies { get; set; } = new List<IMergeStrategy>();
    public IList<IConflict> MergeConflicts { get; } = new List<IConflict>();
    /// <summary>
    /// Nested first by database short name and then by table name, which is the lookup order
    /// SelectiveProvider uses for a dictionary of this shape.
    /// </summary>
    public IDictionary<string, IDictionary<string,MergerQueryBuilder>> SelectiveDataManagerTableMergeConditions { get; set; } = new Dictionary<string, IDictionary<string,MergerQueryBuilder>>();

    public bool IgnoreDuplicatesInSingleProject { get; set; } = false;
    
    public bool SkipDefaultMergeStrategy { get; set; } = false;
}
