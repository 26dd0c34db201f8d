/*
 * When the import config enables it, fills in a missing Z value on connector ("CON") nodes. The Z
 * is taken from the main section at the distance where a lateral section joins it. Laterals are
 * sections that reference a main section, a to-node and a distance. Each lateral's to-node that
 * has no Z is given the Z of the point on the main section's line at that distance. The node keeps
 * its X and Y.
 */
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers
{
    public class ImportConnectorNodeMissingCoordHandler : DataExchangeHandler
    {
        public ImportConnectorNodeMissingCoordHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            DataExchangeImportConfig config = context.GetConfig<DataExchangeImportConfig>();
            if (config.CalculateImportConnectorNodeZ)
            {
                ValvariaModelImport model = context.GetValvariaModel<ValvariaModelImport>();
                CalculateMissingConnectorNodeZ(model);
            }
        }

        private void CalculateMissingConnectorNodeZ(ValvariaModelImport vxModel)
        {
            // This selects every lateral with all three references set; whether Z is missing is
            // checked per node below.
            var lateralWithoutZ = vxModel.Sections.Where(l => l.OBJ_Section_REF != null && l.OBJ_ToNode_REF != null && l.OBJ_Distance != null).ToList();
            var mainSectionPks = lateralWithoutZ.Select(t => t.OBJ_Section_REF.Value).Distinct().ToList();
            var mainSections = vxModel.Sections.Where(t => mainSectionPks.Contains(t.OBJ_PK)).ToList();
            var connectorNodePks = lateralWithoutZ.Select(l => l.OBJ_ToNode_REF.Value).Distinct().ToList();
            // Only connector nodes are candidates. Laterals pointing to any other node type find
            // no match and are skipped.
            var connectorNodes = vxModel.Nodes.Where(n => n.OBJ_Type == "CON" && connectorNodePks.Contains(n.OBJ_PK)).ToList();
            foreach (SECTION lateral in lateralWithoutZ)
            {
                NODE connectorNode = connectorNodes.FirstOrDefault(n => n.OBJ_PK == lateral.OBJ_ToNode_REF);

                // A null Z and a Z of exactly 0 both count as missing. Any other value is left
                // alone.
                if (connectorNode == null || connectorNode.V_OBJ_Shape_WKT_Z.GetValueOrDefault() != 0)
                {
                    continue;
                }

                SECTION mainSection = mainSections.FirstOrDefault(s => s.OBJ_PK == lateral.OBJ_Section_REF);
                // The main section is used only if its WKT parses to a line shape; otherwise the
                // node stays unchanged.
                if (mainSection != null && ShapeWKT.Parse(mainSection.OBJ_Shape_WKT) is ILineShape mainSectionShape)
                {
                    double distance = (double)lateral.OBJ_Distance.Value;
                    Point3D obsPoint = mainSectionShape.GetPointOnShape(distance, false);
                    // Only Z is replaced from the sampled point; the existing cover point supplies
                    // X and Y.
                    connectorNode.UpdateCoverPoint(point => new Point3D
                    {
                        X = point.X,
                        Y = point.Y,
                        Z = obsPoint.Z
                    });
                }
            }
        }
    }
}
