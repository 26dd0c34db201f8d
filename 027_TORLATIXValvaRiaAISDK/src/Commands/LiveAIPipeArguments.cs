/*
 * PipePayload wraps a circle diameter, and ToString needs circle to be non-null.
 */
using System;

namespace TORLATIX.ValvaRia.AI.SDK.Commands
{
    [Serializable]
    public class Circle
    {
        public double diameter { get; set; }
    }

    [Serializable]
    public class PipePayload
    {
        public Circle circle { get; set; }

        public override string ToString()
        {
            return $"dia = {circle.diameter}";
        }
    }
}
