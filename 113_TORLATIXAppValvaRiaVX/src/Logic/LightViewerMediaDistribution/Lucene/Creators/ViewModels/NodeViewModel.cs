/*
 * Supplies a node's column values as strings for indexing, but always gives an empty string for
 * the OBJ_CleverScan column.
 */
using TORLATIX.ValvaRia.Data.EF;
using System;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.LightViewerMediaDistribution.Lucene.Creators.ViewModels
{
    internal class NodeViewModel
    {
        public NODE Node { get; private set; }

        public NodeViewModel(NODE node)
        {
            Node = node;
        }

        public string GetValue(string columnName)
        {
            if (columnName == "OBJ_CleverScan")
                return string.Empty;
            return Convert.ToString(Node.GetValue(columnName));
        }
    }
}
