using TORLATIX.Core;
using System;

namespace PluginDuplicatesFinder.Models
{
    /// <summary>
    /// Represents duplicated data object.
    /// </summary>
    public interface IDuplicateData
    {
        /// <summary>
        /// Name of the object.
        /// </summary>
        string Name { get; set; }
        /// <summary>
        /// Key of the object.
        /// </summary>
        string Key { get; set; }
        /// <summary>
        /// Pk of the object.
        /// </summary>
        Guid PK { get; set; }
        /// <summary>
        /// Type of the object.
        /// </summary>
        SewerItemType Type { get; set; }
        /// <summary>
        /// Position of the object.
        /// </summary>
        int Position { get; set; }
        /// <summary>
        /// Is the object selected or not.
        /// </summary>
        bool Checked { get; set; }
    }
}
