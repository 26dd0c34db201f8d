// TORLATIX.MiraRio.UI: the OSD keyboard control that a device with an on-screen menu opens (Device_SperingUCDE's
// OSDKeyboardControl): the keys typed into it go to the device, printable characters as one byte, the other keys
// (arrows, Enter, Escape, function keys) as special keys.
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.MiraRio.UI
{
    internal class dlgOSDControl : Form
    {
        internal IOSDKeyboardControlInterface my_Device;

        public dlgOSDControl()
        {
            Text = "OSD";
            ClientSize = new Size(320, 80);
            KeyPreview = true;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = "Keys typed here are sent to the device's OSD menu." });
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (my_Device != null && e.KeyChar >= ' ' && e.KeyChar < 0x7f)
            {
                my_Device.SendASCIIKeyToOSD((byte)e.KeyChar);
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            bool printable = e.KeyCode == Keys.Space || (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.Z) || (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.Divide);
            if (my_Device != null && !printable && e.KeyCode != Keys.ShiftKey && e.KeyCode != Keys.ControlKey && e.KeyCode != Keys.Menu)
            {
                my_Device.SendSpecialKeyToOSD(e.KeyCode, e.Modifiers);
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }
    }
}
