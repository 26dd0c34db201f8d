/*
 * Builds MACP V6 connection rows from the entries of one node. Build takes every entry linked to
 * the given node, maps its codes to labels with extension methods, and appends one row for each
 * entry to Connections. Connection ids come from a counter that starts at 1 and keeps growing
 * across calls on the same instance.
 */
using System;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Base.Common.BRAREZA;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Export.Creators
{
    public class MhV6ConnectionsCreator
    {
        private int index;
        private readonly ValvariaModelExport m_model;
        private readonly MacpV6 m_standardModel;

        public MhV6ConnectionsCreator(ValvariaModelExport model, MacpV6 standardModel, Template.WCTemplate _template)
        {
            m_model = model;
            m_standardModel = standardModel;
            index = 1;
        }

        /// <summary>
        /// isImperial only affects how RimToInvert is formatted.
        /// </summary>
        public void Build(int InspectionId, Guid nodeRef, bool isImperial)
        {
            foreach (var entryNode in m_model.NodeEntries.Where(x => x.NOE_Node_FK == nodeRef).ToList())
            {
                // A missing sort order gives pipe number "0". Sizes are cast to int, so any
                // fractional part is dropped. An explicit structure id wins; otherwise it is
                // looked up from the linked section.
                var connectionV6 = new MacpConnectionsV6
                {
                    ConnectionId = index++,
                    InspectionId = InspectionId,
                    PipeNumber = entryNode.NOE_SortOrder.HasValue
                        ? entryNode.NOE_SortOrder.Value.ToString()
                        : "0",
                    ClockPosition = entryNode.NOE_ClockPosition,
                    RimToInvert = entryNode.NOE_Drop.ToImperialFormat2(isImperial),
                    Direction = entryNode.NOE_Type.MapEntryDirectionToLabel(),
                    Material = entryNode.NOE_Material.MapNodeMaterialToLabel(),
                    Shape = entryNode.NOE_Shape.MapShapeToLabel(),
                    Height = entryNode.NOE_Size1.HasValue ? (int)entryNode.NOE_Size1.Value : (int?)null,
                    Width =  entryNode.NOE_Size2.HasValue ? (int)entryNode.NOE_Size2.Value : (int?)null,
                    PipeCondition = entryNode.NOE_PipeCondition.MapPipeSealContionsV6ToLabel(),
                    SealCondition = entryNode.NOE_SealCondition.MapPipeSealContionsV6ToLabel(),
                    StructureId = string.IsNullOrEmpty(entryNode.NOE_StructureID) 
                                    ? MapStructureId(entryNode.NOE_Section_REF)
                                    : entryNode.NOE_StructureID,
                    SpecialCondition = entryNode.NOE_SpecialCondition.MapSpecialConditionToValue(),
                    Comments = entryNode.NOE_Memo
                };
                
                m_standardModel.Connections.Add(connectionV6);
            }
        }

        /// <summary>
        /// Returns an empty string when there is no section reference, no section with that key, or
        /// no OBJ_Key; otherwise it returns the first matching section's key.
        /// </summary>
        private string MapStructureId(Guid? sectionRef)
        {
            if (!sectionRef.HasValue)
            {
                return string.Empty;
            }

            return m_model.Sections.FirstOrDefault(f => f.OBJ_PK == sectionRef.Value)?.OBJ_Key ?? string.Empty;
        }
    }
}
