using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.Plugin
{
    /// <summary>
    /// JapanReport plugin model
    /// </summary>
    public class PluginModelJapanReport : BasePluginModel
    {
        /// <summary>
        /// Gets or sets the fields to check.
        /// </summary>
        public List<String> FieldsToCheck
        {
            // No constructor creates this list, so it is null until the caller assigns one.
            get;
            set;
        }
    }
}
