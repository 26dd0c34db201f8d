/*
 * Holds one observation graphic read from a ScanEx file: its drawing style, label, op code, text
 * box, shifted points, rounded centre point and flag bits.
 */
using System.Collections.Generic;
using System.Drawing;

namespace TORLATIX.ValvaRia.Reporting.Base.ReportHelpers.ScanEx
{
	public class Observation
	{
		public int id;
		public string type;
		public Color color;
		public float width;
		public string dashStyle;
		public string opCode;
		public string label;
		public TextPosition textPosition;
		public System.Guid guid;
		public List<PointF> pnts;
		public int numPoints;
		public int centerXMM;
		public int centerYMM;
		public int rowIndx;
		public int sortOrder;
		public decimal distance;
		public string remark;
		public ObservationFlags flags;
	}
}
