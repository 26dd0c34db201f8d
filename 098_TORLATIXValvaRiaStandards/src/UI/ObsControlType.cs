/*
 * Gives control kinds power-of-two values from 1 to 0x80 so they can be OR-ed together, with
 * Undefined as 0; no Flags attribute is applied.
 */
namespace TORLATIX.ValvaRia.Standards.UI
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public enum ObsControlType
    {
        Undefined = 0,
        UserClock = 1,
        TextClock = 2,
        Unlimited = 4,
        Translated = 8,
        CheckBox = 0x10,
        TextBox = 0x20,
        CntrAddOn = 0x40,
        ListAddOn = 0x80
    }
}
