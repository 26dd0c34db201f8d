/*
 * Text label with an optional kind, position and direction; each vertex is built new from three
 * coordinates.
 */
using System;

namespace ExportDwgModels
{
    public enum ValvaRiaLabelType
    {
        Line,
        Point
    }
    public class Label
    {
        public string Text { get; set; }  
        /// <summary>
        /// Nullable, so an unset type differs from Line, the enum's zero value.
        /// </summary>
        public ValvaRiaLabelType? Type { get; set; }  
        public Vertex Position { get; set; } 
        public Vertex Direction { get; set; } 
        public void SetText(string text)
        {
            Text = text;
        }

        public void SetType(ValvaRiaLabelType type)
        {
            Type = type;
        }

        public void SetPosition(double x, double y, double z)
        {
            Position = new Vertex(x,y,z);
        }

        /// <summary>
        /// Replaces the vertex rather than editing the existing one.
        /// </summary>
        public void SetDirection(double x, double y, double z)
        {
            Direction = new Vertex(x, y, z);
        }
    }
}
