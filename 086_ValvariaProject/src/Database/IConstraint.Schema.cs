/*
 * A named constraint over one or more columns of its parent table, marked unique or not.
 */
using System.Collections.Generic;

namespace Valvaria.Project.Database
{
    /// <summary>
    /// A database constraint
    /// </summary>
    public partial interface IConstraint
    {
        string Name { get; }
        IReadOnlyList<ColumnModel> Columns { get; }
        bool IsUnique { get; }
        TableModel ParentTable { get; }
    }
}
