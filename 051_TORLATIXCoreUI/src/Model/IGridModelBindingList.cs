using System;
using System.Collections.Generic;
using Infragistics.Win.UltraWinGrid;

namespace TORLATIX.Core.UI.Model
{
    /// <summary>
    /// Describes binding list for <see cref="UltraGrid.DataSource"/>.
    /// </summary>
    public interface IGridModelBindingList
    {
        /// <summary>
        /// Removes clone rows.
        /// If "markedForRemoval" is provided then method will remove rows by given id's otherwise rows marked for removal will be removed.
        /// </summary>
        /// <param name="markedForRemoval">Rows that should be removed</param>
        void RemoveCloneRows(IEnumerable<Guid> markedForRemoval = null);

        /// <summary>
        /// Gets number of items in data source.
        /// </summary>
        int Count { get; }
    }
}
