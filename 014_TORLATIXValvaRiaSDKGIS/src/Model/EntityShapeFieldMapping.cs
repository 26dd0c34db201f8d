/*
 * Maps each listed entity type to the record field name holding its WKT shape text. Sections and
 * nodes share one field, and unlisted types have no entry.
 */
using System.Collections.Generic;
using TORLATIX.ValvaRia.MQ;

namespace TORLATIX.ValvaRia.SDK.GIS.Model
{
    internal static class EntityShapeFieldMapping
    {
        public static readonly Dictionary<EntityType, string> ShapeFields = new()
        {
            { EntityType.Section, "OBJ_Shape_WKT" },
            { EntityType.SectionInspection, "INS_Shape_WKT" },
            { EntityType.SectionObservation, "OBS_Shape_WKT" },
            { EntityType.Node, "OBJ_Shape_WKT" }
        };
    }
}
