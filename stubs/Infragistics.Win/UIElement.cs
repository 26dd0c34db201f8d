// Stand-in for Infragistics.Win (not served by any registry): UIElement, the element of a
// control under a point. The stand-in controls have one element per control; a control can
// answer which object (row, cell, node...) is at a point through a context resolver.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public partial class UIElement
    {
        private readonly Func<Point, Type, object> _resolve;
        private readonly Point _point;

        public UIElement(Control control) : this(control, null, Point.Empty) { }

        public UIElement(Control control, Func<Point, Type, object> resolve, Point point)
        {
            Control = control;
            _resolve = resolve;
            _point = point;
        }

        public Control Control { get; }

        public UIElement Parent => null;

        public Rectangle Rect => Control?.ClientRectangle ?? Rectangle.Empty;

        public bool Enabled
        {
            get => Control?.Enabled ?? false;
            set { if (Control != null) Control.Enabled = value; }
        }

        public AccessibleObject AccessibilityInstance => Control?.AccessibilityObject;

        public AccessibleObject AccessibilityInstanceResolved => Control?.AccessibilityObject;

        /// <summary>The element at a point of the control.</summary>
        public UIElement ElementFromPoint(Point point) => new UIElement(Control, _resolve, point);

        public UIElement ElementWithMouseCapture => null;

        /// <summary>The object of the given type shown at this element's point (a row, a cell...), or null.</summary>
        public object GetContext(Type type) => _resolve?.Invoke(_point, type);

        public object GetContext(Type type, bool checkParentElementContexts) => GetContext(type);

        public object GetContext() => null;

        public T GetAncestor<T>() where T : UIElement => null;

        private System.Collections.Generic.List<UIElement> _children;

        /// <summary>Adds an element shown inside this one (what GetDescendant finds).</summary>
        internal void AddChild(UIElement child) => (_children ??= new System.Collections.Generic.List<UIElement>()).Add(child);

        public UIElement GetDescendant(Type type)
        {
            if (_children == null) return null;
            foreach (var child in _children)
                if (type.IsInstanceOfType(child)) return child;
            foreach (var child in _children)
                if (child.GetDescendant(type) is UIElement found) return found;
            return null;
        }

        public bool HitTest(int x, int y) => Control != null && Control.ClientRectangle.Contains(x, y);
    }

    public partial class ButtonUIElement : UIElement
    {
        public ButtonUIElement(Control control) : base(control) { }
    }
}

// Namespaces the callers import without taking a type from them.
namespace Infragistics.Win.Printing { internal static class NamespaceMarker { } }
namespace Infragistics.Win.IGControls { internal static class NamespaceMarker { } }
namespace Infragistics.Win.UltraMessageBox { internal static class NamespaceMarker { } }
namespace Infragistics.Win.UltraWinTabsCommon { internal static class NamespaceMarker { } }
namespace Infragistics.Win.ControlEvents { internal static class NamespaceMarker { } }
