/*
 * Groups the Interlis objects built for one node under OBJ_PK, which only the constructor sets:
 * the manhole, the sewerage node and any covers, with the cover list starting empty.
 */
using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Infrastructure
{
    internal class NodeData
    {
        public NodeData(Guid objPk)
        {
            this.OBJ_PK = objPk;
        }

        public Guid OBJ_PK { get; private set; }

        public Normschacht Manhole { get; set; }

        public Abwasserknoten SewerageNode { get; set; }

        public List<Deckel> Covers { get; set; } = new List<Deckel>();
    }
}
