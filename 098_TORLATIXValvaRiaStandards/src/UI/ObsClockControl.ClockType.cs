/*
 * Lists the Default, Graphic and Text clock display modes, hidden from COM.
 */
namespace TORLATIX.ValvaRia.Standards.UI
{
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public enum ObsClockType
    {
        Default,
        Graphic,
        Text
    }
}
