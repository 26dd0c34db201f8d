/*
 * Merges two measurements of one section into a new forward measurement. The first measurement's
 * points come in key order, followed by the second's in reverse key order, and the stored
 * distances are recomputed as the running path length along that sequence.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using System;
using System.Linq;
using System.Collections.Generic;
using ValvaRia.Measurement3D.Models;
using TORLATIX.ValvaRia.SDK.GIS;

namespace ValvaRia.Measurement3D.Commands
{
    using Measurement3D = TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D;

    public sealed class SimpleCombineMeasurementByConcatenationOfLines : ICombineMeasurementStrategy
    {
        public Measurement3D CombineMeasurements(Section section, Measurement3D measurement1, Measurement3D measurement2)
        {
            // Maps each end node to the other, so a backward first measurement starts from the
            // opposite node. A start node that is neither end throws KeyNotFoundException, equal
            // end keys throw ArgumentException, and a null end key throws as well.
            Dictionary<Guid?, Guid?> mapSectionNodes = new() { { section.UpstreamNodeFK, section.DownstreamNodeFK }, { section.DownstreamNodeFK, section.UpstreamNodeFK } };
            Guid? startNode = measurement1.IsForward
                ? measurement1.StartNodePK
                : mapSectionNodes[measurement1.StartNodePK];

            var mPoints = measurement1.GetCurrentMeasurementPoints().OrderBy(x => x.Key)
                .Concat(measurement2.GetCurrentMeasurementPoints().OrderBy(x => x.Key).Reverse())
                .ToList();

            Measurement3D combinedMeasurement = new Measurement3D(null, true, measurement1.StartNodePK, true) { PK = Guid.NewGuid(), InspectionFk = measurement1.InspectionFk };
            combinedMeasurement.StartNodePK = startNode ?? Guid.Empty;
            combinedMeasurement.StartOffset = measurement1.StartOffset;
            // The combined end offset is the second measurement's start offset, because that
            // measurement is walked backwards from its far end.
            combinedMeasurement.EndOffset = measurement2.StartOffset;
            combinedMeasurement.Date = DateTime.Now;

            // The seed repeats the first point so that it gets length 0. For example, the points
            // (0,0,0), (3,4,0) and (3,4,12) get lengths 0, 5 and 17. An empty first measurement
            // together with an empty second one makes First() throw.
            mPoints.Aggregate((0.0, mPoints.First().Value), (accumulator, point) =>
            {
                var length = accumulator.Item1 + (accumulator.Value - point.Value).Length;
                combinedMeasurement.Update(length, point.Value, false);
                return (length, point.Value);
            });

            return combinedMeasurement;

        }
    }
}
