/*
 * Shows a fixed-width text report of one database operation: the database's connector information,
 * the operation name, the optional object, and dumps of the current and prior object states.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Business;

namespace TORLATIX.ValvaRia.UI
{
    /// <summary>
    /// The report VX shows when a database operation failed or deleted an object: the database,
    /// the operation, the object and the states before and after it.
    /// </summary>
    public class DatabaseStatus : Form
    {
        private readonly TextBox m_text = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, WordWrap = false, Font = new Font(FontFamily.GenericMonospace, 9f) };

        public DatabaseStatus(string title)
        {
            Text = title;
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(640, 420);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            // The Fill text box is added before the bottom-docked button, so the button takes its
            // strip first and the text fills the rest.
            Controls.Add(m_text);
            Controls.Add(ok);
            AcceptButton = ok;
        }

        /// <summary>
        /// Builds the report text before showing it. A null database or connector leaves the
        /// Database line empty, a null object drops the Object line, and a null state leaves its
        /// section blank.
        /// </summary>
        public DialogResult ShowDialog(Database.Database database, string fromMethod, ObjectState currentState, ObjectState priorState, BaseObjects obj)
        {
            string newLine = Environment.NewLine;
            m_text.Text = "Database: " + database?.Connector?.Information + newLine
                + "Operation: " + fromMethod + newLine
                + (obj != null ? "Object: " + obj + newLine : "")
                + newLine + "State:" + newLine + currentState?.Dump(newLine) + newLine
                + newLine + "Prior state:" + newLine + priorState?.Dump(newLine);
            // Calls the parameterless base overload, not this method, and shows the dialog without
            // an owner.
            return ShowDialog();
        }
    }
}
