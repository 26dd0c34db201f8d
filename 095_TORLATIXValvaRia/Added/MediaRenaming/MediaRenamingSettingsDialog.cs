using System;
using System.Windows.Forms;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming.UI
{
    /// <summary>
    /// The media renaming settings on their own (declared nowhere else; the renaming's "settings" action opens
    /// it): the settings panel VX's settings dialog shows, loaded when the window opens and saved by OK.
    /// </summary>
    public class MediaRenamingSettingsDialog : Form
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming.UI.MediaRenamingSettingsDialog";
        private readonly MediaRenamingSettingsPanelView _panel = new MediaRenamingSettingsPanelView { Dock = DockStyle.Fill };

        public MediaRenamingSettingsDialog()
        {
            Text = _panel.Caption;
            StartPosition = FormStartPosition.CenterScreen;
            Width = 800;
            Height = 600;
            var ok = new Button { Text = Translation.Txt(CLASS_NAME, "cmdOK", "OK"), DialogResult = DialogResult.OK, Width = 90 };
            var cancel = new Button { Text = Translation.Txt(CLASS_NAME, "cmdCancel", "Cancel"), DialogResult = DialogResult.Cancel, Width = 90 };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(_panel);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            ok.Click += (s, e) => { _panel.SaveSettings(); Close(); };
            cancel.Click += (s, e) => Close();
            Load += (s, e) => _panel.LoadSettings();
        }
    }
}
