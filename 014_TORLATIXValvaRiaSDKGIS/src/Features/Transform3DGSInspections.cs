/*
 * Transforms the 3D shapes of a section's inspections by a matrix and collects one update item for
 * each of them. Each item holds the inspection id and the transformed WKT. The batch is returned
 * as object.
 */
using TORLATIX.ValvaRia.MQ;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.SDK.GIS.Features
{
    public class Transform3DGSInspections
    {
        internal static object ApplyTransformation(Model.Section section, Infrastructure.Dimension.Matrix3D matrix)
        {
            Model.UpdateBatch updateBatch = new Model.UpdateBatch();
            // Inspections are skipped when their shape is null, not measured by Geosensor, or has
            // no points.
            foreach (var inspection in section.Inspections.Where(insp => /* guarantee, that this line has 3D shape */ insp.Shape?.Measurement == Infrastructure.MeasurementType.Geosensor && insp.Shape?.Points?.Count() > 0))
            {
                inspection.Shape?.TransformParts(matrix);
                Dictionary<string, object> collection = new Dictionary<string, object>
                {
                    ["INS_PK"] = inspection.Id,
                    ["INS_Shape_WKT"] = inspection.Shape?.ToWKTString()
                };
                updateBatch.AddItem(EntityType.SectionInspection, collection);
            }
            return updateBatch;
        }
    }
}
