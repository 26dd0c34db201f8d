/*
 * Orders clsGraphic objects by ascending DistanceM so IComparer-based sorts put nearer graphics
 * first.
 */
using System.Collections;

namespace TORLATIX.ScanExplorer
{
	class cGraphicComparer : IComparer
	{
		public cGraphicComparer()
		{
		}

		int IComparer.Compare(object x, object y)
		{
			return Compare(x, y);
		}

		internal int Compare(object x, object y)
		{
			if (!(x is clsGraphic) | !(y is clsGraphic))
			{
				frmBase.SE.Msg("cGraphicComparer.Compare: object x or y is not of type clsGraphics");
			}

			clsGraphic g1 = (clsGraphic)x;
			clsGraphic g2 = (clsGraphic)y;
			// For example, distances 3 and 5 give a negative result, so the 3 sorts first.
			return g1.DistanceM.CompareTo(g2.DistanceM);
		}
	}
}
