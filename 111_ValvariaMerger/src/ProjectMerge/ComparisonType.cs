namespace Valvaria.Merger.ProjectMerge;

/// <summary>
/// How a merge condition compares a column with its value.
/// </summary>
public enum ComparisonType
{
    Equal,
    NotEqual
}
