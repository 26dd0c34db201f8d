/*
 * Snapshot of a line with optional arrowheads at the start, the end and along the line. The
 * constructor copies every visual setting from a GraphicsLine into private fields, the public
 * properties expose them to XmlSerializer, and CreateGraphics passes them back in the same order
 * to rebuild the line. Scaling changes every length-like value but leaves colors and styles alone,
 * so arrows keep their shape relative to the line.
 */
using System;
using System.Windows;
using System.Windows.Media;
using ValvaRia.Draw.Extensions;

namespace ValvaRia.Draw.Core.Graphics
{
    public class PropertiesGraphicsLine : PropertiesGraphicsBase
    {
        /// <summary>
        /// Backing fields for the serialized properties below; only the public get/set properties
        /// reach the XML, so the field names can change freely but the property names cannot.
        /// </summary>
        private Point start;
        private Point end;
        private double lineWidth;
        private Color objectColor;
        private DashStyle lineStyle;
        private ArrowStyles directionArrowStyle;
        private ArrowStyles startArrowStyle;
        private ArrowStyles endArrowStyle;
        private Color startArrowColor;
        private Color endArrowColor;
        private double startArrowLength;
        private double endArrowLength;
        private double startArrowWidth;
        private double endArrowWidth;

        public PropertiesGraphicsLine()
            : base(0, new Point())
        {

        }

        public PropertiesGraphicsLine(GraphicsLine line)
            : base(line.RotationAngle, line.RotationCenter)
        {
            if (line == null)
            {
                throw new ArgumentNullException("line cannot be null");
            }

            // Each arrow setting is copied one by one; a new setting on GraphicsLine needs a field
            // here, a matching property and a slot in the CreateGraphics call, or it will not
            // survive a save.
            this.start = line.Start;
            this.end = line.End;
            lineWidth = line.LineWidth;
            lineStyle = line.LineStyle;
            objectColor = line.ObjectColor;
            actualScale = line.ActualScale;
            ID = line.Id;
            selected = line.IsSelected;
            directionArrowStyle = line.DirectionArrowStyle;
            startArrowStyle = line.StartArrowStyle;
            endArrowStyle = line.EndArrowStyle;
            startArrowColor = line.StartArrowColor;
            endArrowColor = line.EndArrowColor;
            startArrowLength = line.StartArrowLength;
            endArrowLength = line.EndArrowLength;
            startArrowWidth = line.StartArrowWidth;
            endArrowWidth = line.EndArrowWidth;
        }

        public override GraphicsBase CreateGraphics()
        {
            // The argument order must match the GraphicsLine constructor exactly; several
            // neighbors share a type, for example the two Color and four double arrow values, so a
            // swap still compiles.
            GraphicsBase line = new GraphicsLine(start, end, lineWidth, objectColor, actualScale, lineStyle, RotationAngle, RotationCenter, directionArrowStyle,
                startArrowStyle, endArrowStyle, startArrowColor, endArrowColor, startArrowLength, endArrowLength, startArrowWidth, endArrowWidth);
            // An ID of 0, which is what a line loaded from XML has, leaves the new line's own ID
            // and unselected state.
            if (ID != 0)
            {
                line.Id = ID;

                line.IsSelected = selected;
            }
            return line;
        }

        /// <summary>
        /// Line width and arrow sizes are doubles scaled by plain multiplication, for example
        /// LineWidth 1.5 at scale 2 becomes 3; the arrow styles and colors do not change.
        /// </summary>
        protected override void ScaleInternal(double scale)
        {
            Start = Start.Scale(scale);
            End = End.Scale(scale);
            // Field and property writes here have the same effect, since the properties are plain
            // pass-throughs.
            endArrowWidth *= scale;
            startArrowWidth *= scale;
            EndArrowLength *= scale;
            StartArrowLength *= scale;
            LineWidth *= scale;
        }

        public Point Start
        {
            get { return start; }
            set { start = value; }
        }

        public Point End
        {
            get { return end; }
            set { end = value; }
        }

        public double LineWidth
        {
            get { return lineWidth; }
            set { lineWidth = value; }
        }

        public Color ObjectColor
        {
            get { return objectColor; }
            set { objectColor = value; }
        }

        public DashStyle LineStyle
        {
            get { return lineStyle; }
            set { lineStyle = value; }
        }

        public ArrowStyles DirectionArrowStyle
        {
            get { return directionArrowStyle; }
            set { directionArrowStyle = value; }
        }

        public ArrowStyles StartArrowStyle
        {
            get { return startArrowStyle; }
            set { startArrowStyle = value; }
        }

        public ArrowStyles EndArrowStyle
        {
            get { return endArrowStyle; }
            set { endArrowStyle = value; }
        }

        public Color StartArrowColor
        {
            get { return startArrowColor; }
            set { startArrowColor = value; }
        }

        /// <summary>
        /// XmlSerializer names the element after the property, so saved files use "EndArrowColore";
        /// renaming the property would stop older files from loading this color.
        /// </summary>
        public Color EndArrowColore
        {
            get { return endArrowColor; }
            set { endArrowColor = value; }
        }

        public double StartArrowLength
        {
            get { return startArrowLength; }
            set { startArrowLength = value; }
        }

        public double EndArrowLength
        {
            get { return endArrowLength; }
            set { endArrowLength = value; }
        }

        public double StartArrowWidth
        {
            get { return startArrowWidth; }
            set { startArrowWidth = value; }
        }

        public double EndArrowWidth
        {
            get { return endArrowWidth; }
            set { endArrowWidth = value; }
        }
    }
}
