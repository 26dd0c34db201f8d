using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming.Model;
using TORLATIX.ValvaRia.MediaRenaming;

namespace TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming.UI
{
    /// <summary>
    /// The result of a renaming simulation (declared nowhere else): the pattern, the number of sections and
    /// nodes whose media would be renamed, and how often each field of the pattern had a value.
    /// </summary>
    internal class StatDialog : Form
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming.UI.StatDialog";

        public StatDialog(Pattern pattern, SimulationStatistics statistics)
        {
            Text = Translation.Txt(CLASS_NAME, "TxtTitle", "Renaming simulation");
            StartPosition = FormStartPosition.CenterScreen;
            Width = 420;
            Height = 360;
            var lines = new[]
            {
                Translation.Txt(CLASS_NAME, "TxtPattern", "Pattern") + ": " + pattern,
                Translation.Txt(CLASS_NAME, "TxtSections", "Sections") + ": " + statistics.SectionObjectsCount,
                Translation.Txt(CLASS_NAME, "TxtNodes", "Nodes") + ": " + statistics.NodeObjectsCount,
                ""
            }.Concat(statistics.FieldsStats.Select(f => f.Key + ": " + f.Value));
            var text = new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical, Text = string.Join("\r\n", lines) };
            Controls.Add(text);
        }
    }
}
