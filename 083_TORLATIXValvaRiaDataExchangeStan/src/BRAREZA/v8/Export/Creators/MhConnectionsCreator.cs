/*
 * Writes one Macp8Connection to the shared standard model for each pipe entry of the manhole whose
 * inspection is insPk. The code first resolves the inspection to its node key. It then walks that
 * node's entries and copies their fields. The entry type is translated into an inlet or outlet
 * direction. A structure id taken from the linked section's key fills in when the entry has none
 * of its own. The isImperial flag only controls how many decimals the rim-to-invert value gets.
 */
using System;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Entities;
using EF = TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Export.Creators
{
    /// <summary>
    /// MAN Hole
    /// </summary>
    public class MhConnectionsCreator
    {
        private readonly Base.Infrastructure.ValvariaModelExport m_model;
        private readonly MACP8Model m_standardModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="MhConnectionsCreator"/> class.
        /// </summary>
        /// <param name="model"></param>
        /// <param name="standardModel"></param>
        public MhConnectionsCreator(Base.Infrastructure.ValvariaModelExport model, MACP8Model standardModel)
        {
            m_model = model;
            m_standardModel = standardModel;
        }

        /// <summary>
        /// Builds the specified ins pk.
        /// </summary>
        /// <param name="insPk">The ins pk.</param>
        /// <param name="inspectionId">The inspection index.</param>
        public void Build(Guid insPk, Guid inspectionId, bool isImperial)
        {
            // nodePk is null when no node inspection has this key.
            Guid? nodePk = m_model.NodeInspections.FirstOrDefault(ins => ins.INS_PK.Equals(insPk))?.NODE.OBJ_PK;
            foreach (EF.NODENTRY entry in m_model.NodeEntries.Where(entry => entry.NOE_Node_FK.Equals(nodePk)))
            {
                Macp8Connection item = new Macp8Connection();
                item.ConnectionId = Guid.NewGuid();
                item.InspectionId = inspectionId;
                // A missing sort order is written as the pipe number "0", and a missing clock
                // position below as 0.
                item.PipeNumber = entry.NOE_SortOrder?.ToString() ?? "0";
                item.ClockPosition = entry.NOE_ClockPosition ?? 0;
                // The drop value becomes the rim-to-invert text, and its precision depends on the
                // unit system.
                item.RimToInvert = UseImperialFormat(entry.NOE_Drop, isImperial);
                GetNodeType(entry, item);
                item.Material = entry.NOE_Material;
                item.Shape = entry.NOE_Shape;
                // Sizes without a value stay null rather than defaulting to 0.
                item.Height = entry.NOE_Size1.HasValue ? (int?)(entry.NOE_Size1.Value) : null;
                item.Width = entry.NOE_Size2.HasValue ? (int?)(entry.NOE_Size2.Value) : null;
                item.PipeCondition = entry.NOE_PipeCondition;
                item.SealCondition = entry.NOE_SealCondition;
                item.PipeType = entry.NOE_SpecialCondition;
                // An entry's own StructureID is preferred. The section lookup is used only when
                // that field is null or empty.
                item.StructureId = string.IsNullOrEmpty(entry.NOE_StructureID) ? MapStructureId(entry.NOE_Section_REF) : entry.NOE_StructureID;
                item.Comments = entry.NOE_Memo;
                m_standardModel.Connections.Add(item);
            }
        }

        /// <summary>
        /// Only INL maps to "I" and only OUL maps to "O". Any other type leaves Direction
        /// untouched.
        /// </summary>
        private static void GetNodeType(EF.NODENTRY entry, Macp8Connection item)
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
        /// An empty string, not null, is returned both when there is no section reference and when
        /// no section has that key.
        /// </summary>
        private string MapStructureId(Guid? sectionRef)
        {
            if (!sectionRef.HasValue)
            {
                return string.Empty;
            }

            EF.SECTION section = m_model.Sections.FirstOrDefault(f => f.OBJ_PK == sectionRef);
            if (section == null)
            {
                return string.Empty;
            }

            return section.OBJ_Key;
        }

        /// <summary>
        /// Imperial values get one decimal and metric values get two, so 3.456 becomes "3.5" or
        /// "3.46". A null drop stays null.
        /// </summary>
        private string UseImperialFormat(decimal? val, bool isImperial)
        {
            if (!val.HasValue)
            {
                return null;
            }

            if (isImperial)
            {
                return val.Value.ToString("#0.0");
            }

            return val.Value.ToString("#0.00");
        }
    }
}
