/*
 * Wraps an IGisDataProvider and forwards each geometric query to it, logging the arguments before
 * the call and the outcome after it. Try methods log both the success flag and the out value, and
 * the out value is logged even when the call reports failure. Vectors and points are logged as
 * their three coordinates, and a line shape is logged as WKT text.
 */
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using System;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.Measurement3D.Models;

namespace ValvaRia.Measurement3D.LoggingDecorators
{
    class GisDataProviderLoggingDecorator : IGisDataProvider
    {
        /// <summary>
        /// Provider that computes every result; the only other state in this class is the logger.
        /// </summary>
        private IGisDataProvider gisDataProvider;
        private ILogger logger;

        public GisDataProviderLoggingDecorator( IGisDataProvider gisDataProvider )
        {
            // The logger is obtained under the GEO_SENSOR component with this class as its type.
            logger = Logger.Get<GisDataProviderLoggingDecorator>( VXComponent.GEO_SENSOR );
            this.gisDataProvider = gisDataProvider;
        }

        public bool TryGetLateralOffset( Guid sectionPk, Guid nodePk, out double lateralOffset )
        {
            logger.Debug( $"TryGetLateralOffset called. sectionPk={sectionPk}, nodePk={nodePk}" );
            var res = gisDataProvider.TryGetLateralOffset( sectionPk, nodePk, out lateralOffset );
            // lateralOffset is logged even when res is false, so a failed lookup shows whatever
            // value the provider left in the out parameter.
            logger.Debug( $"success={res}, result={lateralOffset}" );

            return res;
        }

        public Vector3D GetParentInspectionDirectionAtConnectorNode( Guid lateralPK )
        {
            logger.Debug( $"GetParentSectionInspectionDirectionAtConnectorNode called. lateralPk={lateralPK}" );
            var res = gisDataProvider.GetParentInspectionDirectionAtConnectorNode( lateralPK );
            logger.Debug( $"result={res.X} {res.Y} {res.Z}" );

            return res;
        }

        public Vector3D GetSectionDirectionAtNode( Guid sectionPk, Guid? nodePk )
        {
            logger.Debug( $"GetSectionDirectionAtNode called. sectionPk={sectionPk}, nodePk={nodePk}" );
            var res = gisDataProvider.GetSectionDirectionAtNode( sectionPk, nodePk );
            logger.Debug( $"result={res.X} {res.Y} {res.Z}" );

            return res;
        }

        public bool TryGetSectionStartingPoint( Guid sectionPk, Guid nodePk, bool measurementForward, double distance, out Point3D sectionStartingPoint )
        {
            // measurementForward is passed to the provider but not included in this log line.
            logger.Debug( $"TryGetSectionStartingPoint called. sectionPk={sectionPk}, nodePk={nodePk}, distance={distance}" );
            var res = gisDataProvider.TryGetSectionStartingPoint( sectionPk, nodePk, measurementForward, distance, out sectionStartingPoint );
            logger.Debug( $"success={res}, result={sectionStartingPoint.X} {sectionStartingPoint.Y} {sectionStartingPoint.Z}" );

            return res;
        }

        public Vector3D GetParentSectionDirectionAtConnectorNode( Guid lateralPK )
        {
            logger.Debug( $"GetParentSectionDirectionAtConnectorNode called. lateralPk={lateralPK}" );
            var res = gisDataProvider.GetParentSectionDirectionAtConnectorNode( lateralPK );
            logger.Debug( $"result={res.X} {res.Y} {res.Z}" );

            return res;
        }

        public ILineShape GetInspectionShapeBasedOnObervations( Guid sectionPk, Point3D startingPoint, Vector3D startingDirection )
        {
            logger.Debug( $"GetInspectionShapeBasedOnObervations called. sectionPk={sectionPk}, startingDirection={startingDirection.X}, {startingDirection.Y}, {startingDirection.Z}" );
            var res = gisDataProvider.GetInspectionShapeBasedOnObervations( sectionPk, startingPoint, startingDirection );
            // A null shape is logged as the literal text null and returned as null.
            logger.Debug( $"result=" + ( res?.ToWKTString() ?? "null" ) );

            return res;
        }

        public bool IsLateralOnLateral( Guid lateralPk )
        {
            logger.Debug( $"IsLateralOnLateral called. lateralPk={lateralPk}" );
            var res = gisDataProvider.IsLateralOnLateral( lateralPk );
            logger.Debug( $"result={res}" );

            return res;
        }
    }
}
