/*
 * Builds one mesh for a node from its stacked parts. ConstructParts adds a default part when there
 * is none. FixPartsSizeAndShape then fills missing sizes and shapes from earlier parts. Next, each
 * supported part gets a mesh, with height and horizontal shift carried from part to part, and
 * DrawHeight is set. PrepareMesh merges the non-null part meshes and moves the result into place.
 */
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using TORLATIX.ValvaRia.Core3d.Infrastructure;
using TORLATIX.ValvaRia.Core3d.Model;
using Mesh = devDept.Eyeshot.Entities.Mesh;
using Point3D = devDept.Geometry.Point3D;
using Vector3D = devDept.Geometry.Vector3D;

namespace TORLATIX.ValvaRia.Core3d.TorlaTixMesh
{
    public class NodeMesh
    {
        /// <summary>
        /// At least one part must end up with a non-null Mesh, since CombineMesh reads the first
        /// list element.
        /// </summary>
        public static Mesh PrepareMesh(Node3d node)
        {
            ConstructParts(node);      
            var result = NodeMesh.CombineMesh(
                node.Parts.Where(x => x.Mesh != null).Select(x => x.Mesh).ToList());
            // The stack is lowered by DrawHeight. With PositionZ 100 and DrawHeight 3, the base
            // sits at Z 97.
            result.Translate(node.PositionX, node.PositionY, node.PositionZ - node.DrawHeight);
            return result;

        }

        public static void ConstructParts(Node3d node)
        {
            // This replaces a null or empty list on the node itself with one default chamber part.
            if (node.Parts == null || node.Parts.Count == 0) node.Parts = new List<NodePart3d> { PrepareDefaultNodePart(node) };

            // The highest SortOrder is built first, at height 0. The list holds the node's own
            // part objects, so the fixes below change them.
            var nodePartList = node.Parts.OrderByDescending(x => x.SortOrder).ToList();
            double currentHeight = 0;

            Point3D partShift = new Point3D(0,0,0);
            double currentAngle = 0;

            // This must run before the build loop, which reads the filled Height, sizes and
            // shapes.
            FixPartsSizeAndShape(node, nodePartList);

            for (var nodePartListIndex = 0; nodePartListIndex < nodePartList.Count; nodePartListIndex++)
            {
                var nodePart = nodePartList[nodePartListIndex];

                {
                    // An unsupported type adds no mesh, no height and no shift.
                    if (!IsSupportedPart(nodePart.PartType)) continue;
                }
                
                // The part's base offset is the shift gathered so far in X and Y and the stacked
                // height in Z.
                var def = new Vector3D(partShift.X, partShift.Y, currentHeight);
                Vector3D nextPartShift;

                var mesh = nodePart.PrepareMesh(def, out nextPartShift, -node.LongSideRef * 30);
                if (mesh != null)
                {
                    if (currentAngle != 0)
                    {
                        mesh.Rotate(currentAngle, Vector3D.AxisZ);
                    }

                    // Height and shift advance only when a mesh came back. Parts of height 1.0 and
                    // 0.5 give the second a base of 1.0 and a total of 1.5.
                    currentHeight += nodePart.Height;
                    partShift += nextPartShift;
                }
            }

            // DrawHeight is the larger of the stacked height and node.Height. A stack of 1.5 with
            // Height 2.0 gives 2.0.
            node.DrawHeight = currentHeight < node.Height ? node.Height : currentHeight;
        }

        static double DefaultPartHeight = RenderingConfig.IsMetric ? 0.2 : 0.6562;
        /// <summary>
        /// These codes are matched by IsSupportedPart with the default string comparer, which is
        /// case-sensitive.
        /// </summary>
        static readonly HashSet<string> SupportedParts = new HashSet<string>
        {
            "CHA",
            "BEN",
            "CHN",
            "_BOT",
            "SHA",
            "TOP",
            "TAP",
            "COV",
            "RES",
            "LAN",
        };

        /// <summary>
        /// Parts are walked in ascending SortOrder. The running width and depth start from the node
        /// size, and the inherited shape starts at Circle.
        /// </summary>
        private static void FixPartsSizeAndShape(Node3d node, List<NodePart3d> nodePartList)
        {
            var lastNodeSizeWidth = node.SizeWidth;
            var lastNodeSizeDepth = node.SizeDepth;

            ShapeType lastPartShape = ShapeType.Circle;
            NodePart3d lastPart = null;

            foreach (var nodePart in nodePartList.OrderBy(x => x.SortOrder))
            {
                if (nodePart.Height <= 0) nodePart.Height = DefaultPartHeight;

                // A taper, landing slab or reducing slab takes its top outline from the previous
                // part's shape and the running size. A reducing slab always takes the hole shape
                // from it; the others take it only when unset.
                if (lastPart != null && (nodePart.IsTaper || nodePart.IsLandingSlab || nodePart.IsReducingSlab))
                {
                    nodePart.TopShape = lastPart.Shape;
                    if (nodePart.HoleShape == ShapeType.NotDefined ||
                        nodePart.IsReducingSlab) nodePart.HoleShape = lastPart.Shape;

                    nodePart.TopSizeDepth = lastNodeSizeDepth;
                    nodePart.TopSizeWidth = lastNodeSizeWidth;
                }
                else if (lastPart != null && (lastPart.IsTaper || lastPart.IsLandingSlab || lastPart.IsReducingSlab))
                {
                    if (nodePart.SizeWidth <= 0) nodePart.SizeWidth = lastNodeSizeWidth;
                    if (nodePart.SizeDepth <= 0) nodePart.SizeDepth = lastNodeSizeDepth;

                    if (lastPart.SizeDepth != lastPart.TopSizeDepth ||
                        lastPart.SizeWidth != lastPart.TopSizeWidth)
                    {
                        //Nothing
                    }
                    else
                    {
                        lastPart.SizeWidth = nodePart.SizeWidth;
                        lastPart.SizeDepth = nodePart.SizeDepth;
                    }

                }
                else
                {
                    if (nodePart.SizeWidth <= 0) nodePart.SizeWidth = lastNodeSizeWidth;
                    if (nodePart.SizeDepth <= 0) nodePart.SizeDepth = lastNodeSizeDepth;
                }

                // Unset hole sizes fall back to the running size.
                if (nodePart.HoleSizeDepth <= 0) nodePart.HoleSizeDepth = lastNodeSizeDepth;
                if (nodePart.HoleSizeWidth <= 0) nodePart.HoleSizeWidth = lastNodeSizeWidth;

                // An undefined shape inherits the last explicit one. A defined shape is passed
                // through ToSupportedShape and becomes the new inherited shape.
                if (nodePart.Shape == ShapeType.NotDefined)
                {
                    nodePart.Shape = lastPartShape;
                }
                else
                {
                    nodePart.Shape = nodePart.Shape.ToSupportedShape();
                    lastPartShape = nodePart.Shape;
                }

                // Only positive sizes move the running size forward.
                if (nodePart.SizeDepth > 0) lastNodeSizeDepth = nodePart.SizeDepth;
                if (nodePart.SizeWidth > 0) lastNodeSizeWidth = nodePart.SizeWidth;

                // A preceding transition part takes this part's shape and any still-unset size.
                // Example: node width 1.0, then a part of width 0, a taper, and a part of width
                // 0.6. The taper ends with width 0.6 and top width 1.0.
                if (lastPart != null && (lastPart.IsTaper || lastPart.IsLandingSlab || lastPart.IsReducingSlab))
                {
                    lastPart.Shape = nodePart.Shape;

                    if (lastPart.SizeDepth <= 0) lastPart.SizeDepth = nodePart.SizeDepth > 0
                            ? nodePart.SizeDepth
                            : lastNodeSizeDepth;

                    if (lastPart.SizeWidth <= 0) lastPart.SizeWidth = nodePart.SizeWidth > 0
                            ? nodePart.SizeWidth
                            : lastNodeSizeWidth;
                }


                lastPart = nodePart;
            }
        }

        /// <summary>
        /// Later meshes are merged into the first mesh in place. A vertex equal under == to one
        /// already collected is reused; any other vertex is appended. Each lookup scans the whole
        /// list.
        /// </summary>
        private static Mesh CombineMesh(List<Mesh> meshes)
        {
            var mesh = meshes[0];
            if (meshes.Count == 1) return mesh;

            var vertices = mesh.Vertices.ToList();
            var triangles = mesh.Triangles.ToList();

            foreach (var targetPart in meshes.Skip(1))
            {
                var vertexRemap = new int[targetPart.Vertices.Length];
                for (var chamberVertexI = 0; chamberVertexI < targetPart.Vertices.Length; chamberVertexI++)
                {
                    var chamberVertex = targetPart.Vertices[chamberVertexI];
                    var vertexIndex = vertices.FindIndex(p => p == chamberVertex);
                    // An appended vertex gets the index vertices.Count before Add, which is
                    // exactly its new position.
                    vertexRemap[chamberVertexI] = vertexIndex >= 0 ? vertexIndex : vertices.Count;
                    if (vertexIndex < 0) vertices.Add(chamberVertex);
                }

                // Triangles of later meshes are rebuilt as SmoothTriangle with remapped indices.
                triangles.AddRange(targetPart.Triangles.Select(t => new SmoothTriangle(
                    vertexRemap[t.V1], vertexRemap[t.V2],
                    vertexRemap[t.V3])));
            }

            mesh.Vertices = vertices.ToArray();
            mesh.Triangles = triangles.ToArray();
            return mesh;
        }

        /// <summary>
        /// A zero width or height falls back to 3.2808, and depth copies the width.
        /// </summary>
        private static NodePart3d PrepareDefaultNodePart(Node3d node)
        {
            double height = node.Height;
            double sizeWidth = node.SizeWidth;

            if (sizeWidth == 0) sizeWidth = 3.2808;
            if (height == 0) height = 3.2808;

            return new NodePart3d
            {
                PartType = "CHA",
                Shape = ShapeType.Circle,
                Height = height,
                SizeWidth = sizeWidth,
                SizeDepth = sizeWidth,
            };
        }

        public static bool IsSupportedPart(string partType)
        {
            return SupportedParts.Contains(partType);
        }

    }
}
