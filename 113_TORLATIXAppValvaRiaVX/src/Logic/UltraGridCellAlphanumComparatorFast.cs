namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
	using Infragistics.Win.UltraWinGrid;
	using System;
	using System.Collections;

	/// <summary>
	/// Grid comparer that sorts cells in natural alphanumeric order by their string form.
	/// </summary>
	public class UltraGridCellAlphanumComparatorFast : IComparer
	{
		// The alphanum algorithm is centralized in AlphanumComparatorFast<string>
		private readonly AlphanumComparatorFast<string> alphanumComparator = new AlphanumComparatorFast<string>();

		public int Compare(object x, object y)
		{
			// Null cells, or cells with no value, compare as equal to each other and sort before
			// cells that hold a value.
			if (x == null || y == null)
			{
				return x == null ? (y == null ? 0 : -1) : 1;
			}

			var c1 = (UltraGridCell)x;
			var c2 = (UltraGridCell)y;

			// Determine the string values to compare
			var s1 = GetCellStringValue(c1);
			if (s1 == null)
			{
				return GetCellStringValue(c2) == null ? 0 : -1;
			}

			var s2 = GetCellStringValue(c2);
			if (s2 == null)
			{
				return 1;
			}

			// Delegate to the consolidated AlphanumComparatorFast algorithm for strings
			return alphanumComparator.Compare(s1, s2);
		}

		private string GetCellStringValue(UltraGridCell cell)
		{
			// Guid columns compare by their displayed text rather than the raw value.
			if (cell.Column.DataType == typeof(Guid))
			{
				return cell.Text;
			}

			return cell.Value?.ToString();
		}
	}
}
