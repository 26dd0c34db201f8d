// Stand-in for Infragistics.Win.UltraWinProgressBar (not served by any registry): a WinForms
// progress bar with the members the splash screen sets; it shows its value as a plain bar.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinProgressBar
{
    public enum ProgressBarStyle { Default, Continuous, Segmented, SegmentedPartial }

    public partial class UltraProgressBar : ProgressBar
    {
        public Appearance Appearance { get; set; } = new Appearance();

        /// <summary>Colours of the filled part: its BackColor is used as the bar colour.</summary>
        public Appearance FillAppearance
        {
            get { return m_fillAppearance; }
            set { m_fillAppearance = value; if (value != null && !value.BackColor.IsEmpty) ForeColor = value.BackColor; }
        }

        private Appearance m_fillAppearance = new Appearance();

        public new ProgressBarStyle Style
        {
            get { return m_style; }
            set
            {
                m_style = value;
                base.Style = value == ProgressBarStyle.Continuous ? System.Windows.Forms.ProgressBarStyle.Continuous : System.Windows.Forms.ProgressBarStyle.Blocks;
            }
        }

        public DefaultableBoolean UseOsThemes { get; set; }

        private ProgressBarStyle m_style;
    }
}

namespace Infragistics.Win.UltraWinProgressBar
{
    public partial class UltraProgressBar
    {
        /// <summary>Moves the bar on by an amount, stopping at its maximum.</summary>
        public void IncrementValue(int amount) => Value = System.Math.Min(Maximum, System.Math.Max(Minimum, Value + amount));
    }
}
