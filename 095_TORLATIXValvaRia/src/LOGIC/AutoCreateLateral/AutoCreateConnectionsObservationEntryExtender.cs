using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.LOGIC.AutoCreateLateral
{
    /// <summary>
    /// Extender of the ValvaRiaEntities in <see cref="ConnectionNodeKey"/>  node dictionary.
    /// </summary>
    public class AutoCreateConnectionsObservationEntryExtender
    {
        /// <summary>
        /// Observation attached to the element
        /// </summary>
        public SECOBS Observation { get; set; }

        /// <summary>
        /// New connection node
        /// </summary>
        public NODE ConnectionNode { get; set; }

        /// <summary>
        /// Companion to ConnectionNode. Like every member here it is a plain settable property with
        /// no checks, so whoever fills the extender decides whether it may stay null.
        /// </summary>
        public NODE ConnectorNode { get; set; }

        /// <summary>
        /// Naming conventions, set of forbidden names
        /// </summary>
        public HashSet<string> ForbiddenNames = new HashSet<string>();

        /// <summary>
        /// Method for creating new objects of various types as required. Created objects must have Id set to a new unique value. 
        /// </summary>
        public Func<Type, EntityObject> NewObjectCreatorMethod { get; set; }

        /// <summary>
        /// Extended lateral section
        /// </summary>
        public SECTION Lateral { get; set; }

        /// <summary>
        /// Set node dictionary key for connection node here.
        /// </summary>
        public string ConnectionNodeKey { get; set; }
    }
}
