/*
 * Fixed names of the segment and node tables, one string constant per table. Each group starts
 * with its base table, followed by the tables for its attributes, history, sockets, inspections,
 * messages, protocols, observations and statistics.
 */
namespace Valvaria.Project.Database
{
    /// <summary>
    /// Names of the user database tables of sections (segments), nodes and their inspections.
    /// </summary>
    public static class TableNames
    {
        /// <summary>
        /// Each const value is copied into every assembly that reads it when that assembly
        /// compiles, so a changed name needs those assemblies rebuilt as well.
        /// </summary>
        public const string SEGMENT = "SECTION";
        public const string SEGMENT_ATTRIBUTE = "SECATTR";
        public const string SEGMENT_HISTORY = "SECHIST";
        public const string SEGMENT_SOCKET = "SECSOC";
        public const string SEGMENT_INSPECTION = "SECINSP";
        public const string SEGMENT_MESSAGE = "SECMES";
        public const string SEGMENT_MANHOLE_PROTOCOL = "SECMP";
        public const string SEGMENT_OBSERVATION = "SECOBS";
        public const string SEGMENT_OBSERVATION_MAP_MATCH = "SECOBSMM";
        public const string SEGMENT_INSPECTION_STATISTICS = "SECSTAT";
        /// <summary>
        /// The node group repeats the segment group's kinds and adds building, entry and part
        /// tables that have no segment counterpart.
        /// </summary>
        public const string NODE = "NODE";
        public const string NODE_ATTRIBUTE = "NODATTR";
        public const string NODE_BUILDING = "NODBLDG";
        public const string NODE_ENTRY = "NODENTRY";
        public const string NODE_HISTORY = "NODHIST";
        public const string NODE_PART = "NODPART";
        public const string NODE_SOCKET = "NODSOC";
        public const string NODE_INSPECTION = "NODINSP";
        public const string NODE_MESSAGE = "NODMES";
        public const string NODE_PROTOCOL = "NODMP";
        public const string NODE_OBSERVATION = "NODOBS";
        public const string NODE_OBSERVATION_MAP_MATCH = "NODOBSMM";
        public const string NODE_INSPECTION_STATISTICS = "NODSTAT";
    }
}
