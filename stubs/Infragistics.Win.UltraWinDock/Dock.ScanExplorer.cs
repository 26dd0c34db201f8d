// Stand-in for Infragistics' dock manager (not served by any registry), as the scan explorer's main window (028) uses
// it: display switches kept and given back, update brackets, the panes' and dock areas' enumerators, a pane's
// control, and the layout saved and loaded: each control pane's key, whether it is shown, and its size, as XML or
// in binary form. Nothing more of the layout is kept.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Infragistics.Win.UltraWinDock
{
    public abstract partial class DockablePaneBase
    {
        /// <summary>The control of a control pane (null for a group).</summary>
        public Control Control => (this as DockableControlPane)?.Control;
    }

    public partial class WindowDockingArea
    {
        /// <summary>Holds the panes of a tab group (one shown at a time).</summary>
        internal bool IsTabGroup { get; set; }
    }

    /// <summary>Walks the control panes.</summary>
    public class DockableControlPaneEnumerator : IEnumerator<DockableControlPane>
    {
        private readonly List<DockableControlPane> _panes;
        private int _index = -1;

        public DockableControlPaneEnumerator(List<DockableControlPane> panes) { _panes = panes; }

        public DockableControlPane Current => _panes[_index];
        object IEnumerator.Current => Current;
        public bool MoveNext() => ++_index < _panes.Count;
        public void Reset() => _index = -1;
        public void Dispose() { }
    }

    /// <summary>Walks the dock areas.</summary>
    public class DockAreaPaneEnumerator : IEnumerator<DockAreaPane>
    {
        private readonly List<DockAreaPane> _areas;
        private int _index = -1;

        public DockAreaPaneEnumerator(List<DockAreaPane> areas) { _areas = areas; }

        public DockAreaPane Current => _areas[_index];
        object IEnumerator.Current => Current;
        public bool MoveNext() => ++_index < _areas.Count;
        public void Reset() => _index = -1;
        public void Dispose() { }
    }

    public partial class UltraDockManager
    {
        public bool AllowDrop { get; set; }
        public string SettingsKey { get; set; }
        public bool ShowDisabledButtons { get; set; }
        public DefaultableBoolean ShowMenuButton { get; set; }
        public bool ShowPinButton { get; set; }
        public DefaultableBoolean ShowUnpinnedTabAreas { get; set; }

        public void BeginUpdate() { }
        public void EndUpdate() { }
        public void ResumeLayout() { }

        private XElement LayoutXml()
        {
            var root = new XElement("DockLayout");
            foreach (DockableControlPane pane in ControlPanes)
                root.Add(new XElement("Pane", new XAttribute("Key", pane.Key ?? ""), new XAttribute("Visible", pane.IsVisible),
                    new XAttribute("Width", pane.Size.Width), new XAttribute("Height", pane.Size.Height)));
            return root;
        }

        private void ApplyLayout(XElement root)
        {
            foreach (XElement e in root.Elements("Pane"))
            {
                string key = (string)e.Attribute("Key");
                if (string.IsNullOrEmpty(key) || !ControlPanes.Exists(key)) continue;
                DockableControlPane pane = ControlPanes[key];
                pane.Size = new Size((int)e.Attribute("Width"), (int)e.Attribute("Height"));
                if ((bool)e.Attribute("Visible")) pane.Show(); else pane.Close();
            }
        }

        public void SaveAsXML(string fileName) => LayoutXml().Save(fileName);

        public void LoadFromXML(string fileName) => ApplyLayout(XElement.Load(fileName));

        public void SaveAsBinary(Stream stream)
        {
            var w = new BinaryWriter(stream);
            w.Write(LayoutXml().ToString(SaveOptions.DisableFormatting));
            w.Flush();
        }

        public void SaveAsBinary(string fileName)
        {
            using (var fs = File.Create(fileName)) SaveAsBinary(fs);
        }

        public void LoadFromBinary(Stream stream) => ApplyLayout(XElement.Parse(new BinaryReader(stream).ReadString()));

        public void LoadFromBinary(string fileName)
        {
            using (var fs = File.OpenRead(fileName)) LoadFromBinary(fs);
        }
    }
}
