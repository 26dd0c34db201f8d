// Stand-in for the interaction settings of ScottPlot 5.0's plot controls (ScottPlot.Control, which
// the served ScottPlot package no longer has): which mouse button pans, zooms or opens the menu,
// and the actions run for the context menu and for applying a dragged zoom rectangle.
using System;

namespace ScottPlot.Control
{
    public enum MouseButton { Unknown, Left, Middle, Right }

    public class InputBindings
    {
        public MouseButton DragPanButton { get; set; }
        public MouseButton DragZoomRectangleButton { get; set; }
        public MouseButton DragZoomButton { get; set; }
        public MouseButton ClickContextMenuButton { get; set; }

        /// <summary>Left-drag pans, middle-drag zooms to a rectangle, right-drag zooms, right-click opens the menu.</summary>
        public static InputBindings Standard() => new InputBindings
        {
            DragPanButton = MouseButton.Left,
            DragZoomRectangleButton = MouseButton.Middle,
            DragZoomButton = MouseButton.Right,
            ClickContextMenuButton = MouseButton.Right,
        };
    }

    public class PlotActions
    {
        public Action<IPlotControl, Pixel> ShowContextMenu { get; set; }
        public Action<IPlotControl> ZoomRectangleApply { get; set; }

        /// <summary>The control's menu opens at the pixel; a dragged rectangle becomes the axis limits.</summary>
        public static PlotActions Standard() => new PlotActions
        {
            ShowContextMenu = (control, pixel) => control.Menu?.ShowContextMenu(pixel),
            ZoomRectangleApply = control =>
            {
                if (control is WinForms.FormsPlot formsPlot && formsPlot.Interaction.ZoomRectangle is CoordinateRect rect)
                {
                    control.Plot.Axes.SetLimits(rect);
                }
            },
        };
    }

    /// <summary>The bindings and actions a plot control follows, and the zoom rectangle being dragged.</summary>
    public class Interaction
    {
        public IPlotControl Control { get; }
        public InputBindings Inputs { get; set; } = InputBindings.Standard();
        public PlotActions Actions { get; set; } = PlotActions.Standard();
        public CoordinateRect? ZoomRectangle { get; set; }

        public Interaction(IPlotControl control)
        {
            Control = control;
        }
    }
}
