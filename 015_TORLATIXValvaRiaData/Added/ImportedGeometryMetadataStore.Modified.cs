using System;
using System.Collections.Generic;
using System.Linq;
using CalveFen.Data.Model.MetaData.Geometry;

namespace TORLATIX.ValvaRia.Data.EF
{
    public static partial class ImportedGeometryMetadataStore
    {
        /// <summary>
        /// Marks the nodes whose shape differs from their imported baseline (NODE.V_OBJ_ImportedShapeModified),
        /// as the imported geometry check of LegacyEFWCv2DataProvider does: the flag is first cleared on the
        /// nodes of <paramref name="nodePks"/> (every node in the store when none are given), then set on those
        /// nodes (or all with a baseline) whose OBJ_Shape_WKT is not their baseline's WKT, saved batch by batch.
        /// </summary>
        public static void UpdateNodeImportedGeometryModifiedFlag(WCUSEREntities userContext, IEnumerable<Guid> nodePks = null)
        {
            const string clear = "UPDATE NODE SET OBJ_Control = OBJ_Control & ~512 WHERE NOT OBJ_Control IS NULL AND (OBJ_Control & 512) = 512";
            List<Guid> wanted = nodePks?.ToList();
            if (wanted != null && wanted.Count > 0)
                foreach (List<Guid> ids in Chunk(wanted.Distinct()))
                    userContext.ExecuteStoreCommand(clear + " AND OBJ_PK IN (" + string.Join(",", ids.Select((_, i) => "{" + i + "}")) + ")", ids.Cast<object>().ToArray());
            else
                userContext.ExecuteStoreCommand(clear);

            List<Guid> nodeIds = (wanted != null && wanted.Count > 0
                    ? userContext.NODE_MD.Where(t => t.MD_Type == 3 && wanted.Contains(t.MD_Object_FK))
                    : userContext.NODE_MD.Where(t => t.MD_Type == 3))
                .Select(t => t.MD_Object_FK).Distinct().ToList();

            for (int start = 0; start < nodeIds.Count; start += 5000)
            {
                List<Guid> batch = nodeIds.Skip(start).Take(5000).ToList();
                Dictionary<Guid, AssetGeometry> baselines = GetBaselines(userContext, batch);
                bool changed = false;
                foreach (NODE node in userContext.NODE.Where(t => batch.Contains(t.OBJ_PK)).ToList())
                {
                    if (baselines.TryGetValue(node.OBJ_PK, out AssetGeometry baseline) && node.OBJ_Shape_WKT != baseline.ShapeWkt)
                    {
                        node.V_OBJ_ImportedShapeModified = true;
                        changed = true;
                    }
                }
                if (changed)
                    userContext.SaveChanges();
            }
        }
    }
}
