/*
 * Lists the .lst layout files in the report folder that VxPrintSettings works out for the given
 * objects and current project, and opens the chosen one in the List & Label designer. The
 * constructor builds the settings once and wires OK, double-click and the form's Load event.
 * FillLayouts runs on Load, and DesignSelected needs a selection and reuses the same folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using combit.Reporting;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Reporting.Base.Models;

namespace TORLATIX.ValvaRia.Reporting.UI
{
    /// <summary>
    /// The report designer (VX's Report designer function): lists the report layouts (*.lst) of the
    /// project's report folder, as the print settings of the given objects find it, and opens the
    /// chosen one in the List &amp; Label designer.
    /// </summary>
    public class ReportDesign : DialogBase
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Reporting.UI.ReportDesign";
        private readonly VxPrintSettings m_printSettings;
        private readonly ListBox lstLayouts = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };

        public ReportDesign(List<MainObjectID> objects, string callFrom)
        {
            m_printSettings = new VxPrintSettings(objects, callFrom, WCProject.CurrentProject);
            Title = Translation.Txt(CLASS_NAME, "Caption", "Report designer");
            HideFunctionButtons();
            panelContent.Controls.Add(lstLayouts);
            // With no dialog result on the button, clicking OK does not close the dialog by
            // itself.
            cmdOk.DialogResult = DialogResult.None;
            cmdOk.Click += (s, e) => DesignSelected();
            lstLayouts.DoubleClick += (s, e) => DesignSelected();
            Load += (s, e) => FillLayouts();
        }

        private void FillLayouts()
        {
            lstLayouts.Items.Clear();
            string folder = m_printSettings.SourceReportPath;
            // An empty or missing folder leaves the list empty, so DesignSelected then returns
            // without opening anything.
            if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
                lstLayouts.Items.AddRange(Directory.GetFiles(folder, "*.lst").Select(Path.GetFileName).OrderBy(f => f, StringComparer.OrdinalIgnoreCase).Cast<object>().ToArray());
            // Preselecting the first entry lets OK work without a click first.
            if (lstLayouts.Items.Count > 0)
                lstLayouts.SelectedIndex = 0;
        }

        private void DesignSelected()
        {
            if (lstLayouts.SelectedItem == null)
                return;
            // The list holds bare file names, so the folder is joined back on to get the full
            // layout path.
            using (var ll = new ListLabel { AutoProjectFile = Path.Combine(m_printSettings.SourceReportPath, (string)lstLayouts.SelectedItem) })
            {
                // Turning this off skips the file-selection prompt, so the chosen layout opens
                // directly.
                ll.AutoShowSelectFile = false;
                ll.DesignerWorkspace.Caption = "ValvaRia VX - Report Designer - %s";
                ll.Design();
            }
        }
    }
}
