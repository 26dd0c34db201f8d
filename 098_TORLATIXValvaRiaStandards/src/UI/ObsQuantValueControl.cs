/*
 * Declares a change callback that carries the changed entry flag and its new value, with no sender
 * argument.
 */
namespace TORLATIX.ValvaRia.Standards.UI
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void ObsQuantValue_ItemChanged(ObsEntryTypeFlag item, object value);
}
