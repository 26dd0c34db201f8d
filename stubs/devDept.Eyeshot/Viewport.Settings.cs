// Stand-in for the display settings of Eyeshot's viewport (devDept.Eyeshot; the renderer is not
// rebuilt): the toolbar and its buttons, the grid, origin symbol, view cube, coordinate icon,
// mouse settings, display modes and the object manipulator keep the values the designer and the
// code hand them; toolbar buttons raise Click, the manipulator raises MouseDrag when moved.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using devDept.Geometry;

namespace devDept.Eyeshot
{
    public enum edgeColorMethodType { SingleColor, EntityColor }
    public enum silhouettesDrawingType { None, LastFrame, Always }
    public enum originSymbolStyleType { Ball, CoordinateSystem }
    public enum mouseButtonsZPR { None, Left, Middle, Right }
    public enum modifierKeys { None, Shift, Ctrl, Alt }
    public enum rotationType { Turntable, Trackball }
    public enum rotationCenterType { ViewportCenter, CursorLocation, Point }
    public enum zoomStyleType { AtCursorLocation, ViewportCenter }
    public enum viewType { Top, Bottom, Front, Rear, Left, Right, Isometric, Dimetric, Trimetric, Other }
    public enum coordinateSystemPositionType { TopLeft, TopRight, BottomLeft, BottomRight }
    public enum regenType { None, RegenOnly, CompileOnly, RegenAndCompile }

    /// <summary>Settings kept as given: the designer's values, read by nothing here.</summary>
    public abstract class KeptSettings
    {
        /// <summary>
        /// The values are only stored, unlike Eyeshot, where these settings change how the viewport
        /// draws and answers the mouse.
        /// </summary>
        protected KeptSettings(object[] values)
        {
            Values = values;
        }

        public object[] Values { get; }
    }

    public class DisplayModeSettingsRendered : KeptSettings
    {
        public DisplayModeSettingsRendered(params object[] values) : base(values) { }
    }

    public class OriginSymbol : KeptSettings
    {
        public OriginSymbol(params object[] values) : base(values) { }
        public Font LabelFont { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class MouseButton : KeptSettings
    {
        public MouseButton(params object[] values) : base(values) { }
    }

    public class RotateSettings : KeptSettings
    {
        public RotateSettings(params object[] values) : base(values) { }
    }

    public class ZoomSettings : KeptSettings
    {
        public ZoomSettings(params object[] values) : base(values) { }
    }

    public class PanSettings : KeptSettings
    {
        public PanSettings(params object[] values) : base(values) { }
    }

    public class NavigationSettings : KeptSettings
    {
        public NavigationSettings(params object[] values) : base(values) { }
    }

    public class CoordinateSystemIcon : KeptSettings
    {
        public CoordinateSystemIcon(params object[] values) : base(values) { }
        public Font LabelFont { get; set; }
    }

    public class Legend
    {
    }

    /// <summary>A toolbar of a viewport: its buttons, in order.</summary>
    public class ToolBar
    {
        public enum positionType { HorizontalTopLeft, HorizontalTopCenter, HorizontalTopRight, VerticalTopLeft, VerticalTopRight }

        public ToolBar(positionType position, bool visible, ToolBarButton[] buttons)
        {
            Position = position;
            Visible = visible;
            Buttons = new ToolBarButtonList(this);
            Buttons.AddRange(buttons);
        }

        public positionType Position { get; set; }
        public bool Visible { get; set; }
        public ToolBarButtonList Buttons { get; set; }
    }

    public class ToolBarButtonList : List<ToolBarButton>
    {
        public ToolBarButtonList(ToolBar owner)
        {
            Owner = owner;
        }

        public ToolBar Owner { get; }
    }

    /// <summary>A button of a viewport toolbar; PerformClick raises Click.</summary>
    public class ToolBarButton
    {
        public enum styleType { PushButton, ToggleButton, Separator }

        public ToolBarButton(Image image, string name, string toolTipText, styleType style, bool visible)
        {
            Image = image;
            Name = name;
            ToolTipText = toolTipText;
            Style = style;
            Visible = visible;
        }

        public Image Image { get; set; }
        public string Name { get; set; }
        public string ToolTipText { get; set; }
        public styleType Style { get; set; }
        public bool Visible { get; set; }
        public bool Pushed { get; set; }
        public bool Enabled { get; set; } = true;

        public event EventHandler Click;

        /// <summary>
        /// This only raises Click, unlike Eyeshot, where the built-in zoom, pan and rotate buttons
        /// also switch the viewport's action when pushed.
        /// </summary>
        public void PerformClick() => Click?.Invoke(this, EventArgs.Empty);
    }

    public class ZoomWindowToolBarButton : ToolBarButton
    {
        public ZoomWindowToolBarButton(string toolTipText, styleType style, bool visible, bool enabled) : base(null, "ZoomWindow", toolTipText, style, visible) { Enabled = enabled; }
    }

    public class ZoomToolBarButton : ToolBarButton
    {
        public ZoomToolBarButton(string toolTipText, styleType style, bool visible, bool enabled) : base(null, "Zoom", toolTipText, style, visible) { Enabled = enabled; }
    }

    public class PanToolBarButton : ToolBarButton
    {
        public PanToolBarButton(string toolTipText, styleType style, bool visible, bool enabled) : base(null, "Pan", toolTipText, style, visible) { Enabled = enabled; }
    }

    public class RotateToolBarButton : ToolBarButton
    {
        public RotateToolBarButton(string toolTipText, styleType style, bool visible, bool enabled) : base(null, "Rotate", toolTipText, style, visible) { Enabled = enabled; }
    }

    public class ZoomFitToolBarButton : ToolBarButton
    {
        public ZoomFitToolBarButton(string toolTipText, styleType style, bool visible, bool enabled) : base(null, "ZoomFit", toolTipText, style, visible) { Enabled = enabled; }
    }

    /// <summary>
    /// The handles that move and turn entities in the viewport: keeps its position, its start
    /// transformation and the transformation the user's drag made (Drag sets it and raises MouseDrag).
    /// </summary>
    public class ObjectManipulator
    {
        /// <summary>What a mouse action on the manipulator does.</summary>
        public enum actionType { None, MouseOverDrag, MouseUp }

        public class ObjectManipulatorEventArgs : EventArgs
        {
            public ObjectManipulatorEventArgs(actionType actionMode)
            {
                ActionMode = actionMode;
            }

            public actionType ActionMode { get; }
        }

        public delegate void ObjectManipulatorEventHandler(object sender, ObjectManipulatorEventArgs e);

        /// <summary>One handle (an axis arrow or rotation ring).</summary>
        public class Handle
        {
            public bool Visible { get; set; } = true;
            public bool Selectable { get; set; } = true;
        }

        public bool Visible { get; set; }
        public Handle RotateX { get; } = new Handle();
        public Handle RotateY { get; } = new Handle();
        public Handle RotateZ { get; } = new Handle();
        public Handle TranslateX { get; } = new Handle();
        public Handle TranslateY { get; } = new Handle();
        public Handle TranslateZ { get; } = new Handle();
        public double RotationStep { get; set; }
        public bool ShowOriginalWhileEditing { get; set; }
        public Point3D Position { get; set; } = new Point3D();
        public int Size { get; set; }
        public Transformation InitialTransformation { get; set; } = new Identity();
        public Transformation Transformation { get; set; } = new Identity();

        public event ObjectManipulatorEventHandler MouseDrag;

        /// <summary>
        /// The center flag is ignored and Position stays as set, unlike Eyeshot, where it places
        /// the manipulator at the center of the entities.
        /// </summary>
        public void Enable(Transformation initialTransformation, bool center)
        {
            InitialTransformation = initialTransformation;
            Transformation = new Identity();
            Visible = true;
        }

        public void Cancel()
        {
            Transformation = new Identity();
            Visible = false;
        }

        /// <summary>What a drag of a handle does: sets the transformation and tells the listeners it is dragged.</summary>
        public void Drag(Transformation transformation)
        {
            // No mouse handling reaches here; in Eyeshot the viewport turns the user's drag into
            // the transformation before raising MouseDrag.
            Transformation = transformation;
            MouseDrag?.Invoke(this, new ObjectManipulatorEventArgs(actionType.MouseOverDrag));
        }
    }
}
