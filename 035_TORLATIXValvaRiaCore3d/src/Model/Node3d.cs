/*
 * Holds a node's overall height, footprint, position, long-side reference and its parts.
 * DrawHeight can only be assigned from inside this assembly, and Parts starts as an empty list
 * rather than null.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.Core3d.Model
{
    public class Node3d
    {
        public double Height { get; set; }
        public double SizeWidth { get; set; }
        public double SizeDepth { get; set; }
        public double PositionX { get; set; }
        public double PositionY { get; set; }
        public double PositionZ { get; set; }
        public double DrawHeight { get; internal set; }
        public int LongSideRef { get; set; }
        public List<NodePart3d> Parts { get; set; } = new List<NodePart3d>();
    }
}
