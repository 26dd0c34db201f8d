/*
 * ICommand that applies a section measurement's 3D shape to its section and nodes and then sends
 * the result to the connector. Execute resolves the measurement, gathers calculation data, and
 * runs Tools.Calculate3DMeasurement on it. It then builds an UpdateBatch from the node and section
 * dirty shapes in that same data object and sends it. When the upper node was explicitly rejected,
 * the upstream node's update is tagged with a ProtectedGeometryChangeSource. PrepareUpdateBatch
 * and PrepareSectionData are public and can also be called without Execute.
 */
using TORLATIX.ValvaRia.MQ.Model;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Measurement3D;
using TORLATIX.ValvaRia.SDK.GIS.Logging;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using TORLATIX.ValvaRia.SDK.GIS;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace PeldeVex.Features.Measurement
{
    public class ApplyMeasurementAsSectionShapeCommand : ICommand
    {
        private static readonly ILogger logger = Logger.Get<ApplyMeasurementAsSectionShapeCommand>();

        /// <summary>
        /// Set only by the second constructor; the parameterless one leaves it null.
        /// </summary>
        private IVxConnector connector;

#pragma warning disable 67
        /// <summary>
        /// Never raised, because CanExecute always returns true.
        /// </summary>
        public event EventHandler CanExecuteChanged;
#pragma warning restore 67

        public ApplyMeasurementAsSectionShapeCommand()
        {
        }

        public ApplyMeasurementAsSectionShapeCommand(IVxConnector connector)
        {
            this.connector = connector;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // Any other parameter type is silently ignored.
            if (!(parameter is TORLATIX.ValvaRia.MQ.Model.ApplyMeasurementShapeToSectionEventArgs eventArgs))
                return;

            var measurementId = eventArgs.SectionMeasurementPk;
            var upperNodeConfirmed = eventArgs.UpperNodeConfirmed;
            var inspectionAbandoned = eventArgs.InspectionAbandoned;

            // Returns when the id does not resolve, or resolves to an object that is not a
            // SectionMeasurement.
            if (!(connector.GetGisObject(measurementId) is SectionMeasurement measurement))
                return;

            logger.Debug(
                "ApplyMeasurementAsSectionShape started. MeasurementId={0}, InspectionId={1}, Method={2}, InspectionAbandoned={3}, UpperNodeConfirmed={4}",
                measurementId,
                measurement.InspectionId,
                measurement.Method,
                inspectionAbandoned,
                upperNodeConfirmed);

            var data = MeasurementCalculationData.GetMeasurementCalculationData(
                connector,
                measurement,
                inspectionAbandoned);

            // Must run before sending, because the batch is built from ShapeDirty values read from
            // this same data object.
            Tools.Calculate3DMeasurement(
                data,
                connector.GeneratorOptions,
                upperNodeConfirmed);

            SendModifiedDataToVX(data, upperNodeConfirmed);
        }

        private void SendModifiedDataToVX(
            MeasurementCalculationData measurementCalculationData,
            bool? upperNodeConfirmed)
        {
            // Only an explicit false tags the batch; null and true both leave changeSource null.
            var changeSource = upperNodeConfirmed == false
                ? "ThreeDUpperPositionRejected"
                : null;

            var batch = PrepareUpdateBatch(measurementCalculationData, changeSource);

            // Nothing is sent when no node needs updating and the section has no dirty shape.
            if (!batch.Any())
                return;

            // Logs the item count per entity type, using 0 when the batch holds no items of that
            // type.
            logger.Debug(
                "ApplyMeasurementAsSectionShape prepared batch. MeasurementId={0}, SectionId={1}, StartNodeId={2}, EndNodeId={3}, NodeCount={4}, SectionCount={5}, SectionShapeHash={6}",
                measurementCalculationData.Measurement.Id,
                measurementCalculationData.Section.Id,
                measurementCalculationData.StartNode?.Id,
                measurementCalculationData.EndNode?.Id,
                batch.Any(type => type == TORLATIX.ValvaRia.MQ.EntityType.Node)
                    ? batch[TORLATIX.ValvaRia.MQ.EntityType.Node].Count
                    : 0,
                batch.Any(type => type == TORLATIX.ValvaRia.MQ.EntityType.Section)
                    ? batch[TORLATIX.ValvaRia.MQ.EntityType.Section].Count
                    : 0,
                TORLATIX.ValvaRia.MQ.Helpers.ShapeTraceFormatter.GetHash(
                    measurementCalculationData.Section.ShapeDirty?.ToWKTString()));

            connector.SendBatchToValvaRiaVX(batch);
        }

        public UpdateBatch PrepareUpdateBatch(MeasurementCalculationData measurementCalculationData, string changeSource = null)
        {
            UpdateBatch updateBatch = new UpdateBatch();

            // Null data or a missing section yields an empty batch, which SendModifiedDataToVX
            // then skips.
            if (measurementCalculationData == null || measurementCalculationData.Section == null)
                return updateBatch;

            // Computed once so only the node whose id equals the upstream node's id receives the
            // change-source tag.
            var upstreamNodeId = Measurement3DCalculations.GetUpstreamNode(measurementCalculationData)?.Id;

            if (measurementCalculationData.StartNode?.ShouldUpdate() ?? false)
            {
                var dict = new Dictionary<string, object>
                {
                    ["OBJ_PK"] = measurementCalculationData.StartNode.Id,
                    ["OBJ_Shape_WKT"] = measurementCalculationData.StartNode.ShapeDirty?.ToWKTString()
                };

                if (changeSource != null && measurementCalculationData.StartNode.Id == upstreamNodeId)
                    dict["ProtectedGeometryChangeSource"] = changeSource;

                updateBatch.AddItem(TORLATIX.ValvaRia.MQ.EntityType.Node, dict);
            }

            // The end node is skipped only when InspectionAbandoned is true; null counts as not
            // abandoned.
            if (!measurementCalculationData.InspectionAbandoned.GetValueOrDefault())
            {
                if (measurementCalculationData.EndNode?.ShouldUpdate() ?? false)
                {
                    var dict = new Dictionary<string, object>
                    {
                        ["OBJ_PK"] = measurementCalculationData.EndNode.Id,
                        ["OBJ_Shape_WKT"] = measurementCalculationData.EndNode.ShapeDirty?.ToWKTString()
                    };

                    if (changeSource != null && measurementCalculationData.EndNode.Id == upstreamNodeId)
                        dict["ProtectedGeometryChangeSource"] = changeSource;

                    updateBatch.AddItem(TORLATIX.ValvaRia.MQ.EntityType.Node, dict);
                }
            }

            var sectionData = PrepareSectionData(measurementCalculationData.Section);
            if (sectionData != null)
                updateBatch.AddItem(TORLATIX.ValvaRia.MQ.EntityType.Section, sectionData);

            return updateBatch;
        }

        /// <summary>
        /// OBJ_Length is the shape length minus both offsets, with a missing offset counting as 0.
        /// Example: length 50, FromOffset 2 and no ToOffset give 48. Returns null without a dirty
        /// shape, so no section item is added.
        /// </summary>
        public Dictionary<string, object> PrepareSectionData(Section section)
        {
            if (section?.ShapeDirty == null)
                return null;

            var shapeLength = section.ShapeDirty.GetLength();

            var offsetFrom = section.FromOffset.HasValue ? (double)section.FromOffset.Value : 0;
            var offsetTo = section.ToOffset.HasValue ? (double)section.ToOffset.Value : 0;

            return new Dictionary<string, object>
            {
                ["OBJ_PK"] = section.Id,
                ["OBJ_Shape_WKT"] = section.ShapeDirty.ToWKTString(),
                ["OBJ_Length"] = shapeLength - offsetFrom - offsetTo,
            };
        }
    }
}
