using System.Collections.Generic;
using TORLATIX.ValvaRia.MQ;

namespace TORLATIX.ValvaRia.SDK.GIS.Model
{
    /// <summary>
    /// Names the geometry field for each record type; pipelines and nodes share one field name.
    /// </summary>
    internal static class EntityShapeFieldMapping
    {
        public static readonly Dictionary<EntityType, string> ShapeFields = new()
        {
            { EntityType.WC_Pipeline, "OBJ_Shape_WKT" },
            { EntityType.WC_Inspection, "INS_Shape_WKT" },
            { EntityType.WC_Observation, "OBS_Shape_WKT" },
            { EntityType.WC_PipelineNode, "OBJ_Shape_WKT" }
        };
    }
}
