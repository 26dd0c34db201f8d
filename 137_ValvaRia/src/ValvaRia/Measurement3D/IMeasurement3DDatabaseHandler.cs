/*
 * Combines the measurement, section, inspection and node repositories with the extra persistence
 * calls the wizard needs. These cover adding, saving, trimming and stopping measurements, reading
 * and writing section offsets, and writing node shape, size, depth, chamber Z, invert and Z
 * values, as well as section end depths and inverts.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using System;
using System.Collections.Generic;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.Measurement3D.Models;

namespace ValvaRia.Measurement3D
{
    using Measurement3D = TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D;

    public interface IMeasurement3DDatabaseHandler : IMeasurementRepository, ISectionRepository, IInspectionRepository, INodeRepository
    {
        Guid AddMeasurementToDB(Measurement3D measurement3D, string sectionKey);
        void RemoveMeasurementPoints(Guid measurementPK, int numberOfPointsToKeep);
        void SaveMeasurement(Guid measurementPK, IEnumerable<Point3D> points, bool end);
        /// <summary>
        /// This overload saves through a database context the caller already holds; the next method
        /// accepts a context that may be null.
        /// </summary>
        void SaveMeasurement(object dbContext, Guid measurementPK, IEnumerable<Point3D> points, bool end);
        void StopMeasurementWithDbContextWhichMightBeNull(object? nullableDbContext, Guid measurement, IEnumerable<Point3D> points);
        double GetOffset(Guid sectionPk, Guid? nodePk);
        /// <summary>
        /// nodePk is nullable, so an offset can be addressed without naming a node.
        /// </summary>
        void SetOffset(Guid sectionPk, Guid? nodePk, double newOffset);

        /// <summary>
        /// Returns true, if the section has a shape
        /// </summary>
        bool SectionHasShape(Guid pK);
        void SetOffsetsAndCameraPreset(Measurement3D measurement3D);
        /// <summary>
        /// convert defaults to false, so callers must opt in to any conversion of size.
        /// </summary>
        void SetNodeSize(Guid nodeId, decimal? size, bool convert = false);
        void SetNodeShapeWkt(Guid nodePk, string shapeWkt);
        Observation[] GetObservationsWithLateralAttached(Guid lateralId);

        /// <summary>
        /// connectionType is optional and defaults to null.
        /// </summary>
        void UpdateNodeNamesAndTypes(Guid nodePk, string key, string type, string connectionType = null);
        (string upperNodeName, string lowerNodeName) GetUpdatedLateralNodes(Guid lateralPk, Guid nodePk, string type, string connectionType = null);

        void SetNodeZValue(Guid nodePk, double valueToSet);
        ShapeWKT GetSectionShape(Guid pK);
        void SetSectionFromNodeDepth(Guid sectionId,double? depth);
        void SetSectionToNodeDepth(Guid sectionId,double? depth);
        void SetNodeChamberZ(Guid nodePk, double newChamberZ);
        void SetNodeDepthToInvert(Guid nodePk, double? newDepthToInvert);
        void SetSectionFromNodeInvert(Guid sectionId, double? invert);
        void SetSectionToNodeInvert(Guid sectionId, double? invert);
    }
}
