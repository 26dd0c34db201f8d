// Stand-in for Infragistics.Win.Misc.UltraDesktopAlert (not served by any registry): shows a
// small borderless window with a caption, a text and an image at a corner of the screen,
// closes it after AutoCloseDelay when AutoClose is on, and raises DesktopAlertLinkClicked when
// the text is clicked and DesktopAlertClosed when the window closes.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    public enum ScreenPosition { Default, BottomRight, BottomLeft, TopRight, TopLeft, Center, Manual }

    public enum MultipleWindowDisplayStyle { Default, Standard, Tiled }

    public partial class UltraDesktopAlertShowWindowInfo
    {
        public UltraDesktopAlertShowWindowInfo() { }

        public UltraDesktopAlertShowWindowInfo(string caption, string text)
        {
            Caption = caption;
            Text = text;
        }

        public string Caption { get; set; }
        public string Text { get; set; }
        public string FooterText { get; set; }
        public Image Image { get; set; }
        public Screen Screen { get; set; }
        public ScreenPosition ScreenPosition { get; set; }
        public Point ScreenLocation { get; set; }
        public object Data { get; set; }
        public string Key { get; set; }
    }

    public partial class UltraDesktopAlertWindowInfo
    {
        internal UltraDesktopAlertWindowInfo(UltraDesktopAlertShowWindowInfo info, Form window)
        {
            ShowInfo = info;
            Window = window;
        }

        internal UltraDesktopAlertShowWindowInfo ShowInfo { get; }

        internal Form Window { get; }

        public string Caption => ShowInfo.Caption;

        public string Text => ShowInfo.Text;

        public object Data => ShowInfo.Data;

        public string Key => ShowInfo.Key;

        public bool IsOpen => Window != null && !Window.IsDisposed && Window.Visible;
    }

    public enum DesktopAlertLinkType { Caption, Text, Footer }

    public partial class DesktopAlertLinkClickedEventArgs : EventArgs
    {
        public DesktopAlertLinkClickedEventArgs(UltraDesktopAlertWindowInfo windowInfo, DesktopAlertLinkType linkType)
        {
            WindowInfo = windowInfo;
            LinkType = linkType;
        }

        public UltraDesktopAlertWindowInfo WindowInfo { get; }

        public DesktopAlertLinkType LinkType { get; }

        public bool CloseWindow { get; set; }
    }

    public delegate void DesktopAlertLinkClickedHandler(object sender, DesktopAlertLinkClickedEventArgs e);

    public partial class DesktopAlertClosedEventArgs : EventArgs
    {
        public DesktopAlertClosedEventArgs(UltraDesktopAlertWindowInfo windowInfo) { WindowInfo = windowInfo; }

        public UltraDesktopAlertWindowInfo WindowInfo { get; }
    }

    public delegate void DesktopAlertClosedHandler(object sender, DesktopAlertClosedEventArgs e);

    public partial class UltraDesktopAlert : Component
    {
        private readonly List<UltraDesktopAlertWindowInfo> _open = new List<UltraDesktopAlertWindowInfo>();

        public UltraDesktopAlert() { }

        public UltraDesktopAlert(IContainer container) { container?.Add(this); }

        public event DesktopAlertLinkClickedHandler DesktopAlertLinkClicked;

        public event DesktopAlertClosedHandler DesktopAlertClosed;

        public DefaultableBoolean AutoClose { get; set; } = DefaultableBoolean.True;

        public int AutoCloseDelay { get; set; } = 5000;

        public MultipleWindowDisplayStyle MultipleWindowDisplayStyle { get; set; }

        public float Opacity { get; set; } = 1f;

        public Appearance Appearance { get; set; } = new Appearance();

        public Appearance CaptionAppearance { get; set; } = new Appearance();

        public Appearance TextAppearance { get; set; } = new Appearance();

        public Size WindowSize { get; set; } = new Size(320, 110);

        /// <summary>The windows that are open now.</summary>
        public UltraDesktopAlertWindowInfo[] OpenWindows => _open.Where(w => w.IsOpen).ToArray();

        public bool IsOpen(UltraDesktopAlertWindowInfo windowInfo) => windowInfo != null && windowInfo.IsOpen;

        public UltraDesktopAlertWindowInfo Show(string caption, string text) => Show(new UltraDesktopAlertShowWindowInfo(caption, text));

        public UltraDesktopAlertWindowInfo Show(UltraDesktopAlertShowWindowInfo info)
        {
            var form = new Form
            {
                FormBorderStyle = FormBorderStyle.FixedToolWindow,
                ShowInTaskbar = false,
                TopMost = true,
                StartPosition = FormStartPosition.Manual,
                Size = WindowSize,
                Opacity = Opacity,
                Text = info.Caption ?? string.Empty,
            };
            var image = info.Image ?? Appearance.Image as Image;
            if (image != null)
                form.Controls.Add(new PictureBox { Image = image, Dock = DockStyle.Left, Width = 40, SizeMode = PictureBoxSizeMode.CenterImage });
            var text = new LinkLabel { Text = info.Text ?? string.Empty, Dock = DockStyle.Fill, Padding = new Padding(6), LinkBehavior = LinkBehavior.HoverUnderline };
            form.Controls.Add(text);
            text.BringToFront();

            var windowInfo = new UltraDesktopAlertWindowInfo(info, form);
            text.Click += (s, e) => Click(windowInfo, DesktopAlertLinkType.Text);
            form.FormClosed += (s, e) =>
            {
                _open.Remove(windowInfo);
                DesktopAlertClosed?.Invoke(this, new DesktopAlertClosedEventArgs(windowInfo));
            };

            var screen = info.Screen ?? Screen.PrimaryScreen;
            var area = screen.WorkingArea;
            int offset = MultipleWindowDisplayStyle == MultipleWindowDisplayStyle.Tiled ? OpenWindows.Length * (form.Height + 4) : 0;
            switch (info.ScreenPosition)
            {
                case ScreenPosition.Manual: form.Location = info.ScreenLocation; break;
                case ScreenPosition.TopLeft: form.Location = new Point(area.Left, area.Top + offset); break;
                case ScreenPosition.TopRight: form.Location = new Point(area.Right - form.Width, area.Top + offset); break;
                case ScreenPosition.BottomLeft: form.Location = new Point(area.Left, area.Bottom - form.Height - offset); break;
                case ScreenPosition.Center: form.Location = new Point(area.Left + (area.Width - form.Width) / 2, area.Top + (area.Height - form.Height) / 2); break;
                default: form.Location = new Point(area.Right - form.Width, area.Bottom - form.Height - offset); break;
            }
            if (info.ScreenLocation != Point.Empty && info.ScreenPosition != ScreenPosition.Manual)
                form.Location = info.ScreenLocation;

            if (AutoClose != DefaultableBoolean.False && AutoCloseDelay > 0)
            {
                var timer = new Timer { Interval = AutoCloseDelay };
                timer.Tick += (s, e) => { timer.Stop(); timer.Dispose(); if (!form.IsDisposed) form.Close(); };
                timer.Start();
            }
            _open.Add(windowInfo);
            form.Show();
            return windowInfo;
        }

        /// <summary>A click on the alert's text or caption, as a user gives it.</summary>
        public void Click(UltraDesktopAlertWindowInfo windowInfo, DesktopAlertLinkType linkType)
        {
            var args = new DesktopAlertLinkClickedEventArgs(windowInfo, linkType);
            DesktopAlertLinkClicked?.Invoke(this, args);
            if (args.CloseWindow && windowInfo.IsOpen) windowInfo.Window.Close();
        }

        public void Close(UltraDesktopAlertWindowInfo windowInfo)
        {
            if (windowInfo.IsOpen) windowInfo.Window.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                foreach (var w in _open.ToList())
                    if (!w.Window.IsDisposed) w.Window.Dispose();
            base.Dispose(disposing);
        }
    }
}
