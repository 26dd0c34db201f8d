/*
 * Turns the entries attached to one node into connection rows for an inspection. Code fields such
 * as direction, material, shape, seal condition and special condition are mapped through
 * ExportConverter. ConnectionId is numbered from a counter that persists across Build calls.
 */
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common.BRAREZA;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Export.Creators
{
    public class MhV4_4ConnectionsCreator
    {
        /// <summary>
        /// Starts at 1 and is never reset, so connection ids keep rising across every node this
        /// instance exports.
        /// </summary>
        private int index;

        private readonly ValvariaModelExport m_model;
        private readonly MacpV4_4 m_standardModel;

        public MhV4_4ConnectionsCreator(ValvariaModelExport model, MacpV4_4 standardModel)
        {
            m_model = model;
            m_standardModel = standardModel;
            index = 1;
        }

        public void Build(int InspectionId, System.Guid nodeRef, bool isImperial)
        {
            // Entries are matched on the node key, not on the inspection, so each inspection of a
            // node gets its own copy of that node's connections.
            var entries = m_model.NodeEntries.Where(x => x.NOE_Node_FK == nodeRef).ToList();

            foreach (var entry in entries)
            {
                var connection = new MacpConnectionsV4_4();

                connection.ConnectionId = index++;
                connection.InspectionId = InspectionId;
                // The sort order is written as text and becomes "0" when missing.
                connection.PipeNumber = entry.NOE_SortOrder?.ToString() ?? "0";
                connection.ClockPosition = entry.NOE_ClockPosition;
                // Drop is passed with the unit flag to ExportConverter.ToImperialFormat2, unlike
                // the other measures here, which are copied without any unit handling.
                connection.RimToInvert = ExportConverter.ToImperialFormat2(entry.NOE_Drop, isImperial);
                connection.Direction = ExportConverter.MapEntryDirectionToLabel(entry.NOE_Type);
                connection.Material = ExportConverter.MapNodeMaterialToLabel(entry.NOE_Material);
                connection.Shape = ExportConverter.MapShapeToLabel(entry.NOE_Shape);
                // A missing Size1 gives a height of 0, while a missing Size2 on the next line
                // leaves the width null.
                connection.Height = (int?)entry.NOE_Size1 ?? 0;
                connection.Width = entry.NOE_Size2 == null ? (int?)null : (int?)entry.NOE_Size2; // NULL!!! (LTWIN-2317)
                connection.SealCondition = ExportConverter.MapSealConditionToValue(entry.NOE_SealCondition);
                connection.StructureId = entry.NOE_StructureID;
                connection.SpecialCondition = ExportConverter.MapSpecialConditionToValue(entry.NOE_SpecialCondition);
                m_standardModel.Connections.Add(connection);
            }
        }
    }
}
