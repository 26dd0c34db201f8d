
/*
 * IN condition over one column, with its SQL text produced by CommandGenerator from the column
 * name and the values.
 */
namespace Valvaria.Merger.ProjectMerge.MergeCondition;
public class WhereInCondition : IMergeCondition
{
    public string ColumnName { get; set; }

    public string[] Values { get; set; }

    public string GetConditionString()
    {
        return CommandGenerator.GetConstraintInConditionStr(this.ColumnName, this.Values);
    }
}
