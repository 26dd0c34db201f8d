using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.Reporting.Base.ReportHelpers.ScanEx
{
	/// <summary>
	/// While creating ScanEx image we need to split some observations to another row, to avoid crossing descriptions line
	/// </summary>
	public class ImageRow
	{
		public int StartPosMM;
		public int EndPosMM;
		public int StartPosPX;
		public int EndPosPX;

		public int PosYTopPX;
		public int PosYBottomPX;

		/// <summary>
		/// Observations assigned to this row, whose descriptions must not cross those of other
		/// rows.
		/// </summary>
		public List<Observation> Observations = new List<Observation>();

		public bool HasObservations()
		{
			return this.Observations.Any();
		}
	}
}
