using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.MQData;
using TORLATIX.ValvaRia.SDK.GIS;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.Measurement3D.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using ValvaRia.Measurement3D.VX.Helper;
using Observation = TORLATIX.ValvaRia.SDK.GIS.Model.Observation;
using Node = TORLATIX.ValvaRia.SDK.GIS.Model.Node;
using SectionInspection = ValvaRia.Measurement3D.Models.SectionInspection;

namespace ValvaRia.Measurement3D.VX
{
    public class GisDataProvider : IGisDataProvider
    {
        IMeasurement3DDatabaseHandlerWithEntityRepository databaseHandler;
        Logger logger;

        public GisDataProvider(IMeasurement3DDatabaseHandlerWithEntityRepository dbHandler)
        {
            databaseHandler = dbHandler;
            logger = Logger.Get<GisDataProvider>(VXComponent.Measurement3D);
        }

        /// <summary>
        /// Fallback point (0,0,0) returned together with a warning so callers can continue.
        /// </summary>
        private Point3D GetDefaultPointAndLogWarning(string warningMessage)
        {
            logger.Warning(warningMessage);
            return new Point3D(0, 0, 0);
        }

        /// <summary>
        /// Fallback direction is the unit Y axis.
        /// </summary>
        private Vector3D GetDefaultVectorAndLogWarning(string warningMessage)
        {
            logger.Warning(warningMessage);
            return new Vector3D(0, 1, 0);
        }

        /// <summary>
        /// Loads the lateral, its connector node, parent section, the first observation the lateral
        /// is attached to and that observation's inspection; each later step runs only when the
        /// earlier one was found, so missing fields stay null.
        /// </summary>
        private CollectedLateralConnectorInformation CollectLateralConnectorInfo(Guid lateralPK)
        {
            CollectedLateralConnectorInformation collectedInfo = new CollectedLateralConnectorInformation();

            collectedInfo.Lateral = databaseHandler.GetSectionEntity(lateralPK);

            if (collectedInfo.Lateral?.OBJ_Section_REF != null)
            {
                collectedInfo.ConnectorNode = collectedInfo.Lateral.OBJ_ToNode_REF == null ? null : databaseHandler.GetNode(collectedInfo.Lateral.OBJ_ToNode_REF.Value);
                collectedInfo.LateralShapeWKT = ShapeWKT.Parse(collectedInfo.Lateral.OBJ_Shape_WKT);

                collectedInfo.ParentSection = databaseHandler.GetSectionEntity(collectedInfo.Lateral.OBJ_Section_REF.Value);
                if (collectedInfo.ParentSection != null)
                {
                    collectedInfo.ParentSectionShapeWKT = ShapeWKT.Parse(collectedInfo.ParentSection.OBJ_Shape_WKT);

                    collectedInfo.ObservationAttachedTo = databaseHandler.GetObservationsWithLateralAttached(collectedInfo.Lateral.OBJ_PK)?.FirstOrDefault();
                    if (collectedInfo.ObservationAttachedTo != null)
                    {
                        // The inspection is assumed to exist for an attached observation; a null
                        // here would throw on the next line.
                        SECINSP parentInspection = databaseHandler.GetInspection(collectedInfo.ObservationAttachedTo.InspectionId);
                        collectedInfo.ParentInspection = parentInspection.ToInspection3DMeasurement();
                        collectedInfo.ParentInspectionShapeWKT = ShapeWKT.Parse(parentInspection.INS_Shape_WKT);
                        collectedInfo.ObservationPoint = ShapeWKT.Parse(collectedInfo.ObservationAttachedTo.ShapeWkt)?.GetCentroid();
                    }
                }
            }

            return collectedInfo;
        }


        /// <summary>
        /// Gets direction of inspection where lateral line is at at the point of connection.
        /// Less correct than the method using the attached section (NOT the inspection reversed WKT shape but section). If possible, use it instead.
        /// </summary>
        /// <param name="lateralPK">Pk of section that is a lateral line.</param>
        /// <returns>Parent lateral inspection direction where the lateral is at the connection point</returns>
        public Vector3D GetParentInspectionDirectionAtConnectorNode(Guid lateralPK)
        {
            return GetParentDirectionAtConnectorNode(lateralPK, true);
        }


        /// <summary>
        /// Gets direction of section element where lateral line is at at the point of connection.
        /// </summary>
        /// <param name="lateralPK">Pk of section that is a lateral line.</param>
        /// <returns>Parent lateral section direction where the lateral is at the connection point</returns>
        public Vector3D GetParentSectionDirectionAtConnectorNode(Guid lateralPK)
        {
            return GetParentDirectionAtConnectorNode(lateralPK, false);
        }


        /// <summary>
        /// Gets direction of parent pipe/branch where lateral line is at at the point of connection.
        /// </summary>
        /// <param name="lateralPK">Pk of section that is a lateral line.</param>
        /// <returns>Parent lateral line direction where the lateral is at the connection point</returns>
        private Vector3D GetParentDirectionAtConnectorNode(Guid lateralPK, bool fromInspectionShape)
        {
            //collect information about lateral and its parent
            CollectedLateralConnectorInformation collectedInfo = CollectLateralConnectorInfo(lateralPK);
            
            if (collectedInfo.Lateral == null || collectedInfo.Lateral.OBJ_Section_REF == null)
            {
                return GetDefaultVectorAndLogWarning($"Section ref not set in lateral. lateralPk={lateralPK}");
            }
            else if (collectedInfo.ParentSection == null)
            {
                return GetDefaultVectorAndLogWarning($"Cannot find parent section. LateralPk={lateralPK}, parent section pk={collectedInfo.Lateral.OBJ_Section_REF.Value}");
            }
            else if (collectedInfo.ParentSection.OBJ_ToNode_REF == null)
            {
                //NOT A VALID LATERAL - CAN'T DO A MEASUREMENT
                return GetDefaultVectorAndLogWarning($"Parent section has not defined a downstream node - NOT A VALID LATERAL - CAN'T DO A MEASUREMENT - LateralPk={lateralPK}, parent section pk={collectedInfo.Lateral.OBJ_Section_REF.Value}");
            }
            else if (collectedInfo.ObservationAttachedTo == null)
            {
                return GetDefaultVectorAndLogWarning($"Cannot find lateral observation. lateralPk={lateralPK}");
            }


            // Both shapes are reversed copies; GetDistance is read against the reversed geometry,
            // so swapping to the unreversed shape would give a direction at the wrong end.
            ShapeWKT parentShapeWKT = fromInspectionShape ? collectedInfo.GetReversedInspectionShape() : collectedInfo.GetReversedSectionShape();

            if (parentShapeWKT == null)
                return GetDefaultVectorAndLogWarning($"No valid shape information found. parent section id={collectedInfo.ParentSection.OBJ_PK}, of inspection id={collectedInfo.ParentInspection.PK}");

            if (fromInspectionShape)
            {
                // A missing observation distance falls back to 0, the start of the reversed
                // inspection shape.
                return parentShapeWKT.GetShapeDirectionAtGivenDistance(collectedInfo.GetDistance() ?? 0);
            }
            else
            {
                // With inspection direction 2 the distance is measured from the section's to-side,
                // so the to-node horizontal offset is added; any other direction uses the
                // from-node offset.
                decimal? parentSectionDistance = collectedInfo.ParentInspection.InspectionDirection == 2 ? collectedInfo.ParentSection.OBJ_ToHorizontalOffset : collectedInfo.ParentSection.OBJ_FromHorizontalOffset;
                // The null-coalescing applies to the whole sum: if either the observation distance
                // or the parent's horizontal offset is missing, the parent section's OBJ_Offset
                // (or 0) is used instead of the sum.
                double parentSectionInspectionDistance = collectedInfo.GetDistance() + (double?)parentSectionDistance ?? (double)(collectedInfo.ParentSection?.OBJ_Offset ?? 0);
                double parentSectionDistanceForRap = parentSectionInspectionDistance;

                if (collectedInfo.ParentInspection.InspectionDirection == 2)
                {
                    // The reversed section shape runs the other way for direction 2, so the
                    // distance is mirrored against the parent shape length; for example, length 40
                    // and distance 15 give 25.
                    parentSectionDistanceForRap = collectedInfo.ParentSectionShapeWKT.GetLength() - parentSectionDistanceForRap;
                }

                Vector3D pipeDirection = parentShapeWKT.GetShapeDirectionAtGivenDistance(parentSectionDistanceForRap);

                return pipeDirection;
            }
        }



        /// <summary>
        /// Gets start or end direction (some say tangent) of a pipe/branch based on direction of measurement.
        /// </summary>
        /// <param name="sectionPk">pk of section.</param>
        /// <param name="nodePk">pk of upstream node of a pipe.</param>
        /// <returns>Direction of parent pipe based on direction of measurement ('from' or 'to' node)</returns>
        public Vector3D GetSectionDirectionAtNode(Guid sectionPk, Guid? nodePk)
        {
            if (nodePk == null)
                return GetDefaultVectorAndLogWarning("Null passed as nodePk to GetSectionDirectionAtNode method.");

            SECTION sectionEntity = databaseHandler.GetSectionEntity(sectionPk);
            if (sectionEntity == null || (sectionEntity.OBJ_FromNode_REF != nodePk && sectionEntity.OBJ_ToNode_REF != nodePk))
                return GetDefaultVectorAndLogWarning($"Section is not found or none of section nodes matches nodePK. sectionPk={sectionPk}, nodePk={nodePk}");

            if (sectionEntity.OBJ_Shape_WKT != null)
            {
                ShapeWKT sectionShapeWkt = ShapeWKT.Parse(sectionEntity.OBJ_Shape_WKT);
                double rapDistance = 0;
                if (sectionShapeWkt != null && sectionShapeWkt.Points.Count() > 1)
                {
                    //calculate rap for measurement = - assumption this is a new lateral - from measurement specs: lateral measurement always point towards main line !!!
                    if (sectionEntity.OBJ_Section_REF != null)
                    {
                        // Only observations of the main section whose entry reference is this node
                        // count; with no such observation rapDistance stays 0 and the direction is
                        // taken at the shape's end.
                        SECOBS lateralInspectionObservation = databaseHandler.GetObservations(sectionEntity.OBJ_Section_REF ?? Guid.Empty).FirstOrDefault(obs => obs.OBS_Entry_REF == nodePk);
                        if (lateralInspectionObservation != null)
                        {
                            SECTION mainPipeSection = databaseHandler.GetSectionEntity(sectionEntity.OBJ_Section_REF ?? Guid.Empty);
                            if (mainPipeSection != null)
                            {
                                RapCalculationData rapCalculationData = new RapCalculationData()
                                {
                                    ClockPosition = lateralInspectionObservation.OBS_ClockPos1 ?? 0,
                                    ObservationPoint = new Point3D(0, 0, 0),
                                    ParentSectionDirection = new Vector3D(1, 0, 0),
                                    ParentSectionHeight = (double)(mainPipeSection.OBJ_Size1 ?? 0),
                                    ParentSectionWidth = ((double)(mainPipeSection.OBJ_Size2 ?? 0) == 0 ? (double)(mainPipeSection.OBJ_Size1 ?? 0) : (double)(mainPipeSection.OBJ_Size2 ?? 0))
                                };

                                Point3D rap = Calculations.CalculateLateralRAP(rapCalculationData);

                                Vector3D rapVector = new Vector3D(rap.X, rap.Y, rap.Z);

                                // The RAP here is computed around an origin at (0,0,0), so its
                                // vector length is the distance from the main pipe axis to the
                                // connection point; 0.1 is added so the direction is sampled just
                                // beyond that point along the lateral shape.
                                rapDistance = rapVector.Length + 0.1;
                            }
                        }
                    }

                    // At the to-node the direction is read at rapDistance from the shape start; at
                    // the from-node it is read at the mirrored distance and negated so it points
                    // away from that node.
                    if (sectionEntity.OBJ_ToNode_REF == nodePk)
                    {
                        return sectionShapeWkt.GetShapeDirectionAtGivenDistance(rapDistance);
                    }
                    else
                    {
                        double shapeLength = sectionShapeWkt.GetLength();
                        // If the shape is not longer than rapDistance, the mirrored distance would
                        // be zero or negative, so the shape start is used and a warning is logged.
                        if (shapeLength > rapDistance)
                        {
                            return -sectionShapeWkt.GetShapeDirectionAtGivenDistance(shapeLength - rapDistance);
                        }
                        else
                        {
                            logger.Warning($"Section length is smaller than rap distance. sectionPk={sectionPk}, nodePk={nodePk}. Start direction of measurement might be incorrect");
                            return -sectionShapeWkt.GetShapeDirectionAtGivenDistance(0);
                        }
                    }
                }
            }

            // Node-based fallback, reached when the shape is missing or has fewer than two points.
            if (sectionEntity.OBJ_FromNode_REF == null || sectionEntity.OBJ_ToNode_REF == null)
                return GetDefaultVectorAndLogWarning($"Section has at least one of nodes not set. SectionPk={sectionPk}");

            //calculate based on nodes
            NODE fromNode = databaseHandler.GetNodeEntity(sectionEntity.OBJ_FromNode_REF.Value);
            NODE toNode = databaseHandler.GetNodeEntity(sectionEntity.OBJ_ToNode_REF.Value);

            Node fromGisNode = new Node(new WCNode() { OBJ_PK = nodePk.Value, OBJ_Shape_WKT = fromNode.OBJ_Shape_WKT });
            Node toGisNode = new Node(new WCNode() { OBJ_PK = nodePk.Value, OBJ_Shape_WKT = toNode.OBJ_Shape_WKT });

            if (fromGisNode.Centroid != null && toGisNode.Centroid != null)
            {
                // The result points from the given node toward the other node; both Node objects
                // carry nodePk as their id, so only the centroids distinguish them.
                if (nodePk == fromNode.OBJ_PK)
                    return toGisNode.Centroid.Value - fromGisNode.Centroid.Value;
                else
                    return fromGisNode.Centroid.Value - toGisNode.Centroid.Value;
            }

            return GetDefaultVectorAndLogWarning($"Too little information to calculate starting direction. No section shape and possibly missing node shapes. sectionPk={sectionPk}, nodePk={nodePk}");
        }


        /// <summary>
        /// Gets point where section starts in coordinate system. Takes into account measurement direction and abandonment location (if measurement is not forward).
        /// If measurement distance doesn't match section shape, estimates point based on pipe connection point (RAP).
        /// </summary>
        /// <param name="sectionPk">pk of section.</param>
        /// <param name="nodePk">pk of node where measurement will be started from.</param>
        /// <param name="measurementForward">defines direction of measurement. Abandonment is taken into account only on not forward measurements.</param>
        /// <param name="distance">distance on which point must be located from starting point of a section at given node.</param>
        /// <param name="sectionStartingPoint">out parameter for starting point of a section. If calculation fails, default value is returned with (0,0,0) coordinates.</param>
        /// <returns>true if measurement was successfully calculated.</returns>
        public bool TryGetSectionStartingPoint(Guid sectionPk, Guid nodePk, bool measurementForward, double distance, out Point3D sectionStartingPoint)
        {
            sectionStartingPoint = new Point3D();
            NODE nodeEntity = databaseHandler.GetNodeEntity(nodePk);
            SECTION sectionEntity = databaseHandler.GetSectionEntity(sectionPk);
            bool isSectionLateralOnSection = false;

            if (nodeEntity == null || sectionEntity == null)
            {
                sectionStartingPoint = GetDefaultPointAndLogWarning($"Either section or node not found in database. NodePK={nodePk}, sectionPk={sectionPk}");
                return false;
            }

            if (nodeEntity.OBJ_Type == "CON" && sectionEntity.OBJ_Section_REF != null)
            {
                // A section counts as a lateral on a section only when its start node is a
                // connector ("CON") and the parent section has an observation entering at that
                // node; otherwise the chamber point is used.
                isSectionLateralOnSection = databaseHandler.GetObservations(sectionEntity.OBJ_Section_REF.Value).Any(obs => obs.OBS_Entry_REF != null && obs.OBS_Entry_REF.Value == nodePk);
            }

            WCNode wcNodeMQ = new WCNode();
            wcNodeMQ.OBJ_PK = nodePk;
            wcNodeMQ.OBJ_Shape_WKT = nodeEntity.OBJ_Shape_WKT;
            Node gisNode = new Node(wcNodeMQ);
            SectionInspection defaultInspection = databaseHandler.GetDefaultInspection(sectionPk);

            // The abandonment point applies only to a non-forward measurement started from the far
            // end of the inspection: for direction 2 any node other than the to-node, otherwise
            // the to-node itself.
            if (defaultInspection != null && defaultInspection.IsAbandoned && !measurementForward &&
                ((defaultInspection.InspectionDirection == 2 && nodePk != sectionEntity.OBJ_ToNode_REF) || (defaultInspection.InspectionDirection != 2 && nodePk == sectionEntity.OBJ_ToNode_REF)))
            {
                logger.Info($"Starting measurement from abandonment point. sectionPk={sectionPk}");
                // The last forward measurement shape is preferred; its stored text values are
                // parsed as WKT and the point is taken at the given distance along it.
                string lastMeasurementWKT = databaseHandler.GetLastForwardMeasurement(defaultInspection.PK)?.MES_TxtValues;
                if (!String.IsNullOrEmpty(lastMeasurementWKT))
                {
                    ShapeWKT wkt = ShapeWKT.Parse(lastMeasurementWKT);
                    sectionStartingPoint = Tools.GetPointOnShape(wkt?.Points.ToList(), distance, true);
                    return true;
                }

                ShapeWKT inspectionWKT = ShapeWKT.Parse(databaseHandler.GetInspection(defaultInspection.PK).INS_Shape_WKT);
                if (inspectionWKT != null)
                {
                    // Without a forward measurement, the reversed inspection shape is used so the
                    // distance is counted from the abandonment end.
                    sectionStartingPoint = Tools.GetPointOnShape(inspectionWKT.GetReversedCopy().Points.ToList(), distance, true);
                    return true;
                }

                sectionStartingPoint = GetDefaultPointAndLogWarning($"Inspection is abandoned, but inspection shape is missing or cannot be parsed. inspectionPk={defaultInspection.PK}");
                return false;

            }
            else if(!isSectionLateralOnSection)
            {
                if (gisNode.ChamberAtCoverLevel != null)
                {
                    // The X and Y come from the chamber cover point while the height is lowered to
                    // the pipe by the section and node depths.
                    double sectionAltitude = GetSectionAltitude(sectionEntity, gisNode.ChamberAtCoverLevel.Value.Z, nodeEntity);
                    sectionStartingPoint = new Point3D(gisNode.ChamberAtCoverLevel.Value.X, gisNode.ChamberAtCoverLevel.Value.Y, sectionAltitude);
                }
                else
                {
                    sectionStartingPoint = GetDefaultPointAndLogWarning($"Node has no coordinates. NodePK={nodePk}");
                    return false;
                }

                return true;
            }
            else
            {
                if (TryGetRap(sectionEntity, gisNode, out sectionStartingPoint))
                {
                    return true;
                }
                
                sectionStartingPoint = GetDefaultPointAndLogWarning($"Node doesn't have valid pipe connecting coordinates. NodePK={nodePk}");
                return false;
            }
        }

        /// <summary>
        /// Gets lateral RAP on a node (assuming node is lateral node)
        /// </summary>
        /// <param name="section">Section for which the RAP is needed</param>
        /// <param name="gisNode">Node on which RAP is located</param>
        /// <param name="rap">RAP position in coordinate system</param>
        /// <returns>true if calculation was successful, false otherwise</returns>
        private bool TryGetRap(SECTION section, Node gisNode, out Point3D rap)
        {
            rap = new Point3D();
            // Each failure below returns false but still sets rap to the chamber cover point when
            // available, otherwise (0,0,0), so callers get a usable fallback position.
            CollectedLateralConnectorInformation collectedInfo = CollectLateralConnectorInfo(section.OBJ_PK);

            if (collectedInfo.ParentSection == null)
            {
                logger.Warning($"Lateral doesn't have a parent line or parent line reference is invalid. lateralPk={section.OBJ_PK}");
                rap = gisNode.ChamberAtCoverLevel ?? GetDefaultPointAndLogWarning($"Node's shape cannot be parsed or it is missing. nodePk={gisNode.Id}");
                return false;
            }
            else if (collectedInfo.ObservationAttachedTo == null)
            {
                logger.Warning($"Cannot find lateral observation. lateralPk={section.OBJ_PK}");
                rap = gisNode.ChamberAtCoverLevel ?? GetDefaultPointAndLogWarning($"Node's shape cannot be parsed or it is missing. nodePk={gisNode.Id}");
                return false;
            }
            else if (collectedInfo.ParentInspection == null)
            {
                logger.Warning($"Cannot find inspection for observation. observationPk={collectedInfo.ObservationAttachedTo.PK}");
                rap = gisNode.ChamberAtCoverLevel ?? GetDefaultPointAndLogWarning($"Node's shape cannot be parsed or it is missing. nodePk={gisNode.Id}");
                return false;
            }
            else if (collectedInfo.ParentSectionShapeWKT == null)
            {
                rap = gisNode.ChamberAtCoverLevel ?? GetDefaultPointAndLogWarning($"Parent section's shape is missing or cannot be parsed. lateralPk={section.OBJ_PK}");
                return false;
            }
            else if (collectedInfo.ParentInspectionShapeWKT == null)
            {
                rap = gisNode.ChamberAtCoverLevel ?? GetDefaultPointAndLogWarning($"Parent section's inspection shape is missing or cannot be parsed. lateralPk={section.OBJ_PK}");
                return false;
            }
            else if (collectedInfo.ObservationPoint == null)
            {
                rap = gisNode.ChamberAtCoverLevel ?? GetDefaultPointAndLogWarning($"Lateral observation's shape is missing or cannot be parsed. lateralPk={section.OBJ_PK}");
                return false;
            }

            double distance = collectedInfo.GetDistance() ?? 0d;
            int clockPosition = collectedInfo.GetClockPosition();
            // A deep copy is reversed so the cached parent inspection shape is left unchanged for
            // other callers.
            ShapeWKT inspectionShapeWKT = collectedInfo.ParentInspectionShapeWKT.DeepCopy();
            inspectionShapeWKT.ReverseShape();

            RapCalculationData rapCalculationData = new RapCalculationData()
            {
                ClockPosition = clockPosition,
                ObservationPoint = collectedInfo.ObservationPoint.Value,
                ParentSectionDirection = inspectionShapeWKT.GetShapeDirectionAtGivenDistance(distance),
                ParentSectionHeight = (double)(collectedInfo.ParentSection.OBJ_Size1 ?? 0),
                ParentSectionWidth = ((double)(collectedInfo.ParentSection.OBJ_Size2 ?? 0) == 0 ? (double)(collectedInfo.ParentSection.OBJ_Size1 ?? 0) : (double)(collectedInfo.ParentSection.OBJ_Size2 ?? 0))
            };

            rap = Calculations.CalculateLateralRAP(rapCalculationData);

            return true;
        }

        /// <summary>
        /// Gets distance and clock position from main pipe on connector observation.
        /// </summary>
        /// <param name="connectorObservation">observation where lateral is connected to main line</param>
        /// <param name="inspectionDirection">direction of the inspection</param>
        /// <param name="distance">out parameter of calculated distance.</param>
        /// <param name="clockPosition">out parameter of calculated clock position.</param>
        private static void GetConnectorObservationDistanceAndClockPos(SECOBS connectorObservation, int? inspectionDirection, out decimal? distance, out int? clockPosition)
        {
            clockPosition = null;
            // For direction 2 the observation distance and clock position are used as recorded;
            // otherwise the distance still to go is used and the clock position is mirrored as 12
            // minus it, so 3 becomes 9; a missing clock position stays null.
            if (inspectionDirection == 2)
            {
                distance = connectorObservation.OBS_Distance;
                clockPosition = connectorObservation.OBS_ClockPos1;
            }
            else
            {
                distance = connectorObservation.OBS_DistanceToGo;
                if (connectorObservation.OBS_ClockPos1.HasValue)
                {
                    clockPosition = 12 - connectorObservation.OBS_ClockPos1;
                }
            }
        }

        /// <summary>
        /// Gets section altitude. Take into account section depth compared to node top and distance from node top to section bottom.
        /// </summary>
        /// <param name="section">Section entry from database with depth information.</param>
        /// <param name="nodeAltitude">Altitude of node (top of node).</param>
        /// <param name="nodeEntity">Node entry from database with depth to invert information.</param>
        /// <returns></returns>
        private double GetSectionAltitude(SECTION section, double nodeAltitude, NODE nodeEntity)
        {
            SECTION sectionEntity = section;
            NODE fromNodeEntity = nodeEntity;

            SectionNodeAltitudes sectionNodeAltitudes = new SectionNodeAltitudes()
            {
                NodeCoverAltitude = fromNodeEntity.V_OBJ_Shape_WKT_Z,
                NodeHeight = fromNodeEntity.OBJ_DepthToInvert
            };

            // The depth is taken from whichever end of the section the given node is on.
            if (sectionEntity.OBJ_FromNode_REF == fromNodeEntity.OBJ_PK)
            {
                // A missing depth defaults to 0 for a connector node and 1 for any other node
                // type.
                sectionNodeAltitudes.NodeCoverToPipeDepth = sectionEntity.OBJ_FromNodeDepth ?? (fromNodeEntity.OBJ_Type == "CON" ? (decimal)0 : 1);
            }
            else
            {
                sectionNodeAltitudes.NodeCoverToPipeDepth = sectionEntity.OBJ_ToNodeDepth ?? (fromNodeEntity.OBJ_Type == "CON" ? (decimal)0 : 1); ;
            }

            return Tools.GetSectionAltitude(sectionNodeAltitudes, nodeAltitude);
        }

        /// <summary>
        /// Gets distance from main pipe on a point.
        /// </summary>
        /// <param name="sectionPk">Pk of section for which lateral offset must be calculated.</param>
        /// <param name="nodePk">Pk of node for which lateral offset should start calculation. MUST be a node on a pipe or branch - NOT FROM LATERAL !!!!</param>
        /// <param name="lateralOffset">Lateral offset - out parameter with calculated result</param>
        /// <returns></returns>
        public bool TryGetLateralOffset(Guid sectionPk, Guid nodePk, out double lateralOffset)
        {
            lateralOffset = 0;
            NODE nodeEntity = databaseHandler.GetNodeEntity(nodePk);
            SECTION sectionEntity = databaseHandler.GetSectionEntity(sectionPk);

            if (nodeEntity == null || sectionEntity == null)
            {
                logger.Warning($"GetLateralOffset: Either section or node not found in database. NodePK={nodePk}, sectionPk={sectionPk}");
                return false;
            }

            WCNode wcNodeMQ = new WCNode();
            wcNodeMQ.OBJ_PK = nodePk;
            wcNodeMQ.OBJ_Shape_WKT = nodeEntity.OBJ_Shape_WKT;
            Node gisNode = new Node(wcNodeMQ);

            if (nodeEntity.OBJ_Type == "CON" && sectionEntity.OBJ_Section_REF != null)
            {
                bool isSectionLateralOnSection = databaseHandler.GetObservations(sectionEntity.OBJ_Section_REF.Value).Any(obs => obs.OBS_Entry_REF != null && obs.OBS_Entry_REF.Value == nodePk);
                if (isSectionLateralOnSection)
                {
                    // The offset is the straight-line distance between the chamber cover point and
                    // the RAP, so both must be available.
                    if (gisNode.ChamberAtCoverLevel != null && TryGetRap(sectionEntity, gisNode, out Point3D rap))
                    {
                        Point3D chamberPoint = gisNode.ChamberAtCoverLevel.Value;
                        lateralOffset = (rap - chamberPoint).Length;
                        return true;
                    }

                    return false;
                }
            }

            // Reached for every non-lateral case, including a connector node with no matching
            // parent observation; lateralOffset stays 0.
            logger.Warning($"GetLateralOffset: Node is not a connector node. Returning 0. NodePK={nodePk}");
            return false;
        }


        /// <summary>
        /// Gets default inspection shape when no observation for inspected section exists. Typically used for abandoned inspections.
        /// For typical usage, send node chamber as starting point and node direction.
        /// </summary>
        /// <param name="sectionPk">Section for which shape will be calculated.</param>
        /// <param name="startingPoint">starting point of shape. Typically attribute SectionStartingPoint of MeasurementScenario class.</param>
        /// <param name="startingDirection">direction of starting point. Typically attribute SectionStartingDirection of MeasurementScenario class.</param>
        /// <returns>Shape containing calculated pseudo shape of inspection.</returns>
        public ILineShape GetInspectionShapeBasedOnObervations(Guid SectionPk, Point3D startingPoint, Vector3D startingDirection)
        {
            SECTION sectionEntity = databaseHandler.GetSectionEntity(SectionPk);
            SECINSP inspection = databaseHandler.GetInspection(databaseHandler.GetDefaultInspection(SectionPk)?.PK ?? Guid.Empty);

            WCSection section = new WCSection().CopyPropertiesFrom(sectionEntity) as WCSection;
            // The stored shapes are cleared and RecalculationNeeded set so the shape is built only
            // from the observations and the given start.
            section.OBJ_Shape_WKT = null;
            WCSectionInspection wcSectionInspection = new WCSectionInspection().CopyPropertiesFrom(inspection) as WCSectionInspection;
            wcSectionInspection.INS_Shape_WKT = null;
            section.RecalculationNeeded = true;

            // Only observations of the default inspection are used.
            List<WCSectionObservation> observations = databaseHandler.GetObservations(SectionPk)
                .Where(x => x.OBS_Inspection_FK == inspection.INS_PK)
                .Select(secobs => new WCSectionObservation().CopyPropertiesFrom(secobs) as WCSectionObservation).ToList();

            // A trailing observation at distance 1000000 is appended so the calculated line
            // extends past the last real observation.
            return LineStringShape.Create(Calculations.CalcualteSectionShapePoints(startingPoint, null, observations.Select(m => new Observation(m)).Concat(
                new Observation[] 
                {
                    new Observation(new WCSectionObservation()
                    {
                        OBS_Distance = 1000000
                    })
                }), startingDirection, true));
        }

        /// <summary>
        /// Checks through database if given section is lateral on lateral
        /// </summary>
        /// <param name="lateralPk">Given section pk</param>
        /// <returns></returns>
        public bool IsLateralOnLateral(Guid lateralPk)
        {
            SECTION section = databaseHandler.GetSectionEntity(lateralPk);
            // A lateral on a lateral needs both this section and its referenced parent to be
            // laterals; any missing link returns false.
            if (section == null || !section.V_OBJ_IsLateral || section.OBJ_Section_REF == null)
            {
                return false;
            }

            SECTION parentSection = databaseHandler.GetSectionEntity(section.OBJ_Section_REF.Value);
            if (parentSection == null || !parentSection.V_OBJ_IsLateral)
            {
                return false;
            }

            return true;
        }
    }
}
