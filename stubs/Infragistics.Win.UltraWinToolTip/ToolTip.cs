// Stand-in for Infragistics.Win.UltraWinToolTip (not served by any registry): gives controls a
// tooltip with a title and a text, shown with a WinForms ToolTip.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolTip
{
    public enum ToolTipDisplayStyle { Default, Standard, BalloonTip, Office2007, WindowsVista }

    public partial class UltraToolTipInfo
    {
        public UltraToolTipInfo() { }

        public UltraToolTipInfo(string toolTipText, ToolTipImage toolTipImage, string toolTipTitle, DefaultableBoolean enabled)
        {
            ToolTipText = toolTipText;
            ToolTipImage = toolTipImage;
            ToolTipTitle = toolTipTitle;
            Enabled = enabled;
        }

        public string ToolTipText { get; set; }
        public string ToolTipTitle { get; set; }
        public ToolTipImage ToolTipImage { get; set; }
        public DefaultableBoolean Enabled { get; set; }
        public Appearance Appearance { get; set; } = new Appearance();
    }

    public partial class UltraToolTipManager : Component
    {
        private readonly ToolTip _toolTip = new ToolTip();
        private readonly Dictionary<Control, UltraToolTipInfo> _infos = new Dictionary<Control, UltraToolTipInfo>();

        public UltraToolTipManager() { }

        public UltraToolTipManager(IContainer container) { container?.Add(this); }

        public ToolTipDisplayStyle DisplayStyle { get; set; }

        public int InitialDelay { get => _toolTip.InitialDelay; set => _toolTip.InitialDelay = value; }

        public int AutoPopDelay { get => _toolTip.AutoPopDelay; set => _toolTip.AutoPopDelay = value; }

        /// <summary>
        /// Changing the info this returns shows nothing here until SetUltraToolTip is called with
        /// it, unlike Infragistics, where the returned info takes effect directly.
        /// </summary>
        public UltraToolTipInfo GetUltraToolTip(Control control)
        {
            if (!_infos.TryGetValue(control, out var info))
                _infos[control] = info = new UltraToolTipInfo();
            return info;
        }

        public void SetUltraToolTip(Control control, UltraToolTipInfo info)
        {
            _infos[control] = info;
            _toolTip.SetToolTip(control, info == null || info.Enabled == DefaultableBoolean.False ? null : info.ToolTipText);
            // All controls share one title in this stub; Infragistics keeps each control's own
            // title.
            if (info?.ToolTipTitle != null) _toolTip.ToolTipTitle = info.ToolTipTitle;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
