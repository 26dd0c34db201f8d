using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Plugin
{
    /// <summary>
    /// 
    /// </summary>
    public class PluginModelObservationEntryExtender : BasePluginModel
    {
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
        /// Gets or sets the connection node.
        /// </summary>
        /// <value>The connection node.</value>
        public NODE ConnectionNode
        {
            // ConnectionNode, ConnectorNode and ConnectionNodeKey are set separately, and changing
            // one never updates the others.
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
        /// Gets or sets the new object creator method.
        /// </summary>
        /// <value>The new object creator method.</value>
        public Func<Type, System.Data.Entity.Core.Objects.DataClasses.EntityObject> NewObjectCreatorMethod
        {
            // Same shape as in PluginAutoCreateConnectionsModel: a type goes in and a new
            // EntityObject comes out. It is null until the host assigns it.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the lateral.
        /// </summary>
        /// <value>The lateral.</value>
        public SECTION Lateral
        {
            // The ForbiddenNames field of this model starts as an empty set, so plugins can add to
            // it without a null check.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the connection node key.
        /// </summary>
        /// <value>The connection node key.</value>
        public String ConnectionNodeKey { get; set; }

        /// <summary>
        /// Gets or sets the list of names used in the current inspection.
        /// </summary>
        /// <value>The forbidden names.</value>
        public HashSet<string> ForbiddenNames = new HashSet<string>();
    }
}
