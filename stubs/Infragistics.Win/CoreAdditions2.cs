// Stand-in for Infragistics.Win (not served by any registry): more Appearance settings and the
// button element state the callers read (kept, not drawn).
namespace Infragistics.Win
{
    public enum GradientAlignment { Default, Element, Client, Container, Form }

    public enum UIElementButtonType { PushButton, StateButton, DropDownButton }

    public partial class AppearanceBase
    {
        public Alpha ThemedElementAlpha { get; set; }

        public GradientAlignment BackGradientAlignment { get; set; }

        public System.Windows.Forms.Cursor Cursor { get; set; }

        public System.Drawing.Color BackColorDisabled { get; set; } = System.Drawing.Color.Empty;
    }

    public partial class ButtonUIElement
    {
        public bool IsChecked { get; set; }

        public UIElementButtonType ButtonType { get; set; }

        public string Text { get; set; }
    }
}
