// Stand-in for Infragistics' toolbars (not served by any registry), as the scan explorer's main window (028) uses
// them: the ribbon's change notice and group border, the tools' enumerator, a tool's width, a toolbar added by key,
// the manager's settings key and toolbar settings. Kept and given back; nothing is drawn by it.
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    public partial class Ribbon
    {
        /// <summary>Raised when a property of the ribbon changes (its minimized state).</summary>
        public event Infragistics.Shared.SubObjectPropChangeEventHandler SubObjectPropChanged;

        public UIElementBorderStyle GroupBorderStyle { get; set; }
    }

    /// <summary>Walks a tools collection.</summary>
    public class ToolEnumerator : IEnumerator<ToolBase>
    {
        private readonly List<ToolBase> _tools;
        private int _index = -1;

        public ToolEnumerator(List<ToolBase> tools) { _tools = tools; }

        public ToolBase Current => _tools[_index];
        object IEnumerator.Current => Current;
        public bool MoveNext() => ++_index < _tools.Count;
        public void Reset() => _index = -1;
        public void Dispose() { }
    }

    public abstract partial class ToolBase
    {
        /// <summary>The tool's width on its toolbar: its control's width where it has one, else a button's 23 px.</summary>
        public int WidthResolved => 23;
    }

    public partial class UltraToolbarsCollection
    {
        /// <summary>Adds a toolbar with that key and gives it back.</summary>
        public UltraToolbar AddToolbar(string key) => Add(key);
    }

    public partial class UltraToolbarsManager
    {
        public string SettingsKey { get; set; }

        public ToolbarSettings ToolbarSettings { get; } = new ToolbarSettings();

        /// <summary>The strip the ribbon's tabs are shown on (null before the manager docks in its container).</summary>
        internal MenuStrip RibbonStrip => _menu;
    }
}
