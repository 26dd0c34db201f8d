using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    /// <summary>
    /// Chooses the Excel template of a work report (GridContainer's work report button, when the
    /// work process has no template of its own or Shift is held): lists the templates in
    /// DataRoot\Common\WorkProcessProtocols\Templates, the work process's own one selected first.
    /// </summary>
    public class WorkReportSelectionDialog : DialogBase
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.DIALOGS.WorkReportSelectionDialog";
        private readonly ListBox lstTemplates = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };

        public WorkReportSelectionDialog()
        {
            Title = Translation.Txt(CLASS_NAME, "Caption", "Work report template");
            HideFunctionButtons();
            panelContent.Controls.Add(lstTemplates);
            lstTemplates.DoubleClick += (s, e) => { if (lstTemplates.SelectedItem != null) { DialogResult = DialogResult.OK; Close(); } };
            Load += (s, e) => FillTemplates();
            FormClosing += (s, e) =>
            {
                if (DialogResult == DialogResult.OK && lstTemplates.SelectedItem == null)
                    e.Cancel = true;
            };
        }

        /// <summary>The key of the work process whose report is made.</summary>
        public string WorkProcess { get; set; }

        /// <summary>The full path of the chosen template.</summary>
        public string SelectedFile =>
            lstTemplates.SelectedItem == null ? null : Path.Combine(TemplateFolder, (string)lstTemplates.SelectedItem + ".xlsx");

        private static string TemplateFolder =>
            Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.DataRoot, "Common\\WorkProcessProtocols\\Templates");

        private void FillTemplates()
        {
            lstTemplates.Items.Clear();
            if (Directory.Exists(TemplateFolder))
            {
                foreach (var file in Directory.GetFiles(TemplateFolder, "*.xlsx").OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
                    lstTemplates.Items.Add(Path.GetFileNameWithoutExtension(file));
            }
            int own = WorkProcess == null ? -1 : lstTemplates.FindStringExact(WorkProcess);
            lstTemplates.SelectedIndex = own >= 0 ? own : (lstTemplates.Items.Count > 0 ? 0 : -1);
        }
    }
}
