using System;
using TORLATIX.ValvaRia.Database;
using System.Data;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.Plugin
{
    /// <summary>
    /// 
    /// </summary>
    public class PluginModelReportGenerator : BasePluginModel
    {
        /// <summary>
        /// Gets or sets the user database.
        /// </summary>
        public UserDatabase UserDatabase
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the current data table.
        /// </summary>
        public DataTable CurrentDataTable
        {
            // Held by reference and never copied or disposed here, so a plugin's changes to the
            // table are seen by the caller.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the new fields.
        /// </summary>
        public Dictionary<String, String> NewFields
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>The type.</value>
        public String Type
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the current key.
        /// </summary>
        public String CurrentTemplateKey
        {
            // Null until the caller sets it; no constructor assigns it.
            get;
            set;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PluginModelReportGenerator"/> class.
        /// </summary>
        public PluginModelReportGenerator() : base()
        {
            // NewFields starts empty so plugins can add entries directly. Add throws on an
            // existing key, while the indexer overwrites.
            this.NewFields = new Dictionary<string, string>();
        }
    }
}
