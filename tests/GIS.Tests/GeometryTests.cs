/*
 * Checks the SDK's vector and matrix helpers on small hand-worked values, comparing doubles to
 * nine decimals. The angle test fixes the conventions for direction and elevation. The point test
 * shows that a move along a vertical vector depends on the angle passed. The matrix test chains a
 * rotation about a centre, a translation and an inversion on one Matrix3D.
 */
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using Xunit;

namespace GIS.Tests
{
    public class GeometryTests
    {
        [Fact]
        public void Direction_angles_are_clockwise_from_north_and_elevation_above_the_plane()
        {
            Assert.Equal(90.0, Vector3DTools.GetAngleXY(new Vector3D(1, 0, 0)), 9);
            Assert.Equal(270.0, Vector3DTools.GetAngleXY(new Vector3D(-1, 0, 0)), 9);
            // (0,1,-1) points downward at 45 degrees, which gives -45.
            Assert.Equal(-45.0, Vector3DTools.GetAngleZ(new Vector3D(0, 1, -1)), 9);

            // Turning north (0,1,0) by 90 gives east, (1,0).
            var turned = Vector3DTools.RotateXY(new Vector3D(0, 1, 0), 90);
            Assert.Equal(1.0, turned.X, 9);
            Assert.Equal(0.0, turned.Y, 9);
        }

        [Fact]
        public void A_point_moved_along_a_vertical_vector_only_moves_straight_up_or_down()
        {
            var start = new Point3D(10, 20, 5);
            Assert.Equal(new Point3D(10, 20, 8), Vector3DTools.AddDistanceToPoint(start, new Vector3D(0, 0, 1), 90, 3));
            // Along the same vertical vector, an angle of 90 moves the point the full 3 up, while
            // 45 returns it unchanged.
            Assert.Equal(start, Vector3DTools.AddDistanceToPoint(start, new Vector3D(0, 0, 1), 45, 3));
        }

        [Fact]
        public void Transformations_rotate_about_a_center_then_move_and_invert_back()
        {
            var matrix = new Matrix3D();
            Assert.True(matrix.IsIdentity);

            // Worked example: (2,1,0) lies 1 east of the centre (1,1). A 90-degree turn about Z
            // puts it 1 north of the centre, at (1,2), and the translation lifts Z to 2.
            matrix.RotateAt(new Quaternion(new Vector3D(0, 0, 1), 90), new Point3D(1, 1, 0));
            matrix.Translate(new Vector3D(0, 0, 2));
            Point3D moved = matrix.Transform(new Point3D(2, 1, 0));
            Assert.Equal(1.0, moved.X, 9);
            Assert.Equal(2.0, moved.Y, 9);
            Assert.Equal(2.0, moved.Z, 9);

            // a direction turns but does not move
            Vector3D direction = matrix.Transform(new Vector3D(1, 0, 0));
            Assert.Equal(0.0, direction.X, 9);
            Assert.Equal(1.0, direction.Y, 9);
            Assert.Equal(0.0, direction.Z, 9);

            matrix.Invert();
            // Inverting undoes both steps and returns (1,2,2) to (2,1,0).
            Point3D back = matrix.Transform(moved);
            Assert.Equal(2.0, back.X, 9);
            Assert.Equal(1.0, back.Y, 9);
            Assert.Equal(0.0, back.Z, 9);

            // An identity matrix with M11 set to 0 has determinant 0, so Invert throws.
            Assert.Throws<System.InvalidOperationException>(() => new Matrix3D { M11 = 0 }.Invert());
        }
    }
}
