using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;
using TORLATIX.ValvaRia.Database;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Database.Filter;
using System.Collections;

namespace TORLATIX.ValvaRia.Plugin
{
    /// <summary>
    /// Represents a generic plugin model.
    /// </summary>
    public class PluginModelMqInitRequest : BasePluginModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PluginModelMqInitRequest"/> class.
        /// </summary>
        /// <param name="type">The type.</param>
        public PluginModelMqInitRequest(String type) : base()
        {
            // Only Type is required at construction. Data and Factory stay null until assigned.
            this.Type = type;
        }

        public String Type 
        { 
            get; 
            set; 
        }

        /// <summary>
        /// No constructor sets this, so it is null until the caller assigns it.
        /// </summary>
        public IEnumerable<EntityObject> Data
        {
            get;
            set;
        }

        /// <summary>
        /// Returns object, so plugins must cast the result to the type they expect.
        /// </summary>
        public Func<Object> Factory
        {
            get;
            set;
        }
    }
}
