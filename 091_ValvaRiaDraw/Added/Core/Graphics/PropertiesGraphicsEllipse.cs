/*
 * Rebuilds an ellipse from the stored rectangle values, so an ellipse snapshot comes back as an
 * ellipse rather than as a rectangle.
 */
using System;
using System.Windows;
using System.Windows.Media;
using ValvaRia.Draw.Core.FillStyles;

namespace ValvaRia.Draw.Core.Graphics
{
    /// <summary>Snapshot of an ellipse: the rectangle snapshot rebuilt as an ellipse.</summary>
    public class PropertiesGraphicsEllipse : PropertiesGraphicsRectangle
    {
        public PropertiesGraphicsEllipse()
        {
        }

        public PropertiesGraphicsEllipse(GraphicsEllipse ellipse) : base(ellipse)
        {
        }

        public override GraphicsBase CreateGraphics()
        {
            GraphicsBase ellipse = new GraphicsEllipse(Left, Top, Right, Bottom, LineWidth, ObjectColor, actualScale,
                LineStyle, FillColor, PropertiesFillStyle, RotationAngle, RotationCenter);
            // An ID of 0 leaves the new shape's default Id and selection; any other ID restores
            // both from the snapshot.
            if (ID != 0)
            {
                ellipse.Id = ID;
                ellipse.IsSelected = selected;
            }
            return ellipse;
        }
    }
}
