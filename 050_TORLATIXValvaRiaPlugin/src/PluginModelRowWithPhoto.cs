using System;
using Infragistics.Win.UltraWinGrid;
using System.Data.Entity.Core.Objects.DataClasses;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Plugin
{
    /// <summary>
    /// Row with icons pluging model
    /// </summary>
    public class PluginModelRowWithPhoto : BasePluginModel
    {
        /// <summary>
        /// Gets or sets the type of the main.
        /// </summary>
        /// <value>The type of the main.</value>
        public Type MainType 
        { 
            // Same role as MainType in PluginModelGridWithPhoto, here for a single row.
            get; 
            set; 
        }
        /// <summary>
        /// Gets or sets the entity.
        /// </summary>
        /// <value>The entity.</value>
        public EntityObject Entity 
        { 
            // Entity and Row are set independently, and the model never checks that Row shows
            // Entity.
            get; 
            set; 
        }
        /// <summary>
        /// Gets or sets the row.
        /// </summary>
        /// <value>The row.</value>
        public UltraGridRow Row
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the current template key.
        /// </summary>
        /// <value>The current template key.</value>
        public String CurrentTemplateKey { get; set; }

        /// <summary>
        /// Gets or sets the database context
        /// </summary>
        public WCUSEREntities DbContext
        {
            // Context supplied by the caller. The model neither creates nor disposes it, and it is
            // null until assigned.
            get;
            set;
        }
    }
}
