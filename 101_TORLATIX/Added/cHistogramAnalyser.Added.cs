using System.Collections;

namespace TORLATIX.ScanEx.Base.CS;

public partial class cHistogramAnalyser
{
    /// <summary>Orders chain codes (blobs) by their area, smallest first.</summary>
    private partial class cChaincodeAreaComparer
    {
        public int Compare(object x, object y)
        {
            return ((sChaincode)x).area.CompareTo(((sChaincode)y).area);
        }
    }
}
