using System;
using System.Collections.Generic;

namespace TORLATIX.Core.VX.LOGIC.VXFilter
{
    /// <summary>
    /// Saved filter query; TranslatedName is left out of binary serialization and must be set again
    /// after loading.
    /// </summary>
    [Serializable]
    public class VXFilterQueryDefinition
    {
        [NonSerialized]
        private string m_translatedName;
        public string Name { get; set; }
        public string TranslatedName { get { return m_translatedName; } set { m_translatedName = value; } }
        public bool Predefined { get; set; }
        /// <summary>
        /// Indicates of query should be displayed in node
        /// </summary>
        public bool? NodeQuery { get; set; }
        public bool FilterFromMap { get; set; }
        /// <summary>
        /// Kept as a string rather than a flag.
        /// </summary>
        public string LoadOnStartup { get; set; }
        public string CustomQueryName { get; set; }
        /// <summary>
        /// Query has options
        /// </summary>
        public bool? CustomQueryWithOption { get; set; }
        /// <summary>
        /// Exclude rows where values of selected properties are null or empty
        /// </summary>
        public bool FilterEmptyValues { get; set; }
        public List<VXFilterQueryCondition> Conditions { get; set; }
    }
}
