/*
 * Same shape as Line: ordered vertices and key–value fields in lists starting empty; nothing
 * limits it to one vertex.
 */
using System.Collections.Generic;

namespace ExportDwgModels
{
    public class Point : IShape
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
