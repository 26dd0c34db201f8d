using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Plugin
{
    /// <summary>
    /// 
    /// </summary>
    public class PluginAutoCreateConnectionsModel : BasePluginModel
    {
        /// <summary>
        /// Passed as the first argument of the Translation calls for Title and CommonErrorMessage.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Plugin.PluginAutoCreateConnectionsModel";

        /// <summary>
        /// Gets or sets the Observation.
        /// </summary>
        /// <value>The Observation.</value>
        public SECOBS Observation
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Lateral.
        /// </summary>
        /// <value>The Lateral.</value>
        public SECTION Lateral
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the new object creator method.
        /// </summary>
        /// <value>The new object creator method.</value>
        public Func<Type, EntityObject> NewObjectCreatorMethod
        {
            // Takes an entity type and returns a new EntityObject. It is null until the caller
            // assigns it, so check it before invoking.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the counter.
        /// </summary>
        /// <value>The counter.</value>
        public int? Counter
        {
            // Nullable, so null means no counter was supplied, which is distinct from 0.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the connection node.
        /// </summary>
        /// <value>The connection node.</value>
        public NODE ConnectionNode
        {
            // ConnectionNode and ConnectorNode are separate references, and setting one never
            // changes the other.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the connector node.
        /// </summary>
        /// <value>The connector node.</value>
        public NODE ConnectorNode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the list of names used in the current inspection.
        /// </summary>
        /// <value>The forbidden names.</value>
        public HashSet<string> ForbiddenNames = new HashSet<string>();

        /// <summary>
        /// Gets or sets a value indicating whether [error occured].
        /// </summary>
        /// <value><c>true</c> if [error occured]; otherwise, <c>false</c>.</value>
        public bool ErrorOccured
        {
            // Defaults to false. Nothing in this model sets it.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the database context
        /// </summary>
        public WCUSEREntities DbContext
        {
            // Entity Framework context supplied by the caller. This model neither creates nor
            // disposes it, and it is null until assigned.
            get;
            set;
        }

        /// <summary>
        /// Title.
        /// </summary>
        public static string Title = Translation.Txt(CLASS_NAME, "Title", "Auto create connections");

        /// <summary>
        /// General Error Message.
        /// </summary>
        public static string CommonErrorMessage = Translation.Msg(CLASS_NAME, "CommonErrorMessage2", "Naming pattern could not be applied and default settings has been used");
    }
}
