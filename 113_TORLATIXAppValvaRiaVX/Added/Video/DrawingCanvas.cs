/*
 * A WPF canvas that lays drawn objects over a photo and hands each left-button press, move and
 * release to the current tool. The tool then changes the objects in GraphicsList. Every change
 * that can be undone goes through AddCommandToHistory, which keeps a linear undo and redo list
 * around the m_NextUndo index. The objects are the canvas's own visual children, appended after
 * any ordinary child elements. ExportToImageFile is static and renders whatever element it is
 * given, which need not be the canvas.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using TORLATIX.App.ValvaRia.VX.LOGIC.PhotoEditor.Commands;
using TORLATIX.App.ValvaRia.VX.LOGIC.PhotoEditor.Graphics;
using TORLATIX.App.ValvaRia.VX.LOGIC.PhotoEditor.Tools;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.PhotoEditor
{
    /// <summary>
    /// The photo editor's drawing surface over a photo (PhotoAssistentControl): it holds the drawn objects, runs the
    /// chosen tool on the mouse (pointer: select and move; arrow and exclamation marks), keeps the undo history and
    /// exports the photo with its drawing to an image file.
    /// </summary>
    public class DrawingCanvas : Canvas
    {
        /// <summary>
        /// The arrow and the exclamation mark each get their own ToolMarkSymbol instance, so the
        /// two tools keep separate state. A ToolType missing from this table is turned into the
        /// pointer by the Tool setter.
        /// </summary>
        private readonly Dictionary<ToolType, Tool> m_Tools = new Dictionary<ToolType, Tool>
        {
            { ToolType.ToolPointer, new ToolPointer() },
            { ToolType.ToolPictureArrow, new ToolMarkSymbol() },
            { ToolType.ToolPictureExclamation, new ToolMarkSymbol() }
        };
        private readonly List<CommandBase> m_History = new List<CommandBase>();
        /// <summary>
        /// The index of the last command done, or -1 when nothing can be undone; entries after it
        /// are the ones Redo can replay.
        /// </summary>
        private int m_NextUndo = -1;
        private ToolType m_Tool = ToolType.ToolPointer;
        private double m_ActualScale = 1d;

        public DrawingCanvas()
        {
            // Passing the canvas makes every object added here one of its visual children, shown
            // through the VisualChildrenCount and GetVisualChild overrides below.
            GraphicsList = new VisualCollection(this);
            ClipToBounds = true;
            // A transparent background, unlike a null one, lets the canvas receive mouse clicks
            // over its empty areas.
            Background = Brushes.Transparent;
        }

        public VisualCollection GraphicsList { get; }
        public int Count => GraphicsList.Count;
        public GraphicsBase this[int index] => (GraphicsBase)GraphicsList[index];
        /// <summary>
        /// The selection is copied into a list, so callers can remove or change objects in
        /// GraphicsList while they loop over it.
        /// </summary>
        public IEnumerable<GraphicsBase> Selection => GraphicsList.Cast<GraphicsBase>().Where(g => g.IsSelected).ToList();

        public Color ObjectColor { get; set; } = Colors.Red;
        public string TextFontFamilyName { get; set; } = "Tahoma";
        public double TextFontSize { get; set; } = 12;
        public FontStyle TextFontStyle { get; set; } = FontStyles.Normal;
        public FontWeight TextFontWeight { get; set; } = FontWeights.Normal;
        public FontStretch TextFontStretch { get; set; } = FontStretches.Normal;

        /// <summary>The tool the mouse runs; a tool this editor does not have leaves the pointer.</summary>
        public ToolType Tool
        {
            get { return m_Tool; }
            set
            {
                m_Tool = m_Tools.ContainsKey(value) ? value : ToolType.ToolPointer;
                // The cursor comes from the tool that was actually chosen, so an unknown value
                // shows the pointer's arrow.
                m_Tools[m_Tool].SetCursor(this);
            }
        }

        /// <summary>The zoom of the photo and its drawing.</summary>
        public double ActualScale
        {
            get { return m_ActualScale; }
            set
            {
                m_ActualScale = value;
                // LayoutTransform scales the canvas for layout as well as drawing. The objects
                // still get the scale so they can redraw their selection frame one screen pixel
                // wide.
                LayoutTransform = new ScaleTransform(value, value);
                foreach (GraphicsBase g in GraphicsList) { g.ActualScale = value; g.RefreshDrawing(); }
            }
        }

        public void SetDefaultToolAndCursor()
        {
            // This writes the field directly, skipping the Tool setter's lookup, and sets the
            // arrow cursor itself.
            m_Tool = ToolType.ToolPointer;
            Cursor = Cursors.Arrow;
        }

        public void UnselectAll() => HelperFunctions.UnselectAll(this);

        public void Delete()
        {
            if (!Selection.Any()) return;
            // The command is made while the selected objects are still in GraphicsList; they are
            // removed only after that.
            CommandDelete command = new CommandDelete(this);
            foreach (GraphicsBase g in Selection) GraphicsList.Remove(g);
            AddCommandToHistory(command);
        }

        internal void AddCommandToHistory(CommandBase command)
        {
            // A new step drops any steps that were undone. For example, with three commands and
            // two undone, m_NextUndo is 0, so entries 1 and 2 are removed, the new command becomes
            // entry 1, and m_NextUndo is 1.
            m_History.RemoveRange(m_NextUndo + 1, m_History.Count - m_NextUndo - 1);
            m_History.Add(command);
            m_NextUndo = m_History.Count - 1;
        }

        public void Undo()
        {
            if (m_NextUndo < 0) return;
            // Undo runs the command at m_NextUndo and then moves the index back one, so the next
            // Undo takes the step before it.
            m_History[m_NextUndo--].Undo(this);
        }

        public void Redo()
        {
            if (m_NextUndo + 1 >= m_History.Count) return;
            // Redo moves the index forward first, then replays the command it lands on.
            m_History[++m_NextUndo].Redo(this);
        }

        /// <summary>Clips every object to the canvas.</summary>
        public void RefreshClip()
        {
            foreach (GraphicsBase g in GraphicsList)
                g.Clip = new RectangleGeometry(new Rect(0, 0, ActualWidth, ActualHeight));
        }

        /// <summary>
        /// This returns the raw mouse position on the canvas; nothing is snapped to a grid.
        /// </summary>
        public Point GetNearestGridPointPosition(MouseEventArgs e) => e.GetPosition(this);

        /// <summary>Places an image (a mark) with its top left corner at a point, as one undoable step.</summary>
        public void CreateImageFromFile(BitmapImage image, Point position)
        {
            HelperFunctions.UnselectAll(this);
            // The image keeps its pixel size with no rotation, and its rotation centre is its
            // middle. For example, a 32×48 image placed at (10,20) spans (10,20) to (42,68) and
            // turns around (26,44).
            GraphicsImageRectangle g = new GraphicsImageRectangle(position.X, position.Y, position.X + image.PixelWidth, position.Y + image.PixelHeight,
                m_ActualScale, image, 0, new Point(position.X + image.PixelWidth / 2d, position.Y + image.PixelHeight / 2d));
            g.Clip = new RectangleGeometry(new Rect(0, 0, ActualWidth, ActualHeight));
            GraphicsList.Add(g);
            AddCommandToHistory(new CommandAdd(g));
        }

        /// <summary>Renders an element (the photo with its drawing) into an image file; the extension picks the format.</summary>
        public static void ExportToImageFile(Uri path, FrameworkElement element)
        {
            // At 96 dpi one bitmap pixel equals one WPF unit. The Math.Max keeps both sides at
            // least 1, because RenderTargetBitmap does not accept a size of zero.
            RenderTargetBitmap bitmap = new RenderTargetBitmap(Math.Max(1, (int)element.ActualWidth), Math.Max(1, (int)element.ActualHeight), 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(element);
            string file = path.LocalPath;
            string ext = Path.GetExtension(file).ToLowerInvariant();
            // The extension is lower-cased, so ".PNG" also gives PNG. Any extension other than
            // .png or .bmp is written as JPEG.
            BitmapEncoder encoder = ext == ".png" ? new PngBitmapEncoder() : ext == ".bmp" ? (BitmapEncoder)new BmpBitmapEncoder() : new JpegBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            // File.Create replaces an existing file at the path.
            using (FileStream fs = File.Create(file)) encoder.Save(fs);
        }

        protected override int VisualChildrenCount => base.VisualChildrenCount + GraphicsList.Count;

        /// <summary>
        /// Ordinary child elements come first, then the drawn objects. For example, with 2 base
        /// children, index 3 maps to GraphicsList[1].
        /// </summary>
        protected override Visual GetVisualChild(int index)
            => index < base.VisualChildrenCount ? base.GetVisualChild(index) : GraphicsList[index - base.VisualChildrenCount];

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            m_Tools[m_Tool].OnMouseDown(this, e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            m_Tools[m_Tool].OnMouseMove(this, e);
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            m_Tools[m_Tool].OnMouseUp(this, e);
        }
    }
}

namespace TORLATIX.App.ValvaRia.VX.LOGIC.PhotoEditor.Tools
{
    /// <summary>What a tool of the photo editor does with the mouse on the canvas.</summary>
    internal abstract class Tool
    {
        public abstract void OnMouseDown(DrawingCanvas drawingCanvas, MouseButtonEventArgs e);
        public abstract void OnMouseMove(DrawingCanvas drawingCanvas, MouseEventArgs e);
        public abstract void OnMouseUp(DrawingCanvas drawingCanvas, MouseButtonEventArgs e);
        public abstract void SetCursor(DrawingCanvas drawingCanvas);
    }

    /// <summary>Selects the object under the mouse and moves it while the button is held, as one undoable step.</summary>
    internal class ToolPointer : Tool
    {
        private Point m_Last;
        private CommandChangeState m_Change;

        public override void OnMouseDown(DrawingCanvas drawingCanvas, MouseButtonEventArgs e)
        {
            Point p = e.GetPosition(drawingCanvas);
            GraphicsBase hit = null;
            // The search runs from the end of the list, which is drawn on top, and stops at the
            // first hit.
            for (int i = drawingCanvas.Count - 1; i >= 0 && hit == null; i--)
                if (drawingCanvas[i].Contains(p)) hit = drawingCanvas[i];
            // Every object is unselected even when nothing is hit, so a click on empty canvas
            // clears the selection.
            HelperFunctions.UnselectAll(drawingCanvas);
            if (hit == null) return;
            hit.IsSelected = true;
            m_Last = p;
            // The command is made before anything moves, so it holds the objects' state from
            // before the drag.
            m_Change = new CommandChangeState(drawingCanvas);
            // Capturing the mouse keeps the move and release events coming to the canvas even when
            // the pointer leaves it.
            drawingCanvas.CaptureMouse();
        }

        public override void OnMouseMove(DrawingCanvas drawingCanvas, MouseEventArgs e)
        {
            if (m_Change == null || e.LeftButton != MouseButtonState.Pressed) return;
            Point p = e.GetPosition(drawingCanvas);
            // Each move applies only the distance since the last event. For example, going from
            // (10,10) to (13,8) moves the selection by (3,-2).
            foreach (GraphicsBase g in drawingCanvas.Selection) g.Move(p.X - m_Last.X, p.Y - m_Last.Y);
            m_Last = p;
        }

        public override void OnMouseUp(DrawingCanvas drawingCanvas, MouseButtonEventArgs e)
        {
            if (m_Change == null) return;
            // The state after the drag is recorded here, and the whole drag becomes a single
            // undoable step.
            m_Change.NewState(drawingCanvas);
            drawingCanvas.AddCommandToHistory(m_Change);
            m_Change = null;
            drawingCanvas.ReleaseMouseCapture();
        }

        public override void SetCursor(DrawingCanvas drawingCanvas) => drawingCanvas.Cursor = Cursors.Arrow;
    }
}
