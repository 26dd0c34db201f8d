/*
 * Builds a window in code, with no designer file, that lists each duplicated shape record as a row
 * of type, SUPP_REF and SUPP_SCH. The Yes and No buttons carry DialogResult values, so when the
 * form is shown as a dialog, pressing either one closes it and hands that result back to the
 * caller. ShowFixShapeMessage is a separate second confirmation through VXMessageBox. Every text
 * comes from Translation.Txt, keyed by CLASS_NAME, with an English fallback.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.Entities;

namespace TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesImport
{
    /// <summary>
    /// Shows the shape records the import found twice (type, reference and the schemes that use
    /// it) and asks whether the import may rename them in the source files: Yes goes on, No stops.
    /// </summary>
    public class DuplicateShapeEntryForm : Form
    {
        /// <summary>
        /// This is the first argument of every Translation.Txt call in the form, so all its texts
        /// share one key prefix.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesImport.DuplicateShapeEntryForm";

        public DuplicateShapeEntryForm(IEnumerable<DuplicatedShapeEntryModel> duplicates)
        {
            Text = Translation.Txt(CLASS_NAME, "WindowTitle", "Duplicate shape entries");
            Icon = VxIconProvider.GetIcon();
            StartPosition = FormStartPosition.CenterParent;
            Width = 620;
            Height = 380;

            var list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            list.Columns.Add(Translation.Txt(CLASS_NAME, "columnType", "Type"), 120);
            list.Columns.Add(Translation.Txt(CLASS_NAME, "columnReference", "Reference (SUPP_REF)"), 180);
            list.Columns.Add(Translation.Txt(CLASS_NAME, "columnSchemes", "Schemes (SUPP_SCH)"), 280);
            // The sequence is enumerated once, and each duplicate becomes one row whose three
            // strings fill the columns in the order they were added above. An empty sequence still
            // shows the form with an empty list.
            foreach (var duplicate in duplicates)
                list.Items.Add(new ListViewItem(new[] { duplicate.Type, duplicate.SUPP_REF, duplicate.SUPP_SCH }));

            // With RightToLeft flow the first button added sits at the right edge, so Stop import
            // appears to the right of Rename duplicates.
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.Add(new Button { Text = Translation.Txt(CLASS_NAME, "btnNo", "Stop import"), DialogResult = DialogResult.No, AutoSize = true });
            buttons.Controls.Add(new Button { Text = Translation.Txt(CLASS_NAME, "btnYes", "Rename duplicates"), DialogResult = DialogResult.Yes, AutoSize = true });

            // WinForms docks controls from the last added to the first. The Fill list is added
            // first, so it is laid out after the Bottom buttons and the Top label have taken their
            // space. Added later, it would cover them.
            Controls.Add(list);
            Controls.Add(new Label { Dock = DockStyle.Top, Height = 36, Text = Translation.Txt(CLASS_NAME, "lblInfo", "These references are used more than once. The import can rename the duplicates in the source files and go on.") });
            Controls.Add(buttons);
        }

        /// <summary>
        /// The last word before the source files are changed: true when the user agrees.
        /// </summary>
        public bool ShowFixShapeMessage()
        {
            // This returns true only when the result is Yes; any other result counts as a refusal.
            return VXMessageBox.Show(
                Translation.Txt(CLASS_NAME, "msgFixShapes", "The duplicated references will be renamed in the source shape files. Continue?"),
                Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }
    }
}
