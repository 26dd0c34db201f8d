/*
 * Links lateral observations to connector nodes by position, as one handler built with a
 * successor. Each request gathers a point for every observation whose code-type flags include
 * LateralType and for every node of type "CON", stopping early if either list is empty.
 * Observations are then taken in model order, and each claims the nearest still unclaimed
 * connector within MAX_RANGE_METER. Linking writes the node key onto the observation, and when a
 * section ends at that node, also the section and its from node. Observations left without a
 * connector are logged as warnings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using TORLATIX.ValvaRia.Catalog;

namespace TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.ImportHandlers
{
    public class AutoConnectLaterals : DataExchangeHandler
    {
        /// <summary>
        /// Match radius in the coordinate units. A pair exactly 0.5 apart still connects, because
        /// the test is &lt;=.
        /// </summary>
        private const double MAX_RANGE_METER = 0.5;

        private ValvariaModelImport _vxModel;
        private List<NodeCoordinate> _connectors;
        private List<ObsCoordinate> _conObservations;
        private DataExchangeContext _context;

        public AutoConnectLaterals(DataExchangeHandler successor)
            : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // All fields are reset at the start of every request, so no state carries over between
            // calls.
            _context = context;
            _vxModel = _context.GetValvariaModel<ValvariaModelImport>();
            _conObservations = new List<ObsCoordinate>();
            _connectors = new List<NodeCoordinate>();
            GetConObsCoordinates();
            if (_conObservations.Count == 0)
            {
                return;
            }
            GetConNodeCoordinates();
            if (_connectors.Count == 0)
            {
                return;
            }

            ConnectLateralObservations();
        }

        private void GetConObsCoordinates()
        {
            foreach (var obs in _vxModel.SectionObservations.Where(obs => ((TORLATIX.ValvaRia.Catalog.CodeTypeFlag)obs.OBS_CodeTypeFlags.GetValueOrDefault()).HasFlag(TORLATIX.ValvaRia.Catalog.CodeTypeFlag.LateralType)))
            {
                var coord = GetConObsCoordinate(obs);
                if (coord != null)
                {
                    _conObservations.Add(coord);
                }
            }
        }

        private void GetConNodeCoordinates()
        {
            foreach (var conNode in _vxModel.Nodes.Where(nod => nod.OBJ_Type == "CON"))
            {
                var coord = GetConNodeCoordinate(conNode);
                if (coord != null)
                {
                    _connectors.Add(coord);
                }
            }
        }

        private NodeCoordinate GetConNodeCoordinate(NODE conNode)
        {
            // The node's own point is preferred, but only when it has WKT text and both the X and
            // Y values.
            if (!string.IsNullOrEmpty(conNode.OBJ_Shape_WKT) && conNode.V_OBJ_Shape_WKT_X.HasValue && conNode.V_OBJ_Shape_WKT_Y.HasValue)
            {
                return new NodeCoordinate()
                {
                    Node = conNode,
                    X = (double) conNode.V_OBJ_Shape_WKT_X.Value,
                    Y = (double) conNode.V_OBJ_Shape_WKT_Y.Value,
                };
            }

            // Otherwise the connector's position is the last point of the first "LAT" section
            // whose to-node is this node. A null parse result leads to the final null.
            var section = _vxModel.Sections.FirstOrDefault(s => s.OBJ_Type == "LAT" && s.OBJ_ToNode_REF == conNode.OBJ_PK);
            if (section != null)
            {
                var line = ShapeWKT.Parse(section.OBJ_Shape_WKT);
                var endPoint = line?.Points.Last();
                if (endPoint.HasValue)
                {
                    return new NodeCoordinate()
                    {
                        Node = conNode,
                        X = endPoint.Value.X,
                        Y = endPoint.Value.Y,
                    };
                }
            }

            return null;
        }

        private ObsCoordinate GetConObsCoordinate(SECOBS secObs)
        {
            // An observation with its own WKT uses the stored X and Y, and a missing one becomes
            // 0.
            if (!string.IsNullOrEmpty(secObs.OBS_Shape_WKT))
            {
                return new ObsCoordinate()
                {
                    Observation = secObs,
                    X = (double) secObs.V_OBS_Shape_WKT_X.GetValueOrDefault(),
                    Y = (double) secObs.V_OBS_Shape_WKT_Y.GetValueOrDefault(),
                };
            }

            var inspection = _vxModel.SectionInspections.FirstOrDefault(i => i.INS_PK == secObs.OBS_Inspection_FK);
            if (inspection == null)
            {
                return null;
            }

            // A missing distance counts as 0, which is the start of the line.
            var distance = (double) secObs.OBS_Distance.GetValueOrDefault();
            // The inspection's own line is measured directly. Without one, the point is found on
            // the section's line.
            var coord = string.IsNullOrEmpty(inspection.INS_Shape_WKT) ? GetObsCoordFromSection(inspection, distance) : GetObsCoordFromInsp(inspection, distance);
            if (coord != null)
            {
                return new ObsCoordinate()
                {
                    Observation = secObs,
                    X = coord.Value.X,
                    Y = coord.Value.Y,
                };
            }

            return null;
        }

        private Point3D? GetObsCoordFromSection(SECINSP insp, double distance)
        {
            var section = _vxModel.Sections.FirstOrDefault(s => s.OBJ_PK == insp.INS_Section_FK);
            if (section == null)
            {
                return null;
            }
            var shape = ShapeWKT.Parse(section?.OBJ_Shape_WKT) as ILineShape;
            // Direction 1 reverses the freshly parsed line, so the distance runs from the
            // section's other end. The section's stored WKT is not changed.
            if (insp.INS_InspectionDir == 1)
            {
                shape?.ReverseShape();
            }

            if (shape == null)
            {
                return null;
            }

            // The section offset is added to the observation distance. For example, distance 3.2
            // with offset 1.5 gives the point 4.7 along the line.
            return shape.GetPointOnShape(distance + (double)section.OBJ_Offset.GetValueOrDefault(), true);
        }

        private Point3D? GetObsCoordFromInsp(SECINSP insp, double distance)
        {
            var shape = ShapeWKT.Parse(insp.INS_Shape_WKT) as ILineShape;
            return shape?.GetPointOnShape(distance, true);
        }

        private void LogNotFoundConnector(ObsCoordinate conObs)
        {
            SECINSP inspection;
            SECTION section;
            // Falls back to lookups in the model when the navigation properties are not populated.
            if (conObs.Observation.SECINSP?.SECTION == null)
            {
                inspection = _vxModel.SectionInspections.FirstOrDefault(t => t.INS_PK == conObs.Observation.OBS_Inspection_FK);
                section = _vxModel.Sections.FirstOrDefault(t => t.OBJ_PK == inspection.INS_Section_FK);
            }
            else
            {
                inspection = conObs.Observation.SECINSP;
                section = inspection.SECTION;
            }

            var message = $"Section {section?.OBJ_Key}, Inspection dd {inspection.V_INS_DateOfStart:d}: ";
            message += $"Didn't found a lateral for code {conObs.Observation.OBS_OpCode} at {conObs.Observation.OBS_Distance:#,##0.00}m";

            _context.LogWarning(message);
        }

        private double GetDistance(ObsCoordinate obsCoord, NodeCoordinate nodeCoord)
        {
            return GetDistance(obsCoord.X, obsCoord.Y, nodeCoord.X, nodeCoord.Y);
        }

        private static double GetDistance(double x1, double y1, double x2, double y2)
        {
            return Math.Sqrt((x1 - x2) * (x1 - x2) + (y1 - y2) * (y1 - y2));
        }

        private void ConnectLateralObservations()
        {
            foreach (var conObs in _conObservations)
            {
                // Measures plain 2D distance to every unclaimed connector and keeps the smallest.
                // On ties the earlier connector wins, because OrderBy is stable.
                var conClosest = _connectors.Select(t => new
                {
                    Connector = t,
                    Distance = GetDistance(conObs, t)
                }).OrderBy(t => t.Distance).FirstOrDefault();

                if (conClosest != null && conClosest.Distance <= MAX_RANGE_METER)
                {
                    //it's not null and meets the rules
                    Connect(conObs, conClosest.Connector);
                    // Claiming a connector removes it, so no two observations share one. Once none
                    // are left, the loop ends and the remaining observations are not logged.
                    _connectors.Remove(conClosest.Connector);
                    if (_connectors.Count == 0)
                    {
                        return;
                    }
                    continue;
                }

                // Reached when there is no connector in range.
                LogNotFoundConnector(conObs);
            }
        }

        private void Connect(ObsCoordinate conObs, NodeCoordinate conNode)
        {
            //connect node
            var nodeId = conNode.Node.OBJ_PK;
            conObs.Observation.OBS_Entry_REF = nodeId;

            // Unlike GetConNodeCoordinate, this lookup does not require the section type to be
            // "LAT". It takes the first section ending at the node.
            var section = _vxModel.Sections.Where(x => x.OBJ_ToNode_REF == nodeId).FirstOrDefault();

            if (section != null)
            {
                conObs.Observation.OBS_LateralSection_REF = section.OBJ_PK;
                conObs.Observation.OBS_ConnectedNode_REF = section.OBJ_FromNode_REF;
            }

        }

        /// <summary>
        /// Position of a connector node together with the node itself.
        /// </summary>
        private class NodeCoordinate
        {
            public double X;
            public double Y;

            public NODE Node;
        }

        /// <summary>
        /// Position of a lateral observation together with the observation itself.
        /// </summary>
        private class ObsCoordinate
        {
            public double X;
            public double Y;

            public SECOBS Observation;
        }
    }
}
