/*
 * Groups the SIA405 records gathered under one OBJ_PK: a Deckel list that starts empty, one
 * Normschacht and one Abwasserknoten.
 */
using System.Collections.Generic;
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.SIA405;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Infrastructure
{
    class NodeData
    {
        public NodeData(System.Guid objPk)
        {
            OBJ_PK = objPk;
        }

        public System.Guid OBJ_PK { get; private set; }
        public List<Deckel> Covers { get; set; } = new List<Deckel>();
        public Normschacht Manhole { get; set; }
        public Abwasserknoten SewerageNode { get; set; }
    }
}
