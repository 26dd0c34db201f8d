/*
 * Builds the 3D graph model of one node from an in-memory node model. PrepareGraphNode first calls
 * PrepareNode, which sizes and names the node from its row, its chamber part and its current
 * inspection. It then calls PrepareInletsAndOutlets, which attaches one connection per live node
 * entry. The section linked to each entry is loaded from the user database and made into a graph
 * section by PrepareSectionForEntry, which orients it by whether the entry is an inlet. Conversion
 * of raw sizes into drawn sizes and shapes is left to the base class's SetDiameters and
 * SetEntryParameters.
 */
using System;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.NodeEntry;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.NodePart;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.GraphDrawing;
using TORLATIX.ValvaRia.GraphDrawing.Model;
using GraphNode = TORLATIX.ValvaRia.GraphDrawing.Model.Node;
using GraphSection = TORLATIX.ValvaRia.GraphDrawing.Model.Section;

using static TORLATIX.ValvaRia.Data.EF.ModelExtensions;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node
{
    /// <summary>
    /// Reads all node data from the INodeObjectModel given at construction; the database, template
    /// and group and strang flags are passed on to the base class.
    /// </summary>
    public class Node3DDataProvider : GraphDataProvider
    {
        private readonly INodeObjectModel _nodeModel;

        internal Node3DDataProvider(INodeObjectModel nodeModel, UserDatabase userDatabase, Guid nodeTemplate, bool hasGroup, bool isStrang)
            : base(userDatabase, nodeTemplate, hasGroup, isStrang)
        {
            _nodeModel = nodeModel;
        }

        public override GraphNode PrepareGraphNode(NODE node, Guid? inspectionId = null)
        {
            // The node is built before its connections because each section made for an entry
            // points back at this node and its Key.
            var graphNode = PrepareNode();
            PrepareInletsAndOutlets(graphNode);

            return graphNode;
        }

        private GraphNode PrepareNode()
        {
            var graphNode = new GraphNode();
            
            var nodeRow = _nodeModel.Nodes.FirstOrDefault(row => row.Id == _nodeModel.NodeId);
            // The chamber is the first non-deleted node part whose NOP_Type is "CHA"; with none,
            // ChamberShape stays null and both chamber sizes become 0.
            var chamberNodeChoice = _nodeModel.NodeParts.Where(nodPart => !nodPart.IsDeleted && "CHA".Equals(nodPart.GetValue("NOP_Type"))).FirstOrDefault();
            // Node sizes stay null when unset, while chamber sizes and depth to invert fall back
            // to 0 through the 0M default.
            var diameters = new Diameters{
                NodeShape = nodeRow.GetValue("OBJ_Shape")?.ToString(),
                NodeSize1 = (double?)(decimal?)nodeRow.GetValue("OBJ_Size1"),
                NodeSize2 = (double?)(decimal?)nodeRow.GetValue("OBJ_Size2"),
                ChamberShape = chamberNodeChoice?.GetValue("NOP_Shape")?.ToString(),
                ChamberSize1 = Convert.ToDouble(chamberNodeChoice?.GetValue("NOP_Size1") ?? 0M),
                ChamberSize2 = Convert.ToDouble(chamberNodeChoice?.GetValue("NOP_Size2") ?? 0M),
                NodeDepthToInvert = Convert.ToDouble(nodeRow.GetValue("OBJ_DepthToInvert") ?? 0M)
            };
            
            
            double height;
            double widthSize;
            double heightSize;
            GraphNode.NodeShape shape;
            // SetDiameters turns these raw sizes into the node's drawn height, width size, height
            // size and shape.
            SetDiameters(diameters, out height, out widthSize, out heightSize, out shape);

            graphNode.Key = _nodeModel.CurrentNode.OBJ_PK;
            // Strang projects show the asset number as the node name, others show the object key.
            graphNode.Name = WCProject.CurrentProject.IsStrang ? _nodeModel.CurrentNode.OBJ_AssetNumber : _nodeModel.CurrentNode.OBJ_Key;
            graphNode.Type = _nodeModel.CurrentNode.OBJ_Type;
            graphNode.Shape = shape;
            graphNode.Height = height;
            graphNode.WidthSize = widthSize;
            graphNode.HeightSize = heightSize;
            // Clearing both lists leaves PrepareInletsAndOutlets as the only source of connections
            // on this node.
            graphNode.InLets.Clear();
            graphNode.OutLets.Clear();
            // Orientation references are copied only when a current inspection exists; otherwise
            // the node keeps its own values.
            if (_nodeModel.CurrentNodInsp != null)
            {
                graphNode.LongSideRef = _nodeModel.CurrentNodInsp.V_INS_LongSideRef;
                graphNode.NorthDirection = _nodeModel.CurrentNodInsp.V_INS_NorthDirection;
                graphNode.RadialRef = _nodeModel.CurrentNodInsp.V_INS_RadialRef;
            }
            return graphNode;
        }

        protected override void PrepareInletsAndOutlets(GraphNode graphNode)
        {
            // Ids of the sections referenced by live entries, used only to narrow the database
            // query below.
            var sectionIds = _nodeModel.NodeEntries
                .Where(nodEntry => !nodEntry.IsDeleted && nodEntry.GetValue("NOE_Section_REF") != null)
                .Select(nodEntry => (Guid)nodEntry.GetValue("NOE_Section_REF"));

            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                // This is a query, not a list: each FirstOrDefault in the loop runs it against the
                // same context and narrows it further by the entry's own section id.
                var sectionRows = context.SECTION.Where(section => sectionIds.Contains(section.OBJ_PK) && section.OBJ_Deleted == null);

                // Every live entry becomes a connection, even one with no section reference:
                // sectionId is then null, no row matches, PrepareSectionForEntry returns null and
                // the connection is added without a section.
                foreach (var nodeEntry in _nodeModel.NodeEntries.Where(nodEntry => !nodEntry.IsDeleted))
                {
                    Guid? sectionId = (Guid?)nodeEntry.GetValue("NOE_Section_REF");
                    var graphSection = PrepareSectionForEntry(sectionRows.FirstOrDefault(sec => sec.OBJ_PK == sectionId), nodeEntry, graphNode);
                    var diameter = new Diameters
                    {
                        EntrySize1 = Convert.ToDouble(nodeEntry.GetValue("NOE_Size1")),
                        EntrySize2 = Convert.ToDouble(nodeEntry.GetValue("NOE_Size2")),
                        EntryDrop = Convert.ToDouble(nodeEntry.GetValue("NOE_Drop")),
                        EntryBackDrop = Convert.ToDouble(nodeEntry.GetValue("NOE_BackDrop")),
                        EntryClockPosition = (int?)nodeEntry.GetValue("NOE_ClockPosition"),
                        EntryShape = nodeEntry.GetValue("NOE_Shape")?.ToString(),
                        EntryBackdDropDia = Convert.ToDouble(nodeEntry.GetValue("NOE_BackdropDia"))
                    };
                    float height;
                    float widthSize;
                    float heightSize;
                    float circumferencePosition;
                    float heightPosition;
                    int clockPosition;
                    EShape shape;
                    SetEntryParameters(diameter, graphSection, out height, out widthSize, out heightSize, out circumferencePosition, out heightPosition, out clockPosition, out shape);
                    // NOE_Type is upper-cased so that the connection kind does not depend on how
                    // the stored value is cased.
                    graphNode.AddConnection(nodeEntry.GetValue("NOE_Type").ToString().ToUpperInvariant(), graphSection, nodeEntry.Id, sectionId, clockPosition, 0,
                                            height, widthSize, heightSize, circumferencePosition, heightPosition, shape);
                }
            });
        }
        
        /// <summary>
        /// Returns null when the section row is missing or when the entry is not a
        /// NodeEntryRowModel.
        /// </summary>
        protected override GraphSection PrepareSectionForEntry(SECTION sectionEntity, object entryObject, GraphNode graphNode)
        {
            if (sectionEntity == null || !(entryObject is NodeEntryRowModel nodeEntry))
            {
                return null;
            }

            // An inlet section runs into this node, so the node is its ToNode; any other entry
            // type makes the node the FromNode and leaves the far end null.
            var entryIsInlet = "INL".Equals(nodeEntry.GetValue("NOE_Type"));
            var graphSection = new GraphSection
            {
                Key = sectionEntity.OBJ_PK,
                Name = WCProject.CurrentProject.HasGroup ? sectionEntity.OBJ_AssetNumber : sectionEntity.OBJ_Key,
                SectionRefForLateral = sectionEntity.OBJ_Section_REF,
                FromNode = entryIsInlet ? null : graphNode,
                FromNodeKey = entryIsInlet ? (Guid?)null : graphNode.Key,
                ToNode = entryIsInlet ? graphNode : null,
                ToNodeKey = entryIsInlet ? graphNode.Key : (Guid?)null,
            };
            return graphSection;
        }
    }
}
