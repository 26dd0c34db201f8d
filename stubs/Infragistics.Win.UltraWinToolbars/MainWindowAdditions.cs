// Stand-in for Infragistics.Win.UltraWinToolbars (not served by any registry): what VX's main window and
// document panel use besides: the control a container tool shows and its drop-down event on every tool,
// a ribbon tab's element (disabling it disables the tab's menu), the application menu's shown content tool,
// a popup menu tool shown at the mouse, the popup menu key a control was given, and the settings the designer
// sets (kept, not drawn). The stand-in has no customization, so a restore point has nothing to keep.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    public abstract partial class ToolBase
    {
        /// <summary>The control a container tool shows (in its drop-down for a popup container).</summary>
        public Control Control { get; set; }

        public event ToolDropdownEventHandler AfterToolDropdown;

        internal void OnAfterToolDropdown() => AfterToolDropdown?.Invoke(this, new ToolDropdownEventArgs(this));
    }

    public partial class RibbonTab
    {
        private bool _enabled = true;

        /// <summary>Whether the tab's tools can be reached (a disabled tab stays shown, greyed).</summary>
        public bool Enabled { get => _enabled; set { _enabled = value; Ribbon?.ToolbarsManager?.MarkChanged(); } }

        /// <summary>The tab's element, on the ribbon's strip: its Enabled is the tab's.</summary>
        public UIElement UIElement => new UIElement(Ribbon?.ToolbarsManager?.RibbonStrip, () => Enabled, value => Enabled = value);
    }

    public partial class NavigationMenu
    {
        /// <summary>The tool whose content the application menu shows.</summary>
        public ToolBase ActiveContentTool { get; set; }
    }

    public partial class MenuSettings
    {
        public DefaultableBoolean IsSideStripVisible { get; set; }
    }

    public partial class UltraToolbarsManager
    {
        private readonly Dictionary<Control, string> _contextMenuKeys = new Dictionary<Control, string>();

        public MenuSettings MenuSettings { get; } = new MenuSettings();

        /// <summary>The key of the popup menu tool SetContextMenuUltra gave the control, or null.</summary>
        public string GetContextMenuUltra(Control control)
        {
            return control != null && _contextMenuKeys.TryGetValue(control, out var key) ? key : null;
        }

        internal void RememberContextMenu(Control control, string popupMenuToolKey)
        {
            if (string.IsNullOrEmpty(popupMenuToolKey)) _contextMenuKeys.Remove(control);
            else _contextMenuKeys[control] = popupMenuToolKey;
        }

        /// <summary>Shows the popup menu tool of that key at the mouse.</summary>
        public void ShowPopup(string popupMenuToolKey)
        {
            if (!Tools.Exists(popupMenuToolKey) || !(Tools[popupMenuToolKey] is PopupMenuTool popup)) return;
            BeforeToolDropdown?.Invoke(this, new BeforeToolDropdownEventArgs(popup));
            var menu = new ContextMenuStrip();
            AddTools(menu.Items, popup.Tools);
            if (menu.Items.Count == 0) { menu.Dispose(); return; }
            menu.Closed += (s, e) => AfterToolCloseup?.Invoke(this, new ToolDropdownEventArgs(popup));
            menu.Show(Cursor.Position);
        }

        /// <summary>Marks the layout a customization could be reset to; the stand-in offers no customization.</summary>
        public void CreateRestorePoint()
        {
        }
    }

    public partial class UltraToolbarsDockArea
    {
        public int InitialResizeAreaExtent { get; set; }
    }
}

namespace Infragistics.Win.UltraWinToolbars
{
    public partial class StateButtonTool
    {
        /// <summary>Unchecks the tool without raising its click (as InitializeChecked does).</summary>
        public void ResetChecked()
        {
            InitializeChecked(false);
            ToolbarsManager?.MarkChanged();
        }
    }
}

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>What the shared and the instance properties of a tool have in common (the caption).</summary>
    public abstract class ToolPropsBase
    {
        public abstract string Caption { get; set; }
    }

    public abstract partial class ToolBase
    {
        /// <summary>Whether the tool is placed directly in a ribbon group.</summary>
        public bool OwnerIsRibbonGroup => OwningRibbonGroup != null;
    }
}
