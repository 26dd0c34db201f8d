/*
 * Merge conditions built from a column and a value, rendered as inline SQL text. Static helpers
 * turn lists of these conditions into a constraint wrapper or into one AND-joined expression per
 * column. BitCheckCondition overrides only the rendering, turning it into a flag test.
 */
using System.Collections.Generic;
using System.Linq;
using Valvaria.Project.Database;

namespace Valvaria.Merger.ProjectMerge.MergeCondition;

public class ValueCondition : IMergeCondition
{
    public string ColumnName { get; set; }

    public object Value { get; set; }

    public ComparisonType Type { get; set; } = ComparisonType.Equal;

    public virtual string GetConditionString()
    {
        var compare = this.Type == ComparisonType.Equal ? "=" : "!=";
        // The value is written in through ToString with no quoting. For example, column X with
        // value 5 and a non-Equal type gives "X != 5".
        return $"{this.ColumnName} {compare} {this.Value}";
    }

    internal static ConstraintWrapper ToConstraintWrapper(IEnumerable<ValueCondition> mergeConstraints, TableModel tableModel)
    {
        // The key holds the table columns whose names appear among the conditions, in the table's
        // column order.
        var compoundKey = new IndexModel(tableModel, string.Empty,
            tableModel.Columns.Where(c => mergeConstraints.Select(m => m.ColumnName).Contains(c.Name)).ToList(), false);
        // Null is returned only when every condition has an empty column name and a null value,
        // which is also the case for an empty list.
        if (mergeConstraints.All(m => string.IsNullOrEmpty(m.ColumnName) && m.Value == null))
            return null;

        // ToDictionary throws on duplicate column names, so each column may appear only once here.
        var constraintParameters = mergeConstraints.ToDictionary(m => m.ColumnName, m => m.Value);
        var constraintComparisons = mergeConstraints.ToDictionary(m => m.ColumnName, m => m.Type);
        return new ConstraintWrapper(compoundKey, constraintParameters, constraintComparisons);
    }

    internal static IDictionary<string, string> GetConstaintExpresssions(IEnumerable<ValueCondition> mergeConstraints)
    {
        // Unlike ToConstraintWrapper, repeated columns are allowed here: their expressions are
        // grouped and joined with AND.
        return mergeConstraints
               .Select(m => new { m.ColumnName, Expression = m.GetConditionString() })
               .Where(m => !string.IsNullOrEmpty(m.Expression))
               .GroupBy(m => m.ColumnName)
               .Select(g => new { Column = g.Key, Expressions = g.Select(gr => gr.Expression).ToArray() })
               .ToDictionary(x => x.Column, x => string.Join(" AND ", x.Expressions.Where(e => !string.IsNullOrEmpty(e))));
    }
}

public class BitCheckCondition : ValueCondition
{
    public override string GetConditionString()
    {
        var compare = this.Type == ComparisonType.Equal ? "=" : "!=";

        // Column C with value 4 and the Equal type gives "4 = (C & 4)", which is true when every
        // bit of 4 is set in C.
        return $"{this.Value} {compare} ({this.ColumnName} & {this.Value})";
    }
}
