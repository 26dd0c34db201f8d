/*
 * Serializable message holding an identifier and a decimal split distance.
 */
using System;

namespace TORLATIX.ValvaRia.SDK.GIS.Features.SplitSectionFeature
{
    [Serializable]
    public class SplitSectionMessage
    {
        public Guid Id { get; set; }

        public decimal SplitDistance { get; set; }
    }
}
