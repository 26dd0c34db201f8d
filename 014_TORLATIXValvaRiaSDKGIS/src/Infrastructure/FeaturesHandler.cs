/*
 * Dispatches feature requests from the GIS side to helpers that work on the shared GisData and
 * push results to ValvaRiaVX through the VxConnector or the message service. Handle picks the
 * feature by its FeatureType, casts the positional parameters and returns a result or null.
 * Several branches build their own helper per call, such as ModifyAllShapes or Topology, over the
 * same GisData, so changes they make are visible to later calls. TranslateLateralToConnection
 * collects section, inspection and node updates into one batch and sends it at the end.
 */
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQ.Abstraction;
using TORLATIX.ValvaRia.MQData;
using TORLATIX.ValvaRia.SDK.GIS.Features;
using TORLATIX.ValvaRia.SDK.GIS.Features.CoordinateSystem;
using static TORLATIX.ValvaRia.SDK.GIS.Features.Transform3DGSInspections;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure;

internal class FeaturesHandler
{
    /// <summary>
    /// The constructor sets these three dependencies once, and every feature helper this class
    /// creates shares them.
    /// </summary>
    private VxConnector _vxConnector;
    private IMessageCommunicationService _communicationService;
    private GisData _gisData;

    public FeaturesHandler(VxConnector vxConnector, IMessageCommunicationService communicationService, GisData gisData)
    {
        _vxConnector = vxConnector;
        _communicationService = communicationService;
        _gisData = gisData;
    }

    /// <summary>
    /// Handles extra features outside standard connection between GIS and ValvaRiaVX
    /// </summary>
    /// <param name="type"><see cref="FeatureType"/></param>
    /// <param name="featureParams">list of parameters used for each feature</param>
    /// <param name="transaction">MQTransaction or null</param>
    /// <returns>feature return or null</returns>
    public object Handle(object type, object[] featureParams, MQTransaction transaction = null)
    {
        // Any exception, including a wrong cast or a too-short featureParams array, is swallowed
        // and turned into a null result, so callers cannot tell a failure from a feature that
        // returns nothing.
        try
        {
            // A type that is not a FeatureType, or a FeatureType with no case below, falls through
            // to null.
            if (type is FeatureType featureType)
            {
                switch (featureType)
                {
                    case FeatureType.LateralAutoConnection:
                        ConnectLateralWithObservation((IGisObject)featureParams[0], (Observation)featureParams[1], transaction);
                        return null;

                    case FeatureType.GetConnectedEntities:
                        return GetConnectedEntities((IGisObject)featureParams[0], (bool)featureParams[1]);

                    case FeatureType.TranslateLateralToConnection:
                        return TranslateLateralToConnection((Section)featureParams[0]);

                    case FeatureType.RequestSectionMeasurement:
                        RequestSectionMeasurement((System.Guid)featureParams[0]);
                        return null;

                    case FeatureType.ShiftNodeAndSendToValvaRiaVX:
                        var shiftNode = new ShiftNodeAndSendToValvaRiaVX(_vxConnector, _gisData);
                        // featureParams[0] is either a list of dictionaries, handled as one bulk
                        // shift, or a single dictionary.
                        if (featureParams[0] is List<Dictionary<string, object>> param)
                        {
                            shiftNode.ExecuteShift(param);  // used for bulk
                        }
                        else
                        {
                            shiftNode.ExecuteShift((Dictionary<string, object>)featureParams[0]);
                        }
                        return null;

                    case FeatureType.GetFilteredDataInVX:
                        return FilterFromVx.GetFilteredData(_vxConnector, _communicationService, _gisData);

                    case FeatureType.JoinSections:
                        return Features.JoinSections.JoinSections.Join(_vxConnector, (List<Section>)featureParams[0]);

                    case FeatureType.RecalculateCoordinates:
                        // Both codes are passed as strings via ToString, and only the DataValid
                        // flag of the result goes back to the caller.
                        return RecalculateCoordinates.Recalculate(
                            _vxConnector,
                            featureParams[0].ToString(),
                            featureParams[1].ToString()).DataValid;

                    case FeatureType.Transform3DGSInspections:
                        return Transform3DGSInspections.ApplyTransformation((Section)featureParams[0], (Matrix3D)featureParams[1]);

                    case FeatureType.CalculateBasicSectionShape:

                        var fromNode = (Node)featureParams[1];
                        var toNode = (Node)featureParams[2];
                        // featureParams[0] is cast with as, so a non-Section value passes null
                        // rather than throwing here. The positions are used only when both were
                        // produced.
                        ShapeGenerator.AdjustPipeToNodeDepth(featureParams[0] as Section, fromNode, toNode, out var newPosition, out var newEndPosition, false);

                        if (newEndPosition.HasValue && newPosition.HasValue)
                        {
                            // The basic shape is a straight two-point line from the adjusted start
                            // position to the adjusted end position, returned as WKT.
                            var shapePoints = new List<Point3D>
                                {
                                    newPosition.Value,
                                    newEndPosition.Value
                                };
                            var shape = LineStringShape.Create(shapePoints);
                            return shape?.ToWKTString();
                        }

                        return null;

                    case FeatureType.MoveAllObjects:
                        var modifyAllShapesMove = new ModifyAllShapes(_vxConnector, _gisData);
                        // The second parameter is optional; when it is absent or not a string,
                        // null is passed.
                        modifyAllShapesMove.ExecuteShift((Vector3D)featureParams[0], featureParams.Length > 1 ? featureParams[1] as string : null);
                        return null;

                    case FeatureType.RotateAllObjects:
                        var modifyAllShapesRotate = new ModifyAllShapes(_vxConnector, _gisData);
                        // Three points are required; the fourth parameter is optional and becomes
                        // null when it is absent or not a string.
                        modifyAllShapesRotate.ExecuteRotate((Point3D)featureParams[0], (Point3D)featureParams[1], (Point3D)featureParams[2], featureParams.Length > 3 ? featureParams[3] as string : null);
                        return null;

                    case FeatureType.CountProtectedNodesForBulkOperation:
                        var modifyAllShapesCount = new ModifyAllShapes(_vxConnector, _gisData);
                        return modifyAllShapesCount.CountProtectedNodes();

                    case FeatureType.GetAbsoluteShape:
                        return RelativeShapeHandler.ToAbsolute(
                            _vxConnector,
                            (List<Point3D>)featureParams[0],
                            (Section)featureParams[1],
                            (SectionInspection)featureParams[2]);
                }
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    private void RequestSectionMeasurement(System.Guid inspectionId)
    {
        // Builds an XML message that identifies the inspection by id and sends it as an MQ
        // request; nothing here waits for a reply.
        var rootTag = "getSectionMeasurement";
        var entityType = "SECINSP";
        var xMLMessage = XMLMessage.ForID(rootTag, entityType, inspectionId);
        _communicationService.SendMQRequest(rootTag, entityType, xMLMessage.ToString());
    }

    private bool TranslateLateralToConnection(Section lateral)
    {
        var connectionObsv = _gisData.GetLateralConnectionObservation(lateral);
        // Returns false, and sends nothing, when the lateral has no connection observation or that
        // observation has no shape points.
        if (connectionObsv?.Shape == null || connectionObsv.Shape.Points?.Count() == 0)
        {
            return false;
        }

        var updateBatch = new UpdateBatch();
        var shapeGenerator = new ShapeGenerator();

        // The lateral points are rotated and scaled toward the first point of the connection
        // observation, then handed to CalculateChanges as a new WKT shape.
        var newLateralPoints = Tools
            .RotateAndScale(lateral.Shape.Points.ToList(), false, connectionObsv.Shape.Points.First());

        shapeGenerator.CalculateChanges(_gisData, new[] { new WCSection { m_id = lateral.Id, OBJ_Shape_WKT = ShapeWKT.ToWKTString(newLateralPoints) } });

        // The update reads lateral.Shape after CalculateChanges, so it carries whatever shape that
        // call left on the lateral.
        var updatedObject = new Dictionary<string, object>
        {
            { "OBJ_PK",  lateral.Id },
            { "OBJ_Shape_WKT" , lateral.Shape?.ToWKTString() },
        };
        updateBatch.AddItem(EntityType.Section, updatedObject);

        // update measurement shape but only for 3DGS
        foreach (var measurement in _gisData.GetGisObjects(EntityType.SectionObservation, lateral.Id)
            .Where(x => !string.IsNullOrEmpty(x.ShapeWKT) && x.Shape?.Measurement == MeasurementType.Geosensor))
        {
            // Each matching measurement is translated in place to the first connection point and
            // queued with its WKT written for its own measurement type.
            measurement.Shape?.TranslateShapeToPointWithOffset(connectionObsv.Shape.Points.First());
            var updatedInspectionObject = new Dictionary<string, object>
            {
                { "INS_PK",  measurement.Id },
                { "INS_Shape_WKT" , measurement.Shape?.ToWKTString(measurement.Shape.Measurement) },
            };
            // update lateral measurements so it attaches to the main section/pipe
            updateBatch.AddItem(EntityType.SectionObservation, updatedInspectionObject);
        }

        var toNodeObject = _gisData.GetGisObject(lateral.ToNodeReference, EntityType.Node);
        if (toNodeObject?.Shape != null)
        {
            ShapeWKT wktShape;
            // A node with more than one point is translated as a whole. A node with a single point
            // or none takes the connection observation's shape instead.
            if (toNodeObject.Shape.Points.Count() > 1)
            {
                toNodeObject.Shape.TranslateShapeToPointWithOffset(connectionObsv.Shape.Points.First());
                wktShape = toNodeObject.Shape;
            }
            else
            {
                wktShape = connectionObsv.Shape;
            }

            // update lateral end node, so it attaches on the lateral
            var updatedNodeObject = new Dictionary<string, object>
            {
                { "OBJ_PK",  toNodeObject.Id },
                { "OBJ_Shape_WKT" , wktShape.ToWKTString(toNodeObject.Shape.Measurement) },
                { "ProtectedGeometryChangeSource", Infrastructure.ProtectedNodeChangeSources.TranslateLateralToConnection },
            };
            // The ProtectedGeometryChangeSource entry labels this node update as an intended
            // geometry change.
            updateBatch.AddItem(EntityType.Node, updatedNodeObject);
        }

        // All section, measurement and node updates go out in one batch, and only after every
        // shape has been computed.
        _vxConnector.SendBatchToValvaRiaVX(updateBatch);
        return true;
    }

    internal List<MQEntity> ArrangeAndPositionTopology(bool placeNodes, bool hasLooseSections)
    {
        var modifiedEntities = new List<MQEntity>();
        // Runs two passes over the same GisData, upstream first and then downstream, each with a
        // fresh Topology. It collects the modified entities of both passes in that order.
        for (var i = 0; i < 2; i++)
        {
            var isUpstream = i == 0;
            var topology = new Topology(_gisData, isUpstream);
            if (placeNodes)
            {
                // Arrange runs before Position. When placeNodes is false both are skipped, and
                // only loose sections may be placed.
                topology.Arrange();
                topology.Position();
            }
            if (hasLooseSections)
            {
                topology.PlaceLooseSections();
            }
            modifiedEntities.AddRange(topology.ModifiedEntities);
        }
        return modifiedEntities;
    }

    internal List<IGisObject> GetConnectedEntities(IGisObject gisObject, bool upstream)
    {
        // The Topology is built with its upstream flag set to false; the requested direction is
        // passed to the query instead.
        var topology = new Topology(_gisData, false);
        return topology.GetEntitiesConnectedWith(gisObject, upstream);
    }

    internal void ConnectLateralWithObservation(IGisObject gisObject, Observation observation, MQTransaction transaction = null)
    {
        var lateralAutoConnection = new LateralAutoConnection(_gisData);
        // Only a successful TryConnect sends anything: a modify message marked OnlyModified that
        // carries just the observation key and the LateralReference read after TryConnect, within
        // the given transaction or none.
        if (lateralAutoConnection.TryConnect(gisObject, observation))
        {
            //--- send observation with the attached lateral
            var modifiedObservation = new MQSectionObservation()
            {
                OnlyModified = true,
                OBS_PK = observation.Id,
                OBS_LateralSection_REF = observation.LateralReference
            };
            _communicationService.SendModifyEntityMessage(modifiedObservation, transaction);
        }
    }
}
