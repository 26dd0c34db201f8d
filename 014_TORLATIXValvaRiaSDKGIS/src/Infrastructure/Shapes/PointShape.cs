/*
 * Wraps a single Point3D as a shape that is read from and written as WKT POINT text. The one point
 * sits in a list that is also the only part, so the base class sees one part holding one point.
 * Members that would add points, add parts or reverse the shape do nothing, and the length methods
 * return zero.
 */
namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using TORLATIX.ValvaRia.SDK.GIS.Features.NodePoint;
	using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;

	public class PointShape : ShapeWKT, INodePointRetrievable
	{
		private readonly List<Point3D> _points;
		private readonly IEnumerable<List<Point3D>> _parts;

		public PointShape(Point3D point)
		{
			_points = new List<Point3D> { point };
			// The part is the same list as _points, so ClearShape also empties the only part.
			_parts = new List<List<Point3D>> { _points };
			ShapeState = ShapeState.Valid;
		}

		internal static PointShape Create(string pointsString)
		{
			if (string.IsNullOrEmpty(pointsString))
			{
				return null;
			}

			var measurement = MeasurementType.Manual;
			var shapeState = ShapeState.Valid;

			// The whole text is parsed as one part, and any points after the first are dropped.
			var points = ParsePart(pointsString.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries), ref measurement, ref shapeState, true);

			// Null is returned when ParsePart produces no list.
			if (points?.FirstOrDefault() is not Point3D point)
			{
				return null;
			}

			return new PointShape(point)
			{
				Measurement = measurement,
				ShapeState = shapeState
			};
		}

		public override IEnumerable<Point3D> Points => _points;

		protected override IEnumerable<List<Point3D>> PartLists => _parts;

		public override WKTType WKTType => WKTType.POINT;

		internal override void ClearShape()
		{
			_points.Clear();
		}

		public override void AddPoint(Point3D point)
		{
			return;
		}

		public override void AddPart(List<Point3D> part)
		{
			return;
		}

		public override bool AreVerticesSimilar(ShapeWKT shapeDirty, double epsylon = 0.001)
		{
			if (shapeDirty == null &&
				(_points == null || _points.Count == 0))
			{
				return true;
			}

			if (shapeDirty is PointShape shape)
			{
				// A missing point on the other shape is compared as the default Point3D.
				return Calculations.ArePointsSimilar(shape.Points?.FirstOrDefault() ?? default, _points.FirstOrDefault(), epsylon);
			}

			// A shape of any other type, or a null shape while this one has its point, gives
			// false.
			return false;
		}

		public override double GetLength()
		{
			return 0;
		}

		public override double GetLength2D()
		{
			return 0;
		}

		public override Point3D? GetCentroid()
		{
			return _points.FirstOrDefault();
		}

		public override void ReverseShape()
		{
			return;
		}

		public override string ToWKTString(MeasurementType measurement)
		{
			if (_points == null || _points.Count == 0) 
			{ 
				return default; 
			}

			// The measurement type is written as its integer value in the M position, after the
			// point's coordinates.
			return $"{WKTType.POINT} ZM ({ToWktPoint(_points.First())} {(int)measurement})";
		}

		public override ShapeWKT DeepCopy()
		{
			return new PointShape(_points.FirstOrDefault())
			{
				Measurement = this.Measurement,
				ShapeState = this.ShapeState
			};
		}

		public Point3D? GetNodePoint(BaseNodePointService service)
		{
			// Resolving the node point is delegated to the given service.
			return service.GetPoint(this);
		}
	}
}
