/*
 * Plain data holder pairing one section key with one inspection key.
 */
using System;

namespace TORLATIX.ValvaRia.Inclination.UI
{
    internal class InclinationSectionInspectionPair
    {
        public Guid SectionPK { get; set; }
        public Guid InspectionPK { get; set; }
    }
}
