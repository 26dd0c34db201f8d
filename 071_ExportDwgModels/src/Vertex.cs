/*
 * A mutable 3D coordinate; copying via the first constructor gives an independent vertex, since
 * fields are plain doubles.
 */
namespace ExportDwgModels
{
    public class Vertex
    {
        public double X;
        public double Y;
        public double Z;

        public Vertex(Vertex vertex)
        {
            X = vertex.X;
            Y = vertex.Y;
            Z = vertex.Z;
        }

        public Vertex()
        {
        }

        /// <summary>
        /// Explicit zero Z, matching what the parameterless constructor leaves.
        /// </summary>
        public Vertex(double X, double Y)
        {
            this.X = X;
            this.Y = Y;
            this.Z = 0;
        }

        public Vertex(double X, double Y, double Z)
        {
            this.X = X;
            this.Y = Y;
            this.Z = Z;
        }
    }
}
