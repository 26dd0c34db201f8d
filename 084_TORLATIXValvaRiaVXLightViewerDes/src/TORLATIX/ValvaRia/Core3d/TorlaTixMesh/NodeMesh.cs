/*
 * Builds one Eyeshot mesh for a node from its stacked parts. PrepareMesh first runs
 * ConstructParts, which fills in defaults, normalizes sizes and shapes across neighbouring parts,
 * lets each supported part build its mesh at a running offset, and records the total stack height
 * in node.DrawHeight. PrepareMesh then merges the parts' meshes into one and moves it by the node
 * position, lowered by DrawHeight. Part fields are changed in place, so a second call starts from
 * the values the first call already filled in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Core3d.Infrastructure;
using TORLATIX.ValvaRia.Core3d.Model;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using Mesh = devDept.Eyeshot.Entities.Mesh;
using Vector3D = devDept.Geometry.Vector3D;

namespace TORLATIX.ValvaRia.Core3d.TorlaTixMesh
{
    public class NodeMesh
    {
        /// <summary>
        /// Part type codes that get a mesh in ConstructParts; any other code is skipped and adds no
        /// height.
        /// </summary>
        private static HashSet<string> SupportedParts = new HashSet<string>()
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
            "LAN"
        };

        /// <summary>
        /// Mutates node.Parts and node.DrawHeight through ConstructParts before combining, and
        /// assumes at least one part ends up with a non-null Mesh.
        /// </summary>
        public static Mesh PrepareMesh(Node3d node)
        {
            ConstructParts(node);

            Mesh meshActual = CombineMesh(node.Parts.Where(x=>x.Mesh!=null).Select(x=>x.Mesh).ToList());


            // A stack built upward from zero to DrawHeight ends with its top at PositionZ:
            // PositionZ 10 with DrawHeight 3 gives a span of 7 to 10.
            meshActual.Translate(node.PositionX, node.PositionY, node.PositionZ- node.DrawHeight);

            return meshActual;
        }

        public static void ConstructParts(Node3d node)
        {
            // Without any chamber part the existing list is discarded and replaced by a single
            // default circular chamber sized from the node.
            if (node.Parts == null || !node.Parts.Any(part => part.IsChamber))
            {
                node.Parts.Clear();

                var defaultNodePart = PrepareDefaultNodePart(node);
                node.Parts.Add(defaultNodePart);
            }

            // Meshes are built from the highest SortOrder down, so the highest SortOrder part gets
            // the offset Z of 0.
            var nodeParts = node.Parts.OrderByDescending(x => x.SortOrder).ToList();

            double height = 0;
            var position = new Point3D(0,0,0);
            var rotate = 0d;


            // Sizes and shapes must be settled before any part builds its mesh, since PrepareMesh
            // reads them.
            FixPartsSizeAndShape(node, nodeParts);

            for (int i = 0; i < nodeParts.Count; i++)
            {
                var nodePart = nodeParts[i];

                if (!SupportedParts.Contains(nodePart.PartType))
                    continue;

                // A lone part is only drawn when its type is "CHA".
                if (nodeParts.Count == 1 && nodePart.PartType != "CHA")
                    continue;

                // Z is the summed height of earlier parts that produced a mesh; XY is the summed
                // shift those parts reported.
                var containerTopPosition = new Vector3D(position.X, position.Y, height);
                var nodePartMesh = nodePart.PrepareMesh(containerTopPosition, out var shift);

                if (nodePartMesh != null)
                {
                    if (rotate != 0.0d)
                    {
                        nodePartMesh.Rotate(rotate, Vector3D.AxisZ);
                    }

                    // Only parts that returned a mesh advance the offset, so skipped or failed
                    // parts leave no gap.
                    height += nodePart.Height;
                    position += shift;
                }
            }

            // Later read by PrepareMesh to lower the combined mesh.
            node.DrawHeight = height;
        }

        /// <summary>
        /// Walks parts in ascending SortOrder, carrying a running width and depth that start at the
        /// node size and take the last positive part size. Taper, landing slab and reducing slab
        /// parts act as transitions: their top takes the previous part's shape and running size,
        /// and their bottom size and shape come from the part after them. Example with node width
        /// 2: chamber width 0 becomes 2, a following taper gets TopSizeWidth 2, and a later chamber
        /// of width 1.5 then sets the taper's SizeWidth to 1.5 and its Shape to that chamber's
        /// shape.
        /// </summary>
        private static void FixPartsSizeAndShape(Node3d node, List<NodePart3d> nodeParts)
        {
            var nodeNextWidth = node.SizeWidth;
            var nodeNextDepth = node.SizeDepth;

            var lastShape = ShapeType.Circle;

            NodePart3d prev = null;

            foreach (var part in nodeParts.OrderBy(x => x.SortOrder))
            {
                // Zero or negative heights become 0.2 so every part adds some height.
                if (part.Height <= 0)
                    part.Height = 0.2;
                // setup default values from node or previously added part
                if (prev != null && (part.IsTaper || part.IsLandingSlab || part.IsReducingSlab))
                {
                    part.TopShape = prev.Shape;

                    // A reducing slab always takes the previous shape for its hole; other
                    // transitions only when no hole shape is set.
                    if (part.HoleShape == ShapeType.N_A || part.IsReducingSlab)
                        part.HoleShape = prev.Shape;

                    part.TopSizeDepth = nodeNextDepth;
                    part.TopSizeWidth = nodeNextWidth;
                }
                else if (prev != null && (prev.IsTaper || prev.IsLandingSlab || prev.IsReducingSlab))
                {
                    if (part.SizeWidth <= 0)
                        part.SizeWidth = nodeNextWidth;

                    if (part.SizeDepth <= 0)
                        part.SizeDepth = nodeNextDepth;

                    // A transition whose bottom still equals its top is reset so its bottom
                    // matches the part that follows.
                    if (prev.SizeDepth == prev.TopSizeDepth &&
                       prev.SizeWidth == prev.TopSizeWidth)
                    {
                        prev.SizeWidth = part.SizeWidth;
                        prev.SizeDepth = part.SizeDepth;
                    }
                }
                else
                {
                    if (part.SizeWidth <= 0)
                        part.SizeWidth = nodeNextWidth;

                    if (part.SizeDepth <= 0)
                        part.SizeDepth = nodeNextDepth;
                }


                // Unset hole sizes take the running size, which at this point is still the
                // previous part's size or the node size.
                if (part.HoleSizeDepth <= 0)
                {
                    part.HoleSizeDepth = nodeNextDepth;
                }

                if (part.HoleSizeWidth <= 0)
                {
                    part.HoleSizeWidth = nodeNextWidth;
                }

                // setup  shapes and ignore miss configuration
                if (part.Shape == ShapeType.N_A)
                {
                    // Parts with no shape inherit the last explicit shape, starting from Circle
                    // for the first part.
                    part.Shape = lastShape;
                }
                else
                {
                    part.Shape = part.Shape.ToSupportedShape();
                    lastShape = part.Shape;
                }


                // setup next defaults for next part
                if (part.SizeDepth > 0)
                    nodeNextDepth = part.SizeDepth;

                if (part.SizeWidth > 0)
                    nodeNextWidth = part.SizeWidth;

                // fix reversed taper, setup default values
                if (prev != null && (prev.IsTaper || prev.IsLandingSlab || prev.IsReducingSlab))
                {
                    prev.Shape = part.Shape;

                    if (prev.SizeDepth <= 0)
                        prev.SizeDepth = part.SizeDepth > 0 ? part.SizeDepth : nodeNextDepth;

                    if (prev.SizeWidth <= 0)
                        prev.SizeWidth = part.SizeWidth > 0 ? part.SizeWidth : nodeNextWidth;
                }

                prev = part;
            }
        }

        /// <summary>
        /// Merges meshes into the first one, which is modified and returned; needs at least one
        /// mesh. Each incoming vertex is looked up with a linear search among the vertices gathered
        /// so far using ==, and reused when found. vertexRemap maps the incoming vertex index to
        /// its merged index, so triangles are rebuilt as new SmoothTriangles pointing into the
        /// shared vertex list.
        /// </summary>
        private static Mesh CombineMesh(List<Mesh> meshes)
        {
            var meshActual = meshes[0];
            if (meshes.Count == 1)
                return meshActual;

            var vertices = meshActual.Vertices.ToList();
            var triangles = meshActual.Triangles.ToList();
            foreach (var incoming in meshes.Skip(1))
            {
                var vertexRemap = new int[incoming.Vertices.Length];
                for (var j = 0; j < incoming.Vertices.Length; j++)
                {
                    var vertex = incoming.Vertices[j];
                    var existing = vertices.FindIndex(p => p == vertex);
                    vertexRemap[j] = existing >= 0 ? existing : vertices.Count;
                    if (existing < 0)
                        vertices.Add(vertex);
                }

                triangles.AddRange(incoming.Triangles.Select(t => new SmoothTriangle(vertexRemap[t.V1],
                    vertexRemap[t.V2], vertexRemap[t.V3])));
            }


            meshActual.Vertices = vertices.ToArray();
            meshActual.Triangles = triangles.ToArray();
            return meshActual;
        }


        /// <summary>
        /// Height and width of 0 fall back to 1, and depth copies width, so the default part is
        /// always a circle.
        /// </summary>
        private static NodePart3d PrepareDefaultNodePart(Node3d node)
        {
            var height = node.Height;
            var width = node.SizeWidth;

            if (width == 0)
                width = 1;
            if (height == 0)
                height = 1;

            return new NodePart3d()
            {
                PartType = "CHA",
                Shape = ShapeType.Circle,
                Height = height,
                SizeWidth = width,
                SizeDepth = width
            };
        }
    }
}
