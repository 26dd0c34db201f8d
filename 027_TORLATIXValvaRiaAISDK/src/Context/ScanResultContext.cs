/*
 * Bundles a scan's frame results with the measured pipe length.
 */
using System.Collections.Generic;
using TORLATIX.ValvaRia.AI.SDK.Models;

namespace TORLATIX.ValvaRia.AI.SDK.Context
{
    public class ScanResultContext
    {
        public List<FrameResult> Results { get; set; }
        public double PipeLength { get; set; }

        public bool HasResults
        {
            get
            {
                return (Results != null && Results.Count > 0);
            }
        }

    }
}
