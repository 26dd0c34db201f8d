using TORLATIX.ValvaRia.SDK.GIS.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.MQData
{
	/// <summary>
	/// Base for the parsed and built WKT shapes. The M ordinate of the first coordinate carries the
	/// bit-encoded flags: the low byte holds the confidence, 0x1000 marks relative height and
	/// 0x2000 marks against-flow.
	/// </summary>
	public abstract class WKT
	{
		/// <summary>
		/// These type words make parsing throw. Any other unknown type word makes the parser return
		/// null instead.
		/// </summary>
		public static List<string> NotImplementedWKTTypes { get; } = new List<string> { "MULTIPOINT", "MULTIPOLYGON", "MULTILINESTRING", "CIRCULARSTRING", "TRIANGLE", "CURVEPOLYGON", "MULTICURVE", "TIN", "POLYHEDRALSURFACE", "COMPOUNDCURVE" };
		public WKTCoordType coordType;

		// The content of the () (or a singe '(bla blub)')
		protected string wktElement;

		public WKTConfidence confidence;

		/// <summary>
		/// Height is relative to the containing node. Istead of having a custom WKT format for relative shapes there's this. 
		/// The content is still in the same CRS as before but the bounding box of the section should still be calculated 
		/// in the custom way.
		/// If absolute no bit is set.
		/// </summary>
		public bool relative;

		/// <summary>
		/// The recorded shape is in the correct orientation for given inspection direction (node1 => node2) or against flow?
		/// Only for 3DGS.
		/// If correct orientation according to inspection direction no bit is set.
		/// </summary>
		public bool againstFlow;

		public abstract bool hasContent { get; }

		public abstract double M { get; set; }

		public static bool isRelative(int m)
		{
			// Bit 0x1000 is the relative-height flag. For example, 0x1005 is relative with
			// confidence 5.
			return (m & 0x1000) > 0;
		}

		public static bool isAbsolute(int m)
		{
			return (m & 0x1000) == 0;
		}

		public static bool isAgainstFlow(int m)
		{
			// Bit 0x2000 is the against-flow flag. For example, 0x2005 is against flow with
			// confidence 5.
			return (m & 0x2000) > 0;
		}

		public static bool isWithFlow(int m)
		{
			return (m & 0x2000) == 0;
		}

		public static bool is3DGS(WKTConfidence c)
		{
			int value = (int)c;
			// Confidence values 10 to 29 inclusive count as 3DGS.
			return 10 <= value && value <= 29;
		}

		public static WKTConfidence getConfidence(int m)
		{
			// Only the low byte is kept, so both flag bits are dropped. For example, 0x3007 gives
			// 7.
			return (WKTConfidence)(m & 0xFF);
		}

		/// <summary>
		/// Turns a list of points implementing the IWKTCoord interface into a list of WKT coordinates.
		/// </summary>
		/// <typeparam name="T">Must be a type that implements the IWKTCoord interface</typeparam>
		/// <param name="points">List of points to be converted into WKT coordinates</param>
		/// <param name="m">Bit encoded M-coordinate (see WKT.confidence), optional</param>
		/// <returns>IEnumerable of WKTCoord, the first one with M equal to 'm', all others with M equal to 0</returns>
		public static IEnumerable<WKTCoord> WKTCoordList<T>(IEnumerable<T> points, int m) where T : IWKTCoord
		{
			// Only the first point carries the flags in M. Every other point gets M = 0, which
			// matches the M getters that read the first coordinate.
			return points.Select((p, i) => p.GetWKTCoord(i == 0 ? m : 0));
		}

		public static IEnumerable<WKTCoord> StripM(IEnumerable<WKTCoord> points)
		{
			// Turns each point into XYZ, so the M getter returns 0 and the flags are lost.
			return points.Select(p => new WKTCoord(p.X, p.Y, p.Z, WKTCoordType.XYZ));
		}

		public int M_int
		{
			get { return (int)M; }
			// The fractional part of M is truncated.
			set { M = (int)value; }
		}

		public virtual string GetWKTType()
		{
			return null;
		}

		public WKT(WKTCoordType coordType)
		{
			this.coordType = coordType;
		}

		/// <summary>
		/// Creates the object with the coord type given in its WKT notation.
		/// </summary>
		/// <param name="coordType">Coord type as written in WKT, e.g. "Z" or "ZM"</param>
		internal WKT(string coordType)
		{
			// An unrecognised coord-type word maps to WKTCoordType.any instead of throwing.
			CoordTypeString = coordType;
		}

		public string CoordTypeString
		{
			get
			{
				return coordType switch
				{
					WKTCoordType.XY => "",
					WKTCoordType.XYM => "M",
					WKTCoordType.XYZ => "Z",
					WKTCoordType.XYZM => "ZM",
					//any should actually not happen - don't write a WKT gemetry object without a certai coord type and use the derived classes!
					_ => "",
				};
			}
			set
			{
				switch (value)
				{
					case "":
						coordType = WKTCoordType.XY;
						break;
					case "M":
						coordType = WKTCoordType.XYM;
						break;
					case "Z":
						coordType = WKTCoordType.XYZ;
						break;
					case "ZM":
						coordType = WKTCoordType.XYZM;
						break;
					default:
						// All WKT geometries begin with a geometry type word, such as POINT, LINESTRING, or 
						// POLYGON. A CoordType than follows, such as Z, M, or ZM. This indicates the presence of 
						// (respectively) Z, M, or both Z and M ordinates at each coordinate. If neither a CoordType 
						// nor a Z or M ordinate is present, (X, Y) coordinates are implied. Z represents height and 
						// M optionally represents a measurement (e.g. speed, temperatureor humidity).
						// IMPORTANT: not all of the code adheres to this strict WKT format, e.g. 'P' is a valid coord type, too!
						coordType = WKTCoordType.any;
						break;
				}
			}
		}

		protected void SetElement<T>(IEnumerable<T> list, string separator = ", ")
		{
			// Each element is wrapped in one pair of brackets, using the element's ToString as the
			// text.
			wktElement = $"({string.Join(separator, list)})";
		}

		protected string ToString(string wktType)
		{
			// XY geometries are written as the bare bracketed element, with no type word in front.
			if (coordType == WKTCoordType.XY)
			{
				return wktElement;
			}
			else
			{
				var wktCoordType = CoordTypeString;
				// A space is added only when there is a coord-type word. For example, this gives
				// "POINT ZM (…)" but avoids a double space.
				wktCoordType = wktCoordType.Length > 0 ? wktCoordType + " " : wktCoordType;
				return $"{wktType} {wktCoordType}{wktElement}";
			}
		}

		/// <summary>
		/// Parses out the type of WKT and returns the WKT object
		/// </summary>
		/// <param name="wktStr">String with WKT content</param>
		/// <param name="main">String array of the WKT content with two elements. The type and the actual parrameter wrapped in round brackets.</param>
		private static WKT ParseType(string wktStr, out string[] main)
		{
			if (string.IsNullOrWhiteSpace(wktStr))
			{
				main = null;
				return null;
			}

			// The input is split at the first '(' only. main[1] keeps the rest, including the
			// nested brackets.
			main = wktStr.Split(new char[] { '(' }, 2);
			var type = main[0].Trim().Split(' ');
			// Only a single word after the type word is read as the coord type. Anything longer
			// falls back to XY.
			var coordType = type.Length == 2 ? type[1] : "";
			WKT wkt = null;
			if (type[0] == WKTPoint.WKTType)
			{
				wkt = new WKTPoint(coordType);
			}
			else if (type[0] == WKTLineString.WKTType)
			{
				wkt = new WKTLineString(coordType);
			}
			else if (type[0] == WKTPolygon.WKTType)
			{
				wkt = new WKTPolygon(coordType);
			}
			else if (NotImplementedWKTTypes.Contains(type[0]))
			{
				throw new InvalidDataException($"WKT type '{type[0]}' is not implemented");
			}

			return wkt;
		}

		public static WKT ParseType(string wktStr)
		{
			return ParseType(wktStr, out string[] _);
		}

		public static WKT Parse(string wktStr)
		{
			var wkt = ParseType(wktStr, out string[] main);
			if (wkt == null)
			{
				return null;
			}
			if (main.Length < 2)
			{
				throw new InvalidDataException($"WKT Error: missing '(' in '{wktStr}'");
			}
			// The '(' removed by the split is put back, because the ParsePayload methods expect to
			// start on an opening bracket.
			wkt.ParsePayload(new WKTReader("(" + main[1]));
			// The flags must be read after the payload exists, because M comes from the parsed
			// first coordinate.
			wkt.DetermineConfidence();

			return wkt;
		}

		internal void DetermineConfidence()
		{
			int m = M_int;

			if (isRelative(m))
			{
				relative = true;
				// Each flag bit is cleared once it has been read, so that confidence ends up
				// holding only the remaining value.
				m -= 0x1000;
			}

			if (isAgainstFlow(m))
			{
				againstFlow = true;
				m -= 0x2000;
			}

			confidence = (WKTConfidence)m;
		}

		internal virtual void ParsePayload(WKTReader wktReader) { }

		public static WKTConfidence GetConfidence(string shape)
		{
			var wkt = Parse(shape);
			return wkt != null ? wkt.confidence : WKTConfidence.Unknown;
		}

		/// <summary>
		/// Confidences whose bits include 11 or 12 keep those bits and gain bit 4. For example, 11
		/// becomes 15. All other confidences become Manual.
		/// </summary>
		public static WKTConfidence UpdateToManual(WKTConfidence confidence)
		{
			int c = (int)confidence;

			//SRRB or SRLB
			if (((c & 11) == 11) ||
				((c & 12) == 12))
			{
				return (WKTConfidence)(c | 4);
			}
			else
			{
				return WKTConfidence.Manual;
			}
		}
	}

	/// <summary>
	/// A forward-only cursor over the payload text. A missing token throws InvalidDataException,
	/// with the position shown 1-based.
	/// </summary>
	class WKTReader
	{
		public static char[] openToken = new[] { '(' };
		public static char[] closeToken = new[] { ')' };
		protected string payload;
		protected int cursor;

		public WKTReader(string payload)
		{
			this.payload = payload;
			this.cursor = 0;
		}

		public string AdvanceToToken(char[] tokens, bool getString = false)
		{
			// The search starts at the cursor, so the token under the cursor itself can match.
			int idx = payload.IndexOfAny(tokens, cursor);
			if (idx == -1)
			{
				throw new InvalidDataException(ExceptionStr());
			}

			string str = null;
			if (getString)
			{
				if (idx == cursor) // empty string between [cursor, idx-1]
				{
					str = string.Empty;
				}
				else
				{
					str = payload.Substring(cursor, idx - cursor);
				}
			}
			// The cursor is left on the token it found, not past it.
			cursor = idx;

			return str;
		}

		public void AdvanceCursor()
		{
			cursor++;
		}

		public char Token()
		{
			// This throws if the cursor has already moved past the end of the payload.
			return payload[cursor];
		}

		public bool isTokenSkip(char t)
		{
			if (Token() != t)
			{
				return false;
			}
			AdvanceCursor();
			return true;
		}

		public string AdvanceToTokenAndSkip(char[] tokens, bool getString = false)
		{
			var str = AdvanceToToken(tokens, getString);
			this.AdvanceCursor(); // skip over token
			return str;
		}

		public string ExceptionStr()
		{
			return $"WKT Error at pos: {cursor + 1}, '{payload}'";
		}
	}

	public class WKTCoord : WKT
	{
		/// <summary>
		/// An empty separator array makes string.Split split on whitespace.
		/// </summary>
		internal static char[] coordSplit = new char[] { }; // split at space
		internal static char[] coordEnd = new char[] { ',', ')' };
		private double m_z;
		private double m_m;
		public double X { get; set; }
		public double Y { get; set; }
		public double Z
		{
			// Coord types without Z read as 0, whatever value is stored.
			get { return coordType == WKTCoordType.XY || coordType == WKTCoordType.XYM ? 0 : m_z; }
			set { m_z = value; }
		}

		public override double M
		{
			get { return coordType == WKTCoordType.XY || coordType == WKTCoordType.XYZ ? 0 : m_m; }
			set { m_m = value; }
		}

		public WKTCoord(double x, double y) : base(WKTCoordType.XY)
		{
			this.X = x;
			this.Y = y;
			SetWKTElement([x, y]);
		}

		/// <summary>
		/// zm is stored as Z only for XYZ. For every other type, including XYM, it goes into M.
		/// </summary>
		public WKTCoord(double x, double y, double zm, WKTCoordType coordType) : base(coordType)
		{
			SetWKTElement([x, y, zm]);
			this.X = x;
			this.Y = y;
			if (coordType == WKTCoordType.XYZ)
			{
				Z = zm;
			}
			else
			{
				M = zm;
			}
		}

		public WKTCoord(double x, double y, double z, double m) : base(WKTCoordType.XYZM)
		{
			this.X = x;
			this.Y = y;
			this.Z = z;
			this.M = m;
			SetWKTElement([x, y, z, m]);
		}

		public override string ToString()
		{
			return wktElement;
		}

		private void SetWKTElement(double[] coords)
		{
			wktElement = string.Join(" ", coords.Select(d => d.ToString(System.Globalization.CultureInfo.InvariantCulture)));
		}

		public override bool hasContent => true;

		/// <summary>
		/// Static method to enable coordinate parsing outside of this class
		/// </summary>
		/// <returns>WKTCoord object</returns>
		internal static new WKTCoord Parse(WKTReader wktReader, WKTCoordType coordType)
		{
			// Numbers are read with the invariant culture, so '.' is the decimal separator. The
			// count must match the coord type exactly, or parsing throws.
			var coordList = wktReader.AdvanceToToken(coordEnd, true).Split(coordSplit, StringSplitOptions.RemoveEmptyEntries).Select(s => double.Parse(s, System.Globalization.CultureInfo.InvariantCulture)).ToList();
			switch (coordType)
			{
				case WKTCoordType.XY:
					if (coordList.Count == 2)
					{
						return new WKTCoord(coordList[0], coordList[1]);
					}
					break;
				case WKTCoordType.XYM:
				case WKTCoordType.XYZ:
					if (coordList.Count == 3)
					{
						return new WKTCoord(coordList[0], coordList[1], coordList[2], coordType);
					}
					break;
				case WKTCoordType.XYZM:
					if (coordList.Count == 4)
					{
						return new WKTCoord(coordList[0], coordList[1], coordList[2], coordList[3]);
					}
					break;
			}

			throw new InvalidDataException(wktReader.ExceptionStr());
		}
	}

	public class WKTPoint : WKT
	{
		public WKTCoord coord;

		/// <summary>
		/// Creates the object with the coord type given in its WKT notation.
		/// </summary>
		/// <param name="coordType">Coord type as written in WKT, e.g. "Z" or "ZM"</param>
		internal WKTPoint(string coordType) : base(coordType) { }

		public WKTPoint(WKTCoordType coordType, WKTCoord coord) : base(coordType)
		{
			SetElement(Enumerable.Repeat(coord, 1));
			this.coord = coord;
		}

		public static string WKTType = "POINT";

		public override string ToString()
		{
			return ToString(WKTType);
		}

		internal override void ParsePayload(WKTReader wktReader)
		{
			wktReader.AdvanceToTokenAndSkip(WKTReader.openToken);
			coord = WKTCoord.Parse(wktReader, coordType);
			wktReader.AdvanceToTokenAndSkip(WKTReader.closeToken);
		}

		public override bool hasContent => coord != null;

		public override double M
		{
			get { return coord.M; }
			set { coord.M = value; }
		}

		public override string GetWKTType() => WKTType;

		public static WKTPoint PreparePointZM(double x, double y, double z, WKTConfidence confidence = WKTConfidence.Unknown)
		{
			// The confidence enum value goes into M as an int, with no flag bits set.
			var coord = new WKTCoord(x, y, z, (int)confidence);
			var coordTypePoint = WKTCoordType.XYZM;
			return new WKTPoint(coordTypePoint, coord);
		}
	}

	public class WKTLineString : WKT
	{
		internal static char[] lineEnd = new char[] { ')' };
		public List<WKTCoord> pointList;
		public static string WKTType = "LINESTRING";

		internal WKTLineString(WKTCoordType coordType) : base(coordType) { }

		/// <summary>
		/// Creates the object with the coord type given in its WKT notation.
		/// </summary>
		/// <param name="coordType">Coord type as written in WKT, e.g. "Z" or "ZM"</param>
		internal WKTLineString(string coordType) : base(coordType) { }

		public WKTLineString(WKTCoordType coordType, IEnumerable<WKTCoord> pointList) : base(coordType)
		{
			// The given points are kept as the point list, so M reads the first point.
			SetElement(pointList);
			this.pointList = pointList.ToList();
		}

		public WKTLineString(IEnumerable<WKTCoord> pointList) : this(WKTCoordType.any, pointList) { }

		public override string ToString()
		{
			return ToString(WKTType);
		}

		internal override void ParsePayload(WKTReader wktReader)
		{
			this.pointList = new List<WKTCoord>();
			wktReader.AdvanceToTokenAndSkip(WKTReader.openToken);
			do
			{
				pointList.Add(WKTCoord.Parse(wktReader, coordType));
			} while (wktReader.isTokenSkip(','));
			wktReader.AdvanceToTokenAndSkip(WKTReader.closeToken);
		}

		internal static WKTLineString Parse(WKTReader wktReader, WKTCoordType coordType)
		{
			var o = new WKTLineString(coordType);
			o.ParsePayload(wktReader);
			return o;
		}

		/// <summary>
		/// The shape only counts as having content if its first point exists.
		/// </summary>
		public override bool hasContent => pointList != null && pointList.Count != 0 && pointList[0] != null;

		/// <summary>
		/// It's assumed the first coord contains the WKTConfidence value
		/// </summary>
		public override double M
		{
			get => hasContent ? pointList[0].M : 0;
			set
			{
				if (hasContent)
				{
					pointList[0].M = value;
				}
			}
		}

		public override string GetWKTType() => WKTType;
	}

	public class WKTPolygon : WKT
	{
		internal static char[] lineNextEnd = new char[] { ',', ')' };
		public List<WKTLineString> lineList;
		public static string WKTType = "POLYGON";

		/// <summary>
		/// Creates the object with the coord type given in its WKT notation.
		/// </summary>
		/// <param name="coordType">Coord type as written in WKT, e.g. "Z" or "ZM"</param>
		internal WKTPolygon(string coordType) : base(coordType) { }

		public WKTPolygon(WKTCoordType coordType, IEnumerable<WKTLineString> lineList) : base(coordType)
		{
			// The given line strings are kept as the line list.
			SetElement(lineList);
			this.lineList = lineList.ToList();
		}

		public WKTPolygon(IEnumerable<WKTLineString> lineList) : this(WKTCoordType.any, lineList) { }

		public override string ToString()
		{
			return ToString(WKTType);
		}

		internal override void ParsePayload(WKTReader wktReader)
		{
			lineList = new List<WKTLineString>();
			wktReader.AdvanceToTokenAndSkip(WKTReader.openToken);
			do
			{
				lineList.Add(WKTLineString.Parse(wktReader, coordType));
				// After the inner ')' the cursor moves on to either ',' (another ring follows) or
				// ')' (the polygon ends).
				wktReader.AdvanceToToken(lineNextEnd); // end or other line starting
			} while (wktReader.isTokenSkip(','));
			wktReader.AdvanceToTokenAndSkip(WKTReader.closeToken);
		}

		public override bool hasContent => lineList != null && lineList.Count != 0 && lineList[0] != null && lineList[0].hasContent;

		/// <summary>
		/// It's assumed the first line string contains the WKTConfidence value
		/// </summary>
		public override double M
		{
			get => hasContent ? lineList[0].M : 0;
			set
			{
				if (hasContent)
				{
					lineList[0].M = value;
				}
			}
		}

		public override string GetWKTType() => WKTType;
	}

	public static class WKTExtensions
	{
		public static WKTPoint ToWKTPoint(this WKT wkt)
		{
			if (wkt == null)
			{
				return null;
			}
			else if (wkt is WKTPoint wktPoint)
			{
				return wktPoint;
			}
			else if (wkt is WKTPolygon wktPolygon)
			{
				// All rings are flattened into one point list, so an inner ring is treated as part
				// of the same outline.
				return GetCentroid(wktPolygon.lineList.SelectMany(x => x.pointList).ToArray());
			}
			else
				return null;
		}

		public static WKTPoint GetCentroid(WKTCoord[] points)
		{
			double area = 0;
			double Cx = 0;
			double Cy = 0;

			if (points.Length == 0)
			{
				// An empty input gives the origin with M = 0.
				return new WKTPoint(WKTCoordType.XYZM, new WKTCoord(0, 0, 0, 0.0));
			}
			else if (points.Length == 1)
			{
				return new WKTPoint(WKTCoordType.XYZM, points[0]);
			}

			// https://en.wikipedia.org/wiki/Centroid#Of_a_polygon
			WKTCoord v0 = points[0];
			for (int i = 0, j = points.Length - 1; i < points.Length; j = i++)
			{
				var v = points[i];
				var v2 = points[j];
				// Points are shifted so that v0 is the origin, which reduces precision loss when
				// the coordinates are large.
				var x = v.X - v0.X;
				var y = v.Y - v0.Y;
				var x2 = v2.X - v0.X;
				var y2 = v2.Y - v0.Y;
				var ve = x * y2 - x2 * y;
				area += ve;
				Cx += (x + x2) * ve;
				Cy += (y + y2) * ve;
			}

			WKTCoord coordinate;
			// When the area is almost zero, the result is (0,0,0,0), not the mean of the points.
			if (Math.Abs(area) < 1e-7) //points are degenerate or collinear
			{
				coordinate = new WKTCoord(0, 0, 0, 0.0);
			}
			else
			{
				// The loop sums twice the signed area, so multiplying by 3 gives the 6A divisor.
				// For example, the unit square has a sum of 2, which becomes 6.
				area *= 3;
				coordinate = new WKTCoord(
					v0.X + (Cx / area),
					v0.Y + (Cy / area),
					v0.Z,
					v0.M);
			}
			return new WKTPoint(WKTCoordType.XYZM, coordinate);
		}
	}
}
