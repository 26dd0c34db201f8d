namespace TileCacheBuilder.Model
{
    public class Boundingbox
    {
        public float east { get; set; }

        public float north { get; set; }

        public float south { get; set; }

        public float west { get; set; }

        /// <summary>
        /// Edges that touch count as overlap, since only strict gaps return false.
        /// </summary>
        public bool IsColliding(Boundingbox other)
        {
            if (east < other.west || west > other.east) return false;
            if (north < other.south || south > other.north) return false;
            return true;
        }
    }
}
