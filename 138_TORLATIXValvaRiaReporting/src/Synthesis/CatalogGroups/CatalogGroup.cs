using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.Reporting.Synthesis.CatalogGroups
{
    /// <summary>
    /// Serialized to the per-standard XML file. Renaming properties changes the element names and
    /// breaks existing files.
    /// </summary>
    [Serializable]
    public class CatalogGroup
    {
        /// <summary>
        /// Name of configuration group
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// List of catalog class description assigned to configuration group
        /// </summary>
        public List<CatalogClass> CatalogClasses { get; set; }
    }

    /// <summary>
    /// Key is the catalog row identifier. Code is filled only for character extension entries.
    /// </summary>
    [Serializable]
    public class CatalogClass
    {
        /// <summary>
        /// Name of catalog class
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Code of catalog class
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Id of catalog class
        /// </summary>
        public Guid Key { get; set; }
    }
}
