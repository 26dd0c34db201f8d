/*
 * Extends the Eyeshot Design control. Its two overrides only pass through to the base class, and
 * its helpers copy X, Y and Z between point and vector types of matching dimension.
 */
using devDept.Graphics;
using devDept.Geometry;
using devDept.Eyeshot;
using System.Windows.Forms;

namespace TORLATIX.LaserScan.Reporting 
{
	internal class clsVPP : Design
	{
		protected override bool IsInputKey(Keys keyData)
		{
			return base.IsInputKey(keyData);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel (e);
		}

		protected Point3D PointFromVector(Vector3D v) => new Point3D(v.X, v.Y, v.Z);

		protected Point2D PointFromVector(Vector2D v) => new Point2D(v.X, v.Y);

		protected Vector3D VectorFromPoint(Point3D p) => new Vector3D(p.X, p.Y, p.Z);

		protected Vector2D VectorFromPoint(Point2D p) => new Vector2D(p.X, p.Y);
	}
}
