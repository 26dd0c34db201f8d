using System.Collections.Generic;

namespace Valvaria.Merger.ProjectMergeConflict
{
    /// <summary>
    /// Duplicates of one table that the user resolves by choosing one of the items.
    /// </summary>
    public interface IConflict
    {
        IEnumerable<IConflictItem> Items { get; }
        int? SelectedItemIndex { get; set; }
        string TableName { get; set; }
        IEnumerable<string> Columns { get; set; }
    }

    public interface IConflictItem
    {
        int TargetOrder { get; set; }
        string Identifier { get; }
    }

    /// <summary>
    /// How a conflicting row was chosen: by the user or by the merger.
    /// </summary>
    public enum ResolutionType
    {
        Manual,
        Automatic
    }
}
