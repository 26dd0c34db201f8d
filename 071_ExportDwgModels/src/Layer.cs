/*
 * A named container gathering points, lines, labels and styling properties, each in its own list,
 * appended in call order.
 */
using System.Collections.Generic;

namespace ExportDwgModels
{
    public class Layer
    {
        public string Name { get; set; }
        /// <summary>
        /// Lists start empty so the Add methods work immediately after construction.
        /// </summary>
        public List<Point> points { get; set; } = new List<Point>();
        public List<Line> lines { get; set; } = new List<Line>();
        public List<Label> Labels { get; set; } = new List<Label>();
        public List<Property> Properties { get; set; } = new List<Property>();
        public void AddPoint(Point point)
        {
            points.Add(point);
        }
        public void AddLine(Line line)
        {
            lines.Add(line);
        }
        public void AddLabel(Label label)
        {
            Labels.Add(label);
        }
        /// <summary>
        /// Despite the name, appends rather than replacing, so repeated calls leave several
        /// properties on the layer.
        /// </summary>
        public void SetProperty(Property property) 
        { 
            Properties.Add(property); 
        }
        public void SetName(string name)
        {
            Name = name;
        }

        public string GetName()
        {
            return Name;
        }
    }
}
