/*
 * Plain holder for a node's primary key, key, object group, group number and asset number.
 */
using System;

namespace TORLATIX.ValvaRia.LOGIC.ObjectAutoNaming
{
    public class NodeAutoNamingParameters
    {
        public Guid NodePk { get; set; }
        public string NodeKey { get; set; }
        public string NodeObjGroup { get; set; }
        public string NodeObjGroupNo { get; set; }
        public string NodeAssetNumber { get; set; }
    }
}
