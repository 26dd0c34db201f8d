/*
 * Defines bit flags naming entry fields, command values, layout choices and two change and click
 * callback signatures, all marked not visible to COM.
 */
namespace TORLATIX.ValvaRia.Standards.UI
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Backed by long because ObsCode (0x100000000) and ObsText (0x200000000) lie above bit 31,
    /// which an int enum could not hold; each field is a distinct bit so several can be combined.
    /// </summary>
    [ComVisible(false)]
    public enum ObsEntryTypeFlag : long
    {
        None = 0,
        Memo = 1,
        Subparameter = 2,
        Reserve0 = 4,
        Clock1 = 0x100,
        Clock2 = 0x200,
        /// <summary>
        /// Clock is 0x300, the union of Clock1 (0x100) and Clock2 (0x200), so testing (value &amp;
        /// Clock) != 0 matches either one.
        /// </summary>
        Clock = 0x300,
        AtJoint = 0x400,
        ContinuousDefect = 0x800,
        Char1 = 0x1000,
        Other1 = 0x2000,
        Quant1 = 0x4000,
        Quant2 = 0x8000,
        Quant3 = 0x10000,
        Remarks = 0x20000,
        Reserve1 = 0x40000,
        Reserve2 = 0x80000,
        Char2 = 0x100000,
        Other2 = 0x200000,
        Other3 = 0x400000,
        Unit1 = 0x800000,
        Unit2 = 0x1000000,
        Unit3 = 0x2000000,
        Reserve4 = 0x4000000,
        Reserve5 = 0x8000000,
        CodeClass = 0x10000000,
        BaseCode = 0x20000000,
        Extension1 = 0x40000000,
        Extension2 = 0x80000000L,
        ObsCode = 0x100000000L,
        ObsText = 0x200000000L
    }

    [ComVisible(false)]
    public enum ObsEntryCmd
    {
        Unknown = 0,
        Cancel = 1,
        OK = 2,
        Info = 4,
        Copy = 8,
        Delete = 0x10,
        Reset = 0x20,
        Option = 0x40,
        Rate = 0x80
    }

    [ComVisible(false)]
    public delegate void ObsEntryControl_ButtonClicked(object sender, EventArgs e);

    /// <summary>
    /// Reports which field changed as an ObsEntryTypeFlag and its new value boxed as object, so
    /// handlers must cast the value according to the flag.
    /// </summary>
    [ComVisible(false)]
    public delegate void ObsEntryControl_ItemChanged(object sender, ObsEntryTypeFlag item, object value);

    /// <summary>
    /// Layouts are sequential rather than powers of two, so OR-ing two of them yields another
    /// layout's value, e.g. Classic | Modern = 1 | 2 = 3 = Compact.
    /// </summary>
    [ComVisible(false)]
    public enum ObsEntryLayout
    {
        Unknown = 0,
        Classic = 1,
        Modern = 2,
        Compact = 3,
        Vertical = 4,
        Horizontal = 5,
        Extender = 6
    }
}
