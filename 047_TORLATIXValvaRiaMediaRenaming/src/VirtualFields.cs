/*
 * Names of fields referenced by key, such as seq, rnd, node ids, times and counters. They are
 * static readonly fields, not constants, so they cannot serve as switch case labels or attribute
 * arguments, and the class has no instance members.
 */
namespace TORLATIX.ValvaRia.MediaRenaming
{
    public class VirtualFields
    {
        public static readonly string Sequence = "seq";

        public static readonly string Random = "rnd";

        public static readonly string UpstreamNodeId = "UpstreamNodeId";

        public static readonly string DownstreamNodeId = "DownstreamNodeId";

        public static readonly string StartNodeId = "StartNodeId";

        public static readonly string EndNodeId = "EndNodeId";

        public static readonly string NodeId = "NodeId";

        public static readonly string InsTime = "InsTime";

        public static readonly string MediaCreationTime = "MediaCreationTime";

        public static readonly string InspectionCounter = "InspectionCounter";

        public static readonly string NodeCounter = "NodeCounter";

        public static readonly string OperatorKey = "OperatorKey";

        public static readonly string PicutresAsAB = "[A|B]";
    }
}
