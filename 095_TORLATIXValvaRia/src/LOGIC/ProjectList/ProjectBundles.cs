using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.LOGIC.ProjectList
{
    /// <summary>
    /// List for bundels
    /// </summary>
    [Serializable]
    [XmlRoot("Bundles")]
    public class ProjectBundles
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ProjectBundles()
        {
            // Starts empty, never null, after construction or deserialization.
            Groups = new List<GroupBundle>();
        }
        /// <summary>
        /// List of bundlew
        /// </summary>
        public List<GroupBundle> Groups { get; set; }
    }

    /// <summary>
    /// A single bundle
    /// </summary>
    [Serializable]
    public class GroupBundle
    {
        /// <summary>
        /// Constrctro
        /// </summary>
        /// <param name="name"></param>
        /// <param name="owner"></param>
        /// <param name="isDefault"></param>
        /// <param name="projectEntrys"></param>
        public GroupBundle(string name, string owner, bool isDefault, IEnumerable<Guid> projectEntrys)
        {
            Name = name;
            Owner = owner;
            IsDefault = isDefault;
            // Copies the ids into a new list. A null projectEntrys throws ArgumentNullException.
            ProjectEntrys = projectEntrys.ToList();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public GroupBundle()
        {
            IsDefault = false;
        }
        /// <summary>
        /// Name of the bundle
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// The owner of the bundle
        /// </summary>
        [XmlAttribute]
        public string Owner { get; set; }
        /// <summary>
        /// is this a default bundle?
        /// </summary>
        [XmlAttribute]
        public bool IsDefault { get; set; }
        /// <summary>
        /// Entrys with keys in the bundle
        /// </summary>
        [XmlElement(ElementName = "Entry")]
        public List<Guid> ProjectEntrys { get; set; }
    }
}
