/*
 * Holds a multipolygon as a list of polygons, each a list of rings of Point3D, and converts it to
 * and from WKT text. Create splits the text into polygons and then rings, and passes each ring to
 * ParsePart with shared ref variables that carry the measurement type and shape state across all
 * rings. The flattened Points and PartLists views read the same _polygons lists the base class
 * works on. ToWKTString and AppendPart write the lists back out in the same polygon and ring
 * order. The other members edit, reverse, compare, copy or split _polygons in place.
 */
namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text.RegularExpressions;

	using TORLATIX.ValvaRia.SDK.GIS.Extensions;
	using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;

	public class MultiPolygonShape : ShapeWKT, IMultiShape
	{
		/// <summary>
		/// Outer list is polygons, middle list is rings (first ring treated as exterior by
		/// ReverseShape), inner list is the ring's points.
		/// </summary>
		private readonly List<List<List<Point3D>>> _polygons;

		public MultiPolygonShape(List<List<List<Point3D>>> parts)
		{
			_polygons = parts ?? new List<List<List<Point3D>>>();
			// An empty polygon passes because All is true on no rings; otherwise ShapeState keeps
			// whatever value it already had.
			ShapeState = parts != null &&
						 parts.Any(polygon => polygon != null && polygon.All(p => p?.Count > 2))
				? ShapeState.Valid
				: ShapeState;
		}

		internal static MultiPolygonShape Create(string pointsString)
		{
			if (string.IsNullOrEmpty(pointsString))
			{
				return null;
			}

			var measurement = MeasurementType.Manual;
			var shapeState = ShapeState.Valid;
			bool isFirstPart = true;

			List<List<List<Point3D>>> parts = new List<List<List<Point3D>>>();

			// A text like "((r1),(r2)), ((r3))" yields "(r1),(r2)" and "(r3)", and each of these
			// is split into rings.
			PrepareMultiPolygonParts(pointsString)?.ForEach(p =>
			{
				List<List<Point3D>> part = new List<List<Point3D>>();

				PreparePointParts(p)?.ForEach(l => 
				{ 
					part.Add(ParsePart(l.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries), ref measurement, ref shapeState, isFirstPart));
					// Only the very first ring of the whole text is parsed with isFirstPart true.
					isFirstPart = false;
				});

				if (part != null)
				{ 
					parts.Add(part);
				}
			});

			// The initializer runs after the constructor, so the parsed shapeState replaces the
			// state the constructor derived.
			return new MultiPolygonShape(parts)
			{
				Measurement = measurement,
				ShapeState = shapeState
			};
		}

		public IEnumerable<IEnumerable<IEnumerable<Point3D>>> Polygons => _polygons;

		public override IEnumerable<Point3D> Points => _polygons.SelectMany(p => p).SelectMany(p => p);

		protected override IEnumerable<List<Point3D>> PartLists => _polygons.SelectMany(p => p);

		public override WKTType WKTType => WKTType.MULTIPOLYGON;

		internal override void ClearShape()
		{
			_polygons.Clear();
		}

		public override void AddPoint(Point3D point)
		{
			// Appends to the last ring of the last non-null polygon; if there is no polygon or it
			// has no ring, nothing is added.
			_polygons.LastOrDefault(p => p != null)
					 ?.LastOrDefault(p => p != null)
					 ?.Add(point);
		}

		public override void AddPart(List<Point3D> part)
		{
			// Adds the ring to the last existing polygon and never starts a new polygon.
			_polygons.LastOrDefault(p => p != null)
					 ?.Add(part);
		}

		public override bool AreVerticesSimilar(ShapeWKT otherShape, double epsylon = 0.001)
		{
			if (otherShape == null &&
				(_polygons == null ||
				 !_polygons.Any(p => p != null && p.Any(l => l != null && l.Count() > 0))))
			{
				return true;
			}

			// Comparison runs from the other shape's side, passing this shape's lists; any other
			// shape type gives false.
			return otherShape is MultiPolygonShape multiPolygonShape && multiPolygonShape.AreVerticesSimilar(_polygons, epsylon);
		}

		public bool AreVerticesSimilar(List<List<List<Point3D>>> parts, double epsylon = 0.001)
		{
			if (parts == null &&
				!(_polygons?.Count() > 0))
			{
				return true;
			}

			// Polygons and then rings are compared by position, so the same rings in a different
			// order count as different.
			if (parts.Count != _polygons.Count) 
			{
				return false;
			}

			for (var z = 0; z < parts.Count; z++)
			{
				if (parts[z] == null || _polygons[z] == null || parts[z].Count != _polygons[z].Count) 
				{
					return false;
				}

				for (var i = 0; i < parts[z].Count; i++)
				{
					if (!Calculations.AreVerticesSimilar(parts[z][i], _polygons[z][i], epsylon))
					{
						return false;
					}
				}
			}

			return true;
		}

		public override void ReverseShape()
		{
			if (_polygons == null)
				return;

			// Reverses the points inside each ring, then the order of the interior rings (the
			// exterior ring stays first), then the polygon order.
			_polygons.ForEach(p => { p?.ForEach(v => v?.Reverse()); if (p?.Count > 2) p.Reverse(1, p.Count - 1); });
			// Polygons [A, B, C] with A's rings [E, H1, H2] become [C, B, A] with A's rings [E,
			// H2, H1], each ring's points reversed.
			_polygons.Reverse();
		}

		public override string ToWKTString(MeasurementType measurement)
		{
			if (_polygons == null || _polygons.Count == 0)
			{
				return default;
			}

			System.Text.StringBuilder wktBuilder = new System.Text.StringBuilder();

			for (int i = 0; i < _polygons.Count - 1; i++)
			{
				wktBuilder.Append("(");

				AppendPart(wktBuilder, _polygons[i], measurement);

				wktBuilder.Append("), ");
			}

			wktBuilder.Append("(");
			AppendPart(wktBuilder, _polygons[_polygons.Count - 1], measurement);
			wktBuilder.Append(")");

			// For two polygons the text has the form "MULTIPOLYGON ZM ((rings of first), (rings of
			// second))"; an empty or null polygon writes "()".
			return $"{WKTType.MULTIPOLYGON} ZM ({wktBuilder})";
		}

		private void AppendPart(System.Text.StringBuilder wktBuilder, List<List<Point3D>> part, MeasurementType measurement)
		{
			if (part == null || part.Count == 0)
			{
				return;
			}

			// Rings are written with AppendList and separated by ", ", with no separator before
			// the first one.
			AppendList(part[0], wktBuilder, measurement);

			for (int i = 1; i < part.Count; i++)
			{
				wktBuilder.Append(", ");
				AppendList(part[i], wktBuilder, measurement);
			}
		}

		private static IEnumerable<string> PrepareMultiPolygonParts(string pointsString)
		{
			// The lazy match stops at the first "))", which ends each polygon; Substring then
			// drops one outer parenthesis from each end.
			string regexPattern = @"\(\((.*?)\)\)";

			return Regex.Matches(pointsString, regexPattern)
						.Cast<Match>()
						.Select(m => m.Value.Substring(1, m.Value.Length - 2));
		}

		//Create first subshape from distanceStart to start + length
		private List<List<List<Point3D>>> CreateSubShape(double distanceStart,
														double length,
														out Point3D previousPoint,
														out double previousDistance,
														out double distanceEnd)
		{
			var result = new List<List<List<Point3D>>>();
			// Distance is summed over all rings of all polygons in order; each ring restarts from
			// its own first point, so gaps between rings add nothing.
			double currentDistance = 0;
			previousDistance = 0;

			distanceEnd = distanceStart + length;
			previousPoint = new Point3D();

			for (int z = 0; z < _polygons.Count; z++)
			{
				var resultPolygon = new List<List<Point3D>>();

				for (int i = 0; i < _polygons[z].Count; i++)
				{
					previousPoint = _polygons[z][i].FirstOrDefault();
					var resultPart = new List<Point3D>();

					if (previousDistance == distanceStart ||
						(i > 0 && previousDistance > distanceStart))
					{
						resultPart.Add(previousPoint);
					}

					for (int y = 1; y < _polygons[z][i].Count; y++)
					{
						var point = _polygons[z][i][y];
						currentDistance += Point3D.Subtract(point, previousPoint).Length;

						// When a segment crosses distanceStart, the start point is interpolated
						// along the segment's unit direction. For example, with ring
						// (0,0,0),(10,0,0),(10,10,0), start 5 and length 10, this adds (5,0,0),
						// the vertex (10,0,0) is kept, and the end check below adds (10,5,0).
						if (previousDistance < distanceStart && distanceStart <= currentDistance)
						{
							var vector = (Point3D.Subtract(point, previousPoint));

							if (vector.Length > 0)
							{
								vector.Normalize();
							}

							previousPoint = previousPoint + vector * (distanceStart - previousDistance);
							resultPart.Add(previousPoint);
							previousDistance = distanceStart;
						}

						// Vertices lying strictly inside the range are copied; one that falls
						// exactly on distanceStart is skipped because the interpolated start point
						// already covers it.
						if (distanceStart <= previousDistance &&
							currentDistance < distanceEnd &&
							currentDistance != distanceStart)
						{
							resultPart.Add(point);
						}

						// ukončíme metodu vložením posledního potřebného bodu
						if (distanceEnd <= currentDistance)
						{
							// With zero length no end point is added, and the ring and polygon are
							// closed off at once.
							if (length > 0)
							{
								var vector = (Point3D.Subtract(point, previousPoint));

								if (vector.Length > 0)
								{
									vector.Normalize();
								}

								resultPart.Add(previousPoint + vector * (distanceEnd - previousDistance));
							}

							previousDistance = currentDistance;
							resultPolygon.Add(resultPart);
							result.Add(resultPolygon);
							return result;
						}

						previousDistance = currentDistance;
						previousPoint = point;
					}

					if (resultPart.Count > 0)
					{
						resultPolygon.Add(resultPart);
					}
				}

				if (resultPolygon.Count > 0)
				{
					result.Add(resultPolygon);
				}
			}

			return result;
		}

		private static void ProcessAndAddShapeEndPoint(List<Point3D> resultLastPart,
													   List<Point3D> shapeLastPart,
													   Point3D pointToAdd,
													   double distanceEnd,
													   double previousDistance,
													   bool extendShape = false)
		{
			if (extendShape && shapeLastPart.Count > 1)
			{
				var vector = (Point3D.Subtract(pointToAdd, shapeLastPart[shapeLastPart.Count - 2]));

				if (vector.Length > 0)
				{
					vector.Normalize();
				}

				// Extends the end point along the last segment's direction by distanceEnd -
				// previousDistance; for example, (0,0,0) to (10,0,0) with a difference of 2 gives
				// (12,0,0).
				pointToAdd = pointToAdd + vector * (distanceEnd - previousDistance);
			}

			// Skips the point when it equals the result's current last point, which prevents a
			// duplicate vertex.
			if (resultLastPart.Count == 0 || resultLastPart.Last() != pointToAdd)
			{
				resultLastPart.Add(pointToAdd);
			}
		}

		public override ShapeWKT DeepCopy()
		{
			// Copies the outer list and every polygon and ring list, so nothing is shared with this shape.
			return new MultiPolygonShape(_polygons.Select(p => p?.Select(r => r?.ToList()).ToList()).ToList())
			{
				// Measurement and ShapeState are copied explicitly so the copy matches this shape
				// rather than the state derived by the constructor.
				Measurement = this.Measurement,
				ShapeState = this.ShapeState
			};
		}

		public List<ShapeWKT> SplitIntoSubShapes()
		{
			// Each PolygonShape gets a new ring list, but the ring point lists are still the ones
			// held here.
			return _polygons.Select(p => new PolygonShape(p.ToList())).ToList<ShapeWKT>();
		}
	}
}
