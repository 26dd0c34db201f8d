/*
 * Holds a list of nested shapes inside a rectangle and keeps them in step with it. Drawing draws
 * each nested shape before the group's own base drawing, and moves are passed on with the same
 * delta. Resizes, by handle or by scale, record the old rectangle, let the base change the edges,
 * then refit every nested shape into the new rectangle through FitNested. Hit tests use only the
 * group's rectangle, not the nested shapes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace ValvaRia.Draw.Core.Graphics
{
    /// <summary>
    /// A symbol: shapes grouped in a rectangle. The nested shapes are drawn inside the group and
    /// move and scale with its rectangle.
    /// </summary>
    public class GraphicsGroupRectangle : GraphicsRectangleBase
    {
        public GraphicsGroupRectangle(double left, double top, double right, double bottom, double actualScale, double rotationAngle, Point rotationCenter)
            : base(left, top, right, bottom, rotationAngle, rotationCenter)
        {
            m_graphicsActualScale = actualScale;
            m_graphicsLineWidth = 1;
        }

        public List<GraphicsBase> NestedGraphics { get; } = new List<GraphicsBase>();

        protected override void DoDraw(DrawingContext drawingContext)
        {
            if (drawingContext == null)
                throw new ArgumentNullException("drawingContext");

            // Nested shapes are drawn in list order, so later ones paint over earlier ones, and
            // all of them are drawn before the base drawing.
            foreach (GraphicsBase graphics in NestedGraphics)
                graphics.Draw(drawingContext);
            base.DoDraw(drawingContext);
        }

        public override bool Contains(Point point)
        {
            return Rectangle.Contains(point);
        }

        protected override void DoMove(double deltaX, double deltaY)
        {
            base.DoMove(deltaX, deltaY);
            foreach (GraphicsBase graphics in NestedGraphics)
                graphics.Move(deltaX, deltaY);
        }

        protected override void DoMoveHandleTo(Point point, int handleNumber, bool preserveAspectRatio)
        {
            // Captured before the base call changes the edges, because FitNested needs both the
            // old and the new rectangle.
            Rect before = Rectangle;
            base.DoMoveHandleTo(point, handleNumber, preserveAspectRatio);
            // Rectangle is normalized, so a drag past the opposite edge does not mirror the nested
            // shapes; they are only rescaled and placed.
            FitNested(before, Rectangle);
        }

        protected override void DoScale(double scaleX, double scaleY)
        {
            Rect before = Rectangle;
            base.DoScale(scaleX, scaleY);
            FitNested(before, Rectangle);
        }

        public override void Normalize()
        {
            base.Normalize();
            foreach (GraphicsBase graphics in NestedGraphics)
                graphics.Normalize();
        }

        /// <summary>
        /// Maps each nested shape from the old rectangle onto the new one: it is scaled by the
        /// ratio of the sizes, then moved so that its bounds keep their place relative to the group.
        /// </summary>
        private void FitNested(Rect before, Rect after)
        {
            // A zero-size rectangle on either side would give a zero or infinite scale, so the
            // nested shapes are left as they are.
            if (before.Width <= 0 || before.Height <= 0 || after.Width <= 0 || after.Height <= 0)
                return;

            double scaleX = after.Width / before.Width;
            double scaleY = after.Height / before.Height;
            foreach (GraphicsBase graphics in NestedGraphics)
            {
                Point oldTopLeft = graphics.GetSelectionRectangle().TopLeft;
                // Scale is skipped when the size is unchanged, so that case is a plain shift.
                if (scaleX != 1 || scaleY != 1)
                    graphics.Scale(scaleX, scaleY);
                Point scaledTopLeft = graphics.GetSelectionRectangle().TopLeft;
                // Example: before is (0,0) 100 by 100 and after is (50,0) 200 by 100; a shape
                // whose top-left is (10,20) is scaled by 2 and 1 and targeted at (70,20).
                Point target = new Point(after.Left + (oldTopLeft.X - before.Left) * scaleX, after.Top + (oldTopLeft.Y - before.Top) * scaleY);
                // Moving by the difference from the scaled top-left cancels whatever shift the
                // shape's own Scale caused around its anchor.
                graphics.Move(target.X - scaledTopLeft.X, target.Y - scaledTopLeft.Y);
            }
        }

        public override PropertiesGraphicsBase CreateSerializedObject()
        {
            return new PropertiesGraphicsGroupRectangle(this);
        }
    }
}
