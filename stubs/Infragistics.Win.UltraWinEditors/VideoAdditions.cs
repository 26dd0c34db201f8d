// Stand-in for Infragistics.Win.UltraWinEditors (not served by any registry): the track bar settings VX's video
// container gives: the steps of the arrow keys and of a click on the track, the value as an object; the tick
// marks and look are kept, not drawn.
using System;

namespace Infragistics.Win.UltraWinEditors
{
    public enum TrackBarViewStyle { Default, Standard, Office2007, Office2010 }

    public enum TrackClickAction { Default, None, SmallChange, LargeChange, MoveToPoint }

    public partial class TickmarkSettings
    {
        public DefaultableBoolean Visible { get; set; }
    }

    public partial class UltraTrackBar
    {
        public int SmallChange { get => _bar.SmallChange; set => _bar.SmallChange = Math.Max(0, value); }

        public int LargeChange { get => _bar.LargeChange; set => _bar.LargeChange = Math.Max(0, value); }

        /// <summary>The value as an object (an integer).</summary>
        public object ValueObject { get => Value; set => Value = Convert.ToInt32(value); }

        public TickmarkSettings TickmarkSettingsMajor { get; } = new TickmarkSettings();

        public TickmarkSettings TickmarkSettingsMinor { get; } = new TickmarkSettings();

        /// <summary>What a click on the track does; the WinForms track bar moves by LargeChange.</summary>
        public TrackClickAction TrackClickAction { get; set; }

        public TrackBarViewStyle ViewStyle { get; set; }
    }
}
