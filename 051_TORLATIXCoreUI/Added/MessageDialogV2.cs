using System.Windows.Forms;

namespace TORLATIX.Core.UI.DialogsV2
{
    /// <summary>
    /// A question with OK and Cancel: the caption as title, the text above the buttons. Shown
    /// with FormExtension.OnThreadOwner, it answers OK or Cancel (closing the window is Cancel).
    /// </summary>
    public class MessageDialogV2 : Form
    {
        public MessageDialogV2(string caption, string text)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            var ok = new Button { Text = Translation.Txt("TORLATIX.Core.UI.DialogsV2.MessageDialogV2", "btnOK", "OK"), DialogResult = DialogResult.OK };
            var cancel = new Button { Text = Translation.Txt("TORLATIX.Core.UI.DialogsV2.MessageDialogV2", "btnCancel", "Cancel"), DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Bottom, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            Controls.Add(new Label { Text = text, AutoSize = true, MaximumSize = new System.Drawing.Size(480, 0), Padding = new Padding(12), Dock = DockStyle.Top });
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
