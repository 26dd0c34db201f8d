// Stand-in for Infragistics.Win.UltraWinTree (not served by any registry): the tree's element (the node under a
// point answers GetContext(typeof(UltraTreeNode))) and the node element types a draw filter tells apart; the
// stand-in tree draws with WinForms and hands no element to a draw filter.
namespace Infragistics.Win.UltraWinTree
{
    public partial class UltraTree
    {
        public UIElement UIElement => new UIElement(this, (point, type) => type == typeof(UltraTreeNode) || type == null ? GetNodeFromPoint(point) : null, System.Drawing.Point.Empty);
    }

    public class NodeTextUIElement : UIElement
    {
        public NodeTextUIElement(System.Windows.Forms.Control control) : base(control) { }
    }

    public class NodeSelectableAreaUIElement : UIElement
    {
        public NodeSelectableAreaUIElement(System.Windows.Forms.Control control) : base(control) { }
    }
}
