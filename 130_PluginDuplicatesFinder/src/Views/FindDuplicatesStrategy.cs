using System;

namespace PluginDuplicatesFinder.Views
{
    /// <summary>
    /// Strategy indicating what kind of objects to look for duplicates, or only for sections and nodes,
    /// or both.
    /// </summary>
    [Flags]
    public enum FindDuplicatesStrategy
    {
        /// <summary>
        /// Look for duplicated sections.
        /// </summary>
        Sections = 1,
        /// <summary>
        /// Look for duplicated nodes.
        /// </summary>
        Nodes = 2,
        /// <summary>
        /// Look for both.
        /// </summary>
        SectionsAndNodes = Sections | Nodes,
    }
}
