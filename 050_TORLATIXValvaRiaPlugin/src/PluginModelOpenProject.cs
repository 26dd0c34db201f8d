using TORLATIX.ValvaRia.Database;
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Plugin
{
    /// <summary>
    /// 
    /// </summary>
    public class PluginModelOpenProject : BasePluginModel
    {
        /// <summary>
        /// Gets or sets the current user database.
        /// </summary>
        public UserDatabase CurrentUserDatabase
        {
            // Database handles stay null until the caller assigns them.
            get; set;
        }

        /// <summary>
        /// Gets or sets the system database.
        /// </summary>
        public SystemDatabase SystemDatabase
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the current project id.
        /// </summary>
        public Guid CurrentProjectId
        {
            // A Guid has no null, so an unset id reads as Guid.Empty.
            get; set;
        }

        /// <summary>
        /// Gets or sets the data root.
        /// </summary>
        public string DataRoot
        {
            // A plain path string; its existence is not checked here.
            get; set;
        }
    }
}
