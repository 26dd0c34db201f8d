using System;
using System.Windows;
using System.Windows.Media;
using System.Xml.Serialization;
using ValvaRia.Draw.Extensions;

namespace ValvaRia.Draw.Core.FillStyles
{
    /// <summary>
    /// XmlSerializer can write and read a property of this base type only for the subclasses listed
    /// here. A new fill type needs its own entry.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(PropertiesFillBrushEmpty))]
    [XmlInclude(typeof(PropertiesFillBrushSolidBrush))]
    [XmlInclude(typeof(PropertiesFillBrushLinesFill))]
    [XmlInclude(typeof(PropertiesFillBrushLinesFillExtended))]
    public abstract class PropertiesFillBrush
    {
        public abstract Brush GetBrush(Color fillColor);

        /// <summary>
        /// Start of drawing pattern area
        /// </summary>
        public Point StartPoint { get; set; }

        /// <summary>
        ///  End of drawing pattern area 
        /// </summary>
        public Point EndPoint { get; set; }

        /// <summary>
        /// Start of last drawing pattern area (line width is not counted)
        /// </summary>
        public Point LastStartPoint { get; set; }

        /// <summary>
        /// End of last drawing pattern area (line width is not counted)
        /// </summary>
        public Point LastEndPoint { get; set; }

        /// <summary>
        /// Only the four pattern points are compared, not the concrete type, so two different fill
        /// kinds with equal points count as equal.
        /// </summary>
        public bool EqualsWith(object obj)
        {
            if (obj is PropertiesFillBrush props)
            {
                return StartPoint == props.StartPoint
                    && EndPoint == props.EndPoint
                    && LastStartPoint == props.LastStartPoint
                    && LastEndPoint == props.LastEndPoint;
            }

            return false;
        }

        /// <summary>
        /// All four points scale by the same factor. The tile size set in each GetBrush does not
        /// change.
        /// </summary>
        public void Scale(double scale)
        {
            StartPoint = StartPoint.Scale(scale);
            EndPoint = EndPoint.Scale(scale);
            LastStartPoint = LastStartPoint.Scale(scale);
            LastEndPoint = LastEndPoint.Scale(scale);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
