/*
 * Declares forwarding of keys to the OSD: single ASCII bytes, or special keys with modifiers.
 */
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace TORLATIX.MiraRio.UI
{
    interface IOSDKeyboardControlInterface
    {
        void SendASCIIKeyToOSD(byte ch);
        void SendSpecialKeyToOSD(Keys key, Keys modifiers);
    }
}
