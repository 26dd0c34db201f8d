/*
 * Objects drawn on the photo editor's canvas. A derived class supplies its bounds, its movement
 * and its Draw; RefreshDrawing rebuilds the visual with the rotation and the selection frame
 * around that Draw. A rectangle showing an image is the only kind of object defined here.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.PhotoEditor.Graphics
{
    /// <summary>
    /// An object drawn on the photo editor's canvas (DrawingCanvas.GraphicsList): it has an id that its undo copies
    /// (PropertiesGraphicsBase) keep, a selection mark, a rotation and the canvas scale, and draws itself.
    /// </summary>
    public abstract class GraphicsBase : DrawingVisual
    {
        /// <summary>
        /// A counter shared by all objects: each new object takes the next number, starting at 1.
        /// The Id setter lets a stored copy give an object back its old number.
        /// </summary>
        private static int s_LastId;
        private bool m_Selected;

        protected GraphicsBase()
        {
            Id = ++s_LastId;
        }

        public int Id { get; set; }
        public double ActualScale { get; set; } = 1d;
        public double RotationAngle { get; set; }
        public Point RotationCenter { get; set; }

        public bool IsSelected
        {
            get { return m_Selected; }
            // Every assignment redraws, even when the value does not change.
            set { m_Selected = value; RefreshDrawing(); }
        }

        /// <summary>The object's area on the canvas, before rotation.</summary>
        public abstract Rect Bounds { get; }

        public abstract PropertiesGraphicsBase CreateSerializedObject();

        /// <summary>Moves the corner handle (1 top left, 3 top right, 5 bottom right, 7 bottom left) to a point.</summary>
        public abstract void MoveHandleTo(Point point, int handleNumber, bool keepProportions);

        public abstract void Move(double deltaX, double deltaY);

        /// <summary>Makes left/top the smaller coordinates after a drag in any direction.</summary>
        public virtual void Normalize() { }

        protected abstract void Draw(DrawingContext drawingContext);

        public bool Contains(Point point)
        {
            Matrix m = Matrix.Identity;
            m.RotateAt(-RotationAngle, RotationCenter.X, RotationCenter.Y);
            // The point is turned back by the object's rotation around its centre and then tested
            // against the unrotated bounds, so hits follow the rotated shape.
            return Bounds.Contains(point * m);
        }

        public void RefreshDrawing()
        {
            // RenderOpen replaces everything drawn before, so each call draws the object from
            // scratch.
            using (DrawingContext dc = RenderOpen())
            {
                // The rotation is pushed around both Draw and the selection frame, so the frame
                // turns with the object; the Pop below only runs when a push was made.
                if (RotationAngle != 0) dc.PushTransform(new RotateTransform(RotationAngle, RotationCenter.X, RotationCenter.Y));
                Draw(dc);
                if (m_Selected)
                    dc.DrawRectangle(null, new Pen(Brushes.DodgerBlue, 1 / ActualScale) { DashStyle = DashStyles.Dash }, Bounds);
                if (RotationAngle != 0) dc.Pop();
            }
        }
    }

    /// <summary>An image placed on the photo (the arrow and exclamation marks).</summary>
    public class GraphicsImageRectangle : GraphicsBase
    {
        public GraphicsImageRectangle(double left, double top, double right, double bottom, double actualScale, BitmapImage image, double rotationAngle, Point rotationCenter)
        {
            Left = left; Top = top; Right = right; Bottom = bottom;
            ActualScale = actualScale;
            Image = image;
            RotationAngle = rotationAngle;
            RotationCenter = rotationCenter;
            // The object draws itself as soon as it is made, before it is added to any canvas.
            RefreshDrawing();
        }

        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }
        public BitmapImage Image { get; set; }

        /// <summary>
        /// Rect built from two points takes their minimum and maximum, so the bounds stay valid
        /// even when Left is greater than Right.
        /// </summary>
        public override Rect Bounds => new Rect(new Point(Left, Top), new Point(Right, Bottom));

        public override PropertiesGraphicsBase CreateSerializedObject() => new PropertiesGraphicsImageRectangle(this);

        public override void MoveHandleTo(Point point, int handleNumber, bool keepProportions)
        {
            // Handles 1 and 7 set the left edge and the other handles set the right; handles 1 and
            // 3 set the top and the others the bottom. For example, handle 5 moved to (50,60)
            // gives Right 50 and Bottom 60.
            if (handleNumber == 1 || handleNumber == 7) Left = point.X; else Right = point.X;
            if (handleNumber == 1 || handleNumber == 3) Top = point.Y; else Bottom = point.Y;
            RefreshDrawing();
        }

        public override void Move(double deltaX, double deltaY)
        {
            Left += deltaX; Right += deltaX; Top += deltaY; Bottom += deltaY;
            // The rotation centre moves with the edges, so the object keeps turning around the
            // same point relative to itself.
            RotationCenter = new Point(RotationCenter.X + deltaX, RotationCenter.Y + deltaY);
            RefreshDrawing();
        }

        public override void Normalize()
        {
            if (Left > Right) { double t = Left; Left = Right; Right = t; }
            if (Top > Bottom) { double t = Top; Top = Bottom; Bottom = t; }
            RefreshDrawing();
        }

        protected override void Draw(DrawingContext drawingContext)
        {
            // The image is stretched to fill the bounds. Without an image nothing is drawn, but a
            // selected object still shows its frame.
            if (Image != null) drawingContext.DrawImage(Image, Bounds);
        }
    }

    /// <summary>Selection helpers of the canvas's objects.</summary>
    public static class HelperFunctions
    {
        public static void UnselectAll(DrawingCanvas drawingCanvas)
        {
            foreach (GraphicsBase g in drawingCanvas.GraphicsList)
                if (g.IsSelected) g.IsSelected = false;
        }
    }
}
