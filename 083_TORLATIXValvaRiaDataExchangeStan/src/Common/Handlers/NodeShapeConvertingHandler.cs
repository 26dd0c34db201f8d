/*
 * Rewrites the cover point of non-connector nodes whose geometry text begins with "LINESTRING".
 * Each such node's WKT is parsed, and when the result is a point shape, its first point is passed
 * to the node's UpdateCoverPoint.
 */
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers
{
    public class NodeShapeConvertingHandler : DataExchangeHandler
    {
        public NodeShapeConvertingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            ValvariaModelImport model = context.GetValvariaModel<ValvariaModelImport>();
            UpdateNodesShape(model);
        }

        private void UpdateNodesShape(ValvariaModelImport model)
        {
            foreach (NODE node in model.Nodes.Where(n => ShouldConvertNodeShape(n)))
            {
                if (ShapeWKT.Parse(node.OBJ_Shape_WKT) is PointShape shape)
                {
                    // Only the first point of the parsed shape is used.
                    Point3D point = shape.Points.FirstOrDefault();
                    node.UpdateCoverPoint(point);
                }
            }
        }

        private bool ShouldConvertNodeShape(NODE node)
        {
            // The prefix test ignores case, and a null WKT yields false.
            return node != null
                    && node.OBJ_Type != "CON"
                    && (node.OBJ_Shape_WKT?.StartsWith(WKTType.LINESTRING.ToString(), System.StringComparison.OrdinalIgnoreCase) ?? false);
        }
    }
}
