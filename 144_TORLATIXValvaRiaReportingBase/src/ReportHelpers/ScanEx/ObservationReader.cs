/*
 * Reads observation graphics from a ScanEx text file. Read loads every line and takes the
 * STARTHOUR= and DISTANCE_START= values, using 0 when a line is absent. It then splits each
 * GRAPHIC= line on ';' and builds an Observation from fixed field positions, with helpers for
 * colour, text box, points and flags. Points are shifted by the negated start distance in X and by
 * the start hour in Y. Read is an iterator, so nothing runs until enumeration starts, not even the
 * existence check, and each new enumeration reads the file again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.Reporting.Base.ReportHelpers.ScanEx
{
	public class ObservationReader
	{
		/// <summary>
		/// Called after an observation instance was read from its GRAPHIC line
		/// </summary>
		public Action<Observation> ActionAfterReadGraphic;

		/// <summary>
		/// When null, every observation is yielded; otherwise only those it accepts. It runs after
		/// ActionAfterReadGraphic, so that callback also sees rejected items.
		/// </summary>
		public Predicate<Observation> Filter;

		#region ObservationProperties
		/// <summary>
		/// Positions of fields in a GRAPHIC line after splitting on ';'. ParseConfigLine reads a
		/// field that holds '=' from the segment after its first '='.
		/// </summary>
		private const int IdIndex = 0;
		private const int TypeIndex = 1;
		private const int ColorRIndex = 2;
		private const int ColorGIndex = 3;
		private const int ColorBIndex = 4;
		private const int WidthIndex = 5;
		private const int DashStypeIndex = 6;
		private const int LabelIndex = 7;
		private const int OpCodeIndex = 8;
		private const int FlagsGroupIndex = 9;
		private const int ValvaRiaObservationGuidIndex = 14;
		private const int NumPointsIndex = 15;
		/// <summary>
		/// Points start at field 34 in groups of three fields, and only the first two of each
		/// group, X and Y, are read.
		/// </summary>
		private const int PointStartIndex = 34;
		private const int NumPointsInGroup = 3;

		private const int TxtPositionTopLeftXIndex = 22;
		private const int TxtPositionTopLeftYIndex = 23;
		private const int TxtPositionBottomRightXIndex = 25;
		private const int TxtPositionBottomRightYIndex = 26;
		#endregion

		public IEnumerable<Observation> Read(string filename)
		{
			if (!File.Exists(filename))
			{
				throw new FileNotFoundException("Not found ScanEx file with observations.", filename);
			}

			var lines = File.ReadAllLines(filename);

			var hourLine = lines.FirstOrDefault(line => line.StartsWith("STARTHOUR="));
			float startClockHour = hourLine?.ParseConfigLine<float>() ?? 0;

			var distanceLine = lines.FirstOrDefault(line => line.StartsWith("DISTANCE_START="));
			float distanceStart = distanceLine?.ParseConfigLine<float>() ?? 0;

			var graphicLines = lines
				.Where(line => line.StartsWith("GRAPHIC="));

			foreach (var graphicLine in graphicLines)
			{
				var data = graphicLine.Split(';');

				var item = new Observation
				{
					id = data[IdIndex].ParseConfigLine<int>(),
					type = data[TypeIndex],
					color = GetGraphicColor(data),
					width = data.GetValue<float>(WidthIndex),
					dashStyle = data[DashStypeIndex],
					label = data[LabelIndex],
					opCode = data[OpCodeIndex],
					numPoints = data[NumPointsIndex].ParseConfigLine<int>(),
					guid = data.GetValue<Guid>(ValvaRiaObservationGuidIndex),
					textPosition = GetTextPosition(data),
					pnts = GetGraphicPoints(data, -distanceStart, startClockHour),
					flags = GetFlags(data)
				};

				// The centre is the mean of the shifted points, rounded to even by
				// Convert.ToInt32: X values 10 and 15 give 12.5, which is stored as 12.
				item.centerXMM = Convert.ToInt32(item.pnts.Average(i => i.X));
				item.centerYMM = Convert.ToInt32(item.pnts.Average(i => i.Y));

				ActionAfterReadGraphic?.Invoke(item);

				if (Filter?.Invoke(item) ?? true)
				{
					yield return item;
				}

			}
		}

		private ObservationFlags GetFlags(string[] graphicLine)
		{
			var flags = ObservationFlags.None;
			// The flags field is split on ',' after its '='. Entries 0 to 4 set the five flags in
			// this order, and an empty entry parses as false.
			var flagsData = graphicLine[FlagsGroupIndex]?.Split('=')[1].Split(',');

			if (flagsData.GetValue<bool>(0)) flags |= ObservationFlags.IsLateral;
			if (flagsData.GetValue<bool>(1)) flags |= ObservationFlags.IsInValvaRia;
			if (flagsData.GetValue<bool>(2)) flags |= ObservationFlags.ShowMeasureSS;
			if (flagsData.GetValue<bool>(3)) flags |= ObservationFlags.ShowMeasureFV;
			if (flagsData.GetValue<bool>(4)) flags |= ObservationFlags.MeasureAsDiameter;

			return flags;
		}

		private TextPosition GetTextPosition(string[] graphicLine)
		{
			var topLeftX = graphicLine.GetValue<float>(TxtPositionTopLeftXIndex);
			var topLeftY = graphicLine.GetValue<float>(TxtPositionTopLeftYIndex);
			var bottomRightX = graphicLine.GetValue<float>(TxtPositionBottomRightXIndex);
			var bottomRightY = graphicLine.GetValue<float>(TxtPositionBottomRightYIndex);

			return new TextPosition
			{
				pntTopLeft = new PointF(topLeftX, topLeftY),
				pntBottomRight = new PointF(bottomRightX, bottomRightY)
			};
		}

		private List<PointF> GetGraphicPoints(string[] graphicLine, float xOffset = 0, float yOffset = 0)
		{
			// The point count is the parsed count field minus 6, so a count of 8 reads two points,
			// from fields 34/35 and 37/38.
			int length = graphicLine[NumPointsIndex].ParseConfigLine<int>() - 6;
			var list = new List<PointF>(length);
			for (int i = 0; i < length; i++)
			{
				// With DISTANCE_START=2.5 the offset is -2.5, so a raw X of 10 becomes 7.5.
				var x = graphicLine.GetValue<float>(PointStartIndex + i * NumPointsInGroup) + xOffset;
				var y = graphicLine.GetValue<float>(PointStartIndex + 1 + i * NumPointsInGroup) + yOffset;
				list.Add(new PointF(x, y));
			}

			return list;
		}

		private Color GetGraphicColor(string[] graphicLine)
		{
			var red = graphicLine.GetValue<int>(ColorRIndex);
			var green = graphicLine.GetValue<int>(ColorGIndex);
			var blue = graphicLine.GetValue<int>(ColorBIndex);
			// Alpha is 255, and FromArgb throws for any component outside 0 to 255.
			return Color.FromArgb(red, green, blue);
		}
	}
}
