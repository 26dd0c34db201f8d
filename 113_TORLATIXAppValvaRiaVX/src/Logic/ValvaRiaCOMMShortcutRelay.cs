/*
 * Forwards application key presses to a shared communication object while relaying is switched on.
 * RelayShortcut toggles that switch and tells the object the new state.
 */
using System.Windows.Forms;
using TORLATIX.MiraRio;


namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    public static class ValvaRiaCOMMShortcutRelay
    {
        /// <summary>
        /// Read once when the class is first used. If it is null then, relaying can never be
        /// switched on.
        /// </summary>
        private static ValvaRiaCOMM comm = Super.ValvaRiaCOMM;
        public static bool RelayShortcuts = false;
        public static bool HandleRelayShortcut(KeyEventArgs e)
        {
            if (!RelayShortcuts || comm == null)
            {
                return false;
            }
            comm.KeystrokeFromApp(e);
            // Reports whether the receiver marked the key as handled, so the caller learns whether
            // it was consumed.
            return e.Handled;
        }
        public static void RelayShortcut()
        {
            if (comm != null)
            {
                RelayShortcuts = !RelayShortcuts;
                comm.KeystrokeFromAppActivated(RelayShortcuts);
            }
        }
    }
}
