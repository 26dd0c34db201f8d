/*
 * Conflict containers that are generic over their item type, so table and singleton-table
 * conflicts share one shape. Items exposes the typed list through the shared item interface. Table
 * items are identified by the text of their Guid, and singleton items by their key.
 */
using System.Collections.Generic;
using System.Linq;

namespace Valvaria.Merger.ProjectMergeConflict
{
    public class ConflictBase<TItem> : IConflict where TItem : IConflictItem
    {
        /// <summary>
        /// Enumerable.Cast throws on a null source, so SpecificItems must be set before Items is
        /// read.
        /// </summary>
        public IEnumerable<IConflictItem> Items => this.SpecificItems.Cast<IConflictItem>();

        public List<TItem> SpecificItems { get; set; }

        public int? SelectedItemIndex { get; set; }

        public string TableName { get; set; }

        public IEnumerable<string> Columns { get; set; }
    }

    public class TableConflict : ConflictBase<TableConflictItem>
    {
    }

    public class SingletonTableConflict : ConflictBase<SingletonTableConflictItem>
    {
    }

    public class TableConflictItem : IConflictItem
    {
        public int TargetOrder { get; set; }

        public System.Guid Id { get; set; }

        /// <summary>
        /// Guid.ToString with no argument uses the hyphenated 'D' format.
        /// </summary>
        public string Identifier => this.Id.ToString();

        public ResolutionType ResolutionType { get; set; }
    }

    public class SingletonTableConflictItem : IConflictItem
    {
        public int TargetOrder { get; set; }

        public string Key { get; set; }

        public string Identifier => this.Key;
    }
}
