using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;
using TORLATIX.ValvaRia.Database;
using System.Data.Entity.Core.Objects.DataClasses;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Database.Filter;

namespace TORLATIX.ValvaRia.Plugin
{
    /// <summary>
    /// Represents a generic plugin model.
    /// </summary>
    public class PluginModelMqSelectRequest : BasePluginModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PluginModelMqSelectRequest"/> class.
        /// </summary>
        /// <param name="entityId">The entity id.</param>
        public PluginModelMqSelectRequest(Guid entityId) : base()
        {
            // No parameterless constructor exists, so every request carries an id. Guid.Empty is
            // still accepted.
            this.EntityId = entityId;
        }

        /// <summary>
        /// A Guid cannot be null, so an unknown entity can only arrive as Guid.Empty.
        /// </summary>
        public Guid EntityId
        {
            get;
            set;
        }
    }
}
