// Stand-in for ScottPlot.WinForms' plot control and its menu (the package is not served here): the
// plot itself is the served ScottPlot package's Plot, rendered to an image on each paint; the mouse
// pans, zooms and opens the menu as the control's Interaction says; the menu saves or copies the
// rendered image.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ScottPlot.Control;
using ScottPlot.Interactivity;
using SkiaSharp;

namespace ScottPlot.WinForms
{
    public class FormsPlot : UserControl, IPlotControl
    {
        private Pixel? dragStart;
        private Control.MouseButton dragButton;

        public FormsPlot()
        {
            Plot = new Plot();
            Multiplot = new Multiplot(Plot);
            Interaction = new Interaction(this);
            Menu = new FormsPlotMenu(this);
            UserInputProcessor = new UserInputProcessor(this);
            DoubleBuffered = true;
        }

        public Plot Plot { get; private set; }
        public IMultiplot Multiplot { get; set; }
        public Interaction Interaction { get; set; }
        public UserInputProcessor UserInputProcessor { get; }
        public IPlotMenu Menu { get; set; }
        public GRContext GRContext => null;
        public float DisplayScale { get; set; } = 1;

        /// <summary>
        /// Returns whatever DisplayScale was set to (1 unless changed) without measuring the
        /// screen, unlike ScottPlot, which derives the scale from the display's DPI.
        /// </summary>
        public float DetectDisplayScale() => DisplayScale;

        public void Reset() => Reset(new Plot());

        public void Reset(Plot plot)
        {
            Plot = plot;
            Multiplot = new Multiplot(plot);
            Refresh();
        }

        public void SetCursor(ScottPlot.Cursor cursor) =>
            Cursor = cursor == ScottPlot.Cursor.Hand ? Cursors.Hand : Cursors.Default;

        public void ShowContextMenu(Pixel position) => Interaction.Actions.ShowContextMenu?.Invoke(this, position);

        /// <summary>The plot rendered at the control's size, as a bitmap.</summary>
        internal Bitmap Render() => Plot.GetImage(Math.Max(1, Width), Math.Max(1, Height)).GetBitmap();

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var bitmap = Render())
            {
                e.Graphics.DrawImage(bitmap, 0, 0);
            }
        }

        private static Control.MouseButton ButtonOf(MouseButtons button) =>
            button == MouseButtons.Left ? Control.MouseButton.Left
            : button == MouseButtons.Middle ? Control.MouseButton.Middle
            : button == MouseButtons.Right ? Control.MouseButton.Right
            : Control.MouseButton.Unknown;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            dragStart = new Pixel(e.X, e.Y);
            dragButton = ButtonOf(e.Button);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragStart is Pixel start && dragButton != Control.MouseButton.Unknown)
            {
                var here = new Pixel(e.X, e.Y);
                if (dragButton == Interaction.Inputs.DragPanButton)
                {
                    var from = Plot.GetCoordinates(start);
                    var to = Plot.GetCoordinates(here);
                    Plot.Axes.SetLimits(Plot.Axes.Bottom.Min - (to.X - from.X), Plot.Axes.Bottom.Max - (to.X - from.X),
                        Plot.Axes.Left.Min - (to.Y - from.Y), Plot.Axes.Left.Max - (to.Y - from.Y));
                    dragStart = here;
                    Refresh();
                }
                else if (dragButton == Interaction.Inputs.DragZoomRectangleButton)
                {
                    var a = Plot.GetCoordinates(start);
                    var b = Plot.GetCoordinates(here);
                    Interaction.ZoomRectangle = new CoordinateRect(Math.Min(a.X, b.X), Math.Max(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.Y, b.Y));
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            var button = ButtonOf(e.Button);
            var here = new Pixel(e.X, e.Y);
            bool moved = dragStart is Pixel start && (Math.Abs(start.X - here.X) > 3 || Math.Abs(start.Y - here.Y) > 3);
            if (button == Interaction.Inputs.DragZoomRectangleButton && Interaction.ZoomRectangle != null && moved)
            {
                Interaction.Actions.ZoomRectangleApply?.Invoke(this);
                Refresh();
            }
            else if (button == Interaction.Inputs.ClickContextMenuButton && !moved)
            {
                ShowContextMenu(here);
            }
            Interaction.ZoomRectangle = null;
            dragStart = null;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            double factor = e.Delta > 0 ? 0.85 : 1 / 0.85;
            var center = Plot.GetCoordinates(new Pixel(e.X, e.Y));
            Plot.Axes.SetLimits(
                center.X - (center.X - Plot.Axes.Bottom.Min) * factor, center.X + (Plot.Axes.Bottom.Max - center.X) * factor,
                center.Y - (center.Y - Plot.Axes.Left.Min) * factor, center.Y + (Plot.Axes.Left.Max - center.Y) * factor);
            Refresh();
        }
    }

    /// <summary>The plot control's context menu: its items, saving and copying the rendered image.</summary>
    public class FormsPlotMenu : IPlotMenu
    {
        private readonly FormsPlot plotControl;

        public FormsPlotMenu(FormsPlot plotControl)
        {
            this.plotControl = plotControl;
            Reset();
        }

        public List<ContextMenuItem> ContextMenuItems { get; } = new List<ContextMenuItem>();

        public void Reset()
        {
            // The stub's menu holds only these two items, unlike ScottPlot's standard menu, which
            // also offers autoscaling and opening the plot in a new window.
            Clear();
            Add("Save Image", plot => OpenSaveImageDialog(plotControl));
            Add("Copy to Clipboard", plot => CopyImageToClipboard(plotControl));
        }

        public void Clear() => ContextMenuItems.Clear();

        public void Add(string label, Action<Plot> action) => ContextMenuItems.Add(new ContextMenuItem { Label = label, OnInvoke = action });

        public void AddSeparator() => ContextMenuItems.Add(new ContextMenuItem { IsSeparator = true });

        public void ShowContextMenu(Pixel pixel)
        {
            var menu = new ContextMenuStrip();
            foreach (var item in ContextMenuItems)
            {
                if (item.IsSeparator)
                {
                    menu.Items.Add(new ToolStripSeparator());
                    continue;
                }
                var action = item.OnInvoke;
                menu.Items.Add(item.Label, null, (s, e) => action?.Invoke(plotControl.Plot));
            }
            menu.Show(plotControl, new System.Drawing.Point((int)pixel.X, (int)pixel.Y));
        }

        public void OpenSaveImageDialog(IPlotControl control)
        {
            // Saving offers only PNG here, unlike ScottPlot's save dialog, which also lists other
            // image formats in its filter.
            using (var dialog = new SaveFileDialog { Filter = "PNG Files (*.png)|*.png", FileName = "Plot.png" })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    using (var bitmap = ((FormsPlot)control).Render())
                    {
                        bitmap.Save(dialog.FileName, System.Drawing.Imaging.ImageFormat.Png);
                    }
                }
            }
        }

        public void CopyImageToClipboard(IPlotControl control)
        {
            using (var bitmap = ((FormsPlot)control).Render())
            {
                Clipboard.SetImage(bitmap);
            }
        }
    }

    public static class ImageExtensions
    {
        /// <summary>The image as a bitmap (made from its PNG bytes).</summary>
        public static Bitmap GetBitmap(this ScottPlot.Image image)
        {
            byte[] png = image.GetImageBytes(ImageFormat.Png);
            using (var stream = new MemoryStream(png))
            using (var bitmap = System.Drawing.Image.FromStream(stream))
            {
                return new Bitmap(bitmap);
            }
        }
    }
}
