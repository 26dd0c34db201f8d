/*
 * Provides a Windows Forms control that delegates its drawing to a WCGraphicsScreen and maps mouse
 * positions to that screen's highlight regions. Mouse moves and drag-overs look up the region
 * under the pointer, pass it to overridable hooks and update a shared tooltip. Clicks and
 * mouse-downs invoke the region's own callbacks. The last pointer position is kept so that the
 * tooltip text is reset only when the pointer actually moves.
 */
using System;
using System.Drawing;
using TORLATIX.ValvaRia.GraphDrawing;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.PIPEGRAPH
{
    public class Graph2DControl : Control
    {

        private bool IsDisposed_Graph2DControl = false;
        /// <summary>
        /// The control disposes whatever screen is assigned here when the control itself is
        /// disposed.
        /// </summary>
        public WCGraphicsScreen WC_Graphics { get; set; }
        protected ToolTip toolTip;
        protected int prevMouseMoveX = -1;
        protected int prevMouseMoveY = -1;
        public Graph2DControl()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            toolTip = new ToolTip();
            // Registers the control with the tooltip using empty text, then hides the tooltip.
            toolTip.SetToolTip(this, "");
            toolTip.Hide(this);
        }
        protected override void Dispose(bool disposing)
        {
            
            // The flag makes a second Dispose call a no-op, so the screen and tooltip are released
            // only once.
            if (IsDisposed_Graph2DControl) return;
            IsDisposed_Graph2DControl = true;
            if (disposing)
            {
                if (WC_Graphics != null)
                    WC_Graphics.Dispose();
                toolTip.RemoveAll();
                toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            CheckHighLightRegion(e.X, e.Y, hl => HighLightRegion(hl));
            base.OnMouseMove(e);
        }
        protected override void OnDragOver(DragEventArgs dragevent)
        {
            // Drag event coordinates are in screen space, so they are converted to client space
            // before the region lookup.
            Point client = PointToClient(new Point(dragevent.X, dragevent.Y));
            CheckHighLightRegion(client.X, client.Y, hl => HighLightDropTargetRegion(hl));
            base.OnDragOver(dragevent);
        }

        /// <summary>
        /// Hook for subclasses, called on every mouse move over a region, even when the position
        /// has not changed.
        /// </summary>
        protected virtual void HighLightRegion(WCHighLightRegion hl)
        {
        }

        protected virtual void HighLightDropTargetRegion(WCHighLightRegion hl)
        {
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            CallHighLightAction(e, (hl, point) => { hl.OnClick?.Invoke(); });
            base.OnMouseClick(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            CallHighLightAction(e, (hl, point) => { hl.OnMouseDown?.Invoke(hl, point);
            });
            base.OnMouseDown(e);
        }
        protected void CheckHighLightRegion(int clientX, int clientY, Action<WCHighLightRegion> action)
        {
            if (WC_Graphics != null)
            {
                WCHighLightRegion hl = WC_Graphics.GetHighLightRegion(clientX, clientY);
                if (hl != null)
                {
                    action(hl);
                    // The hook above has already run; only the tooltip update is skipped when the
                    // pointer is at the same spot.
                    if (prevMouseMoveX == clientX && prevMouseMoveY == clientY)
                    {
                        return;
                    }
                    prevMouseMoveX = clientX;
                    prevMouseMoveY = clientY;
                    if (hl.Tooltip != null)
                    {
                        toolTip.Active = true;
                        toolTip.SetToolTip(this, hl.Tooltip);
                    }
                    else
                    {
                        toolTip.Active = false;
                    }
                }
                else
                {
                    // Leaving all regions turns the tooltip off; the last position is cleared.
                    toolTip.Active = false;
                    prevMouseMoveX = -1;
                    prevMouseMoveY = -1;
                }
            }
        }
        private void CallHighLightAction(MouseEventArgs e, Action<WCHighLightRegion, Point> action)
        {
            // Without a screen, clicks and mouse-downs do nothing here, but the base handlers
            // still run.
            if (WC_Graphics == null) return;
            WCHighLightRegion hl = WC_Graphics.GetHighLightRegion(e.X, e.Y);
            if (hl != null)
            {
                action(hl, new Point(e.X, e.Y));
            }
        }

    }
}
