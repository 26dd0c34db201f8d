using TORLATIX.Core.UI.Infrastructure;
using System;

namespace TORLATIX.Core.UI.Model
{
    /// <summary>
    /// Describes row of data in grid.
    /// </summary>
    public interface IBaseGridRowModel
    {
        /// <summary>
        /// Gets row identificator
        /// </summary>
        Guid Id { get; }

        /// <summary>
        /// Gets value that should be displayed in specific column
        /// </summary>
        /// <param name="column"> Data source for cell in grid</param>
        /// <returns>Value that will be displayed in specific column</returns>
        object GetValue(GridColumnInfo column);

        /// <summary>
        /// Sets value in specific column
        /// </summary>
        /// <param name="column">Data source for cell in grid</param>
        /// <param name="value">Value that should be set in specific column</param>
        void SetValue(GridColumnInfo column, object value);

        /// <summary>
        /// Gets data object
        /// </summary>
        object DataObject { get; }

        /// <summary>
        /// Updates row with new object
        /// </summary>
        /// <param name="dataObject">Data object</param>
        void Update(object dataObject);

        /// <summary>
        /// Invalidates row so it will be refreshed
        /// </summary>
        void Invalidate();

        /// <summary>
        /// Gets a value which indicates if row is clone of real row
        /// </summary>
        bool IsClone { get; }
    }
}
