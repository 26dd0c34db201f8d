/*
 * Tests the geometry behind the 3D manhole view. Two tests build a Node3d from parts and check the
 * heights, offsets, sizes and shapes that NodeMesh.ConstructParts gives each part. A third checks
 * that the trapezoid outline from ObjectShapeGenerator never repeats a point twice in a row.
 */
using System.Collections.Generic;
using TORLATIX.ValvaRia.Core3d.Infrastructure;
using TORLATIX.ValvaRia.Core3d.Model;
using TORLATIX.ValvaRia.Core3d.TorlaTixMesh;
using Xunit;

namespace Graph3D.Tests
{
    public class ManholeModelTests
    {
        // The 3D manhole view builds its parts with NodeMesh.ConstructParts: parts are stacked by
        // descending sort order from depth 0, a part without size or shape takes them from the part
        // below it in sort order, and unsupported part types get no mesh and take no height.
        [Fact]
        public void ConstructParts_StacksSupportedPartsAndInheritsSizeAndShape()
        {
            var chamber = new NodePart3d { PartType = "CHA", SortOrder = 1, Height = 1.5, SizeWidth = 1.2, SizeDepth = 1.0, Shape = ShapeType.Rectangle };
            var shaft = new NodePart3d { PartType = "SHA", SortOrder = 2, Height = 1.0 };
            var unknown = new NodePart3d { PartType = "XYZ", SortOrder = 3, Height = 0.5 };
            var node = new Node3d { Parts = new List<NodePart3d> { chamber, shaft, unknown } };

            NodeMesh.ConstructParts(node);

            // 2.5 is the chamber's 1.5 plus the shaft's 1.0; the unknown part's 0.5 is not
            // counted.
            Assert.Equal(2.5, node.DrawHeight, 6);
            // The shaft has the higher supported sort order (2), so it is placed first at Z 0. The
            // chamber sits below it at the shaft's height, 1.0.
            Assert.Equal(0, shaft.Translation.Z, 6);
            Assert.Equal(1.0, chamber.Translation.Z, 6);
            Assert.Equal(1.2, shaft.SizeWidth, 6);
            Assert.Equal(1.0, shaft.SizeDepth, 6);
            Assert.Equal(ShapeType.Rectangle, shaft.Shape);
            Assert.NotNull(chamber.Mesh);
            Assert.NotNull(shaft.Mesh);
            Assert.Null(unknown.Mesh);
        }

        [Fact]
        public void ConstructParts_PartAfterATaperInheritsTheTaperSize()
        {
            var chamber = new NodePart3d { PartType = "CHA", SortOrder = 1, Height = 1.5, SizeWidth = 1.2, SizeDepth = 1.2 };
            var taper = new NodePart3d { PartType = "TAP", SortOrder = 2, Height = 0.5, SizeWidth = 0.8, SizeDepth = 0.8 };
            var shaft = new NodePart3d { PartType = "SHA", SortOrder = 3, Height = 1.0 };
            var node = new Node3d { Parts = new List<NodePart3d> { chamber, taper, shaft } };

            NodeMesh.ConstructParts(node);

            // The shaft takes 0.8 from the taper just below it in sort order, not 1.2 from the
            // chamber.
            Assert.Equal(0.8, shaft.SizeWidth, 6);
            Assert.Equal(0.8, shaft.SizeDepth, 6);
        }

        [Fact]
        public void TrapezoidalOutline_RepeatsNoPoint()
        {
            var points = ObjectShapeGenerator.TrapezoidalXY_Points(1.0, 0.8, out _);

            // Only neighbouring points are compared, using exact equality, so a point that comes
            // back later in the outline would still pass.
            for (int i = 1; i < points.Count; i++)
                Assert.False(points[i].X == points[i - 1].X && points[i].Y == points[i - 1].Y, "point " + i + " repeats the one before it");
        }
    }
}
