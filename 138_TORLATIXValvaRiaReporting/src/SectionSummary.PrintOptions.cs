/*
 * Declares a private struct nested in SectionSummary that groups three public boolean flags.
 */
using System.Data.Entity;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.Data;
using System.Drawing.Imaging;

namespace TORLATIX.ValvaRia.Reporting
{
    public partial class SectionSummary
    {
        /// <summary>
        /// A default instance of this struct has all three flags set to false.
        /// </summary>
        private struct PrintOptions
        {
            public bool printA4;
            public bool printObsremarks;
            public bool printAbandoned;
        }
    }
}
