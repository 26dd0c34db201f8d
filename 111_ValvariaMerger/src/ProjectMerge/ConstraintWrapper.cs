/*
 * Pairs a constraint model with the values for its columns and, optionally, a comparison type per
 * column, so several constraints can be handled as one unit.
 */
using Valvaria.Project.Database;

namespace Valvaria.Merger.ProjectMerge;

internal class ConstraintWrapper
{
    public ConstraintWrapper(IConstraint model, IDictionary<string,object> values)
    {
        Model = model;
        Values = values;
    }

    public ConstraintWrapper(IConstraint model, IDictionary<string,object> values, IDictionary<string,ComparisonType>? types) : this(model, values)
    {
        Types = types;
    }

    public IConstraint Model { get; }
    public IDictionary<string,object> Values { get; }
    public IDictionary<string, ComparisonType>? Types { get; }

    /// <summary>
    /// Builds an unnamed index on the left table whose columns are the left columns followed by the
    /// right ones, and merges both value maps. ToDictionary throws if the same key appears on both
    /// sides. The result's Types is null.
    /// </summary>
    public static ConstraintWrapper Concat(ConstraintWrapper l, ConstraintWrapper r)
    {
        return new ConstraintWrapper(new IndexModel(l.Model.ParentTable, "",
                                                     l.Model.Columns.Concat(r.Model.Columns).ToList(), false),
                                      l.Values.Concat(r.Values).ToDictionary(p => p.Key, p => p.Value));
    }
}
