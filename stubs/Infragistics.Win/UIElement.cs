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

        /// <summary>An element that stands for a part of a control that is no control of its own (a ribbon tab): its
        /// enabled state is read and written through the part.</summary>
        internal UIElement(Func<bool> getEnabled, Action<bool> setEnabled) : this(null)
        {
            _getEnabled = getEnabled;
            _setEnabled = setEnabled;
        }

        private readonly Func<bool> _getEnabled;
        private readonly Action<bool> _setEnabled;

        public Control Control { get; }

        public UIElement Parent => null;

        public Rectangle Rect => Control?.ClientRectangle ?? Rectangle.Empty;

        public bool Enabled
        {
            get => _getEnabled?.Invoke() ?? Control?.Enabled ?? false;
            set
            {
                if (_setEnabled != null) _setEnabled(value);
                else if (Control != null) Control.Enabled = value;
            }
        }

        public AccessibleObject AccessibilityInstance => Control?.AccessibilityObject;

        public AccessibleObject AccessibilityInstanceResolved => Control?.AccessibilityObject;

        /// <summary>The element at a point of the control.</summary>
        public UIElement ElementFromPoint(Point point) => new UIElement(Control, _resolve, point);

        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Control, UIElement> s_mouseCaptures = new System.Runtime.CompilerServices.ConditionalWeakTable<Control, UIElement>();

        /// <summary>The element of the control that is being clicked (a header button), while its click is handled.</summary>
        public UIElement ElementWithMouseCapture => Control != null && s_mouseCaptures.TryGetValue(Control, out var element) ? element : null;

        internal static void SetMouseCapture(Control control, UIElement element)
        {
            s_mouseCaptures.Remove(control);
            if (element != null) s_mouseCaptures.Add(control, element);
        }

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

        /// <summary>The element at a point of the screen (as drag and drop events give it), or null outside the control.</summary>
        public UIElement HitTest(int x, int y)
        {
            if (Control == null) return null;
            var point = Control.PointToClient(new Point(x, y));
            return Control.ClientRectangle.Contains(point) ? ElementFromPoint(point) : null;
        }
    }

    /// <summary>The accessible object of what an element shows (a grid's cell at the element's point).</summary>
    public static partial class AccessibleObjectWrapper
    {
        public static AccessibleObject FromAccessibleObject(UIElement element) => element?.GetContext(typeof(AccessibleObject)) as AccessibleObject;
    }

    public partial class ButtonUIElement : UIElement
    {
        public ButtonUIElement(Control control) : base(control) { }

        /// <summary>A button shown inside another element (on the same control).</summary>
        public ButtonUIElement(UIElement parent) : base(parent?.Control) { }

        /// <summary>Where the button is shown, in its control's coordinates.</summary>
        public new Rectangle Rect { get; set; }
    }
}

// Namespaces the callers import without taking a type from them.
namespace Infragistics.Win.Printing { internal static class NamespaceMarker { } }
namespace Infragistics.Win.IGControls { internal static class NamespaceMarker { } }
namespace Infragistics.Win.UltraMessageBox { internal static class NamespaceMarker { } }
namespace Infragistics.Win.UltraWinTabsCommon { internal static class NamespaceMarker { } }
namespace Infragistics.Win.ControlEvents { internal static class NamespaceMarker { } }
