/*
 * Rewrites the geometry of sections, their inspections and their observations in the export
 * database, and saves the changes. Each non-deleted section with line geometry gets its Z values
 * recalculated. Each non-deleted inspection then has its observations placed as points along the
 * section line, with distances scaled by the ratio of section length to inspection length. Only
 * after that is the inspection's own shape replaced. The database context is held in a field only
 * for the duration of one request.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Export;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using Point3D = TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension.Point3D;

namespace TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.ExportHandlers
{
    /// <summary>
    ///     Prepares geometry data for export.
    ///     This class produces a geometry way that is normalized for exporting to HADDMS using shape file format and other;
    ///     using WKT format.
    /// </summary>
    public class HaddmsFlattenShapesDataHandler : DataExchangeHandler
    {
        private DataExchangeGisExportConfig _config;
        private WCUSEREntities _dbContext;
        private readonly IExportDatabaseProvider _exportDatabaseProvider;

        public HaddmsFlattenShapesDataHandler(DataExchangeHandler successor, IExportDatabaseProvider databaseProvider) : base(
            successor)
        {
            _exportDatabaseProvider = databaseProvider;
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            _config = context.GetConfig<DataExchangeGisExportConfig>();

            // The export database is opened for this request only. _dbContext is valid only inside
            // this block and is cleared before the block ends.
            using (ExportDatabase exportDatabase = _exportDatabaseProvider.GetExportDatabase(_context.GetConfig<DataExchangeExportConfig>().DatabaseConnection,
                _context.GetConfig<DataExchangeExportConfig>().ExportDataFilter, _config.ConfigInfo))
            {
                _dbContext = exportDatabase.UserDatabase.Entity;
                FlattenSections();
                _dbContext.SaveChanges(false);
                _dbContext = null;
            }
        }

        private void FlattenSections()
        {
            // Only sections that are not deleted are processed.
            foreach (
                SECTION section in
                    _dbContext.SECTION.Where(s => s.OBJ_Deleted == null))
            {
                ShapeWKT sectionShape = ShapeWKT.Parse(section.OBJ_Shape_WKT);
                // Sections that can't be parsed, have no points, or aren't line shapes are left
                // unchanged, along with all of their inspections.
                if (sectionShape == null || sectionShape.Points.Count() < 1 || !(sectionShape is ILineShape))
                    continue;

                sectionShape.RecalculateZ(0d, 0d);
                section.OBJ_Shape_WKT = sectionShape.ToWKTString();
                // The section shape passed on is the one already recalculated above, so
                // observations are placed on the updated geometry.
                FlattenInspectionsAndResize(sectionShape, section.SECINSP);
            }
        }

        private void FlattenInspectionsAndResize(ShapeWKT sectionShape, IEnumerable<SECINSP> inspections)
        {
            foreach (SECINSP inspection in inspections.Where(i => !i.INS_Deleted.HasValue))
            {
                // Observations must be placed first. The length ratio reads the inspection's
                // current INS_Shape_WKT, which the next call overwrites, for non-abandoned
                // inspections, with the section's shape.
                FlattenObservations(sectionShape, inspection, inspection.SECOBS);
                FlattenAndResizeInspectionShape(inspection);
            }
        }

        private void FlattenAndResizeInspectionShape(SECINSP insp)
        {
            // Abandoned inspections keep their own shape. All others take the section's
            // already-recalculated shape.
            ShapeWKT insShape = ShapeWKT.Parse(insp.V_INS_Abandoned ? insp.INS_Shape_WKT : insp.SECTION.OBJ_Shape_WKT);
            if (insShape == null)
                return;

            // The shape is reversed for every non-abandoned inspection whose direction is not 2.
            if (insp.INS_InspectionDir != 2 && !insp.V_INS_Abandoned)
                insShape.ReverseShape();

            insShape.RecalculateZ(0d, 0d);
            insp.INS_Shape_WKT = insShape.ToWKTString();
        }

        private void FlattenObservations(ShapeWKT shape, SECINSP inspection, IEnumerable<SECOBS> observations)
        {
            // Returns early when there is no shape, no observation list, or no non-deleted
            // observation.
            if (shape == null || observations == null || observations.Where(o => !o.OBS_Deleted.HasValue).Count().Equals(0)) 
            {
                return;
            }

            // A zero-length section leaves observation distances and shapes unchanged.
            decimal shapeLength = (decimal)shape.GetLength();
            if (shapeLength <= 0) {
                return;
            }

            decimal ratio = GetSectionToInspectionLengthRatio(inspection, shapeLength);
            bool useLeftDistance = inspection.INS_InspectionDir != 2;

            foreach (SECOBS obs in observations.Where(o => !o.OBS_Deleted.HasValue))
            {
                // OBS_Distance is overwritten with the scaled value, and a null distance counts as
                // 0. For example, with a section 50 long, an inspection shape 40 long and an
                // observation at 8, the ratio is 1.25 and the distance becomes 10. When the
                // direction is not 2, the point is then placed at 50 - 10 = 40 from the start of
                // the line.
                obs.OBS_Distance = obs.OBS_Distance.GetValueOrDefault() * ratio;
                decimal? newDistance = useLeftDistance ? shapeLength - obs.OBS_Distance : obs.OBS_Distance;
                List<Point3D> observationShapeLine = new List<Point3D>{ ((ILineShape)shape).GetPointOnShape((double)newDistance.Value, true) };
                obs.OBS_Shape_WKT = ShapeWKT.ToWKTString(observationShapeLine, WKTType.POINT, MeasurementType.Observations);
            }
        }

        /// <summary>
        /// Returns 1, meaning no scaling, for abandoned inspections and for inspection shapes that
        /// are missing, can't be parsed, or have zero length.
        /// </summary>
        private decimal GetSectionToInspectionLengthRatio(SECINSP inspection, decimal sectionLength) 
        {
            if (inspection.V_INS_Abandoned) 
            {
                return 1;
            }

            decimal insLength = (decimal)(ShapeWKT.Parse(inspection.INS_Shape_WKT)?.GetLength() ?? 0.0);
            if (insLength <= 0) 
            {
                return 1;
            }

            return sectionLength / insLength;
        }
    }
}
