using System;
using System.Collections.Generic;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Plugin
{
    /// <summary>
    /// </summary>
    public class PluginAutoCreateLateralsModel : BasePluginModel
    {
        /// <summary>
        /// Gets or sets the section.
        /// </summary>
        /// <value>The section.</value>
        public SECTION Section
        {
            // Section and Observation are plain references and stay null until the caller assigns
            // them.
            get; set;
        }

        /// <summary>
        /// Gets or sets the Observation.
        /// </summary>
        /// <value>The Observation.</value>
        public SECOBS Observation
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets to node key.
        /// </summary>
        /// <value>To node key.</value>
        public String ToNodeKey
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the name first part.
        /// </summary>
        /// <value>The name first part.</value>
        public String NameFirstPart
        {
            get; set;
        }

                /// <summary>
        /// Gets or sets the counter.
        /// </summary>
        /// <value>The counter.</value>
        public int Counter
        {
            // Not nullable, unlike the counter in the connections model, so an unset counter reads
            // as 0.
            get; set;
        }

        /// <summary>
        /// Gets or sets the inspection dir.
        /// </summary>
        /// <value>The inspection dir.</value>
        public int? InspectionDir
        {
            // Null means no inspection direction was supplied.
            get; set;
        }

        /// <summary>
        /// Gets or sets the type naming.
        /// </summary>
        /// <value>The type naming.</value>
        public TORLATIX.Core.CoreLib.SpecialNamingType TypeNaming
        {
            // Left at the enum's default value when not assigned.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the name of the automatic.
        /// </summary>
        /// <value>The name of the automatic.</value>
        public List<Func<String>> AutoNamingList { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PluginAutoCreateLateralsModel"/> class.
        /// </summary>
        public PluginAutoCreateLateralsModel() : base()
        {
            // Created empty so plugins can add naming functions without a null check. The public
            // setter can still replace it with null.
            this.AutoNamingList = new List<Func<string>>();
        }
    }
}
