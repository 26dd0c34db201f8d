namespace Valvaria.Merger.ProjectMerge.MergeCondition;
public static class MergeConditionHelper
{
    /// <summary>
    /// Generates a SQL condition string for checking if a specific bit (flag) is set in a column.
    /// 
    /// For example, if you have a column named "Control" and you want to check if the second bit (value 2) is set,
    /// you would call this method as follows:
    /// 
    /// string condition = BitCheckCondition("Control", "@complatedFlag");
    /// 
    /// The resulting string would be:
    /// 
    /// "(Control & @complatedFlag) = @complatedFlag"
    /// 
    /// This can be used in SQL WHERE clauses to filter records based on the presence of a specific bit flag.
    /// </summary>
    /// <param name="columnName">The name of the column to check.</param>
    /// <param name="paramName">The name of the parameter representing the bit flag (e.g., "@complatedFlag").</param>
    /// <returns>A string representing the SQL condition for checking the bit flag.</returns>
    public static string BitCheckCondition(string columnName, string paramName)
    {
        // The parameter appears twice but binds to one value, so the caller supplies it once.
        return $"({columnName} & {paramName}) = {paramName}";
    }
}
