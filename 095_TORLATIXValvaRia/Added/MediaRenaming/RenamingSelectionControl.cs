using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ValvaRia.CommonBase.MediaRenamingSetup;
using TORLATIX.ValvaRia.MediaRenaming;

namespace TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming.UI
{
    /// <summary>
    /// The choice of a media renaming pattern (declared nowhere else; the exchange wizard shows it):
    /// the patterns list holds the standard patterns, or, with the custom box checked, the user's own
    /// ("Custom") pattern; a pattern's value is its name.
    /// </summary>
    public class RenamingSelectionControl : UserControl
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming.UI.RenamingSelectionControl";

        public CheckBox UseCustomCheckbox { get; }

        public ComboBox PatternsCombo { get; }

        public RenamingSelectionControl()
        {
            UseCustomCheckbox = new CheckBox
            {
                Text = Translation.Txt(CLASS_NAME, "UseCustomCheckbox", "Use custom pattern"),
                Dock = DockStyle.Top,
                AutoSize = true
            };
            PatternsCombo = new ComboBox
            {
                DropDownStyle = ComboBoxStyle.DropDownList,
                Dock = DockStyle.Top,
                DisplayMember = nameof(Pattern.Name),
                ValueMember = nameof(Pattern.Name)
            };
            Controls.Add(PatternsCombo);
            Controls.Add(UseCustomCheckbox);
            Height = UseCustomCheckbox.PreferredSize.Height + PatternsCombo.PreferredHeight + 6;

            UseCustomCheckbox.CheckedChanged += (s, e) => FillPatterns();
            FillPatterns();
        }

        /// <summary>Lists the patterns of the custom box's choice (bound, so the selected value is the name).</summary>
        private void FillPatterns()
        {
            IEnumerable<Pattern> patterns = MediaNameProvider.AvailablePatterns == null
                ? Enumerable.Empty<Pattern>()
                : RenamingPatternViewModel.AvailablePatterns.Where(p => (p.Name == "Custom") == UseCustomCheckbox.Checked);
            PatternsCombo.DataSource = patterns.ToList();
        }
    }
}
