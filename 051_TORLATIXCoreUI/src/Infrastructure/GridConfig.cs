using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORLATIX.Core.UI.Infrastructure
{
    /// <summary>
    /// Grid configuration (setup so that columns load properly into grid + application settings).
    /// </summary>
	public class GridConfig
	{
        /// <summary>
        /// Gets or sets columns.
        /// </summary>
        public IEnumerable<GridColumnInfo> Columns { get; set; }


        /// <summary>
        /// Gets or sets basic conviguration of application.
        /// </summary>
        public BaseConfig ApplicationConfig { get; set; }

        /// <summary>
        /// Gets or sets the user permissions.
        /// </summary>
        public Int32 UserPermissions { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [force read only].
        /// </summary>
        public bool ForceReadOnly { get; set; } = true;


        /// <summary>
        /// Gets or sets the color of the header of the grid.
        /// </summary>
        public Nullable<Color> HeaderColor { get; set; }

        /// <summary>
        /// Gets or sets whether row sort order is replaced with row numbers.
        /// </summary>
        public bool ShowRowNumbersInsteadOfSortOrder { get; set; }
	}
}
