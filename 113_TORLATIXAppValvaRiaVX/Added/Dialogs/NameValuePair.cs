namespace TORLATIX.App.ValvaRia.VX.DIALOGS.Settings
{
    /// <summary>
    /// An entry of the settings pages' lists: the text shown and the value stored, bound to the
    /// lists by DisplayMember "Display" and ValueMember "Value".
    /// </summary>
    public class NameValuePair<TName, TValue>
    {
        public NameValuePair(TName display, TValue value)
        {
            Display = display;
            Value = value;
        }

        public TName Display { get; }

        public TValue Value { get; }
    }
}
