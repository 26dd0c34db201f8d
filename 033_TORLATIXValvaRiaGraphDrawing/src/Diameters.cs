/*
 * Holds node, chamber and entry measurements as plain settable properties, with no validation or
 * behaviour; callers fill and read every value directly.
 */
using System;
using TORLATIX.ValvaRia.CommonBase;

namespace TORLATIX.ValvaRia.GraphDrawing
{
    public class Diameters
    {
        public double NodeDepthToInvert { get; set; }
        public string NodeShape { get; set; }
        /// <summary>
        /// These two sizes are nullable, unlike the chamber and entry sizes, so an unset value
        /// stays null instead of defaulting to zero.
        /// </summary>
        public Double? NodeSize1 { get; set; }
        public Double? NodeSize2 { get; set; }
        public double ChamberSize1 { get; set; }
        public double ChamberSize2 { get; set; }
        public string ChamberShape { get; set; }

        public double EntrySize1 { get; set; }
        public double EntrySize2 { get; set; }
        public double EntryDrop { get; set; }
        public double EntryBackDrop { get; set; }
        public int? EntryClockPosition { get; set; }
        public string EntryShape { get; set; }
        public double EntryBackdDropDia { get; set; }
    }
}
