using System.Diagnostics;
using System.Windows.Forms;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Inclination.UI
{
    /// <summary>
    /// The panel of VX's inclination export (MainForm.ExecuteTool): the folder the export wrote its files to,
    /// as a link that opens it.
    /// </summary>
    public class InclinationExportPanel : Panel
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Inclination.UI.InclinationExportPanel";

        public string FolderPath { get; }

        public InclinationExportPanel(string folderPath)
        {
            FolderPath = folderPath;
            AutoSize = true;
            var link = new LinkLabel { Text = folderPath ?? Translation.Txt(CLASS_NAME, "lblNoFiles", "No inclination data exported"), AutoSize = true, Dock = DockStyle.Fill };
            link.LinkClicked += (s, e) =>
            {
                if (!string.IsNullOrEmpty(FolderPath))
                    Process.Start(FolderPath);
            };
            Controls.Add(link);
        }
    }
}
