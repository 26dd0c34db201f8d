/*
 * Base for every drawable shape in the canvas: a WPF visual that keeps its geometry unrotated and
 * applies RotationAngle around RotationCenter only when it is drawn and hit-tested. Subclasses
 * supply the geometry through the abstract Do* methods. The public wrappers (Move, MoveHandleTo,
 * Rotate, Scale) first convert between the rotated screen frame and the unrotated local frame.
 * After a shape changes they realign the rotation center with its selection box, then redraw.
 * Every property setter calls RefreshDrawing, which re-renders the visual at once. Handles are
 * numbered 1..HandleCount, with the rotate handle at HandleCount + 1.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using ValvaRia.Draw.Core.FillStyles;
using ValvaRia.Draw.Extensions;

namespace ValvaRia.Draw.Core.Graphics
{
  public abstract class GraphicsBase : DrawingVisual
  {
    #region Fields

    /// <summary>
    /// Angle step in degrees used when rotation is snapped (preserveAspectRatio), so a full turn
    /// has 24 snap positions.
    /// </summary>
    private const double ROTATE_STEP_SIZE = 15;
    # endregion

    #region Properties
    /// <summary>
    /// In degrees, applied with a RotateTransform around RotationCenter; subclass geometry never
    /// includes this rotation.
    /// </summary>
    public double RotationAngle { get; private set; }
    /// <summary>
    /// A point in canvas coordinates; (0,0) is read as "not set yet" by
    /// EnsureRotationCenterInitiallySet, and the default constructors of subclasses pass new
    /// Point().
    /// </summary>
    public Point RotationCenter { get; private set; }
    #endregion

    private static readonly Cursor m_cursorRotate;
    private static readonly System.Windows.Media.Imaging.BitmapImage m_imageRotate;
    /// <summary>
    /// Loads the rotate cursor and rotate-handle image once; every shape shares these instances.
    /// </summary>
    static GraphicsBase()
    {
      m_cursorRotate = new Cursor(new MemoryStream(Properties.Resources.CursorRotate));
      m_imageRotate = new System.Windows.Media.Imaging.BitmapImage(Images.Rotate);
    }

    protected GraphicsBase(double rotationAngle, Point rotationCenter)
    {
      // The hash code only seeds the id; restoring from a serialized object overwrites it through
      // the Id setter.
      m_objectId = GetHashCode();
      RotationAngle = rotationAngle;
      RotationCenter = rotationCenter;
    }

    /// <summary>
    /// Backing fields for the properties below; subclass constructors assign them directly, so no
    /// RefreshDrawing runs before the geometry exists.
    /// </summary>
    protected double m_graphicsLineWidth;
    protected DashStyle m_graphicsLineStyle;
    protected Color m_graphicsObjectColor;
    protected ArrowStyles m_graphicsDirectionArrowStyle;
    protected ArrowStyles m_graphicsStartArrowStyle;
    protected ArrowStyles m_graphicsEndArrowStyle;
    protected Color m_graphicsStartArrowColor;
    protected Color m_graphicsEndArrowColor;
    protected double m_graphicsStartArrowLength;
    protected double m_graphicsEndArrowLength;
    protected double m_graphicsStartArrowWidth;
    protected double m_graphicsEndArrowWidth;
    /// <summary>
    /// Canvas zoom factor; line width and handle size are divided by it so they keep a steady
    /// on-screen size.
    /// </summary>
    protected double m_graphicsActualScale;

    protected bool m_selected;
    private int m_objectId;

    /// <summary>
    /// Minimum thickness of the band that counts as a hit on a line, so thin lines stay clickable.
    /// </summary>
    protected const double HIT_TEST_WIDTH = 8d;
    protected const double HANDLE_SIZE = 12.0;
    private static readonly SolidColorBrush HandleBrushSelectionRectangle = new SolidColorBrush(Colors.Gray);
    /// <summary>
    /// These three brushes are layered by DrawTrackerRectangle into nested squares.
    /// </summary>
    private static readonly SolidColorBrush HandleBrush1 = new
     SolidColorBrush(Color.FromArgb(255, 0x00, 0x00, 0x00));
    private static readonly SolidColorBrush HandleBrush2 = new
     SolidColorBrush(Color.FromArgb(255, 0xFF, 0xFF, 0xFF));
    private static readonly SolidColorBrush HandleBrush3 = new
    SolidColorBrush(Color.FromArgb(255, 0x00, 0x00, 0xFF));

    #region Properties
    /// <summary>
    /// Number of resize handles; the rotate handle is not counted and takes the number HandleCount
    /// + 1.
    /// </summary>
    public abstract int HandleCount { get; }

    public bool IsSelected
    {
      get { return m_selected; }
      // Redrawing here makes the tracker appear or vanish as soon as selection changes.
      set { m_selected = value; RefreshDrawing(); }
    }

    public virtual double LineWidth
    {
      get { return m_graphicsLineWidth; }
      // Like every style setter below, this re-renders right away, so setting several properties
      // in a row renders once per property.
      set { m_graphicsLineWidth = value; RefreshDrawing();}
    }

    public virtual DashStyle LineStyle
    {
      get { return m_graphicsLineStyle; }
      set { m_graphicsLineStyle = value; RefreshDrawing();}
    }

    public virtual Color ObjectColor
    {
      get { return m_graphicsObjectColor; }
      set { m_graphicsObjectColor = value; RefreshDrawing();}
    }

    public double ActualScale
    {
      get { return m_graphicsActualScale; }
      set { m_graphicsActualScale = value; RefreshDrawing();}
    }

    protected Color m_fillColor;
    protected PropertiesFillBrush m_propertiesFillBrush;
    protected Brush m_fillBrush;
    protected double ActualLineWidth
    {
      // Width in local units that shows as LineWidth on screen: width 3 at scale 1.5 gives 2; a
      // scale of 0 or below leaves the width unscaled.
      get { return m_graphicsActualScale > 0 ? m_graphicsLineWidth / m_graphicsActualScale : m_graphicsLineWidth; }
    }

    protected double LineHitTestWidth
    {
      get
      {
        // With the default 8, a 2-wide line is hit within a band of 8, while a 20-wide line uses
        // its own width.
        return Math.Max(HIT_TEST_WIDTH, ActualLineWidth);
      }
    }

    public virtual PropertiesFillBrush PropertiesFillStyle
    {
      get { return m_propertiesFillBrush; }
      set { m_propertiesFillBrush = value; RefreshDrawing();}
    }

    public virtual Color FillColor
    {
      get { return m_fillColor; }
      set { m_fillColor = value; RefreshDrawing();}
    }

    public virtual ArrowStyles DirectionArrowStyle
    {
      get { return m_graphicsDirectionArrowStyle; }
      set { m_graphicsDirectionArrowStyle = value; RefreshDrawing();}
    }

    public virtual ArrowStyles StartArrowStyle
    {
      get { return m_graphicsStartArrowStyle; }
      set { m_graphicsStartArrowStyle = value; RefreshDrawing();}
    }

    public virtual ArrowStyles EndArrowStyle
    {
      get { return m_graphicsEndArrowStyle; }
      set { m_graphicsEndArrowStyle = value; RefreshDrawing();}
    }

    public virtual Color StartArrowColor
    {
      get { return m_graphicsStartArrowColor; }
      set { m_graphicsStartArrowColor = value; RefreshDrawing();}
    }

    public virtual Color EndArrowColor
    {
      get { return m_graphicsEndArrowColor; }
      set { m_graphicsEndArrowColor = value; RefreshDrawing();}
    }

    public virtual double StartArrowLength
    {
      get { return m_graphicsStartArrowLength; }
      set { m_graphicsStartArrowLength = value; RefreshDrawing();}
    }

    public virtual double EndArrowLength
    {
      get { return m_graphicsEndArrowLength; }
      set { m_graphicsEndArrowLength = value; RefreshDrawing();}
    }

    public virtual double StartArrowWidth
    {
      get { return m_graphicsStartArrowWidth; }
      set { m_graphicsStartArrowWidth = value; RefreshDrawing();}
    }

    public virtual double EndArrowWidth
    {
      get { return m_graphicsEndArrowWidth; }
      set { m_graphicsEndArrowWidth = value; RefreshDrawing();}
    }

    public int Id
    {
      get { return m_objectId; }
      // Setting the id does not redraw; it only affects identity and serialization.
      set { m_objectId = value; }
    }
    #endregion

    #region Methods
    public abstract bool Contains(Point point);
    public abstract PropertiesGraphicsBase CreateSerializedObject();
    public Point GetHandle(int handleNumber)
    {
      // Returns the handle in screen coordinates by rotating the local handle with the current
      // angle and center.
      return DoGetHandle(handleNumber).Rotate(RotationAngle, RotationCenter);
    }

    /// <summary>
    /// Handle position in the unrotated local frame; also used to build the hit and drawing
    /// rectangles.
    /// </summary>
    protected abstract Point DoGetHandle(int handleNumber);
    public abstract bool IntersectsWith(Rect rectangle);
    protected abstract void DoMove(double deltaX, double deltaY);
    public abstract Rect GetSelectionRectangle();

    /// <summary>
    /// Makes test for mouse position , if whole graphics base is under mouse or some of handles
    /// </summary>
    /// <param name="point">Mouse position</param>
    /// <returns>-1 if nothing under mouse, 0 if whole object and 1 .. handlecount for under mouse handle</returns>
    public int MakeHitTest(Point point)
    {
      // Handle rectangles and Contains work in the unrotated frame, so the mouse point is rotated
      // back first.
      point = point.Rotate(-1.0 * RotationAngle, RotationCenter);

      // Handles are only hit while selected; the rotate handle is tested first, so it wins where
      // it overlaps a resize handle.
      if (IsSelected)
      {
        if (GetRotateHandleRectangle().Contains(point))
          return RotateHandleNumber;

        for (int i = 1; i <= HandleCount; i++)
          if (GetHandleRectangle(i).Contains(point))
            return i;
      }

      if (Contains(point))
        return 0;

      return -1;
    }

    /// <summary>
    /// Shifts the shape and its rotation center by the same delta, so the angle and pivot stay
    /// fixed relative to the shape.
    /// </summary>
    public void Move(double deltaX, double deltaY)
    {
      // The center is derived from the selection box before the move; deriving it afterwards and
      // then adding the delta would offset it twice.
      EnsureRotationCenterInitiallySet();

      DoMove(deltaX, deltaY);

      RotationCenter += new Vector(deltaX, deltaY);

      RefreshDrawing();
    }
    /// <summary>
    /// Dragging the rotate handle changes only the angle; any other handle resizes the shape in its
    /// local frame and then realigns the center.
    /// </summary>
    public void MoveHandleTo(Point point, int handleNumber, bool preserveAspectRatio)
    {
      EnsureRotationCenterInitiallySet();

      if (handleNumber == RotateHandleNumber)
      {
        SetRotationAngle(point, preserveAspectRatio);
      }
      else
      {
        // The dragged point is rotated back so the subclass can move its handle without knowing
        // about rotation.
        Point left = point.Rotate(-1.0 * RotationAngle, RotationCenter);
        DoMoveHandleTo(left, handleNumber, preserveAspectRatio);

        // Resizing moves the box center away from the pivot; without realigning it, later
        // rotations would swing the shape around a stale point.
        NormalizeRotationCenter();
      }
      RefreshDrawing();
    }

    private void EnsureRotationCenterInitiallySet()
    {
      // A center at exactly (0,0) is treated as unset and replaced with the middle of the
      // selection box.
      if (RotationCenter.X == 0 && RotationCenter.Y == 0)
      {
        var sr = GetSelectionRectangle();
        RotationCenter = GetRotationCenter(sr.TopLeft, sr.BottomRight);
      }
    }

    /// <summary>
    /// Moves the pivot to the middle of the current box while keeping the shape where it appears on
    /// screen. The box corners are rotated with the old pivot, and their midpoint is the new pivot.
    /// The top-left is then rotated back around the new pivot, and the shape is shifted by the
    /// difference. Drawing with the new pivot then lands the shape on the same screen pixels.
    /// </summary>
    private void NormalizeRotationCenter()
    {
      var selRect = GetSelectionRectangle();

      var topLeft = selRect.TopLeft;
      var bottomRight = selRect.BottomRight;

      Point rTopLeft = topLeft.Rotate(RotationAngle, RotationCenter);
      Point rBottomRight = bottomRight.Rotate(RotationAngle, RotationCenter);

      var newRotationCenter = GetRotationCenter(rTopLeft, rBottomRight);

      // Offset needed so that the unrotated top-left, rotated by the angle around the new center,
      // matches the corner already on screen.
      Vector vec = rTopLeft.Rotate(-1.0 * RotationAngle, newRotationCenter) - topLeft;

      DoMove(vec.X, vec.Y);

      RotationCenter = newRotationCenter;
    }

    private void SetRotationAngle(Point point, bool preserveAspectRatio)
    {
      // The angle is measured from straight up through the pivot to the mouse, so dragging the
      // handle above the shape gives 0.
      double angle = CalculateAngle(point, RotationCenter);

      if (preserveAspectRatio)
        angle = (int)Math.Ceiling(angle / (ROTATE_STEP_SIZE / 2)) / 2 * ROTATE_STEP_SIZE;

      RotationAngle = angle;
    }

    /// <summary>
    /// Returns the signed angle in degrees from the upward unit vector (0, -1) to the direction
    /// from the center to the point.
    /// </summary>
    private double CalculateAngle(Point point, Point rotationCenter)
    {
      Vector v11 = point - rotationCenter;
      Vector v12 = new Vector(0, -1);

      v11.Normalize();
      v12.Normalize();

      return Vector.AngleBetween(v12, v11);
    }

    /// <summary>
    /// Midpoint of two corners, used as the pivot.
    /// </summary>
    private Point GetRotationCenter(Point topLeft, Point bottomRight)
    {
      return new Point((topLeft.X + bottomRight.X) / 2, (topLeft.Y + bottomRight.Y) / 2);
    }

    public Cursor GetHandleCursor(int handleNumber)
    {
      // The rotate handle has one shared cursor; resize handles get a subclass cursor that can
      // depend on the angle.
      if (handleNumber == RotateHandleNumber)
        return m_cursorRotate;

      return DoGetHandleCursor(handleNumber, RotationAngle);
    }

    protected abstract void DoMoveHandleTo(Point point, int handleNumber, bool preserveAspectRatio);
    protected abstract Cursor DoGetHandleCursor(int handleNumber, double rotationAngle);
    /// <summary>
    /// Hook for subclasses; the base does nothing.
    /// </summary>
    public virtual void Normalize()
    {
    }

    public void Draw(DrawingContext drawingContext)
    {
      if (drawingContext == null)
        throw new ArgumentNullException("drawingContext");

      // Push and Pop are guarded by the same test, so the context stack stays balanced; an angle
      // of 0 skips the transform.
      if (RotationAngle != 0.0)
        drawingContext.PushTransform(new RotateTransform(RotationAngle, RotationCenter.X, RotationCenter.Y));

      DoDraw(drawingContext);

      if (RotationAngle != 0.0)
        drawingContext.Pop();

    }

    /// <summary>
    /// Subclasses draw their geometry and call this base or DrawTracker; the tracker is drawn in
    /// the same rotated frame as the shape.
    /// </summary>
    protected virtual void DoDraw(DrawingContext drawingContext)
    {
      if (IsSelected)
        DrawTracker(drawingContext);
    }

    /// <summary>
    /// Draws, in the local frame, the dashed selection box, the rotate image and each resize
    /// handle, in that order, so later items cover earlier ones.
    /// </summary>
    public void DrawTracker(DrawingContext drawingContext)
    {
      DrawSelectionRectangle(drawingContext, GetSelectionRectangle());
      DrawRotateTrackerShape(drawingContext, GetRotateHandleRectangle());

      for (int i = 1; i <= HandleCount; i++)
      {
        DrawTrackerRectangle(drawingContext, GetHandleRectangle(i));
      }
    }

    private void DrawRotateTrackerShape(DrawingContext drawingContext, Rect rectangle)
    {
      drawingContext.DrawImage(m_imageRotate, rectangle);
    }

    private void DrawSelectionRectangle(DrawingContext drawingContext, Rect rectangle)
    {
      Pen pen = new Pen(HandleBrushSelectionRectangle, 1) { DashStyle = DashStyles.Dash };
      drawingContext.DrawRectangle(null, pen, rectangle);
    }

    /// <summary>
    /// Calls to this method are removed from builds without the DEBUG symbol.
    /// </summary>
    [Conditional("DEBUG")]
    public virtual void Dump()
    {
      Trace.WriteLine(GetType().Name);
      Trace.WriteLine("ID = " + m_objectId.ToString(CultureInfo.InvariantCulture) +
                      "   Selected = " + m_selected.ToString(CultureInfo.InvariantCulture));
      Trace.WriteLine("objectColor = " + ColorToDisplay(m_graphicsObjectColor) +
                      "  lineWidth = " + DoubleForDisplay(m_graphicsLineWidth));
    }

    /// <summary>
    /// Draws three nested squares: the full handle, a square inset by 1/8 on each side and one
    /// inset by 1/4. For a 12-wide handle that is 12, then 9 at offset 1.5, then 6 at offset 3.
    /// </summary>
    private static void DrawTrackerRectangle(DrawingContext drawingContext, Rect rectangle)
    {
      drawingContext.DrawRectangle(HandleBrush1, null, rectangle);
      drawingContext.DrawRectangle(HandleBrush2, null,
          new Rect(
              rectangle.Left + rectangle.Width / 8,
              rectangle.Top + rectangle.Height / 8,
              rectangle.Width * 6 / 8,
              rectangle.Height * 6 / 8));
      drawingContext.DrawRectangle(HandleBrush3, null,
          new Rect(
              rectangle.Left + rectangle.Width / 4,
              rectangle.Top + rectangle.Height / 4,
              rectangle.Width / 2,
              rectangle.Height / 2));
    }

    /// <summary>
    /// Invalidates graphics for re-rendering
    /// </summary>
    public void RefreshDrawing()
    {
      // RenderOpen replaces the visual's previous content, so the shape is drawn again from
      // scratch.
      DrawingContext dc = RenderOpen();
      Draw(dc);
      dc.Close();
    }

    private int RotateHandleNumber
    {
      // Numbered just past the last resize handle, so the hit test's -1, 0 and 1..HandleCount
      // values stay free.
      get { return HandleCount + 1; }
    }

    private Rect GetRotateHandleRectangle()
    {
      Rect r = GetSelectionRectangle();
      // The rotate handle sits 36 units above the middle of the top edge of the selection box.
      Point top = new Point((r.Left + r.Right) / 2, r.Top - 36);


      // Handles keep the same on-screen size under zoom, but grow to cover thick lines: at scale 2
      // with line width 4, max(6, 2.2) gives 6.
      double width = Math.Max(HANDLE_SIZE / m_graphicsActualScale, ActualLineWidth * 1.1);

      return new Rect(top.X - width / 2, top.Y - width / 2, width, width);
    }

    private Rect GetHandleRectangle(int handleNumber)
    {
      Point point = DoGetHandle(handleNumber);

      double width = Math.Max(HANDLE_SIZE / m_graphicsActualScale, ActualLineWidth * 1.1);

      return new Rect(point.X - width / 2, point.Y - width / 2, width, width);
    }

    public bool IsRotateHandle(int handleNumber)
    {
      return handleNumber == RotateHandleNumber;
    }

    private static string DoubleForDisplay(double value)
    {
      return ((float)value).ToString("f2", CultureInfo.InvariantCulture);
    }

    private static string ColorToDisplay(Color value)
    {
      return "R:" + value.R.ToString(CultureInfo.InvariantCulture) +
             " G:" + value.G.ToString(CultureInfo.InvariantCulture) +
             " B:" + value.B.ToString(CultureInfo.InvariantCulture);
    }
    #endregion

    /// <summary>
    /// Rotates the whole shape by rotateBy around an outside point. The box corners are taken to
    /// screen coordinates, rotated, and then a new center and angle are derived from them. Finally
    /// the local geometry is shifted so that the new center and angle reproduce the result.
    /// </summary>
    public void Rotate(double rotateBy, Point rotateAt)
    {
      if (rotateBy == 0)
        return;

      var selRect = GetSelectionRectangle();

      var topLeft = selRect.TopLeft;
      var topRight = selRect.TopRight;
      var bottomRight = selRect.BottomRight;

      // Corners in screen coordinates under the current angle and center.
      Point rTopLeft = topLeft.Rotate(RotationAngle, RotationCenter);
      Point rTopRight = topRight.Rotate(RotationAngle, RotationCenter);
      Point rBottomRight = bottomRight.Rotate(RotationAngle, RotationCenter);

      rTopLeft = rTopLeft.Rotate(rotateBy, rotateAt);
      rTopRight = rTopRight.Rotate(rotateBy, rotateAt);
      rBottomRight = rBottomRight.Rotate(rotateBy, rotateAt);

      // The new center is the midpoint of the moved diagonal, and the angle is read from the
      // direction toward the middle of the moved top edge.
      var newRotationCenter = GetRotationCenter(rTopLeft, rBottomRight);
      var center = new Point((rTopLeft.X + rTopRight.X) / 2, (rTopLeft.Y + rTopRight.Y) / 2);

      // When the top-edge middle equals the center, the box has no height and gives no direction,
      // so the step angle is added to the current angle.
      double newAngle = newRotationCenter.Equals(center) ? RotationAngle + rotateBy : CalculateAngle(center, newRotationCenter);

      // Same realignment as NormalizeRotationCenter, but with the new angle, so the local geometry
      // matches the rotated screen corners.
      Vector vec = rTopLeft.Rotate(-1.0 * newAngle, newRotationCenter) - topLeft;

      DoMove(vec.X, vec.Y);

      RotationCenter = newRotationCenter;
      RotationAngle = newAngle;

      RefreshDrawing();
    }

    /// <summary>
    /// After the subclass resizes its geometry, the pivot is moved back to the middle of the new
    /// box without moving the shape on screen.
    /// </summary>
    public void Scale(double scaleX, double scaleY)
    {
      DoScale(scaleX, scaleY);

      NormalizeRotationCenter();

      RefreshDrawing();
    }

    protected abstract void DoScale(double scaleX, double scaleY);

  }
}
