namespace TORLATIX.ValvaRia.Core3d.TorlaTixMesh
{
	using System.Linq;
	using devDept.Eyeshot.Entities;
	using static devDept.Eyeshot.Entities.Mesh;
	using devDept.Geometry;
	using System.Collections.Generic;

	/// <summary>
	/// Represents a flow arrow, that indicates the flow direction in the 3d view.
	/// </summary>
	public class FlowArrow : Mesh
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="FlowArrow"/> class.
		///
		/// A flow arrow indicates the flow direction for the 3d view in the planview of the node.
		/// </summary>
		public FlowArrow(Plane sketchPlane, Point3D p0, Point3D p1)
			: base()
		{
			// The arrow is scaled to the length from p0 to p1; when the two points coincide the
			// length is zero and the axes cannot be formed.
			var main = new Vector3D(p0, p1);
			var scale = new Scaling(main.Length);

			// normalized vector defining Y axis of the new reference system
			main.Normalize();

			// Needs main not to be parallel to Z, or the cross product is zero and no plane can be
			// built.
			var xAxis = Vector3D.Cross(main, Vector3D.AxisZ);
			var toXYPlane = new Plane(p0, xAxis, main);

			var transform = new Transformation();
			// Maps the unit arrow, which lies along +Y from 0 to 1, onto p0 to p1 in XY, and
			// sketchPlane then carries it into the view plane.
			transform.ChangeBasis(toXYPlane, Plane.XY);
			// The scale applies first, so the unit template grows to the full arrow length before
			// the change of basis.
			transform *= scale;
			this.Vertices = verticesBase.Select(p =>
			{
				var newPoint = transform * p;
				return sketchPlane.PointAt(newPoint.X, newPoint.Y, newPoint.Z);
			}
			).ToArray();

			// All arrows share one index array, so it must not be changed per instance.
			this.Triangles = trianglesBase;
			this.NormalAveragingMode = normalAveragingType.None;
			this.ColorMethod = colorMethodType.byEntity;
		}

		#endregion

		#region Static Data

		/// <summary>
		/// width of the arrow stem.
		/// </summary>
		protected static double stemW = 0.05;

		/// <summary>
		/// height of the arrow stem.
		/// </summary>
		protected static double stemH = 0.5;

		/// <summary>
		/// width of the arrow 'pointy' top.
		/// </summary>
		protected static double arrowW = 0.2;

		/// <summary>
		/// Seven outline points in unit space: the stem base at y 0, the shoulders at stemH, and
		/// the tip at (0, 1).
		/// </summary>
		protected static List<Point3D> verticesBase = new List<Point3D>()
		{
			// at main length
			new Point3D(stemW, 0),  // stem width, along the main vector, from other end
            new Point3D(stemW, stemH),
			new Point3D(arrowW, stemH),

			// at tip length
			new Point3D(0.0, 1.0),

			// flip x coming back
			new Point3D(-arrowW, stemH),
			new Point3D(-stemW, stemH),
			new Point3D(-stemW, 0),
		};

		/// <summary>
		/// Indices of triangles of base flow arrow.
		/// Should always be the same for every flow arrow.
		/// Arrow orientation is on the main axis along the y-axis with length 1.
		/// </summary>
		protected static IndexTriangle[] trianglesBase = new IndexTriangle[]
		{
            // stem
            new IndexTriangle(0,1,5),

            // body tip
            new IndexTriangle(1,2,3),
			new IndexTriangle(1,3,5),
			new IndexTriangle(3,4,5),
			new IndexTriangle(5,6,0),
		};

		#endregion
	}
}
