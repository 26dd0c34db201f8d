/*
 * Reads the live SECTION rows attached to a node and recomputes the node's shape WKT from its
 * connected pipes. UpdateNodeShapeWkt takes the from and to section lists, which the two query
 * methods can supply, and passes them to GetLowestConnectedPipeDepthWithZLevel to pick the deepest
 * pipe end. It then parses the current WKT and hands that pipe end's depth and Z together with the
 * edits to NodePointHelper.CreateUpdatedShape. The result is written back as WKT.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Features.NodePoint;
using TORLATIX.ValvaRia.FormServices;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Data.EF.Domain;

namespace TORLATIX.ValvaRia.Helpers
{
    public  static class NodeGeometryHelper
    {
        /// <summary>
        /// Sections with OBJ_Deleted set are excluded, and ToList runs the query at once.
        /// </summary>
        public static List<SECTION> GetConnectedFromSections(Guid nodeId, WCUSEREntities context)
        {
            return context.SECTION
                .Where(sec => sec.OBJ_FromNode_REF == nodeId && sec.OBJ_Deleted == null)
                .ToList();
        }

        public static List<SECTION> GetConnectedToSections(Guid nodeId, WCUSEREntities context)
        {
            return context.SECTION
                .Where(sec => sec.OBJ_ToNode_REF == nodeId && sec.OBJ_Deleted == null)
                .ToList();
        }

        public static (decimal? mainLevel, decimal? ZLevel)? GetLowestConnectedPipeDepthWithZLevel(
            IEnumerable<SECTION> connectedFromSections,
            IEnumerable<SECTION> connectedToSections)
        {
            // A null result comes only when both lists are null; a single null list is treated as
            // empty.
            if (connectedFromSections == null && connectedToSections == null)
            {
                return null;
            }

            // Under the default comparer null sorts below any value, so descending order puts the
            // largest non-null depth first.
            var candidateFromNodeDepth = (connectedFromSections ?? Enumerable.Empty<SECTION>())
                .OrderByDescending(x => x.OBJ_FromNodeDepth)
                .Take(1)
                .Select(x => new
                {
                    OBJ_NodeDepth = x.OBJ_FromNodeDepth,
                    V_OBJ_NodePipe_Z = x.V_OBJ_FromNodePipe_Z,
                });

            var candiateToNodeDepth = (connectedToSections ?? Enumerable.Empty<SECTION>())
                .OrderByDescending(x => x.OBJ_ToNodeDepth)
                .Take(1)
                .Select(x => new
                {
                    OBJ_NodeDepth = x.OBJ_ToNodeDepth,
                    V_OBJ_NodePipe_Z = x.V_OBJ_ToNodePipe_Z
                });

            // Example: from depths 1.2 and 2.5 give the candidate 2.5, and a to depth of 3.0 gives
            // 3.0; the merged order returns 3.0 with its Z.
            var candidates =
                from x in candidateFromNodeDepth.Concat(candiateToNodeDepth)
                    let mainLevel = x.OBJ_NodeDepth
                    let zLevel = x.V_OBJ_NodePipe_Z
                    orderby mainLevel descending
                    select (mainLevel,zLevel);

            // When both lists are empty, FirstOrDefault yields a tuple of two nulls, so the
            // nullable result has a value, not null.
            return candidates.FirstOrDefault();

        }




        public static string UpdateNodeShapeWkt(
            string currentShapeWkt,
            double? depth,
            Point3D? modifiedCoverPoint,
            Point3D? modifiedChamberPoint,
            string nodeType,
            IEnumerable<SECTION> fromSections,
            IEnumerable<SECTION> toSections,
            bool nodeTypeChanged)
        {

            var lowestConnectedPipeDepth = NodeGeometryHelper.GetLowestConnectedPipeDepthWithZLevel(fromSections,toSections);




            ShapeWKT currentNodePointDimensionsShapeWKT = ShapeWKT.Parse(currentShapeWkt);
            // Depth and Z of the deepest pipe end are converted from decimal to double, and a
            // missing value stays null.
            var updatedNodePointDimensionsShape = NodePointHelper.CreateUpdatedShape(
                        currentShape: currentNodePointDimensionsShapeWKT,
                        depth: depth,
                        newCover: modifiedCoverPoint,
                        newChamber: modifiedChamberPoint,
                        nodeType: nodeType,
                        depthOfHighestConnectedPipe: (double?)lowestConnectedPipeDepth?.mainLevel,
                        zLevelOfHighestConnectedPipe: (double?)lowestConnectedPipeDepth?.ZLevel,
                        nodeTypeChanged: nodeTypeChanged);


            // A null shape from CreateUpdatedShape leaves the input WKT unchanged.
            return updatedNodePointDimensionsShape != null ? updatedNodePointDimensionsShape.ToWKTString() : currentShapeWkt;
        }
    }

}
