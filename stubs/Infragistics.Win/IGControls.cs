// Stand-in for Infragistics.Win.IGControls (not served by any registry): the menu item of the
// Infragistics context menus, a WinForms MenuItem that also keeps an image (not drawn).
namespace Infragistics.Win.IGControls
{
    public class IGMenuItem : System.Windows.Forms.MenuItem
    {
        public IGMenuItem(string text, System.EventHandler onClick) : base(text, onClick) { }

        public IGMenuItem(string text, System.Windows.Forms.MenuItem[] items) : base(text, items) { }

        public System.Drawing.Image Image { get; set; }
    }
}
