/*
 * Builds connection records for the entries of the node that an inspection belongs to. Build finds
 * the node key through the inspection, then turns each matching entry into a MacpConnection with a
 * running id, a formatted drop, sizes and a structure id. It then sets the direction from the
 * entry type and adds the connection to the standard model. The id counter starts at 1 and keeps
 * counting across Build calls.
 */
using System;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v7.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v7.Export.Creators
{
    public class MhConnectionsCreator
    {
        private int index;
        private readonly ValvariaModelExport m_model;
        private readonly MACP7Model m_standardModel;

        public MhConnectionsCreator(ValvariaModelExport model, MACP7Model standardModel)
        {
            m_model = model;
            m_standardModel = standardModel;
            index = 1;
        }

        public void Build(Guid insPk, int inspectionId, bool isImperial)
        {
            // The ?. only covers a missing inspection: nodePk is then null and the entries are
            // compared against null.
            var nodePk = m_model.NodeInspections.FirstOrDefault(ins => ins.INS_PK.Equals(insPk))?.NODE.OBJ_PK;

            foreach (var entry in m_model.NodeEntries.Where(entry => entry.NOE_Node_FK.Equals(nodePk)))
            {
                // PipeNumber falls back to "0" without a sort order; StructureId prefers the
                // entry's own id and otherwise uses the key of its referenced section.
                var connection = new MacpConnection
                {
                    ConnectionId = index++,
                    InspectionId = inspectionId,
                    PipeNumber = entry.NOE_SortOrder?.ToString() ?? "0",
                    ClockPosition = entry.NOE_ClockPosition,
                    RimToInvert = UseImperialFormat(entry.NOE_Drop, isImperial),
                    Material = entry.NOE_Material,
                    Shape = entry.NOE_Shape,
                    Height = entry.NOE_Size1.HasValue ? (int?)entry.NOE_Size1.Value : null,
                    Width = entry.NOE_Size2.HasValue ? (int?)entry.NOE_Size2.Value : null,
                    PipeCondition = entry.NOE_PipeCondition,
                    SealCondition = entry.NOE_SealCondition,
                    PipeType = entry.NOE_SpecialCondition,
                    StructureId = !string.IsNullOrEmpty(entry.NOE_StructureID) ? entry.NOE_StructureID : MapStructureId(entry.NOE_Section_REF),
                    Comments = entry.NOE_Memo
                };

                // Only INL and OUL set Direction, to "I" and "O"; any other type leaves it unset.
                GetNodeType(entry, connection);

                m_standardModel.Connections.Add(connection);
            }
        }

        private static void GetNodeType(ValvaRia.Data.EF.NODENTRY entry, MacpConnection item)
        {
            switch (entry.NOE_Type)
            {
                case "INL":
                    item.Direction = "I";
                    break;
                case "OUL":
                    item.Direction = "O";
                    break;
            }
        }

        /// <summary>
        /// Gives an empty string when the reference is missing or no section has that key,
        /// otherwise the section's OBJ_Key.
        /// </summary>
        private string MapStructureId(Guid? sectionRef)
        {
            if (!sectionRef.HasValue)
                return string.Empty;

            var section = m_model.Sections.FirstOrDefault(f => f.OBJ_PK == sectionRef.Value);

            if (section == null)
                return string.Empty;

            return section.OBJ_Key;
        }

        /// <summary>
        /// Drop formatting matches the conditions export: 2.456 gives "2.5" for imperial and "2.46"
        /// otherwise, and a missing drop stays null.
        /// </summary>
        private string UseImperialFormat(decimal? val, bool isImperial)
        {
            if (!val.HasValue)
            {
                return null;
            }

            return isImperial ? val.Value.ToString("#0.0") : val.Value.ToString("#0.00");
        }
    }
}
