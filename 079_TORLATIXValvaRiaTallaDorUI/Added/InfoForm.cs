using System.Collections.Generic;
using System.Windows.Forms;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.TallaDor.UI
{
    /// <summary>
    /// The scan summary window the TallaDor main form's Info button opens: one row per summary
    /// field with its value. One instance at a time, like the main form.
    /// </summary>
    public class InfoForm : Form
    {
        private static InfoForm m_instance = null;
        private readonly DataGridView gridSummary = new DataGridView();

        private InfoForm()
        {
            Text = Translation.Txt("TORLATIX.ValvaRia.TallaDor.UI.InfoForm", "InfoForm", "Summary");
            Width = 420;
            Height = 520;
            gridSummary.Dock = DockStyle.Fill;
            gridSummary.ReadOnly = true;
            gridSummary.AllowUserToAddRows = false;
            gridSummary.RowHeadersVisible = false;
            gridSummary.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            gridSummary.Columns.Add("Field", "");
            gridSummary.Columns.Add("Value", "");
            Controls.Add(gridSummary);
        }

        public static InfoForm GetInstance()
        {
            if (m_instance == null || m_instance.IsDisposed)
                m_instance = new InfoForm();
            return m_instance;
        }

        /// <summary>Shows the fields with the value of the same index (a field without one stays empty).</summary>
        public void FillInSummaryGrid(List<string> fields, List<string> values)
        {
            gridSummary.Rows.Clear();
            for (int i = 0; i < fields.Count; i++)
                gridSummary.Rows.Add(fields[i], values != null && i < values.Count ? values[i] : "");
        }
    }
}
