// Stand-in for Infragistics.Win.UltraWinToolbars (not served by any registry): the element a
// ribbon group is drawn as, on which the main window's ribbon code sets test automation details.
// A group is no control here, so its element carries no accessible object.
namespace Infragistics.Win.UltraWinToolbars
{
    public partial class RibbonGroup
    {
        private UIElement _uiElement;

        public UIElement UIElement => _uiElement ?? (_uiElement = new UIElement(null));
    }
}
