using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.Entities
{
    /// <summary>
    /// This class is similar to CoreGroup class, but for one folder/inspection.
    /// Contains a list of sections, nodes and the header information for the file.
    /// </summary>
    public class GroupSufrib
    {
        /// <summary>
        /// The file Header information. Equivalent to ALGE object.
        /// </summary>
        public AlgeSufrib HeaderInformation { get; set; }
        /// <summary>
        /// List op Sections in this group/folder.
        /// </summary>
        public List<RiooSufrib> Sections { get; set; }
        /// <summary>
        /// List op Nodes in this group/folder.
        /// </summary>
        public List<PutSufrib> Nodes { get; set; }

        /// <summary>
        /// The directory path for this group/folder.
        /// </summary>
        public string DirectoryPath { get; set; }

    }
}
