/*
 * Fills in missing section depths at both ends from the Z coordinates of the node and section
 * shapes in the imported model. It first builds a lookup from node primary key to node Z. Nodes
 * are left out when they have no shape, have type "CON" or have no Z value; a duplicate key makes
 * ToDictionary throw. Each section with a shape of two or more points then gets a depth only where
 * the depth is empty and the node reference is set.
 */
using System;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers
{
    public class SetSectionDepthBasedOnShapeHandler : DataExchangeHandler
    {
        public SetSectionDepthBasedOnShapeHandler(DataExchangeHandler successor) : base(successor)
        {
        }
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            SetSectionDepthBasedOnShape(context.GetValvariaModel<ValvariaModelImport>());
        }
        private static void SetSectionDepthBasedOnShape(ValvariaModelImport model)
        {
            var nodes = model.Nodes
                .Where(x => !string.IsNullOrEmpty(x.OBJ_Shape_WKT) && x.OBJ_Type != "CON")
                .Where(x => x.V_OBJ_Shape_WKT_Z.HasValue)
                .ToDictionary(x => x.OBJ_PK, x => x.V_OBJ_Shape_WKT_Z.Value);
            foreach (var sec in model.Sections.Where(sec => !string.IsNullOrEmpty(sec.OBJ_Shape_WKT)))
            {

                var shape = ShapeWKT.Parse(sec.OBJ_Shape_WKT);
                // A null Points list makes the comparison false, so such sections are skipped like
                // single-point shapes.
                if (shape != null && shape.Points?.Count() > 1)
                {
                    var start = shape.Points.First();
                    var end = shape.Points.Last();

                    if (!sec.OBJ_FromNodeDepth.HasValue && sec.OBJ_FromNode_REF.HasValue)
                    {
                        // The from-node depth is measured against the last shape point: a node Z
                        // of 12.5 and an end Z of 10.0 give 2.5. A difference within 0.001 of
                        // exactly 1 leaves the depth empty.
                        if (nodes.TryGetValue(sec.OBJ_FromNode_REF.Value, out var z) && Math.Abs((double)z - end.Z - 1) > 0.001)
                        {
                            sec.OBJ_FromNodeDepth = z - (decimal)end.Z;
                        }
                    }

                    if (!sec.OBJ_ToNodeDepth.HasValue && sec.OBJ_ToNode_REF.HasValue)
                    {
                        // The to-node depth mirrors this against the first shape point, with the
                        // same exclusion of a difference of 1.
                        if (nodes.TryGetValue(sec.OBJ_ToNode_REF.Value, out var z) && Math.Abs((double)z - start.Z - 1) > 0.001)
                        {
                            sec.OBJ_ToNodeDepth = z - (decimal)start.Z;
                        }
                    }

                }
            }
        }

    }
}
