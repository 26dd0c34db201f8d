/*
 * Holds one contractor record and one header record, each created up front so that neither starts
 * as null.
 */
using TORLATIX.LaserScan.Reporting;

namespace TORLATIX.App.ValvaRia.VX.UI.Spirallo
{
    public class SpiralloTofConfig
    {
        public Contractor Contractor { get; set; } = new Contractor();

        public Header Header { get; set; } = new Header();
    }
}
