/*
 * Adjusts the export model's nodes and sections before they are written. Nodes whose key ends in
 * _GN, _RN or _DP lose the suffix and take the point of the node with the shortened key, and each
 * node whose point changes is recorded by primary key. Sections that start or end at a recorded
 * node then have that endpoint replaced. Every node with a V_OBJ_Shape_WKT_Z value also has it
 * copied into OBJ_Spare15. All changes are made in place on the model's entity objects.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.Data;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.MQData;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.ExportHandlers
{
    public class PreConditionUpdateHandler : DataExchangeHandler
    {
        ValvariaModelExport _vxModel;

        public PreConditionUpdateHandler(DataExchangeHandler successor)
            : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            _vxModel = context.GetValvariaModel<ValvariaModelExport>();
            var modifiedNodeShapes = UpdateRegionNodeShapes();
            UpdateSectionEndPoints(modifiedNodeShapes);
        }

        private Dictionary<Guid, string> UpdateRegionNodeShapes()
        {
            Dictionary<Guid, string> modifiedShapes = new Dictionary<Guid, string>();

            // Each suffix is three characters long, which the Substring below relies on.
            string[] suffixes = new[] { "_GN", "_RN", "_DP" };
            foreach (var node in _vxModel.Nodes)
            {
                if (suffixes.Any(suffix => node.OBJ_Key.EndsWith(suffix)))
                {
                    // For example, "MH12_GN" becomes "MH12", and the first node whose key is
                    // exactly "MH12" is looked up.
                    string originalKey = node.OBJ_Key.Substring(0, (node.OBJ_Key.Length - 3));
                    var originalNode = _vxModel.Nodes.FirstOrDefault(x => x.OBJ_Key == originalKey);

                    // The key is shortened even when no node with that key exists.
                    node.OBJ_Key = originalKey;
                    if (originalNode != null)
                    {
                        // Only nodes whose shape converts to a point are used; otherwise the
                        // suffixed node keeps its shape.
                        WKTPoint originalWKT = WKT.Parse(originalNode.OBJ_Shape_WKT).ToWKTPoint();
                        if (originalWKT != null)
                        {
                            string originalShapeWKT = originalWKT.ToString();
                            // The node is recorded only when its WKT text differs from the
                            // original's; the recorded value is that point in its ToString form.
                            if (originalShapeWKT != node.OBJ_Shape_WKT)
                            {
                                node.OBJ_Shape_WKT = ShapeWKTHelper.ToWKTPoint(originalWKT.coord.X, originalWKT.coord.Y, originalWKT.coord.Z);
                                modifiedShapes.Add(node.OBJ_PK, originalShapeWKT);
                            }
                        }
                    }
                }

                // Runs for every node, suffixed or not.
                decimal? vOBJ_Shape_WKT_Z = node.V_OBJ_Shape_WKT_Z;
                if (vOBJ_Shape_WKT_Z != null)
                {
                    node.OBJ_Spare15 = vOBJ_Shape_WKT_Z;
                }
            }

            return modifiedShapes;
        }

        private void UpdateSectionEndPoints(Dictionary<Guid, string> modifiedNodeShapes)
        {
            // Nothing changed, so the sections need no pass.
            if (modifiedNodeShapes.Count == 0)
            {
                return;
            }

            foreach (var section in _vxModel.Sections)
            {
                // One section can take both a from-node and a to-node update.
                if (section.OBJ_FromNode_REF.HasValue && modifiedNodeShapes.TryGetValue(section.OBJ_FromNode_REF.Value, out string fromShape))
                {
                    UpdateSectionShape(section, fromShape, true);
                }

                if (section.OBJ_ToNode_REF.HasValue && modifiedNodeShapes.TryGetValue(section.OBJ_ToNode_REF.Value, out string toShape))
                {
                    UpdateSectionShape(section, toShape, false);
                }
            }
        }

        /// <summary>
        /// With upstream true (the from-node) the last point is replaced, otherwise the first; in a
        /// three-point section these are index 2 and index 0.
        /// </summary>
        private void UpdateSectionShape(SECTION section, string shape, bool upstream)
        {
            // Sections that have no shape, or whose shape does not parse, are left as they are.
            if (string.IsNullOrWhiteSpace(section.OBJ_Shape_WKT))
            {
                return;
            }

            ShapeWKT sectionShapeWKT = ShapeWKT.Parse(section.OBJ_Shape_WKT);
            ShapeWKT nodeShapeWKT = ShapeWKT.Parse(shape);
            if (sectionShapeWKT == null || nodeShapeWKT == null)
            {
                return;
            }
            if (upstream)
            {
                // The node shape's first point is written over the chosen section point, and the
                // result is written back as WKT text.
                sectionShapeWKT.ReplacePoint(sectionShapeWKT.Points.Count() - 1, nodeShapeWKT.Points.First());
            }
            else
            {
                sectionShapeWKT.ReplacePoint(0, nodeShapeWKT.Points.First());
            }
            section.OBJ_Shape_WKT = sectionShapeWKT.ToWKTString();
        }
    }
}
