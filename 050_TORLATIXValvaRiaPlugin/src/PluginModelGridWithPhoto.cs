using System;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Plugin
{
    /// <summary>
    /// Row with icons pluging model
    /// </summary>
    public class PluginModelGridWithPhoto : BasePluginModel
    {
        /// <summary>
        /// Gets or sets the grid.
        /// </summary>
        /// <value>The grid.</value>
        public UltraGrid Grid
        {
            // Passed by reference, so a plugin's changes apply to the same grid object the caller
            // holds.
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the type of the main.
        /// </summary>
        /// <value>The type of the main.</value>
        public Type MainType
        {
            // Holds a Type object, not an instance of that type.
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the current template key.
        /// </summary>
        /// <value>The current template key.</value>
        public String CurrentTemplateKey { get; set; }
    }
}
