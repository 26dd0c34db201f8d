/*
 * A shape holding vertices in the order added plus key–value fields; both lists start empty and
 * accept duplicates.
 */
using System.Collections.Generic;

namespace ExportDwgModels
{
    public class Line : IShape
    {
        public List<Vertex> vertices { get; set; } = new List<Vertex>();
        public List<Field> fields { get; set; } = new List<Field>();

        public void AddField(Field field)
        {
            fields.Add(field);
        }
        public void AddVertex(Vertex vertex)
        {
            vertices.Add(vertex);
        }
    }
}
