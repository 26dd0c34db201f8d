/*
 * Shows every key of every section of the "WPFObjects" configuration in a three-column grid where
 * only the value column can be edited, and writes the grid back when the dialog closes with OK.
 * The constructor fills the grid once from m_cfg, and Save reads the same rows back and sets each
 * section and key pair, so each row keeps pointing at the entry it was loaded from.
 */
using System;
using System.Windows.Forms;
using TORLATIX.Core;

namespace TORLATIX.Tech.WPF
{
    /// <summary>
    /// Edits the WPF OSD objects' settings ("WPFObjects" configuration, which the software OSD's objects load): one
    /// row per section and key; OK writes the changed values, and the caller then reloads its objects.
    /// </summary>
    public class dlgWPFObjectsConfig : Form
    {
        private const string CLASS_NAME = "dlgWPFObjectsConfig";
        private readonly clsConfiguration m_cfg = new clsConfiguration("WPFObjects");
        private readonly DataGridView m_grid = new DataGridView();

        public dlgWPFObjectsConfig()
        {
            Text = IFaceVXTranslation.Txt(CLASS_NAME, "Title", "OSD objects");
            Width = 520;
            Height = 420;
            StartPosition = FormStartPosition.CenterParent;
            m_grid.Dock = DockStyle.Fill;
            m_grid.AllowUserToAddRows = false;
            m_grid.AllowUserToDeleteRows = false;
            m_grid.Columns.Add("Section", IFaceVXTranslation.Txt(CLASS_NAME, "colSection", "Object"));
            m_grid.Columns.Add("Key", IFaceVXTranslation.Txt(CLASS_NAME, "colKey", "Setting"));
            m_grid.Columns.Add("Value", IFaceVXTranslation.Txt(CLASS_NAME, "colValue", "Value"));
            // Section and key are locked because Save uses them as the address to write to, and an
            // edited name would send the value to a different entry.
            m_grid.Columns[0].ReadOnly = true;
            m_grid.Columns[1].ReadOnly = true;
            // A null section list is read as no sections, which leaves the grid empty.
            foreach (string section in m_cfg.GetSectionNames(false) ?? new string[0])
            {
                string[,] kv = m_cfg.GetKeysAndValues(section);
                // Each row of kv is one key at [i, 0] with its value at [i, 1]. A null array adds
                // no rows for that section.
                for (int i = 0; kv != null && i < kv.GetLength(0); i++)
                    m_grid.Rows.Add(section, kv[i, 0], kv[i, 1]);
            }
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            Button cancel = new Button { Text = IFaceVXTranslation.Txt(CLASS_NAME, "Cancel", "Cancel"), DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);
            // The grid is added before the button panel so that the bottom panel is docked first
            // and the grid fills only the space left above it.
            Controls.Add(m_grid);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            // Only a close with OK saves. Cancel, Escape or the window's close box leave the
            // configuration as it was.
            FormClosing += (s, e) => { if (DialogResult == DialogResult.OK) Save(); };
        }

        private void Save()
        {
            // Every row is written, changed or not, and an emptied value cell is written as an
            // empty string.
            foreach (DataGridViewRow row in m_grid.Rows)
                m_cfg.Set((string)row.Cells[0].Value, (string)row.Cells[1].Value, Convert.ToString(row.Cells[2].Value));
        }
    }
}
