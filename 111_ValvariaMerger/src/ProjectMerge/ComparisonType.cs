namespace Valvaria.Merger.ProjectMerge;

/// <summary>
/// How a merge condition compares a column with its value.
/// </summary>
public enum ComparisonType
{
    Equal,
    NotEqual,
    /// <summary>
    /// A bit condition holds when the flag is set (Bit) or not set (NotBit).
    /// </summary>
    Bit = Equal,
    NotBit = NotEqual
}
