/*
 * Wraps an IMeasurement3DDatabaseHandler and forwards every interface call to it unchanged,
 * writing debug log lines around the call. Each method logs its name and arguments, then calls the
 * wrapped handler. Most methods that return a value also log a short summary of the result before
 * returning it as is. The only state is the wrapped handler and the logger, so call order is
 * whatever the wrapped handler requires. Exceptions from the wrapped handler are not caught, so
 * when one is thrown only the first log line is written.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using System;
using System.Collections.Generic;
using System.Linq;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.Measurement3D.Models;

namespace ValvaRia.Measurement3D.LoggingDecorators
{
    using Measurement3D = TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D;

    /// <summary>
    /// Implements IMeasurement3DDatabaseHandler so it can stand in for the wrapped handler. Results
    /// and side effects come from the wrapped handler alone; this class only adds log output.
    /// </summary>
    class DatabaseHandlerLoggingDecorator : IMeasurement3DDatabaseHandler
    {
        /// <summary>
        /// Inner handler that does the real work; it is set once in the constructor and called by
        /// every method.
        /// </summary>
        private IMeasurement3DDatabaseHandler databaseHandler;
        private ILogger logger;

        public DatabaseHandlerLoggingDecorator(IMeasurement3DDatabaseHandler databaseHandler)
        {
            // The logger is obtained under the GEO_SENSOR component, so these lines are written
            // with the other geo sensor decorators' output.
            logger = Logger.Get<GisDataProviderLoggingDecorator>( VXComponent.GEO_SENSOR );
            this.databaseHandler = databaseHandler;
        }

        public Guid AddMeasurementToDB( Measurement3D measurement3D, string sectionKey )
        {
            // measurement3D?.PK logs an empty value instead of throwing when the measurement is
            // null, and the null is still passed on to the wrapped handler.
            logger.Debug( string.Format( "AddMeasurementToDB called. measurement={0}, sectionKey={1}", measurement3D?.PK, sectionKey ) );
            var res = databaseHandler.AddMeasurementToDB( measurement3D, sectionKey );
            logger.Debug( string.Format( "result={0}", res ) );

            return res;
        }

        public void DeleteMeasurement( Guid measurementPK )
        {
            logger.Debug( string.Format( "DeleteMeasurement called. measurementPK={0}.", measurementPK ) );
            databaseHandler.DeleteMeasurement( measurementPK );
        }

        public SectionInspection GetDefaultInspection( Guid sectionPK )
        {
            logger.Debug( $"GetDefaultInspection called. sectionPK={sectionPK}" );
            var res = databaseHandler.GetDefaultInspection( sectionPK );
            // Null-conditional access keeps the result line from throwing when no default
            // inspection is returned; both fields then log as empty.
            logger.Debug( $"result: PK={res?.PK}, inspDir={res?.InspectionDirection}" );

            return res;
        }

        public Node GetNode( Guid nodePk )
        {
            logger.Debug( $"GetNode called. nodePk={nodePk}" );
            var res = databaseHandler.GetNode( nodePk );
            // Logs four node properties in one line; a null node logs all four as empty.
            logger.Debug( $"result: PK={res?.PK}, IsConnector={res?.IsConnectorNode}, hasShape={res?.HasShape}, key={res?.Key}" );

            return res;
        }

        public double GetOffset( Guid sectionPk, Guid? nodePk )
        {
            logger.Debug( $"GetOffset called. sectionPk={sectionPk}, nodePk={nodePk}" );
            // nodePk is nullable; a null value logs as empty and is forwarded unchanged.
            var res = databaseHandler.GetOffset( sectionPk, nodePk );
            logger.Debug( $"result={res}" );

            return res;
        }

        public void RemoveMeasurementPoints( Guid measurementPK, int numberOfPointsToKeep )
        {
            logger.Debug( $"RemoveMeasurementPoints called. measurementPK={measurementPK}, numberOfPointsToKeep={numberOfPointsToKeep}" );
            databaseHandler.RemoveMeasurementPoints( measurementPK, numberOfPointsToKeep );
        }

        public void SaveMeasurement( Guid measurementPK, IEnumerable<Point3D> points, bool end )
        {
            // Count() enumerates points only for this log line, and the wrapped handler then
            // enumerates the sequence again, so a deferred query is evaluated twice. A null points
            // logs an empty count and is passed through.
            logger.Debug( $"SaveMeasurement called. measurementPK={measurementPK}, points Count={points?.Count()}, end={end}" );
            databaseHandler.SaveMeasurement( measurementPK, points, end );
        }

        public void SaveMeasurement( object dbContext, Guid measurementPK, IEnumerable<Point3D> points, bool end )
        {
            // Points are enumerated twice here as well, as in the overload above. dbContext is not
            // logged and is passed through as an opaque object.
            logger.Debug( $"SaveMeasurement called with db context, measurementPK={measurementPK}, points Count={points?.Count()}, end={end}" );
            databaseHandler.SaveMeasurement( dbContext, measurementPK, points, end );
        }

        public bool SectionHasShape( Guid pK )
        {
            logger.Debug( $"SectionHasShape called. pK={pK}" );
            var res = databaseHandler.SectionHasShape( pK );
            logger.Debug( $"result={res}" );

            return res;
        }

        public void SetOffsetsAndCameraPreset( Measurement3D measurement3D )
        {
            logger.Debug( $"SetEndOffsetAndCameraPreset called. measurement={measurement3D?.PK}" );
            databaseHandler.SetOffsetsAndCameraPreset( measurement3D );
        }

        public void SetOffset( Guid sectionPk, Guid? nodePk, double newOffset )
        {
            logger.Debug( $"SetOffset called. sectionPk={sectionPk}, nodePk={nodePk}, newOffset={newOffset}" );
            databaseHandler.SetOffset( sectionPk, nodePk, newOffset );
        }

        public void StopMeasurementWithDbContextWhichMightBeNull( object nullableDbContext, Guid measurement, IEnumerable<Point3D> points )
        {
            // nullableDbContext is formatted by string interpolation, so a null context logs as an
            // empty value rather than failing.
            logger.Debug( $"StopMeasurementWithDbContextWhichMightBeNull called. nullableDbContext={nullableDbContext}, measurement={measurement}, points Count={points?.Count()}" );
            databaseHandler.StopMeasurementWithDbContextWhichMightBeNull( nullableDbContext, measurement, points );
        }

        public void SetNodeSize( Guid nodeId, decimal? size, bool convert )
        {
            logger.Debug( $"SetNodeSize called. nodeId={nodeId}, size={size}, covert={convert}" );
            databaseHandler.SetNodeSize( nodeId, size, convert );
        }

        public Observation[] GetObservationsWithLateralAttached( Guid lateralId )
        {
            logger.Debug( $"GetObservationsWithLateralAttached called. lateralId={lateralId}" );
            return databaseHandler.GetObservationsWithLateralAttached( lateralId );
        }

        public IEnumerable<Measurement3D> GetMeasurements( Guid SectionPK )
        {
            logger.Debug( $"GetMeasurements called. SectionPK={SectionPK}" );
            var res = databaseHandler.GetMeasurements( SectionPK );
            // Count() walks the returned sequence once before the caller gets it, so a lazily
            // produced result is enumerated again by the caller.
            logger.Debug( $"result Count={res?.Count()}" );

            return res;
        }

        public Section GetSectionByInspection( Guid inspectionPk )
        {
            logger.Debug( $"GetSectionByMeasurement called. inspectionPk={inspectionPk}" );
            var res = databaseHandler.GetSectionByInspection( inspectionPk );
            logger.Debug( $"result: PK={res?.PK}, key={res?.Key}" );
            return res;
        }           

        public ( string, string ) GetUpdatedLateralNodes( Guid lateralPk, Guid nodePk, string type, string connectionType = null )
        {
            logger.Debug( $"GetUpdatedLateralNodes called. lateralPk={lateralPk}, nodePk={nodePk}, type={type}, connectionType={connectionType}" );
            // Only the call is logged; the returned pair of strings goes back without a result
            // line.
            var res = databaseHandler.GetUpdatedLateralNodes( lateralPk, nodePk, type, connectionType );

            return res;
        }

        public void UpdateNodeNamesAndTypes( Guid nodePk, string key, string type, string connectionType = null )
        {
            logger.Debug( $"UpdateNodeNamesAndTypes called. nodePk={nodePk}, key={key}, type={type}, connectionType={connectionType}" );
            databaseHandler.UpdateNodeNamesAndTypes( nodePk, key, type, connectionType );
        }

        public void SetNodeZValue( Guid nodePk, double valueToSet )
        {
            logger.Debug( $"SetNodeZValue called. nodePk={nodePk}, valueToSet={valueToSet}" );
            databaseHandler.SetNodeZValue( nodePk, valueToSet );
        }

        public ShapeWKT GetSectionShape( Guid pK )
        {
            logger.Debug( $"GetSectionShape called. pK={pK}" );
            var res = databaseHandler.GetSectionShape( pK );
            // ToWKTString is called only to build the log text; a null shape logs an empty WKT.
            logger.Debug( $"result: WKT={res?.ToWKTString()}" );

            return res;
        }

        public void SetSectionFromNodeDepth( Guid sectionId, double? depth )
        {
            logger.Debug( $"SetSectionFromNodeDepth called. sectionId={sectionId}, depth={depth}" );
            databaseHandler.SetSectionFromNodeDepth( sectionId, depth );
        }

        public void SetSectionToNodeDepth( Guid sectionId, double? depth )
        {
            logger.Debug( $"SetSectionToNodeDepth called. sectionId={sectionId}, depth={depth}" );
            databaseHandler.SetSectionToNodeDepth( sectionId, depth );
        }

        public void SetNodeChamberZ( Guid nodePk, double newChamberZ )
        {
            logger.Debug( $"SetNodeChamberZ called. nodePk={nodePk}, newChamberZ={newChamberZ}" );
            databaseHandler.SetNodeChamberZ( nodePk, newChamberZ );
        }

        public void SetNodeDepthToInvert( Guid nodePk, double? newDepthToInvert )
        {
            logger.Debug( $"SetNodeDepthToInvert called. nodePk={nodePk}, newDepthToInvert={newDepthToInvert}" );
            databaseHandler.SetNodeDepthToInvert( nodePk, newDepthToInvert );
        }

        public Section GetSectionById( Guid? sectionPk )
        {
            // Forwarded without any log lines.
            return databaseHandler.GetSectionById( sectionPk );
        }

        public void SetNodeShapeWkt( Guid nodePk, string shapeWkt )
        {
            logger.Debug( $"SetNodeShapeWkt called. nodePk={nodePk}, shapeWkt={shapeWkt}" );
            databaseHandler.SetNodeShapeWkt( nodePk, shapeWkt );
        }

        public void SetSectionFromNodeInvert( Guid sectionId, double? invert )
        {
            logger.Debug( $"SetSectionFromNodeInvert called. sectionId={sectionId}, invert={invert}" );
            databaseHandler.SetSectionFromNodeInvert( sectionId, invert );
        }

        public void SetSectionToNodeInvert( Guid sectionId, double? invert )
        {
            logger.Debug( $"SetSectionToNodeInvert called. sectionId={sectionId}, invert={invert}" );
            databaseHandler.SetSectionToNodeInvert( sectionId, invert );
        }
    }
}
