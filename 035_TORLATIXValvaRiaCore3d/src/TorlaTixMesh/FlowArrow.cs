/*
 * Builds a flat triangle mesh of an arrow from p0 to p1 on a sketch plane. A fixed unit outline
 * (stem up to y 0.5, head tapering to a tip at y 1) and its five triangles are scaled by the p0–p1
 * length. They are then re-based onto a plane through p0 whose Y axis follows the direction, and
 * each result is mapped through sketchPlane.PointAt.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.Core3d.TorlaTixMesh
{
  public class FlowArrow : Mesh
  {
    protected static double stemW = 0.05;
    protected static double stemH = 0.5;
    protected static double arrowW = 0.2;
    /// <summary>
    /// Seven outline vertices of a unit-length arrow along +Y, with stem half-width stemW, head
    /// half-width arrowW and the tip at (0,1); trianglesBase indexes into this order.
    /// </summary>
    protected static List<Point3D> verticesBase = new List<Point3D>
    {
      new Point3D(stemW,0),
      new Point3D(stemW,stemH),
      new Point3D(arrowW,stemH),
      new Point3D(0,1),
      new Point3D(-arrowW,stemH),
      new Point3D(-stemW,stemH),
      new Point3D(-stemW,0)
    };

    protected static devDept.Geometry.IndexTriangle[] trianglesBase = new devDept.Geometry.IndexTriangle[]
    {
      new devDept.Geometry.IndexTriangle(0,1,5),
      new devDept.Geometry.IndexTriangle(1,2,3),
      new devDept.Geometry.IndexTriangle(1,3,5),
      new devDept.Geometry.IndexTriangle(3,4,5),
      new devDept.Geometry.IndexTriangle(5,6,0)
    };

    public FlowArrow(Plane sketchPlane, Point3D p0, Point3D p1)
    {
      Vector3D vec = new Vector3D(p0, p1);
      // The scaling is taken before normalizing, so the arrow length equals the distance from p0
      // to p1.
      Scaling s = new Scaling(vec.Length);
      vec.Normalize();
      // dir2 is perpendicular to both the direction and the Z axis, and serves as the local X axis
      // of the arrow's plane.
      Vector3D dir2 = Vector3D.Cross(vec, Vector3D.AxisZ);
      Plane containingPlane = new Plane(p0, dir2, vec);
      Transformation transform = new Transformation();
      transform.ChangeBasis(containingPlane, Plane.XY);
      transform *= s;
      // Each base vertex is transformed, then its coordinates are read as local coordinates on
      // sketchPlane.
      Vertices = verticesBase.Select(p =>
      {
        var p3d = transform * p;
        return sketchPlane.PointAt(p3d.X, p3d.Y, p3d.Z);
      }).ToArray();
      Triangles = trianglesBase;
      NormalAveragingMode = normalAveragingType.None;
      ColorMethod = colorMethodType.byEntity;
    }
  }
}
