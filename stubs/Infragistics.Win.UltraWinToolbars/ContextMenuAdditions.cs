// Stand-in for Infragistics.Win.UltraWinToolbars (not served by any registry): a popup menu tool shown as a
// control's context menu (its tools are listed when the menu opens, a click raises ToolClick), and the tools a
// toolbar holds of its own.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    public partial class UltraToolbarsManager
    {
        /// <summary>Shows the popup menu tool of that key as the control's context menu; no key takes the menu away.</summary>
        public void SetContextMenuUltra(Control control, string popupMenuToolKey)
        {
            if (control == null) return;
            RememberContextMenu(control, popupMenuToolKey);
            if (string.IsNullOrEmpty(popupMenuToolKey)) { control.ContextMenuStrip = null; return; }
            var menu = new ContextMenuStrip();
            menu.Opening += (s, e) =>
            {
                menu.Items.Clear();
                if (Tools.Exists(popupMenuToolKey) && Tools[popupMenuToolKey] is PopupMenuTool popup)
                {
                    BeforeToolDropdown?.Invoke(this, new BeforeToolDropdownEventArgs(popup));
                    AddTools(menu.Items, popup.Tools);
                }
                e.Cancel = menu.Items.Count == 0;
            };
            control.ContextMenuStrip = menu;
        }
    }

    public partial class UltraToolbar
    {
        /// <summary>The tools of this toolbar (the stand-in's toolbars inherit none).</summary>
        public ToolsCollection NonInheritedTools => Tools;
    }
}
