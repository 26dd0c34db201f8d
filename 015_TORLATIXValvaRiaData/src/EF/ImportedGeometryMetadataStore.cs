using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.Data.EF.DataV2;
using CalveFen.Data.Model.MetaData.Geometry;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>
    /// Persistence helpers for imported as-built baselines stored as NODE_MD rows
    /// with MD_Type 3. The baseline remains historical and stays immutable once
    /// saved; EF/NetSQL restore foreign metadata only by explicit entity load.
    /// </summary>
    public static partial class ImportedGeometryMetadataStore
    {
        // SQL Server accepts far more parameters, but one fixed fan-out button
        // must never generate a three-thousand-term IN clause for a large 3D
        // network. Five hundred ids per query keeps the startup spike bounded.
        private const int QueryChunkSize = 500;

        /// <summary>Inserts or replaces the immutable imported baseline JSON.</summary>
        public static void SetBaseline(WCUSEREntities userDatabase, Guid nodePk, string metaDataJson)
        {
            if (userDatabase == null)
            {
                throw new ArgumentNullException("userDatabase");
            }

            // Every MD_Type 3 row of the node is loaded, so duplicate baseline rows are all
            // overwritten together rather than left holding different JSON.
            var existing = userDatabase.NODE_MD
                .Where(t => t.MD_Object_FK == nodePk && t.MD_Type == 3)
                .ToList();

            // A new row is only added to the context here, and nothing is written until the caller
            // saves. A second call before that save queries the database, so it would not see this
            // row and would add another.
            if (existing.Count == 0)
            {
                userDatabase.NODE_MD.AddObject(new NODE_MD
                {
                    MD_PK = Guid.NewGuid(),
                    MD_Object_FK = nodePk,
                    MD_Type = 3,
                    MD_Index = 0,
                    MD_MetaData = metaDataJson
                });
                return;
            }

            // Existing rows keep their key and index, and only the JSON changes.
            foreach (var md in existing)
            {
                md.MD_MetaData = metaDataJson;
            }
        }


        /// <summary>
        /// Inserts or replaces immutable baselines for a materialized batch of
        /// completed nodes. This avoids one non-expanding equality query per node
        /// while preserving the exact baseline semantics used by the single node API.
        /// </summary>
        public static void SetBaselines(WCUSEREntities userDatabase, IEnumerable<AssetGeometry> geometries)
        {
            if (userDatabase == null)
            {
                throw new ArgumentNullException("userDatabase");
            }

            // A repeated node id in the input is not a valid import state. The
            // last completed geometry wins instead of creating duplicate baseline
            // rows that would later make ConvertBaselineCoordinates ambiguous.
            var serializedByNodeId = new Dictionary<Guid, string>();
            // A null input is treated as an empty batch, which adds and changes nothing.
            foreach (var geometry in geometries ?? Enumerable.Empty<AssetGeometry>())
            {
                serializedByNodeId[geometry.Id] = JsonService.Serialize(geometry, false);
            }

            // With 1,200 distinct nodes this runs three queries, for 500, 500 and 200 ids.
            foreach (var chunk in Chunk(serializedByNodeId.Keys))
            {
                // All baseline rows for the chunk are fetched in one query and grouped by node. A
                // lookup yields an empty sequence for a node with no rows, so line 90 needs no key
                // check.
                var existingByNodeId = userDatabase.NODE_MD
                    .Where(t => t.MD_Type == 3 && chunk.Contains(t.MD_Object_FK))
                    .ToList()
                    .ToLookup(t => t.MD_Object_FK);

                foreach (var nodeId in chunk)
                {
                    var metaDataJson = serializedByNodeId[nodeId];
                    // ToList copies the group so the rows can be counted and then changed.
                    var existingRows = existingByNodeId[nodeId].ToList();
                    if (existingRows.Count == 0)
                    {
                        userDatabase.NODE_MD.AddObject(new NODE_MD
                        {
                            MD_PK = Guid.NewGuid(),
                            MD_Object_FK = nodeId,
                            MD_Type = 3,
                            MD_Index = 0,
                            MD_MetaData = metaDataJson
                        });
                        continue;
                    }

                    foreach (var existing in existingRows)
                    {
                        existing.MD_MetaData = metaDataJson;
                    }
                }
            }
        }

        /// <summary>Returns deserialized imported baselines keyed by and validated against node id.</summary>
        public static Dictionary<Guid, AssetGeometry> GetBaselines(
            WCUSEREntities userDatabase,
            IEnumerable<Guid> nodeIds)
        {
            if (userDatabase == null)
            {
                throw new ArgumentNullException("userDatabase");
            }

            var jsonService = new JsonService();
            var result = new Dictionary<Guid, AssetGeometry>();

            // Distinct stops a repeated id from taking up room in a chunk and from being sent to
            // the database twice.
            foreach (var chunk in Chunk((nodeIds ?? Enumerable.Empty<Guid>()).Distinct()))
            {
                // Ordering by MD_Index means line 135 keeps the lowest-index row when a node has
                // several baselines. Rows with null JSON are never returned.
                var rows = userDatabase.NODE_MD
                    .Where(t => t.MD_Type == 3
                        && t.MD_MetaData != null
                        && chunk.Contains(t.MD_Object_FK))
                    .OrderBy(t => t.MD_Index)
                    .ToList();

                foreach (var row in rows)
                {
                    if (result.ContainsKey(row.MD_Object_FK))
                    {
                        // A later row for the same node is ignored even if the first row held JSON
                        // that did not parse, because a failed parse never adds the key.
                        continue;
                    }

                    var geometry = jsonService.Deserialize<AssetGeometry>(row.MD_MetaData);
                    // A row whose JSON parses to null is left out, so callers must expect missing
                    // keys as well as unknown ids.
                    if (geometry != null)
                    {
                        result[row.MD_Object_FK] = geometry;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Splits the ids lazily into lists of at most QueryChunkSize. It never yields an empty
        /// list, so no query is built with an empty IN clause.
        /// </summary>
        private static IEnumerable<List<Guid>> Chunk(IEnumerable<Guid> ids)
        {
            var chunk = new List<Guid>(QueryChunkSize);
            foreach (var id in ids)
            {
                chunk.Add(id);
                if (chunk.Count == QueryChunkSize)
                {
                    yield return chunk;
                    // A fresh list is made after each yield because the consumer may still hold
                    // the list it was given.
                    chunk = new List<Guid>(QueryChunkSize);
                }
            }

            if (chunk.Count > 0)
            {
                yield return chunk;
            }
        }

        /// <summary>Returns true when an immutable imported baseline exists for the node.</summary>
        public static bool HasBaseline(WCUSEREntities userDatabase, Guid nodePk)
        {
            if (userDatabase == null)
            {
                throw new ArgumentNullException("userDatabase");
            }

            return userDatabase.NODE_MD
                .Any(t => t.MD_Object_FK == nodePk && t.MD_Type == 3);
        }

        /// <summary>Returns node ids that have an immutable imported 3D baseline.</summary>
        public static HashSet<Guid> GetImportedNodeIds(
            WCUSEREntities userDatabase,
            IEnumerable<Guid> nodeIds)
        {
            if (userDatabase == null)
            {
                throw new ArgumentNullException("userDatabase");
            }

            // The input is enumerated only once. A list that is passed in is used as it stands,
            // without copying.
            var idList = nodeIds as IList<Guid> ?? nodeIds?.ToList();
            var query = userDatabase.NODE_MD
                .Where(t => t.MD_Type == 3);

            // A null or empty id set drops the filter, so every node with a baseline is returned
            // rather than none.
            if (idList != null && idList.Count > 0)
            {
                query = query.Where(t => idList.Contains(t.MD_Object_FK));
            }

            return new HashSet<Guid>(query.Select(t => t.MD_Object_FK).Distinct().ToList());
        }

        /// <summary>Converts every imported baseline metadata row to the target CRS.</summary>
        public static int ConvertBaselineCoordinates(
            WCUSEREntities userDatabase,
            Func<string, string> convertShapeWkt,
            Func<decimal, decimal, (decimal X, decimal Y)> convertPointXY,
            out IReadOnlyCollection<Guid> skippedNodeIds)
        {
            if (userDatabase == null)
            {
                throw new ArgumentNullException("userDatabase");
            }

            if (convertShapeWkt == null)
            {
                throw new ArgumentNullException("convertShapeWkt");
            }

            if (convertPointXY == null)
            {
                throw new ArgumentNullException("convertPointXY");
            }

            var skipped = new HashSet<Guid>();
            // The out parameter is assigned before any row is processed, so callers see the same
            // set that collects the skips.
            skippedNodeIds = skipped;
            var rows = userDatabase.NODE_MD
                .Where(t => t.MD_Type == 3 && t.MD_MetaData != null)
                .ToList();

            var jsonService = new JsonService();
            var converted = 0;
            // Each row is handled on its own. One failure only skips that row, and the method
            // itself does not save anything.
            foreach (var row in rows)
            {
                try
                {
                    // A null result is turned into an exception so that it is caught and counted
                    // as a skip, like any other parse failure.
                    var geometry = jsonService.Deserialize<AssetGeometry>(row.MD_MetaData)
                        ?? throw new InvalidOperationException("Baseline JSON could not be parsed.");

                    // Convert every spatial member atomically before mutating
                    // row.MD_MetaData. A parse/CRS/coordinate failure must leave
                    // the legacy row untouched rather than produce NAD83 World Ref
                    // Point alongside a WGS84 UTM shape or vice versa.
                    geometry.ShapeWkt = ConvertShapeOrThrow(convertShapeWkt, geometry.ShapeWkt);
                    geometry.UpperPoint = ConvertPoint(convertPointXY, geometry.UpperPoint);
                    geometry.LowerPoint = ConvertPoint(convertPointXY, geometry.LowerPoint);
                    row.MD_MetaData = JsonService.Serialize(geometry, false);
                    // The count includes only rows whose JSON was rewritten. Skipped nodes are
                    // reported through skippedNodeIds.
                    converted++;
                }
                catch (Exception ex)
                {
                    // Skips are keyed by node, so two failed rows for one node show up as a single
                    // entry.
                    skipped.Add(row.MD_Object_FK);
                    _logger.Warning(
                        $"Imported geometry baseline {row.MD_PK} of node {row.MD_Object_FK} was left in the old coordinate system: {ex.Message}");
                }
            }

            return converted;
        }

        private static string ConvertShapeOrThrow(
            Func<string, string> convertShapeWkt,
            string shapeWkt)
        {
            // A baseline with no shape passes through unchanged and is not treated as a failure.
            if (string.IsNullOrEmpty(shapeWkt))
            {
                return shapeWkt;
            }

            var converted = convertShapeWkt(shapeWkt);
            // An empty result from the converter is treated as a failure, so it raises an
            // exception instead of overwriting the shape with nothing.
            if (string.IsNullOrEmpty(converted))
            {
                throw new InvalidOperationException("Baseline shape could not be reprojected.");
            }

            return converted;
        }

        private static PointData ConvertPoint(
            Func<decimal, decimal, (decimal X, decimal Y)> convertPointXY,
            PointData point)
        {
            // Preserve a null horizontal component as null: the C# model uses
            // nullable XY to mean feature-level/unknown horizontal truth.
            // Treating it as zero would invent a World Ref Point and pollute a
            // whole WKT reprojection.
            if (point == null || !point.X.HasValue || !point.Y.HasValue)
            {
                return point;
            }

            // Z is passed through unchanged. Only the horizontal pair goes through the point
            // converter.
            var converted = convertPointXY(point.X.Value, point.Y.Value);
            // A new point is built instead of editing the deserialized one, so a later throw in
            // this row leaves no partly converted object in use.
            return new PointData
            {
                X = converted.X,
                Y = converted.Y,
                Z = point.Z,
                ConfidenceXY = point.ConfidenceXY,
                ConfidenceZ = point.ConfidenceZ,
                PointType = point.PointType
            };
        }

        private static readonly ILogger _logger = Logger.Get(
            "ImportedGeometryMetadataStore",
            VXComponent.ValvaRiaDatabase);
    }
}
