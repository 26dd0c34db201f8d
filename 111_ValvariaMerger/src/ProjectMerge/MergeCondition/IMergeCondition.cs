namespace Valvaria.Merger.ProjectMerge.MergeCondition;

/// <summary>
/// A condition on one column that restricts which rows are merged.
/// </summary>
public interface IMergeCondition
{
    string ColumnName { get; set; }

    string GetConditionString();
}
