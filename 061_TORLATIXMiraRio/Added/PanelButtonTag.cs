// The tag every button of the OSD panel carries (ctlOSDPanel, frmAllPanelFunctions): the panel function and the
// panel value it runs or shows, and the free text it toggles. Written from its callers; no file holds it.
using System;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio
{
    internal class PanelButtonTag
    {
        public IntPanelFunctions funcID;
        public IntPanelFunctions valueID;
        public Guid guid;

        public PanelButtonTag(IntPanelFunctions funcID, IntPanelFunctions valueID) : this(funcID, valueID, Guid.Empty) { }

        public PanelButtonTag(IntPanelFunctions funcID, IntPanelFunctions valueID, Guid guid)
        {
            this.funcID = funcID;
            this.valueID = valueID;
            this.guid = guid;
        }
    }
}

namespace TORLATIX.MiraRio.DragAndDrop
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Lets the buttons of a panel page be dragged (ctlOSDPanel in edit mode): a press remembers where, a move with the
    /// drag button held past the system drag size starts a move of the control itself, which the pages and the trash
    /// take in their DragDrop handlers. A click after a drag is not passed on.
    /// </summary>
    public class ControlDragDropHelper
    {
        private Rectangle m_DragBox = Rectangle.Empty;
        private bool m_Dragged;

        public MouseButtons DragMouseButton { get; set; } = MouseButtons.Left;

        public void AssignControl(Control ctl, MouseEventHandler mouseDown, MouseEventHandler mouseUp,
                                  MouseEventHandler mouseMove, EventHandler click, EventHandler doubleClick)
        {
            if (mouseDown != null) ctl.MouseDown += mouseDown;
            if (mouseUp != null) ctl.MouseUp += mouseUp;
            if (mouseMove != null) ctl.MouseMove += mouseMove;
            if (click != null) ctl.Click += (s, e) => { if (!m_Dragged) click(s, e); m_Dragged = false; };
            if (doubleClick != null) ctl.DoubleClick += doubleClick;
        }

        public void MouseDown(object sender, MouseEventArgs e)
        {
            m_Dragged = false;
            if (e.Button != DragMouseButton) { m_DragBox = Rectangle.Empty; return; }
            Size s = SystemInformation.DragSize;
            m_DragBox = new Rectangle(new Point(e.X - s.Width / 2, e.Y - s.Height / 2), s);
        }

        public void MouseUp(object sender, MouseEventArgs e)
        {
            m_DragBox = Rectangle.Empty;
        }

        public void MouseMove(object sender, MouseEventArgs e)
        {
            Control ctl = sender as Control;
            if (ctl == null || m_DragBox == Rectangle.Empty || m_DragBox.Contains(e.X, e.Y)) return;
            m_DragBox = Rectangle.Empty;
            m_Dragged = true;
            ctl.DoDragDrop(ctl, DragDropEffects.Move);
        }
    }
}
