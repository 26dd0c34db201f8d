/*
 * Writes one connection row to the standard model for each entry of a given node. Build selects
 * the NodeEntries of that node and converts their codes to labels or values through
 * ExportConverter. The connection id counter lives on the instance and keeps rising across calls.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common.BRAREZA;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Entities;
using System;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Export.Creators
{
    public class MhV4_2ConnectionsCreator
    {
        /// <summary>
        /// Next ConnectionId; it starts at 1 and is never reset between nodes.
        /// </summary>
        private int index;
        private readonly ValvariaModelExport m_model;
        private readonly MacpV4_2 m_standardModel;

        public MhV4_2ConnectionsCreator(ValvariaModelExport model, MacpV4_2 standardModel)
        {
            m_model = model;
            m_standardModel = standardModel;
            index = 1;
        }

        /// <summary>
        /// InspectionId is the caller's inspection index, and nodeRef selects which entries are
        /// exported.
        /// </summary>
        public void Build(int InspectionId, Guid nodeRef, bool isImperial)
        {
            // Entries come in the order NodeEntries yields them; NOE_SortOrder only fills
            // PipeNumber and does not sort them.
            var connections = m_model.NodeEntries.Where(x => x.NOE_Node_FK == nodeRef);
            foreach (var connection in connections)
            {
                // A missing sort order gives PipeNumber "0", and 3 gives "3". A missing NOE_Size1
                // makes Height 0, while a missing NOE_Size2 leaves Width null. The drop is
                // formatted according to isImperial.
                var nassconnection = new MacpConnectionsV4_2()
                {
                    ConnectionId = index++,
                    InspectionId = InspectionId,
                    PipeNumber = (connection.NOE_SortOrder?.ToString() ?? "0"),
                    ClockPosition = connection.NOE_ClockPosition,
                    RimToInvert = ExportConverter.ToImperialFormat2(connection.NOE_Drop, isImperial),
                    Direction = ExportConverter.MapEntryDirectionToLabel(connection.NOE_Type),
                    Material = ExportConverter.MapNodeMaterialToLabel(connection.NOE_Material),
                    Shape = ExportConverter.MapShapeToLabel(connection.NOE_Shape),
                    Height = connection.NOE_Size1 != null ? (int)connection.NOE_Size1 : 0,
                    Width = connection.NOE_Size2 != null ? (int?)connection.NOE_Size2 : null,
                    SealCondition = ExportConverter.MapSealConditionToValue(connection.NOE_SealCondition),
                    StructureId = connection.NOE_StructureID,
                    SpecialCondition = ExportConverter.MapSpecialConditionToValue(connection.NOE_SpecialCondition)
                };

                m_standardModel.Connections.Add(nassconnection);
            }
        }
    }
}
