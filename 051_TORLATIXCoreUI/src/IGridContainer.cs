using Infragistics.Win.UltraWinGrid;
using System;

namespace TORLATIX.Core.UI
{
    /// <summary>
    /// Describes class that contains grid list and grid edit and some common functionality for both.
    /// </summary>
    public interface IGridContainer
    {
        /// <summary>
        /// Gets grid list
        /// </summary>
        UltraGrid GridList { get; }

        /// <summary>
        /// Gets grid edit
        /// </summary>
        UltraGrid GridEdit { get; }

        /// <summary>
        /// Executes logic for add new record/s.
        /// </summary>
        void ExecuteNew();

        /// <summary>
        /// Executes logic for editing record/s.
        /// </summary>
        void ExecuteEdit();

        /// <summary>
        /// Hides custom action button for execute add new records/s.
        /// </summary>
        void HideExecuteNewActionButton();

        /// <summary>
        /// Refreshes grid data
        /// </summary>
        void RefreshData();

        /// <summary>
        /// Reset cached values items
        /// </summary>
        void ResetCachedValues();

        /// <summary>
        /// Apply auto naming rules for section key
        /// </summary>
        /// <param name="section">Section input parameters</param>
        bool ApplyAutoNamingForSectionKey(Object section);
    }
}
