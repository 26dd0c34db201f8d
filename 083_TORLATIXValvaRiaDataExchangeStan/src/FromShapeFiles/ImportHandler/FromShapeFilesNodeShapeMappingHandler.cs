/*
 * Applies coordinate values from one imported row to a node's cover and chamber points, and to a
 * node observation's shape or depth. Column names come from the caller's field mappings, with a
 * fixed table of default column names used as fallback. The cover and chamber points start from
 * the node's current values, and only the coordinates present in the row replace them.
 * Observations get a point shape only when a spatial-tools subscription is active and the node
 * type is "REG"; otherwise only their distance and depth are filled in.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using TORLATIX.Core_VX;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.SDK.GIS;
using TORLATIX.ValvaRia.SDK.GIS.Extensions;
using TORLATIX.ValvaRia.SDK.GIS.Features.NodePoint;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.ImportHandler
{
    internal class FromShapeFilesNodeShapeMappingHandler
    {

        private readonly ILincenseProvider _lincenseProvider;

        /// <summary>
        /// Default row column names for the virtual shape fields, used when fieldMappings has no
        /// entry; "X2", "Y2" and "Z2" hold the chamber point.
        /// </summary>
        private static readonly Dictionary<string, string> _nodeVirtualFieldCSVMappings = new Dictionary<string, string>()
        {
            { "V_OBJ_Shape_WKT_X",      "X"  }, { "V_OBJ_Shape_WKT_Y",      "Y"  }, { "V_OBJ_Shape_WKT_Z",      "Z"  },
            { "V_OBJ_Shape_WKT_SMP_X",  "X2" }, { "V_OBJ_Shape_WKT_SMP_Y",  "Y2" }, { "V_OBJ_Shape_WKT_SMP_Z",  "Z2" }
        };
        private static readonly Dictionary<string, string> _observationVirtualFieldCSVMappings = new Dictionary<string, string>()
        {
            { "V_OBS_Shape_WKT_X",      "X"  }, { "V_OBS_Shape_WKT_Y",      "Y"  }, { "V_OBS_Shape_WKT_Z",      "Z"  }
        };

        /// <summary>
        /// Without a provider, a DefaultLicenseProvider is used, so the subscription check always
        /// has an object to call.
        /// </summary>
        public FromShapeFilesNodeShapeMappingHandler(ILincenseProvider lincenseProvider)
        {
            _lincenseProvider = lincenseProvider ?? new DefaultLicenseProvider();
        }

        public bool IsNodeVirtualShapeField(string fieldName)
        {
            return _nodeVirtualFieldCSVMappings.ContainsKey(fieldName);
        }

        /// <summary>
        /// Reads both points from the row before deciding anything; if the cover point ends up as
        /// default(Point3D), the node is left unchanged.
        /// </summary>
        public void UpdateNodeShape(NODE node, Dictionary<string, object> currentRow, IDictionary<string, string> fieldMappings, bool copyZCoordinateToSpare15)
        {
            Point3D coverPoint = GetCoverPoint(node, currentRow, fieldMappings);
            Point3D chamberPoint = GetChamberPoint(node, currentRow, fieldMappings);
            if (coverPoint == default(Point3D))
            {
                return;
            }

            // Both points are updated together only when the row yields a chamber point that
            // differs from the current one; otherwise only the cover is moved, using the node's
            // depth to invert.
            if (chamberPoint != default(Point3D) && chamberPoint != node.V_OBJ_Shape_WKT_Chamber)
            {
                node.UpdateShapePoints(coverPoint, chamberPoint);
            }
            else
            {
                node.OBJ_Shape_WKT = NodeShapePointHelper.CoverVectorUpdate.UpdatePoint(node.OBJ_Shape_WKT, coverPoint, node.OBJ_DepthToInvert);
            }

            // This checks for the default "Z" column, not for a mapped name, and then copies the
            // node's Z value after the update above.
            if (currentRow.ContainsKey(_nodeVirtualFieldCSVMappings["V_OBJ_Shape_WKT_Z"]) && copyZCoordinateToSpare15)
            {
                node.OBJ_Spare15 = node.V_OBJ_Shape_WKT_Z;
            }
        }

        private Point3D GetCoverPoint(NODE node, Dictionary<string, object> currentRow, IDictionary<string, string> fieldMappings)
        {
            Point3D coverPoint = node.V_OBJ_Shape_WKT_Cover ?? default(Point3D);

            string fieldName_OBJ_Shape_WKT_X = GetMappedFieldName(fieldMappings, "V_OBJ_Shape_WKT_X", _nodeVirtualFieldCSVMappings);
            string fieldName_OBJ_Shape_WKT_Y = GetMappedFieldName(fieldMappings, "V_OBJ_Shape_WKT_Y", _nodeVirtualFieldCSVMappings);
            string fieldName_OBJ_Shape_WKT_Z = GetMappedFieldName(fieldMappings, "V_OBJ_Shape_WKT_Z", _nodeVirtualFieldCSVMappings);

            return UpdatePointFromRow(currentRow, coverPoint, fieldName_OBJ_Shape_WKT_X, fieldName_OBJ_Shape_WKT_Y, fieldName_OBJ_Shape_WKT_Z);
        }

        private Point3D GetChamberPoint(NODE node, Dictionary<string, object> currentRow, IDictionary<string, string> fieldMappings)
        {
            Point3D chamberPoint = node.V_OBJ_Shape_WKT_Chamber ?? default(Point3D);

            string fieldName_OBJ_Shape_WKT_V_Chamber_X = GetMappedFieldName(fieldMappings, "V_OBJ_Shape_WKT_SMP_X", _nodeVirtualFieldCSVMappings);
            string fieldName_OBJ_Shape_WKT_V_Chamber_Y = GetMappedFieldName(fieldMappings, "V_OBJ_Shape_WKT_SMP_Y", _nodeVirtualFieldCSVMappings);
            string fieldName_OBJ_Shape_WKT_V_Chamber_Z = GetMappedFieldName(fieldMappings, "V_OBJ_Shape_WKT_SMP_Z", _nodeVirtualFieldCSVMappings);

            return UpdatePointFromRow(currentRow, chamberPoint, fieldName_OBJ_Shape_WKT_V_Chamber_X, fieldName_OBJ_Shape_WKT_V_Chamber_Y, fieldName_OBJ_Shape_WKT_V_Chamber_Z);
        }

        /// <summary>
        /// An explicit mapping wins; otherwise the default table gives the column name, or an empty
        /// string for a field it lacks, and a null table gives null.
        /// </summary>
        private string GetMappedFieldName(IDictionary<string, string> fieldMappings, string fieldName, IDictionary<string, string> shapevirtualFieldMapping)
        {
            if (fieldMappings.ContainsKey(fieldName))
            {
                return fieldMappings[fieldName];
            }
            if (shapevirtualFieldMapping == null)
            {
                return null;
            }
            return shapevirtualFieldMapping.GetValueOrDefault(fieldName, string.Empty);
        }

        private Point3D UpdatePointFromRow(Dictionary<string, object> currentRow, Point3D point, string xFieldName, string yFieldName, string zFieldName)
        {
            if (currentRow.ContainsKey(xFieldName) && currentRow.ContainsKey(yFieldName))
            {
                point.X = System.Convert.ToDouble(currentRow[xFieldName], CultureInfo.InvariantCulture);
                point.Y = System.Convert.ToDouble(currentRow[yFieldName], CultureInfo.InvariantCulture);
            }

            // Z is applied only if the cell is a string that parses, so a boxed number or bad text
            // leaves the old Z in place.
            string zString = currentRow.GetValueOrDefault(zFieldName) as string;
            double z;
            if (double.TryParse(zString, NumberStyles.Any, CultureInfo.InvariantCulture, out z))
            {
                point.Z = z;
            }

            return point;
        }

        /// <summary>
        /// A null node, or any type other than "REG", always falls back to the depth update, even
        /// when the subscription is present.
        /// </summary>
        public void UpdateObservationShapeAndDepth(NODOBS obs, NODE node, Dictionary<string, object> currentRow, IDictionary<string, string> fieldMappings)
        {
            if (_lincenseProvider.CheckSubscription(SubscriptionLicense.KKS_SpatialTools) && 
                (node != null && node.OBJ_Type == "REG"))
            {
                this.UpdateObservationShape(obs, currentRow, fieldMappings);
            }
            else
            {
                this.UpdateObservationDepth(obs, node);
            }
        }

        private void UpdateObservationShape(NODOBS obs, Dictionary<string, object> currentRow, IDictionary<string, string> fieldMappings)
        {
            string fieldName_OBS_Shape_WKT_X = GetMappedFieldName(fieldMappings, "V_OBS_Shape_WKT_X", _observationVirtualFieldCSVMappings);
            string fieldName_OBS_Shape_WKT_Y = GetMappedFieldName(fieldMappings, "V_OBS_Shape_WKT_Y", _observationVirtualFieldCSVMappings);
            string fieldName_OBS_Shape_WKT_Z = GetMappedFieldName(fieldMappings, "V_OBS_Shape_WKT_Z", _observationVirtualFieldCSVMappings);

            string xString = currentRow.GetValueOrDefault(fieldName_OBS_Shape_WKT_X) as string;
            string yString = currentRow.GetValueOrDefault(fieldName_OBS_Shape_WKT_Y) as string;
            string zString = currentRow.GetValueOrDefault(fieldName_OBS_Shape_WKT_Z) as string;
            // The shape is written only if X and Y are both strings that parse; a missing or bad Z
            // leaves z at 0 from TryParse.
            if (double.TryParse(xString, NumberStyles.Any, CultureInfo.InvariantCulture, out double x) &&
                double.TryParse(yString, NumberStyles.Any, CultureInfo.InvariantCulture, out double y))
            {
                double.TryParse(zString, NumberStyles.Any, CultureInfo.InvariantCulture, out double z);
                obs.OBS_Shape_WKT = new PointShape(new Point3D(x, y, z)).ToWKTString(); ;
            }
        }

        /// <summary>
        /// Distance defaults to 0; depth to go is derived only when it is not set yet: depth to
        /// invert 2.50 and distance 0.80 give 1.70, while distance 3.00 gives -0.50, which is not
        /// stored.
        /// </summary>
        private void UpdateObservationDepth(NODOBS obs, NODE node)
        {
            if (!obs.OBS_Distance.HasValue)
            {
                obs.OBS_Distance = 0;
            }

            if (!obs.OBS_DepthToGo.HasValue && node != null && node.OBJ_DepthToInvert.HasValue)
            {
                decimal? depthToGo = node.OBJ_DepthToInvert - obs.OBS_Distance;
                if (depthToGo >= 0)
                {
                    obs.OBS_DepthToGo = depthToGo;
                }
            }
        }
    }
}
