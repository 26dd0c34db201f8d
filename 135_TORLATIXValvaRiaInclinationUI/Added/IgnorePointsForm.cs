/*
 * A dialog that ignores inclination readings, or shows ignored ones again, for the sections the
 * current project's section window lists. The user enters a length and presses one of two buttons.
 * Each press runs one user-database action over all listed section ids and then reports how many
 * changes it saved. The dialog stays open afterwards, so it can be run again. The private
 * constructor means the static ShowDialog is the only way to open it, and that method also
 * disposes it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;

namespace TORLATIX.ValvaRia.Inclination.UI
{
    /// <summary>
    /// VX's "ignore length" inclination tool (MainForm.ExecuteTool, INCLINATION_IGNORE_LENGTH): the readings
    /// of the first metres of the inclination measurements of the sections the section window
    /// shows are ignored, or the ignored readings shown again.
    /// </summary>
    public class IgnorePointsForm : Form
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Inclination.UI.IgnorePointsForm";

        /// <summary>
        /// The length goes from 0 to 1000 with two decimals in 0.1 steps, and is passed on as a
        /// double.
        /// </summary>
        private readonly NumericUpDown numIgnoreLength = new NumericUpDown { DecimalPlaces = 2, Maximum = 1000, Increment = 0.1m, Width = 80 };

        private IgnorePointsForm()
        {
            Text = Translation.Txt(CLASS_NAME, "formCaption", "Ignore inclination readings");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            var btnIgnore = new Button { Text = Translation.Txt(CLASS_NAME, "btnIgnore", "Ignore"), AutoSize = true };
            var btnShow = new Button { Text = Translation.Txt(CLASS_NAME, "btnShow", "Show ignored readings"), AutoSize = true };
            // Only Close has a DialogResult and is the CancelButton, so Close or Esc ends the
            // dialog while Ignore and Show leave it open.
            var btnClose = new Button { Text = Translation.Txt(CLASS_NAME, "btnClose", "Close"), AutoSize = true, DialogResult = DialogResult.Cancel };
            btnIgnore.Click += (s, e) => Run(true);
            btnShow.Click += (s, e) => Run(false);
            var panel = new FlowLayoutPanel { AutoSize = true, Dock = DockStyle.Fill };
            panel.Controls.Add(new Label { Text = Translation.Txt(CLASS_NAME, "lblIgnoreLength", "Length to ignore [m]"), AutoSize = true });
            panel.Controls.AddRange(new Control[] { numIgnoreLength, btnIgnore, btnShow, btnClose });
            Controls.Add(panel);
            CancelButton = btnClose;
        }

        /// <summary>Shows the tool for the sections of the open project's section window.</summary>
        public static new DialogResult ShowDialog(IWin32Window owner)
        {
            // The cast calls Form's own instance ShowDialog, which this static method hides.
            using (var form = new IgnorePointsForm())
                return ((Form)form).ShowDialog(owner);
        }

        private void Run(bool ignore)
        {
            var project = WCProject.CurrentProject;
            // With no project, no section window or no listed ids, nothing runs and no message
            // appears.
            var sectionIds = project?.SectionForm?.CurrentMainObjectIds().ToList();
            if (sectionIds == null || sectionIds.Count == 0)
                return;

            // This is set inside the action delegate and read for the message once ExecuteAction
            // returns.
            int changed = 0;
            project.UserDatabase.ExecuteAction(context =>
            {
                // Showing ignored readings does not use the entered length.
                changed = ignore
                    ? ValvaRiaInclination.IgnorePoints(context, sectionIds, (double)numIgnoreLength.Value)
                    : ValvaRiaInclination.ShowIgnoredPoints(context, sectionIds);
            });
            VXMessageBox.Show(this, Translation.Msg(CLASS_NAME, "msgChanged", "{0} changes saved.", changed), Text);
        }
    }
}
