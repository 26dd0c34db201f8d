using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.Core
{
    /// <summary>
    /// A dialog that lets the user pick one entry of a list (VX's unfolding type, the OSD panel's grabber input): the
    /// entries' texts are shown, the one at the given index is selected at the start, and SelectedItem is the entry
    /// chosen when the dialog closes with OK (a double click chooses too). The OK and Cancel buttons show imgOK and
    /// imgCancel where they are set.
    /// </summary>
    public class dlgListSelection : Form
    {
        private readonly ListBox m_List;
        private readonly Button m_OK;
        private readonly Button m_Cancel;
        private readonly IList<KeyValuePair<string, int>> m_Items;

        public dlgListSelection(string caption, string prompt, IList<KeyValuePair<string, int>> items, int selectedIndex)
        {
            m_Items = items;
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(320, 300);

            var lbl = new Label { Text = prompt, AutoSize = false, Bounds = new Rectangle(10, 8, 300, 32) };
            m_List = new ListBox { Bounds = new Rectangle(10, 44, 300, 190), IntegralHeight = false };
            foreach (KeyValuePair<string, int> item in items)
                m_List.Items.Add(item.Key);
            if (selectedIndex >= 0 && selectedIndex < m_List.Items.Count)
                m_List.SelectedIndex = selectedIndex;
            m_List.DoubleClick += (s, e) => { if (m_List.SelectedIndex >= 0) { DialogResult = DialogResult.OK; } };

            m_OK = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(110, 244, 96, 44) };
            m_Cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(214, 244, 96, 44) };
            AcceptButton = m_OK;
            CancelButton = m_Cancel;
            Controls.AddRange(new Control[] { lbl, m_List, m_OK, m_Cancel });
        }

        public Image imgOK
        {
            get => m_OK.Image;
            set { m_OK.Image = value; m_OK.TextImageRelation = TextImageRelation.ImageBeforeText; }
        }

        public Image imgCancel
        {
            get => m_Cancel.Image;
            set { m_Cancel.Image = value; m_Cancel.TextImageRelation = TextImageRelation.ImageBeforeText; }
        }

        /// <summary>The chosen entry (the default pair while nothing is selected).</summary>
        public KeyValuePair<string, int> SelectedItem
            => m_List.SelectedIndex >= 0 ? m_Items[m_List.SelectedIndex] : default(KeyValuePair<string, int>);
    }
}
