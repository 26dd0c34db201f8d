using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.Net.UI
{
    /// <summary>
    /// Licence notice: a title, remarks, an optional link and OK. The upper panel (panel2) holds
    /// the texts, the lower one (panel1) the OK button; forms built on it add their controls there.
    /// </summary>
    public class NotificationForm : Form
    {
        protected Panel panel1;
        protected Panel panel2;
        protected Label labelTitle;
        protected Label labelRemarks;
        protected LinkLabel linkLabel;
        protected Button buttonOK;

        public NotificationForm()
        {
            labelTitle = new Label { Name = "labelTitle", Location = new Point(12, 12), AutoSize = true, Font = new Font(Font.FontFamily, 11F, FontStyle.Bold) };
            labelRemarks = new Label { Name = "labelRemarks", Location = new Point(12, 44), Size = new Size(460, 60) };
            linkLabel = new LinkLabel { Name = "linkLabel", Location = new Point(12, 104), AutoSize = true, Visible = false };
            linkLabel.LinkClicked += (s, e) => Process.Start(new ProcessStartInfo(LinkUrl));
            panel2 = new Panel { Name = "panel2", Dock = DockStyle.Fill };
            panel2.Controls.AddRange(new Control[] { labelTitle, labelRemarks, linkLabel });
            buttonOK = new Button { Name = "buttonOK", Text = "OK", Location = new Point(390, 12), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            buttonOK.Click += (s, e) => ButtonOKClicked(e);
            panel1 = new Panel { Name = "panel1", Dock = DockStyle.Bottom, Height = 48 };
            Controls.Add(panel2);
            Controls.Add(panel1);
            ClientSize = new Size(484, 180);
            // (added at the panel's full width: its right anchor keeps it 19 px from the right edge)
            panel1.Controls.Add(buttonOK);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            AcceptButton = buttonOK;
        }

        public string Title
        {
            get => labelTitle.Text;
            set => labelTitle.Text = value;
        }

        public string Remarks
        {
            get => labelRemarks.Text;
            set => labelRemarks.Text = value;
        }

        public string LinkUrl { get; set; }

        public string LinkText
        {
            get => linkLabel.Text;
            set
            {
                linkLabel.Text = value;
                linkLabel.Visible = !string.IsNullOrEmpty(value);
            }
        }

        protected virtual void ButtonOKClicked(EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
