namespace TORLATIX.Core.Zedgraph
{
    /// <summary>A point of a graph: its position along the x axis and its value on the y axis.</summary>
    public class coordpair
    {
        public coordpair(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }

        public double Y { get; set; }
    }
}
